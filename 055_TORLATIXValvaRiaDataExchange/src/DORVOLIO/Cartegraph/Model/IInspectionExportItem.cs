using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// Pairs the inspection sent to the service with the project inspection it was made from.
    /// </summary>
    public interface IInspectionExportItem<T> where T : ICartegraphInspectionModel
    {
        T CgInspection { get; set; }
        SECINSP SecInsp { get; set; }
    }
}
