/*
 * Body that PostWorkOrderComment serializes to add a comment to a work order, with null members
 * left out of the JSON.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class CommentRequest
    {
        public int WorkOrderId { get; set; }

        public string Username { get; set; }

        public string Comment { get; set; }

        public string ExternalCreatedBy { get; set; }
    }
}
