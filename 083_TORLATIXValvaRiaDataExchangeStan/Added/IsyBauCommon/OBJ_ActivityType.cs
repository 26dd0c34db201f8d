namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon
{
    /// <summary>
    /// The activity type stored in a section's or node's OBJ_ActivityType. New, RoundTrip, Updated and
    /// NonCoordinateFieldsUpdated as 015's ImportedNodeProtection reads them; NoChange is no activity
    /// (0, which a missing value reads as); Defect is this build's own value, as no source gives it.
    /// </summary>
    public enum OBJ_ActivityType
    {
        NoChange = 0,
        New = 1,
        RoundTrip = 2,
        Updated = 3,
        NonCoordinateFieldsUpdated = 4,
        Defect = 5
    }
}
