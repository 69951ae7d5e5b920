/*
 * Looks up the trace filter named by the first argument; if none is registered it prints all
 * registered names and returns 1, otherwise it writes each argument after the second through that
 * filter at the level named by the second, returning 0.
 */
using System;
using System.Diagnostics;

using Torrimex.Navsuite.Logging;

namespace Torrimex.Navsuite.TraceExample
{
    public static class Program
    {
        // TraceExample <filter> <level> <message>...
        public static int Main(string[] args)
        {
            // TraceLogFilter.Default is in the catalogue TraceLogFilters, which registers its filters when first used
            TraceLogFilter defaultFilter = TraceLogFilter.Default;

            TraceLogFilter filter = TraceLogFilterRegistry.GetTraceLogFilter(args[0]);
            if (filter == null)
            {
                Console.WriteLine("No filter named {0}; the filters are:", args[0]);
                Console.WriteLine(String.Join(Environment.NewLine, TraceLogFilterRegistry.GetTraceLogFilterNames()));
                return 1;
            }

            // Takes a name such as Warning or a number such as 2.
            TraceLevel level = (TraceLevel)Enum.Parse(typeof(TraceLevel), args[1]);
            for (int i = 2; i < args.Length; i++)
            {
                filter.WriteLine(level, args[i]);
            }
            return 0;
        }
    }
}
