/*
 * Holds one defect's key, position, OpCode and S and O scores within a segment.
 */
namespace TORLATIX.ValvaRia.Scoring.RatingClasses
{
    internal class PointDefect
    {
        public System.Guid DefectKey;

        public decimal Position;

        public string OpCode;

        public decimal ScoreS;

        public decimal ScoreO;
    }
}
