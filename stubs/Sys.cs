// Stand-in for the broadcast host's plug-in API (namespace Solrovan.Sys): the host's database
// connection string and its debug log.
using System;
using System.Collections.Generic;

namespace Solrovan.Sys
{
    public enum DB_STR_TYPE
    {
        DST_ADO
    }

    public static class MdbEngine
    {
        private static readonly Dictionary<DB_STR_TYPE, string> _connectionStrings = new Dictionary<DB_STR_TYPE, string>();

        /// <summary>
        /// The host's configuration: the connection string it is set up with for a type.
        /// </summary>
        public static void SetDbConnectionString(DB_STR_TYPE type, string connection_string)
        {
            _connectionStrings[type] = connection_string;
        }

        public static string GetDbConnectionString(DB_STR_TYPE type)
        {
            return _connectionStrings.TryGetValue(type, out var connection_string) ? connection_string : null;
        }
    }

    public enum EVT_LOG_TYPE
    {
        LT_ERROR,
        LT_EXCEPTION
    }

    public static class DebugLog
    {
        private static readonly Dictionary<string, string> _titles = new Dictionary<string, string>();

        public static void Register(string component_id, string component_title, bool enabled)
        {
            if (enabled)
            {
                _titles[component_id] = component_title;
            }
        }

        public static void DoDbgLog(string component_id, string caller, string message, EVT_LOG_TYPE type)
        {
            if (_titles.TryGetValue(component_id, out var title))
            {
                Console.Error.WriteLine($"{title} {caller} {type}: {message}");
            }
        }
    }
}
