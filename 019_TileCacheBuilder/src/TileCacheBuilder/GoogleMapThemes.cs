/*
 * Holds two theme strings, standard and dark, read once from the string table.
 */
using App.Strings;

namespace TileCacheBuilder
{
    public class GoogleMapThemes
    {
        public static readonly string standardTheme = StringTable.GetString0();

        public static readonly string darkTheme = StringTable.GetString1();

    }
}
