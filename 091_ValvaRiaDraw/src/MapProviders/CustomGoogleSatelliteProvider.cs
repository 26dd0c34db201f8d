using GMap.NET;
using GMap.NET.MapProviders;
using TileCacheBuilder;
using TileCacheBuilder.Model;

namespace ValvaRia.Draw.MapProviders
{
    /// <summary>
    /// Satellite layer. The explicit GetCopyrightData ignores layerName and always uses satellite;
    /// the base's public members cover the rest of the interface.
    /// </summary>
    internal class CustomGoogleSatelliteProvider : CustomGoogleBaseProvider, ITileUrlProvider
    {
        public CustomGoogleSatelliteProvider() { }
        static CustomGoogleSatelliteProvider()
        {
            Instance = new CustomGoogleSatelliteProvider();
        }

        public new static GMapProvider Instance { get; internal set; }

        /// <summary>
        /// Keep this fixed: the provider is identified by this Guid.
        /// </summary>
        public override System.Guid Id => new System.Guid("ca00ef1c-e0b2-498d-b9f6-4320c08d2433");

        public override string Name => LayerTranslations.SatelliteLayerName;

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage(pos, zoom, "satellite");
        }

        Copyright ITileUrlProvider.GetCopyrightData(Boundingbox boundingBox, int zoomLevel, string layerName)
        {
            return GetCopyrightData(boundingBox, zoomLevel, "satellite");
        }
    }
}
