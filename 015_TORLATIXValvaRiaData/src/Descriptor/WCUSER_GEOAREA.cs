/*
 * Names integer codes 1 through 28 for the GEA_ members with no gaps, with Unknown at 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_GEOAREA
    {
        Unknown=0,
        GEA_PK = 1,
        GEA_Job_REF = 2,
        GEA_ParcelID = 3,
        GEA_Number = 4,
        GEA_StreetName = 5,
        GEA_Address = 6,
        GEA_City = 7,
        GEA_ZipCode = 8,
        GEA_MainLineStatus = 9,
        GEA_LateralStatus = 10,
        GEA_StormDrains = 11,
        GEA_RearEasement = 12,
        GEA_CornerEasement = 13,
        GEA_Shape_WKT = 14,
        /// <summary>
        /// GEA_ApprovedStatus (15) and GEA_DCS_ApprovalStatus (22) are separate codes. So are the
        /// two ReviewedBy and ReviewedDate pairs, at 16 and 17 and at 23 and 24.
        /// </summary>
        GEA_ApprovedStatus = 15,
        GEA_ReviewedBy = 16,
        GEA_ReviewedDate = 17,
        GEA_DispatchComments = 18,
        GEA_DCSComments = 19,
        GEA_VendorComments = 20,
        GEA_InspectionRequired = 21,
        GEA_DCS_ApprovalStatus = 22,
        GEA_DCS_ReviewedBy = 23,
        GEA_DCS_ReviewedDate = 24,
        GEA_SortOrder = 25,
        GEA_SysData = 26,
        GEA_Deleted = 27,
        GEA_TimeStamp = 28
    }
}
