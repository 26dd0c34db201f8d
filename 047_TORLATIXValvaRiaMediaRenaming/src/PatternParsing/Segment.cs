/*
 * Common abstract base of the constant, variable and InspectionDir segments returned by Parser.
 */
namespace TORLATIX.ValvaRia.MediaRenaming.PatternParsing
{
    public abstract class Segment
    {
        protected Segment()
        {
        }
    }
}
