/*
 * Looks up the scan explorer's icon and button images by name in the assembly's embedded
 * resources. One ResourceManager is made on first use and kept in a static field. Every property
 * then asks it for the object stored under that property's own name and casts it to Icon or
 * Bitmap. No property keeps the image it returns, so each read calls GetObject again.
 */
using System.Drawing;
using System.Resources;

namespace TORLATIX.ScanExplorer.My.Resources
{
    /// <summary>The scan explorer's icon and button images (My.Resources of the assembly); the images themselves are
    /// not in the sources: blank placeholders.</summary>
    internal class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read; after that the same manager serves every
        /// lookup.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Made on first use for the base name of the resource set embedded in this assembly, then
        /// reused.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("TORLATIX.ScanExplorer.My.Resources.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// The only entry cast to Icon. A name missing from the resources gives null, and an object
        /// of another type under this name makes the cast throw.
        /// </summary>
        internal static Icon ScanEx => (Icon)ResourceManager.GetObject("ScanEx");
        /// <summary>
        /// Each image property below uses its own name as the resource key, so renaming a property
        /// means renaming the resource entry to match.
        /// </summary>
        internal static Bitmap DrawModeCrossSection => (Bitmap)ResourceManager.GetObject("DrawModeCrossSection");
        internal static Bitmap DrawModeUnfold => (Bitmap)ResourceManager.GetObject("DrawModeUnfold");
        internal static Bitmap Ellipse => (Bitmap)ResourceManager.GetObject("Ellipse");
        internal static Bitmap Measure2D => (Bitmap)ResourceManager.GetObject("Measure2D");
        internal static Bitmap Measure3D => (Bitmap)ResourceManager.GetObject("Measure3D");
        internal static Bitmap Point => (Bitmap)ResourceManager.GetObject("Point");
        internal static Bitmap PolyLine => (Bitmap)ResourceManager.GetObject("PolyLine");
        internal static Bitmap Polygon => (Bitmap)ResourceManager.GetObject("Polygon");
        internal static Bitmap Rectangle => (Bitmap)ResourceManager.GetObject("Rectangle");
        internal static Bitmap SelectDown => (Bitmap)ResourceManager.GetObject("SelectDown");
        internal static Bitmap SelectUp => (Bitmap)ResourceManager.GetObject("SelectUp");
        internal static Bitmap W_ScanEx_48 => (Bitmap)ResourceManager.GetObject("W_ScanEx_48");
        internal static Bitmap WaterLevel => (Bitmap)ResourceManager.GetObject("WaterLevel");
        /// <summary>
        /// Lower-case keys with underscores are looked up as written, and ResourceManager lookups
        /// are case-sensitive by default, so the key must match the entry exactly.
        /// </summary>
        internal static Bitmap change_current_window_layout => (Bitmap)ResourceManager.GetObject("change_current_window_layout");
        internal static Bitmap change_font2 => (Bitmap)ResourceManager.GetObject("change_font2");
        internal static Bitmap change_pen => (Bitmap)ResourceManager.GetObject("change_pen");
        internal static Bitmap color_adjust => (Bitmap)ResourceManager.GetObject("color_adjust");
        internal static Bitmap delete_graphic => (Bitmap)ResourceManager.GetObject("delete_graphic");
        internal static Bitmap delete_multiple_graphic => (Bitmap)ResourceManager.GetObject("delete_multiple_graphic");
        internal static Bitmap delete_window_layout => (Bitmap)ResourceManager.GetObject("delete_window_layout");
        internal static Bitmap depth => (Bitmap)ResourceManager.GetObject("depth");
        internal static Bitmap go_to_end => (Bitmap)ResourceManager.GetObject("go_to_end");
        internal static Bitmap go_to_start => (Bitmap)ResourceManager.GetObject("go_to_start");
        internal static Bitmap help => (Bitmap)ResourceManager.GetObject("help");
        internal static Bitmap inclination => (Bitmap)ResourceManager.GetObject("inclination");
        internal static Bitmap information_analyze => (Bitmap)ResourceManager.GetObject("information_analyze");
        internal static Bitmap language => (Bitmap)ResourceManager.GetObject("language");
        internal static Bitmap new_window_layout => (Bitmap)ResourceManager.GetObject("new_window_layout");
        internal static Bitmap not_ok => (Bitmap)ResourceManager.GetObject("not_ok");
        internal static Bitmap ok => (Bitmap)ResourceManager.GetObject("ok");
        internal static Bitmap open => (Bitmap)ResourceManager.GetObject("open");
        internal static Bitmap open_3d_window => (Bitmap)ResourceManager.GetObject("open_3d_window");
        internal static Bitmap open_documentation => (Bitmap)ResourceManager.GetObject("open_documentation");
        internal static Bitmap preference => (Bitmap)ResourceManager.GetObject("preference");
        internal static Bitmap print => (Bitmap)ResourceManager.GetObject("print");
        internal static Bitmap save => (Bitmap)ResourceManager.GetObject("save");
        internal static Bitmap select_mouse => (Bitmap)ResourceManager.GetObject("select_mouse");
        internal static Bitmap window_layout => (Bitmap)ResourceManager.GetObject("window_layout");
        internal static Bitmap zoom => (Bitmap)ResourceManager.GetObject("zoom");
    }
}
