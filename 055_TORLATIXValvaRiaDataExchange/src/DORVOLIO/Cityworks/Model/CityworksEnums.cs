/*
 * Groups the enums used by the Cityworks models as nested types, so they are written as
 * CityworksEnums.Name. Each member's number is its position, starting at 0. Reordering or
 * inserting members therefore changes stored or serialized numbers, and it changes the default of
 * any unset property.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CityworksEnums
    {
        /// <summary>
        /// Used by AttachmentExtendedBase.AttachmentType; an unset value reads as ATTACHMENT.
        /// </summary>
        public enum AttachmentFileType
        {
            ATTACHMENT,
            SIGNATURE,
            URL,
        }
        /// <summary>
        /// Used by ActivityFileLink.ActivityType; NONE is the 0 default.
        /// </summary>
        public enum AttachmentType
        {
            NONE,
            CONTRACT,
            REQUEST,
            WORKORDER,
            INSPECTION,
            PROJECT,
            TRANSACTION,
            TVINSPECTION,
            TVOBSERVATION
        }

        /// <summary>
        /// Used by CategoryCustField.CustFieldType, where an unset field reads as VARCHAR.
        /// </summary>
        public enum FieldDataType
        {
            VARCHAR,
            NUMERIC,
            DATE
        }

        public enum RepeatFromDate
        {
            ADATE,
            PROJSTARTDATE,
            ACTUALFINISHDATE
        }

        public enum RepeatIntervalUnit
        {
            D,
            W,
            M,
            Y
        }

        public enum RepeatType
        {
            NEVER,
            ONCE,
            EVERY
        }

        /// <summary>
        /// Used by InspCustField.InspType.
        /// </summary>
        public enum StandardInspTableName
        {
            SDYETEST,
            SMANHOLEINSP,
            SSMOKETEST,
            STVINSPECTION,
            WFIREHYDFLOWTEST,
            EQUIPCHANGEOUT,
            WVALVDEVINSP,
            WHYDDEVINSP,
            SSTINLETINSP
        }
        public enum TvObservationCause
        {
            S,
            I,
            R,
            O
        }

        public enum TvObservationMethod
        {
            STANDARD,
            CCTV
        }

        /// <summary>
        /// These names match the values noted beside CreateWorkOrder.ExpenseType, which is a plain
        /// string there.
        /// </summary>
        public enum WOExpenseType
        {
            MAINT,
            CIP
        }

        public enum WOOutputType
        {
            WorkOrder,
            Map,
            WorkOrderAndMap
        }

        /// <summary>
        /// These names match the values noted beside CreateWorkOrder.Stage, which is also a plain
        /// string.
        /// </summary>
        public enum WOStage
        {
            PROPOSED,
            ACTUAL
        }
    }
}
