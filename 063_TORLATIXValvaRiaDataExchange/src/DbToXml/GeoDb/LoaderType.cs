/*
 * Two loader kinds, EsriLoader and TatukLoader, as reported by IGeoDatabaseLoader.LoaderType.
 */
namespace TORLATIX.ValvaRia.DataExchange.DbToXml.GeoDb
{
    public enum LoaderType
    {
        EsriLoader,
        TatukLoader
    }
}
