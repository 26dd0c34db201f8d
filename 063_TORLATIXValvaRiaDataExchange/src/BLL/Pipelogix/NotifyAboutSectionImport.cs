/*
 * Callback signature that carries one information string about a section import.
 */
namespace TORLATIX.ValvaRia.DataExchange.BLL.Pipelogix
{
    public delegate void NotifyAboutSectionImport(string information);
}
