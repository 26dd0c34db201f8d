/*
 * Names codes 1 through 5 for the GOX_ members; Unknown is 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_GEOOBJX
    {
        Unknown=0,
        GOX_PK = 1,
        GOX_GeoObject_FK = 2,
        GOX_TableDir_REF = 3,
        GOX_Record_REF = 4,
        GOX_TimeStamp = 5
    }
}
