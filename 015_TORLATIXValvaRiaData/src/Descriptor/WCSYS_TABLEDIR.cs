/*
 * Names integer codes 1 through 11 for the TDIR_ members without gaps; an unassigned value reads
 * as Unknown, 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_TABLEDIR
    {
        Unknown=0,
        TDIR_PK = 1,
        TDIR_Key = 2,
        TDIR_Ordinal_REF = 3,
        TDIR_Schema = 4,
        TDIR_OriginalPrefix = 5,
        TDIR_TargetPrefix = 6,
        TDIR_Description = 7,
        TDIR_DAT_Flags = 8,
        TDIR_ClassName = 9,
        TDIR_CreationOrder = 10,
        TDIR_TimeStamp = 11
    }
}
