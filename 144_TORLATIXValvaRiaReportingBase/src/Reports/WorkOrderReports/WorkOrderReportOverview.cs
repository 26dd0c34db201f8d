/*
 * Builds the data behind a work-order overview report and hands it to the List & Label engine.
 * PrepareDataSet first replaces the section, node and project template columns in the print
 * settings with those named by the default job and project. It then builds the model from the
 * current work-order variant's positions and adds per-object totals. The field _model is the
 * shared state: PreparePositionsData creates it, CalculateTotalSum reads and updates it, and
 * SetDataBinding binds it, so that order must hold.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using combit.Reporting;
using combit.Reporting.DataProviders;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderReports
{
    public class WorkOrderReportOverview : BaseReport
    {
        #region fields
        
        /// <summary>
        /// Stays null until PreparePositionsData runs, so CalculateTotalSum and SetDataBinding rely
        /// on PrepareDataSet having run first.
        /// </summary>
        private WorkOrderOverviewModel _model;
        private Guid CurrentWorkOrderId { get; }
     
        #endregion fields

        #region constructors

        /// <summary>
        /// Инициализация печатной формы отчета.
        /// </summary>
        /// <param name="reportFile">имя и путь к файлу печатной формы</param>
        public WorkOrderReportOverview(string reportFile, ReportObjectAndInspection objectAndInspection, Guid currentWorkOrderId)
            : base(reportFile, null)
        {
            CurrentWorkOrderId = currentWorkOrderId;
            // The section and section inspection held here become the header data of the model
            // built in PreparePositionsData.
            m_objectAndInspection = objectAndInspection;
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Подготовка данных котентов
        /// </summary>
        protected override void PrepareDataSet()
        {
            var job = GetDefaultJob();
            if (job != null)
            {
                // Each template's columns are replaced only when the job names that template;
                // otherwise the columns already in m_printSettings stay.
                if (job.JOB_DefSectionTpl_REF.HasValue)
                {
                    m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(job.JOB_DefSectionTpl_REF.Value);
                }

                if (job.JOB_DefNodeTpl_REF.HasValue)
                {
                    m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL(job.JOB_DefNodeTpl_REF.Value);
                }
            }

            var project = GetProject();
            // Like the job templates, the project template columns are replaced only when the
            // project names a default template.
            if (project.PRJ_DefTemplate_REF.HasValue)
            {
                m_printSettings.ProjectTemplateColumns = m_printSettings.GetTemplateUSRCOL(project.PRJ_DefTemplate_REF.Value);
            }

            // PreparePositionsData must run first, because it creates _model, which
            // CalculateTotalSum iterates.
            PreparePositionsData(project);
            CalculateTotalSum();
        }

        private void CalculateTotalSum()
        {
            var overviewContentModels = _model.OverviewContentModels;
            var groupedByObjects = overviewContentModels.GroupBy(f => f.OBJ_Key);
            foreach (var item in groupedByObjects)
            {
                // Example: one object's rows with POS_Total1 of 10, null and 5 give 15, since Sum
                // over nullable decimals skips nulls. Rows whose OBJ_Key is null form one group of
                // their own.
                var total = item.Select(f => f.POS_Total1).DefaultIfEmpty(0).Sum() ?? 0;
                foreach (var overviewContentModel in item)
                {
                    // Every row of an object carries the same object total, so the report can show
                    // that sum beside any row.
                    overviewContentModel.Total = total;
                }
            }
        }

        private void PreparePositionsData(PROJECT project)
        {
            _model = new WorkOrderOverviewModel(m_objectAndInspection.m_section, m_objectAndInspection.m_sectionInspection, project);
            var positions = m_printSettings.ProjectDatabase.Entity.JOBPOS;

            // Only positions of this work-order variant that are not deleted and have a
            // single-method reference are used, in ascending distance.
            var currentWorkOrderVariants = positions.Where(t => t.POS_JobVariant_FK == CurrentWorkOrderId && t.POS_Deleted == null && t.POS_SingleMethod_REF != null).OrderBy(t => t.POS_Distance)
                .ToList();
            var referencesIds = currentWorkOrderVariants.Select(f => f.POS_Object_REF);
            var dataDictionary = WorkOrderHelper.GetWorkOrderByReferencedObjects(m_printSettings.ProjectDatabase, referencesIds);
            foreach (var model in currentWorkOrderVariants)
            {
                var contentModel = new OverviewContentModel();
                contentModel.CopyProperties(model);
                // Section fields and node keys are filled only when the referenced object is found
                // in the lookup; otherwise the row keeps just its position values.
                if (model.POS_Object_REF != null && dataDictionary.ContainsKey(model.POS_Object_REF.Value))
                {
                    var sectionAndNodes = dataDictionary[model.POS_Object_REF.Value];
                    contentModel.CopyProperties(sectionAndNodes.Section);
                    // The upper node becomes the "from" key and the lower node the "to" key; a
                    // missing node leaves the key null.
                    contentModel.NodeFromKey = sectionAndNodes.UpperNode?.OBJ_Key;
                    contentModel.NodeToKey = sectionAndNodes.LowerNode?.OBJ_Key;
                }

                _model.OverviewContentModels.Add(contentModel);
            }

            // OrderBy is a stable sort, so rows are grouped by object while keeping, within each
            // object, the distance order set above.
            _model.OverviewContentModels = _model.OverviewContentModels.OrderBy(f => f.OBJ_Key).ToList();
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }


        protected override string GetStandardName()
        {
            return m_printSettings.DefaultSecInspStandard;
        }

        protected override string GetPreviewFileStart()
        {
            return "PreviewOverviewWorkOrder";
        }


        /// <summary>
        /// Задание привязки ко входному источнику данных
        /// </summary>
        protected override void SetDataBinding()
        {
            // The provider exposes the model's properties and its OverviewContentModels list under
            // the configured root table name.
            var objectDataProvider = new ObjectDataProvider(_model)
            {
                RootTableName = m_LLDataBindingDataMember
            };
            m_LL.DataSource = objectDataProvider;
            // With AsVariables, the root model's fields, such as the project key and date, reach
            // the layout as variables rather than as a master table.
            m_LL.AutoMasterMode = LlAutoMasterMode.AsVariables;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }

        #endregion methods

        #region ClassModels

        /// <summary>
        /// Root record of the report: project and section data plus one content row per position.
        /// </summary>
        protected class WorkOrderOverviewModel : WCEntityObjectBase
        {
            public WorkOrderOverviewModel(SECTION section, SECINSP inspection, PROJECT project)
            {
                OverviewContentModels = new List<OverviewContentModel>();
                CopyProperties(section, inspection, project);
            }

            public string PRJ_Key { get; set; }
            public string PRJ_Path { get; set; }
            public DateTime? PRJ_Date { get; set; }


            public List<OverviewContentModel> OverviewContentModels { get; set; }
        }


        /// <summary>
        /// One report row per position, joined with its section's fields and end-node keys.
        /// </summary>
        protected class OverviewContentModel : WCEntityObjectBase
        {
            public decimal? POS_Distance { get; set; }
            public string POS_Position { get; set; }
            public string POS_ItemNo { get; set; }
            public string POS_Text1 { get; set; }
            public string POS_Text2 { get; set; }
            public decimal? POS_Quantity1 { get; set; }
            public decimal? POS_Quantity2 { get; set; }
            public string POS_Unit { get; set; }
            public decimal? POS_Length { get; set; }
            public decimal? POS_Price1 { get; set; }
            public decimal? POS_Total1 { get; set; }
            public decimal? POS_Total2 { get; set; }
            public string OBJ_Key { get; set; }
            public decimal? OBJ_Length { get; set; }
            public string OBJ_City { get; set; }
            public string OBJ_Street { get; set; }
            public string OBJ_Material { get; set; }
            public string OBJ_Profile { get; set; }
            public string NodeFromKey { get; set; }
            public string NodeToKey { get; set; }
            /// <summary>
            /// Not nullable, because CalculateTotalSum always writes a number here, 0 when no
            /// position of the object has a total.
            /// </summary>
            public decimal Total { get; set; }
        }
        #endregion
    }
}
