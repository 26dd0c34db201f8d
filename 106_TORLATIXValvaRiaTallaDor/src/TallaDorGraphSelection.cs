/*
 * Enum with two values selecting between two kinds of current.
 */
namespace TORLATIX.ValvaRia.TallaDor
{
    public enum TallaDorGraphSelection
    {
        /// <summary>
        /// First member, so it equals zero and is the default value.
        /// </summary>
        FinalCorrectedDefectCurrent,
        TotalCurrent
    }
}
