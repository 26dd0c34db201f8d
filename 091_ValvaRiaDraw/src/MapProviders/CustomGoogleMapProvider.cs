using GMap.NET;
using GMap.NET.MapProviders;
using TileCacheBuilder;
using TileCacheBuilder.Model;

namespace ValvaRia.Draw.MapProviders
{
    /// <summary>
    /// Road layer. The explicit GetCopyrightData ignores layerName and always uses roadmap; the
    /// base's public members cover the rest of the interface.
    /// </summary>
    internal class CustomGoogleMapProvider : CustomGoogleBaseProvider, ITileUrlProvider
    {
        public CustomGoogleMapProvider() { }
        static CustomGoogleMapProvider()
        {
            Instance = new CustomGoogleMapProvider();
        }

        public new static GMapProvider Instance { get; internal set; }

        /// <summary>
        /// Keep this fixed: the provider is identified by this Guid.
        /// </summary>
        public override System.Guid Id => new System.Guid("f75cc014-c9b1-443f-842b-64c2b4666e54");

        public override string Name => LayerTranslations.LightLayerName;

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage(pos, zoom, "roadmap");
        }

        Copyright ITileUrlProvider.GetCopyrightData(Boundingbox boundingBox, int zoomLevel, string layerName)
        {
            return GetCopyrightData(boundingBox, zoomLevel, "roadmap");
        }
    }
}
