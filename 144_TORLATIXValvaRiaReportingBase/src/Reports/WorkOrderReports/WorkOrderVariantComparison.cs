/*
 * Builds a report model that compares cost totals across the non-deleted variants of the job
 * owning the current work order. PrepareDataSet finds those variants, loads their non-deleted
 * positions that have a single-method reference, and sums POS_Total1 per variant: first one row
 * for positions without an object reference, then one row per referenced section in sort order.
 * SetDataBinding binds whatever _model holds, so it relies on PrepareDataSet having filled it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using combit.Reporting.DataProviders;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderReports;

public class WorkOrderVariantComparison : BaseReport
{
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.ReportClass.WorkOrderReports.WorkOrderVariantComparison";
    
    /// <summary>
    /// Compared against JV_PK, so this identifies one job variant; the other variants of the same
    /// job are the ones compared.
    /// </summary>
    private Guid CurrentWorkOrderId { get; }
    private WorkOrderVariantComparisonModel? _model { get; set; }
    private Dictionary<Guid, string>? _jobVariants { get; set; }

    public WorkOrderVariantComparison(string reportFile, ReportObjectAndInspection objectAndInspection, Guid currentWorkOrderId) :
        base(reportFile, null)
    {
        this.CurrentWorkOrderId = currentWorkOrderId;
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

    protected override void SetDataBinding()
    {
        var d = new ObjectDataProvider(this._model)
        {
            RootTableName = this.m_LLDataBindingDataMember
        };
        this.m_LL.DataSource = d;
        this.m_LL.AutoMasterMode = combit.Reporting.LlAutoMasterMode.AsFields;
        this.m_LL.DataMember = this.m_LLDataBindingDataMember;
    }
    
    protected override void PrepareDataSet()
    {
        this._model = new WorkOrderVariantComparisonModel(GetProject());
        _jobVariants = GetAllAvailableJobsVariants();
        // Stays zero when the work order has no job, because GetAllAvailableJobsVariants then
        // returns an empty dictionary and no content rows are built.
        _model.VariantCount = _jobVariants?.Count ?? 0;
        _model.OverallSummary = TORLATIX.Core.Translation.Txt(CLASS_NAME, "variantComparisonReportOverallSummary", "Overall Summary");
        var variantsIds = _jobVariants.Select(f => f.Key).ToList();
        
        // Only positions of the collected variants are loaded, once; the per-variant and
        // per-section totals below filter this list in memory.
        var jobPos = m_printSettings.ProjectDatabase.ExecuteFunc(ctx => ctx.JOBPOS.Where(pos => pos.POS_JobVariant_FK.HasValue && pos.POS_Deleted == null && pos.POS_SingleMethod_REF != null && variantsIds.Contains(pos.POS_JobVariant_FK.Value))).ToList();
        // Distinct object references decide which sections get a row; a section is listed only if
        // at least one loaded position points at it.
        var objectIds = jobPos.Where(pos => pos.POS_Object_REF.HasValue).Select(pos => pos.POS_Object_REF).Distinct().ToList();
        
        var sections = m_printSettings.ProjectDatabase.ExecuteFunc(ctx => ctx.SECTION.Where(sec => objectIds.Contains(sec.OBJ_PK)).OrderBy(sec => sec.OBJ_SortOrder).Select(sec => new { sec.OBJ_PK, sec.OBJ_Key }));

        foreach (var variantId in variantsIds)
        {
            var variant = _jobVariants.First(x => x.Key.Equals(variantId)).Value;
            // Positions with no object reference are summed into the variant's leading row, which
            // has an empty OBJ_Key.
            var variantPos = jobPos.Where(pos => pos.POS_Object_REF == null && pos.POS_JobVariant_FK == variantId).ToList();
            var contentModel = new VariantComparisonContentModel
            {
                OBJ_Key = "",
                Variant = variant,
                Total = variantPos.Any() ? variantPos.Sum(pos => pos.POS_Total1.GetValueOrDefault()) : new decimal()
            };
            this._model.VariantComparisonContent.Add(contentModel);

            // Every variant gets a row for every section, including sections where it has no
            // positions, so each variant has the same number of rows in the same section order.
            foreach (var section in sections)
            {
                var sectionPos = jobPos.Where(pos => pos.POS_Object_REF == section.OBJ_PK && pos.POS_JobVariant_FK == variantId).ToList();
                contentModel = new VariantComparisonContentModel
                {
                    OBJ_Key = section.OBJ_Key,
                    Variant = variant,
                    Total = sectionPos.Any() ? sectionPos.Sum(pos => pos.POS_Total1.GetValueOrDefault()) : new decimal()
                };
                this._model.VariantComparisonContent.Add(contentModel);
            }
        }
    }

    private Dictionary<Guid, string> GetAllAvailableJobsVariants()
    {
        // Reads the job of the current variant; the result is null when the variant is missing or
        // has no job.
        var jobPk = this.m_printSettings.ProjectDatabase.ExecuteFunc(ctx => ctx.JOBVAR.Where(f => f.JV_PK == CurrentWorkOrderId)
            .Select(f => f.JV_Job_FK).FirstOrDefault());
        if (!jobPk.HasValue)
            return new Dictionary<Guid, string>();

        var variants = m_printSettings.ProjectDatabase.ExecuteFunc(ctx =>
        {
            // The current variant itself is included, keyed by JV_PK with JV_Key as the label
            // shown as Variant.
            return ctx.JOBVAR.Where(t => t.JV_Job_FK != null && t.JV_Job_FK.Value == jobPk && t.JV_Deleted == null)
                .ToDictionary(f => f.JV_PK, f => f.JV_Key);
        });
        return variants;
    }

    protected class WorkOrderVariantComparisonModel : WCEntityObjectBase
    {
        public WorkOrderVariantComparisonModel(TORLATIX.ValvaRia.Data.EF.PROJECT project)
        {
            this.CopyProperties(project);
            // Starts empty so PrepareDataSet can append rows variant by variant.
            this.VariantComparisonContent = new List<VariantComparisonContentModel>();
        }

        public string? PRJ_Key { get; set; }

        public string? PRJ_Path { get; set; }

        public DateTime? PRJ_Date { get; set; }
        
        public List<VariantComparisonContentModel> VariantComparisonContent { get; set; }
        
        public int VariantCount { get; set; }
        public string? OverallSummary { get; set; }
    }

    protected class VariantComparisonContentModel
    {
        public string? OBJ_Key { get; set; }
        public string? Variant { get; set; }
        public decimal Total { get; set; }
    }
}
