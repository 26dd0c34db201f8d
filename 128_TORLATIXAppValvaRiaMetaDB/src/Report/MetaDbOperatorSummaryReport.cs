/*
 * Builds the operator summary report. The constructor loads the index rows and the column list
 * from the meta database, then creates the binding object with the chosen operator and date range.
 * PrepareDataSet wraps each index row as InspectionData and hands it to the binding, which filters
 * and groups it. SetDataBinding then exposes the binding to the reporting engine under the root
 * name MetaDbData.
 */
using combit.Reporting;
using combit.Reporting.DataProviders;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORLATIX.App.ValvaRia.MetaDB.Report
{
    public class MetaDbOperatorSummaryReport : BaseReport
    {
        //private
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.MetaDB.Report.MetaDbOperatorSummaryReport";

        private List<METAIDX> m_metaIdx;
        private readonly List<METACOL> m_metaCol;
        private readonly MetaDbWorkOrderReportBinding m_dataSet;

        public MetaDbOperatorSummaryReport(string reportFile, string operatorName, DateTime fromDateTime, DateTime toDateTime, MetaDatabase metaDb)
            : base(reportFile, null)
        {
            m_metaIdx = metaDb.METAIDXS(string.Empty, string.Empty, 0, 0).ToList();
            m_metaCol = metaDb.METACOLS(string.Empty, string.Empty, 0, 0).ToList();

            // The dialog passes NoOperatorItemKey for rows without an operator. It is swapped for
            // translated text here, and OperatorExists is set false, so the binding accepts
            // inspections whose operator name is blank.
            var operatorExists = operatorName != OperatorSummaryConsts.NoOperatorItemKey;
            operatorName = operatorExists
                ? operatorName
                : Translation.Txt(CLASS_NAME, "noOperatorNameTxt", "No operator");

            m_dataSet = new MetaDbWorkOrderReportBinding
            {
                OperatorExists = operatorExists,
                StartDate = fromDateTime,
                EndDate = toDateTime,
                OperatorName = operatorName
            };

            // SetDataBinding uses this value as both the provider's root table name and the
            // DataMember, so the two stay equal.
            m_LLDataBindingDataMember = "MetaDbData";
        }

        protected override void PrepareDataSet()
        {
            // Rows that fail the filter are dropped inside AddInspection, so every loaded index
            // row is offered.
            m_metaIdx.ForEach(i => m_dataSet.AddInspection(new InspectionData(i, m_metaCol)));
        }

        protected override void SetDataBinding()
        {
            var dataProvider = new ObjectDataProvider(m_dataSet) {RootTableName = m_LLDataBindingDataMember};
            m_LL.DataSource = dataProvider;
            m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return null;
        }

        protected override void AddJobVariables()
        {
            
        }

        protected override void AddVariablesReport_Project()
        {
            this.PropertiesAsVariables("Project", new ReportProject(), true);
        }

        protected override string GetStandardName()
        {
            return String.Empty;
        }

        protected override string GetPreviewFileStart()
        {
            return "PreviewMetaDb";
        }
    }


}
