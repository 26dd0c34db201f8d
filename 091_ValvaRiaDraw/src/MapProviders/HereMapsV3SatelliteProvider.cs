/*
 * Singleton HERE provider that requests the same lite.satellite.day layer as the hybrid one but
 * passes false for street names, so the base rewrites the URL's /base/ segment to /background/.
 */
using System;
using GMap.NET;

namespace ValvaRia.Draw.MapProviders
{
    class HereMapsV3SatelliteProvider : HereMapsV3BaseProvider
    {
        public static readonly HereMapsV3SatelliteProvider Instance;

        static HereMapsV3SatelliteProvider()
        {
            Instance = new HereMapsV3SatelliteProvider();
        }

        public override string Name
        {
            get
            {
                return "Here Maps Satellite";
            }
        }

        public override Guid Id
        {
            get
            {
                return new Guid("754EC933-F018-46D4-808E-026B8FDBC758");
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage(pos, zoom, "lite.satellite.day", false);
        }
    }
}
