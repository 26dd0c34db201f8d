/*
 * Reads each table named in CitiTables in full from the Pervasive PSQL database at ServerName and
 * DatabaseName. Each becomes a DataTable of the same name in a new DataSet called "Citi", in list
 * order, over one connection that is closed when the method returns.
 */
using System.Data;
using Pervasive.Data.SqlClient;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public partial class CitiDatabaseImporter
    {
        /// <summary>
        /// The Citi tables the importer cleans, validates and extends (Projekt, Haltung, Untersuchung,
        /// Feststellung), read from the temporary database LoadDataSet registered under DatabaseName.
        /// </summary>
        private static readonly string[] CitiTables = { "Projekt", "Haltung", "Untersuchung", "Feststellung" };

        private DataSet LoadDataSetUsingPSQLConnection()
        {
            string connectionString = string.Format(@"ServerName={0};ServerDSN={1};", this.ServerName, this.DatabaseName);
            // Credentials are appended only when both user name and password are non-blank;
            // otherwise the connection string carries just the server and DSN.
            if (!string.IsNullOrWhiteSpace(this.UserName) && !string.IsNullOrWhiteSpace(this.UserPassword))
            {
                connectionString += string.Format(@"UID={0};PWD={1};", this.UserName, this.UserPassword);
            }

            using (PsqlConnection connection = new PsqlConnection(connectionString))
            {
                connection.Open();
                DataSet dataSet = new DataSet("Citi");
                foreach (string tableName in CitiTables)
                {
                    using (IDbCommand command = connection.CreateCommand())
                    {
                        // The table name is wrapped in double quotes, making it a quoted
                        // identifier.
                        command.CommandText = "SELECT * FROM \"" + tableName + "\"";
                        using (IDataReader reader = command.ExecuteReader())
                        {
                            DataTable table = new DataTable(tableName);
                            // Load takes the columns and their types from the reader, so the table
                            // needs no schema beforehand.
                            table.Load(reader);
                            dataSet.Tables.Add(table);
                        }
                    }
                }
                return dataSet;
            }
        }
    }
}
