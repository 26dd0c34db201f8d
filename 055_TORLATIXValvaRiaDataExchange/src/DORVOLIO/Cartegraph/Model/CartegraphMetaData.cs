namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// The "_metadata" member of a class reply: how many records the filter matches in all.
    /// </summary>
    public class CartegraphMetaData
    {
        public int TotalCount { get; set; }
    }
}
