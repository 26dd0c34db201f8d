/*
 * Names integer codes 1 through 9 for the GEAA_ members, with Unknown at 0 as the default.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_GEOAREAASSET
    {
        Unknown=0,
        GEAA_PK = 1,
        GEAA_GeoArea_REF = 2,
        GEAA_Asset_REF = 3,
        GEAA_AssetType = 4,
        GEAA_ReasonNotCleared = 5,
        GEAA_SortOrder = 6,
        GEAA_SysData = 7,
        GEAA_Deleted = 8,
        GEAA_TimeStamp = 9
    }
}
