/*
 * Writes a semicolon-separated text export of inspection data from the data set that the earlier
 * pipeline steps build on m_fileName. ExportData runs reading, frame-rate calculation, norm-data
 * changes and export settings, then keeps the resulting data set in m_database. It then appends
 * sections to ExportFilename in a fixed order: two header lines, [TVADM], [TVDAT], [PRADM],
 * [PRADAT] and a tail. Each section writer opens the file in append mode itself, so the order of
 * the calls in ExportDataSet is the order of the file. Row lookups go through helpers that return
 * null when nothing matches, and GetString turns null rows and DBNull into empty strings.
 */
using TORLATIX.Core.VX.LOGIC;
using TORLATIX.Core.VX.LOGIC.VXFilter;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.Database;
using TORLATIX.ValvaRia.DataExchange.Model;
using TORLATIX.ValvaRia.Database;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Export
{
    /// <summary>
    /// One instance serves one export file. The section writers store client and counter values in
    /// fields that the line building reads, so the writers run one after another on the same
    /// instance.
    /// </summary>
    public class TV3Export : IExport
    {
        private FileName m_fileName;
        private ConfigInfo m_configInfo;
        private DbConnectionProperties m_dbConnectionProperties;
        private ErrorLogger m_errorLogger;
        private ErrorLogger m_processLogger;
        private bool m_executeMediaRenaming;

        private bool m_boolPassedRecord1 = false;
        private bool m_boolPassedRecord2 = false;
        private bool m_boolPassedRecord3 = false;
        private bool m_boolPassedRecord4 = false;

        private int m_iMeasurementNr = 0;
        /// <summary>
        /// Cleared for each TVADM inspection that has project information, and set from
        /// SURVEY_COUNTER for each TVDAT detail row, so the value written depends on which section
        /// is being built.
        /// </summary>
        private string m_strCounter = "";
        private string m_strClientName = "";
        private string m_strClientRef = "";
        private string m_strContractorRef = "";
        /// <summary>
        /// Set in CreateHeader to true when the Inspections table holds more than one row.
        /// </summary>
        private bool m_bIsSat;

        /// <summary>
        /// Assigned in ExportData before any section is written. Every Get* lookup helper queries
        /// its tables, so calling a helper before that assignment throws a NullReferenceException.
        /// </summary>
        private DataSet m_database;


        /// <summary>
        /// Initializes a new instance of TV3Export.
        /// </summary>
        /// <param name="fileName">the file name</param>
        /// <param name="configInfo">the export configuration</param>
        /// <param name="dbConnectionProperties">the database connection properties</param>
        /// <param name="errorLogger">the error logger</param>
        /// <param name="executeMediaRenaming">whether media files are renamed</param>
        /// <param name="processLogger">the process logger</param>
        public TV3Export(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, ErrorLogger errorLogger,
            bool executeMediaRenaming, ErrorLogger processLogger)
        {
            // Only stores the arguments; no database or file work happens until Export is called.
            m_fileName = fileName;
            m_configInfo = configInfo;
            m_dbConnectionProperties = dbConnectionProperties;
            m_errorLogger = errorLogger;
            m_executeMediaRenaming = executeMediaRenaming;
            m_processLogger = processLogger;
        }


        /// <summary>
        /// The main method (entry) of TV3Export.
        /// </summary>
        public void Export()
        {
            // The whole pipeline lives in ExportData; Export adds nothing around it.
            ExportData();
        }


        /// <summary>
        /// Exports data
        /// </summary>
        private void ExportData()
        {
            // 1. read data from database
            var readDataFromDatabase = new ReadDataFromDatabase();
            // Step 1 fills the export data set on m_fileName, which every later step and every
            // section writer reads.
            readDataFromDatabase.Read(m_fileName, m_configInfo, m_dbConnectionProperties, m_errorLogger);

            var prepareDataForExport = new PrepareDataForExport();

            // 2. prepare data, calculate frame rate
            prepareDataForExport.CalculateFrameRate(m_fileName, m_configInfo, m_dbConnectionProperties, m_errorLogger, m_executeMediaRenaming);

            // Steps 3 and 4 run only while ConfigInfo.ErrorMessage is empty. The check is repeated
            // before step 4 because step 3 may set a new message.
            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                // 3. modify data with specific norm data
                prepareDataForExport.ModifyDataWithSpecificNormData(m_fileName, m_configInfo, m_dbConnectionProperties.WcuserPath, m_errorLogger);
                // The status text is looked up through the translation table, with the given
                // English text as the fallback.
                m_configInfo.Status = Core.Translation.Txt("TORLATIX.ValvaRia.DataExchange.Export.TV3Export", "txtDEStatusGetDataFromDatabase", "Getting data from database...", new object[0]);
            }

            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                // 4. create settings in export
                prepareDataForExport.CreateSettingsInExport(m_fileName, m_configInfo, m_errorLogger);
                m_configInfo.Status = Core.Translation.Txt("TORLATIX.ValvaRia.DataExchange.Export.TV3Export", "txtDEStatusUpdateData", "Exporting xml files...", new object[0]);
            }

            // keep the export data set
            m_database = m_fileName.ExportDataSet;

            // m_database must already hold the data set when this runs, because the lookup helpers
            // used by the section writers read it. Section writing runs whether or not an earlier
            // step set an error message.
            ExportDataSet();

            // 6. copy files
            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                // Export media files are copied, using the export file name and project path, only
                // when no step has recorded an error message.
                var moveFiles = new MoveFiles();
                moveFiles.CopyExportMediaFiles(m_configInfo, m_fileName, m_fileName.ExportFilename, m_fileName.ProjectPath, m_errorLogger,
                    m_processLogger);
            }
        }

        /// <summary>
        /// Creates the xml file.
        /// </summary>
        /// <param name="fileName">name of the file</param>
        private static void OverrideExistingXmlFile(FileName fileName)
        {
            // An earlier temporary data file is deleted first, then the export data set is written
            // as XML to TmpDataFilename.
            if (File.Exists(fileName.TmpDataFilename))
            {
                File.Delete(fileName.TmpDataFilename);
            }

            fileName.ExportDataSet.WriteXml(fileName.TmpDataFilename);
        }


        /// <summary>
        /// Exports the xml data
        /// </summary>
        private void ExportDataSet()
        {
            // Measures the combined time of all six section writes; the elapsed time is printed to
            // the console and is not logged.
            var timer = new Stopwatch();

            timer.Start();

            // 1. Create header rows (values)
            CreateHeader();

            // 2. Create Data rows (one row per inspection, values)
            CreateTvadm();

            // 3. Create data detail rows (values)
            CreateTvdat();

            // 4. Create profiledata rows (values)
            CreateProfiladm();

            // 5. Create profiledata detail rows
            CreateProfiDat();

            // 6. create tail
            CreateTail();
           

            timer.Stop();

            Console.WriteLine("Data export time: [{0}]", timer.Elapsed); // not translated
        }

        /// <summary>
        /// Creates the header.
        /// </summary>
        private void CreateHeader()
        {
            // Open file as stream
            var path = m_fileName.ExportFilename;
            // FileMode.Append creates the file if it is absent and otherwise writes after its
            // existing content. Disposing the StreamWriter also closes this FileStream, which
            // releases the file for the next section's own stream.
            var fs = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read);
            using (var sw = new StreamWriter(fs, Encoding.UTF8))
            {
                // Write dummy header
                sw.WriteLine("[Header 1] XML data export for TV3->ValvaRia USB mark-up");
                sw.WriteLine("[Header 2] LORMETO-VX DB version 2 (2003:01:16) (and may contain header 3 & 4)");
            }
            // Read after the header is written; any row count above one sets the flag, and zero or
            // one row clears it.
            m_bIsSat = m_fileName.ExportDataSet.Tables["Inspections"].Rows.Count > 1;
        }

        /// <summary>
        /// Creates the tail of the export file
        /// </summary>
        private void CreateTail()
        {
            // Open file as stream
            var path = m_fileName.ExportFilename;
            var fs = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read);
            using (var sw = new StreamWriter(fs, Encoding.UTF8))
            {
                // Write tail
                sw.WriteLine();
                // The tail is an empty line followed by a fixed line of nine zeros that closes the
                // file.
                sw.WriteLine("000000000");
            }
        }

        /// <summary>
        /// Creates the tvadm.
        /// </summary>
        private void CreateTvadm()
        {
            var path = m_fileName.ExportFilename;
            var fs = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read);
            using (var sw = new StreamWriter(fs, Encoding.UTF8))
            {
                sw.WriteLine();
                // Every section starts with an empty line and its bracketed tag, so the sections
                // are separated by blank lines.
                sw.WriteLine("[TVADM]");
                
                string material = "";
                string trial = "";
                string projectName = "";
                string remarks = "";
                string counter2 = "";

                DataSet ds = m_fileName.ExportDataSet;
                // Inspections are sorted ascending by the integer TIMESTAMP column, the same order
                // every section uses, so the sections list inspections in matching order. A DBNull
                // TIMESTAMP makes Field<int> throw.
                foreach (var inspection in ds.Tables["Inspections"].AsEnumerable().OrderBy(sec => sec.Field<int>("TIMESTAMP")))
                {
                    // Only the first GDIR row with the inspection's CONGUID is used here. An
                    // inspection without one produces no TVADM line.
                    DataRow[] rowsGdir = ds.Tables["GDIR"].Select(string.Format("CONGUID = '{0}'", inspection["CONGUID"]));

                    if (rowsGdir.Length == 0)
                    {
                        continue;
                    }

                    DataRow gdir = rowsGdir[0];

                    DataRow[] rowsProjectInformations = ds.Tables["Project_Informations"].Select(string.Format("PI_UID = '{0}'", gdir["PI_UID"]));
                    if (rowsProjectInformations.Length > 0)
                    {
                        var pro = rowsProjectInformations[0];
                        remarks = "";
                        counter2 = "";
                        DataRow[] rowsProject = ds.Tables["Project"].Select(string.Format("P_UID = '{0}'", pro["P_UID"]));
                        material = "";

                        if (rowsProject.Length > 0)
                        {
                            DataRow pr = rowsProject[0];
                            // Material falls back to the project name when P_Material is empty.
                            // Otherwise material and lower-cased pipe use are joined: for example,
                            // "PVC" and "Sewer" give "PVC; sewer".
                            if (GetString(pr, "P_Material").Equals(""))
                            {
                                material = GetString(pr, "P_Name");
                            }
                            else
                            {
                                material = GetString(pr, "P_Material") + "; " + GetString(pr, "P_Pipe_Use").ToLower();
                            }
                        }

                        // The counter is cleared here; CreateTvdat later sets it from each detail
                        // row.
                        m_strCounter = "";
                    }


                    var client = GetClient(gdir);

                    // When no client row exists, GetString receives null and the name and
                    // reference become empty strings.
                    m_strClientName = GetString(client, "CU_NAME");
                    // References longer than 20 characters are cut to their first 20. For example,
                    // a 25-character CU_INT_NUM keeps characters 0 to 19, and a 12-character one
                    // is kept whole.
                    m_strClientRef =  GetString(client, "CU_INT_NUM").Length <= 20 ?  GetString(client, "CU_INT_NUM") :  GetString(client, "CU_INT_NUM").Substring(0, 20);

                    var contractor = GetContractor(gdir);
                    m_strContractorRef =  GetString(contractor, "CU_INT_NUM").Length <= 20 ?  GetString(contractor, "CU_INT_NUM") :  GetString(contractor, "CU_INT_NUM").Substring(0, 20);

                    var surveyType =  GetString(gdir, "SURVEY_TYPE");
                    // PlanIns and RegularIns map to "Pla", both challenge spellings map to "Cha",
                    // and every other value, including empty, maps to "REG".
                    switch (surveyType)
                    {
                        case "PlanIns":
                        case "RegularIns":
                            trial = "Pla"; break;
                        case "Challenge":
                        case "Challeng":
                            trial = "Cha"; break;
                        default: trial = "REG"; break;
                    }

                    string counter3 = surveyType;

                    var toLocation = GetToLocation(inspection);
                    var fromLocation = GetFromLocation(inspection);
                    var objectOperator = GetOperator(gdir);
                    var section = GetFromNode(inspection);
                    var objectLocation = GetToNode(inspection);

                    // One TVADM line per inspection. Fields are joined by semicolons and the line
                    // ends with one. Dates are rewritten as day-month-year and times as
                    // hour:minute. Numbers are re-rendered through decimal parsing, and a value
                    // that fails to parse becomes an empty field. For challenge survey types the
                    // fifth field takes the from-node PI_Code, otherwise the to-node one. The
                    // rehabilitation field is "0" only for NoRehabil and "1" for anything else,
                    // including empty.
                    var tv = GetString(inspection, "Obj_Section_Cond_Force") + ";"
                        + m_strClientRef + ";" +
                        GetString(section, "PI_Code") + ";" +  GetString(objectLocation, "PI_Code") + ";" +
                        ((counter3.Equals("Challeng") || counter3.Equals("Challenge")) 
                            ?  GetString(section, "PI_Code") :  GetString(objectLocation, "PI_Code")) + ";" + remarks + ";" +
                        counter2 + ";" + m_strClientName + ";" +  GetString(fromLocation, "MP_Str_Referencing") + ";" +  GetString(fromLocation, "MP_Referencing_Method") + ";" + trial + ";" +
                         GetString(gdir, "GD_DateTime_Dig") + ";" +
                        (DateTime.TryParse( GetString(gdir, "GD_DateTime_Dig"), out var tmpDateTimeDig) ? tmpDateTimeDig.ToString("dd-MM-yyyy") : "") + ";" +
                        (DateTime.TryParse( GetString(gdir, "GD_DateTime_HmDig"), out var tmpDateTimeHmDig) ? tmpDateTimeHmDig.ToString("hh:mm") : "") + ";" +
                         GetString(objectOperator, "U_LAST_NAME") + ";" +  m_strContractorRef + ";" +
                         GetString(gdir, "GD_SPEC") + ";" +  GetString(gdir, "GD_VEND_SW_VERSION") + ";" +
                        material + ";" + projectName + ";" +
                        m_strCounter + ";" +  GetString(gdir, "GD_CHECK_SPECIAL") + ";" +
                         GetString(inspection, "CONGUID") + ";" +
                        (decimal.TryParse( GetString(inspection, "INSP_LENgth"), out var tmpSectionLength) ? tmpSectionLength.ToString() : "") + ";" +
                        (decimal.TryParse( GetString(inspection, "Obj_Start_Dist"), out var tmpStartDistance) ? tmpStartDistance.ToString() : "") + ";" +
                        GetString(inspection, "INSP_DIR") + ";" +
                        (decimal.TryParse( GetString(inspection, "MAX_DEFORM"), out var tmpMaxDeform) ? tmpMaxDeform.ToString() : "") + ";" +
                        GetString(inspection, "WEATHER") + ";" +
                         GetString(gdir, "GD_START_TIME") + ";" +  GetString(gdir, "GD_END_TIME") + ";" + ( GetString(gdir, "CU_REHABILITATION").Equals("NoRehabil") ? "0" : "1") + ";" +
                         GetString(gdir, "VERSION_CNT") + ";";

                    sw.WriteLine(tv);
                }
            }
        }

        /// <summary>
        /// Creates the tvdat.
        /// </summary>
        private void CreateTvdat()
        {
            string photo1 = "", photo2 = "";
            string timeinfo = "";
            var path = m_fileName.ExportFilename;
            var fs = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read);
            using (var sw = new StreamWriter(fs, Encoding.UTF8))
            {
                sw.WriteLine();
                sw.WriteLine("[TVDAT]");

                DataSet ds = m_fileName.ExportDataSet;
                // Each inspection gives one TVDAT line per matching GDIR row and per
                // Project_Informations row with that GDIR row's PI_UID. For example, two GDIR rows
                // with three detail rows each give six lines.
                foreach (var inspection in ds.Tables["Inspections"].AsEnumerable().OrderBy(sec => sec.Field<int>("TIMESTAMP")))
                {
                    foreach (var gdir in ds.Tables["GDIR"].Select(string.Format("CONGUID = '{0}'", inspection["CONGUID"])))
                    {
                        foreach (var item in ds.Tables["Project_Informations"].Select(string.Format("PI_UID = '{0}'", gdir["PI_UID"])))
                        {
                            // Updated per detail row, so the counter in this section is the detail
                            // row's own value, not the one cleared in TVADM.
                            m_strCounter =  GetString(item, "SURVEY_COUNTER");

                            // The camera type is measured after trimming but written untrimmed. A
                            // trimmed length of 2 fills photo2, a length of 3 fills photo1, and
                            // any other length leaves both empty.
                            if ( GetString(item, "SURVEY_CAM_TYPE").Trim().Length == 2)
                            {
                                photo1 = "";
                                photo2 =  GetString(item, "SURVEY_CAM_TYPE");
                            }
                            else if ( GetString(item, "SURVEY_CAM_TYPE").Trim().Length == 3)
                            {
                                photo1 =  GetString(item, "SURVEY_CAM_TYPE");
                                photo2 = "";
                            }
                            else
                            {
                                photo1 = "";
                                photo2 = "";
                            }

                            // timeinfo is reassigned only when Distance is non-blank. A
                            // non-numeric Distance gives an empty value.
                            if ( GetString(item, "Distance").Trim().Length > 0)
                            {
                                timeinfo = decimal.TryParse( GetString(item, "Distance"), out var tmpDistance) ? tmpDistance.ToString() : "";
                            }


                            var rowsProject = ds.Tables["Project"].Select(string.Format("P_UID = '{0}'", item["P_UID"]));
                            var fileb = "";
                            if (rowsProject.Length > 0)
                            {
                                // fileb is the project name when P_Material is empty. Otherwise it
                                // is P_Material plus the project name's extension from its last
                                // dot. For example, "clip01" with "video.mpg" gives "clip01.mpg",
                                // and a name without a dot adds nothing.
                                fileb =  GetString(rowsProject[0], "P_Material").Length == 0 ?  GetString(rowsProject[0], "P_Name") : GetString(rowsProject[0], "P_Material") + (GetString(rowsProject[0], "P_Name").LastIndexOf('.') < 0 ? "" : GetString(rowsProject[0], "P_Name").Substring( GetString(rowsProject[0], "P_Name").LastIndexOf('.')));
                            }

                            // These are Project rows whose Conguid equals the detail row's P_UID.
                            // filec uses the second such row when two or more exist, otherwise the
                            // first, with the same material-plus-extension rule as fileb.
                            var rowsProjectFiles = ds.Tables["Project"].Select(string.Format("Conguid='{0}'", item["P_UID"]));
                            string filec = "", filed = "";

                            if (rowsProjectFiles.Length > 0)
                            {
                                filec = GetString(rowsProjectFiles[0], "P_Material").Length == 0 ? GetString(rowsProjectFiles[0], "P_Name") : GetString(rowsProjectFiles[0], "P_Material") + (GetString(rowsProjectFiles[0], "P_Name").LastIndexOf('.') < 0 ? "" : GetString(rowsProjectFiles[0], "P_Name").Substring(GetString(rowsProjectFiles[0], "P_Name").LastIndexOf('.')));

                                if (rowsProjectFiles.Length > 1)
                                {
                                    filec = GetString(rowsProjectFiles[1], "P_Material").Length == 0 ? GetString(rowsProjectFiles[1], "P_Name") : GetString(rowsProjectFiles[1], "P_Material") + (GetString(rowsProjectFiles[1], "P_Name").LastIndexOf('.') < 0 ? "" : GetString(rowsProjectFiles[1], "P_Name").Substring(GetString(rowsProjectFiles[1], "P_Name").LastIndexOf('.')));
                                }
                            }

                            // The observation text first has CRLF replaced with LF and then LF
                            // with CRLF, so lone LF and CRLF both end as CRLF; replacing only LF
                            // would turn CRLF into CR CR LF. The distance field is empty when
                            // Distance is unparsable or zero, while "12.5" is written as 12.5. The
                            // code field uses SURVEY_CODE_MEDIUM when present, otherwise the
                            // mapping of SURVEY_CODE1.
                            var tv = GetString(inspection, "Obj_Section_Cond_Force") + ";" +
                                    (decimal.TryParse( GetString(item, "VERSION_NR"), out var tmpVersionNr) ? tmpVersionNr.ToString() : "") + ";" +
                                     m_strCounter + ";" +
                                     GetString(item, "SURVEY_OBS").Replace("\r\n", "\n").Replace("\n", "\r\n") + ";" +
                                    photo1 + ";" + ((!decimal.TryParse( GetString(item, "Distance"), out var distance) || distance == 0) ? "" : distance.ToString()) + ";" +
                                    photo2 + ";" +
                                    ( GetString(item, "SURVEY_CODE_MEDIUM").Length > 0 ?  GetString(item, "SURVEY_CODE_MEDIUM") : GetCharCode( GetString(item, "SURVEY_CODE1"))) + ";" +  GetString(item, "SURVEY_GRADE2") + ";" +  GetString(item, "SURVEY_CODE3") + ";" +  GetString(item, "SURVEY_CODE4") + ";" +
                                    timeinfo + ";" + filec + ";" + filed + ";" + fileb + ";" +
                                     GetString(item, "SURVEY_STATUS") + ";";

                            sw.WriteLine(tv);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the profiladm.
        /// </summary>
        private void CreateProfiladm()
        {
            var path = m_fileName.ExportFilename;
            var fs = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read);
            using (var sw = new StreamWriter(fs, Encoding.UTF8))
            {
                sw.WriteLine();
                // One PRADM line per GDIR row of each inspection. It uses the same client, node,
                // date, time and rehabilitation formatting as TVADM, and it overwrites the shared
                // client fields on each row.
                sw.WriteLine("[PRADM]");

                DataSet ds = m_fileName.ExportDataSet;
                foreach (var inspection in ds.Tables["Inspections"].AsEnumerable().OrderBy(sec => sec.Field<int>("TIMESTAMP")))
                {
                    foreach (var gdir in ds.Tables["GDIR"].Select(string.Format("CONGUID = '{0}'", inspection["CONGUID"])))
                    {
                        var client = GetClient(gdir);

                        m_strClientName =  GetString(client, "CU_NAME");
                        m_strClientRef =  GetString(client, "CU_INT_NUM").Length <= 20 ?  GetString(client, "CU_INT_NUM") :  GetString(client, "CU_INT_NUM").Substring(0, 20);

                        var section = GetFromNode(inspection);
                        var objectLocation = GetToNode(inspection);
                        var objectOperator = GetOperator(gdir);
                        var surveyType =  GetString(gdir, "SURVEY_TYPE");
                        var fromLocation = GetFromLocation(inspection);


                        var tv =  GetString(inspection, "Obj_Section_Cond_Force") + ";" +
                                 m_strClientRef + ";" +
                                 GetString(section, "PI_Code") + ";" +  GetString(objectLocation, "PI_Code") + ";" +
                                ((GetString(gdir, "SURVEY_TYPE").Equals("Challeng") || GetString(gdir, "SURVEY_TYPE").Equals("Challenge")) ? 
                                     GetString(section, "PI_Code") :  GetString(objectLocation, "PI_Code")) + ";" +
                                (DateTime.TryParse( GetString(gdir, "GD_DateTime_Dig"), out var tmpDt_Dig) ? tmpDt_Dig.ToString("dd-MM-yyyy") : "") + ";" +
                                (DateTime.TryParse( GetString(gdir, "GD_DateTime_HmDig"), out var tmpStartTime) ? tmpStartTime.ToString("hh:mm") : "") + ";" +
                                 GetString(objectOperator, "U_LAST_NAME") + ";" +
                                 m_strClientName + ";" +  GetString(fromLocation, "MP_Str_Referencing") + ";" +  GetString(fromLocation, "MP_Referencing_Method") + ";" +
                                ( GetString(gdir, "CU_REHABILITATION").Equals("NoRehabil") ? "0" : "1") + ";" +
                                (decimal.TryParse( GetString(inspection, "MAX_DEFORM"), out var tmpMaxDefom) ? tmpMaxDefom.ToString() : "") + ";";

                        sw.WriteLine(tv);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the profidat.
        /// </summary>
        private void CreateProfiDat()
        {
            var wcuser = VXFilter.Instance;

            var database = new CreateDatabase();
            var connectionInfo = new ConnectionInfo();
            // The user database connection is built once from m_dbConnectionProperties and wrapped
            // for the named SQLite resource. Every inclination read below shares it.
            connectionInfo = database.SetUserDataConnectorInfo(connectionInfo, m_dbConnectionProperties);
            var connection = new DataConnector(connectionInfo);

            var wcuserdatabase = new UserDatabase(new DataConnector(connection, "TORLATIX.ValvaRia.V1.DataBase.WCUser.sqlite", true), false);

            var path = m_fileName.ExportFilename;
            var fs = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read);
            using (var sw = new StreamWriter(fs, Encoding.UTF8))
            {
                sw.WriteLine();
                sw.WriteLine("[PRADAT]");

                DataSet ds = m_fileName.ExportDataSet;
                foreach (var inspection in ds.Tables["Inspections"].AsEnumerable().OrderBy(sec => sec.Field<int>("TIMESTAMP")))
                {
                    foreach (var item in ds.Tables["GDIR"].Select(string.Format("CONGUID = '{0}'", inspection["CONGUID"])))
                    {
                        // The GDIR row's PI_UID is turned into a Guid to build the inclination
                        // object. It receives the user database and resources path before
                        // ReadDataFromDB loads its values.
                        var section = new Inclination.ValvaRiaInclination(Core.BaseExtensions.ToGuid(item["PI_UID"].ToString()).Value);
                        section.SetEnvironmentVariables(wcuserdatabase, Common.Application.Environment.ResourcesPath);
                        section.ReadDataFromDB();

                        // A PRADAT line holds the length (EndDist minus StartDist), the altitude
                        // change DeltaAlt, and the end altitude StartAlt plus DeltaAlt, converted
                        // through double to decimal. For example, StartAlt 10 and DeltaAlt 2.5
                        // give 12.5.
                        var tv =  GetString(inspection, "Obj_Section_Cond_Force") + ";" +
                                (section.EndDist - section.StartDist).ToString() + ";" +  section.DeltaAlt + ";" +  ((decimal)(double)(section.StartAlt + section.DeltaAlt)).ToString() + ";";

                        sw.WriteLine(tv);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the string from the specified row.
        /// </summary>
        /// <param name="row">the row</param>
        /// <param name="column">the value to get</param>
        /// <returns>the retrieved value</returns>
        private string GetString(DataRow row, string column)
        {
            // A null row, which the lookup helpers return when nothing matches, yields an empty
            // string, and so does DBNull. Callers can therefore use lookup results without null
            // checks. A column name that the row's table lacks still throws.
            if (row == null)
            {
                return "";
            }

            return row[column] == DBNull.Value ? "" : row[column].ToString();
        }

        /// <summary>
        /// Gets the client.
        /// </summary>
        /// <param name="inspection">The GDIR row.</param>
        /// <returns>the client row</returns>
        private DataRow GetClient(DataRow inspection)
        {
            DataRow row = null;

            // Follows the GDIR row's PI_UID to the first Project_Informations row, then that row's
            // PC_UID to the first Client row. The result is null when either step finds nothing.
            var binding = m_database.Tables["Project_Informations"].Select(string.Format("PI_UID = '{0}'", inspection["PI_UID"]));
            if (binding.Length > 0)
            {
                var client = m_database.Tables["Client"].Select(string.Format("PC_UID = '{0}'", binding[0]["PC_UID"]));
                if (client.Length > 0)
                {
                    return client[0];
                }
            }

            return row;
        }


        /// <summary>
        /// Gets the contractor.
        /// </summary>
        /// <param name="inspection">The GDIR row.</param>
        /// <returns>the contractor row</returns>
        private DataRow GetContractor(DataRow inspection)
        {
            DataRow row = null;

            // Takes the PI_UID of the GDIR row to the first Project_Informations row, and its
            // PC_UID to the first row of the Client table. The result is null when either lookup
            // is empty.
            var binding = m_database.Tables["Project_Informations"].Select(string.Format("PI_UID = '{0}'", inspection["PI_UID"]));
            if (binding.Length > 0) 
            {
                var contractor = m_database.Tables["Client"].Select(string.Format("PC_UID = '{0}'", binding[0]["PC_UID"]));
                if (contractor.Length > 0)
                {
                    return contractor[0];
                }
            }

            return row;
        }

        /// <summary>
        /// Gets the from location.
        /// </summary>
        /// <param name="section">the section</param>
        /// <returns>the from location</returns>
        private DataRow GetFromLocation(DataRow section)
        {
            DataRow row = null;

            // Returns the first Meterpoint row whose MP_UID equals the inspection's OBJ_START_LOC,
            // or null.
            var locations = m_database.Tables["Meterpoint"].Select(string.Format("MP_UID = '{0}'", section["OBJ_START_LOC"]));
            if (locations.Length > 0)
            {
                return locations[0];
            }

            return row;
        }

        /// <summary>
        /// Gets the to location.
        /// </summary>
        /// <param name="section">the section</param>
        /// <returns>the to location</returns>
        private DataRow GetToLocation(DataRow section)
        {
            DataRow row = null;

            // Returns the first Meterpoint row whose MP_UID equals the inspection's OBJ_END_LOC,
            // or null.
            var locations = m_database.Tables["Meterpoint"].Select(string.Format("MP_UID = '{0}'", section["OBJ_END_LOC"]));
            if (locations.Length > 0)
            {
                return locations[0];
            }

            return row;
        }

        /// <summary>
        /// Gets the operator.
        /// </summary>
        /// <param name="inspection">The GDIR reow.</param>
        /// <returns>the operator row</returns>
        private DataRow GetOperator(DataRow inspection)
        {
            DataRow row = null;

            // The operator is the first Users row whose U_UID equals the GDIR row's GD_OPER_DIG;
            // it is null when none matches, so the name field becomes empty.
            var users = m_database.Tables["Users"].Select(string.Format("U_UID = '{0}'", inspection["GD_OPER_DIG"]));
            if (users.Length > 0)
            {
                return users[0];
            }

            return row;
        }

        /// <summary>
        /// Gets the from node.
        /// </summary>
        /// <param name="section">the section</param>
        /// <returns>the from node</returns>
        private DataRow GetFromNode(DataRow section)
        {
            DataRow row = null;

            // Returns the first Project_Informations row with the inspection's PI_UID, or null.
            // The inspection row must have a PI_UID column, or the indexer throws.
            var locations = m_database.Tables["Project_Informations"].Select(string.Format("PI_UID = '{0}'", section["PI_UID"]));
            if (locations.Length > 0)
            {
                return locations[0];
            }

            return row;
        }

        /// <summary>
        /// Gets the to node.
        /// </summary>
        /// <param name="section">the section</param>
        /// <returns>the to node</returns>
        private DataRow GetToNode(DataRow section)
        {
            DataRow row = null;

            // Looks up the first Project_Informations row by the inspection's PI_UID and returns
            // null when none matches.
            var locations = m_database.Tables["Project_Informations"].Select(string.Format("PI_UID = '{0}'", section["PI_UID"]));
            if (locations.Length > 0)
            {
                return locations[0];
            }

            return row;
        }

        /// <summary>
        /// Maps a SURVEY_CODE1 value to a single character: "}" gives "7", and any other value,
        /// including empty, gives an empty string. Callers pass GetString output, which is never
        /// null, so the Length check cannot throw.
        /// </summary>
        private string GetCharCode(string text)
        {
            if (text.Length == 0)
            {
                return "";
            }

            switch (text)
            {
                case "}":
                    return "7";
                default:
                    return "";
            }
        }
    }
}
