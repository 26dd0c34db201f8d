using GMap.NET;
using GMap.NET.MapProviders;
using TileCacheBuilder;
using TileCacheBuilder.Model;

namespace ValvaRia.Draw.MapProviders
{
    /// <summary>
    /// Hybrid layer. The explicit GetCopyrightData ignores layerName and always uses
    /// satellite_hybrid; the base's public members cover the rest of the interface.
    /// </summary>
    internal class CustomGoogleHybridProvider : CustomGoogleBaseProvider, ITileUrlProvider
    {
        public CustomGoogleHybridProvider() { }
        static CustomGoogleHybridProvider()
        {
            Instance = new CustomGoogleHybridProvider();
        }

        public new static GMapProvider Instance { get; internal set; }

        /// <summary>
        /// Keep this fixed: the provider is identified by this Guid.
        /// </summary>
        public override System.Guid Id => new System.Guid("821edb62-0820-40c0-95a2-9c3a6942e80f");

        public override string Name => LayerTranslations.HybridLayerName;

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage(pos, zoom, "satellite_hybrid");
        }

        Copyright ITileUrlProvider.GetCopyrightData(Boundingbox boundingBox, int zoomLevel, string layerName)
        {
            return GetCopyrightData(boundingBox, zoomLevel, "satellite_hybrid");
        }
    }
}
