/*
 * Trace listener that passes every written message to a RollingFileTraceWriter, which it
 * configures once from appSettings when constructed. Writes and flushes are serialized on one lock
 * shared by all instances.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Configuration;
using System.Reflection;

using Torrimex.Navsuite.TraceLoggingFilters;
using Torrimex.Navsuite.Common;

namespace Torrimex.Navsuite.Logging
{
	[Obfuscation(Feature = "renaming")]
	public sealed class RollingFileTraceListener : TraceListener
	{
		private RollingFileTraceWriter _RollingFileTraceWriter = null;
		
		public RollingFileTraceListener()
			: base("FileRollerTraceListener")
		{
			System.Collections.Specialized.NameValueCollection settings = ConfigurationManager.AppSettings;

			string prefix = settings["RollingFileTraceListener.FileNamePrefix"];            
			// Int64.Parse throws when either size setting is missing or not a whole number, so
			// both must be present in appSettings for the listener to construct.
			long maxFileSize = Int64.Parse(settings["RollingFileTraceListener.MaxFileSize"]);
            long maxFiles = Int64.Parse(settings["RollingFileTraceListener.MaxFiles"]);
            string directory = settings["RollingFileTraceListener.Directory"];
            if (String.IsNullOrEmpty(directory))
            {
                directory = "Trace";
            }
            // A relative directory, or the default "Trace", ends up under the modifiable data
            // directory; Path.Combine returns a rooted setting unchanged.
            directory = Path.Combine(AppSettingsHelper.NavsuiteModifiableDataDirectory, directory);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
			_RollingFileTraceWriter = new RollingFileTraceWriter(directory, prefix ?? "", maxFileSize, maxFiles);			
		}		

		public override void Write(string message)
		{
			// Locking the writer's Type object means every listener instance, and any other code
			// locking the same Type, shares this one lock.
			lock (typeof(RollingFileTraceWriter))
			{
				_RollingFileTraceWriter.Write(message);
			}
		}

		public override void WriteLine(string message)
		{
			lock (typeof(RollingFileTraceWriter))
			{
				_RollingFileTraceWriter.WriteLine(message);
			}		
		}

		public override void Flush()
		{
			lock (typeof(RollingFileTraceWriter))
			{
				_RollingFileTraceWriter.Flush();
				base.Flush();
			}		
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _RollingFileTraceWriter != null)
			{
				_RollingFileTraceWriter.Dispose();
				_RollingFileTraceWriter = null;
			}
		}

	}
}
