/*
 * Contract for exporters with a single Export operation that takes no parameters and returns
 * nothing.
 */
namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Export
{
    public interface IDatabaseExporter
    {
        void Export();
    }
}
