/*
 * Singleton HERE provider with a fixed Id and name that requests the lite.satellite.day layer and
 * keeps street names, since the base GetTileImage is called with its default addStreetNames of
 * true.
 */
using System;
using GMap.NET;

namespace ValvaRia.Draw.MapProviders
{
    class HereMapsV3HybridProvider : HereMapsV3BaseProvider
    {
        public static readonly HereMapsV3HybridProvider Instance;

        public override Guid Id
        {
            get
            {
                return new Guid("9BE1FB88-BFB3-43AC-AF3A-6514516F9F8C");
            }
        }

        static HereMapsV3HybridProvider()
        {
            Instance = new HereMapsV3HybridProvider();
        }

        public override string Name
        {
            get
            {
                return "Here Maps Hybrid";
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage(pos, zoom, "lite.satellite.day");
        }
    }
}
