namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// Attachment of a sewer main inspection: the same record as the storm pipe one, under the sewer class's name.
    /// </summary>
    public class cgSewerMains_cgInspections_cgAttachmentsClass : cgStormPipes_cgInspections_cgAttachmentsClass
    {
    }
}
