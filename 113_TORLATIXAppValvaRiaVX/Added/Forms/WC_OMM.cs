namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The project folders of the observation media types (OMM_Type), as the media are read back
    /// (095 MediaHelper) and the scan modules store them.
    /// </summary>
    internal static class WC_OMM
    {
        /// <summary>The project subfolder of an OMM type, or null for a type with no folder of its own.</summary>
        public static string GetFolderByType(string ommType)
        {
            switch (ommType)
            {
                case "PI1": case "PI2": case "PI3": return "Picture";
                case "CLI": case "CL2": case "CL3": return "Video";
                case "SCA": return "Module\\ScanEx";
                case "ESC": return "Module\\TallaDor";
                case "CSC": return "Module\\CleverScan";
                default: return null;
            }
        }
    }
}
