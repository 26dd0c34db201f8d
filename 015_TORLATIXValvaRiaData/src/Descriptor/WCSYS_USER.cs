/*
 * Names integer codes 1 through 17 for the USER_ members with no gaps, with Unknown at 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_USER
    {
        /// <summary>
        /// Unknown is 0, so default(WCSYS_USER) and any unassigned field of this type give Unknown.
        /// </summary>
        Unknown=0,
        USER_PK = 1,
        USER_UserGroup_FK = 2,
        USER_Key = 3,
        USER_FullName = 4,
        USER_Description = 5,
        USER_Password = 6,
        USER_Language = 7,
        USER_PictureFile = 8,
        USER_PictureImage = 9,
        USER_IsSystem = 10,
        USER_Disabled = 11,
        USER_WebAccess = 12,
        USER_Lang_REF = 13,
        USER_SortOrder = 14,
        USER_SysData = 15,
        USER_Deleted = 16,
        USER_TimeStamp = 17
    }
}
