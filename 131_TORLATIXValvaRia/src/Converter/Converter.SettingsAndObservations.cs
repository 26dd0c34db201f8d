/*
 * Holds the converter's settings as plain get/set properties and converts three kinds of child
 * records from the V8 source into new business objects in m_userDatabase: observations of one
 * section inspection (ConvertSO_T), flushing reports of one section (ConvertSF_T), and
 * rehabilitation reports of one section or node observation (ConvertR_T). Each Convert method
 * follows the same path: check its m_convert flag, fetch attribute map rows from m_mapping, open a
 * reader on m_v8Connector, build a SQL string with a literal {0} placeholder, call PrepareMapping,
 * then read row by row. Each row creates an object, copies mapped columns with CopyRow, sets keys
 * and links, and calls m_userDatabase.Insert. Row errors are logged through WriteErrorText and the
 * loop goes on; setup errors are logged and make the method return false. The methods share
 * m_mapping, m_v8Connector, m_userDatabase, m_sourceIsOracle, m_techAsset, m_job and
 * m_renumberObjects, so these must be set before any of them runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;


using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;

using BO = TORLATIX.ValvaRia.Business;
using CT = TORLATIX.ValvaRia.Standards;
using D = TORLATIX.ValvaRia.Database.DomainNames;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards;
using EF = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Converter
{
    public partial class Converter : BaseConverter
    {
        #region Properties ------------------------------------------------------

        /// <summary>
        /// Source of the attribute maps that all three Convert methods read through MappedRows. If
        /// it is null when a Convert method runs, the resulting exception is caught by that
        /// method's outer handler, logged, and the method returns false.
        /// </summary>
        public MappingDataSet Mapping
        {
            get { return m_mapping; }
            set { m_mapping = value; }
        }

        /// <summary>
        /// This flag and the ones below store and return their m_ fields unchanged. They do no
        /// validation and have no side effect when set.
        /// </summary>
        public bool SeekFirst
        {
            get { return m_seekFirst; }
            set { m_seekFirst = value; }
        }

        public bool SectionKeyIsLegAndKey
        {
            get { return m_sectionKeyIsLegAndKey; }
            set { m_sectionKeyIsLegAndKey = value; }
        }

        public bool NodeKeyIsLegAndKey
        {
            get { return m_nodeKeyIsLegAndKey; }
            set { m_nodeKeyIsLegAndKey = value; }
        }

        public bool SatNameIsSectionName
        {
            get { return m_satNameIsSectionName; }
            set { m_satNameIsSectionName = value; }
        }

        public bool CreateTechAsset
        {
            get { return m_createTechAsset; }
            set { m_createTechAsset = value; }
        }

        public bool CreateJob
        {
            get { return m_createJob; }
            set { m_createJob = value; }
        }

        /// <summary>
        /// Read by ConvertSO_T. When false, each new observation keeps the source SO_Counter as its
        /// OBS_SortOrder, and BypassSortOrder is set. When true, sort order is left to the business
        /// object.
        /// </summary>
        public bool RenumberObjects
        {
            get { return m_renumberObjects; }
            set { m_renumberObjects = value; }
        }

        public bool OldCoverModel
        {
            get { return m_oldCoverModel; }
            set { m_oldCoverModel = value; }
        }

        public bool OldGEOModel
        {
            get { return m_oldGEOModel; }
            set { m_oldGEOModel = value; }
        }

        public bool OldLateralModel
        {
            get { return m_oldLateralModel; }
            set { m_oldLateralModel = value; }
        }

        public bool CreateCopyBatch
        {
            get { return m_createCopyBatch; }
            set { m_createCopyBatch = value; }
        }

        public bool NormalizeFlowDir
        {
            get { return m_normalizeFlowDir; }
            set { m_normalizeFlowDir = value; }
        }

        /// <summary>
        /// The Guid? properties store null as given. Their accessors neither check nor replace it.
        /// </summary>
        public Guid? SecCatalogGuid
        {
            get { return m_secCatalogGuid; }
            set { m_secCatalogGuid = value; }
        }

        public Guid? SecTemplateGuid
        {
            get { return m_secTemplateGuid; }
            set { m_secTemplateGuid = value; }
        }

        public Guid? NodCatalogGuid
        {
            get { return m_nodCatalogGuid; }
            set { m_nodCatalogGuid = value; }
        }

        public Guid? NodTemplateGuid
        {
            get { return m_nodTemplateGuid; }
            set { m_nodTemplateGuid = value; }
        }

        public Guid? LatCatalogGuid
        {
            get { return m_latCatalogGuid; }
            set { m_latCatalogGuid = value; }
        }

        public Guid? LatTemplateGuid
        {
            get { return m_latTemplateGuid; }
            set { m_latTemplateGuid = value; }
        }

        public string CatalogFilePath
        {
            get { return m_catalogFilePath; }
            set { m_catalogFilePath = value; }
        }

        public string SchemaFilePath
        {
            get { return m_schemaFilePath; }
            set { m_schemaFilePath = value; }
        }

        public MetaDatabase GlobalMetaDatabase
        {
            get { return m_globalMetaDatabase; }
            set { m_globalMetaDatabase = value; }
        }

        public string OriginMarker
        {
            get { return m_originMarker; }
            set { m_originMarker = value; }
        }

        #endregion
        #region Functions

        /// <summary>
        /// Converts the SO_T rows of one inspection into SecObservation objects, reading them in
        /// SO_Counter order. Returns true only when the reader was prepared and the loop finished;
        /// a failed row is logged and skipped. defaultType needs at least four entries, one each
        /// for photo 1, photo 2, clip and scan. A shorter array fails inside the row handler after
        /// the observation has already been inserted.
        /// </summary>
        private bool ConvertSO_T(string[] defaultType, string[] statType, BO.BaseObjects inspection, string mediaSubDir, string mediaPrefix, CT.CatalogBase catalog)
        {
            if (m_convertSO_T)
            {
                string ot = "";
                int ct = 0;
                // The test uses an exact type match, so only a BO.SecInspection itself takes the
                // first branch. Any other type, subclasses included, only selects the LSOBS table
                // name, and no observation is created for it below, because creation happens only
                // when ct is 1.
                if (inspection.GetType().Equals(typeof(BO.SecInspection)))
                {
                    ct = 1; // V8 section/lateral observation
                    ot = Constants.Tables.SECOBS;
                }
                else
                {
                    ct = 2;
                    ot = Constants.Tables.LSOBS;
                }
                // Only a progress indicator. The per-row ProgressNumber calls add a dot for each
                // record read.
                ProgressMessage("...", Color.Black, FontStyle.Regular, 0); //$LOC english text only
                BO.BaseObjects so = null;
                BaseReader sourceReader = null;
                try
                {
                    decimal? sn;
                    string op;
                    string fm;
                    // The map key is "SO_T.<target table>", and rows come back ordered by
                    // V9Priority descending. The same map is reused for every row of the loop.
                    DataRow[] attributeMap = m_mapping.MappedRows($"{D.SO_T}.{ot}", "", "V9Priority Desc");
                    sourceReader = m_v8Connector.CreateReader();
                    if (sourceReader != null)
                    {
                        Dictionary<string, BaseReader.FieldProperty> inspfProps = new Dictionary<string, BaseReader.FieldProperty>();
                        string filter;
                        string sql;
                        if (m_sourceIsOracle)
                        {
                            // For an Oracle source, the key is wrapped in square brackets and the
                            // whole filter and query are upper-cased. The doubled braces leave a
                            // literal {0} in the SQL, which goes to PrepareMapping together with
                            // the table name.
                            filter = CoreLib.UCase($"(SO_Inspecs_ID = '[{inspection.PrimaryKey.ToString()}]')");
                            sql = CoreLib.UCase($"SELECT * FROM {{0}} WHERE {filter} ORDER BY SO_Counter");
                        }
                        else
                        {
                            // For other sources, the key is compared as plain text without
                            // brackets. The same filter string is reused below for CountRecords.
                            filter = $"(SO_Inspecs_ID = '{inspection.PrimaryKey.ToString()}')";
                            sql = $"SELECT * FROM {{0}} WHERE {filter} ORDER BY SO_Counter";
                        }
                        if (sourceReader.PrepareMapping($"{D.SO_T}", sql, inspfProps, out var mapException))
                        {
                            bool first = true;
                            // The count is taken with the same filter as the query. A count of 0
                            // skips the loop without calling Read, and a count of exactly 1
                            // enables the empty-row check below.
                            long soCount = m_v8Connector.CountRecords($"{D.SO_T}", filter);
                            while (soCount > 0 && sourceReader.Read())
                            {
                                ProgressNumber(".");
                                try
                                {
                                    // The position is converted through CoreLib.ToDecimal with 0
                                    // as the fallback. A missing value therefore compares equal to
                                    // 0 in the empty-row test.
                                    sn = CoreLib.ToDecimal(sourceReader.GetValue(Constants.Columns.SO_Position), 4, 0m);
                                    // These are direct string casts. A non-string value throws,
                                    // and the inner catch logs it and moves on to the next row.
                                    op = (string)sourceReader.GetValue(Constants.Columns.SO_OpCode);
                                    fm = (string)sourceReader.GetValue(Constants.Columns.SO_ClipFileName1);
                                    // A lone record that is the first one read, sits at position 0
                                    // and has neither op code nor clip file name counts as an
                                    // empty placeholder, and no observation is created for it. For
                                    // example, one SO_T row with position 0, an empty op code and
                                    // no clip gives zero observations. Since the count is 1, the
                                    // continue reaches no further row.
                                    if (first && soCount == 1 && sn == 0 && string.IsNullOrEmpty(op) && string.IsNullOrEmpty(fm))
                                    {
                                        continue;
                                    }
                                    first = false;
                                    // Rows whose op code is exactly "C" are skipped entirely.
                                    if (op != "C")
                                    {
                                        BO.SecObservation o3 = null;
                                        BO.SecObservation sso3 = null;
                                        if (ct == 1)
                                        {
                                            // so is set only here. The catch handlers therefore
                                            // report the most recently created observation, which
                                            // may belong to an earlier row if the current row
                                            // failed before reaching this point.
                                            BO.SecObservation o4 = ((BO.SecInspection)inspection).NewObservation(sn, op, false);
                                            sso3 = o4;
                                            o3 = o4;
                                            so = o4;
                                        }
                                        // Copying, linking and inserting happen only when the new
                                        // object counts as new by IsNew. For any inspection type
                                        // other than SecInspection, o3 stays null.
                                        if (BO.BaseObjects.IsNew(o3))
                                        {
                                            // After the mapped columns are copied, the key, sort
                                            // order and grade columns passed here are set
                                            // explicitly by the code that follows.
                                            CopyRow(o3,
                                                ot,
                                                attributeMap,
                                                sourceReader,
                                                true,
                                                Constants.Columns.SO_ID,
                                                Constants.Columns.SO_Inspecs_ID,
                                                Constants.Columns.SO_AutoNumber,
                                                Constants.Columns.SO_Counter,
                                                Constants.Columns.SO_StructGrade,
                                                Constants.Columns.SO_MaintGrade);
                                            // The observation keeps the source SO_ID as its
                                            // primary key, so links made later from other source
                                            // tables can still find it. A value that is not a Guid
                                            // throws and is logged for this row.
                                            o3.PrimaryKey = (Guid)sourceReader.GetValue(Constants.Columns.SO_ID);
                                            // The op code is resolved against the catalog: first
                                            // CHAREXT by CE_Code, then BASECODE by BC_Code as a
                                            // fallback. The first match supplies the code
                                            // reference and type flags, and with no match both
                                            // stay unset.
                                            if (catalog != null && !string.IsNullOrEmpty(sso3.Data.OBS_OpCode))
                                            {
                                                // Single quotes are doubled because the value is
                                                // embedded in a DataTable.Select filter string. For
                                                // example, O'X becomes O''X.
                                                string opCodeFilter = sso3.Data.OBS_OpCode.Replace("'", "''");
                                                DataRow charext = catalog.Tables[Constants.Tables.CHAREXT].Select($"CE_Code = '{opCodeFilter}'").FirstOrDefault();
                                                if (charext != null)
                                                {
                                                    sso3.Data.OBS_Code_REF = (Guid)charext["CE_PK"];
                                                    sso3.Data.OBS_CodeTypeFlags = CoreLib.ToLong(charext["CE_TypeFlags"]);
                                                }
                                                else
                                                {
                                                    DataRow basecode = catalog.Tables[Constants.Tables.BASECODE].Select($"BC_Code = '{opCodeFilter}'").FirstOrDefault();
                                                    if (basecode != null)
                                                    {
                                                        sso3.Data.OBS_Code_REF = (Guid)basecode["BC_PK"];
                                                        sso3.Data.OBS_CodeTypeFlags = CoreLib.ToLong(basecode["BC_TypeFlags"]);
                                                    }
                                                }
                                            }
                                            // Each start coordinate is converted only when the
                                            // reader returns a non-null value, and null
                                            // coordinates are passed on to ToWKTPoint as null. The
                                            // resulting WKT point string is stored in
                                            // OBS_Shape_WKT.
                                            object x = sourceReader.GetValue("SO_Start_X");
                                            object y = sourceReader.GetValue("SO_Start_Y");
                                            object z = sourceReader.GetValue("SO_Start_Z");
                                            double? xd = null;
                                            double? yd = null;
                                            double? zd = null;
                                            if (x != null)
                                            {
                                                xd = CoreLib.ToDouble(x, 4);
                                            }
                                            if (y != null)
                                            {
                                                yd = CoreLib.ToDouble(y, 4);
                                            }
                                            if (z != null)
                                            {
                                                zd = CoreLib.ToDouble(z, 4);
                                            }
                                            string point = ShapeWKTHelper.ToWKTPoint(xd, yd, zd);
                                            o3[Constants.Columns.OBS_Shape_WKT] = point;
                                            // A quantity ending in a double quote is treated as
                                            // inches: every double quote is removed and the unit
                                            // is set to "inch". For example, 6" becomes Q1 "6"
                                            // with U1 "inch". Values without a trailing quote keep
                                            // whatever CopyRow set.
                                            string q1Val = (o3[Constants.Columns.OBS_Q1_Value])?.ToString() ?? "";
                                            if (!string.IsNullOrEmpty(q1Val) && q1Val.EndsWith("\""))
                                            {
                                                o3[Constants.Columns.OBS_Q1_Value] = q1Val.Replace("\"", "");
                                                o3[Constants.Columns.OBS_U1_Value] = "inch";
                                            }
                                            string q2Val = (o3[Constants.Columns.OBS_Q2_Value])?.ToString() ?? "";
                                            if (!string.IsNullOrEmpty(q2Val) && q2Val.EndsWith("\""))
                                            {
                                                o3[Constants.Columns.OBS_Q2_Value] = q2Val.Replace("\"", "");
                                                o3[Constants.Columns.OBS_U2_Value] = "inch";
                                            }
                                            // When the source counter is null, no sort order is
                                            // set and BypassSortOrder stays as it was.
                                            if (!m_renumberObjects)
                                            {
                                                object counter = sourceReader.GetValue("SO_Counter");
                                                if (counter != null)
                                                {
                                                    o3[Constants.Columns.OBS_SortOrder] = CoreLib.ToInt(counter, 0);
                                                    o3.BypassSortOrder = true;
                                                }
                                            }
                                            // Only the value -1 sets a media flag. 0, 1 or a
                                            // missing value, which converts to 0, leave the flag
                                            // unchanged.
                                            if (CoreLib.ToInt(sourceReader.GetValue("SO_PhotoFlag1"), 0) == -1)
                                            {
                                                sso3.Data.V_OBS_Picture1 = true;
                                            }
                                            if (CoreLib.ToInt(sourceReader.GetValue("SO_PhotoFlag2"), 0) == -1)
                                            {
                                                sso3.Data.V_OBS_Picture2 = true;
                                            }
                                            if (CoreLib.ToInt(sourceReader.GetValue("SO_ClipFlag1"), 0) == -1)
                                            {
                                                sso3.Data.V_OBS_Clip = true;
                                            }
                                            if (CoreLib.ToInt(sourceReader.GetValue("SO_ScanExFlag1"), 0) == -1)
                                            {
                                                sso3.Data.V_OBS_Scan = true;
                                            }
                                            // The laser scan flag depends on the file name rather
                                            // than on a flag column: any non-empty name sets it.
                                            string lasr = (sourceReader.GetValue("SO_LaserScanFilename1"))?.ToString() ?? "";
                                            if (!"".Equals(lasr))
                                            {
                                                sso3.Data.V_OBS_LaserScan = true;
                                            }
                                            // A grade of 0, or a missing one, which converts to 0,
                                            // is treated as unset and not written. For example,
                                            // SO_StructGrade 2.5 sets OBS_GradeS to 2.5, while 0
                                            // leaves it untouched.
                                            decimal grade = CoreLib.ToDecimal(sourceReader.GetValue("SO_StructGrade"), 4, 0m);
                                            if (grade != 0)
                                            {
                                                o3["OBS_GradeS"] = grade;
                                            }            
                                            grade = CoreLib.ToDecimal(sourceReader.GetValue("SO_MaintGrade"), 4, 0m);
                                            if (grade != 0)
                                            {
                                                o3["OBS_GradeO"] = grade;
                                            }
                                            // The insert comes before the media conversion. If a
                                            // media step fails, the observation stays stored and
                                            // the error is logged for this row.
                                            m_userDatabase.Insert(o3);

                                            // Media columns map to defaultType by fixed index: 0
                                            // for photo 1, 1 for photo 2, 2 for the clip (with the
                                            // laser scan file name as a second column) and 3 for
                                            // ScanEx files.
                                            ConvertMediaFile(Constants.Tables.SO_T, "PHOTO1", defaultType[0], Constants.Columns.SO_PhotoFilename1, null, sourceReader, o3, mediaSubDir, mediaPrefix);
                                            ConvertMediaFile(Constants.Tables.SO_T, "PHOTO2", defaultType[1], Constants.Columns.SO_PhotoFilename2, null, sourceReader, o3, mediaSubDir, mediaPrefix);
                                            ConvertMediaFile(Constants.Tables.SO_T, "CLIP", defaultType[2], Constants.Columns.SO_ClipFileName1, Constants.Columns.SO_LaserScanFilename1, sourceReader, o3, mediaSubDir, mediaPrefix);
                                            ConvertScanFiles(defaultType[3], Constants.Columns.SO_ScanExFilename1, sourceReader, o3, "ScanEx", mediaPrefix);
                                        }
                                    }
                                }
                                catch(Exception soe1)
                                {
                                    // This catch covers a single row, so one bad record does not
                                    // stop the remaining rows from being converted.
                                    WriteErrorText(nameof(ConvertSO_T) + "()", so, m_userDatabase.CurrentState, soe1, m_userDatabase);
                                }
                            }
                            // The reader is disposed here on the success path. If an exception
                            // escapes to the outer handler, it is disposed there.
                            sourceReader.Dispose();
                            // Setting the reader to null before returning keeps the reference from
                            // being used again by the outer handler.
                            sourceReader = null;
                            return true;
                        }
                        else
                        {
                            sourceReader.Dispose();
                            // A mapping failure is turned into an exception carrying the SQL and
                            // the mapping message. The outer handler logs it, and the method
                            // returns false.
                            throw new Exception("$ERR: DataReader for [" + sql + "]\n-> " + mapException.Message);
                        }
                    }
                }
                catch (Exception soe2)
                {
                    // Errors from MappedRows, CreateReader or CountRecords, and the rethrown
                    // mapping failure, end up here. The reader is disposed if one was created.
                    WriteErrorText($"{nameof(ConvertSO_T)}()", so, m_userDatabase.CurrentState, soe2, m_userDatabase);
                    sourceReader?.Dispose();
                }
            }
            // False is returned when the conversion flag is off, when CreateReader returns null,
            // or when the outer handler caught an error.
            return false;
        }

        /// <summary>
        /// Converts the SF_T rows of one section into SecReport objects named "Flushing" and links
        /// each report to the section. Only an exact BO.Section produces reports. For any other
        /// type, rt stays 0 and the loop creates no report objects. It returns true when the reader
        /// was prepared and the loop finished.
        /// </summary>
        private bool ConvertSF_T(string defaultType, BO.BaseObjects sectionOrLateral)
        {
            if (m_convertSF_T)
            {
                string ot = "";
                string f = "";
                string n = "";
                string s = "Flushing";
                int rt = 0;
                if (sectionOrLateral.GetType().Equals(typeof(BO.Section)))
                {
                    rt = 1; // V8 Section FK
                    ot = Constants.Tables.SECREP;
                    f = Constants.Columns.REP_Section_REF;
                    // n is the section's OBJ_Key, which each report later receives in REP_Key.
                    n = ((BO.Section)sectionOrLateral).Data.OBJ_Key;
                }
                ProgressMessage("...", Color.Black, FontStyle.Regular, 0);
                BO.BaseObjects sfr = null;
                BaseReader sourceReader = null;
                try
                {
                    // The map key is "SF_T.<target table>" with no ordering. For a non-section
                    // argument, the table name is empty.
                    DataRow[] attributeMap = m_mapping.MappedRows(D.SF_T + "." + ot, "", "");
                    sourceReader = m_v8Connector.CreateReader();
                    if (sourceReader != null)
                    {
                        Dictionary<string, BaseReader.FieldProperty> inspfProps = new Dictionary<string, BaseReader.FieldProperty>();
                        string sql;
                        if (m_sourceIsOracle)
                        {
                            // Rows are selected by section key only. Unlike ConvertSO_T, there is
                            // no record count and no ORDER BY, so reports are created in whatever
                            // order the reader returns the rows.
                            sql = CoreLib.UCase($"SELECT * FROM {{0}} WHERE (SF_Section_ID = '[{sectionOrLateral.PrimaryKey.ToString()}]')");
                        }
                        else
                        {
                            sql = $"SELECT * FROM {{0}} WHERE (SF_Section_ID = '{sectionOrLateral.PrimaryKey.ToString()}')";
                        }
                        if (sourceReader.PrepareMapping(D.SF_T, sql, inspfProps, out var mapException))
                        {
                            while (sourceReader.Read())
                            {
                                ProgressNumber(".");
                                try
                                {
                                    BO.SecReport o2 = null;
                                    if (rt == 1)
                                    {
                                        // Each report gets the name "Flushing" and defaultType
                                        // from NewSecReport. sfr keeps the last one created for
                                        // error messages.
                                        BO.SecReport o3 = m_userDatabase.NewSecReport(s, defaultType);
                                        o2 = o3;
                                        sfr = o3;
                                    }
                                    // The && short-circuits: CopyRow runs only for a new object,
                                    // and the report is completed and inserted only when CopyRow
                                    // returns a positive value. Otherwise the row produces nothing
                                    // and no error is logged.
                                    if (BO.BaseObjects.IsNew(o2) && CopyRow(o2,
                                            ot,
                                            attributeMap,
                                            sourceReader,
                                            true,
                                            Constants.Columns.SF_ID,
                                            Constants.Columns.SF_Section_ID,
                                            Constants.Columns.SF_AutoNumber,
                                            Constants.Columns.SF_Counter) > 0)
                                    {
                                        // The report keeps the source SF_ID as its primary key.
                                        o2.PrimaryKey = (Guid)sourceReader.GetValue(Constants.Columns.SF_ID);
                                        // f is REP_Section_REF, so the report is linked to the
                                        // section passed in.
                                        o2[f] = sectionOrLateral.PrimaryKey;
                                        o2[Constants.Columns.REP_Key] = n;
                                        // The tech asset and job links are set only when those
                                        // class fields hold valid objects. Otherwise the report is
                                        // inserted without them.
                                        if (BO.BaseObjects.IsValid(m_techAsset))
                                        {
                                            o2[Constants.Columns.REP_TechAsst_REF] = m_techAsset.PrimaryKey;
                                        }
                                        if (BO.BaseObjects.IsValid(m_job))
                                        {
                                            o2[Constants.Columns.REP_Job_REF] = m_job.PrimaryKey;
                                        }
                                        // The contractor id is cast to Guid?, so a null value is
                                        // accepted and passed on. ConnectParticipantPX receives it
                                        // with the "CON" role before the report is inserted.
                                        Guid? cfr = (Guid?)sourceReader.GetValue(Constants.Columns.SF_Contractor_ID);
                                        ConnectParticipantPX(o2, cfr, "CON");
                                        m_userDatabase.Insert(o2);
                                    }
                                }
                                catch (Exception sfe1)
                                {
                                    // This catch covers a single row: the error is logged with the
                                    // last created report, and the loop continues.
                                    WriteErrorText(nameof(ConvertSF_T) + "()", sfr, m_userDatabase.CurrentState, sfe1, m_userDatabase);
                                }
                            }
                            sourceReader.Dispose();
                            sourceReader = null;
                            return true;
                        }
                        else
                        {
                            sourceReader.Dispose();
                            throw new Exception("$ERR: DataReader for [" + sql + "]\n-> " + mapException.Message);
                        }
                    }
                }
                catch (Exception sfe2)
                {
                    WriteErrorText(nameof(ConvertSF_T) + "()", sfr, m_userDatabase.CurrentState, sfe2, m_userDatabase);
                    // This runs only for errors outside the row loop. The reader is disposed if
                    // one exists.
                    sourceReader?.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Converts the R_T rows for one observation into a SecReport (for a SecObservation) or a
        /// NodeReport (for a NodeObservation). The filter matches R_ID to the observation's own
        /// primary key, and the created report also takes R_ID as its primary key, so in each
        /// created report the key equals the observation key. Only these two exact types set rt and
        /// produce reports. It returns true when the reader was prepared and the loop finished.
        /// </summary>
        private bool ConvertR_T(string defaultType, BO.BaseObjects sectionOrLateralOrNodeObservation)
        {
            if (m_convertR_T)
            {
                string ot = "";
                string f = "";
                string n = "";
                string met = "";
                int rt = 0;
                if (sectionOrLateralOrNodeObservation.GetType().Equals(typeof(BO.SecObservation)))
                {
                    rt = 1; // V8 section report
                    ot = Constants.Tables.SECREP;
                    // f holds the whole WHERE condition here. In the other two methods, f holds a
                    // column name.
                    f = $"R_ID = '{sectionOrLateralOrNodeObservation.PrimaryKey.ToString()}'";
                    n = Constants.Columns.REP_Section_REF;
                    // met is the observation's op code, which each report gets as REP_Key.
                    met = ((BO.SecObservation)sectionOrLateralOrNodeObservation).Data.OBS_OpCode;
        }
                else if (sectionOrLateralOrNodeObservation.GetType().Equals(typeof(BO.NodeObservation)))
                {
                    rt = 3; // V8 node report
                    ot = Constants.Tables.NODREP;
                    f = $"R_ID = '{sectionOrLateralOrNodeObservation.PrimaryKey.ToString()}'";
                    // n names the foreign key column that is filled with the observation key:
                    // REP_Section_REF for section observations, REP_Node_REF for node
                    // observations.
                    n = Constants.Columns.REP_Node_REF;
                    met = ((BO.NodeObservation)sectionOrLateralOrNodeObservation).Data.OBS_OpCode;
                }
                ProgressMessage("...", Color.Black, FontStyle.Regular, 0);
                BO.BaseObjects r = null;
                BaseReader sourceReader = null;
                try
                {
                    string s;
                    DataRow[] attributeMap = m_mapping.MappedRows(D.R_T + "." + ot, "", "");
                    sourceReader = m_v8Connector.CreateReader();
                    if (sourceReader != null)
                    {
                        Dictionary<string, BaseReader.FieldProperty> inspfProps = new Dictionary<string, BaseReader.FieldProperty>();
                        string sql;
                        if (m_sourceIsOracle)
                        {
                            // The Oracle branch upper-cases the whole query, including the key
                            // text inside the condition. Unlike ConvertSO_T, no brackets are added
                            // around the key here.
                            sql = CoreLib.UCase($"SELECT * FROM {{0}} WHERE ({f})");
                        }
                        else
                        {
                            sql = $"SELECT * FROM {{0}} WHERE ({f})";
                        }
                        if (sourceReader.PrepareMapping(D.R_T, sql, inspfProps, out var mapException))
                        {
                            while (sourceReader.Read())
                            {
                                ProgressNumber(".");
                                try
                                {
                                    // The rehabilitation method becomes the report name. When it
                                    // is null or empty, the translated "TxtRehabilitation" text is
                                    // used, with "Rehabilitation" as its default.
                                    s = (string)sourceReader.GetValue(Constants.Columns.R_RehaMethod);
                                    if (string.IsNullOrEmpty(s))
                                    {
                                        s = Translation.Txt(CLASS_NAME,"TxtRehabilitation", "Rehabilitation");
                                    }
                                    BO.BaseObjects rHlp = null;
                                    // rt 1 creates a section report and rt 3 a node report. With
                                    // any other value, rHlp stays null and nothing is copied or
                                    // inserted for the row.
                                    switch (rt)
                                    {
                                        case 1:
                                            {
                                                BO.SecReport o7 = m_userDatabase.NewSecReport(s, defaultType);
                                                rHlp = o7;
                                                r = o7;
                                            }
                                            break;
                                        case 3:
                                            {
                                                BO.NodeReport o9 = m_userDatabase.NewNodeReport(s, defaultType);
                                                rHlp = o9;
                                                r = o9;
                                            }
                                            break;
                                    }
                                    if (BO.BaseObjects.IsNew(rHlp))
                                    {
                                        // The ID, contractor, node, section, auto-number and
                                        // counter columns passed here are handled separately. The
                                        // key and links are set explicitly right after this.
                                        CopyRow(rHlp,
                                            D.R_T,
                                            attributeMap,
                                            sourceReader,
                                            true,
                                            Constants.Columns.R_ID,
                                            Constants.Columns.R_Contractor_ID,
                                            Constants.Columns.R_Node_ID,
                                            Constants.Columns.R_Section_ID,
                                            Constants.Columns.R_AutoNumber,
                                            Constants.Columns.R_Counter);
                                        rHlp.PrimaryKey = (Guid)sourceReader.GetValue(Constants.Columns.R_ID);
                                        // The report is linked to the observation passed in, not
                                        // to its section or node. REP_Key then receives the
                                        // observation's op code.
                                        rHlp[n] = sectionOrLateralOrNodeObservation.PrimaryKey;
                                        rHlp[Constants.Columns.REP_Key] = met;
                                        if (BO.BaseObjects.IsValid(m_techAsset))
                                        {
                                            rHlp[Constants.Columns.REP_TechAsst_REF] = m_techAsset.PrimaryKey;
                                        }
                                        if (BO.BaseObjects.IsValid(m_job))
                                        {
                                            rHlp[Constants.Columns.REP_Job_REF] = m_job.PrimaryKey;
                                        }
                                        // The contractor id may be null. It is passed as is to
                                        // ConnectParticipantPX with the "CON" role.
                                        Guid? cfr = (Guid?)sourceReader.GetValue(Constants.Columns.R_Contractor_ID);
                                        ConnectParticipantPX(rHlp, cfr, "CON");
                                        m_userDatabase.Insert(rHlp);
                                    }
                                }
                                catch (Exception re1)
                                {
                                    // This catch covers a single row: the error is logged with the
                                    // last created report, and the loop goes on.
                                    WriteErrorText(nameof(ConvertR_T) + "()", r, m_userDatabase.CurrentState, re1, m_userDatabase);
                                }
                            }
                            sourceReader.Dispose();
                            sourceReader = null;
                            return true;
                        }
                        else
                        {
                            sourceReader.Dispose();
                            throw new Exception("$ERR: DataReader for [" + sql + "]\n-> " + mapException.Message);
                        }
                    }
                }
                catch (Exception re2)
                {
                    // This catch covers setup failures and the rethrown mapping error. After it,
                    // the method returns false.
                    WriteErrorText(nameof(ConvertR_T) + "()", r, m_userDatabase.CurrentState, re2, m_userDatabase);
                    sourceReader?.Dispose();
                }
            }
            return false;
        }


        #endregion
    }
}
