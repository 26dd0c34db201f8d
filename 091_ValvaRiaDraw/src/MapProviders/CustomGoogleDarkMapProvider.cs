using GMap.NET;
using GMap.NET.MapProviders;
using TileCacheBuilder;
using TileCacheBuilder.Model;

namespace ValvaRia.Draw.MapProviders
{
    /// <summary>
    /// Dark road layer. The explicit GetCopyrightData ignores layerName and always uses
    /// roadmap_dark; the base's public members cover the rest of the interface.
    /// </summary>
    internal class CustomGoogleDarkMapProvider : CustomGoogleBaseProvider, ITileUrlProvider
    {
        public CustomGoogleDarkMapProvider() { }
        static CustomGoogleDarkMapProvider()
        {
            Instance = new CustomGoogleDarkMapProvider();
        }

        public new static GMapProvider Instance { get; internal set; }

        /// <summary>
        /// Keep this fixed: the provider is identified by this Guid.
        /// </summary>
        public override System.Guid Id => new System.Guid("d1f8c2b4-3f5e-4c9a-8b6d-7f0e1c2b3d4e");

        public override string Name => LayerTranslations.DarkLayerName;

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage(pos, zoom, "roadmap_dark");
        }

        Copyright ITileUrlProvider.GetCopyrightData(Boundingbox boundingBox, int zoomLevel, string layerName)
        {
            return GetCopyrightData(boundingBox, zoomLevel, "roadmap_dark");
        }
    }
}
