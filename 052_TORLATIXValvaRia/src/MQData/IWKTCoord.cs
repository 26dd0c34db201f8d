/*
 * Types implementing this yield a WKTCoord, and the integer argument defaults to zero.
 */
namespace TORLATIX.ValvaRia.MQData;

public interface IWKTCoord
{
    WKTCoord GetWKTCoord(int m = 0);
}
