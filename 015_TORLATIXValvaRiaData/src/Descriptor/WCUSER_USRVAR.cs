/*
 * Maps Unknown to 0 and the eight VAR members to 1 through 8.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_USRVAR
    {
        Unknown = 0,
        VAR_PK = 1,
        VAR_Template_REF = 2,
        VAR_Key = 3,
        VAR_Description = 4,
        VAR_SortOrder = 5,
        VAR_SysData = 6,
        VAR_Deleted = 7,
        VAR_TimeStamp = 8,
    }
}
