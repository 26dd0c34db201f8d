/*
 * Enum of 59 members numbered implicitly in declaration order, from Unknown at 0 to NOB_TimeStamp
 * at 58. Nothing here assigns explicit values, so each member's position alone fixes its number.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    // NODBLDG-Tabelle - Standortobjekte / da-Kennung (abgaenge-da-Charakteristik) Haltungsnetz (Schächte)
    public enum WCUSER_NODBLDG
    {
        Unknown,
        NOB_PK,
        NOB_Node_FK,
        NOB_Building_REF,
        NOB_Key,
        /// <summary>
        /// NOB_Type itself is the enum value 5. The codes 1 and 2 noted beside it describe what the
        /// named field holds, not values of this enum.
        /// </summary>
        NOB_Type,  // Baukastensystem 1 / Bauwerk 2
        NOB_Number,
        NOB_Manufacturer_REF,
        NOB_BuildingType,
        NOB_BuildingClass,
        NOB_InventoryNumber,
        NOB_Function,
        NOB_Object,
        NOB_ObjectType,
        NOB_TopCoverSize1,
        NOB_TopCoverSize2,
        NOB_TopCoverHeight,
        NOB_BottomCoverSize1,
        NOB_BottomCoverSize2,
        NOB_BottomCoverHeight,
        NOB_TopSize1,
        NOB_TopSize2,
        NOB_TopHeight,
        NOB_BottomSize1,
        NOB_BottomSize2,
        NOB_BottomHeight,
        NOB_SensorPosition,
        NOB_Material,
        NOB_Protection,
        NOB_Sealing,
        NOB_Bypass,
        NOB_Certifiacte,
        NOB_NumberOfCones,
        /// <summary>
        /// NOB_Cover_REF is 33 and, like the other _REF members and NOB_Node_FK, it is an ordinary
        /// value in the same sequence.
        /// </summary>
        NOB_Cover_REF,
        NOB_Entry_REF,
        NOB_Point_REF,
        NOB_InflowHeight,
        NOB_OutflowHeight,
        NOB_ConstructionDate,
        NOB_ConstructionDateText,
        NOB_RenewDate,
        NOB_StartupDate,
        NOB_DataState,
        NOB_Memo,
        NOB_Surface,
        NOB_SurfaceTank,
        NOB_SurfaceExtra,
        NOB_SurfaceOther,
        NOB_SurfaceSensor,
        NOB_Volume,
        NOB_VolumeExtra,
        NOB_VolumnOther,
        NOB_InletBranches,
        NOB_InletLists,
        NOB_Foreign_REF,
        NOB_SortOrder,
        NOB_SysData,
        NOB_Deleted,
        /// <summary>
        /// This is the last member, with value 58. Appending after it keeps every existing number
        /// stable, while inserting earlier raises this value by one.
        /// </summary>
        NOB_TimeStamp
    };
}
