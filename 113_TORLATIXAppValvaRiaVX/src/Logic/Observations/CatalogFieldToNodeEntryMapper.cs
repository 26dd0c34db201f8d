/*
 * Turns observation and node-entry data into field/value dictionaries, using mapping rules read
 * from an XML config file. The constructor loads the rule list once into a static cache shared by
 * every instance, then picks the first rule set whose catalog name matches one of the template's
 * assigned catalogs. GetValuesForNodeEntry builds node-entry values from an observation, and
 * GetValuesForSection builds section values from a node entry; both walk the same rows, filter
 * them by entry type and can pass values through From/To lookups. Drop values depend on the
 * inspection direction and on a template value list.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Observations
{
    internal class CatalogFieldToNodeEntryMapper
    {
        public const string MAPPINGS_FILE_NAME = "ObservationDailog_NodeEntryMapping.xml";

        /// <summary>
        /// Shared by all instances and filled on first construction; while the file is absent it
        /// stays null and each new instance tries to load it again.
        /// </summary>
        public static List<CatalogFiledToNodeEntryMapping> _allMappings;

        /// <summary>
        /// Rule set chosen for this instance's template; after a successful load it is never null,
        /// because an empty set replaces a failed match.
        /// </summary>
        public CatalogFiledToNodeEntryMapping _mapping;
        public WCTemplate _template;

        private readonly ILogger _logger = Logger.Get<CatalogFieldToNodeEntryMapper>(VXComponent.Observation);

        /// <summary>
        /// Reads the config from the ValvaRiaVX/Config folder under the documents root. A missing
        /// file leaves the cache untouched without an error, while a malformed file makes
        /// XmlSerializer throw out of the constructor.
        /// </summary>
        private void LoadMappings()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<CatalogFiledToNodeEntryMapping>));

            string mappingsFile = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "ValvaRiaVX", "Config", MAPPINGS_FILE_NAME);

            if (File.Exists(mappingsFile))
            {
                using (StreamReader reader = new StreamReader(mappingsFile, Encoding.UTF8))
                {
                    _allMappings = (List<CatalogFiledToNodeEntryMapping>)serializer.Deserialize(reader);
                }
            }
        }

        public CatalogFieldToNodeEntryMapper(WCTemplate template)
        {
            if (_allMappings == null)
            {
                LoadMappings();
            }
            if(_allMappings == null)
            {
                string mappingsFile = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "ValvaRiaVX", "Config", MAPPINGS_FILE_NAME);
                _logger.Warning("Missing file " + mappingsFile);
                // Returning here leaves _template and _mapping null, so any depth lookup would
                // fail on this instance; GetValuesForNodeEntry and GetValuesForSection return an
                // empty result.
                return;
            }

            _template = template;

            // The first entry in file order whose NodeCatalogName is contained in any assigned
            // catalog name wins, so entry order in the XML decides overlaps.
            _mapping = _allMappings.FirstOrDefault(x => template.AssignedCatalogs.Any(c => c.Name.ContainsCaseLess(x.NodeCatalogName)));

            // An empty rule set keeps later calls working and makes them return empty
            // dictionaries.
            if (_mapping == null)
            {
                _mapping = new CatalogFiledToNodeEntryMapping();
            }
        }

        internal Dictionary<string, object> GetValuesForNodeEntry(ObservationChangedData observationChangedData, string noeType)
        {
            NODOBS obs = (NODOBS)observationChangedData.Observation;

            Dictionary<string, object> result = new Dictionary<string, object>();

            if (_mapping?.Mappings == null)
            {
                return result;
            }

            // Each kept row adds its NodeEntryField with Dictionary.Add, so two rows naming the
            // same field throw ArgumentException.
            foreach (CatalogFiledToNodeEntryMappingRow row in _mapping.Mappings)
            {
                if (string.IsNullOrWhiteSpace(row.NodeEntryField) || string.IsNullOrWhiteSpace(row.ObservationField))
                {
                    continue;
                }

                if (row.MapOnlyForEntryType != null && row.MapOnlyForEntryType != noeType)
                {
                    continue;
                }

                // NOE_Type always takes the entry type passed in, whatever ObservationField names.
                if (row.NodeEntryField == "NOE_Type")
                {
                    result.Add(row.NodeEntryField, noeType);
                    continue;
                }

                object value;
                if (row.NodeEntryField == "NOE_Drop")
                {
                    value = GetNodeEntryDrop(obs);
                }
                else
                {
                    value = obs.GetValue(row.ObservationField);

                    // The operation code can also serve as a fallback source. When the row reads
                    // OBS_OpCode, or the field is null or blank, a configured StartsWith prefix
                    // makes the value a slice of the code, which is null when the code does not
                    // match.
                    if (row.ObservationField == "OBS_OpCode" || value == null || (value is string && string.IsNullOrWhiteSpace((string)value)))
                    {
                        if (!string.IsNullOrWhiteSpace(row.OpCodeValue?.StartsWith))
                        {
                            value = TryGetValueFromObservationCode(row.OpCodeValue, obs.OBS_OpCode);
                        }
                    }
                }

                // Lookups run after the fallback slice, so sliced code fragments can be renamed
                // too.
                if (row.ObservationNodeEntryValueMapping != null && row.ObservationNodeEntryValueMapping.Count > 0)
                {
                    value = HandleInnerMapping(value, row.ObservationNodeEntryValueMapping);
                }

                result.Add(row.NodeEntryField, value);
            }

            return result;
        }

        /// <summary>
        /// Compares the value's ToString with each From value using EqualsCaseLess and returns the
        /// first match's To string. A match therefore turns a number into a string, and values
        /// without a match are returned unchanged.
        /// </summary>
        private object HandleInnerMapping(object value, List<Map> mappings)
        {
            if (value == null)
            {
                return value;
            }

            string valStr = value.ToString();

            Map foundMapping = mappings.FirstOrDefault(x => valStr.EqualsCaseLess(x.From));

            if (foundMapping != null)
            {
                return foundMapping.To;
            }

            return value;
        }

        /// <summary>
        /// StartPosition is 1-based and Length is clamped to the code's end. Example with
        /// StartsWith "AB", StartPosition 3, Length 2: "ABCD" gives "CD", "ABC" gives "C", and "AB"
        /// gives null. A Length below 1 counts as 1.
        /// </summary>
        private object TryGetValueFromObservationCode(CatalogFieldValueFromNodeObs mapping, string obsCode)
        {
            int zeroBasedStartPos = mapping.StartPosition - 1;


            if (!obsCode.StartsWith(mapping.StartsWith, StringComparison.CurrentCultureIgnoreCase) || obsCode.Length <= zeroBasedStartPos)                
            {
                return null;
            }

            int realLength = mapping.Length < 1 ? 1 : mapping.Length;

            if (realLength + zeroBasedStartPos > obsCode.Length)
            {
                realLength = obsCode.Length - zeroBasedStartPos;
            }
            return obsCode.Substring(zeroBasedStartPos, realLength);
        }

        internal Dictionary<string, object> GetValuesForSection(NODENTRY entry, string noeType)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();

            if (_mapping?.Mappings == null)
            {
                return result;
            }

            foreach (CatalogFiledToNodeEntryMappingRow row in _mapping.Mappings)
            {
                if(row.MapOnlyForEntryType != null && row.MapOnlyForEntryType != noeType)
                {
                    continue;
                }

                string secField = row.SectionField;
                // OBJ_PK is never copied, and rows without a section field or node-entry field are
                // skipped.
                if (string.IsNullOrEmpty(secField) || string.IsNullOrWhiteSpace(row.NodeEntryField) || secField == "OBJ_PK")
                {
                    continue;
                }

                // The section type is fixed to "SEC" rather than read from the entry.
                if (secField == "OBJ_Type")
                {
                    result.Add(secField, "SEC");
                    continue;
                }

                object value = entry.GetValue(row.NodeEntryField);

                if (row.NodeEntrySectionValueMapping != null && row.NodeEntrySectionValueMapping.Count > 0)
                {
                    value = HandleInnerMapping(value, row.NodeEntrySectionValueMapping);
                }
                result.Add(secField, value);
            }

            // The entry's node becomes the section's to-node for INL and its from-node for OUL. A
            // row that already wrote the same key makes this Add throw.
            if (noeType == "INL")
            {
                result.Add("OBJ_ToNode_REF", entry.NOE_Node_FK);
            }
            else if (noeType == "OUL")
            {
                result.Add("OBJ_FromNode_REF", entry.NOE_Node_FK);
            }

            return result;
        }

        /// <summary>
        /// In the two direction/drawing combinations tested below, OBS_DepthToGo is used. If it is
        /// null, the node's depth to invert minus the observation depth is used instead, for
        /// example 3.50 - 1.20 = 2.30, and null if either depth is missing. In all other cases the
        /// raw OBS_Depth is returned.
        /// </summary>
        private decimal? GetNodeEntryDrop(NODOBS obs)
        {
            bool drawFromBottom = DrawNodeEntriesFromBottom(obs.NODINSP);

            if ((obs.NODINSP.INS_InspectionDir == 1 && !drawFromBottom) ||
                (obs.NODINSP.INS_InspectionDir == 2 && drawFromBottom))
            {
                var node = obs.NODINSP.NODE;
                decimal? depthToGo = obs.OBS_DepthToGo;
                if (depthToGo == null)
                {
                    decimal? depthToInvert = node.OBJ_DepthToInvert;
                    decimal? obsDepth = obs.OBS_Depth;
                    if (depthToInvert == null || obsDepth == null)
                        return null;
                    return depthToInvert - obsDepth;
                }
                return depthToGo;
            }

            return obs.OBS_Depth;
        }

        /// <summary>
        /// Follows the detail_n_inspection view to the column bound to INS_AXIALREF, then to its
        /// value list and the item keyed by the inspection's axial reference. It is true only when
        /// that item's InternalKey parses to 2. A missing step leaves -1 and a failed parse leaves
        /// 0, so both give false.
        /// </summary>
        private bool DrawNodeEntriesFromBottom(NODINSP inspection)
        {
            int result = -1;

            var dView = _template.Views.FirstOrDefault(t => t.Name == "detail_n_inspection");
            var tplCol = dView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName.ToUpperInvariant() == "INS_AXIALREF");

            if (tplCol != null && !string.IsNullOrEmpty(tplCol.ValueListName))
            {
                var tplValList = _template.ValueLists.FirstOrDefault(t => t.Name == tplCol.ValueListName);

                if (tplValList != null)
                {
                    var tplValListItem = tplValList.Items.FirstOrDefault(t => t.Key == inspection.INS_AxialRef);
                    if (!string.IsNullOrEmpty(tplValListItem?.InternalKey))
                        int.TryParse(tplValListItem.InternalKey, out result);
                }
            }

            return result == 2;
        }
    }

    /// <summary>
    /// One XML entry of the config; the constructor's empty list keeps a fallback instance from
    /// yielding null rows.
    /// </summary>
    public class CatalogFiledToNodeEntryMapping
    {
        public string NodeCatalogName { get; set; }

        public List<CatalogFiledToNodeEntryMappingRow> Mappings { get; set; }

        public CatalogFiledToNodeEntryMapping()
        {
            Mappings = new List<CatalogFiledToNodeEntryMappingRow>();
        }
    }

    public class CatalogFiledToNodeEntryMappingRow
    {
        public string CatalogField { get; set; }

        public string ObservationField { get; set; }

        public string MapOnlyForEntryType { get; set; }

        public CatalogFieldValueFromNodeObs OpCodeValue { get; set; }

        public string NodeEntryField { get; set; }

        public string SectionField { get; set; }

        public List<Map> ObservationNodeEntryValueMapping { get; set; }
        public List<Map> NodeEntrySectionValueMapping { get; set; }
    }

    /// <summary>
    /// Rule for cutting a value out of the observation code. StartsWith is an element, while
    /// StartPosition and Length are attributes that default to 1, meaning the first single
    /// character.
    /// </summary>
    public class CatalogFieldValueFromNodeObs
    {
        public CatalogFieldValueFromNodeObs()
        {
            StartsWith = string.Empty;
            StartPosition = 1;
            Length = 1;
        }
        public string StartsWith { get; set; }
        [XmlAttribute]
        public int StartPosition { get; set; }
        [XmlAttribute]
        public int Length { get; set; }
    }

    /// <summary>
    /// From/To value pair stored as XML attributes; From is matched case-insensitively by
    /// HandleInnerMapping.
    /// </summary>
    public class Map
    {
        [XmlAttribute]
        public string From { get; set; }
        [XmlAttribute]
        public string To { get; set; }
    }
}
