/*
 * Holds the data for a Gemini export: the XML root with its manhole list, plus section and node
 * inspection records kept as loose key-value data that XmlSerializer ignores. InspectionData and
 * ObservationsData look fields up by name and return an empty string rather than throwing when a
 * key is missing.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities
{
    public class GeminiStandardModel
    {
        [XmlIgnore]
        public List<InspectionData> SectionInspection { get; set; } = new List<InspectionData>();
        [XmlIgnore]
        public List<InspectionData> NodeInspections { get; set; } = new List<InspectionData>();
        [XmlElement("Gemini")]
        public GeminiXml GeminiXmlModel { get; set; } = new GeminiXml();
    }

    /// <summary>
    /// Root element named Gemini; each manhole in the list is written as a repeated manhole
    /// element.
    /// </summary>
    [XmlRoot("Gemini")]
    public class GeminiXml
    {
        [XmlElement("manhole")]
        public List<GeminiManholeInspection> Manholes { get; set; } = new List<GeminiManholeInspection>();
    }

    public class InspectionData
    {
        public bool IsDownstreamInspection { get; set; }
        public Dictionary<string, string> Data { get; set; } = new Dictionary<string, string>();
        public List<ObservationsData> Observations { get; set; } = new List<ObservationsData>();
        public Dictionary<string, string> InclinationData { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Returns an empty string for a null or empty key, or for a key not in Data, so callers
        /// can read optional fields without checking first.
        /// </summary>
        public string this[string key]
        {
            get
            {
                if (string.IsNullOrEmpty(key) || !Data.ContainsKey(key))
                {
                    return string.Empty;
                }

                return Data[key];
            }
        }
    }

    public class ObservationsData : IEnumerable<KeyValuePair<string, string>>
    {
        /// <summary>
        /// Keeps fields in insertion order, so enumeration, Keys and Values yield them in the order
        /// they were added.
        /// </summary>
        private readonly OrderedDictionary<string, string> _data = new();
        public ICollection<string> Keys => _data.Keys;
        public ICollection<string> Values => _data.Values;

        public string this[string key]
        {
            get
            {
                if (string.IsNullOrEmpty(key))
                {
                    return string.Empty;
                }

                if (_data.TryGetValue(key, out var value))
                {
                    return value;
                }

                return string.Empty;
            }
            // The setter adds a new key or overwrites an existing one and stores a null value as
            // an empty string. Unlike the getter, it passes a null key on to the dictionary, which
            // throws.
            set => _data[key] = value ?? string.Empty;
        }

        /// <summary>
        /// Unlike the indexer setter, this throws if the key already exists and keeps a null value
        /// as null.
        /// </summary>
        public void Add(string key, string value)
        {
            _data.Add(key, value);
        }

        public bool ContainsField(string key)
        {
            return _data.ContainsKey(key);
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _data.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _data.GetEnumerator();
        }
    }
}
