/*
 * Loads the export data for one inspected object type into separate inspection, observation and
 * statistics tables. The constructor first picks the section or node table and key names from the
 * type's main table. It then copies each table with one row per primary key value and narrows the
 * observations by any active section or node filter. Next it runs the report-export plugins over
 * the observation table, and it loads statistics last.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Plugin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.ExcelConsts;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public class InspectedObject
    {
        /// <summary>
        /// Active filters are checked only while the constructor runs, so later filter changes do
        /// not reshape tables that are already loaded.
        /// </summary>
        private readonly IVxFilter filter = VxFilterProvider.VxFilter;

        #region Properties

        public string MainObjectTblName { get; private set; } = string.Empty;
        public string InspTblName { get; private set; } = string.Empty;
        public string ObsTblName { get; private set; } = string.Empty;
        public string ObsMediaTblName { get; private set; } = string.Empty;
        public string StatTblName { get; private set; } = string.Empty;

        public string MainObjectPk { get; private set; } = string.Empty;
        public string InspFk { get; private set; } = string.Empty;
        public string InspPk { get; private set; } = string.Empty;
        public string ObsPk { get; private set; } = string.Empty;
        public string ObsFk { get; private set; } = string.Empty;
        public string StatPk { get; private set; } = string.Empty;
        public string StatFk { get; private set; } = string.Empty;

        /// <summary>
        /// Holds the type's Type value as text and is set together with the table names.
        /// </summary>
        public string Art { get; private set; } = string.Empty;
        #endregion

        public InspectedObject(ObjectType type, FileName fn)
        {
            CreateInspectedObject(type, fn);
        }

        private void CreateInspectedObject(ObjectType type, FileName fn)
        {
            // For a main table other than SECTION or NODE, every name keeps its empty default.
            switch (type.MainTable)
            {
                case MainTables.SECTION:
                    InitializeForSection(type.Type.ToString());
                    break;
                case MainTables.NODE:
                    InitializeForNode(type.Type.ToString());
                    break;
                default:
                    break;
            }

            // The inspection table is read without a null check, so it must exist in the export
            // data set. Rows that repeat an INS_PK value collapse to one per key.
            var inspTableList = fn.ExportDataSet.Tables[InspTblName].AsEnumerable().DistinctBy(i => i[InspPk]).ToList();
            // CopyToDataTable throws on an empty sequence, so an empty result becomes a new
            // DataTable with no columns instead.
            InspectionsTable = inspTableList.Any() ? inspTableList.CopyToDataTable() : new DataTable();

            var obsTempList = new List<DataRow>();
            var obsTempTable = fn.ExportDataSet.Tables[ObsTblName];
            // A missing observation table is allowed and gives an empty observation table.
            if (obsTempTable is not null)
            {
                obsTempList = obsTempTable.AsEnumerable().DistinctBy(i => i[ObsPk]).ToList();
            }
            ObservationsTable = obsTempList.Any() ? obsTempList.CopyToDataTable() : new DataTable();

            //Without this, it would write all the observations to each of the inspections in XLS and GDGMES export in ValvaRia V 2023.7
            if (filter.IsSectionFilterActive)
            {
                // Section conditions are applied first. Node conditions then run on the already
                // narrowed table, so a row must pass both passes to stay.
                ApplyConditionsOnObservations(filter.SectionActiveFilter.Conditions);
            }
            //Without this, it would write all the observations to each of the inspections in XLS and GDGMES export in ValvaRia V 2023.7
            if (filter.IsNodeFilterActive)
            {
                ApplyConditionsOnObservations(filter.NodeActiveFilter.Conditions);
            }

            // Plugins run after filtering, so the observation table they get holds only the rows
            // that passed the active filters.
            PluginRunner.RunPlugins(new PluginContext
            (
                currentExecutionModel: new PluginModelReportGenerator
                {
                    CurrentDataTable = ObservationsTable,
                    Type = type.Name,
                    CurrentTemplateKey = WCProject.CurrentProject.CurrentTemplateSection.Name,
                    UserDatabase = WCProject.CurrentProject.UserDatabase
                },
                currentExecutionType: PluginExecutionType.REPORTEXPORT
            ));

            // Statistics are loaded last, with the same missing-table and empty-result handling as
            // the observations.
            var statTableList = new List<DataRow>();
            var statTempTable = fn.ExportDataSet.Tables[StatTblName];
            if (statTempTable is not null)
            {
                statTableList = statTempTable.AsEnumerable().DistinctBy(i => i[StatPk]).ToList();
            }
            StatisticsTable = statTableList.Any() ? statTableList.CopyToDataTable() : new DataTable();
        }

        /// <summary>
        /// Names for section exports. Only the table names and the inspection foreign key differ
        /// from the node setup.
        /// </summary>
        private void InitializeForSection(string art)
        {
            MainObjectTblName = "SECTION";
            InspTblName = "SECINSP";
            ObsTblName = "SECOBS";
            StatTblName = "SECSTAT";

            MainObjectPk = "OBJ_PK";
            InspFk = "INS_Section_FK";
            InspPk = "INS_PK";
            ObsPk = "OBS_PK";
            ObsFk = "OBS_Inspection_FK";
            StatPk = "STA_PK";
            StatFk = "STA_Inspection_FK";

            Art = art;
        }

        private void InitializeForNode(string art)
        {
            MainObjectTblName = "NODE";
            InspTblName = "NODINSP";
            ObsTblName = "NODOBS";
            StatTblName = "NODSTAT";

            MainObjectPk = "OBJ_PK";
            InspFk = "INS_Node_FK";
            InspPk = "INS_PK";
            ObsPk = "OBS_PK";
            ObsFk = "OBS_Inspection_FK";
            StatPk = "STA_PK";
            StatFk = "STA_Inspection_FK";

            Art = art;
        }

        /// <summary>
        /// Builds a DataTable.Select expression from the filter conditions on the observation
        /// table, e.g. Column "OBS_Code", Operator "=", Value "BAB", LogicOperator "AND" gives
        /// "OBS_Code = 'BAB'", with "AND" joining it to the next condition.
        /// </summary>
        private void ApplyConditionsOnObservations(List<VXFilterQueryCondition> conditions)
        {
            // cond collects the filter expression. pendingOp holds the logic operator of the
            // previous matching condition.
            string cond = string.Empty;
            string pendingOp = string.Empty;

            foreach (var cnd in conditions)
            {
                // Only conditions aimed at this object's observation table take part. Conditions
                // on any other table are ignored here.
                if (cnd.TableName != ObsTblName) continue;
                string templ = "{0} {1} {2} {3} ";

                // Text and date values are wrapped in single quotes. Other column types are
                // inserted bare, e.g. OBS_Quantity > 3.
                if (cnd.ColumnType == "TXT" || cnd.ColumnType == "DAT")
                {
                    templ = "{0} {1} '{2}' {3} ";
                }

                // Single quotes inside a value are doubled, which is the escape in DataTable
                // expressions, so it's becomes 'it''s'.
                string value = Convert.ToString(cnd.Value)?.Replace("'", "''");
                // Each condition's logic operator is placed before the next condition, so the
                // expression does not end with an operator.
                cond += pendingOp + string.Format(templ, cnd.Column, cnd.Operator, value, string.Empty);
                // Trace: with A (OBS_Code = BAB, AND) then B (OBS_Quantity > 3, OR), cond becomes
                // "OBS_Code = 'BAB'  AND OBS_Quantity > 3  ". B's OR is never used because no
                // condition follows it.
                pendingOp = cnd.LogicOperator + " ";
            }

            // Skipping empty tables also avoids evaluating column names against the column-less
            // table built when no observations were found. If no condition matched this table,
            // cond is empty and Select returns every row.
            if (ObservationsTable.Rows.Count > 0)
            {
                var filteredRows = ObservationsTable.Select(cond);
                // Clone keeps the columns but no rows, so a filter that matches nothing still
                // leaves a table with the expected schema.
                ObservationsTable = filteredRows.Any() ? filteredRows.CopyToDataTable() : ObservationsTable.Clone();
            }
        }

        /// <summary>
        /// These tables are copies made by CopyToDataTable, so changing them leaves the export data
        /// set's tables unchanged.
        /// </summary>
        public DataTable InspectionsTable { get; set; }
        public DataTable ObservationsTable { get; set; }
        public DataTable StatisticsTable { get; set; }
        public DataTable ObservationsMediaTable { get; set; }
    }
}
