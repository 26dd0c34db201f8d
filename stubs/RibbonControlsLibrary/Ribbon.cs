// Stand-in for RibbonControlsLibrary (not served by NuGet): the called ribbon controls, handed on to the ribbon
// that ships with .NET Framework.
namespace Microsoft.Windows.Controls.Ribbon
{
    public class Ribbon : System.Windows.Controls.Ribbon.Ribbon { }
    public class RibbonTab : System.Windows.Controls.Ribbon.RibbonTab { }
    public class RibbonGroup : System.Windows.Controls.Ribbon.RibbonGroup { }
    public class RibbonGallery : System.Windows.Controls.Ribbon.RibbonGallery { }
    public class RibbonGalleryItem : System.Windows.Controls.Ribbon.RibbonGalleryItem { }
}

