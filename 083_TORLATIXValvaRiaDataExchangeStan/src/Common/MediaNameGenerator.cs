/*
 * Produces a mapping of media names for a Valvaria model by running MediaExDistribution with the
 * stored config and connection properties. For the "DEU Isybau 96" renaming pattern, the names are
 * then reshaped into that pattern's dotted form.
 */
using System.Linq;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.MediaDistribution;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common
{
    /// <summary>
    /// Renames media in Valvaria Import using the Mediadistribution class from TORLATIX.VALVARIA.Distribution
    /// </summary>
    public class MediaNameGenerator
    {
        private readonly FileName m_fileName;
        private readonly ConfigInfo m_configInfo;
        private readonly DbConnectionProperties m_dbConnectionProperties;
        private readonly MediaSet m_mediaSet;
        private readonly ProgramConfig m_configuration;
        /// <summary>
        /// Optional; passed to the distribution as its model, so it may be null.
        /// </summary>
        private readonly DataExchange.Base.Infrastructure.ValvariaModelExport m_valvariaModel;

        public MediaNameGenerator(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties,
            DataExchange.Base.Infrastructure.ValvariaModelExport model = null)
        {
            this.m_fileName = fileName;
            this.m_configInfo = configInfo;
            this.m_dbConnectionProperties = dbConnectionProperties;
            this.m_mediaSet = new MediaSet();
            this.m_configuration = TORLATIXCommon.Application.Configuration;
            m_valvariaModel = model;
        }

        /// <summary>
        /// Generates media names
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GenerateMediaNames(string patternName = null)
        {
            Dictionary<string, string> dictionary;

            // The distribution object is configured per call, and each call returns a new
            // dictionary.
            using (var mediaExDistribution = new MediaExDistribution())
            {
                mediaExDistribution.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
                mediaExDistribution.RenamingPatternName = patternName;
                mediaExDistribution.ValvaRiaModel = m_valvariaModel;
                dictionary = mediaExDistribution.Distribute(m_configInfo, m_dbConnectionProperties);

                // Only this exact pattern name triggers the reshaping; other patterns return the
                // distribution result unchanged.
                if (patternName == "DEU Isybau 96")
                {
                    dictionary = ModifyIsybau96(dictionary);
                }
                mediaExDistribution.Dispose();
            }

            return dictionary;
        }

        private static Dictionary<string, string> ModifyIsybau96(Dictionary<string, string> col)
        {
            // Builds a new dictionary with the same keys, so the source keys stay unique.
            var newDict = new Dictionary<string, string>();
            foreach (var kvp in col)
            {
                // Underscores are removed before splitting on dots. "AB_C.1.2.3" gives four parts,
                // and the first becomes "ABC01" while the second is dropped, giving "ABC01.2.3". A
                // three-part "X.Y.jpg" gives "X01.Y.jpg" before the last-part check.
                var segmented = kvp.Value.Replace("_", "").Split('.');
                if (segmented.Length == 4)
                {
                    //append "01"
                    segmented[0] += "01";
                    segmented[1] = null;
                }
                else if (segmented.Length == 3)
                {
                    //append "01"
                    segmented[0] += "01";
                }
                // A last part that is not an integer, such as "jpg", is dropped, so "X.Y.jpg" ends
                // as "X01.Y". A single non-numeric part leaves an empty string.
                if (!int.TryParse(segmented[segmented.Length - 1], out int _))
                {
                    segmented[segmented.Length - 1] = null;
                }
                newDict.Add(kvp.Key, string.Join(".", segmented.Where(t => t != null)));
            }
            return newDict;
        }
    }
}
