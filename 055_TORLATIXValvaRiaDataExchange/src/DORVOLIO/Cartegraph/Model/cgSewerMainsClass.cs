namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// The service's sewer main asset class; the class name is the key of its requests.
    /// </summary>
    public class cgSewerMainsClass : ICartegraphPipe
    {
        public string Oid { get; set; }
        public string IDField { get; set; }
        public string StreetField { get; set; }
        public string CityField { get; set; }
        public cgShape CgShape { get; set; }
    }
}
