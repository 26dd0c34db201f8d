/*
 * Work order processes report that creates an empty WorkOrderProcessesModel and binds it to the
 * reporting engine under the model's type name. It resolves the standard name and participants the
 * same way as the planned methods report.
 */
using System.Data;
using TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderReports;
using combit.Reporting.DataProviders;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class WorkOrderProcessesReport : BaseReport
    {
        private WorkOrderProcessesModel m_model;

        public WorkOrderProcessesReport(string reportFile, ReportObjectAndInspection objectAndInspection) : base(
            reportFile, objectAndInspection)
        {
            m_LLDataBindingDataMember = nameof(WorkOrderProcessesModel);
        }

        /// <summary>
        /// A new model is always created, so SetDataBinding does not receive null after this runs;
        /// the model carries no data.
        /// </summary>
        protected override void PrepareDataSet()
        {
            m_model = new WorkOrderProcessesModel();
        }

        protected override string GetPreviewFileStart()
        {
            return "WorkOrderProcesses";
        }

        protected override string GetStandardName()
        {
            return m_printSettings.GetStandardName(m_objectAndInspection.SectionInspectionTemplatePK,
                m_objectAndInspection.SectionInspectionCatalogPK);
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        /// <summary>
        /// Same binding as the planned methods report: the root table and the data member both use
        /// the model's type name.
        /// </summary>
        protected override void SetDataBinding()
        {
            var objectDataProvider = new ObjectDataProvider(m_model)
            {
                RootTableName = m_LLDataBindingDataMember
            };
            m_LL.DataSource = objectDataProvider;
            m_LL.AutoMasterMode = combit.Reporting.LlAutoMasterMode.AsFields;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }
    }
}
