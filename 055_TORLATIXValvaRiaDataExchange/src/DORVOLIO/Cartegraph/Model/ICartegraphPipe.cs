namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// A pipe asset class of the service (sewer main or storm pipe) as the export maps a section to it.
    /// </summary>
    public interface ICartegraphPipe : ICartegraphModel
    {
        string StreetField { get; set; }
        string CityField { get; set; }
        cgShape CgShape { get; set; }
    }
}
