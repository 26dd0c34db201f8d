/*
 * Flow direction relative to a node; Unknown is the zero default.
 */
namespace TORLATIX.ValvaRia.GraphDrawing
{
    public enum FlowDirection
    {
        Unknown = 0,
        FromNode = 1,
        ToNode = 2
    }
}
