namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan.NodeParts
{
    /// <summary>
    /// The allowed values of a node part property sent to Cleverscan (serialized under the
    /// property's "values"), such as the options of an enum.
    /// </summary>
    public interface IValueAttributes
    {
    }
}
