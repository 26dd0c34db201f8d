/*
 * Factory contract that yields an IGeoDatabaseLoader from a parameterless CreateLoader call.
 */
namespace TORLATIX.ValvaRia.DataExchange.DbToXml.GeoDb
{
    public interface IGeodatabaseLoaderFactory
    {
        IGeoDatabaseLoader CreateLoader();
    }
}
