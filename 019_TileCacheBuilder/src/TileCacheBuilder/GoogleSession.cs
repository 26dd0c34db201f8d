/*
 * Plain data holder for a session token, its expiry value, tile dimensions and image format.
 */
namespace TileCacheBuilder
{
    public class GoogleSession
    {
        public string session { get; set; }
        public long expiry { get; set; }
        public int tileWidth { get; set; }
        public string imageFormat { get; set; }
        public int tileHeight { get; set; }
    }
}
