/*
 * A servicing department's user-defined work order status; GetUserDefineStatusID matches
 * UserDefinedStatusCode to return UserDefinedStatusId, and UpdateWorkOrderUserDefinedStatus sends
 * one by PUT.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class UserDefinedStatus
    {

        public int UserDefinedStatusId { get; set; }

        public int ServicingDepartmentId { get; set; }

        public string UserDefinedStatusCode { get; set; }

        public string UserDefinedStatusCodeDescription { get; set; }

        public string ServicingDepartmentCode { get; set; }

    }
}
