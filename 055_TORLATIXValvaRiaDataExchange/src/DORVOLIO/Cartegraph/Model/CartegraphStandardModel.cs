using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// What the export sends: the pipes of the project's sections and, per pipe ID, their inspections
    /// paired with the project inspections they were made from.
    /// </summary>
    public class CartegraphStandardModel
    {
        public List<ICartegraphPipe> cgSections { get; set; } = new List<ICartegraphPipe>();
        public Dictionary<string, List<SewerMainInspectionExportItem>> InspectionsByAssetId { get; set; } = new Dictionary<string, List<SewerMainInspectionExportItem>>();
        public Dictionary<string, List<StormPipeInspectionExportItem>> StormPipeInspectionsByAssetId { get; set; } = new Dictionary<string, List<StormPipeInspectionExportItem>>();
    }
}
