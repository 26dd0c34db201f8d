/*
 * Numbers BASECODE columns from 1 in declaration order; DataDescriptor finds it by the Schema_Name
 * pattern to map numbers such as 10 to BC_Code.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor {
	public enum WCCAT_BASECODE {
		Unknown = 0,
		BC_PK,
		BC_Class_FK,
		BC_Catalog_FK,
		BC_Ordinal,
		BC_Level,
		BC_TypeFlags,
		BC_Construction,
		BC_Item,
		BC_Remarks,
		BC_Code,
		BC_AltCode,
		BC_Follower,
		BC_ObsText,
		BC_ObsText2,
		BC_ChildCaption,
		BC_CloseCode,
		BC_CodeClass,
		BC_Translation_ID,
		BC_AutoPicture,
		BC_IsVirtual,
		BC_SortOrder,
		BC_SysData,
		BC_Deleted,
		BC_TimeStamp,
	}
}
