/*
 * One styling rule naming feature and element types with their stylers.
 */
namespace TileCacheBuilder
{
    public class Style
    {
        public string elementType { get; set; }
        public Styler[] stylers { get; set; }
        public string featureType { get; set; }
    }
}
