/*
 * Names codes 1 through 5 for the DT_ members; Unknown is 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_VXDT
    {
        Unknown=0,
        DT_PK = 1,
        DT_Config_FK = 2,
        DT_Origin = 3,
        DT_Target = 4,
        DT_TimeStamp = 5
    }
}
