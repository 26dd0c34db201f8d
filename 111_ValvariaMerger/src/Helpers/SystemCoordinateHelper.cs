/*
 * Compares coordinate system descriptions given as "EPSG:" codes or as WKT text. Text that is
 * equal, ignoring case, matches at once. Otherwise both strings are parsed through the TatukGIS
 * factory and the resulting objects are compared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Valvaria.Merger.Helpers;

public static class SystemCoordinateHelper
{
    public static IReadOnlyList<string> WktStrings = new List<string>
    {
        "PROJCS",
        "WKT",
        "GEOGCS",
        "PROJCRS"
    };

    public static bool AreCoordinateSystemsEqual(string coord1, string coord2)
    {
        if (coord1 == coord2 || coord1?.Equals(coord2, System.StringComparison.InvariantCultureIgnoreCase) == true)
            return true;

        if (string.IsNullOrEmpty(coord1) || string.IsNullOrEmpty(coord2))
            return false;

        var cs1 = GetCoordinateSystem(coord1);
        var cs2 = GetCoordinateSystem(coord2);

        if (cs1 == null || cs2 == null)
        {
            return false;
        }

        return cs1.Equals(cs2);
    }

    public static TatukGIS.NDK.TGIS_CSCoordinateSystem GetCoordinateSystem(string coordinateSystem)
    {
        // Strings shorter than five characters give null, so AreCoordinateSystemsEqual returns
        // false for them unless the two strings are already equal as text.
        if (string.IsNullOrEmpty(coordinateSystem) || coordinateSystem.Length < 5)
            return null;

        if (coordinateSystem.StartsWith("EPSG:"))
        {
            // "EPSG:4326" becomes Substring(5) = "4326" and then ByEPSG(4326). A suffix that is
            // not an integer makes Convert.ToInt32 throw.
            return TatukGIS.NDK.TGIS_CSFactory.ByEPSG(System
                .Convert.ToInt32(coordinateSystem.Substring(5, coordinateSystem.Length - 5)));
        }

        // The prefix test is case-sensitive. Only the "WKT:" prefix is removed; text starting with
        // PROJCS, GEOGCS or PROJCRS goes to ByWKT unchanged.
        if (WktStrings.Any(coordinateSystem.StartsWith))
        {
            if (coordinateSystem.StartsWith("WKT:"))
            {
                coordinateSystem = coordinateSystem.Substring(4, coordinateSystem.Length - 4);
            }

            return TatukGIS.NDK.TGIS_CSFactory.ByWKT(coordinateSystem);
        }

        // Any other text falls through to ByEPSG(0).
        return TatukGIS.NDK.TGIS_CSFactory.ByEPSG(0);
    }
}
