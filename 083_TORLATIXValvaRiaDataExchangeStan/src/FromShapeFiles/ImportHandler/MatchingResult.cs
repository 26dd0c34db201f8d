/*
 * Outcome of a match: whether it succeeded, and the unmatched values as text.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler
{
    internal class MatchingResult
    {
        public bool Matched { get; set; }
        public string NotMatchedValues { get; set; }
    }
}
