/*
 * Names codes 1 through 7 for this type's VX_ members, with Unknown at 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_VXVERSION
    {
        Unknown=0,
        VX_PK = 1,
        VX_Version = 2,
        VX_Date = 3,
        VX_Type = 4,
        VX_Creator = 5,
        VX_Memo = 6,
        VX_TimeStamp = 7
    }
}
