/*
 * Exposes a read-only stylesheet href string for a WRc model.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.Common.Interfaces
{
    public interface IWrcModel
    {
        string XmlStylesheetHRef { get; }
    }
}
