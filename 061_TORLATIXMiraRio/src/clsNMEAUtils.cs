/*
 * Converts NMEA-style coordinates, with degrees and minutes packed as ddmm.mmmm, into display
 * strings or decimal degrees, and opens a position in Google Maps or OpenStreetMap. Every
 * formatted number uses a dot as the decimal separator whatever the current culture.
 */
using System;
using System.Diagnostics;

namespace TORLATIX.MiraRio
{
    public class clsNMEAUtils
    {
        /// <summary>
        /// Splits ddmm.mmmm into degrees, whole minutes and seconds. For 4807.038, deg = 4807 / 100
        /// = 48, the remainder 7.038 gives 7 minutes, and 0.038 * 60 = 2.28 seconds, so the result
        /// is 48° 7' 2.28''.
        /// </summary>
        public static string xxKoordToStringGoogle(double koord)
        {
            int deg = (int)((int)koord / 100);
            koord = Math.Abs(koord - deg * 100);
            int min = (int)koord;
            koord = koord - min;
            double sec = 60 * koord;
            string s = deg.ToString() + "° " + min.ToString() + "' " + string.Format("{0:##0.00}''",sec);
            return s.Replace(',','.');
        }

        /// <summary>
        /// Uses the same split, then divides the minutes by 60 and adds them to the degrees, with
        /// six decimals. For example, 4807.038 becomes 48 + 7.038 / 60, which is "48.117300".
        /// </summary>
        public static string xxKoordToStringOSM(double koord)
        {
            int deg = (int)((int)koord / 100);
            koord = Math.Abs(koord - deg * 100);
            koord = koord / 60 + deg;
            return string.Format("{0:##0.000000}",koord).Replace(',','.');
        }


        /// <summary>
        /// Numeric form of the OSM conversion, returning decimal degrees without rounding.
        /// </summary>
        public static double GPSKoordToDouble(double koord)
        {
            int deg = (int)((int)koord / 100);
            koord = Math.Abs(koord - deg * 100);
            koord = koord / 60 + deg;
            return koord;
        }


        public enum MapTypes { none, map, satellite, hybrid, terrain, GoogleEarth };

        public static void ShowPosInGoogleMaps(double lat, double lon, MapTypes mapType, int zoom)
        {
            string sLong = String.Format("{0:0.000000}", lon).Replace(',', '.');
            string sLat = String.Format("{0:0.000000}", lat).Replace(',', '.');
            // Letter for the t parameter; none and map keep "m".
            string sMaptype = "m";
            switch (mapType)
            {
                case MapTypes.hybrid:
                    sMaptype = "h";
                    break;
                case MapTypes.satellite:
                    sMaptype = "k";
                    break;
                case MapTypes.terrain:
                    sMaptype = "p";
                    break;
                case MapTypes.GoogleEarth:
                    sMaptype = "e";
                    break;
                default:
                    break;
            }
            // The URL is handed to Process.Start so the system's default handler opens it.
            Process.Start("http://maps.google.de/?q=" + sLat + "," + sLong
                + " &t=" +sMaptype+ "&z=" + zoom.ToString());
        }

        public static void ShowPosInOSM(double lat, double lon, int zoom)
        {
            string sLong = String.Format("{0:0.000000}", lon).Replace(',', '.');
            string sLat = String.Format("{0:0.000000}", lat).Replace(',', '.');
            string sPos = "mlat="+sLat+"&mlon="+sLong;
            string sZoom = "&zoom="+zoom.ToString();
            string sLayers = "&layers=M";

            Process.Start("http://www.openstreetmap.org/?"+sPos+sZoom+sLayers);
        }
    }
}
