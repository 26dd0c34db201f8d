/*
 * Builds the DataSet a section-inspection report prints from. It loads the project, the inspection
 * and the inspection's section through the shared database helpers, then joins them into one
 * header table. It then loads the inspection's observations into four separate tables: unfiltered,
 * main group 'M', main group 'L', and unfiltered again. Each observation row gets the key and file
 * name of up to two related SECOBSMM records. PrepareDataSet reads m_inspID, which must already be
 * set, and leaves its results in instance fields: m_inspection, m_section, m_secID, the five
 * tables and m_dsSECINSP, whose four relations tie each observation table to the header row by
 * inspection key.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;
using combit.ListLabel18;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class JAPSectionInspection : SectionInspectionReport
    {
        #region Database

        /// <summary>
        /// The steps run in a fixed order because each one feeds the next. The inspection record
        /// supplies m_secID, which selects the section and filters the join. The header table must
        /// exist before the relations at the end can reference its INS_PK column. The method
        /// finishes by storing a template lookup in GeneralPrintSettings.SectionTemplateColumns.
        /// </summary>
        private void PrepareDataSet()
        {
            //here we write out the alernative code which uses the Entity Framework and takes advantage of Linq
            //-------------------------------------------------------------------------------

            EF.PROJECT[] pList = GeneralPrintSettings.CommonUserDatabase.PROJECTS("PROJ_PK = '" + GeneralPrintSettings.ProjectID + "'");
            // The list helpers can return null. An empty array keeps the LINQ join below working
            // on a sequence, so a missing project gives an empty header table rather than a
            // NullReferenceException in the join.
            if (pList == null)
            {
                pList = new EF.PROJECT[] { };
            }

            EF.SECINSP[] insList = GeneralPrintSettings.CommonUserDatabase.SECINSPS("INS_PK='" + m_inspID + "'");
            if (insList == null)
            {
                insList = new EF.SECINSP[] { };
            }

            // Only the first returned inspection is used. Cast converts the EF entity into the
            // SECINSP type kept in m_inspection for the rest of the report.
            m_inspection = GeneralPrintSettings.CommonUserDatabase.Cast<SECINSP, EF.SECINSP>(insList[0]);
            // The section key is taken from the inspection record, not passed in, so the section
            // looked up next is the one the inspection points to. The value is parsed into a Guid
            // from its text form.
            m_secID = new Guid(insList[0].INS_Section_FK.ToString());

            // Sections are read through GeneralPrintSettings.Project, unlike the other lookups
            // here, which go through CommonUserDatabase.
            EF.SECTION[] sList = GeneralPrintSettings.Project.SECTIONS("SCT_PK = '" + m_secID + "'");
            if (sList == null)
            {
                sList = new EF.SECTION[] { };
            }

            // The first matching section becomes m_section, converted the same way as the
            // inspection above.
            m_section = GeneralPrintSettings.CommonUserDatabase.Cast<SECTION, EF.SECTION>(sList[0]);

            //we prepare the list of sucessfully found sections and sectioninspections for the selected inspection
            var innerJoin = from pTable in pList
                            join sTable in sList
                              on pTable.PROJ_PK equals sTable.PROJECT_PK
                            join insTable in insList
                              on sTable.SCT_PK equals insTable.INS_Section_FK
                            where sTable.SCT_PK == m_secID
                            select new
                            {
                                PROJECT = pTable,
                                //section data
                                SECTION = sTable,
                                //section INSPECTIONS
                                INSPECTION = insTable
                            };

            // This is an inner join, so the header table gets one row per matching combination. A
            // row needs the project key to equal the section's PROJECT_PK and the section key to
            // equal the inspection's INS_Section_FK. With one project, one section and one
            // inspection that all match, there is exactly one row. If the section's PROJECT_PK
            // differs from ProjectID, the table has no rows. The relations at the end need this
            // table to expose an INS_PK column.
            m_tblSectionInspection =
            innerJoin.CopyEntityObjectToDataTable("INS", "PROJECT", "SECTION", "INSPECTION");

            //we fetch the observations for the selected inspection
            //============================================================================================
            m_secobsListJ = GeneralPrintSettings.CommonUserDatabase.SECOBSS("OBS_INS_FK = '" + m_inspID + "' ", "OBS_Timecode");
            // Observations are requested in OBS_Timecode order. This first query filters only on
            // the inspection key, so every observation of the inspection lands in this table.
            if (m_secobsListJ == null) m_secobsListJ = new EF.SECOBS[] { };
            m_tblObservationsJ = m_secobsListJ.CopyEntityObjectToDataTable("OBS", "OBS_Timecode");
            //add needed columns
            //we insert 4 additional columns to hold the mm values formated from the key
            DataColumn col = new DataColumn();
            // A new DataColumn is created for each of the four columns because a column object can
            // belong to only one table, and adding the same instance twice throws. The new columns
            // start as DBNull on every existing row.
            col.ColumnName = "OBS_KeyValue1";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsJ.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "OBS_KeyValue2";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsJ.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "OBS_FileName1";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsJ.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "OBS_FileName2";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsJ.Columns.Add(col);
            // Each observation gets two lookups. The OMM_Type 0 record fills the columns ending in
            // 1, and the OMM_Type 1 record fills those ending in 2. For 10 observation rows this
            // loop makes 20 SECOBSMMS queries.
            for (int i = 0; i < m_tblObservationsJ.Rows.Count; i++)
            {
                // OBS_PK must hold a parseable Guid for every observation row, or the Guid
                // constructor throws FormatException and aborts the whole report.
                Guid obsGuid = new Guid(m_tblObservationsJ.Rows[i]["OBS_PK"].ToString());
                EF.SECOBSMM[] mList = new EF.SECOBSMM[] { };

                mList = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_FK = '" + obsGuid + "' AND OMM_Type = 0", "");
                // Only the first record of each type is used, and further records are ignored.
                // When no record exists, the two columns stay DBNull. A found record with a null
                // key or file name stores an empty string instead, so the report sees these two
                // cases as different values.
                if (mList.Length > 0)
                {
                    m_tblObservationsJ.Rows[i]["OBS_KeyValue1"] = mList[0].OMM_Key == null ? "" : mList[0].OMM_Key;
                    m_tblObservationsJ.Rows[i]["OBS_FileName1"] = mList[0].OMM_FileName == null ? "" : mList[0].OMM_FileName;
                }
                mList = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_FK = '" + obsGuid + "' AND OMM_Type = 1", "");
                if (mList.Length > 0)
                {
                    m_tblObservationsJ.Rows[i]["OBS_KeyValue2"] = mList[0].OMM_Key == null ? "" : mList[0].OMM_Key;
                    m_tblObservationsJ.Rows[i]["OBS_FileName2"] = mList[0].OMM_FileName == null ? "" : mList[0].OMM_FileName;
                }
            }

            //fetch for notice observations
            m_secobsListM = GeneralPrintSettings.CommonUserDatabase.SECOBSS("OBS_INS_FK = '" + m_inspID + "' AND OBS_MainGroup = 'M'", "OBS_Timecode");
            if (m_secobsListM == null) m_secobsListM = new EF.SECOBS[] { };
            // This table is built like the first observation table but restricted to OBS_MainGroup
            // = 'M' in the query above. The four extra columns and the per-row lookups below
            // repeat unchanged.
            m_tblObservationsM = m_secobsListM.CopyEntityObjectToDataTable("OBS", "OBS_Timecode");
            //add needed columns
            //we insert 4 additional columns to hold the mm values formated from the key
            col = new DataColumn();
            col.ColumnName = "OBS_KeyValue1";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsM.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "OBS_KeyValue2";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsM.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "OBS_FileName1";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsM.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "OBS_FileName2";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsM.Columns.Add(col);
            for (int i = 0; i < m_tblObservationsM.Rows.Count; i++)
            {
                // An observation that appears in more than one of the four tables is looked up
                // again for each table it is in.
                Guid obsGuid = new Guid(m_tblObservationsM.Rows[i]["OBS_PK"].ToString());
                EF.SECOBSMM[] mList = new EF.SECOBSMM[] { };

                mList = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_FK = '" + obsGuid + "' AND OMM_Type = 0", "");
                if (mList.Length > 0)
                {
                    m_tblObservationsM.Rows[i]["OBS_KeyValue1"] = mList[0].OMM_Key == null ? "" : mList[0].OMM_Key;
                    m_tblObservationsM.Rows[i]["OBS_FileName1"] = mList[0].OMM_FileName == null ? "" : mList[0].OMM_FileName;
                }
                mList = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_FK = '" + obsGuid + "' AND OMM_Type = 1", "");
                if (mList.Length > 0)
                {
                    m_tblObservationsM.Rows[i]["OBS_KeyValue2"] = mList[0].OMM_Key == null ? "" : mList[0].OMM_Key;
                    m_tblObservationsM.Rows[i]["OBS_FileName2"] = mList[0].OMM_FileName == null ? "" : mList[0].OMM_FileName;
                }
            }

            m_secobsListL = GeneralPrintSettings.CommonUserDatabase.SECOBSS("OBS_INS_FK = '" + m_inspID + "' AND OBS_MainGroup = 'L'", "OBS_Timecode");
            if (m_secobsListL == null) m_secobsListL = new EF.SECOBS[] { };
            // This table is built the same way but restricted to OBS_MainGroup = 'L'. The relation
            // added at the end links it under the name SectionInspection_Criticals.
            m_tblObservationsL = m_secobsListL.CopyEntityObjectToDataTable("OBS", "OBS_Timecode");
            //add needed columns
            //we insert 4 additional columns to hold the mm values formated from the key
            col = new DataColumn();
            col.ColumnName = "OBS_KeyValue1";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsL.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "OBS_KeyValue2";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsL.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "OBS_FileName1";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsL.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "OBS_FileName2";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsL.Columns.Add(col);
            for (int i = 0; i < m_tblObservationsL.Rows.Count; i++)
            {
                Guid obsGuid = new Guid(m_tblObservationsL.Rows[i]["OBS_PK"].ToString());
                EF.SECOBSMM[] mList = new EF.SECOBSMM[] { };

                mList = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_FK = '" + obsGuid + "' AND OMM_Type = 0", "");
                if (mList.Length > 0)
                {
                    m_tblObservationsL.Rows[i]["OBS_KeyValue1"] = mList[0].OMM_Key == null ? "" : mList[0].OMM_Key;
                    m_tblObservationsL.Rows[i]["OBS_FileName1"] = mList[0].OMM_FileName == null ? "" : mList[0].OMM_FileName;
                }
                mList = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_FK = '" + obsGuid + "' AND OMM_Type = 1", "");
                if (mList.Length > 0)
                {
                    m_tblObservationsL.Rows[i]["OBS_KeyValue2"] = mList[0].OMM_Key == null ? "" : mList[0].OMM_Key;
                    m_tblObservationsL.Rows[i]["OBS_FileName2"] = mList[0].OMM_FileName == null ? "" : mList[0].OMM_FileName;
                }
            }

            //fetch for all observations
            m_secobsListALL = GeneralPrintSettings.CommonUserDatabase.SECOBSS("OBS_INS_FK = '" + m_inspID + "'", "OBS_Timecode");
            if (m_secobsListALL == null) m_secobsListALL = new EF.SECOBS[] { };
            // This query has the same filter and order as the first observation table, so both
            // tables hold the same rows. It is attached to the header table under its own
            // relation, SectionInspection_All.
            m_tblObservationsALL = m_secobsListALL.CopyEntityObjectToDataTable("OBS", "OBS_Timecode");
            //add needed columns
            //we insert 4 additional columns to hold the mm values formated from the key
            col = new DataColumn();
            col.ColumnName = "OBS_KeyValue1";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsALL.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "OBS_KeyValue2";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsALL.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "OBS_FileName1";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsALL.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "OBS_FileName2";
            col.DataType = System.Type.GetType("System.String");
            m_tblObservationsALL.Columns.Add(col);
            for (int i = 0; i < m_tblObservationsALL.Rows.Count; i++)
            {
                Guid obsGuid = new Guid(m_tblObservationsALL.Rows[i]["OBS_PK"].ToString());
                EF.SECOBSMM[] mList = new EF.SECOBSMM[] { };

                mList = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_FK = '" + obsGuid + "' AND OMM_Type = 0", "");
                if (mList.Length > 0)
                {
                    m_tblObservationsALL.Rows[i]["OBS_KeyValue1"] = mList[0].OMM_Key == null ? "" : mList[0].OMM_Key;
                    m_tblObservationsALL.Rows[i]["OBS_FileName1"] = mList[0].OMM_FileName == null ? "" : mList[0].OMM_FileName;
                }
                mList = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_FK = '" + obsGuid + "' AND OMM_Type = 1", "");
                if (mList.Length > 0)
                {
                    m_tblObservationsALL.Rows[i]["OBS_KeyValue2"] = mList[0].OMM_Key == null ? "" : mList[0].OMM_Key;
                    m_tblObservationsALL.Rows[i]["OBS_FileName2"] = mList[0].OMM_FileName == null ? "" : mList[0].OMM_FileName;
                }
            }

            //----------------------------------------------------------------------------- 
            //now we setup the prepared tables into a dataset
            //assign the table to the dataset

            m_dsSECINSP = new DataSet();
            // A DataTable can belong to only one DataSet, so these tables must not already sit in
            // another set. From here the report reaches all five tables through m_dsSECINSP.
            m_dsSECINSP.Tables.Add(m_tblSectionInspection);
            m_dsSECINSP.Tables.Add(m_tblObservationsJ);
            m_dsSECINSP.Tables.Add(m_tblObservationsM);
            m_dsSECINSP.Tables.Add(m_tblObservationsL);
            m_dsSECINSP.Tables.Add(m_tblObservationsALL);

            // Each relation links INS_PK in the header table to OBS_INS_FK in one observation
            // table. Passing false creates no constraints, so observation rows without a matching
            // header row, or duplicate INS_PK values, do not throw. If either column name is
            // absent from a copied table, Columns[...] returns null and the DataRelation
            // constructor throws.
            m_dsSECINSP.Relations.Add(new DataRelation("SectionInspection_Observations", m_tblSectionInspection.Columns["INS_PK"], m_tblObservationsJ.Columns["OBS_INS_FK"], false));
            m_dsSECINSP.Relations.Add(new DataRelation("SectionInspection_Notice", m_tblSectionInspection.Columns["INS_PK"], m_tblObservationsM.Columns["OBS_INS_FK"], false));
            m_dsSECINSP.Relations.Add(new DataRelation("SectionInspection_Criticals", m_tblSectionInspection.Columns["INS_PK"], m_tblObservationsL.Columns["OBS_INS_FK"], false));
            m_dsSECINSP.Relations.Add(new DataRelation("SectionInspection_All", m_tblSectionInspection.Columns["INS_PK"], m_tblObservationsALL.Columns["OBS_INS_FK"], false));

            // This runs last and stores its result, looked up by the inspection key and the
            // PROJ_Title column name, in the shared GeneralPrintSettings rather than in this
            // report's fields.
            GeneralPrintSettings.SectionTemplateColumns = GeneralPrintSettings.GetTemplatePerObjectType(m_inspID, "PROJ_Title");
        }

        #endregion Database
    }
}
