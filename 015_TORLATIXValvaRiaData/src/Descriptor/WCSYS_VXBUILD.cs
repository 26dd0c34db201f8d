/*
 * Names codes 1 through 4 for the BLD_ members; Unknown is 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_VXBUILD
    {
        Unknown=0,
        BLD_PK = 1,
        BLD_Number = 2,
        BLD_Date = 3,
        BLD_TimeStamp = 4
    }
}
