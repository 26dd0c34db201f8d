/*
 * Converts one node's inspection data from the source database, read through readers from
 * m_v8Connector, into objects stored in m_userDatabase. ConvertNI_T reads the node's NI_T rows in
 * NI_Counter order and builds a NodeInspection for each new one. It links a job, participants, a
 * drawing, operators, equipment, statistics and a code catalog, then inserts the inspection. It
 * then hands the inspection and that catalog to ConvertNO_T, which turns the matching NO_T rows
 * into NodeObservations with parts, code references, flags and media. ConvertNF_T separately turns
 * a node's NF_T rows into NodeReports. All three share the converter's caches (m_jobsList,
 * m_drawings, m_loadedCatalogs), log failing rows and keep going, and return true only after their
 * query was prepared and every row was read.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Converter
{
    public partial class Converter : BaseConverter
    {
        #region convert

        /// <summary>
        /// Expects defaultType to hold at least five entries: [0] inspection type, [1] surveying
        /// operator, [2] present operator, [3] camera, [4] vehicle. statType needs two entries and
        /// histType one. parentReader must be positioned on the node's N_T row, because it feeds
        /// ConvertDown. Returns false when m_convertNI_T is off, no reader can be created, or
        /// preparing the query fails.
        /// </summary>
        private bool ConvertNI_T(string[] defaultType, string[] mediaType, string[] statType, string[] histType, string[] obsStatType, string[] partType, Node node, string mediaSubDir, string mediaPrefix, BaseReader parentReader)
        {
            string jobKey;
            if (m_convertNI_T)
            {
                ProgressMessage("...", Color.Black, FontStyle.Regular, 0);
                // page holds the object currently being built so WriteErrorText can name it. It
                // stays null until the first row creates an inspection.
                BaseObjects page = null;
                BaseReader dataReader = null;
                try
                {
                    string objkey = "";
                    // Field mappings from NI_T onto NODINSP, fetched once and reused by CopyRow
                    // for every row.
                    DataRow[] mappedRows = m_mapping.MappedRows("NI_T.NODINSP", "", "");
                    dataReader = m_v8Connector.CreateReader();
                    if (dataReader != null)
                    {
                        Dictionary<string, BaseReader.FieldProperty> dataState = new Dictionary<string, BaseReader.FieldProperty>();
                        string sqlSelect;
                        // The doubled braces leave a literal "{0}" in the statement for
                        // PrepareMapping. In the Oracle variant, the key is wrapped in square
                        // brackets and the whole statement goes through CoreLib.UCase.
                        if (m_sourceIsOracle)
                            sqlSelect = CoreLib.UCase($"SELECT * FROM {{0}} WHERE (NI_Node_ID = '[{node.PrimaryKey.ToString()}]') ORDER BY NI_Counter");
                        else
                            sqlSelect = $"SELECT * FROM {{0}} WHERE (NI_Node_ID = '{node.PrimaryKey.ToString()}') ORDER BY NI_Counter";

                        // When preparation fails, ex carries the reason, and the else branch turns
                        // it into an exception that the outer catch logs before returning false.
                        if (dataReader.PrepareMapping("NI_T", sqlSelect, dataState, out Exception ex))
                        {
                            // Job key fields are read from the first row's reader only, then
                            // passed by reference to GetJobKey for every later row.
                            List<string> jobFields = null;

                            while (dataReader.Read())
                            {
                                ProgressNumber(".");

                                if (jobFields == null)
                                    jobFields = GetFieldListJobKeys(dataReader);

                                try
                                {
                                    // Builds the lookup key as node key, a dot, and the inspection
                                    // name. For example, node "N1" and name "A" give "N1.A". A
                                    // null name leaves a trailing dot.
                                    objkey = $"{node.Data.OBJ_Key}.{dataReader.GetValue("NI_InspName")?.ToString()}";

                                    // NewInspection can hand back an inspection that already
                                    // exists. Only new ones are filled in below, so an existing
                                    // inspection skips its observations, parts and history
                                    // entirely.
                                    NodeInspection inspection = (NodeInspection)(page = node.NewInspection(objkey, defaultType[0], null, m_seekFirst));

                                    if (BaseObjects.IsNew(inspection))
                                    {
                                        // The id, node id, autonumber and counter columns are
                                        // passed to CopyRow as extra arguments. The id and counter
                                        // are handled explicitly further down.
                                        CopyRow(inspection, "NODINSP", mappedRows, dataReader, true, "NI_ID", "NI_Node_ID", "NI_AutoNumber", "NI_Counter");

                                        // Keeping the source NI_ID as primary key is what lets
                                        // ConvertNO_T find this inspection's observations through
                                        // NO_Inspecs_ID. It must therefore be set before
                                        // ConvertNO_T runs.
                                        inspection.PrimaryKey = (Guid)dataReader.GetValue("NI_ID");

                                        // A job listed in m_jobsList under the row's job key wins.
                                        // Otherwise the converter's current job m_job is used, if
                                        // valid.
                                        jobKey = GetJobKey(dataReader, ref jobFields);

                                        if (!string.IsNullOrEmpty(jobKey) && m_jobsList.ContainsKey(jobKey))
                                        {
                                            inspection["INS_Job_FK"] = m_jobsList[jobKey];
                                        }

                                        if ((inspection["INS_Job_FK"] == null) && BaseObjects.IsValid(m_job))
                                        {
                                            inspection["INS_Job_FK"] = m_job.PrimaryKey;
                                        }

                                        // The client, manager and contractor participants are each
                                        // connected under the codes CLI, MAN and CON.
                                        Guid? sourceGuid = (Guid?)dataReader.GetValue("NI_Client_ID");
                                        ConnectParticipantPX(inspection, sourceGuid, "CLI");

                                        sourceGuid = (Guid?)dataReader.GetValue("NI_Manager_ID");
                                        ConnectParticipantPX(inspection, sourceGuid, "MAN");


                                        sourceGuid = (Guid?)dataReader.GetValue("NI_Contractor_ID");
                                        ConnectParticipantPX(inspection, sourceGuid, "CON");

                                        // A drawing is attached only when NI_Drawing_ID is set and
                                        // was previously collected into m_drawings. The document
                                        // link gets its own insert.
                                        object docFileGuid = dataReader.GetValue("NI_Drawing_ID");

                                        if (docFileGuid != null && m_drawings.ContainsKey((Guid)docFileGuid))
                                        {
                                            Docu docu = m_drawings[(Guid)docFileGuid];
                                            m_userDatabase.Insert(inspection.AddDocument(docu, false));
                                        }

                                        ConvertUp("NI_T", "NODE", dataReader, node);

                                        // When the inspection belongs to another job, that job is
                                        // loaded. It receives the catalog and template references
                                        // the inspection holds at this point, which come from
                                        // CopyRow and ConvertUp. If the job cannot be found, job
                                        // becomes null and no NI_T values are pushed up to it.
                                        Job job = m_job;

                                        if ((Guid)inspection["INS_Job_FK"] != m_job.PrimaryKey)
                                        {
                                            job = m_userDatabase.FindJobByPK((Guid)inspection["INS_Job_FK"]);

                                            if (BaseObjects.IsFound(job))
                                            {
                                                job["JOB_DefNodeCat_REF"] = inspection["INS_Catalog_REF"];
                                                job["JOB_DefNodeTpl_REF"] = inspection["INS_Template_REF"];
                                            }
                                            else
                                                job = null;
                                        }

                                        if (job != null)
                                            ConvertUp("NI_T", "JOB", dataReader, job);

                                        // Copies values from the parent node's N_T row down into
                                        // the inspection.
                                        ConvertDown("N_T", "NODINSP", parentReader, inspection);

                                        // A catalog header with key m_nodCatalogGuid must exist.
                                        // Otherwise the next line throws, and the per-row catch
                                        // logs the row without inserting it.
                                        CatalogHeader inspCatalog = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(x => x.CAT_PK == m_nodCatalogGuid);

                                        inspection.Data.INS_Catalog_REF = inspCatalog.CAT_PK;
                                        string catalogName = inspCatalog.CatalogName;

                                        // The catalog and template references are always the node
                                        // defaults here, whatever the row or the job lookup
                                        // supplied earlier.
                                        inspection.Data.INS_Template_REF = m_nodTemplateGuid;

                                        // Operators and equipment are each built from their own
                                        // NI_T mapping group, with the type taken from the
                                        // matching defaultType slot.
                                        _Operator surveyedBy = ConvertOperator("NI_T", "OPERATOR", defaultType[1], dataReader);
                                        inspection.SetOperator(surveyedBy);

                                        _Operator presentetBy = ConvertOperator("NI_T", "PRESENT", defaultType[2], dataReader);
                                        inspection.SetPresent(presentetBy);

                                        Equipment vehicle = ConvertEquipment("NI_T", "VEHICLE", defaultType[4], dataReader);
                                        inspection.SetEquipment(vehicle);

                                        Equipment camera = ConvertEquipment("NI_T", "CAMERA", defaultType[3], dataReader);
                                        inspection.SetCamera(camera);

                                        // Two statistics are built, from statType[0] and
                                        // statType[1].
                                        ConvertStatistic("NI_T", "STRUCT", statType[0], dataReader, inspection);
                                        ConvertStatistic("NI_T", "OPERATING", statType[1], dataReader, inspection);


                                        TORLATIX.ValvaRia.Standards.CatalogBase catalog = null;

                                        // XML catalogs are cached by name in m_loadedCatalogs, so
                                        // each file is loaded once per converter. A missing file
                                        // or a failed load leaves catalog null without caching
                                        // anything, so a later inspection with the same name tries
                                        // again. With a null catalog, ConvertNO_T skips its code
                                        // lookup.
                                        if (!string.IsNullOrEmpty(catalogName))
                                        {
                                            if (!m_loadedCatalogs.ContainsKey(catalogName))
                                            {
                                                if (File.Exists(Path.Combine(m_catalogFilePath, $"{catalogName}.xml")))
                                                {
                                                    try
                                                    {
                                                        catalog = new TORLATIX.ValvaRia.Standards.CatalogBase();
                                                        catalog.CatalogPath = m_catalogFilePath;
                                                        catalog.SchemaPath = m_schemaFilePath;

                                                        if (catalog.LoadFromFile(catalogName, true))
                                                        {
                                                            m_loadedCatalogs.Add(catalogName, catalog);
                                                        }
                                                        else
                                                        {
                                                            catalog = null;
                                                        }
                                                    }
                                                    catch (Exception exClg)
                                                    {
                                                        catalog = null;
                                                        WriteErrorText("ConvertNI_T(LoadXMLCatalog)", page, m_userDatabase.CurrentState, exClg, m_userDatabase);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                catalog = m_loadedCatalogs[catalogName];
                                            }
                                        }

                                        // Unless objects are being renumbered, the source
                                        // NI_Counter becomes the sort order, and BypassSortOrder
                                        // keeps that value. A counter that cannot be converted
                                        // becomes 0.
                                        if (!m_renumberObjects)
                                        {
                                            object sortOrder = dataReader.GetValue("NI_Counter");

                                            if (sortOrder != null)
                                            {
                                                inspection["INS_SortOrder"] = CoreLib.ToInt(sortOrder, 0);
                                                inspection.BypassSortOrder = true;
                                            }
                                        }

                                        // Special mappings apply to keys containing ".NODINSP.",
                                        // and the last dot-separated part names the field. For
                                        // example, "X.NODINSP.INS_Foo" sets INS_Foo. They run last
                                        // before the insert, so they override every earlier value.
                                        foreach (KeyValuePair<string, object> kpv in m_quuSpecialMapping.Where(r => r.Key.Contains(".NODINSP.")))
                                        {
                                            string[] cols = kpv.Key.Split('.');
                                            inspection[cols.Last()] = kpv.Value;
                                        }

                                        // The inspection is inserted before parts, observations
                                        // and history are created, which all hang off it or the
                                        // node.
                                        m_userDatabase.Insert(inspection);

                                        foreach (string part in partType)
                                        {
                                            ConvertPart("NI_T", part, dataReader, node);
                                        }

                                        // mediaType and obsStatType become ConvertNO_T's
                                        // defaultType and statType. Its result is not checked.
                                        ConvertNO_T(mediaType, obsStatType, inspection, node, mediaSubDir, mediaPrefix, catalog);
                                        CreateHistory("NI_T", histType[0], dataReader, node);
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    // A failure in one row is logged against the current page, and
                                    // the loop moves on to the next row.
                                    WriteErrorText("ConvertNI_T()", page, m_userDatabase.CurrentState, ex1, m_userDatabase);
                                }
                            }

                            // The reader is disposed on the success path before returning true.
                            dataReader.Dispose();
                            dataReader = null;

                            return (true);
                        }
                        else
                        {
                            dataReader.Dispose();
                            // This exception is caught by the method's own catch below, so callers
                            // get false and a logged "$ERR" message instead.
                            throw new Exception($"$ERR: DataReader for [{sqlSelect}]\n-> {ex.Message}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorText("ConvertNI_T()", page, m_userDatabase.CurrentState, ex, m_userDatabase);
                    dataReader?.Dispose();
                }
            }

            return (false);
        }


        /// <summary>
        /// defaultType supplies the media types: [0] first photo, [1] second photo, [2] clip, [3]
        /// scan files, so it needs four entries. catalog may be null. Returns false when
        /// m_convertNO_T is off, no reader is available, or the query cannot be prepared.
        /// </summary>
        private bool ConvertNO_T(string[] defaultType, string[] statType, NodeInspection inspection, Node node, string mediaSubDir, string mediaPrefix, TORLATIX.ValvaRia.Standards.CatalogBase catalog)
        {
            if (m_convertNO_T)
            {
                ProgressMessage("...", Color.Black, FontStyle.Regular, 0);

                BaseObjects page = null;
                BaseReader dataReader = null;
                try
                {
                    string sqlWhere;
                    // NO_T to NODOBS mappings are fetched once, ordered by V9Priority descending.
                    DataRow[] mappedRows = m_mapping.MappedRows("NO_T.NODOBS", "", "V9Priority Desc");
                    dataReader = m_v8Connector.CreateReader();
                    if (dataReader != null)
                    {
                        Dictionary<string, BaseReader.FieldProperty> dataState = new Dictionary<string, BaseReader.FieldProperty>();
                        decimal? position;
                        string opKey;

                        string sqlSelect;
                        if (m_sourceIsOracle)
                        {
                            // Rows are selected by the inspection's primary key, which ConvertNI_T
                            // set from NI_ID.
                            sqlWhere = CoreLib.UCase($"(NO_Inspecs_ID = '[{inspection.PrimaryKey.ToString()}]')");
                            sqlSelect = CoreLib.UCase($"SELECT * FROM {{0}} WHERE {sqlWhere} ORDER BY NO_Counter");
                        }
                        else
                        {
                            sqlWhere = $"(NO_Inspecs_ID = '{inspection.PrimaryKey.ToString()}')";
                            sqlSelect = $"SELECT * FROM {{0}} WHERE {sqlWhere} ORDER BY NO_Counter";
                        }

                        if (dataReader.PrepareMapping("NO_T", sqlSelect, dataState, out Exception ex))
                        {

                            while (dataReader.Read())
                            {
                                ProgressNumber(".");

                                try
                                {
                                    // Position falls back to decimal.Zero when NO_Position cannot
                                    // be converted.
                                    position = CoreLib.ToDecimal(dataReader.GetValue("NO_Position"), 4, decimal.Zero);
                                    opKey = (string)dataReader.GetValue("NO_OpCode");

                                    // Rows with op code "C" are skipped entirely and produce no
                                    // observation.
                                    if (opKey != "C")
                                    {
                                        // As with inspections, only observations NewObservation
                                        // reports as new are filled in and stored.
                                        NodeObservation observation = (NodeObservation)(page = inspection.NewObservation(position, opKey, false));

                                        if (BaseObjects.IsNew(observation))
                                        {
                                            CopyRow(observation, "NODOBS", mappedRows, dataReader, true, "NO_ID", "NO_Inspecs_ID", "NO_AutoNumber", "NO_Counter");

                                            observation.PrimaryKey = (Guid)dataReader.GetValue("NO_ID");

                                            Guid? sourceGuid = (Guid?)dataReader.GetValue("NO_Section_ID");

                                            // A non-empty component names a node part. A new part
                                            // is inserted first, and any valid part's key goes
                                            // into OBS_Part_REF.
                                            if (!string.IsNullOrEmpty(observation.Data.OBS_Component))
                                            {
                                                NodePart part = node.NewPart(node.Data.OBJ_Key, observation.Data.OBS_Component, true);

                                                if (BaseObjects.IsNew(part))
                                                {
                                                    m_userDatabase.Insert(part);
                                                }

                                                if (BaseObjects.IsValid(part))
                                                {
                                                    observation.Data.OBS_Part_REF = part.PrimaryKey;
                                                }
                                            }

                                            // Apostrophes are doubled because the code is placed
                                            // inside a quoted DataTable.Select filter. For
                                            // example, O'X becomes O''X.
                                            if (catalog != null && !string.IsNullOrEmpty(observation.Data.OBS_OpCode))
                                            {
                                                string opCodeFilter = observation.Data.OBS_OpCode.Replace("'", "''");
                                                // CHAREXT is searched first and BASECODE only if
                                                // CHAREXT has no match. If neither matches, the code
                                                // reference and type flags stay as CopyRow left
                                                // them.
                                                DataRow dcode = catalog.Tables["CHAREXT"].Select($"CE_Code = '{opCodeFilter}'").FirstOrDefault();

                                                if (dcode != null)
                                                {
                                                    observation.Data.OBS_Code_REF = (Guid)dcode["CE_PK"];
                                                    observation.Data.OBS_CodeTypeFlags = CoreLib.ToLong(dcode["CE_TypeFlags"], 0L);
                                                }
                                                else
                                                {
                                                    dcode = catalog.Tables["BASECODE"].Select($"BC_Code = '{opCodeFilter}'").FirstOrDefault();

                                                    if (dcode != null)
                                                    {
                                                        observation.Data.OBS_Code_REF = (Guid)dcode["BC_PK"];
                                                        observation.Data.OBS_CodeTypeFlags = CoreLib.ToLong(dcode["BC_TypeFlags"], 0L);
                                                    }

                                                }
                                            }

                                            // Unless renumbering, NO_Counter becomes the sort
                                            // order and is protected by BypassSortOrder, as for
                                            // inspections.
                                            if (!m_renumberObjects)
                                            {
                                                object sortOrder = dataReader.GetValue("NO_Counter");
                                                if (sortOrder != null)
                                                {
                                                    observation["OBS_SortOrder"] = CoreLib.ToInt(sortOrder, 0);
                                                    observation.BypassSortOrder = true;
                                                }
                                            }

                                            // Each media flag is set only when the source value is
                                            // exactly -1. Any other value, including null (read as
                                            // 0), leaves the flag as it was.
                                            if (CoreLib.ToInt(dataReader.GetValue("NO_FotoFlag1"), 0) == -1)
                                                observation.Data.V_OBS_Picture1 = true;

                                            if (CoreLib.ToInt(dataReader.GetValue("NO_FotoFlag2"), 0) == -1)
                                                observation.Data.V_OBS_Picture2 = true;

                                            if ((CoreLib.ToInt(dataReader.GetValue("NO_ClipFlag1"), 0)) == -1)
                                                observation.Data.V_OBS_Clip = true;

                                            if ((CoreLib.ToInt(dataReader.GetValue("NO_ScanExFlag1"), 0)) == -1)
                                                observation.Data.V_OBS_Scan = true;

                                            // A laser scan is marked whenever a scan file name is
                                            // present, independent of the scan flag above.
                                            if ((dataReader.GetValue("NO_ScanExFilename1")?.ToString() ?? "") != "")
                                                observation.Data.V_OBS_LaserScan = true;

                                            // The observation is stored before its media files are
                                            // converted.
                                            m_userDatabase.Insert(observation);

                                            // Two photos and a clip are taken from their file name
                                            // columns. Scan files use the "ScanEx" label and no
                                            // media subdirectory.
                                            ConvertMediaFile("NO_T", "PHOTO1", defaultType[0], "NO_Foto1FileName", null, dataReader, observation, mediaSubDir, mediaPrefix);
                                            ConvertMediaFile("NO_T", "PHOTO2", defaultType[1], "NO_Foto2FileName", null, dataReader, observation, mediaSubDir, mediaPrefix);
                                            ConvertMediaFile("NO_T", "CLIP", defaultType[2], "NO_Clip1FileName", null, dataReader, observation, mediaSubDir, mediaPrefix);
                                            ConvertScanFiles(defaultType[3], "NO_ScanExFilename1", dataReader, observation, "ScanEx", mediaPrefix, null);
                                        }
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    // Failures in one observation row are logged and the loop
                                    // continues with the next row.
                                    WriteErrorText("ConvertNO_T()", page, m_userDatabase.CurrentState, ex1, m_userDatabase);
                                }
                            }

                            dataReader.Dispose();
                            dataReader = null;

                            return (true);
                        }
                        else
                        {
                            dataReader.Dispose();
                            // Caught by the catch below, so callers get false and a logged "$ERR"
                            // message.
                            throw new Exception($"$ERR: DataReader for [{sqlSelect}]\n-> {ex.Message}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorText("ConvertNO_T()", page, m_userDatabase.CurrentState, ex, m_userDatabase);
                    dataReader?.Dispose();
                }
            }

            return (false);
        }

        /// <summary>
        /// Creates one report titled "Flushing" per NF_T row of the node. The query has no ORDER
        /// BY, so rows come in whatever order the source returns. Returns false when m_convertNF_T
        /// is off, no reader is available, or the query cannot be prepared.
        /// </summary>
        private bool ConvertNF_T(string defaultType, Node node)
        {
            if (m_convertNF_T)
            {
                ProgressMessage("...", Color.Black, FontStyle.Regular, 0);

                BaseObjects page = null;
                BaseReader dataReader = null;
                try
                {
                    // Every report of the node gets the node's key as REP_Key.
                    string objkey = node.Data.OBJ_Key;
                    string title = "Flushing";
                    DataRow[] mappedRows = m_mapping.MappedRows("NF_T.NODREP", "", "");
                    dataReader = m_v8Connector.CreateReader();
                    if (dataReader != null)
                    {
                        Dictionary<string, BaseReader.FieldProperty> dataState = new Dictionary<string, BaseReader.FieldProperty>();
                        string sqlSelect;

                        if (m_sourceIsOracle)
                            sqlSelect = CoreLib.UCase($"SELECT * FROM {{0}} WHERE (NF_Node_ID = '[{node.PrimaryKey.ToString()}]')");
                        else
                            sqlSelect = $"SELECT * FROM {{0}} WHERE (NF_Node_ID = '{node.PrimaryKey.ToString()}')";

                        if (dataReader.PrepareMapping("NF_T", sqlSelect, dataState, out Exception ex))
                        {

                            while (dataReader.Read())
                            {
                                ProgressNumber(".");

                                try
                                {
                                    NodeReport report = (NodeReport)(page = node.NewReport(title, defaultType, null, false));

                                    // The condition short-circuits, so CopyRow only runs for new
                                    // reports. A report is keyed, linked and inserted only when
                                    // CopyRow returns more than zero.
                                    if (BaseObjects.IsNew(report) && CopyRow(report, "NODREP", mappedRows, dataReader, true, "NF_ID", "NF_Node_ID", "NF_AutoNumber", "NF_Counter") > 0)
                                    {

                                        report.PrimaryKey = (Guid)dataReader.GetValue("NF_ID");

                                        // The converter's current technical asset and job are
                                        // linked along with the node.
                                        report.SetTechAsset(m_techAsset);
                                        report.SetJob(m_job);
                                        report.SetNode(node);

                                        report.Data.REP_Key = objkey;

                                        // Only the contractor participant is connected for
                                        // reports, under code CON.
                                        Guid? sourceGuid = (Guid?)dataReader.GetValue("NF_Contractor_ID");
                                        ConnectParticipantPX(report, sourceGuid, "CON");

                                        m_userDatabase.Insert(report);
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    // A failing report row is logged, and the loop moves on.
                                    WriteErrorText("ConvertNF_T()", page, m_userDatabase.CurrentState, ex1, m_userDatabase);
                                }
                            }

                            dataReader.Dispose();
                            dataReader = null;

                            return (true);
                        }
                        else
                        {
                            dataReader.Dispose();
                            // Caught by the catch below, which logs it, so callers get false.
                            throw new Exception($"$ERR: DataReader for [{sqlSelect}]\n-> {ex.Message}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorText("ConvertNF_T()", page, m_userDatabase.CurrentState, ex, m_userDatabase);
                    dataReader?.Dispose();
                }
            }

            return (false);
        }

        #endregion        
    }
}
