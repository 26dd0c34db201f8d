/*
 * Runs the API's database reader, reached through RpcFeatures over an in-process RPC client,
 * against a readable SQLite file and against an Access path that cannot be opened. Both tests go
 * through the Export helper and work in their own new temp folder, which holds the source database
 * and the XML and XSD files the export writes, so no test sees another's output.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using Xunit;

namespace Database.Tests
{
    /// <summary>The API's database reader, asked through RpcFeatures as the import wizard's file check asks it: a source database as XML with its schema.</summary>
    public class DatabaseReaderTests
    {
        /// <summary>
        /// Fails the test with the client's exception message if the reader service cannot be had,
        /// then blocks on the asynchronous export through Result; the output names data.xml and
        /// data.xsd are fixed, so only the folder varies between calls.
        /// </summary>
        static DatabaseExportToXmlResponse Export(DataConnectionInfo connection, string folder)
        {
            Assert.True(new RpcFeatures(new InProcessRpcClient()).TryGetServiceClient<IApiDatabaseReaderService>(out var reader, out var exception), exception?.Message);
            return reader.ExportToXmlAsync(new DatabaseExportToXmlRequest
            {
                Connection = connection, XmlFilePath = Path.Combine(folder, "data.xml"), XmlSchemaFilePath = Path.Combine(folder, "data.xsd"), CommandTimeoutSeconds = 30
            }).Result;
        }

        [Fact]
        public void EveryTableOfTheDatabaseIsWrittenAsXmlBesideItsSchema()
        {
            // The source is built with plain SQLite commands rather than the program's schema: two
            // tables, one with a column name holding a space, so the export has to carry a quoted
            // name through to the XML.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxreader-" + Guid.NewGuid().ToString("N"))).FullName;
            using (var connection = new SQLiteConnection($"Data Source={Path.Combine(folder, "source.db3")}"))
            using (var command = new SQLiteCommand("CREATE TABLE T_PIPES (P_PipeID INTEGER, P_FacilityNum TEXT); INSERT INTO T_PIPES VALUES (7, 'P-7'), (8, 'P-8');" +
                "CREATE TABLE T_OBS (Obs_Id INTEGER, \"Obs Code\" TEXT); INSERT INTO T_OBS VALUES (1, 'CL');", connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }

            // Datasource names the folder and DatabaseName the file inside it, the same split the
            // SQLite databases of the other tests use.
            var response = Export(new DataConnectionInfo { DatabaseType = DatabaseType.SQLite, Datasource = folder, DatabaseName = "source.db3" }, folder);

            Assert.True(response.ApiCall.IsSuccess, response.ApiCall.Message);
            // read back as the file check reads it: the schema first, then the data
            var data = new DataSet();
            data.ReadXmlSchema(Path.Combine(folder, "data.xsd"));
            data.ReadXml(Path.Combine(folder, "data.xml"));
            // The names are sorted before comparing because the order of tables in the DataSet is
            // not part of what is checked.
            Assert.Equal(new[] { "T_OBS", "T_PIPES" }, data.Tables.Cast<DataTable>().Select(t => t.TableName).OrderBy(n => n).ToArray());
            Assert.Equal(new[] { "P-7", "P-8" }, data.Tables["T_PIPES"].Rows.Cast<DataRow>().Select(r => r["P_FacilityNum"]).ToArray());
            // The schema has to bring the SQLite INTEGER column back as a 64-bit integer, not as
            // text, or this check fails.
            Assert.Equal(typeof(long), data.Tables["T_PIPES"].Columns["P_PipeID"].DataType);
            Assert.Equal("CL", data.Tables["T_OBS"].Rows[0]["Obs Code"]);
        }

        [Fact]
        public void AnAccessFileThatCannotBeOpenedAnswersAFailureWithTheReason()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxreader-" + Guid.NewGuid().ToString("N"))).FullName;

            // For OleDb the Datasource is the full path of the .mdb file, which was never created,
            // and no DatabaseName is given.
            var response = Export(new DataConnectionInfo { DatabaseType = DatabaseType.OleDb, Datasource = Path.Combine(folder, "missing.mdb") }, folder);

            Assert.False(response.ApiCall.IsSuccess);
            Assert.False(string.IsNullOrEmpty(response.ApiCall.Message));
            // A failed open must leave no data file behind in the output folder.
            Assert.False(File.Exists(Path.Combine(folder, "data.xml")));
        }
    }
}
