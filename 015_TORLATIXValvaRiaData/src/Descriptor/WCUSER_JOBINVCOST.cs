/*
 * Names integer codes 1 through 39 for the COST_ members in declaration order with no gaps, with
 * Unknown at 0. Numbered members come in runs of adjacent codes: COST_Text1 to COST_Text3 are 8 to
 * 10, COST_Quantity1 and COST_Quantity2 are 13 and 14, and COST_Price1 and COST_Price2 are 16 and
 * 17.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_JOBINVCOST
    {
        Unknown=0,
        COST_PK = 1,
        COST_JobInvPos_FK = 2,
        COST_Key = 3,
        COST_Type = 4,
        COST_Position = 5,
        COST_ProductGroup = 6,
        COST_ItemNo = 7,
        COST_Text1 = 8,
        COST_Text2 = 9,
        COST_Text3 = 10,
        COST_PurchasePrice = 11,
        COST_PurchaseDate = 12,
        COST_Quantity1 = 13,
        COST_Quantity2 = 14,
        COST_Unit = 15,
        COST_Price1 = 16,
        COST_Price2 = 17,
        COST_VATRate = 18,
        COST_Status = 19,
        COST_Discount = 20,
        COST_FixedPrice = 21,
        COST_WithEasyOfUse = 22,
        COST_CarriagePaid = 23,
        COST_RevenueAccount = 24,
        COST_RevenuePrice = 25,
        COST_RevenueMargin = 26,
        COST_GoverningPosition = 27,
        COST_Supplier_REF = 28,
        COST_SupplierReference = 29,
        COST_OnStock = 30,
        COST_LastUsed = 31,
        COST_OrderDate = 32,
        COST_Equipment_REF = 33,
        COST_Operator_REF = 34,
        COST_Memo = 35,
        COST_SortOrder = 36,
        COST_SysData = 37,
        COST_Deleted = 38,
        COST_TimeStamp = 39
    }
}
