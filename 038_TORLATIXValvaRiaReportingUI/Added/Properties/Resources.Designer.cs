// The resources TORLATIX.ValvaRia.Reporting.UI reads (blank placeholder images; the originals did not come with the sources).
namespace TORLATIX.ValvaRia.Reporting.UI.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TORLATIX.ValvaRia.Reporting.UI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap general_cancel_32x32 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_cancel_32x32");

        internal static global::System.Drawing.Bitmap general_information_grey_32x32 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_information_grey_32x32");

        internal static global::System.Drawing.Bitmap general_print_32x32 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_print_32x32");

        internal static global::System.Drawing.Bitmap general_refresh_list_32x32 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_refresh_list_32x32");

        internal static global::System.Drawing.Bitmap general_settings_cog_32x32 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_settings_cog_32x32");

        internal static global::System.Drawing.Bitmap icon_2_abbrechen => (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_2_abbrechen");

        internal static global::System.Drawing.Bitmap icon_add_new => (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_add_new");

        internal static global::System.Drawing.Bitmap icon_delete_rubbish_x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_delete_rubbish_x16");

        internal static global::System.Drawing.Bitmap icon_ok => (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_ok");
    }
}
