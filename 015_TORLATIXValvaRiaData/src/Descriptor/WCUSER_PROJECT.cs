/*
 * Names 101 int constants, numbered 0 to 100 without gaps. Members 54 to 65, 66 to 76 and 77 to 89
 * form three blocks with shared name endings. The five V_ members at 96 to 100 come after
 * PRJ_TimeStamp = 95. Every value is written out, so a new member needs its own unused number. Any
 * code that holds these numbers as ints keeps its meaning only while they stay unchanged.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_PROJECT
    {
        
        Unknown = 0,
        
        PRJ_PK = 1,
        
        PRJ_Key = 2,
        
        PRJ_Type = 3,
        
        PRJ_ID = 4,
        
        PRJ_Number = 5,
        
        PRJ_OfficeId = 6,
        
        PRJ_Owner = 7,
        
        PRJ_Description = 8,
        
        PRJ_Date = 9,
        
        PRJ_Country = 10,
        
        PRJ_Language = 11,
        
        PRJ_Population = 12,
        
        PRJ_AreaType = 13,
        
        PRJ_GEP_Year = 14,
        
        PRJ_Point_REF = 15,
        
        PRJ_Location_REF = 16,
        
        PRJ_Usage = 17,
        
        PRJ_Status = 18,
        
        PRJ_Perimeter = 19,
        
        PRJ_ObjectNumber = 20,
        
        PRJ_ObjectDescription = 21,
        
        PRJ_ObjectID = 22,
        
        PRJ_ObjectDate = 23,
        
        PRJ_ObjectUser = 24,
        
        PRJ_AdminDuty = 25,
        
        PRJ_AdminExecute = 26,
        
        PRJ_AdminInspection = 27,
        
        PRJ_AdminManager = 28,
        
        PRJ_AdminNo = 29,
        
        PRJ_AdminOffice = 30,
        
        PRJ_AdminPermission = 31,
        
        PRJ_AdminResponsible = 32,
        
        PRJ_Competence = 33,
        
        PRJ_Reference = 34,
        
        PRJ_Remarks = 35,
        
        PRJ_Memo = 36,
        
        PRJ_Disclaimer = 37,
        
        PRJ_Version = 38,
        
        PRJ_SystemOrigin_REF = 39,
        
        PRJ_MetaOrigin_REF = 40,
        
        PRJ_DefTemplate_REF = 41,
        
        PRJ_Foreign_REF = 42,
        
        PRJ_Path = 43,
        
        PRJ_LogoFile = 44,
        
        PRJ_LogoImage = 45,
        
        PRJ_OverallScore = 46,
        
        PRJ_OverallGrade = 47,
        
        PRJ_CoordSys = 48,
        
        PRJ_Shape_WKT = 49,
        
        PRJ_SystemCoordinate = 50,
        
        PRJ_MediaSetName = 51,
        
        PRJ_Study = 52,
        
        PRJ_Summary = 53,
        
        /// <summary>
        /// PRJ_MetaWorkstation_ID opens the Meta block. Its other eleven members, at 55 to 65,
        /// repeat in the same order in the AltMeta block, which has no workstation member.
        /// </summary>
        PRJ_MetaWorkstation_ID = 54,
        
        PRJ_MetaDatabaseType = 55,
        
        PRJ_MetaAuthentication = 56,
        
        PRJ_MetaServerOrPath = 57,
        
        PRJ_MetaPort = 58,
        
        PRJ_MetaService = 59,
        
        PRJ_MetaDatabase = 60,
        
        PRJ_MetaDatabaseOption = 61,
        
        PRJ_MetaUser = 62,
        
        PRJ_MetaPassword = 63,
        
        PRJ_MetaEncrypted = 64,
        
        PRJ_MetaHostDir_REF = 65,
        
        /// <summary>
        /// Each AltMeta member is its Meta counterpart plus 11. PRJ_MetaPort = 58 gives
        /// PRJ_AltMetaPort = 69, and PRJ_MetaHostDir_REF = 65 gives PRJ_AltMetaHostDir_REF = 76.
        /// </summary>
        PRJ_AltMetaDatabaseType = 66,
        
        PRJ_AltMetaAuthentication = 67,
        
        PRJ_AltMetaServerOrPath = 68,
        
        PRJ_AltMetaPort = 69,
        
        PRJ_AltMetaService = 70,
        
        PRJ_AltMetaDatabase = 71,
        
        PRJ_AltMetaDatabaseOption = 72,
        
        PRJ_AltMetaUser = 73,
        
        PRJ_AltMetaPassword = 74,
        
        PRJ_AltMetaEncrypted = 75,
        
        PRJ_AltMetaHostDir_REF = 76,
        
        /// <summary>
        /// The Media block does not follow that offset. It has PRJ_MediaServiceType where Meta has
        /// DatabaseType, and it puts Service at 81 before Port at 82. It also adds Process,
        /// RootDirectory and Naming, so its members must be matched to Meta by name, not by
        /// arithmetic.
        /// </summary>
        PRJ_MediaWorkstation_ID = 77,
        
        PRJ_MediaServiceType = 78,
        
        PRJ_MediaAuthentication = 79,
        
        PRJ_MediaServerOrPath = 80,
        
        PRJ_MediaService = 81,
        
        PRJ_MediaPort = 82,
        
        PRJ_MediaProcess = 83,
        
        PRJ_MediaRootDirectory = 84,
        
        PRJ_MediaUser = 85,
        
        PRJ_MediaPassword = 86,
        
        PRJ_MediaEncrypted = 87,
        
        PRJ_MediaHostDir_REF = 88,
        
        PRJ_MediaNaming = 89,
        
        PRJ_WebLink = 90,
        
        PRJ_Control = 91,
        
        PRJ_SysData = 92,
        
        PRJ_SysControl = 93,
        
        PRJ_Deleted = 94,
        
        PRJ_TimeStamp = 95,
        
        /// <summary>
        /// The V_ members start right after PRJ_TimeStamp. The three DataSource members at 96 to 98
        /// follow the same order as the Meta, AltMeta and Media blocks.
        /// </summary>
        V_PRJ_MetaDataSource = 96,
        
        V_PRJ_AltMetaDataSource = 97,
        
        V_PRJ_MediaDataSource = 98,
        
        V_PRJ_FileName = 99,
        
        V_PRJ_Group = 100,
    }
}
