namespace ValvaRia.API.OSD
{
    /// <summary>
    /// API on an OSD settings file, opened through <see cref="ValvaRiaAPI.GetOsdAPI"/>.
    /// </summary>
    public class ValvaRiaOsdAPI
    {
        internal ValvaRiaOsdAPI(string osdSettingsUri)
        {
            OsdSettingsUri = osdSettingsUri;
        }

        public string OsdSettingsUri { get; }
    }
}
