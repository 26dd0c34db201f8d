/*
 * Plain data holder pairing a display name and a web name with a sort order and a TileTheme.
 */
namespace TileCacheBuilder.Model
{
   public class ImagerySet
   {
      public string Name { get; set; }
      public string WebName { get; set; }
      public int SortOrder { get; set; }
      public TileTheme Theme { get; set; }
   }
}
