/*
 * A Cityworks work order as a data object, linked through VxJob to a local JOB record that JSON
 * leaves out. It has two converters. ToCreateWorkorder builds a CreateWorkOrder for a new work
 * order. ToUpdateWorkorder builds an UpdateWorkOrder aimed at this WorkOrderId. Each converter
 * copies its own subset of fields and stamps the initiating app and the current time. Neither
 * converter changes this object.
 */
using System;
using TORLATIX.ValvaRia.Data.EF;
using Newtonsoft.Json;

using static TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model.CityworksEnums;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    /// <summary>
    /// Represents Cityworks work order DTO base.
    /// </summary>
    public class WorkOrderBase
    {
        public string AcctNum { get; set; }
        public string ActivityZone { get; set; }
        /// <summary>
        /// The actual finish date of the work order.
        /// </summary>
        public DateTime? ActualFinishDate { get; set; }
        /// <summary>
        /// The actual start date of the work order.
        /// </summary>
        public DateTime? ActualStartDate { get; set; }
        public string ApplyToEntity { get; set; }
        public string AssetGroup { get; set; }
        /// <summary>
        /// Cancel's false initializer matches the bool default, and ClosedBySid's null initializer
        /// matches the int? default. Both are explicit only.
        /// </summary>
        public bool Cancel { get; set; } = false;
        public string CancelledBy { get; set; }
        public int? CancelledBySid { get; set; }
        public string CancelReason { get; set; }
        public int? ClosedBySid { get; set; } = null;
        public string ContractorName { get; set; }
        public int? ContractorSid { get; set; }
        public string ContractWOId { get; set; }
        public bool? ContrBillable { get; set; }
        public bool? CreatedByCycle { get; set; }
        /// <summary>
        /// The cycle settings are non-nullable enums, so an unset value reads as each enum's zero
        /// member. Neither converter copies them.
        /// </summary>
        public RepeatFromDate CycleFrom { get; set; }
        public int? CycleIntervalNum { get; set; }
        public RepeatIntervalUnit CycleIntervalUnit { get; set; }
        public RepeatType CycleType { get; set; }
        public DateTime? Date1 { get; set; }
        public DateTime? Date2 { get; set; }
        public DateTime? Date3 { get; set; }
        public DateTime? Date4 { get; set; }
        public DateTime? Date5 { get; set; }
        public DateTime? DateCancelled { get; set; }
        public DateTime? DatePrinted { get; set; }
        public DateTime? DateSubmitTo { get; set; }
        public DateTime? DateSubmitToOpen { get; set; }
        public DateTime? DateToBePrinted { get; set; }
        public DateTime? DateWOClosed { get; set; }
        public string Description { get; set; }
        public string District { get; set; }
        public int? DomainId { get; set; }
        public decimal? Effort { get; set; }
        /// <summary>
        /// ExpenseType is sent on as ToString(). For example, an unset value whose zero has no
        /// named member becomes the text "0" in the created or updated work order.
        /// </summary>
        public WOExpenseType ExpenseType { get; set; }

        /// <summary>
        /// The request date For example, if the date On 1/1, and, to ensure that the work order is completed by 2/1, the Done By date is filled with the value 2/1, the From field is filled with the date 1/1.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public DateTime? InitiateDate { get; set; }
        public string InitiatedBy { get; set; }
        public string InitiatedByApp { get; set; }
        public int? InitiatedBySid { get; set; }
        /// <summary>
        /// IsClosed, IsReactive and LegalBillable are plain bools, so a missing value cannot be
        /// told apart from false.
        /// </summary>
        public bool IsClosed { get; set; }
        public bool IsReactive { get; set; }
        public bool LegalBillable { get; set; }
        public string Location { get; set; }
        public string LockedByDesktopUser { get; set; }
        public string MapPage { get; set; }
        public string MapTemplateName { get; set; }
        /// <summary>
        /// Num1 to Num5 are double? here, while UpdateWorkOrder uses decimal?. Neither converter
        /// copies them.
        /// </summary>
        public double? Num1 { get; set; }
        public double? Num2 { get; set; }
        public double? Num3 { get; set; }
        public double? Num4 { get; set; }
        public double? Num5 { get; set; }
        public int? NumDaysBefore { get; set; }
        public int? PrimaryContractId { get; set; }
        public string Priority { get; set; }
        public string ProjectName { get; set; }
        public int? ProjectSid { get; set; }
        /// <summary>
        /// The projected finish date for the work order.
        /// </summary>
        public DateTime? ProjFinishDate { get; set; }
        /// <summary>
        /// The projected start date For the work order .
        /// </summary>
        public DateTime? ProjStartDate { get; set; }
        public string RequestedBy { get; set; }
        public int? RequestedBySid { get; set; }
        public string Resolution { get; set; }
        /// <summary>
        /// The projected completion date For non-contract crews.
        /// </summary>
        public DateTime? ScheduleDate { get; set; }
        public string Shop { get; set; }
        public string SourceWOId { get; set; }

        /// <summary>
        /// The current stage of the work order.
        /// </summary>
        public WOStage Stage { get; set; }
        public string Status { get; set; }
        public string StreetName { get; set; }
        public string SubmitTo { get; set; }
        public string SubmitToOpenBy { get; set; }
        public int? SubmitToOpenBySid { get; set; }
        public int? SubmitToSid { get; set; }
        public string Supervisor { get; set; }
        public int? SupervisorSid { get; set; }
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
        public string TransToWOId { get; set; }
        public bool Unattached { get; set; } = false;
        public string UnitsAccompDesc { get; set; }
        public bool UnitsAccompDescLock { get; set; }
        public double? UnitsAccomplished { get; set; }
        public bool UpdateMap { get; set; }
        public string WOAddress { get; set; }
        public string WOCategory { get; set; }
        public string WOClosedBy { get; set; }
        public double? WOCost { get; set; }
        public int? WOCustFieldCatId { get; set; }
        public double? WOEquipCost { get; set; }
        public double? WOLaborCost { get; set; }
        public int? WOMapScale { get; set; }
        public double? WOMatCost { get; set; }
        /// <summary>
        /// WOOutput and the cost fields are not copied by either converter.
        /// </summary>
        public WOOutputType WOOutput { get; set; }
        public decimal? WOPermitCost { get; set; }
        public string WorkCompletedBy { get; set; }
        public int? WorkCompletedBySid { get; set; }
        public string WorkOrderId { get; set; }
        public string WOTemplateId { get; set; }
        public double? WOXCoordinate { get; set; }
        public double? WOYCoordinate { get; set; }

        /// <summary>
        /// JsonIgnore keeps the local JOB record out of Newtonsoft serialization. A work order read
        /// from JSON has VxJob null until code sets it.
        /// </summary>
        [JsonIgnore]
        public JOB VxJob { get; set; }

        /// <summary>
        /// Copies the fields needed to create a work order. ApplyToEntity goes into EntityType, and
        /// ProjectSid is carried over. WorkOrderId, the finish dates and the cycle settings are not
        /// copied. Each call builds a new CreateWorkOrder.
        /// </summary>
        internal CreateWorkOrder ToCreateWorkorder()
        {
            CreateWorkOrder wo = new CreateWorkOrder
            {
                EntityType = this.ApplyToEntity,
                District = this.District,
                ExpenseType = this.ExpenseType.ToString(),
                InitiateDate = DateTime.Now.Date,
                InitiatedByApp = "ValvaRia VX",
                Location = this.Location,
                MapPage = this.MapPage,
                Priority = Priority,
                ProjectedStartDate = this.ProjStartDate,
                ProjectSid = this.ProjectSid,
                Reactive = this.IsReactive,
                RequestedBySid = this.RequestedBySid,
                Stage = this.Stage.ToString(),
                Status = this.Status,
                StreetName = this.StreetName,
                WOTemplateId = this.WOTemplateId
            };

            return wo;
        }

        /// <summary>
        /// Copies the fields for an update to the existing work order named by WorkOrderId. Unlike
        /// ToCreateWorkorder, it adds ProjectedFinishDate and ActualFinishDate and drops
        /// ApplyToEntity and ProjectSid.
        /// </summary>
        internal UpdateWorkOrder ToUpdateWorkorder()
        {
            UpdateWorkOrder wo = new UpdateWorkOrder
            {
                WorkOrderId = this.WorkOrderId,
                District = this.District,
                ExpenseType = this.ExpenseType.ToString(),
                InitiateDate = DateTime.Now,
                InitiatedByApp = "ValvaRia VX",
                Location = this.Location,
                MapPage = this.MapPage,
                Priority = Priority,
                ProjectedStartDate = this.ProjStartDate,
                Reactive = this.IsReactive,
                RequestedBySid = this.RequestedBySid,
                Stage = this.Stage.ToString(),
                Status = this.Status,
                StreetName = this.StreetName,
                WOTemplateId = this.WOTemplateId,
                ProjectedFinishDate = this.ProjFinishDate,
                ActualFinishDate = this.ActualFinishDate
            };

            return wo;
        }
    }
}
