/*
 * Loads and saves the Tyler credential settings as XML in a fixed config file under the documents
 * root. The parameterless ReadCredentialConfig creates the file if it is missing and then reads it
 * through the path overload. That overload deserializes the file and decodes ClientSecret; any
 * failure is logged and turned into a null result, which the outer method replaces with a default
 * object. SaveCredentialConfig overwrites the same file and encodes the secret, so the stored form
 * matches what the read path expects to decode.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler
{
    internal class TylerCredentialConfigProvider
    {
        private readonly ILogger _logger = Logger.Get("TylerCredentialConfigProvider", VXComponent.DataExchange);

        private readonly string CONFIG_PATH = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "Common", "Config", "Tyler.conf");

        public TylerCredentialConfig ReadCredentialConfig()
        {
            // An empty file cannot be deserialized, so on first use the read below fails, is
            // logged, and the caller receives a default config.
            if (!File.Exists(CONFIG_PATH))
            {
                File.Create(CONFIG_PATH).Dispose();
            }

            var tylerConf = ReadCredentialConfig(CONFIG_PATH);
            // A null result means the read failed, so callers of this overload always get a
            // non-null object.
            return tylerConf == null ? new TylerCredentialConfig() : tylerConf;
        }

        public TylerCredentialConfig ReadCredentialConfig(string path)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(TylerCredentialConfig));
                using (StreamReader reader = new StreamReader(path))
                {
                    var tylerConfig = (TylerCredentialConfig)serializer.Deserialize(reader);
                    // The secret is kept encoded on disk and decoded here, so callers only see the
                    // decoded value.
                    tylerConfig.ClientSecret = (string)BaseConfig.Decode(tylerConfig.ClientSecret, true);

                    return tylerConfig;
                }
            }
            catch (Exception e)
            {
                _logger.Exception(e, "Cannot read Tyler credentials from file");
                return null;
            }
        }

        public void SaveCredentialConfig(TylerCredentialConfig config)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(TylerCredentialConfig));
                // Passing false overwrites the file rather than appending to it.
                using (StreamWriter writer = new StreamWriter(CONFIG_PATH, false))
                {
                    // A new object is written so the caller's config is left unchanged. When
                    // RememberMe is false, ClientID and ClientSecret are written as null and the
                    // other fields are still saved.
                    serializer.Serialize(writer, new TylerCredentialConfig
                    {
                        RememberMe = config.RememberMe,
                        ClientID = config.RememberMe ? config.ClientID : null,
                        ClientSecret = config.RememberMe ? (string)BaseConfig.Encode(config.ClientSecret, true) : null,
                        ServerUrl = config.ServerUrl,
                        TokenUrl = config.TokenUrl,
                        Filter = config.Filter,
                        TylerUsername = config.TylerUsername,
                        UserDefinedStatus = config.UserDefinedStatus
                    });
                }
            }
            catch (Exception e)
            {
                // Errors are only logged, and the caller is not told that the save failed.
                _logger.Exception(e);
            }
        }
    }
}
