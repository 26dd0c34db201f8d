/*
 * Flow runs either FromNode to ToNode (1) or the reverse (2), and zero is unnamed.
 */
namespace TORLATIX.ValvaRia.MQData;

public enum FlowDirection
{
    FromNode_ToNode = 1,

    ToNode_FromNode = 2
}
