using System;
using System.Data;
using System.Data.SQLite;
using TORLATIX.ValvaRia.DataExchange.DbToXml;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The direct database exchange with a Cityworks database: the settings' lookup lists.</summary>
    public class DirectDatabaseExchangeTests
    {
        [Fact]
        public void AFailedLookupLeavesTheConnectionClosedForTheNextOne()
        {
            // a database without the Cityworks tables: each query fails
            using (var connection = new SQLiteConnection("Data Source=:memory:"))
            {
                var loader = new CityWorksBaseInformationLoader();

                Assert.ThrowsAny<Exception>(() => loader.LoadOperators(connection));
                Assert.Equal(ConnectionState.Closed, connection.State);
                Assert.ThrowsAny<Exception>(() => loader.LoadSubmitToOperators(connection));
                Assert.Equal(ConnectionState.Closed, connection.State);
                Assert.ThrowsAny<Exception>(() => loader.LoadTemplates(connection));
                Assert.Equal(ConnectionState.Closed, connection.State);
            }
        }
    }
}
