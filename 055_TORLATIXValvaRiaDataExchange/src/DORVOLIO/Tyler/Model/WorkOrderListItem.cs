/*
 * Flat row that CreateWorkOrderListItem builds from a WorkOrderBase and its Asset;
 * RequestingDepartment is not set there and stays null.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class WorkOrderListItem
    {

        public int WorkOrderId { get; set; }

        public string Description { get; set; }

        public string Number { get; set; }

        public string Status { get; set; }

        public string RequestingDepartment { get; set; }

        public string Asset { get; set; }

        public string AssetType { get; set; }

        public string UserStatus { get; set; }

    }
}
