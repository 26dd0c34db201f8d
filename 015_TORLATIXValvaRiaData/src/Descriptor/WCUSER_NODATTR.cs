namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    //NODATTR-Tabelle - // Freie Standortattribute (ValvaRia GDA) ValvaRia SDK 
    public enum WCUSER_NODATTR
    {
        /// <summary>
        /// Unknown is 0. ATTR_Shape_WKT holds the attribute's geometry as Well-Known Text.
        /// </summary>
        Unknown,
        ATTR_PK,
        ATTR_Node_FK,
        ATTR_AttributeID,
        ATTR_Shape_WKT,
        ATTR_Description,
        ATTR_SortOrder,
        ATTR_SysData,
        ATTR_Deleted,
        ATTR_TimeStamp
    }
}
