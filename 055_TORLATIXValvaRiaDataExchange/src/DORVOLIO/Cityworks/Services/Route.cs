/*
 * Holds the relative Cityworks service paths as constants, grouped into work order, TV inspection,
 * attachment and entity routes. Being internal, they can be used only inside this assembly. No
 * path has a leading slash, which matches the form the token provider uses when it appends its
 * Authenticate path after a '/'.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services
{
    // Cityworks route constants
    internal class Route
    {
        /// <summary>
        /// Work order entity routes search entities or fetch them by ids.
        /// </summary>
        public const string WorkOrderEntitySearch = "Services/AMS/WorkOrderEntity/Search";
        public const string WorkOrderEntityByIds = "Services/AMS/WorkOrderEntity/ByIds";

        /// <summary>
        /// Casing differs between these paths ('WorkOrder', 'Workorder', and a lowercase 'update'),
        /// and changing the case changes any URL built from them.
        /// </summary>
        public const string WorkOrderEntities = "Services/AMS/Workorder/Entities";
        public const string WorkOrderById = "Services/AMS/WorkOrder/ById";
        public const string WorkOrderByIds = "Services/AMS/Workorder/ByIds";
        public const string WorkOrderCreate = "Services/AMS/Workorder/Create";
        public const string WorkOrderUpdate = "Services/AMS/Workorder/update";
        public const string WorkOrderSearch = "Services/AMS/WorkOrder/Search";
        public const string WorkOrderTemplateNames = "Services/AMS/WorkOrderTemplate/TemplateNames";
        public const string EntityTypes = "Services/AMS/Entity/EntityTypes";

        /// <summary>
        /// TV inspection routes cover lookup by id or by work order, create and update, and adding
        /// or updating observations.
        /// </summary>
        public const string TvInspectionById = "Services/AMS/TvInspection/ById";
        public const string TvInspectionByWorkOrder = "Services/AMS/TvInspection/ByWorkOrder";
        public const string TvInspectionCreate = "Services/AMS/TvInspection/Create";
        public const string TvInspectionUpdate = "Services/AMS/TvInspection/Update";
        public const string TvInspectionAddObservation = "Services/AMS/TvInspection/AddObservation";
        public const string TvInspectionUpdateObservation = "Services/AMS/TvInspection/UpdateObservation";

        /// <summary>
        /// The attachment routes all share the Services/AMS/Attachments prefix.
        /// </summary>
        public const string AddActivityFileLink = "Services/AMS/Attachments/AddActivityFileLink";

        /// <summary>
        /// These routes list, delete and add attachments for TV inspections and TV observations.
        /// </summary>
        public const string TvInspectionAttachments = "Services/AMS/Attachments/TvInspectionAttachments";
        public const string DeleteTvInspectionAttachments = "Services/AMS/Attachments/DeleteTvInspectionAttachments";
        public const string TvObservationAttachments = "Services/AMS/Attachments/TvObservationAttachments";
        public const string AddTvInspectionAttachment = "Services/AMS/Attachments/AddTvInspectionAttachment";
        public const string AddTvObservationAttachment = "Services/AMS/Attachments/AddTvObservationAttachment";
        /// <summary>
        /// Despite its name and its place among the attachment routes, this points at the Entity
        /// service's EntityUidField path.
        /// </summary>
        public const string CityworksGISForeignKeyField = "Services/AMS/Entity/EntityUidField";
    }
}
