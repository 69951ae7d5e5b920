/*
 * Tests TraceLogFilter through captured Trace output: the header and message layout, per-filter
 * format strings, level filtering configured for the Radar filter, a registry value overriding a
 * switch level, and name registration in the catalogue and registry. Tests run one at a time
 * because each attaches listeners to the process-wide Trace.Listeners and would otherwise capture
 * another test's output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Microsoft.Win32;
using Xunit;

using Torrimex.Navsuite.Logging;
using Torrimex.Navsuite.TraceLoggingFilters;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torrimex.Navsuite.Logging.Tests
{
    public class TraceLogFilterTests
    {
        /// <summary>
        /// Attaches a StringWriter listener, runs write, flushes and always detaches it, then
        /// returns everything written meanwhile.
        /// </summary>
        private static string CaptureTrace(Action write)
        {
            StringWriter writer = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(writer);
            Trace.Listeners.Add(listener);
            try
            {
                write();
                listener.Flush();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            return writer.ToString();
        }

        [Fact]
        public void WriteLineWritesHeaderAndMessage()
        {
            TraceLogFilter filter = new TraceLogFilter("FormatTest");
            TraceLogFilter ownFormat = new TraceLogFilter("FormatOwn", "{3}|{4}|{5}");
            string output = CaptureTrace(() =>
            {
                filter.WriteLine("plain\r\n\r\n");
                filter.WriteLine("{0} and {1}", 1, "two");
                ownFormat.WriteLine("own");
            });

            // The expected header is a rule of 75 '=' characters, then the time, machine name,
            // assembly version, filter name and, for a write without a level, Unfiltered.
            string header = new string('=', 75) + "\r\n= TIME " + Environment.MachineName + " v"
                + typeof(TraceLogFilter).Assembly.GetName().Version + " | FormatTest:Unfiltered\r\n";
            string newLine = Environment.NewLine;
            // The expected text keeps a message that already ends in a blank line as is, gives a
            // formatted one \r\n\r\n, and has the filter with its own format print name,
            // Unfiltered and message with no header.
            Assert.Equal(header + "plain\r\n\r\n" + newLine + header + "1 and two\r\n\r\n" + newLine + "FormatOwn|Unfiltered|own" + newLine,
                Regex.Replace(output, @"\d{4}/\d\d/\d\d \d\d:\d\d:\d\d\.\d{3}", "TIME"));
        }

        [Fact]
        public void LevelsFromAppConfigFilterWhatIsWritten()
        {
            TraceLogFilter radar = TraceLogFilters.Radar;
            Assert.Equal(TraceLevel.Warning, radar.TraceSwitch.Level);
            string output = CaptureTrace(() =>
            {
                radar.WriteLine(TraceLevel.Error, "error {0}", 1);
                radar.WriteLine(TraceLevel.Warning, "warning");
                radar.WriteLine(TraceLevel.Error, "error");
                radar.WriteLine(TraceLevel.Info, "info {0}", 1);
                radar.WriteLine(TraceLevel.Verbose, "verbose");
                radar.WriteLineIf(true, TraceLevel.Warning, "if {0}", "true");
                radar.WriteLineIf(true, TraceLevel.Error, "if error {0}", 1);
                radar.WriteLineIf(false, TraceLevel.Warning, "if false");
                radar.WriteLineIf(true, TraceLevel.Info, "if info");
                radar.WriteLineIf(true, TraceLevel.Error, "if error");
                radar.WriteLineIf(false, TraceLevel.Error, "if {0}", "false");
            });

            // Each match takes the level after "| Radar:" and the next line's message, joined by a
            // colon, e.g. Error:error 1; Info, Verbose and false-condition writes must be absent.
            Assert.Equal(new[] { "Error:error 1", "Warning:warning", "Error:error", "Warning:if true", "Error:if error 1", "Error:if error" },
                Regex.Matches(output, @"\| Radar:(\w+\r\n.*)\r").Cast<Match>().Select(m => m.Groups[1].Value.Replace("\r\n", ":")).ToArray());
        }

        [Fact]
        public void RegistryOverrideSetsTheSwitchLevel()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\torrimex\\NavSuite\\LogSwitchOverrides"))
            {
                // DWORD 4 is TraceLevel.Verbose; the filter is constructed after the value is set,
                // and the value is deleted in finally so later runs see no override.
                key.SetValue("RegistryTest", 4, RegistryValueKind.DWord);
                try
                {
                    Assert.Equal(TraceLevel.Verbose, new TraceLogFilter("RegistryTest").TraceSwitch.Level);
                }
                finally
                {
                    key.DeleteValue("RegistryTest");
                }
            }
        }

        [Fact]
        public void CatalogueRegistersItsFiltersByName()
        {
            Assert.Same(TraceLogFilters.Default, TraceLogFilter.Default);
            Assert.Same(TraceLogFilters.Radar, TraceLogFilterRegistry.GetTraceLogFilter("Radar"));
            Assert.Null(TraceLogFilterRegistry.GetTraceLogFilter("NoSuchFilter"));
            Assert.Contains("Comms", TraceLogFilterRegistry.GetTraceLogFilterNames());
            Assert.Contains(TraceLogFilters.Comms, TraceLogFilterRegistry.GetTraceLogFilters());
            // A second filter with an already registered name is rejected.
            Assert.Throws<ArgumentException>(() => new TraceLogFilter("Radar"));
        }
    }
}
