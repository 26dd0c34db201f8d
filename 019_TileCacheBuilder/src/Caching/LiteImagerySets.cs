/*
 * Defines the three imagery sets with fixed names, web names, sort orders 0 to 2 and themes.
 */
using TileCacheBuilder.Model;

namespace Caching
{
    internal class LiteImagerySets
    {
        /// <summary>
        /// Each access builds a new instance, so calls never share objects and edits to one do not
        /// reach the next.
        /// </summary>
        public static ImagerySet LiteDay => new ImagerySet
        {
            Name = "liteDay",
            WebName = "HereMapsDay",
            SortOrder = 0,
            Theme = TileTheme.Light,
        };

        public static ImagerySet LiteNight => new ImagerySet
        {
            Name = "liteNight",
            WebName = "HereMapsNight",
            SortOrder = 1,
            Theme = TileTheme.Dark,
        };

        public static ImagerySet LiteSatelliteDay => new ImagerySet
        {
            Name = "liteSatelliteDay",
            WebName = "HereMapsSatelliteDay",
            SortOrder = 2,
            Theme = TileTheme.Satellite,
        };

        /// <summary>
        /// Returns them in sort order 0, 1, 2.
        /// </summary>
        public static ImagerySet[] GetAll()
        {
            return new ImagerySet[]
            {
                LiteDay,
                LiteNight,
                LiteSatelliteDay,
            };
        }
    }
}
