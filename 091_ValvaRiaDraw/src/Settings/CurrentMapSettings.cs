/*
 * Holds the current map view as process-wide static state: position strings, chosen provider,
 * rotation angle, scale, compass display and visible area. Defaults are an empty location, angle
 * 0, scale 2 and a shown grey compass.
 */
using GMap.NET;
using System.Windows.Media;

namespace ValvaRia.Draw.Settings
{
    public static class CurrentMapSettings
    {
        public static string Latitude { get; set; }
        public static string Longitude { get; set; }
        public static ViewModel.MapTypeItem SelectedProvider { get; set; }
        public static string Location { get; set; } = string.Empty;
        public static float Angle { get; set; } = 0;
        public static double Scale { get; set; } = 2;
        public static bool ShowCompass = true;
        public static Color CompassColor { get; set; } = Color.FromRgb(80, 80, 80);
        public static RectLatLng ViewArea;
    }
}
