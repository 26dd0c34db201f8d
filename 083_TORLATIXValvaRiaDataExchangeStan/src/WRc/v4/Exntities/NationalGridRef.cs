/*
 * Carries a grid reference as two unparsed text coordinates, X and Y.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Exntities;

public class NationalGridRef
{
    public string NationalGridRefX { get; set; }
    public string NationalGridRefY { get; set; }
}
