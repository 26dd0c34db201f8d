/*
 * The property bag for a Cityworks work order update. WorkOrderBase.ToUpdateWorkorder fills only
 * part of it: WorkOrderId, District, ExpenseType, InitiateDate, InitiatedByApp, Location, MapPage,
 * Priority, ProjectedStartDate, Reactive, RequestedBySid, Stage, Status, StreetName, WOTemplateId,
 * ProjectedFinishDate and ActualFinishDate. Every other property keeps its default unless some
 * other caller sets it. Fields that WorkOrderBase holds as enums, such as ExpenseType, Stage and
 * the cycle settings, are strings here.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class UpdateWorkOrder
    {
        public string Account { get; set; }
        public DateTime? ActualFinishDate { get; set; }
        public DateTime? ActualStartDate { get; set; }
        public string Address { get; set; }
        public string ApplyToEntity { get; set; }
        public string AssetGroup { get; set; }
        public int? CompletedBySid { get; set; }
        public int? ContractorSid { get; set; }
        public string ContractWOId { get; set; }
        public bool? ContrBillable { get; set; }
        /// <summary>
        /// The keys are ints and the values strings. The dictionary is null until assigned, and
        /// ToUpdateWorkorder never assigns it.
        /// </summary>
        public Dictionary<int, string> CustomFieldValues { get; set; }
        /// <summary>
        /// The cycle fields are strings and int? here, while WorkOrderBase keeps CycleFrom,
        /// CycleIntervalUnit and CycleType as enums. ToUpdateWorkorder copies none of the four.
        /// </summary>
        public string CycleFrom { get; set; }
        public int? CycleIntervalNum { get; set; }
        public string CycleIntervalUnit { get; set; }
        public string CycleType { get; set; }
        public DateTime? Date1 { get; set; }
        public DateTime? Date2 { get; set; }
        public DateTime? Date3 { get; set; }
        public DateTime? Date4 { get; set; }
        public DateTime? Date5 { get; set; }
        public DateTime? DatePrinted { get; set; }
        public DateTime? DateSubmitTo { get; set; }
        public DateTime? DateSubmitToOpen { get; set; }
        public DateTime? DateToBePrinted { get; set; }
        public string Description { get; set; }
        public string District { get; set; }
        public decimal? Effort { get; set; }
        /// <summary>
        /// ExpenseType receives WorkOrderBase.ExpenseType.ToString(), which is the enum member's
        /// name.
        /// </summary>
        public string ExpenseType { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? InitiateDate { get; set; }
        public string InitiatedByApp { get; set; }
        public int? InitiatedBySid { get; set; }
        private List<int> InspectionIds { get; set; }
        public string Instructions { get; set; }
        public bool? LegalBillable { get; set; }
        public string Location { get; set; }
        public string MapPage { get; set; }
        /// <summary>
        /// Num1 to Num5 are decimal? here but double? in WorkOrderBase. ToUpdateWorkorder does not
        /// copy them.
        /// </summary>
        public decimal? Num1 { get; set; }
        public decimal? Num2 { get; set; }
        public decimal? Num3 { get; set; }
        public decimal? Num4 { get; set; }
        public decimal? Num5 { get; set; }
        public int? PrimaryContractId { get; set; }
        public string Priority { get; set; }
        /// <summary>
        /// Project is an int? that ToUpdateWorkorder leaves null; it does not copy
        /// WorkOrderBase.ProjectSid into it.
        /// </summary>
        public int? Project { get; set; }
        public DateTime? ProjectedFinishDate { get; set; }
        public DateTime? ProjectedStartDate { get; set; }
        /// <summary>
        /// Reactive is filled from WorkOrderBase.IsReactive. That source is a plain bool, so a
        /// converted update always carries true or false here.
        /// </summary>
        public bool? Reactive { get; set; }
        public int? RequestedBySid { get; set; }
        private List<int> RequestIds { get; set; }
        public string Resolution { get; set; }
        public DateTime? ScheduleDate { get; set; }
        public string Shop { get; set; }
        public string SourceWOId { get; set; }
        /// <summary>
        /// Stage and Status are both strings; Stage receives the name of the WOStage enum member.
        /// </summary>
        public string Stage { get; set; }
        public string Status { get; set; }
        public string StreetName { get; set; }
        public int? SubmitToOpenBySid { get; set; }
        public int? SubmitToSid { get; set; }
        public int? SupervisorSid { get; set; }
        public bool? SuppressCycle { get; set; }
        public string Text1 { get; set; }
        public string Text10 { get; set; }
        public string Text11 { get; set; }
        public string Text12 { get; set; }
        public string Text13 { get; set; }
        public string Text14 { get; set; }
        public string Text15 { get; set; }
        public string Text16 { get; set; }
        public string Text17 { get; set; }
        public string Text18 { get; set; }
        public string Text19 { get; set; }
        public string Text2 { get; set; }
        public string Text20 { get; set; }
        public string Text3 { get; set; }
        public string Text4 { get; set; }
        public string Text5 { get; set; }
        public string Text6 { get; set; }
        public string Text7 { get; set; }
        public string Text8 { get; set; }
        public string Text9 { get; set; }
        public string TileNo { get; set; }
        /// <summary>
        /// UnitsAccompDescLock and UpdateMap are plain bools, not bool?, so an instance that never
        /// sets them carries false rather than null.
        /// </summary>
        public bool UnitsAccompDescLock { get; set; }
        public decimal? UnitsAccomplished { get; set; }
        public string UnitsAccomplishedDescription { get; set; }
        public bool UpdateMap { get; set; }
        public string WOCategory { get; set; }
        public int? WOCustFieldCatId { get; set; }
        /// <summary>
        /// WorkOrderId identifies the work order being updated. ToUpdateWorkorder copies it
        /// straight from the source work order.
        /// </summary>
        public string WorkOrderId { get; set; }
        public string WOTemplateId { get; set; }
    }
}
