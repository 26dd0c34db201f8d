/*
 * Exposes display names for four layer styles. Each name is looked up once, when the class is
 * first used, through Translation.Txt with a shared namespace key, an entry name and English text.
 */
using TORLATIX.Core;

namespace TileCacheBuilder.Model
{
    public class LayerTranslations
    {
        const string namespaceKey = "TileCacheBuilder.Model.LayerTranslations";

        /// <summary>
        /// Being static readonly, each value stays fixed after type initialization for the life of
        /// the process.
        /// </summary>
        public static readonly string DarkLayerName =
            Translation.Txt(namespaceKey, "DarkLayerName", "Dark Layer");

        public static readonly string LightLayerName =
            Translation.Txt(namespaceKey, "LightLayerName", "Light Layer");

        public static readonly string SatelliteLayerName =
            Translation.Txt(namespaceKey, "SatelliteLayerName", "Satellite Layer");

        public static readonly string HybridLayerName =
            Translation.Txt(namespaceKey, "HybridLayerName", "Hybrid Layer");
    }
}
