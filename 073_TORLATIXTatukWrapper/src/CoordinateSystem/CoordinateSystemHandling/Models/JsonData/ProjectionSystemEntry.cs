/*
 * JSON projection-system row found by PK; ProjectionSystem is used as dictionary key and Caption
 * as its label.
 */
namespace TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemHandling.Models.JsonData
{
    public class ProjectionSystemEntry
    {
        public int PK { get; set; }
        public string ProjectionSystem { get; set; }
        public string Caption { get; set; }
    }
}
