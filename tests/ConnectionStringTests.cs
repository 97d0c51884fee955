/*
 * Each test sets the host's ADO connection string in MdbEngine, then asks
 * DjinConnectionStringHelper for the EF string built from it. The helper reads only that shared
 * static setting, so every test sets it first.
 */
using DJinUtils.Helpers;
using Solrovan.Sys;
using Xunit;

namespace DJinUtils.Tests
{
    public class ConnectionStringTests
    {
        private static bool TryGet(string host_connection_string, out string result)
        {
            MdbEngine.SetDbConnectionString(DB_STR_TYPE.DST_ADO, host_connection_string);
            return DjinConnectionStringHelper.TryGetEFConnectionString(out result);
        }

        [Fact]
        public void HostStringWithMixedCaseKeysGivesEFConnectionString()
        {
            Assert.True(TryGet("Server=db1;DATABASE=Air;User ID=sa;Pwd=secret;Trusted_Connection=False", out var result));
            // Keys match whatever their case. Server becomes data source, Database becomes initial
            // catalog and Pwd becomes Password, and MultipleActiveResultSets and App are added.
            Assert.Equal(@"metadata=res://*/Contexts.BroadcastDbContext.csdl|res://*/Contexts.BroadcastDbContext.ssdl|res://*/Contexts.BroadcastDbContext.msl;provider=System.Data.SqlClient;provider connection string=""data source=db1;initial catalog=Air;User ID=sa;Password=secret;Trusted_Connection=False;MultipleActiveResultSets=True;App=EntityFramework""", result);
        }

        [Fact]
        public void ValueContainingEqualsSignIsKeptWhole()
        {
            Assert.True(TryGet("server=db1;database=Air;user id=sa;pwd=ab=c;trusted_connection=False", out var result));
            // The value is split only at the first equals sign, so ab=c stays whole.
            Assert.Contains(";Password=ab=c;", result);
        }

        [Fact]
        public void NoHostStringGivesTrueAndNull()
        {
            // With no host string, the call still succeeds and gives null.
            Assert.True(TryGet(null, out var result));
            Assert.Null(result);
        }

        [Fact]
        public void MissingKeyGivesFalse()
        {
            // With Pwd absent, the call fails and gives null.
            Assert.False(TryGet("server=db1;database=Air;user id=sa;trusted_connection=False", out var result));
            Assert.Null(result);
        }
    }
}
