/*
 * Hosts a WebView2 browser that signs a user in to a portal and reports the result in the page
 * title. Each control instance gets its own browser user-data folder under the temp path.
 * Initialize creates the browser environment in that folder once, then loads an inline page that
 * asks the ArcGIS JavaScript identity manager for a credential for the given portal URL. ClearPath
 * removes the folder afterwards.
 */
using System;
using System.IO;
using System.Threading.Tasks;


namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks
{
    public partial class CityworksNamedUserLoginControl 
    {
        private string webviewEnvironmentPath;
        private bool webViewInitialized;

        /// <summary>
        /// The page sets the document title to token= followed by the token on success, or to
        /// error= followed by the error; the portal URL replaces the {0} marker.
        /// </summary>
        private string arcGisLoginPage = @"<html><head><meta charset=""utf-8"" /><meta name=""viewport"" content=""initial-scale=1, maximum-scale=1, user-scalable=no"" />
<title>Connect Valvaria VX to Portal</title>
<link rel=""stylesheet"" href=""https://js.arcgis.com/4.24/esri/themes/light/main.css"">
<script src=""https://js.arcgis.com/4.24/""></script>
<script>
require([""esri/identity/IdentityManager""], (esriId) => { 
  esriId.tokenValidity = 60 * 24 * 365;
esriId.getCredential(""{0}"")
  .then(((val)=>{document.title='token='+val.token;}))
  .catch((err)=>document.title='error='+err);
});
</script></head><body></body></html>";

        public CityworksNamedUserLoginControl()
        {
            InitializeComponent();
            // A new GUID per instance gives each control its own browser profile folder.
            webviewEnvironmentPath = Path.Combine(Path.GetTempPath(), "Valvaria", "WebView", Guid.NewGuid().ToString());
            Directory.CreateDirectory(webviewEnvironmentPath);
        }
        public async Task Initialize(string portalUrl)
        {
            // The flag is set only after navigation, so if creating the environment throws, the
            // next call tries again.
            if(!webViewInitialized)
            {
                var webView2Environment = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, webviewEnvironmentPath, null);
                await webView.EnsureCoreWebView2Async(webView2Environment).ConfigureAwait(true);
            }
            // Replace is used instead of string.Format because the script's own braces would make
            // Format throw.
            webView.NavigateToString(arcGisLoginPage.Replace("{0}", portalUrl));
            webViewInitialized = true;
        }

        public void ClearPath()
        {
            try
            {
                // The delete is recursive; any exception, including one for a missing folder, is
                // ignored.
                Directory.Delete(webviewEnvironmentPath, true);
            }
            catch { }
        }
    }
}
