using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using App.Strings;

namespace Caching
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class ImageResources
    {
        private static ResourceManager resourceManager;
        private static CultureInfo culture;

        internal ImageResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("\u00A0.\u1680", typeof(ImageResources).Assembly);
                }
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return culture; }
            set { culture = value; }
        }

        internal static Bitmap Empty =>
            (Bitmap)ResourceManager.GetObject(StringTable.GetString53(), culture);

        internal static Bitmap general_arrow_1_down_green_32x32 =>
            (Bitmap)ResourceManager.GetObject(StringTable.GetString54(), culture);

        internal static Bitmap general_no_32x32 =>
            (Bitmap)ResourceManager.GetObject(StringTable.GetString55(), culture);

        internal static Bitmap general_open_folder_24x24 =>
            (Bitmap)ResourceManager.GetObject(StringTable.GetString56(), culture);

        internal static Bitmap general_stop_32x32 =>
            (Bitmap)ResourceManager.GetObject(StringTable.GetString57(), culture);

        internal static Bitmap google_on_non_white_hdpi =>
            (Bitmap)ResourceManager.GetObject(StringTable.GetString58(), culture);

        internal static Bitmap google_on_white_hdpi =>
            (Bitmap)ResourceManager.GetObject(StringTable.GetString59(), culture);

        internal static Icon ValvaRia_Map =>
            (Icon)ResourceManager.GetObject(StringTable.GetString60(), culture);
    }
}
