/*
 * Loads extra descriptive data for license features from an XML file at an environment-configured
 * path and indexes it by feature id. Every LicenseFeatureAddInfo element becomes one record with
 * name, alias, id, description and group. Callers get null when the file does not exist, so they
 * must handle a missing lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    internal static class LicenseFeatureReader
    {
        public static Dictionary<int, LicenseFeatureAddInfo>? GetLicenseFeatureAddInfos()
        {
            string filePath = TORLATIXCommon.Application.Environment.LicenseFeaturesAdditonalInfoPath;
            if (!File.Exists(filePath))
            {
                return null;
            }

            // Each element needs all five child elements, and FeatureId must parse as an integer.
            // A missing child or a bad number throws. Two records with the same id make
            // ToDictionary throw.
            return XDocument.Load(filePath)
                            .Descendants("LicenseFeatureAddInfo")
                            .Select(featureInfo =>
                                        new LicenseFeatureAddInfo
                                        {
                                            Name = featureInfo.Element("Name").Value,
                                            Alias = featureInfo.Element("Alias").Value,
                                            FeatureId = Convert.ToInt32(featureInfo.Element("FeatureId").Value),
                                            Description = featureInfo.Element("Description").Value,
                                            Group = featureInfo.Element("Group").Value
                                        })
                            .ToDictionary(f => f.FeatureId, f => f);
        }
    }

    /// <summary>
    /// Holds one feature entry. Every field is a string taken as-is from the XML, except FeatureId,
    /// which also serves as the dictionary key.
    /// </summary>
    internal class LicenseFeatureAddInfo
    {
        public string Name
        {
            get;
            set;
        }

        public string Alias
        {
            get;
            set;
        }

        public int FeatureId
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string Group
        {
            get;
            set;
        }
    }
}
