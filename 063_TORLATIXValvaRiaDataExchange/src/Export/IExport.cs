/*
 * Declares a contract for types that perform a parameterless export.
 */
namespace TORLATIX.ValvaRia.DataExchange.Export
{
    public interface IExport
    {
        void Export();
    }
}
