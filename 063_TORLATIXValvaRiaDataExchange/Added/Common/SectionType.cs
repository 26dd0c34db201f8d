namespace TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers
{
    /// <summary>The kinds of pipe a section row's OBJ_Type names ("SEC", "LAT", "MLP").</summary>
    internal enum SectionType
    {
        SEC,
        LAT,
        MLP
    }
}
