/*
 * Read-only view of a rated defect: record values by string id, overall score and grade with their
 * counts, the same four figures again for the H, S and O suffixes, and the defect's ScoreClass.
 */
namespace TORLATIX.ValvaRia.Scoring.Interfaces
{

    public interface IDefectRecord
    {
        #region ** Attibutes

        object this [string id] { get; }
        decimal Score { get; }
        decimal Grade { get; }
        decimal ScoreCount { get; }
        decimal GradeCount { get; }
        decimal ScoreH { get; }
        decimal GradeH { get; }
        decimal ScoreCountH { get; }
        decimal GradeCountH { get; }
        decimal ScoreS { get; }
        decimal GradeS { get; }
        decimal ScoreCountS { get; }
        decimal GradeCountS { get; }
        decimal ScoreO { get; }
        decimal GradeO { get; }
        decimal ScoreCountO { get; }
        decimal GradeCountO { get; }
        ScoreClassType ScoreClass { get; }
        #endregion
    }
}
