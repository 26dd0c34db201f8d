/*
 * Converts exchange data between formats with XSLT. On import, a source XML file goes through an
 * ID transform and an ID replacement pass, and then through separate user and meta transforms; the
 * paths of their temporary outputs are stored on the FileName. On export, a table of target
 * outputs is built from the configured type and license tables, the export DataSet is loaded once
 * into an XPathDocument, and each row is transformed into an XML or text file. Rows with an .mdb
 * extension are first written as XML, then validated, renumbered from GUIDs to integer IDs and
 * inserted into a copy of a template Access database through OleDb; PACP and LACP rows in the same
 * export are handled as a pair. The export table's flag columns record each row's transform,
 * validation and import result and are returned to the caller, while the XSLT and insert steps log
 * their exceptions and record them in the ConfigInfo error message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DataExchange.DbToXml.Export;
using TORLATIX.ValvaRia.DataExchange.Model;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using ConfigInfo = TORLATIX.ValvaRia.Database.Model.ConfigInfo;
using FileName = TORLATIX.ValvaRia.Database.Model.FileName;
using DbConnectionProperties = TORLATIX.ValvaRia.Database.Model.DbConnectionProperties;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    public class Transformation
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Transformation";
        /// <summary>
        /// Configuration read by every step: it supplies the encoding, the type table, the Access
        /// connection prefix and the config path, and it collects error text in ErrorMessage.
        /// </summary>
        private readonly ConfigInfo m_cInfo;
        /// <summary>
        /// Created in TransformImportXML and used by TransformatXmlToValvaRia to create its
        /// temporary files, so it must be set before any import XSL pass runs.
        /// </summary>
        private ReadWrite m_readWrite;
        /// <summary>
        /// Holds the output path of the most recent TransformatXmlToValvaRia call;
        /// TransformImportXML reads it right after each call to pick up the file that call just
        /// wrote.
        /// </summary>
        private string m_xmlFilename = String.Empty;
        private const string ERROR = "ERROR";
        private const string INFO = "INFO";

        #region constructor

        public Transformation()
        {
        }

        public Transformation(ConfigInfo configInfo)
        {
            // The same instance is kept, and later steps write into its ErrorMessage, so the
            // caller sees the error text this object accumulates.
            m_cInfo = configInfo;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Results come back through the file's TmpDataFilename and TmpMetaDataFilename properties,
        /// not through a return value.
        /// </summary>
        public void StartTransformation(FileName file, ErrorLogger errorLogger)
        {
            WriteTextLineInErrorLogger(errorLogger, INFO, "!-- Transformation -----------------------------------------------");
            TransformImportXML(file, errorLogger);
        }

        /// <summary>
        /// Builds the list of target outputs, writes each one, and returns that list with its flag
        /// columns filled so the caller can check each output's transform, validation and import
        /// result.
        /// </summary>
        public DataTable StartExportTransformation(FileName fileName, ErrorLogger errorLogger, ErrorLogger processLogger)
        {
            DataTable exportFile = CreateListOfExports(fileName);
            TransformValvaRiaToNewStandard(fileName, m_cInfo, exportFile, errorLogger, processLogger);

            return exportFile;
        }

        /// <summary>
        /// Works like the other overload, but each written file is handed to an exporter chosen by
        /// exportType instead of going through the mdb path; jobList and dbConnection are passed on
        /// to the factory unchanged.
        /// </summary>
        public DataTable StartExportTransformation(FileName fileName, ErrorLogger errorLogger, ErrorLogger processLogger, ExportToDatabaseType exportType, DataRow[] jobList = null, DbConnectionProperties dbConnection = null)
        {
            DataTable exportFile = CreateListOfExports(fileName);

            TransformValvaRiaToNewStandard(fileName, m_cInfo, exportFile, errorLogger, processLogger, exportType, jobList, dbConnection);

            return exportFile;
        }
        #endregion

        private static string GetXslTyp(string xslDocument)
        {
            return xslDocument.Contains("WCMETA") ? "WCMETA" : "WCUSER";
        }

        /// <summary>
        /// replaces the id in a xml data file by a new created Guid
        /// </summary>
        /// <param name="filename">path to the xml data file</param>
        /// <param name="errorLogger">Error logging</param>
        private void ReplaceImportId(String filename, ErrorLogger errorLogger)
        {
            Dictionary<string, string> guidDictionary = new Dictionary<string, string>();

            XmlDocument importedXml = new XmlDocument();
            try
            {
                importedXml.Load(filename);
            }
            catch (Exception)
            {
                WriteTextLineInErrorLogger(errorLogger, ERROR, m_cInfo.ErrorMessage);
            }

            XmlNodeList id = importedXml.SelectNodes("//text()");
            if (id != null)
            {
                for (int i = 0; i < id.Count; i++)
                {
                    string value = id[i].InnerText;

                    if (value.Length >= 3)
                    {
                        if ((value.Substring(value.Length - 3).ToUpperInvariant() == "_ID") && !guidDictionary.ContainsKey(value))
                        {
                            string newGuId = Guid.NewGuid().ToString();
                            guidDictionary.Add(value, newGuId);
                        }
                    }
                }

                for (int i = 0; i < id.Count; i++)
                {
                    string value = id[i].InnerText;

                    if (guidDictionary.ContainsKey(value))
                    {
                        string searchString = value;
                        string replaceString = guidDictionary[value];
                        value = value.Replace(searchString, replaceString);
                        id[i].InnerText = value;
                    }
                }
            }

            importedXml.Save(filename);
        }               

        /// <summary>
        /// tranform the valvariaXml to a new Standard or same schema version
        /// easy transformation for upgrate
        /// no check of sql statement
        /// </summary>
        private void TransformatXmlToValvaRia(string xmlFile, string xslFile, FileName fileName, ErrorLogger errorLogger)
        {
            // Each call writes to a fresh temporary file and never to its input, so
            // TransformImportXML can feed the same intermediate file to two later passes.
            try
            {
                XPathDocument xmlDoc = new XPathDocument(@xmlFile);

                var myXslTrans = new XslCompiledTransform();
                myXslTrans.Load(@xslFile);

                // The new temporary path is stored in the field before the transform runs, so
                // callers always find the latest output location there.
                m_xmlFilename = m_readWrite.CreateTemporaryFile(fileName.ImportFileExtension);

                Encoding enco = GetEncoding(fileName);

                // WriteStartDocument writes the XML declaration naming the chosen encoding before
                // the XSLT output. Indented formatting is set afterwards and still applies to the
                // transformed content.
                using (var myWriter = new XmlTextWriter(m_xmlFilename, enco))
                {
                    myWriter.WriteStartDocument();

                    myWriter.Formatting = Formatting.Indented;
                    myXslTrans.Transform(xmlDoc, null, myWriter);

                    myWriter.Close();
                }
            }
            catch (Exception e)
            {
                // The message is appended, not replaced, and the full accumulated text is logged.
                // Because nothing is rethrown, TransformImportXML goes on with its next pass even
                // when this one failed.
                m_cInfo.ErrorMessage += e.Message;
                WriteTextLineInErrorLogger(errorLogger, ERROR, m_cInfo.ErrorMessage);
            }
        }

        private Encoding GetEncoding(FileName fileName)
        {
            // The comparison ignores case, so "CITI" or "Citi" both select UTF-8; every other
            // standard uses the configured encoding.
            switch (fileName.FileStandard.ToLowerInvariant())
            {
                case "citi":
                    return Encoding.UTF8;
                default:
                    return m_cInfo.Encode;
            }
        }

        /// <summary>
        /// tranform the valvariaXml to a new Standard or same schema version
        /// easy transformation for upgrate
        /// no check of sql statement
        /// </summary>
        private void TransformImportXML(FileName file, ErrorLogger errorLogger)
        {
            // ReadWrite must exist before TransformatXmlToValvaRia runs, because that method
            // creates its temporary files through it.
            m_readWrite = new ReadWrite(m_cInfo, errorLogger);
            // Replace receives the path of the ID-pass output, and both later passes read that
            // same path.
            var transformationReplaceId = new TransformationReplaceId();

            var stopWatch = new Stopwatch();
            // The stopwatch is never reset, so each log line shows the total time since the start,
            // not the duration of that single pass.
            stopWatch.Start();

            TransformatXmlToValvaRia(file.TmpDataFilename, file.IdTransImport, file, errorLogger);
            WriteTextLineInErrorLogger(errorLogger, INFO, $"After Id transformation: {stopWatch.Elapsed}");
            transformationReplaceId.Replace(m_xmlFilename);

            // The next call overwrites m_xmlFilename, so the ID-replaced file's path is saved
            // here; the meta pass then reads the ID-replaced data and not the user-pass output.
            string fileTmp = m_xmlFilename;

            TransformatXmlToValvaRia(m_xmlFilename, file.UserTransImport, file, errorLogger);
            WriteTextLineInErrorLogger(errorLogger, INFO, $"After User transformation: {stopWatch.Elapsed}");
            file.TmpDataFilename = m_xmlFilename;

            TransformatXmlToValvaRia(fileTmp, file.MetaTransImport, file, errorLogger);
            WriteTextLineInErrorLogger(errorLogger, INFO, $"After Meta transformation: {stopWatch.Elapsed}");
            file.TmpMetaDataFilename = m_xmlFilename;
        }        
        
        #region export transformation

        /// <summary>
        /// Builds one row per export target. Other methods read these columns both by name and by
        /// index (1 is TransformFile, 2 is Extension), so the column order declared here must not
        /// change.
        /// </summary>
        private DataTable CreateListOfExports(FileName fileName)
        {
            string stdExtension = String.Empty;
            string stdTrans = String.Empty;
            string schema = String.Empty;

            var exportFile = new DataTable("Export");
            exportFile.Columns.Add("Type", typeof(string));
            exportFile.Columns.Add("TransformFile", typeof(string));
            exportFile.Columns.Add("Extension", typeof(string));
            exportFile.Columns.Add("SchemaFile", typeof(string));
            // The three flag columns start as DBNull. TransformXml or TransformTxt fills
            // TransSuccessful, ValidateToImportData fills ValidationSuccessful and
            // PrepareDataForMdbFile fills ImportedSuccessful.
            exportFile.Columns.Add("TransSuccessful", typeof(bool));
            exportFile.Columns.Add("ValidationSuccessful", typeof(bool));
            exportFile.Columns.Add("ImportedSuccessful", typeof(bool));

            if (fileName.MultipleFiles)
            {
                foreach (var item in fileName.StandardType)
                {
                    // A row is created for every entry, but only checked entries are added to the
                    // table; a row that is never added leaves the table unchanged.
                    DataRow row = exportFile.NewRow();
                    if (item.Value)
                    {
                        stdExtension = String.Empty;
                        stdTrans = String.Empty;
                        schema = String.Empty;

                        // Keeps the text after the first space: a key "A PACP" gives "PACP". For a
                        // key with no space, IndexOf returns -1, the start index becomes 0, and
                        // the whole key is kept.
                        string filetyp = item.Key.Substring(item.Key.IndexOf(' ') + 1);

                        // für Standards in denen keine verschiedenen Typen von Leitungen gibt (LASTT, TV7, ESRI)
                        if (String.IsNullOrWhiteSpace(filetyp))
                        {
                            filetyp = fileName.SchemaType;
                        }

                        // If several TypeTable rows match, the last one wins. If none matches,
                        // TransformFile and SchemaFile stay empty and Extension becomes just ".".
                        foreach (DataRow dr in m_cInfo.TypeTable.Select("Standard='" + fileName.SchemaType + "' and Index = '" + filetyp + "'"))
                        {
                            stdExtension = dr["Extension"].ToString();
                            stdTrans = Path.Combine(fileName.TransExport, dr["FileName"].ToString());
                            schema = Path.Combine(V9DataStructure.RootFolder, @"Common\DataExchange\xsd", dr["SchemaFile"].ToString());
                        }

                        row["Type"] = filetyp;
                        row["TransformFile"] = stdTrans;
                        row["Extension"] = $".{stdExtension}";
                        row["SchemaFile"] = schema;

                        exportFile.Rows.Add(row);
                    }
                }
            }
            else
            {
                string standard = String.Empty;
                string type = String.Empty;

                // Standard and type come from the last ValidLicenses row whose NameType equals
                // SchemaType; both stay empty when no row matches.
                foreach (DataRow dr in fileName.ValidLicenses.Select("NameType ='" + fileName.SchemaType + "'"))
                {
                    standard = dr["Name"].ToString();
                    type = dr["Type"].ToString();
                }

                // für Standards in denen keine verschiedenen Typen von Leitungen gibt (LASTT, TV7, ESRI)
                if (String.IsNullOrWhiteSpace(type))
                {
                    type = standard;
                }

                DataRow row = exportFile.NewRow();

                // This is the same lookup as in the multiple-file branch, but it uses the
                // license's standard name. Exactly one row is added, even when nothing matched.
                foreach (DataRow dr in m_cInfo.TypeTable.Select("Standard='" + standard + "' and Index='" + type + "'"))
                {
                    stdExtension = dr["Extension"].ToString();
                    stdTrans = Path.Combine(fileName.TransExport, dr["FileName"].ToString());
                    schema = Path.Combine(V9DataStructure.RootFolder, @"Common\DataExchange\xsd", dr["SchemaFile"].ToString());
                }

                row["Type"] = type;
                row["TransformFile"] = stdTrans;
                row["Extension"] = $".{stdExtension}";
                row["SchemaFile"] = schema;

                exportFile.Rows.Add(row);
            }

            return exportFile;
        }

        /// <summary>
        /// tranform the valvariaXml to a new Standard or same schema version
        /// no check of sql statement
        /// </summary>
        private void TransformValvaRiaToNewStandard(FileName fileName, ConfigInfo configInfo, DataTable exportFile, ErrorLogger errorLogger, ErrorLogger processLogger)
        {
            // The document is built once and shared by every row. The types list has the same
            // order as the export rows, so types[i] belongs to row i.
            var xmlDoc = CreateXPathDocFromDataSet(fileName, configInfo, errorLogger);

            var types = GetExportTypes(exportFile);
            bool isPacpAndLacp = IsPacpLacpCombined(types);

            // When the document could not be built, nothing is written and all flag columns stay
            // DBNull.
            if (xmlDoc == null) return;

            var tempFiles = new List<string>();

            string directoryPath = Path.GetDirectoryName(fileName.ExportFilename);
            string mainFileName = Path.GetFileNameWithoutExtension(fileName.ExportFilename);

            for (int i = 0; i < exportFile.Rows.Count; i++)
            {
                // MdbSpecific copies a pair's import result to the partner row, so a partner that
                // was already written together with its first row is skipped here. The string
                // check guards against DBNull, whose ToString is empty, before the cast.
                if (isPacpAndLacp && !string.IsNullOrEmpty(exportFile.Rows[i]["ImportedSuccessful"].ToString()) &&
                    (bool)exportFile.Rows[i]["ImportedSuccessful"])
                    continue;

                // Gives both PACP and LACP transforms for a paired row, otherwise only the row's
                // own transform.
                GetXslFiles(exportFile, i, isPacpAndLacp, out var xslFiles);

                string typ = types[i];

                fileName.SchemaFilename = exportFile.Rows[i]["SchemaFile"].ToString();
                string extension = exportFile.Rows[i][2].ToString();

                // Example: with main name "Survey", types PACP and LACP, and extension ".xml", the
                // result is "Survey_PACP"; a single-row export keeps "Survey". Rows with .mdb
                // extension get no type suffix, because the test runs before their extension is
                // switched.
                string fileNameWithType = extension == ".xml" && types.Count > 1 && types.Count > i
                    ? mainFileName + "_" + typ
                    : mainFileName;

                // A .mdb row is first written as an XML intermediate, while Rows[i][2] still holds
                // ".mdb" for the checks further down.
                if (exportFile.Rows[i][2].ToString().Equals(".mdb")) extension = ".xml";
                string fileNameWithTypeAndExt = $"{fileNameWithType}{extension}";

                string fileNameSecondPacpAndLacp = string.Empty;

                // fileNameWithType normally has no extension, so the pattern becomes "Survey*" and
                // lists every file that starts with the main name. The loop then adds a counter
                // until the name is free: if "Survey_PACP.xml" exists, the name becomes
                // "Survey_PACP_1.xml".
                string[] files = Directory.GetFiles(directoryPath, $"{mainFileName}*{Path.GetExtension(fileNameWithType)}");
                int counter = 0;

                while (files.Contains(Path.Combine(directoryPath, fileNameWithTypeAndExt)))
                {
                    fileNameWithTypeAndExt = $"{fileNameWithType}_{++counter}{extension}";
                }

                WriteTextLineInErrorLogger(errorLogger, INFO, "Start " + fileNameWithTypeAndExt + " export Transformation process!");

                string fileExportPathAndName = Path.Combine(directoryPath, fileNameWithTypeAndExt);

                // XML outputs, including mdb intermediates, go through TransformXml; every other
                // extension goes through TransformTxt.
                if (Path.GetExtension(fileExportPathAndName) == ".xml")
                {
                    for (int j = 0; j < xslFiles.Count; j++)
                    {
                        if (j == 0)
                            TransformXml(xslFiles[j], configInfo, fileExportPathAndName, errorLogger, xmlDoc, exportFile, i);

                        // The second transform of a pair writes to the same name with "_1" before
                        // the extension, for example "Survey_1.xml", and records its flag on the
                        // partner row.
                        if (isPacpAndLacp && xslFiles.Count == 2 && j > 0)
                        {
                            string nameWithoutExtension = Path.GetFileNameWithoutExtension(fileExportPathAndName);
                            string fileExportPath = Path.GetDirectoryName(fileExportPathAndName);
                            string fileExportExtension = Path.GetExtension(fileExportPathAndName);
                            string fileSecondPacpLacpName = nameWithoutExtension + $"_{j}{fileExportExtension}";
                            fileNameSecondPacpAndLacp = Path.Combine(fileExportPath, fileSecondPacpLacpName);
                            TransformXml(xslFiles[1], configInfo, fileNameSecondPacpAndLacp, errorLogger, xmlDoc, exportFile, GetSecondPacpLacpRow(exportFile, i));
                        }
                    }
                }
                else
                {
                    TransformTxt(xslFiles[0], configInfo, fileExportPathAndName, errorLogger, xmlDoc, exportFile, i);
                }

                // Forces a full garbage collection after each file, before the next transform
                // starts.
                GC.Collect();

                WriteTextLineInErrorLogger(errorLogger, INFO, $"File {fileNameWithTypeAndExt} created!");

                // Looks up the template mdb name for this row's transform file. MdbSpecific uses
                // it to pick the file to copy and to decide on PACP v22 handling.
                string isPattern = CheckForPattern(configInfo, exportFile.Rows[i][1].ToString());

                if (exportFile.Rows[i][2].ToString().Equals(".mdb"))
                {
                    // MdbSpecific reads the intermediates through these properties, so they must
                    // be set before the call. The second one stays empty when the row is not part
                    // of a pair.
                    fileName.TmpDataFilename = fileExportPathAndName;
                    fileName.TmpDataSecondFilename = fileNameSecondPacpAndLacp;
                    MdbSpecific(configInfo, fileName, isPattern, errorLogger, processLogger, exportFile, i, isPacpAndLacp);

                    tempFiles.Add(fileExportPathAndName);

                    // if pacp and lacp was exported, the second temp file should be deleted
                    if (isPacpAndLacp && exportFile.Rows[i]["Type"].ToString() != "MACP")
                        tempFiles.Add(fileNameSecondPacpAndLacp);

                    if (exportFile.Rows.Count - 1 < 0) continue;

                    // Runs after each mdb row. The list keeps earlier entries, and
                    // DeleteXmlDataFile ignores files that are already gone.
                    foreach (string file in tempFiles)
                    {
                        DeleteXmlDataFile(file);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Type values in row order, so list index i matches export row i.
        /// </summary>
        private List<string> GetExportTypes(DataTable exportFile)
        {
            List<string> types = new List<string>();
            for (int i = 0; i < exportFile.Rows.Count; i++)
            {
                string typ = exportFile.Rows[i]["Type"].ToString(); 
                types.Add(typ);
            }

            return types;
        }

        private bool IsPacpLacpCombined(ICollection<string> types)
        {
            // True only when both PACP and LACP appear. MACP rows in the same export are still
            // handled one by one by the callers.
            return types.Count >= 2 && types.Contains("PACP") && types.Contains("LACP");
        }

        private void GetXslFiles(DataTable exportFile, int i, bool isPacpAndLacp, out List<string> xslFiles)
        {
            xslFiles = new List<string>();

            if (isPacpAndLacp && exportFile.Rows[i]["Type"].ToString() != "MACP")
            {
                // Collects the PACP and LACP transform paths in table order, so index 0 is the
                // pair member that comes first in the table.
                var xslverion = exportFile.AsEnumerable()
                    .Where(row => row.Field<string>("Type") == "PACP" || row.Field<string>("Type") == "LACP")
                    .Select(row => row["TransformFile"]);

                xslFiles.AddRange(xslverion.OfType<string>());
            }
            else
            {
                xslFiles.Add(exportFile.Rows[i]["TransformFile"].ToString());
            }
        }

        /// <summary>
        /// tranform the valvariaXml to a new Standard or same schema version
        /// no check of sql statement
        /// </summary>
        private void TransformValvaRiaToNewStandard(FileName fileName, ConfigInfo configInfo, DataTable exportFile, ErrorLogger errorLogger, ErrorLogger processLogger, ExportToDatabaseType exportType, DataRow[] jobList = null, DbConnectionProperties dbConnection = null)
        {
            // This overload has no pair handling and no mdb import: every row is written and then
            // passed to a database exporter.
            var xmlDoc = CreateXPathDocFromDataSet(fileName, configInfo, errorLogger);
            if (xmlDoc == null) return;
            var tempFiles = new List<string>();

            for (int i = 0; i < exportFile.Rows.Count; i++)
            {
                // Column 1 is TransformFile, so filetyp and typ hold the XSL path that
                // TransformXml or TransformTxt loads.
                string filetyp = exportFile.Rows[i][1].ToString();
                fileName.SchemaFilename = exportFile.Rows[i]["SchemaFile"].ToString();

                string typ = filetyp;
                string extension = exportFile.Rows[i][2].ToString();

                // Path.ChangeExtension accepts an extension with or without the dot, so "xml"
                // works here.
                if (exportFile.Rows[i][2].ToString().Equals(".mdb")) extension = "xml";
                // XML rows keep ExportFilename, and other rows only change its extension:
                // "C:\out\Data.xml" with ".txt" becomes "C:\out\Data.txt".
                string fullpath = exportFile.Rows[i][2].ToString().Equals(".xml") ? fileName.ExportFilename : Path.ChangeExtension(fileName.ExportFilename, extension);
                // Builds a format template such as "Data_{0}.txt"; the loop below fills in "(1)",
                // "(2)" and so on, giving "Data_(1).txt", until the path is not in the listing.
                string fullFilename = Path.GetFileNameWithoutExtension(fullpath) + "_{0}" + Path.GetExtension(fullpath);

                string[] files = Directory.GetFiles(Path.GetDirectoryName(fullpath), Path.GetFileNameWithoutExtension(fullpath) + "*" + Path.GetExtension(fullpath));
                int counter = 0;
                while (files.Contains(fullpath)) fullpath = Path.GetDirectoryName(fullpath) + "\\" + string.Format(fullFilename, "(" + (++counter) + ")");
                
                WriteTextLineInErrorLogger(errorLogger, INFO, $"Start {fullpath} export Transformation process!");

                if (Path.GetExtension(fullpath) == ".xml")
                {
                    TransformXml(typ, configInfo, fullpath, errorLogger, xmlDoc, exportFile, i);
                }
                else if (Path.GetExtension(fullpath) != ".xml")
                {
                    TransformTxt(typ, configInfo, fullpath, errorLogger, xmlDoc, exportFile, i);
                }
                
                GC.Collect();

                WriteTextLineInErrorLogger(errorLogger, INFO, $"File {fullpath} created!");

                // The pattern result is discarded on this path.
                CheckForPattern(configInfo, exportFile.Rows[i][1].ToString());

                // One exporter is created and run for each written file, so the database receives
                // the outputs one at a time.
                var exporter = ExportToDatabaseFactory.GetExporter(exportType, configInfo, fullpath, processLogger, jobList, dbConnection);

                exporter.Export();
            }
        }

        private XPathDocument CreateXPathDocFromDataSet(FileName fileName, ConfigInfo configInfo, ErrorLogger errorLogger)
        {
            GC.Collect();

            WriteTextLineInErrorLogger(errorLogger, INFO, $"Start generate XPathDocument!");

            XPathDocument xmlDoc = null;

            try
            {
                // AsXmlFile writes the data set to a file and passes its path to the callback.
                // XPathDocument reads the whole file while it is constructed, so the document
                // stays usable after the callback returns.
                fileName.ExportDataSet.AsXmlFile(path =>
                {
                    xmlDoc = new XPathDocument(path);
                });

                // Once loaded, the data set is disposed and removed from the FileName, so the data
                // is kept in memory only once, as the XPathDocument.
                fileName.ExportDataSet.Dispose();
                fileName.ExportDataSet = null;
            }
            catch (Exception e)
            {
                configInfo.ErrorMessage += e.Message;
                WriteTextLineInErrorLogger(errorLogger, ERROR, e.Message);
            }

            WriteTextLineInErrorLogger(errorLogger, INFO, $"End generate XPathDocument!");

            return xmlDoc;
        }

        private static string CheckForPattern(ConfigInfo configInfo, string exportFile)
        {
            string isPattern = String.Empty;
            // Matches on file name only, with the directory stripped. The last matching row wins,
            // and the result is empty when no row matches.
            foreach (DataRow dr in configInfo.TypeTable.Select("filename='" + Path.GetFileName(exportFile) + "'"))
            {
                isPattern = dr["pattern"].ToString();
            }

            return isPattern;
        }

        /// <summary>
        /// tranform the valvariaXml to a new Standard or same schema version
        /// </summary>
        /// <param name="xslFile">path to the xsl file</param>
        /// <param name="configInfo">the database information</param>
        /// <param name="exportFileName">export filename</param>
        /// <param name="errorLogger">Error logging</param>
        /// <param name="xmlDoc">the schema document from the database</param>
        private static void TransformTxt(String xslFile, ConfigInfo configInfo, String exportFileName, ErrorLogger errorLogger, XPathDocument xmlDoc, DataTable exportFile, int i)
        {
            bool transSuccessful = true;
            try
            {
                var myXslTrans = new XslCompiledTransform();
                myXslTrans.Load(@xslFile);
                // The file is opened in append mode with code page 28591. Callers pick an unused
                // name first, so it is normally a new file.
                using (TextWriter sw = new StreamWriter(exportFileName, true, Encoding.GetEncoding(28591)))
                {
                    myXslTrans.Transform(xmlDoc, null, sw);

                    sw.Close();
                }
            }
            catch (Exception e)
            {
                transSuccessful = false;
                configInfo.ErrorMessage += e.Message;
                WriteTextLineInErrorLogger(errorLogger, ERROR, configInfo.ErrorMessage);
            }

            // The flag is written whether or not the transform worked; any exception, including a
            // missing XSL file, leaves it false.
            exportFile.Rows[i]["TransSuccessful"] = transSuccessful;
        }

        /// <summary>
        /// tranform the valvariaXml to a new Standard or same schema version
        /// </summary>
        /// <param name="xslFile">path to the xsl file</param>
        /// <param name="configInfo">the database information</param>
        /// <param name="exportFileName">export filename</param>
        /// <param name="errorLogger">Error logging</param>
        /// <param name="xmlDoc">the schema document from the database</param>
        private static void TransformXml(String xslFile, ConfigInfo configInfo, String exportFileName, ErrorLogger errorLogger, XPathDocument xmlDoc, DataTable exportFile, int i)
        {
            bool transSuccessful = true;
            try
            {
                // The true argument enables XSLT debugging support. The writer uses the configured
                // encoding and falls back to code page 28591 when none is set.
                var myXslTrans = new XslCompiledTransform(true);
                myXslTrans.Load(@xslFile);

                Encoding enco = configInfo.Encode ?? Encoding.GetEncoding(28591);

                using (var myWriter = new XmlTextWriter(exportFileName, enco))
                {
                    myWriter.WriteStartDocument();

                    myWriter.Formatting = Formatting.Indented;
                    myXslTrans.Transform(xmlDoc, null, myWriter);

                    myWriter.Close();
                }
            }
            catch (Exception e)
            {
                transSuccessful = false;
                configInfo.ErrorMessage += e.Message;
                WriteTextLineInErrorLogger(errorLogger, ERROR, e.Message);
            }

            // For the second file of a PACP/LACP pair, i is the partner row, so the flag lands
            // there.
            exportFile.Rows[i]["TransSuccessful"] = transSuccessful;
        }

        /// <summary>
        /// copied the pattern and writes the exportdata into this pattern
        /// </summary>
        private void MdbSpecific(ConfigInfo configInfo, FileName fileName, string pattern, ErrorLogger errorLogger, ErrorLogger processLogger, DataTable exportFile, int i, bool isPacpAndLacp)
        {
            using (DataSet exportedData = new DataSet())
            {
                // The first intermediate is loaded. For a pair, the second is merged into it, so
                // one mdb receives both data sets.
                exportedData.ReadXml(fileName.TmpDataFilename);
                if (isPacpAndLacp && exportFile.Rows[i]["Type"].ToString() != "MACP")
                {
                    using (DataSet lacpData = new DataSet())
                    {
                        lacpData.ReadXml(fileName.TmpDataSecondFilename);
                        exportedData.Merge(lacpData);
                    }
                }

                // Only the exact name "PACP_v22.mdb" turns this on; it changes both ID renumbering
                // and column naming.
                bool pacpTwentyTwo = pattern.Equals("PACP_v22.mdb");

                // When the XML yields no tables, nothing is validated or written, and the
                // validation and import flags stay DBNull.
                if (exportedData.Tables.Count > 0)
                {
                    // IDs are renumbered before validation, so the schema check sees integer IDs.
                    ReplaceGuidId(exportedData, pacpTwentyTwo, fileName);

                    ValidateToImportData(fileName, exportedData, errorLogger, processLogger, exportFile, i);
                    // A validation failure stops the method before the template is copied, so no
                    // mdb is produced.
                    if (!Convert.ToBoolean(exportFile.Rows[i]["ValidationSuccessful"])) return;

                    // für PACP and LACP, the second xml file should be validated
                    if (isPacpAndLacp && exportFile.Rows[i]["Type"].ToString() != "MACP")
                    {
                        // The merged data is validated a second time, and the result is stored in
                        // the other PACP or LACP row.
                        int secondRow = GetSecondPacpLacpRow(exportFile, i);
                        ValidateToImportData(fileName, exportedData, errorLogger, processLogger, exportFile, secondRow);
                        if (!Convert.ToBoolean(exportFile.Rows[secondRow]["ValidationSuccessful"])) return;
                    }

                    // The target mdb sits next to the intermediate and takes its name: an
                    // intermediate "X.xml" leads to "X.mdb".
                    string mdbFile = CopyMdbFile(pattern, configInfo.ConfigPath, fileName.TmpDataFilename);

                    PrepareDataForMdbFile(exportedData, mdbFile, errorLogger, pacpTwentyTwo, configInfo, exportFile, i);

                    // für PACP and LACP, the second xml file Import state updated
                    if (isPacpAndLacp && exportFile.Rows[i]["Type"].ToString() != "MACP")
                        exportFile.Rows[GetSecondPacpLacpRow(exportFile, i)]["ImportedSuccessful"] = exportFile.Rows[i]["ImportedSuccessful"];
                }
            }
        }

        /// <summary>
        /// Returns the first PACP or LACP row other than i; when there is none it returns i itself,
        /// so results go back to the same row.
        /// </summary>
        private static int GetSecondPacpLacpRow(DataTable exportFile, int i)
        {
            for (int k = 0; k < exportFile.Rows.Count; k++)
            {
                string type = exportFile.Rows[k]["Type"].ToString();
                if (k != i && (type == "PACP" || type == "LACP")) return k;
            }

            return i;
        }

        #region validation

        private void ValidateToImportData(FileName fileName, DataSet dataToValidate, ErrorLogger errorLogger, ErrorLogger processLogger, DataTable exportFile, int i)
        {
            // If the schema file does not exist, Compare is never called and the data counts as
            // valid.
            bool validationOk = true;

            var validation = new Validation();
            var validateMessage = new ValidateMessage();

            if (File.Exists(fileName.SchemaFilename))
            {
                // The data set is written to a file, and Compare validates that file.
                dataToValidate.AsXmlFile(path => validation.Compare(fileName, path, validateMessage));

                if (validateMessage.DtValidationErrors.Rows.Count > 0)
                {
                    validationOk = false;

                    for (int j = 0; j < validateMessage.DtValidationErrors.Rows.Count; j++)
                    {
                        // Each validation error is written with its line number to both the error
                        // log and the process log.
                        WriteTextLineInErrorLogger(errorLogger, ERROR, validateMessage.DtValidationErrors.Rows[j]["Message"] + " Line:" + validateMessage.DtValidationErrors.Rows[j]["Line"]);
                        WriteTextLineInErrorLogger(processLogger, ERROR, validateMessage.DtValidationErrors.Rows[j]["Message"] + " Line:" + validateMessage.DtValidationErrors.Rows[j]["Line"]);
                    }
                }
            }

            exportFile.Rows[i]["ValidationSuccessful"] = validationOk;
        }

        #endregion validation

        /// <summary>
        /// replaces all Guid ID with autoincremented integer ID
        /// </summary>
        /// <param name="exportedData">dataset from database</param>
        /// <param name="pacpTwentyTwo">boolean is true if the export type is PACP22</param> 
        private static void ReplaceGuidId(DataSet exportedData, Boolean pacpTwentyTwo, FileName fileName)
        {
            // The table name sets a prefix: "LACP_Inspections" gives "LACP_", "MH_Inspections"
            // gives "MH_", and "Inspections" gives an empty prefix. Child table names are built
            // from that prefix, and both media naming orders are accepted.
            List<string> inspName = new List<string> { "Inspections", "LACP_Inspections", "MH_Inspections" };
            foreach (string name in inspName)
            {
                string activeLACP_MH = name.Substring(0, 5).Equals("LACP_") ? name.Substring(0, 5) :
                                       name.Substring(0, 3).Equals("MH_") ? "MH_" : String.Empty;

                string inspMed = String.Empty;
                if (exportedData.Tables.Contains(activeLACP_MH + "Media_Inspections")) inspMed = activeLACP_MH + "Media_Inspections";
                else if (exportedData.Tables.Contains(activeLACP_MH + "Inspections_Media")) inspMed = activeLACP_MH + "Inspections_Media";

                string conditionMed = String.Empty;
                if (exportedData.Tables.Contains(activeLACP_MH + "Media_Conditions")) conditionMed = activeLACP_MH + "Media_Conditions";
                else if (exportedData.Tables.Contains(activeLACP_MH + "Conditions_Media")) conditionMed = activeLACP_MH + "Conditions_Media";

                if (exportedData.Tables.Contains(name))
                {
                    var inspection = exportedData.Tables[name].AsEnumerable().Select(insp => insp);

                    // The counters are reset per inspection table and keep counting across all
                    // inspections in it. For example, the first inspection's two media rows get
                    // MediaID 1 and 2, and the second inspection's first media row gets 3.
                    int inspID = 0;
                    int mediaID = 0;
                    int conditionID = 0;
                    int customID = 0;
                    int conID = 0;
                    int mediaCondID = 0;

                    foreach (DataRow insp in inspection)
                    {
                        // The old GUID is saved before the ID is overwritten, because child rows
                        // are found by comparing their InspectionID string with it.
                        var guid = insp["InspectionID"].ToString();
                        insp["InspectionID"] = ++inspID;

                        if (inspMed != string.Empty)
                        {
                            var inspectionMedia = exportedData.Tables[inspMed].AsEnumerable().Where(medInsp => medInsp.Field<string>("InspectionID") == guid);
                            foreach (DataRow medInsp in inspectionMedia)
                            {
                                medInsp["MediaID"] = ++mediaID;
                                medInsp["InspectionID"] = inspID;
                            }
                        }

                        if (exportedData.Tables.Contains(activeLACP_MH + "Custom_Fields"))
                        {
                            var custom = exportedData.Tables[activeLACP_MH + "Custom_Fields"].AsEnumerable().Where(cus => cus.Field<string>("InspectionID") == guid);
                            foreach (DataRow cus in custom)
                            {
                                cus["CustomID"] = ++customID;
                                cus["InspectionID"] = inspID;
                            }
                        }

                        if (exportedData.Tables.Contains(activeLACP_MH + "Conditions"))
                        {
                            var conditions = exportedData.Tables[activeLACP_MH + "Conditions"].AsEnumerable().Where(cond => cond.Field<string>("InspectionID") == guid);
                            foreach (DataRow cond in conditions)
                            {
                                string condGuid = string.Empty;
                                // In PACP v22, condition IDs keep their original values and
                                // condGuid stays empty.
                                if (!pacpTwentyTwo)
                                {
                                    condGuid = cond["ConditionID"].ToString();
                                    cond["ConditionID"] = ++conditionID;
                                }
                                cond["InspectionID"] = inspID;
                                if (conditionMed != string.Empty)
                                {
                                    var conditionMedia = exportedData.Tables[conditionMed].AsEnumerable().Where(medCond => medCond.Field<string>("ConditionID") == condGuid);
                                    foreach (DataRow medCond in conditionMedia)
                                    {
                                        medCond["MediaCondID"] = ++mediaCondID;
                                        // Media conditions receive the conditionID value just
                                        // given to their condition.
                                        medCond["ConditionID"] = conditionID;
                                    }
                                }

                                if (inspMed != string.Empty)
                                {
                                    var inspectionMedia = exportedData.Tables[inspMed].AsEnumerable().Where(medInsp => medInsp.Field<string>("InspectionID") == condGuid);
                                    foreach (DataRow medInsp in inspectionMedia)
                                    {
                                        medInsp["MediaID"] = ++mediaID;
                                        medInsp["InspectionID"] = inspID;
                                    }
                                }
                            }
                        }

                        if (exportedData.Tables.Contains(activeLACP_MH + "Connections"))
                        {
                            var connection = exportedData.Tables[activeLACP_MH + "Connections"].AsEnumerable().Where(conn => conn.Field<string>("InspectionID") == guid);
                            foreach (DataRow conn in connection)
                            {
                                conn["ConnectionID"] = ++conID;
                                conn["InspectionID"] = inspID;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// makes a copy from the pattern to export directory
        /// </summary>
        /// <param name="pattern">option for pattern mdb</param>
        private static String CopyMdbFile(String pattern, String path, String exportFileName)
        {
            // The template path is ConfigPath\mdb\pattern.
            pattern = Path.Combine(path, "mdb", pattern);
            string mdbFile = String.Empty;

            string extension = Path.GetExtension(exportFileName);
            if (extension != null && !extension.Equals(".mdb"))
            {
                // For example, "C:\out\Survey.xml" becomes "C:\out\Survey.mdb". Only the extension
                // is replaced.
                mdbFile = Path.ChangeExtension(exportFileName, ".mdb");
            }

            // Any existing target is deleted first, because File.Copy without the overwrite flag
            // throws when the target exists.
            if (File.Exists(mdbFile)) File.Delete(mdbFile);

            File.Copy(pattern, mdbFile);
            return mdbFile;
        }

        /// <summary>
        /// writes the datatable from database in the mdb file
        /// </summary>
        /// <param name="exportedData">dataset from database</param>
        /// <param name="mdbName">path from mdb file with data</param>
        public void PrepareDataForMdbFile(DataSet exportedData, String mdbName, ErrorLogger errorLogger, bool pacpTwentyTwo, ConfigInfo configInfo, DataTable exportFile, int m)
        {
            bool importSuccessful = true;
            var results = new List<Boolean>();
            var fi = new FileInfo(mdbName);
            // The read-only flag is cleared so the insert statements can write to the copied
            // template.
            if (fi.IsReadOnly) fi.IsReadOnly = false;

            // The path is appended directly to DefaultAccessConnection, so the configured string
            // must end exactly where the data source path goes.
            var cn = new OleDbConnection($"{configInfo.DefaultAccessConnection}{mdbName}");
            var cmd = new OleDbCommand
            {
                Connection = cn,
                CommandType = CommandType.Text
            };

            var columnsList = new List<string>();
            var insertString = new StringBuilder();
            var insertParam = new StringBuilder();
            var insertData = new StringBuilder();

            cn.Open();

            // Tables are handled in DataSet order, and one INSERT is run per data row, with the
            // column list rebuilt for each table.
            for (int i = 0; i < exportedData.Tables.Count; i++)
            {
                CollectColumns(exportedData, pacpTwentyTwo, i, columnsList, insertString, insertParam);

                for (int j = 0; j < exportedData.Tables[i].Rows.Count; j++)
                {
                    CollectToImportData(exportedData, i, j, insertData);
                    AddImportParameters(cmd, exportedData, i, j);

                    // A failed row does not stop the loop; its result is only recorded.
                    results.Add(WriteDataIntoMdbFile(exportedData.Tables[i].TableName, errorLogger, insertString, insertData, cmd));

                    insertData.Clear();
                }

                insertString.Clear();
            }

            cn.Close();
            cn.Dispose();

            // A single failed insert marks the whole row as not imported.
            if (results.Contains(false)) importSuccessful = false;

            exportFile.Rows[m]["ImportedSuccessful"] = importSuccessful;
        }

        /// <summary>
        /// writes the datatable from database in the mdb file
        /// </summary>
        private bool WriteDataIntoMdbFile(string tableName, ErrorLogger errorLogger, StringBuilder insertString, StringBuilder insertData, OleDbCommand cmd)
        {
            bool result = true;

            try
            {
                // Produces text such as "INSERT INTO [Conditions] ([A], [B]) VALUES(?, ?)"; the
                // values are bound by position from cmd.Parameters.
                string query = $"INSERT INTO [{tableName}] ({insertString}) VALUES({insertData})";
                cmd.CommandText = query;
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                result = false;
                // ErrorMessage is replaced here, not appended, and the failing statement text is
                // included.
                m_cInfo.ErrorMessage = $"Cannot write data into 'MDB'-File! {e.Message} Query: {cmd.CommandText}";
                WriteTextLineInErrorLogger(errorLogger, ERROR, m_cInfo.ErrorMessage);
            }
            
            return result;
        }

        private static void CollectToImportData(DataSet exportedData, int i, int j, StringBuilder insertData)
        {
            // Adds one "?" per column, separated by ", ": three columns give "?, ?, ?".
            for (int k = 0; k < exportedData.Tables[i].Columns.Count; k++)
            {
                string complete = ", ";
                insertData.Append("?");
                if (k == exportedData.Tables[i].Columns.Count - 1) complete = string.Empty;
                insertData.Append(complete);
            }
        }

        private static void AddImportParameters(OleDbCommand cmd, DataSet exportedData, int i, int j)
        {
            // These columns always stay text, so a value such as "007" is not turned into the
            // number 7.
            List<string> stringData = new List<string> {"PO_Number", "Pipe_Segment_Reference", "Lateral_Segment_Reference", "Upstream_MH", "Downstream_MH", "Upstream MH", "Downstream MH", "VCR_Time",};
            // OleDb binds "?" placeholders by position, so parameters must be added in the column
            // order CollectColumns used; both loop over column index 0 to n-1.
            cmd.Parameters.Clear();
            for (int k = 0; k < exportedData.Tables[i].Columns.Count; k++)
            {
                string itmString = exportedData.Tables[i].Rows[j][k].ToString();
                object value;
                double itmDouble;

                // The checks run in order: lowercase "true"/"false" gives a bool, a listed column
                // stays text, an invariant-culture number such as "12.5" becomes a double, an
                // empty value (also DBNull, whose ToString is empty) becomes DBNull, and anything
                // else stays text.
                if (itmString.Equals("true") || itmString.Equals("false"))
                    value = itmString.Equals("true");
                else if (stringData.Contains(exportedData.Tables[i].Columns[k].ColumnName))
                    value = itmString;
                else if (double.TryParse(itmString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out itmDouble))
                    value = itmDouble;
                else if (string.IsNullOrEmpty(itmString))
                    value = DBNull.Value;
                else
                    value = itmString;

                cmd.Parameters.AddWithValue("?", value);
            }
        }

        /// <summary>
        /// For PACP v22, underscores become spaces and some names get parentheses:
        /// "Rim_to_Invert_U" becomes "Rim to Invert U" and then "Rim to Invert (U)". Brackets keep
        /// names with spaces valid in the INSERT.
        /// </summary>
        private static void CollectColumns(DataSet exportedData, bool pacpTwentyTwo, int i, List<string> columnsList, StringBuilder insertString, StringBuilder insertParam)
        {
            string complete = ", ";
            for (int j = 0; j < exportedData.Tables[i].Columns.Count; j++)
            {
                string columnName;
                if (pacpTwentyTwo)
                {
                    columnName = exportedData.Tables[i].Columns[j].ToString().Replace("_", " ");
                    columnName = RenameColumnsName(columnName);
                }
                else
                {
                    columnName = exportedData.Tables[i].Columns[j].ToString();
                }
                columnsList.Add(columnName);

                insertString.Append("[" + columnName + "]");
                // The separator is set to empty only at the last column, so the list has no
                // trailing comma.
                if (j == exportedData.Tables[i].Columns.Count - 1) complete = string.Empty;

                insertString.Append(complete);
                insertParam.Append("@" + columnName);
                insertParam.Append(complete);
            }
        }


        /// <summary>
        /// Rename spezial columns
        /// </summary>
        /// <param name="columnsName">ColumnName from Datatable</param>
        private static string RenameColumnsName(string columnsName)
        {
            var changeColumsName = new List<string> { "Rim to Invert U", "Grade to Invert U", "Rim to Grade U", "Rim to Invert D", "Grade to Invert D", "Rim to Grade D", "Clock At From", "Height Diameter" };

            if (!changeColumsName.Contains(columnsName)) return columnsName;

            // The last character picks the form: "Clock At From" ends in "m" and becomes "Clock
            // At/From", and "Height Diameter" ends in "r" and becomes "Height (Diameter)". Names
            // not in the list are returned unchanged.
            switch (columnsName.Substring(columnsName.Length - 1))
            {
                case "U":
                    columnsName = columnsName.Replace(" U", " (U)");
                    break;
                case "D":
                    columnsName = columnsName.Replace(" D", " (D)");
                    break;
                case "m":
                    columnsName = "Clock At/From";
                    break;
                case "r":
                    columnsName = "Height (Diameter)";
                    break;
            }
            return columnsName;
        }        
        
        /// <summary>
        /// deletes the xml data file created to transform for the mdb file
        /// </summary>
        /// <param name="fileName">filename for mdb export</param>
        private static void DeleteXmlDataFile(string fileName)
        {
            if (File.Exists(fileName))
                File.Delete(fileName);
        }

        private static void WriteTextLineInErrorLogger(ErrorLogger errorLogger, string type, string message)
        {
            // The escaped colons stay literal ':' instead of the culture's time separator, and the
            // time shows seven fractional digits. Flushing after every line keeps the log file
            // current if the process stops.
            errorLogger.WriteTextLine($"{DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff")} {type} {message}");
            errorLogger.Flush();
        }
        #endregion
    }
}
