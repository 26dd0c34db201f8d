using System.Text;
using System.Runtime.InteropServices;

namespace TORLATIX.Core.LOGIC.TeamViewer
{
    public class GeoInfoService
    {
		// IDs of the geo information types
		private const int GEOCLASS_NATION = 16;
		private const int GEO_ISO2 = 4;

		// Get the ID that is configured for the current location in the format settings
		[DllImport("kernel32.dll")]
		private static extern int GetUserGeoID(int geoId);

		// Get geo information
		[DllImport("kernel32.dll")]
		private static extern int GetGeoInfo(int geoid, int GeoType, System.Text.StringBuilder lpGeoData, int cchData, int langid);


		[DllImport("kernel32.dll")]
		private static extern int GetUserDefaultLCID();




		/// <summary>
		/// Returns the two-letter ISO code of the nation configured as the user's location
		/// </summary>
		public static string GetGeoLocationCode() {
			// Reads the nation-level geo ID of the user's location setting and turns it into its
			// two-letter ISO code.
			return GetGeoNameISO2(GetUserGeoID(GEOCLASS_NATION));
		}

		private static string GetGeoNameISO2(int geoId)
		{
			int defaultLCID = GetUserDefaultLCID();
			// Capacity 50 is passed as the buffer size in characters. If GetGeoInfo fails, the
			// builder stays empty and an empty string is returned.
			StringBuilder sb = new StringBuilder(50);
			GetGeoInfo(geoId, GEO_ISO2, sb, sb.Capacity, defaultLCID);
			return sb.ToString();
		}
	}
}
