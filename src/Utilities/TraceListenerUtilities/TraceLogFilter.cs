/*
 * Wraps a named TraceSwitch and writes messages through Trace.WriteLine, each with a header of
 * timestamp, machine name, software version, switch name and level label. The constructor takes
 * the switch level from configuration, lets a registry value override it, and adds the filter to
 * TraceLogFilterRegistry. The level-taking WriteLine and WriteLineIf overloads write only when the
 * switch level permits. The older overloads write every time and label the line Unfiltered.
 */
using System;

using System.Diagnostics;
using System.Runtime.CompilerServices;

using Torrimex.Navsuite.Common;

namespace Torrimex.Navsuite.Logging
{
    public class TraceLogFilter
    {
        private static string _MachineName = Environment.MachineName;
        private static string _SoftwareVersion = SoftwareVersionHelper.SoftwareVersion;
        /// <summary>
        /// Placeholders: 0 timestamp, 1 machine name, 2 software version, 3 switch name, 4 level
        /// label, 5 message.
        /// </summary>
        private const string DefaultFormatString = "===========================================================================\r\n= {0} {1} v{2} | {3}:{4}\r\n{5}\r\n\r\n";
		private const string Unfiltered = "Unfiltered";

		private string _FormatString;

		public readonly TraceSwitch TraceSwitch;

        public static TraceLogFilter Default
        {
            get
            {
                return Torrimex.Navsuite.TraceLoggingFilters.TraceLogFilters.Default;
            }
        }

        public TraceLogFilter(string switchName) : this(switchName, DefaultFormatString)
        {
        }

		public TraceLogFilter(string switchName, string formatString)
		{
			TraceSwitch = new TraceSwitch(switchName, "");

			//update with more specific tracelevels from registry
			using (Microsoft.Win32.RegistryKey hklm = Microsoft.Win32.Registry.LocalMachine)
			{
				using (Microsoft.Win32.RegistryKey key = hklm.OpenSubKey("SOFTWARE\\torrimex\\NavSuite\\LogSwitchOverrides"))
				{
					if (key != null)
					{
						object tracelevel = key.GetValue(switchName);
						if (tracelevel != null)
						{
							try
							{
								// A registry value that is not a DWORD fails the unboxing cast,
								// and a number outside the TraceLevel range is rejected by the
								// setter. Either exception is swallowed, and the configured level
								// stays.
								TraceSwitch.Level = (TraceLevel)(int)tracelevel;
							}
							catch (Exception) { }
						}
					}
				}
			}
				
			_FormatString = formatString;
            // Registration comes last and throws if the name is already registered, after the
            // switch has been created.
            TraceLogFilterRegistry.AddTraceLogFilter(switchName, this);
		}

        private void FormatAndWriteLine(string tracelevel, string message)
        {
            // Trailing CRLF pairs are stripped because the format string supplies its own line
            // endings after the message.
            while (message.EndsWith("\r\n"))
            {
                message = message.Substring(0, message.Length - 2);
            }
			string line = string.Format(_FormatString, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff"), _MachineName, _SoftwareVersion, TraceSwitch.DisplayName, tracelevel, message);
            Trace.WriteLine(line);
        }

		#region Old formats

		public void WriteLine(string formatString, params object[] parameters)
		{
			FormatAndWriteLine(Unfiltered, String.Format(formatString, parameters));
		}

		public void WriteLine(string message)
		{
			FormatAndWriteLine(Unfiltered, message);
		}

		#endregion

		#region New formats

        private string TraceLevelToString(TraceLevel level)
        {
            switch (level)
            {
            case TraceLevel.Error:
                return "Error";
            case TraceLevel.Info:
                return "Info";
            case TraceLevel.Off:
                return "Off";
            case TraceLevel.Verbose:
                return "Verbose";
            case TraceLevel.Warning:
                return "Warning";
            default:
                // Only the five defined TraceLevel values are mapped; any other cast value throws.
                throw new Exception();
            }
        }

		public void WriteLine(TraceLevel level, string formatString, params object[] parameters)
		{
			// TraceLevel runs Off 0, Error 1, Warning 2, Info 3, Verbose 4. A switch at Warning
			// writes Error and Warning lines but skips an Info call.
			if (TraceSwitch.Level >= level)
			{
				FormatAndWriteLine(TraceLevelToString(level), String.Format(formatString, parameters));
			}
		}

		public void WriteLine(TraceLevel level, string message)
		{
			if (TraceSwitch.Level >= level)
			{
				FormatAndWriteLine(TraceLevelToString(level), message);
			}
		}

		public void WriteLineIf(bool condition, TraceLevel level, string formatString, params object[] parameters)
		{
			// The level test comes first and formatting happens only after the condition holds, so
			// a disabled level costs no String.Format call.
			if (TraceSwitch.Level >= level)
			{
				if (condition)
				{
					FormatAndWriteLine(TraceLevelToString(level), String.Format(formatString, parameters));
				}
			}
		}

		public void WriteLineIf(bool condition, TraceLevel level, string message)
		{
			if (TraceSwitch.Level >= level)
			{
				if (condition)
				{
					FormatAndWriteLine(TraceLevelToString(level), message);
				}
			}
		}
		#endregion

	}
}
