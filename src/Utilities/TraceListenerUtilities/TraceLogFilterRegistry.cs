/*
 * Process-wide name-to-filter map that every TraceLogFilter joins when constructed, guarded by a
 * lock on the dictionary itself.
 */
using System;
using System.Collections.Generic;

namespace Torrimex.Navsuite.Logging
{
    public class TraceLogFilterRegistry
    {
        private static Dictionary<string, TraceLogFilter> _TraceLogFilters = new Dictionary<string, TraceLogFilter>();

        internal static TraceLogFilter AddTraceLogFilter(string name, TraceLogFilter traceLogFilter)
        {
            lock (_TraceLogFilters)
            {
                // Dictionary.Add throws ArgumentException for a name already present, so each
                // filter name can be registered once.
                _TraceLogFilters.Add(name, traceLogFilter);
                return traceLogFilter;
            }
        }

        public static string[] GetTraceLogFilterNames()
        {
            lock (_TraceLogFilters)
            {
                // Returns a copied snapshot, so later registrations do not change an array already
                // handed out.
                string[] traceLogFilterNames = new string[_TraceLogFilters.Count];
                _TraceLogFilters.Keys.CopyTo(traceLogFilterNames, 0);
                return traceLogFilterNames;
            }
        }

        public static TraceLogFilter[] GetTraceLogFilters()
        {
            lock (_TraceLogFilters)
            {
                TraceLogFilter[] tracelogFilters = new TraceLogFilter[_TraceLogFilters.Count];
                _TraceLogFilters.Values.CopyTo(tracelogFilters, 0);
                return tracelogFilters;
            }
        }

        public static TraceLogFilter GetTraceLogFilter(string name)
        {
            lock (_TraceLogFilters)
            {
                if (_TraceLogFilters.ContainsKey(name))
                {
                    return _TraceLogFilters[name];
                }

                return null;
            }
        }

        public static void Clear()
        {
            lock (_TraceLogFilters)
            {
                _TraceLogFilters.Clear();
            }
            // The field is set to null outside the lock. After that every member of this class
            // throws, since lock rejects a null object and no code recreates the dictionary.
            _TraceLogFilters = null;
        } 
    }
}
