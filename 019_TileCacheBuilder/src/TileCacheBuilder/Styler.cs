namespace TileCacheBuilder
{
    /// <summary>
    /// One styler entry holding a color value and a visibility value.
    /// </summary>
    public class Styler
    {
        public string color { get; set; }
        public string visibility { get; set; }

    }
}
