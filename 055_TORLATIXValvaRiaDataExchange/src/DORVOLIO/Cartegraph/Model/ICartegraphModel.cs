namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// Shared by models that carry a record identifier in Oid.
    /// </summary>
    public interface ICartegraphModel
    {
        string Oid
        {
            get;
            set;
        }

        // the record's ID, by which the export finds records again
        string IDField { get; set; }
    }
}
