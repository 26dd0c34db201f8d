/*
 * Holds one job as a wide record of plain properties covering planning defaults, scheduling,
 * billing figures and status texts, and it is the parent of twelve child collections. Child rows
 * such as GEOAREA, JOBGPX and JOBHIST point back to this JOB through their own key and navigation.
 * No property is derived from another; every amount, date and status is stored exactly as
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOB
    {
        /// <summary>
        /// All twelve collections start as empty HashSets, so code can add to them at once. A
        /// collection property added later needs its own line here, or it stays null until set.
        /// Entries are compared by reference, so one instance added twice is stored once.
        /// </summary>
        public JOB()
        {
            GEOAREA = new HashSet<GEOAREA>();
            JOBGPX = new HashSet<JOBGPX>();
            JOBHIST = new HashSet<JOBHIST>();
            JOBINVOICE = new HashSet<JOBINVOICE>();
            JOBOBJX = new HashSet<JOBOBJX>();
            JOBPOS = new HashSet<JOBPOS>();
            JOBPROX = new HashSet<JOBPROX>();
            JOBPX = new HashSet<JOBPX>();
            JOBREPORT = new HashSet<JOBREPORT>();
            JOBVAR = new HashSet<JOBVAR>();
            NODINSP = new HashSet<NODINSP>();
            SECINSP = new HashSet<SECINSP>();
        }

        /// <summary>
        /// JOB_PK is a non-nullable Guid, so it always has a value even when never assigned. The
        /// many _REF fields beside it are nullable keys with no navigation in this class.
        /// </summary>
        public Guid JOB_PK { get; set; }
        public Guid? JOB_TechAsst_REF { get; set; }
        public Guid? JOB_Job_REF { get; set; }
        public string JOB_Key { get; set; }
        public string JOB_Type { get; set; }
        public decimal? JOB_JobId { get; set; }
        public string JOB_Project { get; set; }
        /// <summary>
        /// The bool? fields such as JOB_IsDefault have three states, so readers must handle null
        /// apart from false.
        /// </summary>
        public bool? JOB_IsDefault { get; set; }
        public string JOB_Number { get; set; }
        public string JOB_Description { get; set; }
        public DateTime? JOB_Date { get; set; }
        public DateTime? JOB_EstimatedEndDate { get; set; }
        public string JOB_Version { get; set; }
        public string JOB_EnteredBy { get; set; }
        public string JOB_Responsible { get; set; }
        public string JOB_ProcessingState { get; set; }
        public string JOB_ProcessingMemo { get; set; }
        /// <summary>
        /// JOB_Location_REF and JOB_Point_REF are bare keys, and the class holds no object for
        /// them, so loading the rows they name takes a separate lookup by that Guid.
        /// </summary>
        public Guid? JOB_Location_REF { get; set; }
        public Guid? JOB_Point_REF { get; set; }
        public string JOB_Purpose { get; set; }
        public string JOB_ContractNumber { get; set; }
        public string JOB_SystemName { get; set; }
        public decimal? JOB_EstimInspLength { get; set; }
        public decimal? JOB_EstimHours { get; set; }
        public decimal? JOB_EstimWater { get; set; }
        public string JOB_DefInspName { get; set; }
        public string JOB_DefStandard { get; set; }
        public string JOB_DefGAEBStandard { get; set; }
        public string JOB_DefTestType { get; set; }
        /// <summary>
        /// The default catalog, template and variant keys come in three sets of three, for
        /// sections, nodes and laterals. Each member is nullable on its own, so a set may be only
        /// partly filled.
        /// </summary>
        public Guid? JOB_DefSectionCat_REF { get; set; }
        public Guid? JOB_DefSectionTpl_REF { get; set; }
        public Guid? JOB_DefSectionVar_REF { get; set; }
        public Guid? JOB_DefNodeCat_REF { get; set; }
        public Guid? JOB_DefNodeTpl_REF { get; set; }
        public Guid? JOB_DefNodeVar_REF { get; set; }
        public Guid? JOB_DefLateralCat_REF { get; set; }
        public Guid? JOB_DefLateralTpl_REF { get; set; }
        public Guid? JOB_DefLateralVar_REF { get; set; }
        public string JOB_DefRehabCatalog { get; set; }
        public Guid? JOB_DefRehabVariant_REF { get; set; }
        public string JOB_DefGridSystem { get; set; }
        public string JOB_DefMediaNaming { get; set; }
        public string JOB_DefUnit { get; set; }
        public int? JOB_NodeObsZeroPoint { get; set; }
        public int? JOB_NodeEntryZeroPoint { get; set; }
        public string JOB_RootPath { get; set; }
        public long? JOB_Condition { get; set; }
        public decimal? JOB_Budget { get; set; }
        public string JOB_Status { get; set; }
        public Guid? JOB_Zone_REF { get; set; }
        public Guid? JOB_Operator_REF { get; set; }
        public Guid? JOB_Equipment_REF { get; set; }
        public Guid? JOB_Camera_REF { get; set; }
        public string JOB_DisposalNo { get; set; }
        public string JOB_DisposalMemo { get; set; }
        public long? JOB_Invoice { get; set; }
        public int? JOB_SubscriptionPeriod { get; set; }
        public string JOB_Demand { get; set; }
        public DateTime? JOB_DemandDate { get; set; }
        public string JOB_Observer { get; set; }
        /// <summary>
        /// Dates and times are kept in separate DateTime? pairs, such as JOB_ExecutionDate with
        /// JOB_ExecutionTime and JOB_EndDate with JOB_EndTime. Reading one moment needs both
        /// fields, and either may be null on its own.
        /// </summary>
        public DateTime? JOB_ExecutionDate { get; set; }
        public DateTime? JOB_ExecutionTime { get; set; }
        public DateTime? JOB_EndDate { get; set; }
        public DateTime? JOB_EndTime { get; set; }
        public DateTime? JOB_LastExecution { get; set; }
        public DateTime? JOB_NextExecution { get; set; }
        public string JOB_YourSign { get; set; }
        public string JOB_YourReference { get; set; }
        public string JOB_YourMemo { get; set; }
        public Guid? JOB_ValidVariant_REF { get; set; }
        /// <summary>
        /// Gross, discount, VAT and net figures are independent nullable decimals. For example,
        /// setting JOB_Discount1Rate to 10 does not change JOB_Discount1Amount or JOB_NetAmount, so
        /// code that edits one must update the rest itself.
        /// </summary>
        public decimal? JOB_GrossAmount { get; set; }
        /// <summary>
        /// Three discounts repeat the same five fields, Text, Code, Ref, Rate and Amount, numbered
        /// 1 to 3.
        /// </summary>
        public string JOB_Discount1Text { get; set; }
        public string JOB_Discount1Code { get; set; }
        public decimal? JOB_Discount1Ref { get; set; }
        public decimal? JOB_Discount1Rate { get; set; }
        public decimal? JOB_Discount1Amount { get; set; }
        public string JOB_Discount2Text { get; set; }
        public string JOB_Discount2Code { get; set; }
        public decimal? JOB_Discount2Ref { get; set; }
        public decimal? JOB_Discount2Rate { get; set; }
        public decimal? JOB_Discount2Amount { get; set; }
        public string JOB_Discount3Text { get; set; }
        public string JOB_Discount3Code { get; set; }
        public decimal? JOB_Discount3Ref { get; set; }
        public decimal? JOB_Discount3Rate { get; set; }
        public decimal? JOB_Discount3Amount { get; set; }
        public int? JOB_VATIncluded { get; set; }
        public decimal? JOB_VATRate { get; set; }
        public decimal? JOB_VATAmount { get; set; }
        public decimal? JOB_NetAmount { get; set; }
        /// <summary>
        /// Each of the three payment terms stores Days as a string but Rate and Amount as decimals.
        /// The second term's rate is the property JOB_TermsOfPaymant2Rate, spelled as it stands.
        /// </summary>
        public string JOB_TermsOfPayment1Text { get; set; }
        public string JOB_TermsOfPayment1Days { get; set; }
        public decimal? JOB_TermsOfPayment1Rate { get; set; }
        public decimal? JOB_TermsOfPayment1Amount { get; set; }
        public string JOB_TermsOfPayment2Text { get; set; }
        public string JOB_TermsOfPayment2Days { get; set; }
        public decimal? JOB_TermsOfPaymant2Rate { get; set; }
        public decimal? JOB_TermsOfPayment2Amount { get; set; }
        public string JOB_TermsOfPayment3Text { get; set; }
        public string JOB_TermsOfPayment3Days { get; set; }
        public decimal? JOB_TermsOfPayment3Rate { get; set; }
        public decimal? JOB_TermsOfPayment3Amount { get; set; }
        public string JOB_IncomeAccount { get; set; }
        public string JOB_CostUnit { get; set; }
        public decimal? JOB_AmountPaid { get; set; }
        public DateTime? JOB_DatePaid { get; set; }
        public string JOB_LastInvoiceNumber { get; set; }
        public decimal? JOB_Warranty { get; set; }
        public string JOB_PlanData { get; set; }
        public string JOB_ProtectionArea { get; set; }
        public string JOB_GroundWater { get; set; }
        public string JOB_Memo { get; set; }
        /// <summary>
        /// JOB_MapSettings, JOB_AddressList and similar fields are strings that the class never
        /// parses, so any structure inside them is up to the code that writes them.
        /// </summary>
        public string JOB_MapSettings { get; set; }
        public string JOB_WorkGroup { get; set; }
        public string JOB_GAEBStatus { get; set; }
        public string JOB_MERGEStatus { get; set; }
        public string JOB_WORKStatus { get; set; }
        public string JOB_Priority { get; set; }
        public bool? JOB_IsPreOrPostJob { get; set; }
        public string JOB_AddressList { get; set; }
        public string JOB_Scope { get; set; }
        public string JOB_Services { get; set; }
        public bool? JOB_PreInspectionCompleted { get; set; }
        public string JOB_LastModifiedBy { get; set; }
        public string JOB_Division { get; set; }
        public string JOB_Crewclass { get; set; }
        public bool? JOB_PositiveContact { get; set; }
        public Guid? JOB_HostDir_REF { get; set; }
        public string JOB_Foreign_REF { get; set; }
        public int? JOB_SortOrder { get; set; }
        public decimal? JOB_SysData { get; set; }
        public DateTime? JOB_Deleted { get; set; }
        public DateTime? JOB_TimeStamp { get; set; }

        /// <summary>
        /// Each navigation collection is virtual, so a subclass built at run time can override it.
        /// Assigning a new collection replaces the constructor's empty set entirely.
        /// </summary>
        public virtual ICollection<GEOAREA> GEOAREA { get; set; }
        public virtual ICollection<JOBGPX> JOBGPX { get; set; }
        public virtual ICollection<JOBHIST> JOBHIST { get; set; }
        public virtual ICollection<JOBINVOICE> JOBINVOICE { get; set; }
        public virtual ICollection<JOBOBJX> JOBOBJX { get; set; }
        public virtual ICollection<JOBPOS> JOBPOS { get; set; }
        public virtual ICollection<JOBPROX> JOBPROX { get; set; }
        public virtual ICollection<JOBPX> JOBPX { get; set; }
        public virtual ICollection<JOBREPORT> JOBREPORT { get; set; }
        public virtual ICollection<JOBVAR> JOBVAR { get; set; }
        public virtual ICollection<NODINSP> NODINSP { get; set; }
        public virtual ICollection<SECINSP> SECINSP { get; set; }
    }
}
