/*
 * Declares a logger that takes text lines and error lines separately and has an explicit Flush.
 */
namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public interface IExchangeLogger
    {
        void WriteTextLine(string text);
        void WriteErrorLine(string text);
        void Flush();
    }
}
