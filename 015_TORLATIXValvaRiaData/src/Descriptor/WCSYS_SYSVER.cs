/*
 * Names integer codes 1 through 10 for the VER_ members; Unknown at 0 is what default yields.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_SYSVER
    {
        Unknown=0,
        VER_PK = 1,
        VER_Version = 2,
        VER_Date = 3,
        VER_Type = 4,
        VER_Creator = 5,
        VER_Update = 6,
        VER_Memo = 7,
        VER_Security = 8,
        VER_GUID = 9,
        VER_TimeStamp = 10
    }
}
