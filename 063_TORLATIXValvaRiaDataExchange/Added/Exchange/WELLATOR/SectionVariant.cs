namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities
{
    /// <summary>The record type letter of a WELLATOR TV section line ("D").</summary>
    internal enum SectionVariant
    {
        D
    }
}
