using System;
using System.Collections.Generic;
using System.Linq;
using TileCacheBuilder.Model;

namespace Caching
{
    /// <summary>
    /// This service is responsible for collecting copyright statements.
    /// </summary>
    internal class CopyrightTextBuilder
    {
        /// <summary>
        /// Evaluated once when the type initializes, so the year stays fixed for the life of the
        /// process.
        /// </summary>
        private static string copyrightTemplate = $"Map Data © {DateTime.Now.Year} HERE. 1° x 1°.";

        private HereCopyrights hereCopyright;


        public CopyrightTextBuilder(HereCopyrights hereCopyright)
        {
            this.hereCopyright = hereCopyright;
        }

        /// <summary>
        /// Calculate the copyright for a given boundingbox and zoom level.
        /// </summary>
        /// <param name="boundingbox">map viewpoint</param>
        /// <param name="imagerySet">imagery to get the set from</param>
        /// <param name="zoom">zoomlevel of the map</param>
        /// <returns>the corresponding copyright</returns>
        public string BuildCopyrightText(
            Boundingbox boundingbox,
            string imagerySet,
            int zoom)
        {
            // Style names must equal these keys exactly, and the matching array must be non-null,
            // or the query throws once enumerated.
            Dictionary<string, In[]> copyrights = new Dictionary<string, In[]>
            {
                { "In", hereCopyright?.copyrights?._in },
                { "Sat", hereCopyright?.copyrights?.sat },
                { "Dtm", hereCopyright?.copyrights?.dtm },
                { "Cr", hereCopyright?.copyrights?.cr },
                { "JP", hereCopyright?.copyrights?.jp }
            };

            string[] styles = null;

            switch (imagerySet)
            {
                case "HereMapsSatelliteDay":
                    styles = hereCopyright?.resources?._base?.styles?.litesatelliteday;
                    break;
                case "HereMapsDay":
                    styles = hereCopyright?.resources?._base?.styles?.liteday;
                    break;
                case "HereMapsNight":
                    styles = hereCopyright?.resources?._base?.styles?.litenight;
                    break;
                default:
                    break;
            }

            // A null or empty style list, including any unrecognised imagery set name, returns the
            // notice alone.
            if (styles?.Length > 0)
            {
                var capa = styles
                        .Select(x => copyrights[x])
                        .SelectMany(x => x)
                        .Where(x => x.minLevel <= zoom && x.maxLevel >= zoom && x.boundingBoxes.Any(boundingbox.IsColliding))
                        .Select(x => x.label);

                // The filter runs lazily here; with labels A and B passing, the result is the
                // notice, then A, then B, comma-separated.
                return string.Join(",", new[] { copyrightTemplate }.Concat(capa));
            }

            return copyrightTemplate;
        }
    }
}
