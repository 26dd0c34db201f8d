/*
 * Holds a numeric application error code and its description text.
 */
namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model
{
    public class LucityError
    {
        public int ApplicationErrorCode { get; set; }
        public string Description { get; set; }
    }
}
