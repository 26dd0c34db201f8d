using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles
{
    /// <summary>
    /// Says which kind of record a GIS mapping applies to: pipe section, node or observation, or a
    /// GDMS file of jobs or of (section) surveys.
    /// </summary>
    public enum GISMappingContext
    {
        Section,
        Node,
        Observation,
        Job,
        Survey
    }
}
