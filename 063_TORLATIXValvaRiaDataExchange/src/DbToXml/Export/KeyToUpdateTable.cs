/*
 * Enum of three keys, Job, SecObs and SecInsp, used to choose a table to update.
 */
namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Export
{
    public enum KeyToUpdateTable
    {
        Job,
        SecObs,
        SecInsp
    }
}
