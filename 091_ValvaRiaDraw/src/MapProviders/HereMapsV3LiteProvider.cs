/*
 * Singleton HERE provider with a fixed Id and name that requests the lite.day layer with street
 * names kept. The Id getter builds a new Guid on each call, always with the same value.
 */
using System;
using GMap.NET;

namespace ValvaRia.Draw.MapProviders
{
    class HereMapsV3LiteProvider : HereMapsV3BaseProvider
    {
        public static readonly HereMapsV3LiteProvider Instance;

        static HereMapsV3LiteProvider()
        {
            Instance = new HereMapsV3LiteProvider();
        }

        public override string Name
        {
            get
            {
                return "Here Maps Lite";
            }
        }

        public override Guid Id
        {
            get
            {
                return new Guid("AAF391D4-2BB3-41CC-9CB9-809EAA05ECDD");
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage(pos, zoom, "lite.day");
        }
    }
}
