using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// The licence features VX's own code checks by name. Their ids are the licence's: they are read
    /// from the licence features' description the program ships with its resources
    /// (LicenseFeaturesAdditionalInfo.xml: FeatureId by Name or Alias, as VX's LicenseFeatureReader
    /// reads it). A feature the description does not list has no id (-1), which no licence grants.
    /// </summary>
    public static class LicenseFeature
    {
        public static int ObjekteLiefernLaden => IdOf(nameof(ObjekteLiefernLaden));
        public static int HostGrandOpen => IdOf(nameof(HostGrandOpen));

        private static int IdOf(string name)
        {
            string path = TORLATIXCommon.Application.Environment?.LicenseFeaturesAdditonalInfoPath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return -1;
            var feature = XDocument.Load(path).Descendants("LicenseFeatureAddInfo")
                .FirstOrDefault(f => (string)f.Element("Name") == name || (string)f.Element("Alias") == name);
            return feature != null && int.TryParse((string)feature.Element("FeatureId"), out int id) ? id : -1;
        }
    }
}
