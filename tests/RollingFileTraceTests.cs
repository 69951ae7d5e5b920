/*
 * Checks rolling trace output: one test sends 30 lines through a filter to a
 * RollingFileTraceListener and expects three files prefixed rolltest_ under ./RollingTrace, one
 * holding the last entry; the other seeds three stamped files and expects a new
 * RollingFileTraceWriter with a limit of 3 to delete the oldest.
 */
using System;
using System.Diagnostics;
using System.IO;

using Xunit;

using Torrimex.Navsuite.Logging;

namespace Torrimex.Navsuite.Logging.Tests
{
    public class RollingFileTraceTests
    {
        /// <summary>
        /// Deletes recursively and recreates, so each run starts from an empty directory.
        /// </summary>
        private static string NewDirectory(string directory)
        {
            if (Directory.Exists(directory))
            {
                Directory.Delete(directory, true);
            }
            Directory.CreateDirectory(directory);
            return directory;
        }

        [Fact]
        public void ListenerRollsOverAndKeepsMaxFiles()
        {
            string directory = NewDirectory(Path.Combine(".", "RollingTrace"));
            TraceLogFilter filter = new TraceLogFilter("RollingTest");
            using (RollingFileTraceListener listener = new RollingFileTraceListener())
            {
                Trace.Listeners.Add(listener);
                try
                {
                    for (int i = 0; i < 30; i++)
                    {
                        filter.WriteLine("entry {0}", i);
                    }
                }
                finally
                {
                    // Trace.Listeners is process-wide, so the listener is detached even if a write
                    // throws.
                    Trace.Listeners.Remove(listener);
                }
            }

            string[] files = Directory.GetFiles(directory);
            Assert.Equal(3, files.Length);
            Assert.All(files, file => Assert.StartsWith("rolltest_", Path.GetFileName(file)));
            Assert.Contains(files, file => File.ReadAllText(file).Contains("entry 29\r\n"));
        }

        [Fact]
        public void NewWriterRemovesTheOldestFiles()
        {
            string directory = NewDirectory(Path.Combine(Path.GetTempPath(), "RollingFileTraceWriterTest"));
            string[] earlier = new string[3];
            // Files are created newest stamp first, so earlier[0] is the oldest only by its name,
            // not by creation time.
            for (int i = 2; i >= 0; i--)
            {
                // Stamps differ by one tick, visible in the seven-digit fffffff field: i = 0 ends
                // in 0000001 and i = 2 ends in 0000003.
                string stamp = new DateTime(2020, 1, 2, 3, 4, 5).AddTicks(i + 1).ToString("yyyy-MMM-dd_HHmmss_fffffff");
                earlier[i] = Path.Combine(directory, "old_" + stamp + ".txt");
                File.WriteAllText(earlier[i], "");
            }

            using (new RollingFileTraceWriter(directory, "old", 1000, 3))
            {
            }

            Assert.False(File.Exists(earlier[0]));
            Assert.True(File.Exists(earlier[1]) && File.Exists(earlier[2]));
            Assert.Equal(3, Directory.GetFiles(directory).Length);
        }
    }
}
