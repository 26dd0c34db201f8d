/*
 * Prepares an in-memory export DataSet before it is written out. It rewrites media file names and
 * paths in the SECOBSMM and NODOBSMM tables, turns observation time counters into frame numbers,
 * and marks start and end frames on multimedia rows. It also fills in missing job dates and adds a
 * one-row SETTINGS table. The steps all reach the data through the FileName argument and edit its
 * ExportDataSet in place, so each step sees the columns and values that earlier steps left behind.
 * CalculateFrameRate runs renaming, column creation, frame calculation and start/end marking in a
 * fixed order and logs the elapsed time after each step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.MediaDistribution;
using TORLATIX.ValvaRia.DataExchange.Standards.Common;
using CalveFen.Api.FeatureInterfaces;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    /// <summary>
    /// Holds no per-export state apart from the configuration field, so the same instance can
    /// prepare several FileName objects one after another.
    /// </summary>
    public class PrepareDataForExport
    {
        #region MemberVariables

        /// <summary>
        /// Level tags that WriteErrorMessage writes between the timestamp and the message text.
        /// </summary>
        private const string ERROR = "ERROR";
        private const string WARNINGS = "WARNINGS";
        private const string INFO = "INFO";

        /// <summary>
        /// Stays null until the Configuration setter is called or GenerateMediaName fills it from
        /// the application configuration.
        /// </summary>
        private ProgramConfig m_configuration;

        #endregion MemberVariables

        #region PublicMethods

        public void ModifyDataWithSpecificNormData(FileName fileName, ConfigInfo configInfo, string projectPath, ErrorLogger errorLogger)
        {
            // Both tables must exist in the export DataSet. The DataTableCollection indexer
            // returns null for a missing name, and ChangeMediaFilePathName then fails on its Rows
            // access.
            var ommTables = new List<string> { "SECOBSMM", "NODOBSMM" };
            foreach (string ommTableName in ommTables)
            {
                ChangeMediaFilePathName(fileName, ommTableName, projectPath);
            }
        }

        /// <summary>
        /// Sets OMM_FilePath from OMM_Type for each row. For example, a CLI row in SECOBSMM under
        /// project path P becomes P\Video\Sec. Rows of any other type keep their path unchanged.
        /// </summary>
        private static void ChangeMediaFilePathName(FileName fileName, string name, string projectPath)
        {
            string ommParent = string.Empty;
            // The first three letters of the table name decide the subfolder. Names other than
            // SEC… and NOD… leave ommParent empty, so Path.Combine simply drops that part.
            string obsParent = name.Substring(0, 3);

            if (obsParent.Equals("SEC"))
            {
                ommParent = "Sec";
            }
            else if (obsParent.Equals("NOD"))
            {
                ommParent = "Nod";
            }

            for (int i = 0; i < fileName.ExportDataSet.Tables[name].Rows.Count; i++)
            {
                switch (fileName.ExportDataSet.Tables[name].Rows[i]["OMM_Type"].ToString())
                {
                    case "CLI":
                        fileName.ExportDataSet.Tables[name].Rows[i]["OMM_FilePath"] = Path.Combine(projectPath, "Video", ommParent);
                        break;
                    case "PI1":
                    case "PI2":
                        fileName.ExportDataSet.Tables[name].Rows[i]["OMM_FilePath"] = Path.Combine(projectPath, "Picture", ommParent);
                        break;
                    case "LSC":
                        fileName.ExportDataSet.Tables[name].Rows[i]["OMM_FilePath"] = Path.Combine(projectPath, "Module", "Laser");
                        break;
                    // Unlike the other types, SCA keeps its existing OMM_FilePath as a subfolder.
                    // For example, "Scan1" becomes P\Module\ScanEx\Scan1.
                    case "SCA":
                        fileName.ExportDataSet.Tables[name].Rows[i]["OMM_FilePath"] = Path.Combine(projectPath, "Module", "ScanEx",
                            fileName.ExportDataSet.Tables[name].Rows[i]["OMM_FilePath"].ToString());
                        break;
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// The order of the steps matters. New media names come first. Then the frame columns are
        /// created, because writing to a DataRow column that does not exist throws. Frame values
        /// can only be computed once those columns exist. Start and end frames come last because
        /// they read OBS_TimeFrame, which the previous step fills in.
        /// </summary>
        public void CalculateFrameRate(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, ErrorLogger errorLogger,
            bool mediaNameRenaming, bool cityWorks = false, string renamingPatternName = null)
        {
            // One stopwatch runs across all four steps, so each logged time is cumulative from the
            // start of the method, not the duration of that single step.
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            CreateNewMediaNames(fileName, configInfo, dbConnectionProperties, errorLogger, mediaNameRenaming, cityWorks, renamingPatternName);
            WriteErrorMessage(errorLogger, INFO, string.Format("After CreateNewMediaNames: {0}", stopWatch.Elapsed));
            CheckIfTimeFrameExists(fileName);
            WriteErrorMessage(errorLogger, INFO, string.Format("After CheckIfTimeFrameExists: {0}", stopWatch.Elapsed));
            AddTimeFrameAndFpsToDataSet(fileName, configInfo);
            WriteErrorMessage(errorLogger, INFO, string.Format("After AddTimeFrameAndFpsToDataSet: {0}", stopWatch.Elapsed));
            AddStartEndFrameToSecobsmm(fileName);
            WriteErrorMessage(errorLogger, INFO, string.Format("After AddStartEndFrameToSecobsmm: {0}", stopWatch.Elapsed));
            stopWatch.Stop();
        }

        /// <summary>
        /// Same as CreateSettingsInExport, except that it also saves the DataSet to the temp XML
        /// file. Because AddNewTableToDataSet adds SETTINGS unconditionally, neither method can run
        /// twice on the same DataSet: DataTableCollection.Add throws on a duplicate table name.
        /// </summary>
        public void CreateSettingsTableInExport(FileName fileName, ConfigInfo configInfo, ErrorLogger errorLogger)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            AddNewTableToDataSet(fileName);
            WriteErrorMessage(errorLogger, INFO, string.Format("After AddNewTableToDataSet: {0}", stopWatch.Elapsed));
            AddNewRowToSettings(fileName);
            WriteErrorMessage(errorLogger, INFO, string.Format("After AddNewRowToSettings: {0}", stopWatch.Elapsed));
            AddDateToJob(fileName);
            WriteErrorMessage(errorLogger, INFO, string.Format("After AddDateToJob: {0}", stopWatch.Elapsed));
            stopWatch.Stop();
            // Runs after the stopwatch stops, so the XML write is not included in the logged
            // timings. It does include the SETTINGS table and the job dates added just before.
            OverrideExistingXmlFile(fileName);
        }

        public void CreateSettingsInExport(FileName fileName, ConfigInfo configInfo, ErrorLogger errorLogger)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            AddNewTableToDataSet(fileName);
            WriteErrorMessage(errorLogger, INFO, string.Format("After AddNewTableToDataSet: {0}", stopWatch.Elapsed));
            AddNewRowToSettings(fileName);
            WriteErrorMessage(errorLogger, INFO, string.Format("After AddNewRowToSettings: {0}", stopWatch.Elapsed));
            AddDateToJob(fileName);
            WriteErrorMessage(errorLogger, INFO, string.Format("After AddDateToJob: {0}", stopWatch.Elapsed));
            stopWatch.Stop();
        }

        #endregion PublicMethods

        #region PrivateMethods

        /// <summary>
        /// Adds one row holding only the file-name part of ExportFilename and the current local
        /// time. The SETTINGS table must already exist.
        /// </summary>
        private static void AddNewRowToSettings(FileName fileName)
        {
            DataRow row = fileName.ExportDataSet.Tables["SETTINGS"].NewRow();
            row["SET_FileName"] = Path.GetFileName(fileName.ExportFilename);
            row["SET_CurrentDate"] = DateTime.Now;
            fileName.ExportDataSet.Tables["SETTINGS"].Rows.Add(row);
        }

        private static void AddNewTableToDataSet(FileName fileName)
        {
            // Only two typed columns are created, matching exactly the fields that
            // AddNewRowToSettings fills.
            DataTable table = fileName.ExportDataSet.Tables.Add("SETTINGS");

            table.Columns.Add("SET_FileName", typeof(string));
            table.Columns.Add("SET_CurrentDate", typeof(DateTime));
        }

        /// <summary>
        /// Deletes any earlier file at TmpDataFilename and then writes the whole ExportDataSet as
        /// XML, schema excluded, to that path.
        /// </summary>
        private static void OverrideExistingXmlFile(FileName fileName)
        {
            if (File.Exists(fileName.TmpDataFilename))
            {
                File.Delete(fileName.TmpDataFilename);
            }
            fileName.ExportDataSet.WriteXml(fileName.TmpDataFilename);
        }

        /// <summary>
        /// For each observation row in SECOBS and NODOBS with a non-empty counter, stores the
        /// configured default fps, the frame position, the shortened counter and two identical
        /// frame numbers. Rows with an empty counter are left untouched.
        /// </summary>
        private static void AddTimeFrameAndFpsToDataSet(FileName fileName, ConfigInfo configInfo)
        {
            var obsTables = new List<string> { "SECOBS", "NODOBS" };
            foreach (string obs in obsTables)
            {
                if (fileName.ExportDataSet.Tables.Contains(obs))
                {
                    for (int i = 0; i < fileName.ExportDataSet.Tables[obs].Rows.Count; i++)
                    {
                        string time = fileName.ExportDataSet.Tables[obs].Rows[i]["OBS_TimeCtr"].ToString().SubstringSafe(0, 8);
                        if (!string.IsNullOrEmpty(time))
                        {
                            // Each row gets the same frame rate from configInfo. It is converted
                            // to double for the arithmetic and stored as-is in the fps column.
                            double fps = Convert.ToDouble(configInfo.DefaultFrameRate);
                            fileName.ExportDataSet.Tables[obs].Rows[i]["fps"] = configInfo.DefaultFrameRate;
                            // A counter that does not match "HH:mm:ss" gives 0 seconds, and so
                            // frame 0. For example, "01:02:03" is 3723 s, and at 25 fps that is
                            // 93075.
                            double totalSeconds = DateTime.TryParseExact(time, "HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var timeResult)
                                ? TimeSpan.Parse(time).TotalSeconds
                                : 0;
                            double calculatedTimeFrame = totalSeconds * fps;
                            fileName.ExportDataSet.Tables[obs].Rows[i]["OBS_TimeFrame"] = calculatedTimeFrame;

                            // Writing the shortened counter back lets later steps, such as the
                            // maximum search in AddStartEndFrameToSecobsmm, work on the same value
                            // that was used here.
                            fileName.ExportDataSet.Tables[obs].Rows[i]["OBS_TimeCtr"] = time;

                            // CalculateFrame returns a string. The DataRow converts it into the
                            // int column that CheckIfTimeFrameExists created.
                            fileName.ExportDataSet.Tables[obs].Rows[i]["tcFrameNr"] = CalculateFrame(time, fps);
                            fileName.ExportDataSet.Tables[obs].Rows[i]["MPEGFrameNr"] = CalculateFrame(time, fps);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns an "HH:mm:ss" counter into a whole frame count, so "00:00:10" at 30 fps gives
        /// "300". A counter that does not parse becomes null, Convert.ToDateTime(null) yields
        /// DateTime.MinValue, and the result is "0".
        /// </summary>
        private static string CalculateFrame(string time, double fps)
        {
            if (!DateTime.TryParseExact(time, "HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateTime))
            {
                time = null;
            }
            var timeAsDateTime = Convert.ToDateTime(time);
            // Convert.ToInt32 rounds the product to the nearest integer, with ties going to even,
            // so a fractional frame rate can produce a non-integral value that gets rounded here.
            return Convert.ToInt32((TimeSpan.FromHours(timeAsDateTime.Hour).TotalSeconds +
                                    TimeSpan.FromMinutes(timeAsDateTime.Minute).TotalSeconds +
                                    TimeSpan.FromSeconds(timeAsDateTime.Second).TotalSeconds) * fps).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// For every inspection in SECINSP or NODINSP, finds the observation with the largest time
        /// counter and uses its OBS_TimeFrame as the end frame for all multimedia rows of that
        /// inspection's observations. The start frame is always 1. For example, a last observation
        /// at 00:02:00 at 25 fps gives an endFrame of 3000.
        /// </summary>
        private static void AddStartEndFrameToSecobsmm(FileName fileName)
        {
            var obsTables = new List<string> { "SEC", "NOD" };
            foreach (string tableType in obsTables)
            {
                // When an INSP table exists, the matching OBS and OBSMM tables must exist too,
                // because they are looked up by name without any check.
                if (fileName.ExportDataSet.Tables.Contains(tableType + "INSP"))
                {
                    for (int i = 0; i < fileName.ExportDataSet.Tables[tableType + "INSP"].Rows.Count; i++)
                    {
                        string secInsPk = fileName.ExportDataSet.Tables[tableType + "INSP"].Rows[i]["INS_PK"].ToString();
                        // This check comes first because CopyToDataTable throws
                        // InvalidOperationException when the selection has no rows.
                        if (fileName.ExportDataSet.Tables[tableType + "OBS"].Select("OBS_Inspection_FK ='" + secInsPk + "'").Length > 0)
                        {
                            var obsRows = fileName.ExportDataSet.Tables[tableType + "OBS"].Select("OBS_Inspection_FK ='" + secInsPk + "'")
                                .CopyToDataTable();

                            // The MAX aggregate in the filter is computed over the copied table,
                            // which holds only this inspection's observations. That makes the view
                            // show the row or rows holding the largest counter.
                            var dataView = new DataView(obsRows) { RowFilter = string.Format("OBS_TimeCtr = MAX(OBS_TimeCtr)") };
                            if (dataView.Count > 0)
                            {
                                // With several rows sharing the maximum counter, the first one in
                                // the view supplies the end frame.
                                string time = dataView[0]["OBS_TimeFrame"].ToString();
                                if (!string.IsNullOrEmpty(time))
                                {
                                    IEnumerable<string> secObsPks = fileName.ExportDataSet.Tables[tableType + "OBS"]
                                        .Select(string.Format("OBS_Inspection_FK ='{0}'", secInsPk)).Select(observation => observation["OBS_PK"].ToString());

                                    // Collects the multimedia rows of every observation of the
                                    // inspection into one flat sequence, so that a single loop can
                                    // stamp all of them.
                                    var obsmmRows =
                                        secObsPks.Select(
                                            secObsPk =>
                                                fileName.ExportDataSet.Tables[tableType + "OBSMM"].Select(string.Format("OMM_Observation_FK='{0}'", secObsPk)))
                                            .SelectMany(drObsMms => drObsMms);

                                    foreach (DataRow dataRow in obsmmRows)
                                    {
                                        dataRow["startFrame"] = "1";
                                        dataRow["endFrame"] = time;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the four frame columns to SECOBS and NODOBS, and the startFrame and endFrame
        /// columns to SECOBSMM and NODOBSMM. Columns that already exist are kept, so calling it
        /// again on the same DataSet does no harm.
        /// </summary>
        private static void CheckIfTimeFrameExists(FileName fileName)
        {
            var obsTables = new List<string> { "SECOBS", "NODOBS" };
            foreach (string obs in obsTables)
            {
                if (fileName.ExportDataSet.Tables.Contains(obs))
                {
                    if (!fileName.ExportDataSet.Tables[obs].Columns.Contains("OBS_TimeFrame"))
                    {
                        fileName.ExportDataSet.Tables[obs].Columns.Add("OBS_TimeFrame", typeof(double));
                    }
                    if (!fileName.ExportDataSet.Tables[obs].Columns.Contains("fps"))
                    {
                        fileName.ExportDataSet.Tables[obs].Columns.Add("fps", typeof(double));
                    }
                    if (!fileName.ExportDataSet.Tables[obs].Columns.Contains("tcFrameNr"))
                    {
                        fileName.ExportDataSet.Tables[obs].Columns.Add("tcFrameNr", typeof(int));
                    }
                    if (!fileName.ExportDataSet.Tables[obs].Columns.Contains("MPEGFrameNr"))
                    {
                        fileName.ExportDataSet.Tables[obs].Columns.Add("MPEGFrameNr", typeof(int));
                    }
                }

                // obs + "MM" turns SECOBS into SECOBSMM and NODOBS into NODOBSMM. The check runs
                // even when the observation table itself is missing.
                if (fileName.ExportDataSet.Tables.Contains(obs + "MM"))
                {
                    if (!fileName.ExportDataSet.Tables[obs + "MM"].Columns.Contains("startFrame"))
                    {
                        fileName.ExportDataSet.Tables[obs + "MM"].Columns.Add("startFrame", typeof(double));
                    }
                    if (!fileName.ExportDataSet.Tables[obs + "MM"].Columns.Contains("endFrame"))
                    {
                        fileName.ExportDataSet.Tables[obs + "MM"].Columns.Add("endFrame", typeof(double));
                    }
                }
            }
        }

        /// <summary>
        /// Removes the columns that CheckIfTimeFrameExists adds, one by one, and only where they
        /// are present. A table without them is left as it is.
        /// </summary>
        private static void DropExistingColumns(FileName fileName)
        {
            var obsTables = new List<string> { "SECOBS", "NODOBS" };
            foreach (string obs in obsTables)
            {
                if (fileName.ExportDataSet.Tables.Contains(obs))
                {
                    if (fileName.ExportDataSet.Tables[obs].Columns.Contains("OBS_TimeFrame"))
                    {
                        fileName.ExportDataSet.Tables[obs].Columns.Remove("OBS_TimeFrame");
                    }
                    if (fileName.ExportDataSet.Tables[obs].Columns.Contains("fps"))
                    {
                        fileName.ExportDataSet.Tables[obs].Columns.Remove("fps");
                    }
                    if (fileName.ExportDataSet.Tables[obs].Columns.Contains("tcFrameNr"))
                    {
                        fileName.ExportDataSet.Tables[obs].Columns.Remove("tcFrameNr");
                    }
                    if (fileName.ExportDataSet.Tables[obs].Columns.Contains("MPEGFrameNr"))
                    {
                        fileName.ExportDataSet.Tables[obs].Columns.Remove("MPEGFrameNr");
                    }
                }

                if (fileName.ExportDataSet.Tables.Contains(obs + "MM"))
                {
                    if (fileName.ExportDataSet.Tables[obs + "MM"].Columns.Contains("startFrame"))
                    {
                        fileName.ExportDataSet.Tables[obs + "MM"].Columns.Remove("startFrame");
                    }
                    if (fileName.ExportDataSet.Tables[obs + "MM"].Columns.Contains("endFrame"))
                    {
                        fileName.ExportDataSet.Tables[obs + "MM"].Columns.Remove("endFrame");
                    }
                }
            }
        }

        /// <summary>
        /// For each multimedia row, walks from its observation to the inspection and then to the
        /// section, and sets ommParent to the OBJ_Key of the last matching section. The value is
        /// cleared again before the next row.
        /// </summary>
        private void ChangeMediaFileName(DataSet dataFromDb, string table)
        {
            string ommParent = string.Empty;
            for (int i = 0; i < dataFromDb.Tables[table].Rows.Count; i++)
            {
                string obsPk = dataFromDb.Tables[table].Rows[i]["OMM_Observation_FK"].ToString();
                // Each lookup in this chain must find at least one row, because CopyToDataTable
                // throws on an empty selection.
                var obsRow = dataFromDb.Tables["SECOBS"].Select("OBS_PK ='" + obsPk + "'").CopyToDataTable();
                for (int k = 0; k < obsRow.Rows.Count; k++)
                {
                    string inspFk = obsRow.Rows[k]["OBS_Inspection_FK"].ToString();
                    var inspRow = dataFromDb.Tables["SECINSP"].Select("INS_PK='" + inspFk + "'").CopyToDataTable();
                    for (int l = 0; l < inspRow.Rows.Count; l++)
                    {
                        string sectionFk = inspRow.Rows[l]["INS_Section_FK"].ToString();
                        var sectionRow = dataFromDb.Tables["SECTION"].Select("OBJ_PK='" + sectionFk + "'").CopyToDataTable();
                        for (int m = 0; m < sectionRow.Rows.Count; m++)
                        {
                            ommParent = sectionRow.Rows[m]["OBJ_Key"].ToString();
                        }
                    }
                }

                ommParent = string.Empty;
            }
        }

        /// <summary>
        /// Only empty JOB_Date values are replaced, with today's local date as "yyyy-MM-dd".
        /// Existing dates stay as they are. The JOB table must be present.
        /// </summary>
        private void AddDateToJob(FileName fileName)
        {
            for (int i = 0; i < fileName.ExportDataSet.Tables["JOB"].Rows.Count; i++)
            {
                if (string.IsNullOrEmpty(fileName.ExportDataSet.Tables["JOB"].Rows[i]["JOB_Date"].ToString()))
                {
                    fileName.ExportDataSet.Tables["JOB"].Rows[i]["JOB_Date"] = DateTime.Now.ToString("yyyy-MM-dd");
                }
            }
        }

        /// <summary>
        /// Builds the old-to-new media path table, stored in fileName.OldNewMediaFileName, and
        /// rewrites OMM_FileName and OMM_FilePath in the multimedia rows. The table is assigned
        /// even when nothing is renamed; it is then simply empty.
        /// </summary>
        private void CreateNewMediaNames(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, 
            ErrorLogger errorLogger, bool mediaNameRenaming, bool cityWorks, string renamingPatternName)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();

            WriteErrorMessage(errorLogger, INFO, string.Format("Start Generating new Media Name: {0}", stopWatch.Elapsed));
            var oldNewMediaFileName = new Dictionary<string, string>();
            // Without renaming the dictionary stays empty, and each row keeps its original
            // OMM_FileName further down.
            if (mediaNameRenaming)
            {
                oldNewMediaFileName = GenerateMediaName(fileName, configInfo, dbConnectionProperties, renamingPatternName);
            }
            
            WriteErrorMessage(errorLogger, INFO, string.Format("End Generating new Media Name: {0}", stopWatch.Elapsed));
            
            var dtOldNewMedia = new DataTable();
            dtOldNewMedia.Columns.Add("type", typeof(string));
            dtOldNewMedia.Columns.Add("ommType", typeof(string));
            dtOldNewMedia.Columns.Add("oldFileName", typeof(string));
            dtOldNewMedia.Columns.Add("newFileName", typeof(string));


            var ommTables = new List<string> {"SECOBSMM", "NODOBSMM"};

            // Rows are processed only under the RENAME setting. With any other setting, neither
            // table is changed and the old-to-new table stays empty.
            if (configInfo.MediaFilesSettings == MediaFilesOptions.RENAME)
            {
                foreach (string ommTableName in ommTables)
                {
                    for (int i = 0; i < fileName.ExportDataSet.Tables[ommTableName].Rows.Count; i++)
                    {
                        // Starts from the table prefix, SEC or NOD. For SEC it is then replaced
                        // below by the type of the section the observation belongs to.
                        string obsParent = ommTableName.Substring(0, 3);
                        string ommType = fileName.ExportDataSet.Tables[ommTableName].Rows[i]["OMM_Type"].ToString();
                        string mediaBaseFolder;
                        switch (ommType)
                        {
                            case "SCA":
                                mediaBaseFolder = "Module";
                                break;
                            case "CLI":
                                mediaBaseFolder = "Video";
                                break;
                            default:
                                mediaBaseFolder = "Picture";
                                break;
                        }


                        // obsparent has sometimes wrong values for laterals
                        // find out type of observation and use this name instead as obsparent
                        if (obsParent.Equals("SEC"))
                        {
                            // find section
                            DataTableCollection tables = fileName.ExportDataSet.Tables;
                            // Joins SECTION to SECINSP to SECOBS and keeps the OBJ_Type of the
                            // section whose observation has this row's OMM_Observation_FK. If
                            // nothing matches, it keeps "SEC".
                            obsParent = tables["SECTION"].AsEnumerable()
                              .Join(tables["SECINSP"].AsEnumerable(), section => section["OBJ_PK"] ,
                              secInsp => secInsp["INS_Section_FK"] ,
                              (section, secInsp) => new { section, secInsp })
                              .Join(tables["SECOBS"].AsEnumerable(), c => c.secInsp["INS_PK"] , secObs => secObs["OBS_Inspection_FK"] ,
                              (c, secObs) => new { c, secObs })
                              .Where(c => c.secObs["OBS_PK"].Equals(tables[ommTableName].Rows[i]["OMM_Observation_FK"]))
                              .Select(c => new { Type = c.c.section["OBJ_Type"] })
                              .FirstOrDefault()?.Type.ToString() ?? obsParent;
                        }

                        // SCA always maps to ScanEx. Otherwise NOD maps to Nod and SEC maps to
                        // Sec, and any other section type, such as one found by the join above,
                        // maps to Lat.
                        var ommParent = ommType.Equals("SCA") 
                            ? "ScanEx" 
                            : obsParent.Equals("NOD") 
                            ? "Nod" 
                            : obsParent.Equals("SEC") 
                            ? "Sec" 
                            : "Lat";
                        // In folder paths Lat is replaced by Sec, while the old-to-new table still
                        // records Lat as the type. For example, a CLI row of such a section uses
                        // Video\Sec\name.
                        var ommParentCw = ommParent.Equals("Lat") ? "Sec" : ommParent;
                        
                        string valvaRiaMediaName = fileName.ExportDataSet.Tables[ommTableName].Rows[i]["OMM_FileName"].ToString();

                        string mediaName = mediaNameRenaming ? GetNewMediaName(valvaRiaMediaName, oldNewMediaFileName, errorLogger) : valvaRiaMediaName;
                        // Path.Combine with a single argument returns it unchanged. The setting is
                        // read again for every row, and a missing setting gives an empty string,
                        // which turns off the cityWorks path below.
                        var cityWorksCatalogPath =
                            Path.Combine(TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCityWorks_MediaCatalog", string.Empty));

                        // GetNewMediaName returns an empty string for a name it cannot find. Such
                        // rows, and rows without an original name, are skipped completely: neither
                        // their name nor their path is changed, and they are not recorded.
                        if (!string.IsNullOrEmpty(mediaName) && !string.IsNullOrEmpty(valvaRiaMediaName))
                        {
                            // Old and new paths are relative to the media base folder. An SCA row
                            // adds its existing OMM_FilePath as a subfolder, for example
                            // Module\ScanEx\Scan1\a.dat. Both paths are built before OMM_FilePath
                            // is overwritten below.
                            var oldFileMediaPath = ommType.Equals("SCA")
                                ? Path.Combine(mediaBaseFolder, ommParentCw, fileName.ExportDataSet.Tables[ommTableName].Rows[i]["OMM_FilePath"].ToString(), valvaRiaMediaName)
                                : Path.Combine(mediaBaseFolder, ommParentCw, valvaRiaMediaName);
                            var newFileMediaPath = ommType.Equals("SCA")
                                ? Path.Combine(mediaBaseFolder, ommParentCw, fileName.ExportDataSet.Tables[ommTableName].Rows[i]["OMM_FilePath"].ToString(), mediaName)
                                : Path.Combine(mediaBaseFolder, ommParentCw, mediaName);
                            fileName.ExportDataSet.Tables[ommTableName].Rows[i]["OMM_FileName"] = mediaName;

                            // The cityWorks target path takes precedence whenever a catalog path
                            // is configured. Otherwise, only non-SCA rows are redirected to the
                            // project's Misc\Exchange folder, and SCA rows keep their relative
                            // path.
                            if (cityWorks && !string.IsNullOrWhiteSpace(cityWorksCatalogPath))
                            {
                                fileName.ExportDataSet.Tables[ommTableName].Rows[i]["OMM_FilePath"] =
                                    Path.Combine(cityWorksCatalogPath, fileName.DatabaseName, mediaBaseFolder, ommParentCw);
                            }
                            else if(!ommType.Equals("SCA"))
                            {
                                fileName.ExportDataSet.Tables[ommTableName].Rows[i]["OMM_FilePath"] =
                                    Path.Combine(fileName.ProjectPath, "Misc", "Exchange");
                            }

                            var drOldNewMedia = dtOldNewMedia.NewRow();
                            drOldNewMedia[0] = ommParent;
                            drOldNewMedia[1] = ommType;
                            drOldNewMedia[2] = oldFileMediaPath;
                            drOldNewMedia[3] = newFileMediaPath;
                            dtOldNewMedia.Rows.Add(drOldNewMedia);
                        }
                    }
                }
            }
            fileName.OldNewMediaFileName = dtOldNewMedia;
        }

        /// <summary>
        /// A name found with a non-empty value maps to that value. A name found with an empty value
        /// keeps its old name. A name not found is logged and comes back as an empty string.
        /// </summary>
        private static string GetNewMediaName(string valvaRiaMediaName, Dictionary<string, string> oldNewMediaNameDictionary, ErrorLogger errorLogger)
        {
            string mediaName = string.Empty;
            if (oldNewMediaNameDictionary.ContainsKey(valvaRiaMediaName))
            {
                if (!string.IsNullOrEmpty(oldNewMediaNameDictionary[valvaRiaMediaName]))
                {
                    mediaName = oldNewMediaNameDictionary[valvaRiaMediaName];
                }
                else
                {
                    mediaName = valvaRiaMediaName;
                }
            }
            else
            {
                WriteErrorMessage(errorLogger, INFO, string.Format("Key not found: {0}", valvaRiaMediaName));
            }
            return mediaName;
        }

        /// <summary>
        /// Asks a MediaExDistribution, using the system database and the given renaming pattern,
        /// for the mapping from old to new media names. It also fills m_configuration from the
        /// application configuration if nothing was set.
        /// </summary>
        private Dictionary<string, string> GenerateMediaName(FileName fileName, ConfigInfo configInfo, 
            DbConnectionProperties dbConnectionProperties, string renamingPatternName)
        {

            if (m_configuration == null)
            {
                m_configuration = TORLATIXCommon.Application.Configuration;
            }

            Dictionary<string, string> mediaNameDictionary;
            
            using (MediaExDistribution mediaExDistribution = new MediaExDistribution())
            {
                mediaExDistribution.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
                mediaExDistribution.RenamingPatternName = renamingPatternName;
                mediaNameDictionary = mediaExDistribution.Distribute(configInfo, dbConnectionProperties);
                mediaExDistribution.Dispose();
            }

            return mediaNameDictionary;
        }
        /// <summary>
        /// Each line has the local time with seven fractional-second digits, then the level tag,
        /// then the message. The logger is flushed after every line, so each line is passed on as
        /// soon as it is written.
        /// </summary>
        private static void WriteErrorMessage(ErrorLogger errorLogger, string type, string message)
        {
            errorLogger.WriteTextLine(string.Format("{0} {1} {2}", DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff"), type, message));
            errorLogger.Flush();
        }
        #endregion PrivateMethods

        #region Properties

        /// <summary>
        /// Returns null until it has been set or until GenerateMediaName has run once on this
        /// instance.
        /// </summary>
        public ProgramConfig Configuration
        {
            get
            {
                return m_configuration;
            }
            set
            {
                m_configuration = value;
            }
        }

        private readonly MediaSet m_mediaSet = new MediaSet();

        #endregion Properties
    }
}
