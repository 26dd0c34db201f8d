/*
 * Parsed reply to a posted comment, carrying the new comment's identifier.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class CommentResponse
    {
        public int CommentId { get; set; }

    }
}
