/*
 * Implicitly numbered enum: Unknown is 0 and LOC_TimeStamp is 20. The blank line before the
 * closing brace holds no member, and ending without a semicolon after the brace is valid C#, as is
 * the "};" used by sibling enums.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    //LOC-Tabelle - Standorte / Verzeichnis der Standorte
    public enum WCUSER_LOCATION
    {
        Unknown,
        LOC_PK,
        LOC_Key,
        LOC_Type,
        LOC_CountryKey,
        LOC_CountryName,
        LOC_DistrictKey,
        LOC_District,
        LOC_CommunityKey,
        LOC_Community,
        LOC_CityKey,
        LOC_CityName,
        LOC_StreetKey,
        LOC_StreetName,
        LOC_Division,
        LOC_Ownership,
        LOC_Memo,
        LOC_SortOrder,
        LOC_SysData,
        LOC_Deleted,
        LOC_TimeStamp

    }
}
