/*
 * Byte-sized codes for the block kinds of a sequence, each value set explicitly, with gaps after
 * 6, 9 and 35.
 */
namespace TORLATIX.ValvaRia.DataExchange.Exchange.TvKandis.Entities
{
    /// <summary>
    /// The byte base keeps every code within 0 to 255.
    /// </summary>
    public enum SequenceBlock : byte
    {
        ProjectInformation = 0,
        SectionSurvey = 1,
        SectionObservation = 2,
        ManholeSurvey = 3,
        ManholeObservation = 4,
        SectionConnection = 5,
        ManholeConnection = 6,
        ProjectEndMark = 9,
        Comment = 35,
        BlockChange = 42
    }
}
