/*
 * Contract for loaders that take requested GeoValueParameters, a where condition and an object id
 * and return GeoObjects. They also list feature-class columns and report their LoaderType. The
 * file also declares ImportFromDatabaseToXMLType, which has CityWorks as its one member.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public interface IGeoDatabaseLoader
    {
        IList<GeoObject> LoadValuesFromGeodatabase(IList<GeoValueParameter> geoValues, string whereCondition, string objectId);
        IList<GeoColumnInfo> LoadColumnNamesForFeatureClass();
        GeoDb.LoaderType LoaderType();
        bool ShowGeometryFieldSelection { get; }
    }

    public enum ImportFromDatabaseToXMLType
    {
        CityWorks
    }
}
