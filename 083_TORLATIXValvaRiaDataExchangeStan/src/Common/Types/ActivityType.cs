namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Types
{
    /// <summary>
    /// Enum for possible roundtrip action values defined by DWA-M150 import/export
    /// </summary>
    public enum ActivityType
    {
        /// <summary>
        /// Add a new section and all inspections to the project database
        /// </summary>
        New = 1, //map to Action=A
        /// <summary>
        /// Round trip - update mode
        /// </summary>
        RoundTrip = 2,
        /// <summary>
        /// Project inventory synchronization, i.e. all sections and inspections are updated.
        /// </summary>
        Updated = 3, //map to Action=U
        /// <summary>
        /// Project inventory synchronization, but for not coordinate/condition fields only.
        /// </summary>
        NonCoordinateFieldsUpdated = 4 //map to Action=N
    }
}
