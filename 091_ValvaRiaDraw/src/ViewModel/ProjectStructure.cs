namespace ValvaRia.Draw.ViewModel
{
  internal static class ProjectStructure
  {
    /// <summary>
    /// Older project layouts stored the background and shapes in these folders; they are read only
    /// while loading.
    /// </summary>
    public static string ImageFolder => "background"; //use only during loading -> in order to support onlder versions!
    public static string GraphicFolder => "shapes";//use only during loading -> in order to support onlder versions!
    public static string PageShapes => "pageShapes";
    public static string PageBackground => "pageBackground";
    public static string DefaultPageName => "Page1";
  }
}
