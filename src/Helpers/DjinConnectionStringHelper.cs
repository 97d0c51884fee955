/*
 * Reads the host database's ADO connection string and rewrites its server, database, credential
 * and trusted-connection values into an Entity Framework connection string.
 */
using Solrovan.Sys;
using System;
using System.Linq;

namespace DJinUtils.Helpers
{
    public static class DjinConnectionStringHelper
    {
        public static bool TryGetEFConnectionString(out string result)
        {
            result = null;

            try
            {
                var connStr = MdbEngine.GetDbConnectionString(DB_STR_TYPE.DST_ADO);

                if (string.IsNullOrEmpty(connStr))
                {
                    // An empty source string counts as success with a null result, so callers must
                    // check result as well as the return value.
                    return true;
                }

                // Each part is split at its first '=' only, so a value may contain '='.
                var parts = connStr.Split(';').Select(x => x.Split(new[] { '=' }, 2)).ToList();

                parts.ForEach(x =>
                {
                    // to lowercase only on the name keys
                    x[0] = x[0].ToLower();
                });

                // Keys are matched exactly after lowercasing, without trimming. A missing key, or
                // a matching key that has no '=', throws, and the method then returns false.
                var server = parts.First(x => x[0] == "server")[1];
                var database = parts.First(x => x[0] == "database")[1];
                var user = parts.First(x => x[0] == "user id")[1];
                var password = parts.First(x => x[0] == "pwd")[1];
                var trustedConnection = parts.First(x => x[0] == "trusted_connection")[1];

                result = $@"metadata=res://*/Contexts.BroadcastDbContext.csdl|res://*/Contexts.BroadcastDbContext.ssdl|res://*/Contexts.BroadcastDbContext.msl;provider=System.Data.SqlClient;provider connection string=""data source={server};initial catalog={database};User ID={user};Password={password};Trusted_Connection={trustedConnection};MultipleActiveResultSets=True;App=EntityFramework""";

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
