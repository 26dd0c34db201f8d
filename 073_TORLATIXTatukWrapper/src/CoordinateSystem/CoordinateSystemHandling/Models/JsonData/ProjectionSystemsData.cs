/*
 * Root of the JSON file. Both collections start empty, so a property missing from the file yields
 * an empty collection rather than null.
 */
using System.Collections.Generic;

namespace TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemHandling.Models.JsonData
{
    public class ProjectionSystemsData
    {
        public Dictionary<string, List<PkEntry>> CountryMapping { get; set; } = new Dictionary<string, List<PkEntry>>();
        public List<ProjectionSystemEntry> ProjectionSystems { get; set; } = new List<ProjectionSystemEntry>();
    }
}
