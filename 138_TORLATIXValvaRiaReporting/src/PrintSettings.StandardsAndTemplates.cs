/*
 * Builds comma-joined inspection standard strings (country, language, catalog key, template key)
 * for three base types, SEC, NOD and LAT, and resolves default standards from the job record.
 * GetListOfStandards reads PROJECT_FILTER rows for each base type over its own connection and
 * resolves each row's template and catalog references to their keys. It adds each new standard to
 * the matching list and keeps the first complete one as that type's default. It then calls
 * GetProjectDefaultStandard, which overrides those defaults with the job's default references when
 * both keys resolve. The GetDefault*Standard methods repeat the job lookup and fall back to the
 * cached default fields, so their fallbacks only hold list-based values after GetListOfStandards
 * has run; m_country and m_language are shared by every builder except GetStandardName.
 */
using System;
using System.Linq;
using System.Data;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class PrintSettings
    {
        /// <summary>
        /// Fills the SEC, NOD and LAT standard lists and their default fields, then lets the job's
        /// defaults override those fields. The lists are not cleared first, so a repeated call
        /// keeps the earlier entries and adds only strings not already present.
        /// </summary>
        public void GetListOfStandards()
        {
            string std = "";
            bool firstSetting = false;

            // A separate connector is built from the user database's connection details so this
            // query runs on its own connection. For SQL Server the stored options are replaced by
            // a larger pool and a longer timeout.
            DataConnector connector = null;
            TORLATIX.Data.ConnectionInfo conInfo = this.m_commonUserDatabase.Connector.InformationEx;
            if (conInfo.DatabaseType == DatabaseType.SqlServer)
            {
                connector = new DataConnector(conInfo.DatabaseType, conInfo.DataSource, conInfo.DatabaseName, conInfo.UserName, conInfo.Password, conInfo.IntegratedSecurity,
                    conInfo.Encrypted, "Max Pool Size=500;Connection Timeout=120");
            }
            else 
            {
                connector = new DataConnector(conInfo.DatabaseType, conInfo.DataSource, conInfo.DatabaseName, conInfo.UserName, conInfo.Password, conInfo.IntegratedSecurity,
                    conInfo.Encrypted, conInfo.Options);
            }

            // The three tables share a name but stay separate objects, one per base type.
            DataTable dtSec = new DataTable("AllStandard");
            DataTable dtNod = new DataTable("AllStandard");
            DataTable dtLat = new DataTable("AllStandard");
            // The using block disposes the connector when the block ends, after all three tables
            // have been loaded.
            using (DataConnector cnInternal = connector)
            {
                IDbConnection Connection = cnInternal.Connection;
                // The connection is opened only when it is not already open, so a connector that
                // arrives open is reused as it is.
                if (Connection.State != ConnectionState.Open)
                {
                    Connection.Open();
                }
                IDbCommand Command;
                Command = Connection.CreateCommand();
                // Rows come back ordered by PRJ_STD_ORDER. That order decides which row becomes
                // the SEC default in the loop below.
                Command.CommandText = "Select a.PRJ_PRF_REF, a.PRJ_TEMPLATE_REF, a.PRJ_CATALOG_REF From PROJECT_FILTER a Where a.PRJ_BASETYPE='SEC' Order By a.PRJ_STD_ORDER;";
                // BeginLoadData turns off notifications, index upkeep and constraints while Load
                // copies the reader into the table. EndLoadData turns them back on.
                dtSec.BeginLoadData();
                dtSec.Load(Command.ExecuteReader());
                dtSec.EndLoadData();
                // Each command is disposed before the next one is created on the same connection.
                Command.Dispose();
                Command = null;
                Command = Connection.CreateCommand();
                Command.CommandText = "Select a.PRJ_PRF_REF, a.PRJ_TEMPLATE_REF, a.PRJ_CATALOG_REF From PROJECT_FILTER a Where a.PRJ_BASETYPE='NOD' Order By a.PRJ_STD_ORDER;";
                dtNod.BeginLoadData();
                dtNod.Load(Command.ExecuteReader());
                dtNod.EndLoadData();
                Command.Dispose();
                Command = null;
                Command = Connection.CreateCommand();
                Command.CommandText = "Select a.PRJ_PRF_REF, a.PRJ_TEMPLATE_REF, a.PRJ_CATALOG_REF From PROJECT_FILTER a Where a.PRJ_BASETYPE='LAT' Order By a.PRJ_STD_ORDER;";
                dtLat.BeginLoadData();
                dtLat.Load(Command.ExecuteReader());
                dtLat.EndLoadData();
                Command.Dispose();
                Command = null;
            }
            firstSetting = false;

            // For each SEC row, the template and catalog references are turned into keys, and the
            // keys are joined into a standard string.
            for(int i=0;i<dtSec.Rows.Count;i++)
            {
                // The direct cast expects both reference columns to hold a Guid. A DBNull value in
                // either column makes the cast throw.
                Guid temPK = (Guid)dtSec.Rows[i]["PRJ_TEMPLATE_REF"];
                Guid catalogPK = (Guid)dtSec.Rows[i]["PRJ_CATALOG_REF"];
                string temKey = "";
                string catKey = "";
                // The string is reset on every row so that a row which does not resolve can never
                // reuse the previous row's string.
                std = "";
                
                SysTemplate temp = GetTemplate(temPK);
                if (BaseObjects.IsValid(temp))
                {
                    temKey = temp.Data.TPL_Key??"";
                }
                
                CatalogDir cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                if (BaseObjects.IsValid(cat))
                {
                    catKey = cat.Data.CDIR_Key??"";
                }

                // A standard is formed only when both keys are non-empty. For example, country
                // "DE", language "de", catalog key "C1" and template key "T1" give "DE,de,C1,T1".
                // A row with either key missing leaves the string empty.
                if (!temKey.Equals("") && !catKey.Equals(""))
                {
                    std = m_country + "," + m_language + "," + catKey + "," + temKey;
                }

                // The first row that yields a non-empty string becomes the SEC default. Rows
                // before it that fail to resolve are skipped for this purpose.
                if (!firstSetting)
                {
                    if(!std.Length.Equals(0))
                    {
                        m_defSecInspStandard = std;
                        firstSetting = true;
                    }
                }
                // Empty strings are never added, and duplicates are dropped. Two rows that resolve
                // to the same keys therefore give one list entry.
                if (!std.Equals("") && !m_listOfSecInspStandard.Contains(std))
                {
                    m_listOfSecInspStandard.Add(std);
                }
            }

            // The flag is reset so the NOD loop picks its own first valid row as its default.
            firstSetting = false;
            for (int i = 0; i < dtNod.Rows.Count; i++)
            {
                Guid temPK = (Guid)dtNod.Rows[i]["PRJ_TEMPLATE_REF"];
                Guid catalogPK = (Guid)dtNod.Rows[i]["PRJ_CATALOG_REF"];
                string temKey = "";
                string catKey = "";
                std = "";

                SysTemplate temp = GetTemplate(temPK);
                if (BaseObjects.IsValid(temp))
                {
                    temKey = temp.Data.TPL_Key ?? "";
                }

                CatalogDir cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                if (BaseObjects.IsValid(cat))
                {
                    catKey = cat.Data.CDIR_Key ?? "";
                }

                if (!temKey.Equals("") && !catKey.Equals(""))
                {
                    std = m_country + "," + m_language + "," + catKey + "," + temKey;
                }

                if (!firstSetting)
                {
                    if (!std.Length.Equals(0))
                    {
                        m_defNodInspStandard = std;
                        firstSetting = true;
                    }
                }

                if (!std.Equals("") && !m_listOfNodInspStandard.Contains(std))
                {
                    m_listOfNodInspStandard.Add(std);
                }
            }

            // The flag is reset again so the LAT default comes only from LAT rows.
            firstSetting = false;
            for (int i = 0; i < dtLat.Rows.Count; i++)
            {
                Guid temPK = (Guid)dtLat.Rows[i]["PRJ_TEMPLATE_REF"];
                Guid catalogPK = (Guid)dtLat.Rows[i]["PRJ_CATALOG_REF"];
                string temKey = "";
                string catKey = "";
                std = "";

                SysTemplate temp = GetTemplate(temPK);
                if (BaseObjects.IsValid(temp))
                {
                    temKey = temp.Data.TPL_Key ?? "";
                }

                CatalogDir cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                if (BaseObjects.IsValid(cat))
                {
                    catKey = cat.Data.CDIR_Key ?? "";
                }

                if (!temKey.Equals("") && !catKey.Equals(""))
                {
                    std = m_country + "," + m_language + "," + catKey + "," + temKey;
                }

                if (!firstSetting)
                {
                    if (!std.Length.Equals(0))
                    {
                        m_defLatInspStandard = std;
                        firstSetting = true;
                    }
                }

                if (!std.Equals("") && !m_listOfLsInspStandard.Contains(std))
                {
                    m_listOfLsInspStandard.Add(std);
                }
            }

            // This runs last so that a job with complete default references wins over the
            // first-row defaults set above.
            GetProjectDefaultStandard();
        }

        /// <summary>
        /// Looks up a system template by its primary key through the system database. Every
        /// template lookup in this file except GetTemplateName goes through here.
        /// </summary>
        public SysTemplate GetTemplate(Guid templatePK)
        {
            SysTemplate temp = m_commonSystemDatabase.FindSysTemplateByPK(templatePK);
            return temp;
        }

        /// <summary>
        /// Returns the template key of an inspection, or "" when the type is not SEC, NOD or LAT or
        /// the inspection or its template is not found. The inspection must have a template reference, because
        /// .Value throws on an empty nullable.
        /// </summary>
        public string GetTemplateName(Guid inspPK, string type)
        {
            // The comparison is ordinal and case-sensitive. A lowercase "sec" falls through to the
            // final empty result, and a null type throws here.
            if (type.Equals("SEC"))
            {
                SecInspection sec = m_commonUserDatabase.FindSecInspectionByPK(inspPK);
                if (BaseObjects.IsValid(sec))
                {
                    SysTemplate temp = m_commonSystemDatabase.FindSysTemplateByPK(sec.Data.INS_Template_REF.Value);
                    return BaseObjects.IsValid(temp) ? (temp.Data.TPL_Key??"") : "";
                }
            }
            else if (type.Equals("NOD"))
            {
                NodeInspection nod = m_commonUserDatabase.FindNodeInspectionByPK(inspPK);
                if (BaseObjects.IsValid(nod))
                {
                    SysTemplate temp = m_commonSystemDatabase.FindSysTemplateByPK(nod.Data.INS_Template_REF.Value);
                    return BaseObjects.IsValid(temp) ? (temp.Data.TPL_Key??"") : "";
                }
            }
            else if (type.Equals("LAT"))
            {
                SecInspection sec = m_commonUserDatabase.FindSecInspectionByPK(inspPK);
                if (BaseObjects.IsValid(sec))
                {
                    SysTemplate temp = m_commonSystemDatabase.FindSysTemplateByPK(sec.Data.INS_Template_REF.Value);
                    return BaseObjects.IsValid(temp) ? (temp.Data.TPL_Key??"") : "";
                }
            }
            // Reached when the type is not one of the three handled values or when no valid
            // inspection is found for the key.
            return "";
        }

        /// <summary>
        /// Returns the catalog key of the inspection's catalog. It returns "" when the type is not
        /// handled, the inspection is not found or the catalog is not found.
        /// </summary>
        public string GetCatalogName(Guid inspPK, string type)
        {
            if (type.Equals("SEC"))
            {
                SecInspection sec = m_commonUserDatabase.FindSecInspectionByPK(inspPK);
                if (BaseObjects.IsValid(sec))
                {
                    // The catalog reference is cast straight to a Guid and then looked up in the
                    // system catalog directory.
                    Guid catalogPK = (Guid)sec.Data.INS_Catalog_REF;
                    CatalogDir cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                    if (BaseObjects.IsValid(cat))
                    {
                        return cat.Data.CDIR_Key ?? "";
                    }
                    // The inspection exists but its catalog does not resolve. The result is empty,
                    // just as for an unknown type.
                    return "";
                }
            }
            else if (type.Equals("NOD"))
            {
                NodeInspection nod = m_commonUserDatabase.FindNodeInspectionByPK(inspPK);
                if (BaseObjects.IsValid(nod))
                {
                    Guid catalogPK = (Guid)nod.Data.INS_Catalog_REF;
                    CatalogDir cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                    if (BaseObjects.IsValid(cat))
                    {
                        return cat.Data.CDIR_Key ?? "";
                    }
                    return "";
                }
            }
            else if (type.Equals("LAT"))
            {
                SecInspection sec = m_commonUserDatabase.FindSecInspectionByPK(inspPK);
                if (BaseObjects.IsValid(sec))
                {
                    Guid catalogPK = (Guid)sec.Data.INS_Catalog_REF;
                    CatalogDir cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                    if (BaseObjects.IsValid(cat))
                    {
                        return cat.Data.CDIR_Key??"";
                    }
                    return "";
                }
            }
            return "";
        }

        /// <summary>
        /// Joins the project's country and language with the inspection's catalog and template
        /// keys. Unlike the list builders, it takes country and language from m_project rather than
        /// m_country and m_language, and it does not require the keys to be non-empty. A missing
        /// template and catalog give a value such as "DE,de,,".
        /// </summary>
        public string GetStandardName(Guid inspPK, string type)
        {
            // m_project and its Data must be set before this method is called. Null country or
            // language values become empty parts.
            string country = m_project.Data.PRJ_Country??"";
            string language = m_project.Data.PRJ_Language??"";
            string tmpKey = GetTemplateName(inspPK, type);
            string catKey = GetCatalogName(inspPK, type);
            string userStandard = country + "," + language + "," + catKey + "," + tmpKey;
            return userStandard;
        }

        /// <summary>
        /// Returns the job's default SEC standard, or the cached SEC default when the job's
        /// references do not both resolve. It returns "" without any fallback when no job exists.
        /// </summary>
        public string GetDefaultSECStandard()
        {
            string std = "";
            JOB job = null;
            // The job named "ValvaRia_Default" is preferred. If none exists, the first JOB row is
            // used instead. If there are no jobs at all, the result is "".
            JOB[] jobs = this.m_commonUserDatabase.JOBS("ValvaRia_Default", "", 0, 1);
            // Unlike GetProjectDefaultStandard, this does not check jobs for null before reading
            // Length.
            if (jobs.Length > 0) { job = jobs[0]; }
            else { job = this.m_commonUserDatabase.Entity.JOB.FirstOrDefault(); }

            if (job != null)
            {
                // A missing reference becomes Guid.Empty, which is still passed to the lookup. The
                // result then depends on whether that key finds a valid object.
                Guid temPK = !job.JOB_DefSectionTpl_REF.HasValue ? Guid.Empty : job.JOB_DefSectionTpl_REF.Value;
                Guid catalogPK = !job.JOB_DefSectionCat_REF.HasValue ? Guid.Empty : job.JOB_DefSectionCat_REF.Value;

                string temKey = "";
                string catKey = "";
                std = "";

                SysTemplate temp = GetTemplate(temPK);
                if (BaseObjects.IsValid(temp))
                {
                    temKey = temp.Data.TPL_Key ?? "";
                }

                CatalogDir cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                if (BaseObjects.IsValid(cat))
                {
                    catKey = cat.Data.CDIR_Key ?? "";
                }

                if (!temKey.Equals("") && !catKey.Equals(""))
                {
                    std = m_country + "," + m_language + "," + catKey + "," + temKey;
                }

                // The fallback is the cached SEC default. It is "" unless GetListOfStandards or
                // GetProjectDefaultStandard has set it.
                if (std.Equals(""))
                {
                    std = m_defSecInspStandard;
                }
            }
          
            return std;
        }

        /// <summary>
        /// This follows the same steps as GetDefaultSECStandard but reads the job's node template
        /// and catalog references, and it falls back to the cached NOD default.
        /// </summary>
        public string GetDefaultNODStandard()
        {
            string std = "";
            JOB job = null;
            // Job selection is the same as in the SEC method: the named job first, then the first
            // JOB row.
            JOB[] jobs = this.m_commonUserDatabase.JOBS("ValvaRia_Default", "", 0, 1);
            if (jobs.Length > 0) { job = jobs[0]; }
            else { job = this.m_commonUserDatabase.Entity.JOB.FirstOrDefault(); }

            if (job != null)
            {
                Guid temPK = !job.JOB_DefNodeTpl_REF.HasValue ? Guid.Empty : job.JOB_DefNodeTpl_REF.Value;
                Guid catalogPK = !job.JOB_DefNodeCat_REF.HasValue ? Guid.Empty : job.JOB_DefNodeCat_REF.Value;

                string temKey = "";
                string catKey = "";
                std = "";

                SysTemplate temp = GetTemplate(temPK);
                if (BaseObjects.IsValid(temp))
                {
                    temKey = temp.Data.TPL_Key ?? "";
                }

                CatalogDir cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                if (BaseObjects.IsValid(cat))
                {
                    catKey = cat.Data.CDIR_Key ?? "";
                }

                if (!temKey.Equals("") && !catKey.Equals(""))
                {
                    std = m_country + "," + m_language + "," + catKey + "," + temKey;
                }

                // The NOD fallback applies only when a job exists. With no job the method returns
                // "".
                if (std.Equals(""))
                {
                    std = m_defNodInspStandard;
                }
            }

            return std;
        }

        /// <summary>
        /// This follows the same steps as GetDefaultSECStandard but reads the job's lateral
        /// template and catalog references, and it falls back to the cached LAT default.
        /// </summary>
        public string GetDefaultLATStandard()
        {
            string std = "";
            JOB job = null;
            JOB[] jobs = this.m_commonUserDatabase.JOBS("ValvaRia_Default", "", 0, 1);
            if (jobs.Length > 0) { job = jobs[0]; }
            else { job = this.m_commonUserDatabase.Entity.JOB.FirstOrDefault(); }

            if (job != null)
            {
                // A missing reference becomes Guid.Empty, the same as in the other default
                // methods.
                Guid temPK = !job.JOB_DefLateralTpl_REF.HasValue ? Guid.Empty : job.JOB_DefLateralTpl_REF.Value;
                Guid catalogPK = !job.JOB_DefLateralCat_REF.HasValue ? Guid.Empty : job.JOB_DefLateralCat_REF.Value;

                string temKey = "";
                string catKey = "";
                std = "";

                SysTemplate temp = GetTemplate(temPK);
                if (BaseObjects.IsValid(temp))
                {
                    temKey = temp.Data.TPL_Key ?? "";
                }

                CatalogDir cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                if (BaseObjects.IsValid(cat))
                {
                    catKey = cat.Data.CDIR_Key ?? "";
                }

                if (!temKey.Equals("") && !catKey.Equals(""))
                {
                    std = m_country + "," + m_language + "," + catKey + "," + temKey;
                }

                // The fallback is the cached LAT default, which is set by the LAT loop or by
                // GetProjectDefaultStandard.
                if (std.Equals(""))
                {
                    std = m_defLatInspStandard;
                }
            }

            return std;
        }

        /// <summary>
        /// Overwrites the three default fields from the selected job. Each field changes only when
        /// both of its keys resolve, so an incomplete job reference leaves the earlier list-based
        /// default in place.
        /// </summary>
        public void GetProjectDefaultStandard()
        {
            string std = "";
            JOB job = null;
            JOB[] jobs = this.m_commonUserDatabase.JOBS("ValvaRia_Default", "", 0, 1);

            // A null or empty result from the named-job query leads to the first JOB row. When
            // that is also missing, nothing is changed.
            if (jobs != null && jobs.Length > 0) { job = jobs[0]; }
            else { job = this.m_commonUserDatabase.Entity.JOB.FirstOrDefault(); }

            if (job != null)
            {
                Guid temPK = !job.JOB_DefSectionTpl_REF.HasValue ? Guid.Empty : job.JOB_DefSectionTpl_REF.Value;
                Guid catalogPK = !job.JOB_DefSectionCat_REF.HasValue ? Guid.Empty : job.JOB_DefSectionCat_REF.Value;

                string temKey = "";
                string catKey = "";
                std = "";

                SysTemplate temp = GetTemplate(temPK);
                if (BaseObjects.IsValid(temp))
                {
                    temKey = temp.Data.TPL_Key ?? "";
                }

                CatalogDir cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                if (BaseObjects.IsValid(cat))
                {
                    catKey = cat.Data.CDIR_Key ?? "";
                }

                if (!temKey.Equals("") && !catKey.Equals(""))
                {
                    std = m_country + "," + m_language + "," + catKey + "," + temKey;
                }

                // An unresolved SEC pair leaves m_defSecInspStandard as it was, instead of
                // clearing it.
                if (!std.Equals(""))
                {
                    m_defSecInspStandard = std;
                }
                
                // The variables are reused for the NOD pair. Each one is reset first so that SEC
                // keys cannot leak into the NOD result.
                temPK = !job.JOB_DefNodeTpl_REF.HasValue ? Guid.Empty : job.JOB_DefNodeTpl_REF.Value;
                catalogPK = !job.JOB_DefNodeCat_REF.HasValue ? Guid.Empty : job.JOB_DefNodeCat_REF.Value;
                temKey = "";
                catKey = "";
                std = "";

                temp = GetTemplate(temPK);
                if (BaseObjects.IsValid(temp))
                {
                    temKey = temp.Data.TPL_Key ?? "";
                }

                cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                if (BaseObjects.IsValid(cat))
                {
                    catKey = cat.Data.CDIR_Key ?? "";
                }

                if (!temKey.Equals("") && !catKey.Equals(""))
                {
                    std = m_country + "," + m_language + "," + catKey + "," + temKey;
                }

                // The NOD default is replaced only by a complete standard.
                if (!std.Equals(""))
                {
                    m_defNodInspStandard = std;
                }

                // The same reset-and-resolve steps are repeated for the job's lateral references.
                temPK = !job.JOB_DefLateralTpl_REF.HasValue ? Guid.Empty : job.JOB_DefLateralTpl_REF.Value;
                catalogPK = !job.JOB_DefLateralCat_REF.HasValue ? Guid.Empty : job.JOB_DefLateralCat_REF.Value;
                temKey = "";
                catKey = "";
                std = "";

                temp = GetTemplate(temPK);
                if (BaseObjects.IsValid(temp))
                {
                    temKey = temp.Data.TPL_Key ?? "";
                }

                cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                if (BaseObjects.IsValid(cat))
                {
                    catKey = cat.Data.CDIR_Key ?? "";
                }

                if (!temKey.Equals("") && !catKey.Equals(""))
                {
                    std = m_country + "," + m_language + "," + catKey + "," + temKey;
                }

                // The LAT default is replaced only by a complete standard.
                if (!std.Equals(""))
                {
                    m_defLatInspStandard = std;
                }
            }
        }

        /// <summary>
        /// Returns the base type and custom type of the job's default section catalog, joined by a
        /// comma. The result is empty when there is no job or the catalog does not resolve.
        /// </summary>
        public string GetDefaultJobCatalogType()
        {
            string type = string.Empty;
            JOB job = null;
            JOB[] jobs = this.m_commonUserDatabase.JOBS("ValvaRia_Default", "", 0, 1);
            if (jobs.Length > 0) { job = jobs[0]; }
            else { job = this.m_commonUserDatabase.Entity.JOB.FirstOrDefault(); }

            if (job != null)
            {
                Guid catalogPK = !job.JOB_DefSectionCat_REF.HasValue ? Guid.Empty : job.JOB_DefSectionCat_REF.Value;
                CatalogDir cat = m_commonSystemDatabase.FindCatalogDirByPK(catalogPK);
                if (BaseObjects.IsValid(cat))
                {
                    // String concatenation turns a null part into an empty one, so a missing
                    // custom type leaves the result ending in a comma.
                    type = cat.Data.CDIR_BaseType + "," + cat.Data.CDIR_CustomType;
                }
            }
            return type;
        }

        /// <summary>
        /// Filters the given user columns down to those that belong to the named table and have the
        /// given key. When the table name does not resolve, the result is an empty array.
        /// </summary>
        public TORLATIX.ValvaRia.Data.EF.USRCOL[] GetTemplateColumn(TORLATIX.ValvaRia.Data.EF.USRCOL[] templateCol, string tableName, string fieldName)
        {
            TableDir tableDir = m_commonSystemDatabase.FindTableDirByKey(tableName);
            if (BaseObjects.IsValid(tableDir))
            {
                Guid tablePK = tableDir.Data.TDIR_PK;
                // The match uses the table's primary key and an ordinal, case-sensitive comparison
                // of USC_Key. A column whose USC_Key is null throws at Equals, and a null
                // templateCol throws at Where.
                USRCOL[] usrCol = templateCol.Where(dl => dl.USC_TDIR_REF == tablePK && dl.USC_Key.Equals(fieldName)).ToArray();
                return usrCol;
            }
            // A new empty array is returned rather than null, so callers can check Length without
            // a null test.
            return new USRCOL[0];
        }
    }
}
