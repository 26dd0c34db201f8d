/*
 * Two modes with explicit integer values 0 and 1.
 */
namespace TORLATIX.ValvaRia.MQ;

public enum VxConnectionMode
{
    LoadAll = 0,
    VisibleSectionsAndConnected = 1
}
