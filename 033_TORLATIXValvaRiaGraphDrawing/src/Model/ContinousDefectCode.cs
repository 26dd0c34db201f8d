/*
 * Marks rows that start or end a continuous defect; None is zero.
 */
namespace TORLATIX.ValvaRia.GraphDrawing.Model
{
    public enum ContinousDefectCode
    {
        None = 0,
        Start = 1,
        End = 2
    }
}
