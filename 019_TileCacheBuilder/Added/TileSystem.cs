using System;
using System.Text;

namespace PeldeVex
{
    /// <summary>
    /// The tile grid of the Web Mercator maps the Bing provider asks for (256-pixel tiles, 2^level tiles
    /// a side): a tile's top-left pixel, a pixel's latitude and longitude at a level, and a tile's quadkey
    /// (one digit a level, 0-3 for the quarter the tile lies in, coarsest level first).
    /// </summary>
    public static class TileSystem
    {
        private const double MinLatitude = -85.05112878;
        private const double MaxLatitude = 85.05112878;

        public static void TileXYToPixelXY(int tileX, int tileY, out int pixelX, out int pixelY)
        {
            pixelX = tileX * 256;
            pixelY = tileY * 256;
        }

        public static void PixelXYToLatLong(int pixelX, int pixelY, int levelOfDetail, out double latitude, out double longitude)
        {
            double mapSize = 256L << levelOfDetail;
            double x = (Clip(pixelX, 0, mapSize - 1) / mapSize) - 0.5;
            double y = 0.5 - (Clip(pixelY, 0, mapSize - 1) / mapSize);

            latitude = Clip(90 - 360 * Math.Atan(Math.Exp(-y * 2 * Math.PI)) / Math.PI, MinLatitude, MaxLatitude);
            longitude = 360 * x;
        }

        public static string TileXYToQuadKey(int tileX, int tileY, int levelOfDetail)
        {
            var quadKey = new StringBuilder();
            for (int i = levelOfDetail; i > 0; i--)
            {
                int mask = 1 << (i - 1);
                char digit = '0';
                if ((tileX & mask) != 0) digit++;
                if ((tileY & mask) != 0) digit += (char)2;
                quadKey.Append(digit);
            }
            return quadKey.ToString();
        }

        private static double Clip(double n, double minValue, double maxValue)
        {
            return Math.Min(Math.Max(n, minValue), maxValue);
        }
    }
}
