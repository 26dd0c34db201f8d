/*
 * Works out which exchange standard each file in a file list carries, records it in the list's
 * standard and licence columns and in the shared FileName object, and then returns the path of the
 * one file to validate. CheckIfTheFilesMatch calls GetStandardType first, which picks a detector
 * by file extension: XML root elements, Access MDB exported to XML through a gRPC service, SQLite
 * db3 version tables, Excel worksheets, CSV headers and text record prefixes. If the first row's
 * standard is one handled as a single file, that file's path is returned. Otherwise
 * CompareFileListWithDefinition filters IsyBau rows against the configured FileCombination table,
 * and TransformFromTextToXml wraps non-XML files as XML and merges them. The chosen path is stored
 * in m_combinedFile, which the single-file branch and every combining method write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using TORLATIX.Core;
using TORLATIX.Data.SQLITE;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Helpers;
using Infragistics.Documents.Excel;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    /// <summary>
    /// if just one file or multiple files with same standard, the file will be validated
    /// if not all files will be combined into an xml file and validated
    /// </summary>
    public class CombineMultipleFilesIntoOne
    {
        #region Fields

        // Channel Definition
        private readonly ConfigInfo m_configInfo;

        // FileName
        private readonly FileName m_fileName;

        // Default Norm
        private const int DEFAULT_NORM_BIT = 0;

        /// <summary>
        /// Path handed back by CheckIfTheFilesMatch; it starts empty and is set either by the
        /// single-file branch or by the combining methods at the end of the multi-file path.
        /// </summary>
        private string m_combinedFile = string.Empty;
        #endregion

        #region Constructor

        /// <summary>
        /// Leaves m_configInfo and m_fileName null, so any detector that writes m_fileName or reads
        /// the configuration throws a NullReferenceException when run on an instance built this
        /// way.
        /// </summary>
        public CombineMultipleFilesIntoOne()
        {
        }

        /// <summary>
        /// ci supplies the FileCombination table and the Country value and is passed to ReadWrite
        /// to create temporary files; fn receives the detected standard, schema type, imperial flag
        /// and the paths to validate.
        /// </summary>
        public CombineMultipleFilesIntoOne(ConfigInfo ci, FileName fn)
        {
            m_configInfo = ci;
            m_fileName = fn;
        }
        #endregion

        /// <summary>
        /// find which file/files we have to validate xml, m150, mdb,..
        /// </summary>
        public string CheckIfTheFilesMatch(DataTable fileList, ErrorLogger errorLogger)
        {
            // Detection writes into the rows of the same table it is given and returns that table,
            // so after this call every row whose format was recognised holds a standard label and
            // a licence value.
            fileList = GetStandardType(fileList, errorLogger);

            // Only the first row's standard decides the branch. For example, a list whose first
            // row was labelled "RIBX" returns that first file's path even if later rows carry a
            // different standard; INFONET passes only through ValidateInfonetStandard.
            if (fileList != null && fileList.Rows.Count > 0 &&
                (fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("PipeLogix") ||
                                       fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("WELLATOR") ||
                                       fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("EXCEL") ||
                                       fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("HANSEN") ||
                                       fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("INTERLIS_2") ||
                                       fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("INTERLIS_2020") ||
                                       fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("INTERLIS SIA405") ||
                                       fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("INTERLIS SIA405 2020") ||
                                       fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("EN13508_STANDARD") ||
                                       fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("PACP / LACP / MACP 7.0") ||
                                       fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("PACP / LACP / MACP 8.0") ||
                                       fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("RIBX") ||
                                       ValidateInfonetStandard(fileList)))
            {
                // The file is returned as it stands, with no conversion or merging.
                m_combinedFile = fileList.Rows[0][FILE_LIST_FILE_NAME_COLLUMN].ToString();
            }
            else CompareFileListWithDefinition(fileList, errorLogger);

            // Holds either the single file chosen above or the path set during
            // TransformFromTextToXml.
            return m_combinedFile;
        }

        /// <summary>
        /// True only for a list of exactly two rows that are both labelled INFONET, which is the
        /// only row count for which CheckCvsFileStandart applies that label.
        /// </summary>
        private bool ValidateInfonetStandard(DataTable fileList)
        {
            if (fileList.Rows.Count != 2)
            {
                return false;
            }

            return fileList.Rows[0][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("INFONET") &&
                   fileList.Rows[1][FILE_LIST_STANDARD_COLLUMN].ToString().EqualsCaseLess("INFONET");
        }

        /// <summary>
        /// Extensions are lower-cased before the checks, so ".TV" and ".tv" take the same branch.
        /// Each recognised row also overwrites m_fileName.FileStandard, so after the loop it holds
        /// the standard of the last file that a detector recognised. Extensions with a fixed
        /// standard (.tv, .ribx, .zf, .tv3, .tv4) are labelled without reading the file and get
        /// licence DEFAULT_NORM_BIT.
        /// </summary>
        private DataTable GetStandardType(DataTable fileList, ErrorLogger errorLogger)
        {
            for (int i = 0; i < fileList.Rows.Count; i++)
            {
                // The XLSX and MDB detectors write the path back into column 0.
                var file = fileList.Rows[i][0].ToString();

                // Path.GetExtension gives an empty string for a name without a dot, and such files
                // reach the text detector in the final else.
                var extension = Path.GetExtension(file).ToLowerInvariant();

                // .xtf files are parsed the same way as .xml, by their root element.
                if (extension.In(".xml", ".xtf"))
                {
                    FindXmlNormType(fileList, file, i, errorLogger);
                }
                else if (extension.Equals(".mdb"))
                {
                    FindMdbNormType(fileList, file, i, errorLogger);
                }
                else if (extension.Equals(".db3"))
                {
                    FindDb3NormType(fileList, file, i, errorLogger);
                }
                else if (extension.EqualsCaseLess(".TV"))
                { 
                    // The .tv label comes from the extension alone; the file content is not
                    // checked.
                    m_fileName.FileStandard = "WELLATOR";
                    fileList.Rows[i][2] = "WELLATOR";
                    fileList.Rows[i][3] = DEFAULT_NORM_BIT;
                }
                else if (extension.EqualsCaseLess(".ribx"))
                {
                    m_fileName.FileStandard = "RIBX";
                    fileList.Rows[i][2] = "RIBX";
                    fileList.Rows[i][3] = DEFAULT_NORM_BIT;
                }
                else if (extension.EqualsCaseLess(".csv"))
                {
                    // Only a two-row list can be labelled here; in any other list a CSV row is
                    // left without a standard.
                    CheckCvsFileStandart(fileList, i);
                }
                else if (extension.IsOneOfCaseLess(".xls", ".xlsx"))
                {
                    // Rows whose workbook has neither a SECTION nor a NODE sheet are left
                    // unlabelled.
                    FindXlsxNormType(fileList, file, i);
                }
                else if (extension.EqualsCaseLess(".zf"))
                {
                    m_fileName.FileStandard = "ISYBAU 0601";
                    fileList.Rows[i][2] = "ISYBAU 0601";
                    fileList.Rows[i][3] = DEFAULT_NORM_BIT;
                }
                else if (extension.EqualsCaseLess(".tv3"))
                {
                    m_fileName.FileStandard = "TV_31";
                    fileList.Rows[i][2] = "TV_31";
                    fileList.Rows[i][3] = DEFAULT_NORM_BIT;
                }
                else if (extension.EqualsCaseLess(".tv4"))
                {
                    m_fileName.FileStandard = "TV_40";
                    fileList.Rows[i][2] = "TV_40";
                    fileList.Rows[i][3] = DEFAULT_NORM_BIT;
                }
                else
                {
                    // Every extension not matched above, including .txt and files with no
                    // extension, is read as a text record file.
                    FindTxtNormType(fileList, file, i);
                }
            }

            return fileList;
        }
        
        /// <summary>
        /// Names of the file list columns; some detectors write by these names and others by
        /// positions 2 and 3.
        /// </summary>
        private const string FILE_LIST_STANDARD_COLLUMN = "Standard";
        private const string FILE_LIST_LICENSE_COLLUMN = "Licence";
        private const string FILE_LIST_FILE_NAME_COLLUMN = "fileName";

        /// <summary>
        /// Acts only when the list has exactly two rows and the path in the fileName column exists;
        /// otherwise the row is left untouched.
        /// </summary>
        private void CheckCvsFileStandart(DataTable fileRow, int index)
        {
            if (fileRow.Rows.Count != 2)
            {
                return;
            }

            string file = fileRow.Rows[index][FILE_LIST_FILE_NAME_COLLUMN].ToString();
            if (!File.Exists(file))
            {
                return;
            }

            // The whole file is read to get its first line, so an empty file makes the [0] index
            // throw.
            var firstLine = File.ReadAllLines(file)[0];
            var collumns = firstLine.Split(',');
            // A plain comma split, with no quote handling, decides the column count. For example,
            // a header that starts "ObsID", ends "VideoFileName" and has 24 commas gives 25 fields
            // and matches isY; a quoted header containing extra commas would change the count and
            // not match.
            var isY = (collumns.First().Trim().Equals("ObsID") && collumns.Last().Trim().Equals("VideoFileName") && collumns.Length == 25);
            var isCustomInfonet = (collumns.First().Trim().Equals("SurveyID") && collumns.Last().Trim().Equals("DS Surveyed Distance") && collumns.Length == 66);
            if (isY || isCustomInfonet)
            {
                // Both header shapes map to the same INFONET label with licence 0.
                m_fileName.FileStandard = "INFONET";
                fileRow.Rows[index][FILE_LIST_STANDARD_COLLUMN] = "INFONET";
                fileRow.Rows[index][FILE_LIST_LICENSE_COLLUMN] = 0;
            }
        }

        /// <summary>
        /// Workbook.Load reads the whole workbook. The sheet names SECTION or NODE are the only
        /// test, and on a match the path is written back into column 0.
        /// </summary>
        private void FindXlsxNormType(DataTable fileList, string file, int i)
        {
            Workbook workbook = Workbook.Load(file);
            if (workbook.Worksheets.Exists("SECTION") || workbook.Worksheets.Exists("NODE"))
            {
                m_fileName.FileStandard = "EXCEL";
                fileList.Rows[i][0] = file;
                fileList.Rows[i][2] = "EXCEL";
                fileList.Rows[i][3] = DEFAULT_NORM_BIT;
            }
        }


        /// <summary>
        /// Loads every table of the SQLite file into a DataSet and accepts only a DB_Version whose
        /// highest version starts with "8". Any other version, or a missing DB_Version table,
        /// throws an InvalidOperationException that is not caught in this class and so leaves
        /// CheckIfTheFilesMatch.
        /// </summary>
        private void FindDb3NormType(DataTable fileList, string file, int i, ErrorLogger errorLogger)
        {
            using (var connection = ConnectionProvider.CreateConnection(ConnectionProvider.CreateConnectionString(file)) as SQLiteConnection)
            {
                connection.Open();

                var tablelist = new DataTable();

                using (SQLiteCommand command = connection.CreateCommand())
                {
                    // Lists only entries of type table, so views and indexes are not loaded.
                    command.CommandText = "SELECT * FROM sqlite_master WHERE type='table'";

                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(command))
                    {
                        da.Fill(tablelist);
                    }
                }

                var data = new DataSet();

                foreach (var row in tablelist.AsEnumerable())
                {
                    var tableName = new DataTable();

                    var table = row["name"].ToString();
                    // Embedded double quotes are doubled so the name stays one SQL identifier; for
                    // example a table named a"b becomes "a""b".
                    var quotedTable = "\"" + table.Replace("\"", "\"\"") + "\"";

                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        // DB_Version is read in full so that Max(Version) sees every row. All
                        // other tables only need their first row, which is all
                        // CheckBrarezaImperialInTable looks at.
                        if (table.Equals("DB_Version"))
                        {
                            command.CommandText = "SELECT * FROM " + quotedTable;
                        }
                        else
                        {
                            command.CommandText = "SELECT * FROM " + quotedTable + " LIMIT 1";
                        }
                        using (SQLiteDataAdapter da = new SQLiteDataAdapter(command))
                        {
                            // The DataTable carries the source table name so the later lookups by
                            // name, such as data.Tables["DB_Version"], find it.
                            tableName.TableName = table;

                            da.Fill(tableName);

                            data.Tables.Add(tableName);
                        }
                    }
                }

                // The filter keeps the rows holding the largest Version, and the null-conditional
                // yields null when the file has no DB_Version table, which then reaches the throw
                // below.
                var version = data.Tables["DB_Version"]?.Select("Version=Max(Version)").FirstOrDefault();
                // The DataRow indexer finds "version" even though the column was selected as
                // "Version"; the cast needs the column to hold a string, so a numeric version
                // column would throw here. For example "8.0" passes while "7.0" throws below.
                if (version != null && ((string)version["version"]).StartsWith("8"))
                {
                    // Only the Standard column is written for this row, so its licence column
                    // keeps whatever value it already had.
                    m_fileName.SchemaType = "PACP / LACP / MACP 8.0";
                    m_fileName.FileStandard = "PACP / LACP / MACP 8.0";

                    fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "PACP / LACP / MACP 8.0";
                    // The file counts as imperial if the first row of any one of the three
                    // inspection tables has IsImperial equal to 1.
                    m_fileName.IsImperial = CheckBrarezaImperialInTable(data, "PACP_Inspections")
                                            || CheckBrarezaImperialInTable(data, "LACP_Inspections")
                                            || CheckBrarezaImperialInTable(data, "MACP_Inspections");
                }
                else
                {
                    throw new InvalidOperationException("Invalid BRAREZA database version");
                }
                // The using block disposes the connection as well; the throw above skips this
                // Close and relies on that disposal.
                connection.Close();
            }
        }

        /// <summary>
        /// Looks only at the first row. Field&lt;long&gt; matches how SQLite integers are read, and
        /// a NULL IsImperial makes Field&lt;long&gt; throw an InvalidCastException.
        /// </summary>
        private bool CheckBrarezaImperialInTable(DataSet data, string tableName)
        {
            return data.Tables.Contains(tableName)
                   && data.Tables[tableName].Rows.Count > 0
                   && data.Tables[tableName].Rows[0].Field<long>("IsImperial") == 1;
        }

        /// <summary>
        /// Asks the gRPC database reader service to write the Access file as an XML data file plus
        /// an XSD schema. Returns false and logs a line when the service cannot be reached or
        /// reports failure; exceptions raised by the call itself are rethrown by GetResult.
        /// </summary>
        private static bool TryExportMdbToXml(string file, string xmlFile, string xmlSchemaFile, ErrorLogger errorLogger)
        {
            var rpcFeatures = new RpcFeatures();
            if (!rpcFeatures.TryGetServiceClient<IApiDatabaseReaderService>(out var databaseReaderService,
                    out var ex))
            {
                errorLogger.WriteTextLine($"Failed to retrieve IApiDatabaseReaderService from gRPC server: {ex}");
                errorLogger.Flush();
                return false;
            }

            DatabaseExportToXmlRequest request = new()
            {
                Connection = new DataConnectionInfo
                {
                    DatabaseType = DatabaseType.OleDb,
                    Datasource = file
                },
                XmlFilePath = xmlFile,
                XmlSchemaFilePath = xmlSchemaFile,
                CommandTimeoutSeconds = 30
            };

            // The async call runs on the thread pool and the current thread blocks on it, so the
            // continuation does not need a synchronization context held by the caller.
            var result = Task.Run(() => databaseReaderService.ExportToXmlAsync(request)).GetAwaiter().GetResult();
            if (!result.ApiCall.IsSuccess)
            {
                errorLogger.WriteTextLine("Error exporting MDB to XML: " + result.ApiCall.Message);
                errorLogger.Flush();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Exports the MDB to temporary XML and XSD files, loads them into a DataSet and classifies
        /// the file by the set of table names it contains. The HANSEN, INFOR and PipeLogix branches
        /// return early; the version-table branches, and files that match no rule, fall through to
        /// set the validation paths at the end. If the export fails or either output file is
        /// missing, the row is left untouched.
        /// </summary>
        private void FindMdbNormType(DataTable fileList, string file, int i, ErrorLogger errorLogger)
        {
            var readWrite = new ReadWrite(m_configInfo, errorLogger);

            var xmlFile = readWrite.CreateTemporaryFile(".xml");
            var xmlSchemaFile = readWrite.CreateTemporaryFile(".xsd");

            if (!TryExportMdbToXml(file, xmlFile, xmlSchemaFile, errorLogger) || !File.Exists(xmlFile) || !File.Exists(xmlSchemaFile))
            {
                return;
            }

            var mdbData = new DataSet("MDBData");
            // The schema is read before the data so columns get their declared types; without it
            // ReadXml would infer every column as string, and the Field<bool> reads in
            // IsNascoImperial depend on a Boolean column.
            mdbData.ReadXmlSchema(xmlSchemaFile);
            mdbData.ReadXml(xmlFile);
            // ReadXmlSchema can replace the DataSet name with one taken from the schema, so the
            // name is set again after loading.
            mdbData.DataSetName = "MDBData";

            var tables = new List<string>();
            foreach (DataTable table in mdbData.Tables)
            {
                tables.Add(table.TableName);
            }

            // Order matters: HANSEN is tested first, then INFOR, then a leftover MHFLEX throws,
            // then PipeLogix, then the BRAREZA version tables. A file with MHFLEX and SRCEMHI but
            // no INFO table falls through to the throw.
            if ((tables.Contains("CCTVFLEX") && tables.Contains("SRCESCTV"))
                || (tables.Contains("MHFLEX") && tables.Contains("SRCEMHI")))
            {
                // HANSEN needs the CCTV or manhole table pair, an INFO table and no
                // Infor_MH_Inspection_Project table. Country comes from the first INFO row's
                // COUNTRY value, trimmed, or becomes null when INFO has no rows.
                if (tables.Contains("INFO") && !tables.Contains("Infor_MH_Inspection_Project"))
                {
                    m_configInfo.Country = mdbData.Tables["INFO"].Select().FirstOrDefault()?.Field<string>("COUNTRY")?.Trim();
                    m_fileName.SchemaType = "HANSEN";
                    m_fileName.FileStandard = "HANSEN";

                    fileList.Rows[i][0] = file;
                    fileList.Rows[i][2] = "HANSEN";
                    fileList.Rows[i][3] = DEFAULT_NORM_BIT;
                    return;
                }
            }

            // INFO may be absent in this branch, so the null-conditional lookup leaves Country
            // null in that case.
            if (tables.Contains("Infor_MH_Inspection_Project"))
            {
                m_configInfo.Country = mdbData.Tables["INFO"]?.Select().FirstOrDefault()?.Field<string>("COUNTRY")?.Trim();
                m_fileName.SchemaType = "INFOR";
                m_fileName.FileStandard = "INFOR";

                fileList.Rows[i][0] = file;
                fileList.Rows[i][2] = "INFOR";
                fileList.Rows[i][3] = DEFAULT_NORM_BIT;
                return;
            }

            // Reached when MHFLEX exists but no earlier branch matched, for example MHFLEX and
            // SRCEMHI without an INFO table; the exception leaves this class uncaught.
            if (tables.Contains("MHFLEX"))
            {
                throw new InvalidOperationException("Import for Manholes is not implemented");
            }

            if (tables.Contains("T_OBS"))
            {
                m_fileName.SchemaType = "Pipelogix";
                m_fileName.FileStandard = "PipeLogix";

                fileList.Rows[i][0] = file;
                fileList.Rows[i][2] = "PipeLogix";
                // PipeLogix gets licence DEFAULT_NORM_BIT + 1, that is 1.
                fileList.Rows[i][3] = DEFAULT_NORM_BIT + 1;
                return;
            }
            // Field<string>(0) reads the first column of the top version row. For "7.x" the
            // Standard column becomes "PACP / LACP / MACP 7.0" and FileStandard is MACP 7.0 when
            // an MH_Inspections table exists, otherwise PACP 7.0. For other versions only the
            // licence and the imperial flag are set.
            if (tables.Contains("DB_Version"))
            {
                if (mdbData.Tables["DB_Version"].Select("Version=Max(Version)").FirstOrDefault()?.Field<string>(0).StartsWith("7") == true)
                {
                    m_fileName.FileStandard = (tables.Contains("MH_Inspections") ? "MACP 7.0" : "PACP 7.0");

                    fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "PACP / LACP / MACP 7.0";
                }

                fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = DEFAULT_NORM_BIT;
                m_fileName.IsImperial = IsNascoImperial(mdbData);
            }
            else if (tables.Contains("PACP_Version"))
            {
                // The licence is built from bits: 1 when the Inspections table has rows and 2 more
                // when LACP_Inspections has rows. For example both filled gives 3, and neither
                // gives 0. This branch expects an Inspections table to be present.
                double licence = 0;
                if (mdbData.Tables["Inspections"].Select().Length != 0)
                {
                    licence = 1;
                }
                if (mdbData.Tables.Contains("LACP_Inspections"))
                {
                    if (mdbData.Tables["LACP_Inspections"].Select().Length != 0)
                    {
                        licence += 2;
                    }
                }

                // Normally one row has the highest version. FileStandard uses its first three
                // characters, so "7.0.2" gives "PACP 7.0", and a version shorter than three
                // characters makes Substring throw. The Standard column gets the full version
                // value.
                foreach (DataRow row in mdbData.Tables["PACP_Version"].Select("Version=Max(Version)"))
                {
                    m_fileName.FileStandard = "PACP " + row[0].ToString().Substring(0, 3);

                    fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = row[0];
                    fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = licence;
                }
                m_fileName.IsImperial = IsNascoImperial(mdbData);
            }
            else if (tables.Contains("MACP_Version"))
            {
                // MACP always gets licence 4, the bit after the two PACP bits.
                foreach (DataRow row in mdbData.Tables["MACP_Version"].Select("Version=Max(Version)"))
                {
                    m_fileName.FileStandard = "MACP " + row[0].ToString().Substring(0, 3);

                    fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = row[0];
                    fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = 4;
                }
                m_fileName.IsImperial = IsNascoImperial(mdbData);
            }
            ReplaceSpaceInColumnName(mdbData);
            // Validation then runs on the exported XML and its XSD instead of the MDB itself.
            m_fileName.DataFilenameToValidate = xmlFile;
            m_fileName.DataFilenameToValidateSchema = xmlSchemaFile;
        }

        /// <summary>
        /// Checks PACP_Inspections, LACP_Inspections, MH_Inspections and Inspections in that order,
        /// and the first table that has rows decides through its first row's IsImperial. When none
        /// has rows the result is true. A null IsImperial value makes Field&lt;bool&gt; throw.
        /// </summary>
        private bool IsNascoImperial(DataSet mdbData)
        {
            if (mdbData.Tables.Contains("PACP_Inspections") && mdbData.Tables["PACP_Inspections"].Rows.Count > 0)
            {
                return mdbData.Tables["PACP_Inspections"].Rows[0].Field<bool>("IsImperial");
            }

            if (mdbData.Tables.Contains("LACP_Inspections") && mdbData.Tables["LACP_Inspections"].Rows.Count > 0)
            {
                return mdbData.Tables["LACP_Inspections"].Rows[0].Field<bool>("IsImperial");
            }

            if (mdbData.Tables.Contains("MH_Inspections") && mdbData.Tables["MH_Inspections"].Rows.Count > 0)
            {
                return mdbData.Tables["MH_Inspections"].Rows[0].Field<bool>("IsImperial");
            }

            return !mdbData.Tables.Contains("Inspections")
                   || mdbData.Tables["Inspections"].Rows.Count <= 0
                   || mdbData.Tables["Inspections"].Rows[0].Field<bool>("IsImperial");
        }

        /// <summary>
        /// Rewrites column names in place in four passes, each on the name left by the one before:
        /// spaces become underscores, parentheses are removed and slashes become underscores. For
        /// example "Size (mm)/x" becomes "Size_(mm)/x", then "Size_mm)/x", "Size_mm/x" and finally
        /// "Size_mm_x". A new name that matches an existing column throws a DuplicateNameException.
        /// </summary>
        private static void ReplaceSpaceInColumnName(DataSet mdbData)
        {
            for (var i = 0; i < mdbData.Tables.Count; i++)
            {
                for (var j = 0; j < mdbData.Tables[i].Columns.Count; j++)
                {
                    if (mdbData.Tables[i].Columns[j].ToString().Contains(" "))
                    {
                        mdbData.Tables[i].Columns[j].ColumnName = mdbData.Tables[i].Columns[j].ToString().Replace(" ", "_");
                    }
                    if (mdbData.Tables[i].Columns[j].ToString().Contains("("))
                    {
                        mdbData.Tables[i].Columns[j].ColumnName = mdbData.Tables[i].Columns[j].ToString().Replace("(", "");
                    }
                    if (mdbData.Tables[i].Columns[j].ToString().Contains(")"))
                    {
                        mdbData.Tables[i].Columns[j].ColumnName = mdbData.Tables[i].Columns[j].ToString().Replace(")", "");
                    }
                    if (mdbData.Tables[i].Columns[j].ToString().Contains("/"))
                    {
                        mdbData.Tables[i].Columns[j].ColumnName = mdbData.Tables[i].Columns[j].ToString().Replace("/", "_");
                    }
                }
            }
        }

        /// <summary>
        /// Opens the file twice, each time with FileShare.ReadWrite so a file held open by another
        /// process can still be read. The first pass asks GeminiHelpers for a version label; the
        /// second looks at the first line, and a match there overwrites the first pass's result.
        /// </summary>
        private void FindTxtNormType(DataTable fileList, string file, int i)
        {
            using (var reader = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var sr = new StreamReader(reader, Encoding.Default))
            {
                if (GeminiHelpers.TryGetGeminiVersion(sr, out var version))
                {
                    m_fileName.FileStandard = version;
                    fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = version;
                    fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = DEFAULT_NORM_BIT;
                }
            }

            using (var reader = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var sr = new StreamReader(reader, Encoding.Default))
            {
                // An empty file stops here, keeping any Gemini result from the first pass.
                var firstLine = sr.ReadLine();
                if (firstLine == null)
                {
                    return;
                }

                // PadRight(6) lets short lines pass Substring(2, 4). For example "  0601ABC" gives
                // "0601", while "AB" pads to "AB    " and gives an empty key, which falls to the
                // default case.
                var firstTwoLines = firstLine.PadRight(6).Substring(2, 4).Trim();
                switch (firstTwoLines)
                {
                    case "0196":
                        m_fileName.FileStandard = "IsyBau 0196";
                        fileList.Rows[i][2] = "IsyBau 0196";
                        fileList.Rows[i][3] = "0";
                        break;
                    case "0601":
                        m_fileName.FileStandard = "ISYBAU 0601";
                        fileList.Rows[i][2] = "ISYBAU 0601";
                        fileList.Rows[i][3] = "0";
                        break;
                    default:
                        // The two prefix tests are independent, but no line can start with both,
                        // so at most one of them applies.
                        if (firstLine.StartsWith("*ALGE"))
                        {
                            m_fileName.FileStandard = "SUFRIB_21";
                            fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "SUFRIB_21";
                            fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = DEFAULT_NORM_BIT;
                        }

                        if (firstLine.StartsWith("#A1="))
                        {
                            m_fileName.FileStandard = "EN13508_STANDARD";
                            fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "EN13508_STANDARD";
                            fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = DEFAULT_NORM_BIT;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Reads only as far as the root element (MoveToContent skips the declaration, comments and
        /// whitespace) and switches on its qualified name. Some cases scan further into the
        /// document. An unknown root is logged, and an XmlException passes the file to
        /// CheckIfFileIsEncrypted. Other exceptions, such as a missing file, are not caught here.
        /// </summary>
        private void FindXmlNormType(DataTable fileList, string file, int i, ErrorLogger errorLogger)
        {
            try
            {
                using (var reader = XmlReader.Create(file))
                {
                    if (reader.MoveToContent() == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "DATA":
                                // ReadToFollowing searches the rest of the document for any ZA
                                // element, not only the root's children. Without one the row gets
                                // "DWA M-150", a label that later routes multi-file lists to
                                // DwaM150FileCombiner.
                                if (reader.ReadToFollowing("ZA"))
                                {
                                    m_fileName.FileStandard = "EN13508_STANDARD";
                                    fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "EN13508_STANDARD";
                                    fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = DEFAULT_NORM_BIT;
                                }
                                else
                                {
                                    m_fileName.FileStandard = "DATA";
                                    fileList.Rows[i][2] = "DWA M-150";
                                    fileList.Rows[i][3] = "0";
                                }
                                break;

                            case "ZZA":
                                m_fileName.FileStandard = "EN13508_STANDARD";
                                fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "EN13508_STANDARD";
                                fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = DEFAULT_NORM_BIT;

                                break;

                            case "Identifikation":
                                // FileStandard takes the root name itself, "Identifikation", while
                                // the row gets "IsyBau 2006".
                                m_fileName.FileStandard = reader.Name;
                                fileList.Rows[i][2] = "IsyBau 2006";
                                fileList.Rows[i][3] = "0";
                                break;

                            case "ofd:Identifikation":
                                // The attribute value is upper-cased, so "zf" also matches; any
                                // other value leaves the row unlabelled and nothing is logged.
                                if (reader.MoveToAttribute("Schnittstellenkuerzel")
                                    && reader.Value.ToUpper() == "ZF")
                                {
                                    m_fileName.FileStandard = "ISYBAU 0601";
                                    fileList.Rows[i][2] = "ISYBAU 0601";
                                    fileList.Rows[i][3] = DEFAULT_NORM_BIT;
                                }
                                break;

                            case "TVInspektionGroup":
                            case "Broendrapport2010Group":
                                // The namespace is tested for "/2010", then "/2012", then "/2014",
                                // and the first hit wins; for example a namespace containing
                                // "/2012" gives DANDAS 2.5.2. Without any of these the row still
                                // gets "DanDas 2.5.2" while FileStandard takes the root name.
                                if (reader.NamespaceURI.Contains("/2010"))
                                {
                                    m_fileName.FileStandard = "DANDAS 2.4.6";
                                    fileList.Rows[i][2] = "DANDAS 2.4.6";
                                    fileList.Rows[i][3] = "0";
                                }
                                else if (reader.NamespaceURI.Contains("/2012"))
                                {
                                    m_fileName.FileStandard = "DANDAS 2.5.2";
                                    fileList.Rows[i][2] = "DANDAS 2.5.2";
                                    fileList.Rows[i][3] = "0";
                                }
                                else if (reader.NamespaceURI.Contains("/2014"))
                                {
                                    m_fileName.FileStandard = "DANDAS 2.6";
                                    fileList.Rows[i][2] = "DANDAS 2.6";
                                    fileList.Rows[i][3] = "0";
                                }
                                else
                                {
                                    m_fileName.FileStandard = reader.Name;
                                    fileList.Rows[i][2] = "DanDas 2.5.2";
                                    fileList.Rows[i][3] = "0";
                                }
                                break;

                            case "LedningGroup":
                                // The "DanDasGraf 2.5.2" label set here and in KnudeGroup makes
                                // TransformFromTextToXml wrap the files with XmlCombination.
                                m_fileName.FileStandard = "DanDasGraf";
                                fileList.Rows[i][2] = "DanDasGraf 2.5.2";
                                fileList.Rows[i][3] = "0";
                                break;

                            case "KnudeGroup":
                                m_fileName.FileStandard = "DanDasGraf";
                                fileList.Rows[i][2] = "DanDasGraf 2.5.2";
                                fileList.Rows[i][3] = "0";
                                break;

                            case "exportdata":
                                m_fileName.FileStandard = reader.Name;
                                fileList.Rows[i][2] = "Miraculix";
                                fileList.Rows[i][3] = "0";
                                break;

                            // ValvaRia's own exchange file (its export): the user data set's root, the norm's identifier
                            case "WCUSER":
                                m_fileName.FileStandard = reader.Name;
                                fileList.Rows[i][2] = "ValvaRia";
                                fileList.Rows[i][3] = "0";
                                break;

                                case "INSPECTION":
                                    // ReadToDescendant searches only inside the INSPECTION root;
                                    // the licence is set before the search, whichever label
                                    // follows.
                                    fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = DEFAULT_NORM_BIT;
                                    if (reader.ReadToDescendant("INSPECTION_IDNR"))
                                    {
                                        m_fileName.FileStandard = "BEFDSS V2.0 DP";
                                        fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "BEFDSS V2.0 DP";
                                    }
                                    else
                                    {
                                        m_fileName.FileStandard = "BEFDSS";
                                        fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "BEFDSS";
                                    }
                                    break;

                                case "TRANSFER":
                                    // Elements are scanned in document order. A name ending in
                                    // .KEK or .SIA405_Abwasser decides the standard and ends the
                                    // loop, while a DSS_2020_LV95 match sets INTERLIS SIA405 2020
                                    // but scanning continues, so a later .KEK or .SIA405_Abwasser
                                    // element can overwrite it. For example "X_2020.KEK" gives
                                    // INTERLIS_2020. If nothing matches, the row stays unlabelled
                                    // and nothing is logged.
                                    while (reader.Read())
                                    {
                                        // loop to check if we have the same schema for transfer file or identifier file and bba, inspection, zustand,..
                                        if (reader.NodeType == XmlNodeType.Element)
                                        {
                                            if (reader.Name.EndsWith(".KEK"))
                                            {
                                                if (reader.Name.Contains("_2020"))
                                                {
                                                    m_fileName.FileStandard = "INTERLIS_2020";
                                                    fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "INTERLIS_2020";
                                                    fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = DEFAULT_NORM_BIT;
                                                }
                                                else
                                                {
                                                    m_fileName.FileStandard = "INTERLIS_2";
                                                    fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "INTERLIS_2";
                                                    fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = DEFAULT_NORM_BIT;
                                                }
                                                break;
                                            }
                                            else if (reader.Name.StartsWith("DSS_2020_LV95.") || reader.Name.EndsWith("_2020_LV95.VSADSSMini"))
                                            {
                                                m_fileName.FileStandard = "INTERLIS SIA405 2020";
                                                fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "INTERLIS SIA405 2020";
                                                fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = DEFAULT_NORM_BIT;
                                            }
                                            else if (reader.Name.EndsWith(".SIA405_Abwasser"))
                                            {
                                                if (reader.Name.Contains("_2015"))
                                                {
                                                    m_fileName.FileStandard = "INTERLIS SIA405";
                                                    fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "INTERLIS SIA405";
                                                    fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = DEFAULT_NORM_BIT;
                                                }
                                                else
                                                {
                                                    m_fileName.FileStandard = "INTERLIS SIA405 2020";
                                                    fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "INTERLIS SIA405 2020";
                                                    fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = DEFAULT_NORM_BIT;
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    break;

                                case "PIPELINE_INVENTORY_DATA":
                                    // The licence is set before the search, as in the INSPECTION
                                    // case.
                                    fileList.Rows[i][FILE_LIST_LICENSE_COLLUMN] = 0;
                                    if (reader.ReadToDescendant("INSPECTION_IDNR"))
                                    {
                                        m_fileName.FileStandard = "BEFDSS V2.0 IDP";
                                        fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "BEFDSS V2.0 IDP";
                                    }
                                    else
                                    {
                                        m_fileName.FileStandard = "BEFDSS V2.0";
                                        fileList.Rows[i][FILE_LIST_STANDARD_COLLUMN] = "BEFDSS V2.0";
                                    }
                                    break;

                                    default:
                                        // The row keeps no standard; the log line carries a
                                        // timestamp with seven fractional digits and the file
                                        // path.
                                        errorLogger.WriteTextLine(String.Format("{0} Unknown Standard: {1}",
                                            DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff "), file));
                                        errorLogger.Flush();
                                        break;

                        }
                    }
                }
            }
            catch (XmlException)
            {
                // A file that is not well-formed XML is tried as an encrypted export, and Unknown
                // Standard is logged only when that also fails.
                if (!CheckIfFileIsEncrypted(fileList, file, i, errorLogger))
                {
                    errorLogger.WriteTextLine(String.Format("{0} Unknown Standard: {1}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff "), file));
                    errorLogger.Flush();
                }
            }
        }

        /// <summary>
        /// Reads the whole file, runs it through XorEncryption.EncryptDecrypt, skips the first line
        /// of the result and checks whether the second line contains "&lt;exportdata". Any
        /// exception is logged without a Flush and returns false, after which FindXmlNormType
        /// writes its own line and flushes.
        /// </summary>
        private bool CheckIfFileIsEncrypted(DataTable fileList, string file, int i, ErrorLogger errorLogger)
        {
            try
            {
                // The whole file is read into memory as text before the check.
                var text = LoadFile(file);

                if (!string.IsNullOrWhiteSpace(text))
                {
                    var decryptedText = XorEncryption.EncryptDecrypt(text);

                    if (!string.IsNullOrWhiteSpace(decryptedText))
                    {
                        using (var stringReader = new StringReader(decryptedText))
                        {
                            //skip the first line
                            stringReader.ReadLine();
                            // Null when the result has fewer than two lines, which leaves the
                            // method returning false.
                            var line = stringReader.ReadLine();

                            if (line != null && line.Contains("<exportdata"))
                            {
                                m_fileName.FileStandard = "MiraculixEncrypted";
                                fileList.Rows[i][2] = "MiraculixEncrypted";
                                fileList.Rows[i][3] = "0";
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorLogger.WriteTextLine(String.Format("{0} Unknown Standard: {1}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff "), ex.Message));
                return false;
            }

            return false;
        }

        /// <summary>
        /// StreamReader with no encoding given reads UTF-8 unless a byte order mark says otherwise.
        /// </summary>
        private string LoadFile(string path)
        {
            string text;

            // Create an instance of StreamReader to read from a file.
            using (StreamReader sr = new StreamReader(path))
            {
                text = sr.ReadToEnd();
                sr.Close();
            }

            return text;
        }

        /// <summary>
        /// Only IsyBau 0196 rows (exact case) and IsyBau 0601 rows (any case) are filtered. Such a
        /// row is kept when its extension appears as a Trunk or Misc entry for its standard in
        /// FileCombination, and every other row is kept unchanged. For example "a.k" labelled
        /// "IsyBau 0196" builds "Standard='IsyBau 0196' and Trunk='.k'" and is dropped without a
        /// log line if neither filter matches.
        /// </summary>
        private void CompareFileListWithDefinition(DataTable fileList, ErrorLogger errorLogger)
        {
            var validFiles = new List<string>();

            for (var i = 0; i < fileList.Rows.Count; i++)
            {
                // The 0601 comparison ignores case, so rows labelled "ISYBAU 0601", as the .zf,
                // text and ofd detectors write it, also get the FileCombination check.
                if (fileList.Rows[i][2].ToString() == "IsyBau 0196" || fileList.Rows[i][2].ToString().EqualsCaseLess("IsyBau 0601"))
                {
                    var validTrunk = false;
                    var extension = Path.GetExtension(fileList.Rows[i][0].ToString()).ToLowerInvariant();
                    // Single quotes are doubled so the values stay string literals inside the
                    // DataTable.Select filter.
                    var filterStandard = fileList.Rows[i][2].ToString().Replace("'", "''");
                    var filterExtension = extension.Replace("'", "''");

                    // The loop only sets the flag, so one matching row is enough, and Misc is
                    // tried only when no Trunk row matched.
                    foreach (DataRow _ in m_configInfo.FileCombination.Select("Standard='" + filterStandard + "' and Trunk='" + filterExtension + "'")) { validTrunk = true; }
                    if (!validTrunk)
                    {
                        foreach (DataRow _ in m_configInfo.FileCombination.Select("Standard='" + filterStandard + "' and Misc='" + filterExtension + "'")) { validTrunk = true; }
                    }
                    if (validTrunk)
                    {
                        validFiles.Add(fileList.Rows[i][0].ToString());
                    }
                }
                else
                {
                    validFiles.Add(fileList.Rows[i][0].ToString());
                }
            }
            TransformFromTextToXml(validFiles, fileList, errorLogger);
        }

        /// <summary>
        /// Files without a lower-case .xml extension, .xtf included, are turned into a line-per-row
        /// temporary XML by CreateXml; .xml files are used as they are. The first row's label then
        /// selects how the files are merged: DanDasGraf wrapping, the M-150 combiner or a DataSet
        /// merge.
        /// </summary>
        private void TransformFromTextToXml(List<string> validFiles, DataTable fileList, ErrorLogger errorLogger)
        {
            var toCombineFiles = new List<string>();
            var readWrite = new ReadWrite(m_configInfo, errorLogger);

            // write all informations in a xml file because our xml validation need a xml file. Gets the path for ReadWrite Data
            foreach (var file in validFiles)
            {
                // The name is lower-cased first, so "A.XML" is treated as XML and used directly.
                if (Path.GetExtension(file.ToLowerInvariant()) != ".xml")
                {
                    // temporary directory for xml file
                    var tempFile = readWrite.CreateTemporaryFile(".xml");

                    toCombineFiles.Add(tempFile);

                    CreateXml(file, tempFile);
                    continue;
                }

                toCombineFiles.Add(file);
            }

            // With two or more files the merge method depends on the label of the first row alone.
            if (toCombineFiles.Count > 1)
            {
                if (fileList.Rows[0][2].ToString().Equals("DanDasGraf 2.5.2"))
                {
                    // XmlCombination stores its output path in m_combinedFile itself, as
                    // CombineAllXmlFiles does in the else branch.
                    XmlCombination(toCombineFiles, readWrite.CreateTemporaryFile(".xml"), errorLogger);
                }
                else if (fileList.Rows[0][2].ToString().ContainsCaseLess("M-150"))
                {
                    // The M-150 combiner writes to a new temporary file, and that path is stored
                    // here because the combiner does not set m_combinedFile.
                    var combinedFile = readWrite.CreateTemporaryFile(".xml");

                    var combiner = new DwaM150FileCombiner(toCombineFiles, combinedFile, errorLogger);
                    combiner.CombineFiles();
                    m_combinedFile = combinedFile;
                }
                else
                {
                    CombineAllXmlFiles(toCombineFiles, readWrite.CreateTemporaryFile(".xml"));
                }
            }
            else
            {
                // Even a single DanDasGraf file is rewritten, so its content ends up under a
                // <DanDasGraf> root.
                if (fileList.Rows[0][2].ToString().Equals("DanDasGraf 2.5.2"))
                {
                    XmlCombination(toCombineFiles, readWrite.CreateTemporaryFile(".xml"), errorLogger);
                }
                else
                {
                    // No valid files gives an empty path. The extension test is case-sensitive,
                    // but both outcomes name the same file for an .xml input: "A.XML" fails the
                    // test and toCombineFiles[0] is "A.XML" itself, kept as it stood at the
                    // earlier check. For "a.k" the result is the temporary XML.
                    m_combinedFile = validFiles.Count == 0
                        ? string.Empty
                        : Path.GetExtension(validFiles[0])?.Equals(".xml") == true
                            ? validFiles[0]
                            : toCombineFiles[0];
                }
            }
        }

        /// <summary>
        /// Writes each line of a text file as a row of a two-column DataTable holding the line and
        /// its inspection number, then saves the table as XML at file. Numbers count only for the
        /// five tagged extensions. A line counts as a start when its first two characters equal the
        /// tag and characters 2 to 3, trimmed, are "1". The number rises only when characters 4 to
        /// 13 differ from the previous start. For example in a .k file, lines before the first "KS
        /// 1..." line get "  0", and repeated starts with the same key keep the same number.
        /// </summary>
        private void CreateXml(string validFile, string file)
        {
            var extension = Path.GetExtension(validFile);

            // Path.GetExtension returns null only for a null path.
            if (extension == null)
            {
                return;
            }

            var fileExtension = extension.ToLowerInvariant();

            string activeSpecial = string.Empty;

            int insNo = 0;

            string lfdiTag = string.Empty;
            // Untagged extensions return false, so every line of such a file gets "  0".
            bool tagAvailable = GetTagIdentifier(fileExtension, false, ref lfdiTag);

            var dt = new DataTable("text");
            // Create an instance of StreamReader to read from a file.
            using (var sr = new StreamReader(new FileStream(validFile, FileMode.Open), Encoding.Default))
            {
                //Add Columns to datatable
                dt.Columns.Add();
                // The columns keep their default names, Column1 for the line text and Column2 for
                // the padded inspection number.
                dt.Columns.Add();
                // Peek returns -1 at end of stream, so the final line is read as well.
                while (sr.Peek() > -1)
                {
                    var line = sr.ReadLine();

                    if (tagAvailable && line != null)
                    {
                        // Lines shorter than two characters give their whole text as the
                        // identifier.
                        var lineLength = line.Length < 2 ? line.Length : 2;
                        var lineIdentifier = line.Substring(0, lineLength).Trim();
                        if (line.Length > 2)
                        {
                            // PadRight(4) keeps Substring in range; for example "KS1" pads to "KS1
                            // " and yields "1".
                            var linetextOption = line.PadRight(4).Substring(2, 2).Trim();
                            // new inspection
                            if (lineIdentifier == lfdiTag && linetextOption == "1")
                            {
                                // PadRight(14) gives short lines a ten-character key padded with
                                // spaces instead of throwing.
                                var currentSpecial = line.PadRight(14).Substring(4, 10);
                                if (activeSpecial != currentSpecial)
                                {
                                    activeSpecial = currentSpecial;
                                    insNo++;
                                }
                            }
                        }
                    }

                    // Add rows 
                    var number = Convert.ToString(insNo);
                    var dr = dt.NewRow();
                    dr[0] = line;
                    // The number is padded to width 3, so 7 becomes "  7"; numbers from 1000 up
                    // are simply wider.
                    dr[1] = number.PadLeft(3); //format to fix length
                    dt.Rows.Add(dr);
                }
            }

            // WriteXml replaces the temporary file created for this input with the table's rows.
            dt.WriteXml(file);
        }

        /// <summary>
        /// Sets identifier to the record tag for the five extensions .k, .lk, .h, .s and .lh and
        /// returns true for them; for any other extension it returns the speciality value passed in
        /// and leaves identifier unchanged.
        /// </summary>
        private static bool GetTagIdentifier(string extension, bool speciality, ref string identifier)
        {
            if (extension == ".k" || extension == ".lk" || extension == ".h" || extension == ".s" || extension == ".lh")
            {
                speciality = true;
                switch (extension)
                {
                    case ".k":
                        identifier = "KS";
                        break;

                    case ".lk":
                        identifier = "LK";
                        break;

                    case ".h":
                        identifier = "HI";
                        break;

                    case ".s":
                        identifier = "SI";
                        break;

                    case ".lh":
                        identifier = "LI";
                        break;
                }
            }
            return speciality;
        }

        /// <summary>
        /// The first file gives the base DataSet and each later file is merged into it, so tables
        /// and columns missing from the base are added. Rows are matched by primary key where the
        /// loaded schema defines one and appended otherwise. An empty list makes the first ReadXml
        /// index throw.
        /// </summary>
        private void CombineAllXmlFiles(List<string> toCombineFiles, string mergedFile)
        {
            var xmlFile = new DataSet();
            xmlFile.ReadXml(toCombineFiles[0]);

            for (var i = 1; i < toCombineFiles.Count; i++)
            {
                var xmlFileBlock = new DataSet();
                xmlFileBlock.ReadXml(toCombineFiles[i]);
                xmlFile.Merge(xmlFileBlock);
            }
            
            xmlFile.WriteXml(mergedFile);
            m_combinedFile = mergedFile;
        }

        /// <summary>
        /// Builds one ISO-8859-1 document with a &lt;DanDasGraf&gt; root by copying every line of
        /// each input except XML declarations. The writer opens the temporary file in append mode.
        /// A file that fails while being read is logged and skipped, but lines already copied from
        /// it stay in the output, and the remaining files are still copied.
        /// </summary>
        private void XmlCombination(IEnumerable<string> toCombineFiles, string createTemporaryFile, BaseReaderWriter errorLogger)
        {
            var sw = new StreamWriter(createTemporaryFile, true, Encoding.GetEncoding("ISO-8859-1"));
            sw.WriteLine("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>");
            sw.WriteLine("<DanDasGraf>");
            foreach (var myFile in toCombineFiles)
            {
                try
                {
                    using (var sr = new StreamReader(myFile, Encoding.GetEncoding("ISO-8859-1")))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.Contains("xmlns=\""))
                            {
                                // Only this exact namespace attribute is removed; a line with any
                                // other xmlns value is written trimmed but otherwise unchanged.
                                var newLine = line.Replace("xmlns=\"http://www.danva.dk/xml/schemas/dandas/20120102\"", "")
                                    .Trim();
                                sw.WriteLine(newLine);
                            }
                            else if (!line.Contains("?xml"))
                            {
                                sw.WriteLine(line);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    errorLogger.WriteTextLine(String.Format("{0} Unknown Standard: {1}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff "), ex.Message));
                    errorLogger.Flush();
                }
            }
            // The closing root tag is written even when every input failed, so the output stays a
            // single well-formed element.
            sw.WriteLine("</DanDasGraf>");
            sw.Close();
            sw.Dispose();
            // The wrapped file becomes the result returned by CheckIfTheFilesMatch.
            m_combinedFile = createTemporaryFile;
        }
    }
}
