/*
 * Body that UpdateWorkOrderComment sends by PUT to change an existing comment, chosen by
 * CommentId, with null strings omitted.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class CommentUpdateRequest
    {
        public int CommentId { get; set; }

        public string Username { get; set; }

        public string Comment { get; set; }

        public string ExternalLastUpdatedBy { get; set; }
    }
}
