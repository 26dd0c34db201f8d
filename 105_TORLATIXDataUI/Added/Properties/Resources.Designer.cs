// The resources TORLATIX.Data.UI reads (blank placeholder images; the originals did not come with the sources).
namespace TORLATIX.Data.UI.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TORLATIX.Data.UI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Save_32x32 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Save_32x32");

        internal static global::System.Drawing.Bitmap SelectSourceServerDatabase48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("SelectSourceServerDatabase48");
    }
}
