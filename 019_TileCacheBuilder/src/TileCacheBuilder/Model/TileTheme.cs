/*
 * Lists four tile display themes; Light is value zero, so it is the default.
 */
namespace TileCacheBuilder.Model
{
    public enum TileTheme
    {
        Light,

        Dark,

        Satellite,

        Gray,
    }
}
