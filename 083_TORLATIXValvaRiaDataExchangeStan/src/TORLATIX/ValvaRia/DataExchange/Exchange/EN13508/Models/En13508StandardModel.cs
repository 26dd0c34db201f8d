/*
 * Holds one parsed EN13508 file: its format settings (character set, language, separators, text
 * delimiter, version) and four lists of header records. Each HeaderData maps header codes to
 * strings and carries a list of observation dictionaries. Its indexer returns an empty string for
 * unknown codes, and its setter overwrites values. Typed values go through GetValue and SetValue,
 * which use the invariant culture. InspectionContainer pairs inspection and observation record
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Models
{
    public class En13508StandardModel
    {
        public const int DEFAULT_VERSION = 2010;

        public string CharacterSet { get; set; }
        public string LanguageCode { get; set; }
        public char FieldSeparator { get; set; }
        public char DecimalPoint { get; set; }
        /// <summary>
        /// Delimiter placed around text values; the media copy trims it from file names.
        /// </summary>
        public char TextSeroundCharacter { get; set; }

        /// <summary>
        /// Could be 2004 or 2010.
        /// </summary>
        public int Version { get; set; }

        public List<HeaderData> Inspections { get; set; } // PI
        public List<HeaderData> SectionInspections { get; set; } //PS
        public List<HeaderData> LateralInspections { get; set; } //PL
        public List<HeaderData> NodeInspections { get; set; } //PN HEADER_PN

        public En13508StandardModel()
        {
            Inspections = new List<HeaderData>();
            SectionInspections = new List<HeaderData>();
            LateralInspections = new List<HeaderData>();
            NodeInspections = new List<HeaderData>();
        }
    }

    public class HeaderData : Dictionary<string, string>
    {
        public List<Dictionary<string, string>> ObservationData { get; set; }

        public HeaderData()
        {
            ObservationData = new List<Dictionary<string, string>>();
        }

        /// <summary>
        /// Declared with new, so it applies only through a HeaderData reference; through a
        /// Dictionary reference the base indexer throws on a missing key.
        /// </summary>
        public new string this[string name]
        {
            get
            {
                if (!ContainsKey(name))
                {
                    return string.Empty;
                }

                return base[name];
            }

            set
            {
                // Writes go through Add, so assigning to a null or empty key is silently dropped.
                this.Add(name, value);
            }
        }

        /// <summary>
        /// Custom implementation of Add method. Add method throw errors when key exists. If key already exists this method will override it's value.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public new void Add(string key, string value)
        {
            // A null or empty key stores nothing.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            if (ContainsKey(key))
            {
                base[key] = value;
            }
            else
            {
                base.Add(key, value);
            }
        }

        public T GetValue<T>(string key)
        {
            // A missing key reads as an empty string here, so missing and empty values both return
            // default(T).
            if (!string.IsNullOrEmpty(this[key]))
            {
                // Nullable targets convert to their underlying type: for T = decimal?, "12.5"
                // becomes 12.5m whatever the current culture.
                Type t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)Convert.ChangeType(this[key], t, CultureInfo.InvariantCulture);
            }
            return default(T);
        }

        /// <summary>
        /// A null value leaves any existing entry unchanged instead of clearing it.
        /// </summary>
        public void SetValue(string key, decimal? item)
        {
            if (item.HasValue)
            {
                this.Add(key, item.Value.ToString(CultureInfo.InvariantCulture));
            }
        }

        public void SetValue(string key, int? item)
        {
            if (item.HasValue)
            {
                this.Add(key, item.Value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// The caller supplies the text layout, for example "yyyy-MM-dd", applied with the
        /// invariant culture.
        /// </summary>
        public void SetValue(string key, DateTime? item, string format)
        {
            if (item.HasValue)
            {
                this.Add(key, item.Value.ToString(format, CultureInfo.InvariantCulture));
            }
        }
    }

    /// <summary>
    /// Internal holder with separate inspection and observation record lists, both initialised
    /// empty.
    /// </summary>
    class InspectionContainer
    {
        public List<HeaderData> InspectionDataItems { get; set; }
        public List<HeaderData> ObservationDataItems { get; set; }

        public InspectionContainer() {
            InspectionDataItems = new List<HeaderData>();
            ObservationDataItems = new List<HeaderData>();
        }
    }
}
