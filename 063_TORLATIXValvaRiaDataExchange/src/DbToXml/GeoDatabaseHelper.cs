/*
 * Static helpers for geodatabase export settings: they load the pacp-to-geo field mapping XML from
 * the data-exchange folder, and they take the feature class name out of a configured path.
 */
using TORLATIX.ValvaRia.Database;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public static class GeoDatabaseHelper
    {
        private const string Mapping_File = "config\\GeoPacpMappingConfiguration.xml";

        public const string PACP_FIELD = "pacp";
        public const string GEO_FIELD = "geo";

        public const string IS_GEOMETRY_FIELD = "GeometryField=True";
        /// <summary>
        /// Builds the name-to-field mapping that GeoDatabaseLoader takes as its geoValues. Only the
        /// first table that DataSet.ReadXml produces is read, and each row must have "pacp" and
        /// "geo" columns or the indexer throws. A DBNull cell becomes "" through ToString.
        /// </summary>
        public static List<GeoValueParameter> GetParameters()
        {
            List<GeoValueParameter> parameters = new List<GeoValueParameter>();
            string path = Path.Combine(TORLATIXCommon.Application.Environment.DataExchangePath, Mapping_File);
            DataSet data = new DataSet();
            data.ReadXml(path);
            foreach (DataRow row in data.Tables[0].Rows)
            {
                parameters.Add(new GeoValueParameter
                {
                    Name = row[PACP_FIELD].ToString(),
                    GeoFieldName = row[GEO_FIELD].ToString()
                });
            }
            return parameters;
        }
        /// <summary>
        /// Returns the text after the last backslash, so "Sewer\\Pipes" gives "Pipes". A value with
        /// no backslash is returned unchanged.
        /// </summary>
        public static string GetEntityGeoTypeForExport()
        {
            var config = TORLATIXCommon.Application.Configuration.GetFirstSettingString( "DatabaseConnectionCityWorks_FeatureClass");
            if (!config.Contains('\\'))
                return config;
            return config.Substring(config.LastIndexOf('\\') + 1);
        }
    }
}
