/*
 * Names integer codes 1 through 25 for the CFG_ members in declaration order, with Unknown at 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_VXCFG
    {
        Unknown=0,
        CFG_PK = 1,
        /// <summary>
        /// CFG_DbType and CFG_DbTypeInt are separate members with codes 2 and 3; the enum itself
        /// does not tie them together.
        /// </summary>
        CFG_DbType = 2,
        CFG_DbTypeInt = 3,
        CFG_Supported = 4,
        CFG_Framework = 5,
        CFG_Description = 6,
        CFG_AddDropStmnt = 7,
        CFG_AddGoStmnt = 8,
        CFG_AddTableCmnt = 9,
        CFG_AddFieldCmnt = 10,
        CFG_AddPKeyConstr = 11,
        CFG_AddFKeyConstr = 12,
        CFG_AddDefaults = 13,
        CFG_AllUpperCase = 14,
        CFG_EncloseIdentifier = 15,
        CFG_DbOwner = 16,
        CFG_DbCollateOrder = 17,
        CFG_FileGroup = 18,
        CFG_TextFileGroup = 19,
        CFG_PKeyClustered = 20,
        CFG_IndexClustered = 21,
        CFG_RecordIdType = 22,
        CFG_RecordIdIdentity = 23,
        CFG_KeySortOrder = 24,
        CFG_TimeStamp = 25
    }
}
