using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.GeoDb
{
    internal partial class GeoDatabaseLoaderTatukGis
    {
        /// <summary>
        /// A row of the versioned view carries its geometry in the column mapped as the geometry
        /// field ("GeometryField=True"); its WKT text gives the start and end coordinates, as a
        /// layer's shape does in GetCoordinates. Rows without a geometry value get none.
        /// </summary>
        private void GetDataFromShapeWKT(GeoObject geoObj, GeoValueParameter shapeField)
        {
            if (shapeField == null)
                return;

            var geometry = geoObj.Values.FirstOrDefault(v => v.GeoFieldName == shapeField.GeoFieldName)?.GeoFieldValue;
            var shape = TatukGIS.NDK.TGIS_Utils.GisCreateShapeFromWKT(geometry?.ToString());
            if (shape != null && shape.GetNumPoints() > 0)
            {
                GetCoordinates(shape, geoObj);
            }
        }
    }
}
