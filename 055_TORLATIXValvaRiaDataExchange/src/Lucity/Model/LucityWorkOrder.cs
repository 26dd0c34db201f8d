using System;
using System.Collections.Generic;

using System.Xml.Serialization;

using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model {
	public class LucityWorkOrder : LucityBaseObject {
        
        /// <summary>
        /// Assigned Assets of work order.
        /// </summary>
        public List<LucityWorkOrderAsset> Assets { get; set; }

        /// <summary>
        /// Lined inspections of work order.
        /// </summary>
        public List<LucityPACPInspection> PacpInspections { get; set; }

        //
        // Zusammenfassung:
        //     All accounts for this site:
        public string AccountNumber { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string AlternateZoneCode { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string AlternateZoneType { get; set; }
        //
        // Zusammenfassung:
        //     Apt/Suite/Chamber (or similar):Apt 143–
        public string ApartmentOrSuite { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string AreaCode { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string AreaType { get; set; }
        //
        // Zusammenfassung:
        //     This value will be defaulted in case the asset has been selected:0101 121
        public string AssetCommonID { get; set; }
        //
        // Zusammenfassung:
        //     This value will be defaulted in case the asset has been selected:
        public string AssetDescription1 { get; set; }
        //
        // Zusammenfassung:
        //     This value will be defaulted in case the asset has been selected:PIP00000000321–
        public string AssetDescription2 { get; set; }
        //
        // Zusammenfassung:
        //     This value should be the same as the inventory Id of the asset.:98444–
        public int? AssetInventoryID { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string AssignedByCode { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string AssignedByType { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string AssignedCrewCode { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string AssignedCrewType { get; set; }
        //
        // Zusammenfassung:
        //     Format:MediumDate
        public string AssignedDate { get; set; }
        //
        // Zusammenfassung:
        //     Format:MediumTime
        public string AssignedTime { get; set; }
        //
        // Zusammenfassung:
        //     This field should be truncated to 10 characters before setting its value.:93–
        public string AutoNumber { get; set; }
        //
        // Zusammenfassung:
        //     Customer Cell Number:
        public string BillToCellNumber { get; set; }
        //
        // Zusammenfassung:
        //     Name of contact for this customer.:
        public string BillToContactName { get; set; }
        //
        // Zusammenfassung:
        //     Customer's street address and PO Box.:
        public string BillToCustomerAddress { get; set; }
        //
        // Zusammenfassung:
        //     Customer's City or Town name.:
        public string BillToCustomerCity { get; set; }
        //
        // Zusammenfassung:
        //     ID number of customer.:
        public string BillToCustomerID { get; set; }
        //
        // Zusammenfassung:
        //     Customer's last name - used for sorting/ searching.:
        public string BillToCustomerLastName { get; set; }
        //
        // Zusammenfassung:
        //     Customer Name (combination of Customer Last Name and Customer First Name):
        public string BillToCustomerName { get; set; }
        //
        // Zusammenfassung:
        //     Customer Number:
        public string BillToCustomerNumber { get; set; }
        //
        // Zusammenfassung:
        //     Customer's phone number.:
        public string BillToCustomerPhone { get; set; }
        //
        // Zusammenfassung:
        //     Customer's state.:
        public string BillToCustomerState { get; set; }
        //
        // Zusammenfassung:
        //     Customer's zip code.:
        public string BillToCustomerZipCode { get; set; }
        //
        // Zusammenfassung:
        //     Unknown Field:
        public string BillToEmail { get; set; }
        //
        // Zusammenfassung:
        //     Customer Fax Number:
        public string BillToFaxNumber { get; set; }
        //
        // Zusammenfassung:
        //     Total amount to bill for this Work Order.:0
        public float? BillingAmount { get; set; }
        //
        // Zusammenfassung:
        //     Flag indicating whether or not the Work Order has been processed to Billing.:
        //     0
        public bool? BillingProcessed { get; set; }
        //
        // Zusammenfassung:
        //     Flag indicating whether or not this Work Order requires Billing.:0
        public bool? BillingRequired { get; set; }
        //
        // Zusammenfassung:
        //     Category the Work Order falls in.:1·
        public string CategoryCode { get; set; }
        //
        // Zusammenfassung:
        //     Category the Work Order falls in.:METERS·
        public string CategoryType { get; set; }
        //
        // Zusammenfassung:
        //     Defines the specific cause or reason for the initiation of a work order (for
        //     example, Tree Roots).–
        public string CauseCode { get; set; }
        //
        // Zusammenfassung:
        //     Defines the specific cause or reason for the initiation of a work order (for
        //     example, Tree Roots).–
        public string CauseType { get; set; }
        //
        // Zusammenfassung:
        //     This field does not actually contain a city. It may contain a rather vague location
        //     description. As an example it may say "MIDDLE PATH BETWEEN 10TH AND 11TH". If
        //     there is no location, there will be no value here.:–
        public string City { get; set; }
        //
        // Zusammenfassung:
        //     Work order classifications (for example Annual, 311, Damage, Hydrant Defect,
        //     Service Request, and Meter Defect) describe the general nature of the work order.·
        public string ClassificationCode { get; set; }
        //
        // Zusammenfassung:
        //     Work order classifications (for example Annual, 311, Damage, Hydrant Defect,
        //     Service Request, and Meter Defect) describe the general nature of the work order.·
        public string ClassificationType { get; set; }
        //
        // Zusammenfassung:
        //     The Contractor responsible for performing work on the Work Order (commonly used
        //     when an asset has been added to the Work Order).–
        public string ContractorCode { get; set; }
        //
        // Zusammenfassung:
        //     The dollar difference between Estimated Contractor Cost and Total Contractor
        //     Cost.:0
        public float? ContractorCostDifference { get; set; }
        //
        // Zusammenfassung:
        //     The Contractor responsible for performing work on the Work Order (commonly used
        //     when an asset has been added to the Work Order).–
        public string ContractorType { get; set; }
        //
        // Zusammenfassung:
        //     The name of the user who created the Work Order.:
        public string CreatedBy { get; set; }
        //
        // Zusammenfassung:
        //     Format:MediumDate
        public string CreationDateTime { get; set; }
        //
        // Zusammenfassung:
        //     The Date the Bill was Sent.–
        public string DateBillSent { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string DepartmentCode { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string DepartmentType { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string DivisionCode { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string DivisionType { get; set; }
        //
        // Zusammenfassung:
        //     Are there any documents associated with this Work Order.:0
        public bool? DocumentAvailable { get; set; }
        //
        // Zusammenfassung:
        //     ACCOUNT NUMBER USED FOR SENDING WORK ORDER INFORMATION TO THE EDEN FINANCIAL
        //     SYSTEM (0 indicates no transfers to Eden)–
        public int? EdenAccountNumber { get; set; }
        //
        // Zusammenfassung:
        //     PROJECT NUMBER USED FOR SENDING WORK ORDER INFORMATION TO THE EDEN FINANCIAL
        //     SYSTEM (0 indicates no transfers to Eden)–
        public int? EdenProjectNumber { get; set; }
        //
        // Zusammenfassung:
        //     Work Order end date.:4/11/2008
        public DateTime? EndDate { get; set; }
        //
        // Zusammenfassung:
        //     Work Order end time.:9:00 AM
        public DateTime? EndTime { get; set; }
        //
        // Zusammenfassung:
        //     The dollar difference between Estimated Equipment Cost and Total Equipment Cost.:
        //     0
        public float? EquipmentCostDifference { get; set; }
        //
        // Zusammenfassung:
        //     The Estimated Contractor Costs.:0
        public float? EstimatedContractorCost { get; set; }
        //
        // Zusammenfassung:
        //     The Estimated Equipment Costs.:0
        public float? EstimatedEquipmentCost { get; set; }
        //
        // Zusammenfassung:
        //     The Estimated Fluid Costs.:0
        public float? EstimatedFluidCost { get; set; }
        //
        // Zusammenfassung:
        //     The Estimated Labor Costs.:0
        public float? EstimatedLaborCost { get; set; }
        //
        // Zusammenfassung:
        //     The Estimated Labor Hours.:0
        public float? EstimatedLaborHours { get; set; }
        //
        // Zusammenfassung:
        //     The Estimated Material Costs.:0
        public float? EstimatedMaterialCost { get; set; }
        //
        // Zusammenfassung:
        //     The Miscellaneous Costs.:0
        public float? EstimatedMiscellaneousCost { get; set; }
        //
        // Zusammenfassung:
        //     The Estimated Total Costs.:0
        public float? EstimatedTotalCost { get; set; }
        //
        // Zusammenfassung:
        //     The dollar difference between Estimated Fluid Cost and Total Fluid Cost.:0
        public float? FluidCostDifference { get; set; }
        //
        // Zusammenfassung:
        //     Enter any comments that should be displayed to the dispatcher when this work
        //     order is initiated from a Request.–
        public string FromRequestComment { get; set; }
        //
        // Zusammenfassung:
        //     Work Order will be locked when the Mobile Package is generated.:0
        public bool? HardLockWorkOrder { get; set; }
        //
        // Zusammenfassung:
        //     The Hour Meter reading for Work Orders was done in Mobile Package Asset update
        //     screen (Shift+T), to fix WWLC-102.:2.4
        public float? Hourmeter { get; set; }
        //
        // Zusammenfassung:
        //     true when the workorder was imported to Finance.–
        public bool? ImportedtoFinance { get; set; }
        //
        // Zusammenfassung:
        //     owner of PM completing a work
        public string IncomingAccountNumber { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string InspectedByCode { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string InspectedByType { get; set; }
        //
        // Zusammenfassung:
        //     A ticket number assigned to the job that can serve as the invoice number in
        //     your billing system. Users can manually change the number when receiving the
        //     job. If this field is left blank it will be assigned a random arbitrary number
        //     by the system.:–
        public string InvoiceNumber { get; set; }
        //
        // Zusammenfassung:
        //     The dollar difference between Estimated Labor Cost and Total Labor Cost.:0
        public float? LaborCostDifference { get; set; }
        //
        // Zusammenfassung:
        //     The difference in hours between Estimated Labor Hours and Total Labor Hours.:0
        public float? LaborHourDifference { get; set; }
        //
        // Zusammenfassung:
        //     The last user to have modified the Work Order.:
        public string LastModifiedBy { get; set; }
        //
        // Zusammenfassung:
        //     Format:MediumDate
        public string LastModifiedDate { get; set; }
        //
        // Zusammenfassung:
        //     Format:MediumTime
        public string LastModifiedTime { get; set; }
        //
        // Zusammenfassung:
        //     Leadworker responsible for entering actual employee time spent on this work
        //     order.–
        public string LeadWorkerCode { get; set; }
        //
        // Zusammenfassung:
        //     Leadworker responsible for entering actual employee time spent on this work
        //     order.–
        public string LeadWorkerType { get; set; }
        //
        // Zusammenfassung:
        //     IFAS Billing Account ID Number.–
        public int? LinkToBannerAccount { get; set; }
        //
        // Zusammenfassung:
        //     Unique identifier for the Category the Work Order falls in.:1
        public int? LinkToCategory { get; set; }
        //
        // Zusammenfassung:
        //     ID of the lead worker linked to LeadWorker field–
        public int? LinkToEmployeeforLeadworker { get; set; }
        //
        // Zusammenfassung:
        //     ProjectEngTask Database ID Link–
        public int? LinkToProjectTask { get; set; }
        //
        // Zusammenfassung:
        //     Database ID of associated Work Planning Task:
        public int? LinkToWorkPlanningTask { get; set; }
        //
        // Zusammenfassung:
        //     ID of associated location of this work order–
        public int? LocationCode { get; set; }
        //
        // Zusammenfassung:
        //     ID of associated location of this work order–
        public string LocationType { get; set; }
        //
        // Zusammenfassung:
        //     The Maintenance Task assigned to the Work Order. This is used to associate employee
        //     time to the Maintenance Task instead of the Work Order.–
        public string MaintaskCode { get; set; }
        //
        // Zusammenfassung:
        //     The Maintenance Task assigned to the Work Order. This is used to associate employee
        //     time to the Maintenance Task instead of the Work Order.–
        public string MaintaskType { get; set; }
        //
        // Zusammenfassung:
        //     Maintenance Zone–
        public string MaintenanceZoneCode { get; set; }
        //
        // Zusammenfassung:
        //     Maintenance Zone–
        public string MaintenanceZoneType { get; set; }
        //
        // Zusammenfassung:
        //     This relates the WO back to a master WO number.:–
        public int? MasterWorkLink { get; set; }
        //
        // Zusammenfassung:
        //     The dollar difference between Estimated Material Cost and Total Material Cost.:
        //     0
        public float? MaterialCostDifference { get; set; }
        //
        // Zusammenfassung:
        //     The dollar difference between Estimated Misc. Cost and Total Misc. Cost.:0
        public float? MiscellaneousCostDifference { get; set; }
        //
        // Zusammenfassung:
        //     The Odometer reading on a vehicle.:0
        public float? Odometer { get; set; }
        //
        // Zusammenfassung:
        //     Wait for Send to check/Uncheck the heckbox. Previously it was working as unboundCheckboxw
        //     but after added caching code, we added the customized code to save the value
        //     in the UI form to fix WWLC-102.:false
        //
        //     3/27/19: The OtherMeter will be associated to a variety of things at the point
        //     of WWLC-96 and this is fixed with MobileWork. –
        public float? OtherMeter { get; set; }
        //
        // Zusammenfassung:
        //     This attribute is used to override the notification message sent to Leadworker
        //     when the Work Order is in Active Status.:0
        public bool? OverrideLeadworkerNotification { get; set; }
        //
        // Zusammenfassung:
        //     Override the notification message sent to Leadworker when the Work Order is
        //     in Overdue Status.:0
        public bool? OverrideOverdueNotification { get; set; }
        //
        // Zusammenfassung:
        //     This attribute is used to override the notification message sent to Leadworker
        //     when the Work Order is in Problem Status.:0
        public bool? OverrideProblemNotification { get; set; }
        //
        // Zusammenfassung:
        //     This attribute is used to override the notification message sent to Supervisor
        //     when the Work Order is in Active Status.:0
        public bool? OverrideSupervisorNotification { get; set; }
        //
        // Zusammenfassung:
        //     This attribute is used to override the notification message sent to Leadworker
        //     when the task is completed.:0
        public bool? OverrideTaskNotification { get; set; }
        //
        // Zusammenfassung:
        //     The owner for the component that this work order is dealing with:
        public int? OwnerCode { get; set; }
        //
        // Zusammenfassung:
        //     The owner for the component that this work order is dealing with:
        public string OwnerType { get; set; }
        //
        // Zusammenfassung:
        //     The PM Trigger that created this Work Order.·
        public int? PMTriggerCode { get; set; }
        //
        // Zusammenfassung:
        //     The PM Trigger that created this Work Order.·
        public string PMTriggerType { get; set; }
        //
        // Zusammenfassung:
        //     The Payment Method assigned to the Work Order.–
        public int? PaymentMethodCode { get; set; }
        //
        // Zusammenfassung:
        //     The Payment Method assigned to the Work Order.–
        public string PaymentMethodType { get; set; }
        //
        // Zusammenfassung:
        //     Indication of whether or not payment has been received for this Work Order.–
        public string PaymentReceived { get; set; }
        //
        // Zusammenfassung:
        //     The Priority of the Work Order.:2
        public int? PriorityCode { get; set; }
        //
        // Zusammenfassung:
        //     The Priority of the Work Order.:ROUTINE
        public string PriorityType { get; set; }
        //
        // Zusammenfassung:
        //     Designates a work order as computer generated, what failed to trigger the work
        //     order, and what should be checked/fixed (for example: Duplicate Top Entries).·
        public string ProblemCode { get; set; }
        //
        // Zusammenfassung:
        //     Designates a work order as computer generated, what failed to trigger the work
        //     order, and what should be checked/fixed (for example: Duplicate Top Entries).·
        public string ProblemType { get; set; }
        //
        // Zusammenfassung:
        //     The profit center the Work Order falls in.–
        public int? ProfitCenterCode { get; set; }
        //
        // Zusammenfassung:
        //     The profit center the Work Order falls in.–
        public string ProfitCenterType { get; set; }
        //
        // Zusammenfassung:
        //     The Project to assign to this record.:WW2011/2012:·
        public string Project { get; set; }
        //
        // Zusammenfassung:
        //     The identifier of the project that this work order is a part of.:123A
        public string ProjectID { get; set; }
        //
        // Zusammenfassung:
        //     The name of the project that this work order is a part of.:–
        public string ProjectName { get; set; }
        //
        // Zusammenfassung:
        //     Parent Project Number Account–
        public string ProjectNumberAccount { get; set; }
        //
        // Zusammenfassung:
        //     format:MediumDate
        public string ProjectedCompletionDate { get; set; }
        //
        // Zusammenfassung:
        //     If True, the user cannot modify Work Order Completion information from Lucity
        //     Mobile.:false
        public bool? ProjectedCompletionLock { get; set; }
        //
        // Zusammenfassung:
        //     format:ShortTime
        public string ProjectedCompletionTime { get; set; }
        //
        // Zusammenfassung:
        //     Flag indicating whether or not this work order's Problem, Comments, and Repair
        //     Type are publicly available.:0
        public bool? PublicallyAvailable { get; set; }
        //
        // Zusammenfassung:
        //     The Quantity of the Work Order.:0
        public float? Quantity { get; set; }
        //
        // Zusammenfassung:
        //     If True, the user cannot modify Work Order Quantity information from Lucity
        //     Mobile.:
        public bool? QuantityLock { get; set; }
        //
        // Zusammenfassung:
        //     Defines the specific reason for why the repair is performed, as well as different
        //     types of reasons for abandoning a repair.·
        public int? ReasonCode { get; set; }
        //
        // Zusammenfassung:
        //     Defines the specific reason for why the repair is performed, as well as different
        //     types of reasons for abandoning a repair.·
        public string ReasonType { get; set; }
        //
        // Zusammenfassung:
        //     Employee who received the request that generated this assignment.–
        public string ReceivedByCode { get; set; }
        //
        // Zusammenfassung:
        //     Employee who received the request that generated this assignment.–
        public string ReceivedByType { get; set; }
        //
        // Zusammenfassung:
        //     Defines the recommended type of repair to be made (i.e. Excavation, Jeep, Combo,
        //     Trenchless, etc.).·
        public int? RepairTypeCode { get; set; }
        //
        // Zusammenfassung:
        //     Defines the recommended type of repair to be made (i.e. Excavation, Jeep, Combo,
        //     Trenchless, etc.).·
        public string RepairTypeType { get; set; }
        //
        // Zusammenfassung:
        //     RowVersion is unknown type so set as string Date type converted to string as
        //     format=Standard.:gfzjU845400yjgxpOP2wqjwKUATjQfhde9zWIftD/SU1vVR5UHa6HnY+2M0=
        public string RowVersion { get; set; }
        //
        // Zusammenfassung:
        //     Work Order start date.:4/11/2008
        public DateTime? StartDate { get; set; }
        //
        // Zusammenfassung:
        //     Work Order start time.:8:00 AM
        public DateTime? StartTime { get; set; }
        //
        // Zusammenfassung:
        //     This is a blank field with no data provided.:–
        public string State { get; set; }
        //
        // Zusammenfassung:
        //     The Work Order Status. Status also determines whether or not the Work Order
        //     is Portable or in Mobile.·
        public int? StatusCode { get; set; }
        //
        // Zusammenfassung:
        //     The Date the Work Order's current Status was assigned –
        public DateTime? StatusDate { get; set; }
        //
        // Zusammenfassung:
        //     Time for Work Order Status Date.:7/3/2017 10:31:42 AM
        public DateTime? StatusTime { get; set; }
        //
        // Zusammenfassung:
        //     The Work Order Status. Status also determines whether or not the Work Order
        //     is Portable or in Mobile.·
        public string StatusType { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string SubAreaCode { get; set; }
        //
        // Zusammenfassung:
        //     (maximum of 3 levels)
        public string SubAreaType { get; set; }
        //
        // Zusammenfassung:
        //     (DISTRIBUTION - POTABLE) –
        public string SubDivisionCode { get; set; }
        //
        // Zusammenfassung:
        //     (DISTRIBUTION - POTABLE) –
        public string SubDivisionType { get; set; }
        //
        // Zusammenfassung:
        //     Text value – free text–
        public string Subcontractor { get; set; }
        //
        // Zusammenfassung:
        //     This field is the same as LeadWorker, used to display the lead worker on the
        //     icons without expanding the crew.–
        public string SupervisorCode { get; set; }
        //
        // Zusammenfassung:
        //     This field is the same as LeadWorker, used to display the lead worker on the
        //     icons without expanding the crew.–
        public string SupervisorType { get; set; }
        //
        // Zusammenfassung:
        //     TimestampForMobile is unknown type so set as string Date type converted to string
        //     as format=Standard.:QGAagCe2AAA=
        public string TimestampForMobile { get; set; }
        //
        // Zusammenfassung:
        //     Comment displayed to the user and available for the user to modify when closing
        //     the Work Order within Lucity Mobile.–
        public string ToCrewComment { get; set; }
        //
        // Zusammenfassung:
        //     Total contractor cost.:0
        public float? TotalContractorCost { get; set; }
        //
        // Zusammenfassung:
        //     sum of all the non-Finance related fee assigned to this work order.–
        public float? TotalCost { get; set; }
        //
        // Zusammenfassung:
        //     The Total Cost Difference (sum of equipment, fluid, labor, materials, and miscellaneous
        //     costs).:0
        public float? TotalCostDifference { get; set; }
        //
        // Zusammenfassung:
        //     Total equipment cost.:0
        public float? TotalEquipmentCost { get; set; }
        //
        // Zusammenfassung:
        //     Total fluid cost.:0
        public float? TotalFluidCost { get; set; }
        //
        // Zusammenfassung:
        //     Total labor cost.:0
        public float? TotalLaborCost { get; set; }
        //
        // Zusammenfassung:
        //     Total labor hours.:0
        public float? TotalLaborHours { get; set; }
        //
        // Zusammenfassung:
        //     Total material cost.:0
        public float? TotalMaterialCost { get; set; }
        //
        // Zusammenfassung:
        //     Total miscellaneous cost.:0
        public float? TotalMiscellaneousCost { get; set; }
        //
        // Zusammenfassung:
        //     The unit cost or hourly rate for this Work Order.:0
        public float? UnitCost { get; set; }
        //
        // Zusammenfassung:
        //     The Unit of Measure for the Quantity applied to this Work Order.·
        public string UnitofMeasureCode { get; set; }
        //
        // Zusammenfassung:
        //     The Unit of Measure for the Quantity applied to this Work Order.·
        public string UnitofMeasureType { get; set; }
        //
        // Zusammenfassung:
        //     Should this Work Order use Task actual costs instead.:0
        public bool? UseTaskActualCosts { get; set; }
        //
        // Zusammenfassung:
        //     Should this Work Order use Task estimated costs instead.:0
        public bool? UseTaskEstimatedCosts { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 10:
        public string User10 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Date 100 (Date portion)
        public string User100Date { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Date 100 (Time portion)
        public string User100Time { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Date 101 (Date portion)
        public string User101Date { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Date 101 (Time portion)
        public string User101Time { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 102:
        public bool? User102 { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 103:
        public bool? User103 { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 104:
        public bool? User104 { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 105:
        public bool? User105 { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 106:
        public bool? User106 { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 107:
        public bool? User107 { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 108:
        public bool? User108 { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 109:
        public bool? User109 { get; set; }
        //
        // Zusammenfassung:
        //     User defined field 11:
        public string User11 { get; set; }
        //
        // Zusammenfassung:
        //     User defined field 110:
        public bool? User110 { get; set; }
        //
        // Zusammenfassung:
        //     User defined field 111:
        public bool? User111 { get; set; }
        //
        // Zusammenfassung:
        //     User defined value 12:0
        public float? User12 { get; set; }
        //
        // Zusammenfassung:
        //     User defined value 13:0
        public float? User13 { get; set; }
        //
        // Zusammenfassung:
        //     User defined field 14:
        public string User14 { get; set; }
        //
        // Zusammenfassung:
        //     User defined field 15:
        public string User15 { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 16
        public int? User16Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 16
        public string User16Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 17
        public int? User17Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 17
        public string User17Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 18
        public int? User18Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 18
        public string User18Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 19
        public int? User19Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 19
        public string User19Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup #1:
        public int? User1Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup #1:
        public string User1Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined 20 lookup:
        public string User20Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined 20 lookup:
        public string User20Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined 21 lookup:
        public string User21Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined 21 lookup:
        public string User21Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined field 22:
        public string User22 { get; set; }
        //
        // Zusammenfassung:
        //     User defined value 23:0
        public float? User23 { get; set; }
        //
        // Zusammenfassung:
        //     User defined value 24:0
        public float? User24 { get; set; }
        //
        // Zusammenfassung:
        //     User defined field 25(Date Portion)
        public string User25Date { get; set; }
        //
        // Zusammenfassung:
        //     User defined field 25 (Time Portion)
        public string User25Time { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 26:
        public bool? User26 { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 27:
        public bool? User27 { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 28:
        public bool? User28 { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 29:
        public bool? User29 { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup #2:–
        public int? User2Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup #2:–
        public string User2Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 30:
        public bool? User30 { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup #3:—
        public int? User3Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup #3:—
        public string User3Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined value 4:0
        public float? User4 { get; set; }
        //
        // Zusammenfassung:
        //     User defined field 5:
        public string User5 { get; set; }
        //
        // Zusammenfassung:
        //     User defined text 50:
        public string User50Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined text 50:
        public string User50Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined text 51:
        public string User51Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined text 51:
        public string User51Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 52
        public int? User52Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 52
        public string User52Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 53:
        public int? User53Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 53:
        public string User53Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 54:
        public int? User54Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 54:
        public string User54Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 55:
        public int? User55Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 55:
        public string User55Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 56:
        public int? User56Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 56:
        public string User56Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 57:
        public int? User57Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 57:
        public string User57Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 58:
        public int? User58Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 58:
        public string User58Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 59:
        public int? User59Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined lookup 59:
        public string User59Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 6:
        public bool? User6 { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 60:
        public int? User60Code { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 60:
        public string User60Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 61
        public int? User61Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 61
        public string User61Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 62:
        public string User62Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 62:
        public string User62Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 63:
        public string User63Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 63:
        public string User63Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 64:
        public string User64Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 64:
        public string User64Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 65:
        public string User65Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 65:
        public string User65Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 66:
        public string User66Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 66:
        public string User66Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 67:
        public string User67Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 67:
        public string User67Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 68:
        public string User68Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 68:
        public string User68Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 69:
        public string User69Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 69:
        public string User69Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 7:
        public bool? User7 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 70:
        public string User70Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 70:
        public string User70Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 70:
        public string User71Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup 70:
        public string User71Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 72:
        public string User72 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 73:
        public string User73 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 74:
        public string User74 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 75:
        public string User75 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 76:
        public string User76 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 77:
        public string User77 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 78:
        public string User78 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Value 79:
        public string User79 { get; set; }
        //
        // Zusammenfassung:
        //     User defined yes/no 8:
        public bool? User8 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Field 80
        public string User80 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Field 81
        public string User81 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Value 82
        public float? User82 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Value 83
        public float? User83 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Value 84
        public float? User84 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Value 85
        public float? User85 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Value 86
        public float? User86 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Value 87
        public float? User87 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Value 88
        public float? User88 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Value 89
        public float? User89 { get; set; }
        //
        // Zusammenfassung:
        //     User defined field 9:
        public string User9 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Value 90
        public float? User90 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Value 91
        public float? User91 { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 92 (Date Portion)
        public string User92Date { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 92 (Time Portion)
        public string User92Time { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 93(Date Portion)
        public string User93Date { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 93(Time Portion)
        public string User93Time { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 94(Date Portion)
        public string User94Date { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 94(Time Portion)
        public string User94Time { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 95(Date Portion)
        public string User95Date { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 95(Time Portion)
        public string User95Time { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 95(Date Portion)
        public string User96Date { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 95(Time Portion)
        public string User96Time { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 97 (Date Portion)
        public string User97Date { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 97 (Time Portion)
        public string User97Time { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 98 (Date Portion)
        public string User98Date { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 98 (Time Portion)
        public string User98Time { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 99 (Date Portion)
        public string User99Date { get; set; }
        //
        // Zusammenfassung:
        //     User Defined field 99 (Time Portion)
        public string User99Time { get; set; }
        //
        // Zusammenfassung:
        //     The Building Number portion of WorkOrderNumber.–
        public string WorkOrderBuilding { get; set; }
        //
        // Zusammenfassung:
        //     Numeric Portion of WorkOrderBuilding.–
        public int? WorkOrderBuildingNumericPart { get; set; }
        //
        // Zusammenfassung:
        //     String Portion of WorkOrderBuilding.–
        public string WorkOrderBuildingStringPart { get; set; }
        //
        // Zusammenfassung:
        //     The date on which the Work Order was created.:4/11/2008
        public DateTime? WorkOrderCreationDate { get; set; }
        //
        // Zusammenfassung:
        //     The time at which the Work Order was created.:8:56 AM
        public DateTime? WorkOrderCreationTime { get; set; }
        //
        // Zusammenfassung:
        //     The name of the employee that created the Work Order.:
        public string WorkOrderCreator { get; set; }
        //
        // Zusammenfassung:
        //     The actual duration in the days of the Work Order.:0
        public float? WorkOrderDurationActual { get; set; }
        //
        // Zusammenfassung:
        //     The Duration Difference in days (Actual - Estimated).:0
        public float? WorkOrderDurationDifference { get; set; }
        //
        // Zusammenfassung:
        //     The Estimated duration in days of the Work Order.:0
        public float? WorkOrderDurationEstimate { get; set; }
        //
        // Zusammenfassung:
        //     The total work hours to complete the Work Order.:–
        public float? WorkOrderHours { get; set; }
        //
        // Zusammenfassung:
        //     Also known as Service Request Number, a unique number automatically generated
        //     by Lucity.:7/3/2017 10:29:51 AM:
        public string WorkOrderNumber { get; set; }
        //
        // Zusammenfassung:
        //     Street and Street Portion of the Work Order's location.:
        public string WorkOrderStreet { get; set; }
        //
        // Zusammenfassung:
        //     Street and Street Portion of the Work Order's 2nd location.:
        public string WorkOrderStreet2 { get; set; }
        //
        // Zusammenfassung:
        //     WorkOrderStreet2Direction provides detailed information about the specific taabs
        //     within the Street 2 tab..:
        public string WorkOrderStreet2Direction { get; set; }
        //
        // Zusammenfassung:
        //     WorkOrderStreet2Name provides detailed information about the specific tabs within
        //     the Street 2 tab.:
        public string WorkOrderStreet2Name { get; set; }
        //
        // Zusammenfassung:
        //     WorkOrderStreet2PrefixType provides detailed information about the specific
        //     tabs within the Street 2 tab.:
        public string WorkOrderStreet2PrefixType { get; set; }
        //
        // Zusammenfassung:
        //     WorkOrderStreet2Suffix provides detailed information about the specific tabs
        //     within the Street 2 tab.:
        public string WorkOrderStreet2Suffix { get; set; }
        //
        // Zusammenfassung:
        //     WorkOrderStreet2Type provides detailed information about the specific tabs within
        //     the Street 2 tab.:
        public string WorkOrderStreet2Type { get; set; }
        //
        // Zusammenfassung:
        //     WorkOrderStreetDirection provides detailed information about the specific tabs
        //     within the Address tab.:
        public string WorkOrderStreetDirection { get; set; }
        //
        // Zusammenfassung:
        //     WorkOrderStreetName provides detailed information about the specific tabs within
        //     the Address tab.:
        public string WorkOrderStreetName { get; set; }
        //
        // Zusammenfassung:
        //     WorkOrderStreetPrefixType provides detailed information about the specific tabs
        //     within the Address tab.:
        public string WorkOrderStreetPrefixType { get; set; }
        //
        // Zusammenfassung:
        //     WorkOrderStreetSuffix provides detailed information about the specific tabs
        //     within the Address tab.:
        public string WorkOrderStreetSuffix { get; set; }
        //
        // Zusammenfassung:
        //     WorkOrderStreetType provides detailed information about the specific tabs within
        //     the Address tab.:
        public string WorkOrderStreetType { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #4–
        public int? WorkOrderUser31Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #4–
        public string WorkOrderUser31Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #5–
        public int? WorkOrderUser32Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #5–
        public string WorkOrderUser32Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #6–
        public int? WorkOrderUser33Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #6–
        public string WorkOrderUser33Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #7–
        public string WorkOrderUser34Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #7–
        public string WorkOrderUser34Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #8–
        public string WorkOrderUser35Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #8–
        public string WorkOrderUser35Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #9–
        public string WorkOrderUser36Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #9–
        public string WorkOrderUser36Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #10–
        public string WorkOrderUser37Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #10–
        public string WorkOrderUser37Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #11–
        public string WorkOrderUser38Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #11–
        public string WorkOrderUser38Type { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #12–
        public string WorkOrderUser39Code { get; set; }
        //
        // Zusammenfassung:
        //     User Defined Lookup #12–
        public string WorkOrderUser39Type { get; set; }
        //
        // Zusammenfassung:
        //     User defined text field 13–
        public string WorkOrderUser40 { get; set; }
        //
        // Zusammenfassung:
        //     User defined text field 14–
        public string WorkOrderUser41 { get; set; }
        //
        // Zusammenfassung:
        //     User defined dollar field 15:
        public float? WorkOrderUser42 { get; set; }
        //
        // Zusammenfassung:
        //     User defined dollar field 16:
        public float? WorkOrderUser43 { get; set; }
        //
        // Zusammenfassung:
        //     Sludge Hauled–
        public float? WorkOrderUser44 { get; set; }
        //
        // Zusammenfassung:
        //     User defined dollar field 18:
        public float? WorkOrderUser45 { get; set; }
        //
        // Zusammenfassung:
        //     Gallons of sludge–
        public float? WorkOrderUser46 { get; set; }
        //
        // Zusammenfassung:
        //     User defined19 field:
        public string WorkOrderUser47 { get; set; }
        //
        // Zusammenfassung:
        //     User defined20 field:
        public string WorkOrderUser48 { get; set; }
        //
        // Zusammenfassung:
        //     This field doesn not contain any data.:–
        public string ZipCode { get; set; }
    }
}
