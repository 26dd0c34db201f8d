using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// An inspection record under a pipe asset, as the export creates or updates it.
    /// </summary>
    public interface ICartegraphInspectionModel : ICartegraphModel
    {
        string ParentOid { get; set; }
        string NotesField { get; set; }
        string TaskIDField { get; set; }
        DateTime? InspectionDateField { get; set; }
    }
}
