/*
 * Loads the web service configuration from ServiceConfig.xml into one static cache shared by every
 * caller and every data root. The file is read again only when its UTC last-write time differs
 * from the one recorded at the last load. Without a file, the cached configuration or a built-in
 * default is returned.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using TORLATIX.Net.Licensing.Models;

namespace TORLATIX.Net.Licensing.Utils
{
    public class WebIntegrationConfigProvider
    {
        private static WebIntegrationConfig _webIntegrationConfig;
        private static DateTime _lastWrite = DateTime.MinValue;

        public static WebIntegrationConfig GetConfig(string dataRoot = null)
        {
            // With no folder to look in, the cache is returned as is, which is null if nothing was
            // loaded before.
            if (string.IsNullOrEmpty(dataRoot) && string.IsNullOrEmpty(Net.DocumentsRootPath))
            {
                return _webIntegrationConfig;
            }

            var confifPath = string.IsNullOrEmpty(dataRoot) ? Path.Combine(Net.DocumentsRootPath, "ServiceConfig.xml") : Path.Combine(dataRoot, "ServiceConfig.xml");

            if (!File.Exists(confifPath))
            {
                // A missing file keeps whatever is cached, even a configuration loaded earlier
                // from another root, and builds the default only when the cache is empty.
                return _webIntegrationConfig ?? (_webIntegrationConfig = PrepareDefaultConfig());
            }

            var currentLastWrite = File.GetLastWriteTimeUtc(confifPath);
            // Two calls with an unchanged file see equal timestamps and reuse the cached object;
            // saving the file changes the timestamp and forces a reload.
            if (_webIntegrationConfig != null && _lastWrite == currentLastWrite)
            {
                return _webIntegrationConfig;
            }

            _lastWrite = currentLastWrite;

            var serializer = new XmlSerializer(typeof(WebIntegrationConfig));
            using (var reader = new StreamReader(confifPath))
            {
                _webIntegrationConfig = (WebIntegrationConfig)serializer.Deserialize(reader);
            }

            return _webIntegrationConfig;
        }

        /// <summary>
        /// Built-in fallback used when no file exists: fixed service URLs and a MaxRetries of 5.
        /// </summary>
        private static WebIntegrationConfig PrepareDefaultConfig()
        {
            return new WebIntegrationConfig
            {
                ValvaRiaWebPath = "https://api.example/barcodelicensingapi/api",
                LicensingServerUrl = "https://api.example/barcodelicensingapi/api",
                ImageUploadServerUrl = "https://api.example/barcodeImageWebApi/api",
                MonitoringServerUrl = "https://api.example/barcodemonitoringwebapi/api",
                AIWebScannerServerUrl = "https://api.example/aiapipublic/api",
                MaxRetries = 5
            };
        }
    }
}
