/*
 * Has only VX_PK at 1 and VX_TimeStamp at 2, besides Unknown at 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_VXTABLE
    {
        Unknown=0,
        VX_PK = 1,
        VX_TimeStamp = 2
    }
}
