using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles
{
    /// <summary>
    /// Says which kind of record a GIS mapping applies to: pipe section, node or observation.
    /// </summary>
    public enum GISMappingContext
    {
        Section,
        Node,
        Observation
    }
}
