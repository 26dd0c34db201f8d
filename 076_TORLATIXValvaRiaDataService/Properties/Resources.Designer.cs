namespace TORLATIX.ValvaRia.DataService.Properties
{
    /// <summary>The meta service's texts: the names its service operations trace under.</summary>
    internal static class Resources
    {
        static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TORLATIX.ValvaRia.DataService.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string MS_110 { get { return ResourceManager.GetString("MS_110"); } }
        internal static string MS_140 { get { return ResourceManager.GetString("MS_140"); } }
        internal static string MS_160 { get { return ResourceManager.GetString("MS_160"); } }
        internal static string MS_180 { get { return ResourceManager.GetString("MS_180"); } }
        internal static string MS_210 { get { return ResourceManager.GetString("MS_210"); } }
        internal static string MS_530 { get { return ResourceManager.GetString("MS_530"); } }
        internal static string MS_550 { get { return ResourceManager.GetString("MS_550"); } }
        internal static string MS_610 { get { return ResourceManager.GetString("MS_610"); } }
        internal static string MS_690 { get { return ResourceManager.GetString("MS_690"); } }
        internal static string MS_735 { get { return ResourceManager.GetString("MS_735"); } }
        internal static string MS_80 { get { return ResourceManager.GetString("MS_80"); } }
        internal static string MS_90 { get { return ResourceManager.GetString("MS_90"); } }
    }
}
