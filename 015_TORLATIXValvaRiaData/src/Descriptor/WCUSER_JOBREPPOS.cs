/*
 * Enum of 64 members numbered implicitly by position, with no explicit values, flags or gaps.
 * Adding a member anywhere but the end renumbers every member that follows it.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    //RPOS-Tabelle - Berichtsposition (schlanker Auftrag - hier könnnen die Pos. auch direkt im 
    //ETV-Tool erfasst werden und an ValvaRia zur Bearbeitung übergeben werden - direkt / es gibt hier 
    //auch T_POSSTAT, T_POSEXT, T_POSMEDIA / T_MEDIAMETA)
    public enum WCUSER_JOBREPPOS
    {
        /// <summary>
        /// Unknown takes 0, so a default-initialized value of this enum lands here rather than on
        /// POS_PK, which is 1.
        /// </summary>
        Unknown,
        POS_PK,
        POS_JobReport_FK,
        POS_RepPos_REF,
        POS_Type,
        POS_Level,
        POS_ProductGroup,
        POS_RehabGroup,
        POS_MethodGroup_REF,
        POS_SingleMethod_REF,
        POS_CostPos_REF,
        POS_WorkProc,
        POS_Number,
        POS_Position,
        POS_SubPosition,
        POS_ItemNo,
        POS_Text1,
        POS_Text2,
        POS_Text3,
        POS_Quantity1,
        POS_Quantity2,
        POS_Unit,
        POS_Price1,
        POS_Price2,
        POS_Discount1,
        POS_Discount2,
        POS_VATRate,
        POS_Total1,
        POS_Total2,
        POS_Priority,
        POS_WithEasyToUse,
        POS_Silo,
        POS_CarriagePaid,
        POS_Offers,
        POS_WaterConsumption,
        POS_ElectricConsumption,
        POS_Recipient,
        POS_DeliveryNote,
        POS_CargoShip,
        POS_Distance,
        POS_ClockPos1,
        POS_ClockPos2,
        POS_Color,
        /// <summary>
        /// POS_JobPos_REF is 43. Members with _REF or _FK suffixes are plain enum values like the
        /// rest, and the enum itself holds no link.
        /// </summary>
        POS_JobPos_REF,
        POS_ObjectType,
        POS_Object_REF,
        POS_Zone_REF,
        POS_WorkGroup_REF,
        POS_WorkProc_REF,
        POS_Operator_REF,
        POS_Present_REF,
        POS_Equipment_REF,
        POS_Camera_REF,
        POS_DocuBefore,
        POS_DocuMillCut,
        POS_DocuAfter,
        POS_Memo,
        POS_GAEBStatus,
        POS_MERGEStatus,
        POS_WORKStatus,
        POS_SortOrder,
        POS_SysData,
        POS_Deleted,
        /// <summary>
        /// This is the last member: counting from Unknown at 0 gives POS_TimeStamp the value 63,
        /// and a member appended after it would be 64.
        /// </summary>
        POS_TimeStamp
    };
}
