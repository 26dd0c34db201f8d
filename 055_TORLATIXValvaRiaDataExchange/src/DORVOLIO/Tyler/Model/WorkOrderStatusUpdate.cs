/*
 * PUT body for UpdateWorkOrderStatus; Status is a plain int, so a TylerEnums.WorkOrderStatus value
 * needs a cast.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class WorkOrderStatusUpdate
    {
        public string Username { get; set; }

        public int WorkOrderId { get; set; }

        public int Status { get; set; }

        public string Reason { get; set; }
    }
}
