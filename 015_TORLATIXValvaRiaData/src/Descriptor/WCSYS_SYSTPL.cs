/*
 * Defines named integer codes for the TPL_ members, numbered 1 through 45 in declaration order
 * with no gaps, plus Unknown at 0. Every member carries an explicit value, so moving lines around
 * leaves each code unchanged. Renumbering one member changes what any integer already cast to this
 * type resolves to.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_SYSTPL
    {
        /// <summary>
        /// Unknown is 0, so a field or array slot of this type that was never assigned reads as
        /// Unknown, not TPL_PK.
        /// </summary>
        Unknown=0,
        TPL_PK = 1,
        TPL_Catalog_REF = 2,
        TPL_BasedOn_REF = 3,
        TPL_Key = 4,
        TPL_Type = 5,
        TPL_Description = 6,
        TPL_Version = 7,
        TPL_Unit = 8,
        TPL_DefaultOSD = 9,
        TPL_IsSystem = 10,
        TPL_Editable = 11,
        TPL_Updatable = 12,
        TPL_InstallDate = 13,
        TPL_InstallUser = 14,
        TPL_UpdateDate = 15,
        TPL_UpdateUser = 16,
        TPL_ListNamePrefix = 17,
        TPL_VariantNamePrefix = 18,
        TPL_DefaultResourcePath = 19,
        TPL_DefaultSymbolPath = 20,
        TPL_DefaultSecSymbolField = 21,
        TPL_DefaultNodSymbolField = 22,
        TPL_DefaultLatSymbolField = 23,
        TPL_DefaultSecClassName = 24,
        TPL_DefaultSecClassField = 25,
        TPL_DefaultNodClassName = 26,
        TPL_DefaultNodClassField = 27,
        TPL_DefaultLatClassName = 28,
        TPL_DefaultLatClassField = 29,
        TPL_DefaultSecRehabName = 30,
        TPL_DefaultSecRehabField = 31,
        TPL_DefaultNodRehabName = 32,
        TPL_DefaultNodRehabField = 33,
        TPL_DefaultLatRehabName = 34,
        TPL_DefaultLatRehabField = 35,
        TPL_DefaultSecColorField = 36,
        TPL_DefaultNodColorField = 37,
        TPL_DefaultLatColorField = 38,
        TPL_ImportMap = 39,
        TPL_ExportMap = 40,
        TPL_ProjectDir_REF = 41,
        TPL_SortOrder = 42,
        TPL_SysData = 43,
        TPL_Deleted = 44,
        TPL_TimeStamp = 45
    }
}
