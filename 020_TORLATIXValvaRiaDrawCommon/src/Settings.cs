/*
 * Loads the symbol settings stored in a folder's Settings.xml and returns them with names
 * translated into the requested language. Each UserSymbolSettings node under
 * ApplicationSettings/UserSymbols is deserialized on its own into CommonUserSymbolSettings. Its
 * name is then looked up through Translations while that language is active.
 */
using TORLATIX.Core;
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Draw.Common
{
    public static class Settings
    {
        public const string SETTINGS_FILE_NAME = "Settings.xml";

        public static HashSet<CommonUserSymbolSettings> GetSymbolSettings(string path, string language)
        {
            var commonUserSymbolSettingsCollection = new HashSet<CommonUserSymbolSettings>();

            try
            {
                var xmlPath = Path.Combine(path, SETTINGS_FILE_NAME);

                if (!File.Exists(xmlPath))
                {
                    // A missing file goes to the catch below, so the caller gets an empty set and
                    // no exception.
                    throw new FileNotFoundException();
                }


                // One serializer serves every node, because the XmlRoot name on the class matches
                // each node's outer element.
                var xmlSerializer = new XmlSerializer(typeof(CommonUserSymbolSettings));

                var doc = new XmlDocument();
                doc.Load(xmlPath);
                var xmlNodeList = doc.SelectNodes("/ApplicationSettings/UserSymbols/UserSymbolSettings");

                // Language must be switched before the symbol names are filled, as
                // GetTranslationByKey keeps the names it finds until they are filled again.
                Translation.ChangeLanguage(language);
                Translations.ChangeSymbolsTranslation();

                try
                {
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    using (StringReader reader = new StringReader(xmlNode.OuterXml))
                    {
                        var deserialized = (CommonUserSymbolSettings)xmlSerializer.Deserialize(reader);

                        deserialized.SymbolName = Translations.GetTranslationByKey(deserialized.SymbolKey);

                        commonUserSymbolSettingsCollection.Add(deserialized);
                    }
                }

                }
                finally
                {
                    // Runs even when an exception is thrown, so the chosen language does not stay active.
                    Translation.ChangeToWindowsSettings();
                }
            }
            catch (Exception e)
            {
                // Every failure is only traced: a missing file, bad XML, a node that will not
                // deserialize, or a duplicate key thrown by Translation. The set is still
                // returned, holding the nodes added before the failure.
                Trace.WriteLine(e.Message);
            }

            return commonUserSymbolSettingsCollection;
        }
    }
}
