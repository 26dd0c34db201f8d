/*
 * Names codes 1 through 6 for the DX_ members; Unknown at 0 is the default.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_DOCUX
    {
        Unknown=0,
        DX_PK = 1,
        DX_Docu_FK = 2,
        DX_TableDir_REF = 3,
        DX_Record_REF = 4,
        DX_Visibility = 5,
        DX_TimeStamp = 6
    }
}
