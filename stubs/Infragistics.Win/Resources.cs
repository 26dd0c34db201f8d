// Stand-in for Infragistics.Win (not served by any registry): the library's own resources
// (icons); the stand-in has blank placeholder images for image names.
namespace Infragistics.Win
{
    public static partial class Resources
    {
        /// <summary>A blank 16x16 image for an image resource name, else null.</summary>
        public static object GetObject(string name)
        {
            var ext = System.IO.Path.GetExtension(name ?? string.Empty).ToLowerInvariant();
            return ext == ".png" || ext == ".bmp" || ext == ".ico" || ext == ".gif" ? new System.Drawing.Bitmap(16, 16) : null;
        }

        public static string GetString(string name) => name;
    }
}
