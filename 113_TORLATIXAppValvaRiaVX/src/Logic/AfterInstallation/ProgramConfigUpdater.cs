/*
 * Merges InitProgram.config into Program.config in the same documents config folder and saves the
 * result over Program.config. The CatalogJoining section is replaced outright by the input's
 * catalog entries. Setting entries are merged by their key attribute, and entries already in
 * Program.config take precedence over incoming ones. Both files must exist, and Program.config
 * needs a root element.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.AfterInstallation
{
    class ProgramConfigUpdater
    {
        public static void UpdateProgramConfig()
        {
            string updateConfigFile = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "SolviNia", "Config", "InitProgram.config");
            string programConfigFile = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "SolviNia", "Config", "Program.config");

            XDocument inputDocument = XDocument.Load(updateConfigFile);
            XDocument configurationDocument = XDocument.Load(programConfigFile);

            // Only the first CatalogJoining element is reused and emptied; when none exists, a new
            // one is placed first under the root.
            var catalogSection = configurationDocument.Descendants("CatalogJoining").FirstOrDefault();
            if (catalogSection != null)
            {
                catalogSection.RemoveNodes();
            }
            else
            {
                catalogSection = new XElement("CatalogJoining");
                configurationDocument.Root.AddFirst(catalogSection);
            }

            // Children of every CatalogJoining element in the input are appended, so an input
            // without one leaves the section empty.
            foreach (var examine in inputDocument.Descendants("CatalogJoining").Elements())
            {
                catalogSection.Add(examine);
            }

            var settingSection = configurationDocument.Descendants("Setting").FirstOrDefault();
            if (settingSection == null)
            {
                settingSection = new XElement("Setting", new XAttribute("name", "[Setting]"));
                configurationDocument.Root.Add(settingSection);
            }
            var szenenSettingSection = inputDocument.Descendants("Setting").FirstOrDefault();
            Dictionary<string, XElement> settingsDict = new Dictionary<string, XElement>();
            // Existing entries are registered first, so on a duplicate key the current value wins:
            // existing A=1 plus incoming A=2 and B=3 gives A=1 and B=3.
            foreach (var examineSetting in settingSection.Elements())
            {
                string settingKey = examineSetting.Attribute("key")?.Value;
                if (!string.IsNullOrEmpty(settingKey) && !settingsDict.ContainsKey(settingKey))
                {
                    settingsDict.Add(settingKey, examineSetting);
                }
            }

            foreach (var examineSetting in szenenSettingSection?.Elements() ?? Enumerable.Empty<XElement>())
            {
                string settingKey = examineSetting.Attribute("key")?.Value;
                if (!string.IsNullOrEmpty(settingKey) && !settingsDict.ContainsKey(settingKey))
                {
                    settingsDict.Add(settingKey, examineSetting);
                }
            }

            // Rebuilding from the dictionary drops child elements that have no key attribute, and
            // drops any later duplicate of a key.
            settingSection.RemoveNodes();
            foreach (var examineSetting in settingsDict.Values)
            {
                settingSection.Add(examineSetting);
            }

            configurationDocument.Save(programConfigFile);
        }
    }
}
