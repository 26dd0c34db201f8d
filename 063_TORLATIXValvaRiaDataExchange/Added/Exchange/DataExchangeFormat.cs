namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    /// <summary>The file formats the factory builds a chain for by format (WELLATOR's TV file).</summary>
    public enum DataExchangeFormat
    {
        Wellator
    }
}
