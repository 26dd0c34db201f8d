/*
 * Maps Unknown to 0 and the TPL members to 1 through 44. V_TPL_Source takes 43, just before
 * TPL_TimeStamp at 44.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_USRTPL
    {
        Unknown = 0,
        TPL_PK = 1,
        TPL_Catalog_REF = 2,
        TPL_BasedOn_REF = 3,
        TPL_Key = 4,
        TPL_Type = 5,
        TPL_Description = 6,
        TPL_Version = 7,
        TPL_Unit = 8,
        TPL_DefaultOSD = 9,
        TPL_Editable = 10,
        TPL_Updatable = 11,
        TPL_InstallDate = 12,
        TPL_InstallUser = 13,
        TPL_UpdateDate = 14,
        TPL_UpdateUser = 15,
        TPL_ListNamePrefix = 16,
        TPL_VariantNamePrefix = 17,
        TPL_DefaultResourcePath = 18,
        TPL_DefaultSymbolPath = 19,
        /// <summary>
        /// Each Default group lists its Sec, Nod and Lat variants in that order. For example, the
        /// symbol fields take 20, 21 and 22.
        /// </summary>
        TPL_DefaultSecSymbolField = 20,
        TPL_DefaultNodSymbolField = 21,
        TPL_DefaultLatSymbolField = 22,
        TPL_DefaultSecClassName = 23,
        TPL_DefaultSecClassField = 24,
        TPL_DefaultNodClassName = 25,
        TPL_DefaultNodClassField = 26,
        TPL_DefaultLatClassName = 27,
        TPL_DefaultLatClassField = 28,
        /// <summary>
        /// Rehab name and field members alternate for each kind from 29 to 34. The color fields
        /// follow at 35 to 37.
        /// </summary>
        TPL_DefaultSecRehabName = 29,
        TPL_DefaultSecRehabField = 30,
        TPL_DefaultNodRehabName = 31,
        TPL_DefaultNodRehabField = 32,
        TPL_DefaultLatRehabName = 33,
        TPL_DefaultLatRehabField = 34,
        TPL_DefaultSecColorField = 35,
        TPL_DefaultNodColorField = 36,
        TPL_DefaultLatColorField = 37,
        TPL_ImportMap = 38,
        TPL_ExportMap = 39,
        TPL_SortOrder = 40,
        TPL_SysData = 41,
        TPL_Deleted = 42,
        V_TPL_Source = 43,
        TPL_TimeStamp = 44,
    }
}
