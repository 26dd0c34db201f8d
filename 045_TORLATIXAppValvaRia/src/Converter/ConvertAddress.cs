/*
 * Copies client, contractor and manager address records from a Jet OLE DB database file into
 * participants of a target meta database. Convert first checks that the source file exists and
 * that the target answers. It then loads all three source tables into a ConvertAddressDS over one
 * OleDb connection and hands each table to Copy with a participant type code. Copy turns each row
 * into a new Participant, splits the location into ZIP code and city, and commits row by row.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Data.OleDb;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;
using TORLATIX.App.ValvaRia.Converter.ConvertAddressDSTableAdapters;


namespace TORLATIX.App.ValvaRia.Converter
{
    public class ConvertAddress
    {
        public ConvertAddress()
        {
        }

        /// <summary>
        /// Returns true when nothing was attempted, either because there is no source file or
        /// because TryConnect did not report Connected. It returns false only when at least one
        /// Copy reports a failure.
        /// </summary>
        public bool Convert(string sourceDb, ConnectionInfo targetInfo)
        {
            bool ret = true;

            // without a database file we do rely on the client to catch up a database
            if (File.Exists(sourceDb))
            {
                // check if target database is on - if not - do not even try to start a conversion
                DataConnector c = new DataConnector(targetInfo);
                CheckStateType state = c.TryConnect(false, 5, false);
                if (state == CheckStateType.Connected)
                {
                    using (ConvertAddressDS conv = new ConvertAddressDS())
                    {
                        // set source database
                        var builder = new OleDbConnectionStringBuilder();
                        builder.Provider = "Microsoft.Jet.OLEDB.4.0";
                        builder.DataSource = sourceDb;
                        builder.PersistSecurityInfo = true;
                        var ConnectionString = builder.ConnectionString;
                        // All three tables are read fully into the dataset before the target is
                        // opened, so the OleDb connection is closed again before any participant
                        // is written.
                        using (OleDbConnection oconn = new OleDbConnection(ConnectionString))
                        {
                            ClientTableAdapter cta = new ClientTableAdapter();
                            cta.Connection = oconn;
                            cta.Fill(conv.Client);

                            ContractorTableAdapter cota = new ContractorTableAdapter();
                            cota.Connection = oconn;
                            cota.Fill(conv.Contractor);

                            ManagerTableAdapter mta = new ManagerTableAdapter();
                            mta.Connection = oconn;
                            mta.Fill(conv.Manager);
                        }

                        // The meta database is opened on a connector derived from the already
                        // checked connection. Each Copy runs even when an earlier one failed, so
                        // one bad table does not stop the others.
                        using (MetaDatabase meta = new MetaDatabase(new DataConnector(c, "WCMETA", true), false))
                        {
                            if (!Copy("Client", conv, meta, "CLI")) ret = false;
                            if (!Copy("Contractor", conv, meta, "CON")) ret = false;
                            if (!Copy("Manager", conv, meta, "MAN")) ret = false;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns false if a commit is not executed or an exception occurs. A failed commit lets
        /// the loop go on, but an exception skips the rest of that table. Rows committed before it
        /// stay in the target.
        /// </summary>
        private bool Copy(string tableName, ConvertAddressDS sourceDb, MetaDatabase targetDb, string targetType)
        {
            bool ret = true;
            try
            {
                DataRow[] rows = sourceDb.Tables[tableName].Select();
                foreach (DataRow row in rows)
                {
                    Participant p = targetDb.NewParticipant(null, "New Participant", null, null, "UKN", false);
                    p.Data.P_Type = targetType;

                    p.Data.P_Title = CoreLib.ToString(row["Title"], 100);

                    object name = row["Name"];

                    // A DBNull or empty name is replaced by placeholder text. A Name value that is
                    // not a string throws on the cast, which ends this table through the catch
                    // below.
                    if (name == DBNull.Value || (string)name == "") name = "Missing name!";

                    p.Data.P_Name1 = CoreLib.ToString(name, 100);
                    p.Data.P_Responsible = CoreLib.ToString(row["Responsible"], 50);
                    p.Data.P_Reference = CoreLib.ToString(row["Reference"], 50);
                    p.Data.P_Name3 = CoreLib.ToString(row["Department"], 100);
                    p.Data.P_POBox = CoreLib.ToString(row["POBox"], 50);
                    p.Data.P_Address1 = CoreLib.ToString(row["Street"], 100);
                    p.Data.P_AddressNo = row["ID"]?.ToString() ?? "";


                    object city = row["Location"];

                    string zipCode = string.Empty;
                    if (city != DBNull.Value)
                    {
                        // ZIP code is a single token terminating with a blank
                        string[] parts = (city?.ToString() ?? "").Split(' ');

                        // For example, "8000 Zurich West" gives zip "8000" and city "Zurich West".
                        // A single token such as "Zurich" leaves zip empty and city unchanged, and
                        // a DBNull location keeps zip empty and city DBNull.
                        if (parts.Length > 1)
                        {
                            zipCode = parts[0].Trim();
                            city = string.Join(" ", parts, 1, parts.Length - 1).Trim();
                        }
                    }

                    p.Data.P_ZipCode = CoreLib.ToString(zipCode, 20);



                    p.Data.P_City = CoreLib.ToString(city, 100);

                    p.Data.P_LogoFile = CoreLib.ToString(row["LogoFilename"], 255);
                    p.Data.P_MemoInt = CoreLib.ToString(row["Remark"], 2000);
                    p.Data.P_Phone = CoreLib.ToString(row["Phone"], 50);
                    p.Data.P_Fax = CoreLib.ToString(row["Fax"], 50);
                    p.Data.P_Mobile = CoreLib.ToString(row["Mobile"], 50);
                    p.Data.P_Email = CoreLib.ToString(row["Email"], 50);
                    p.Data.P_WebLink = CoreLib.ToString(row["Homepage"], 255);

                    // Key and display text are built only after every field is set. Insert and
                    // Commit then run per row, so each participant is a separate commit.
                    p.Data.BuildKey();
                    p.Data.BuildDisplay();
                    targetDb.Insert(p);
                    targetDb.Commit(true);
                    if (!targetDb.CurrentState.Executed) ret = false;

                }
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }
    }
}
