/*
 * Holds the marker strings, each ending in a semicolon, that distinguish a merger fault, warning
 * or finish message.
 */
namespace TORLATIX.ValvaRia.DataExchange.Base.BLL
{
    public class ValvaRiaMergerMessageCodes
    {
        public const string Faulted = "MERGER_FAULTED;";
        public const string Warning = "MERGER_WARNING;";
        public const string Finished = "MERGER_FINISHED;";
    }
}
