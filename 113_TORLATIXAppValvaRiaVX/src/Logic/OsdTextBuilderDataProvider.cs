#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

using ValvaRia.UIExtensions;

#endregion

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// Holds the section, lateral and node layouts parsed from one OSD text file, cached per file
    /// path.
    /// </summary>
    internal class OsdTextBuilderDataProvider
    {

        /// <summary>
        /// Keyed by the upper-cased path so differently cased spellings of the same file share one
        /// entry; the dictionary is not locked, so access is expected from one thread.
        /// </summary>
        static readonly Dictionary<string, OsdTextBuilderDataProvider?> _cachedBuilders = new Dictionary<string, OsdTextBuilderDataProvider?>();

        public static OsdTextBuilderDataProvider Get(string? file)
        {
            // A missing file returns null even though a stale cache entry may still exist for it.
            if (string.IsNullOrEmpty(file)
               || !File.Exists(file))
            {
                return null;
            }

            string upperCaseFile = file.ToUpper();

            FileInfo fi = new FileInfo(file);

            // 1. check if we already have this.
            if (_cachedBuilders.TryGetValue(upperCaseFile, out var osdTEXB))
            {
                // 2. check if the file has changed, if yes - discard the cached object and create a new one. 
                if (osdTEXB.LastFileDateTime != fi.LastWriteTime
                   || osdTEXB.LastFileLength != fi.Length)
                {
                    _cachedBuilders.Remove(upperCaseFile);
                    osdTEXB = null;
                }
            }

            // 3. if not available or is removed because of some reason, create a new one from file
            if (osdTEXB == null)
            {
                // A parse failure throws here before anything is added, so the cache never holds a
                // half-built entry.
                osdTEXB = Create(fi);
                _cachedBuilders.Add(upperCaseFile, osdTEXB);
            }
            return osdTEXB;
        }

        static OsdTextBuilderDataProvider Create(FileInfo fi)
        {
            // The file is loaded once per model, three loads for one Create call.
            OsdTextBuilderModel.GenerateModels(fi.FullName, out OsdTextBuilderModel sectionModel, out OsdTextBuilderModel lateralModel, out OsdTextBuilderModel nodeModel);

            OsdTextBuilderDataProvider newInstance = new OsdTextBuilderDataProvider();

            newInstance.FullFileName = fi.FullName;
            newInstance.LastFileDateTime = fi.LastWriteTime;
            newInstance.LastFileLength = fi.Length;
            newInstance.SectionModel = sectionModel;
            newInstance.LateralModel = lateralModel;
            newInstance.NodeModel = nodeModel;

            return newInstance;
        }

        /// <summary>
        ///     This property will not need to be serialized or deserialized to area. 
        /// </summary>
        public string FullFileName
        {
            get;
            set;
        }

        /// <summary>
        ///     This property will not need to be serialized or deserialized to area. 
        /// </summary>
        public DateTime LastFileDateTime
        {
            get;
            set;
        }

        /// <summary>
        ///     This property will not need to be serialized or deserialized to area. 
        /// </summary>
        public long LastFileLength
        {
            get;
            set;
        }

        public OsdTextBuilderModel? SectionModel
        {
            get;
            set;
        }

        public OsdTextBuilderModel? LateralModel
        {
            get;
            set;
        }

        public OsdTextBuilderModel? NodeModel
        {
            get;
            set;
        }

        public OsdTextBuilderModel this[string objectType]
        {
            get
            {
                // Any key other than "SEC" or "LAT" falls through to the node model.
                if (objectType == "SEC")
                {
                    return SectionModel;
                }
                else if (objectType == "LAT")
                {
                    return LateralModel;
                }
                else
                { // "NOD"
                    return NodeModel;
                }
            }
        }
    }
}
