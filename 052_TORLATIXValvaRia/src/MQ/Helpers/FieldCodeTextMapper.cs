/*
 * Singleton lookup that turns stored field codes into display text, with one dictionary per
 * FieldMap category. Callers install a whole dictionary per category with SetMapping, which
 * replaces any earlier one and keeps a reference to the caller's dictionary. Map and GetValues
 * then read from it.
 */
using TORLATIX.ValvaRia.MQData;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.MQ.Helpers
{
    public class FieldCodeTextMapper
    {
        public enum FieldMap
        {
            SectionMaterial,
            SectionShape,
            SectionShape_internalValues,
            SectionType,
            NodePartShape,
            NodeEntryShape,
            SecInspectionDir
        }

        private Dictionary<FieldMap, Dictionary<string, string>> _mappings = new();
        private static readonly FieldCodeTextMapper _instance = new FieldCodeTextMapper();

        public static FieldCodeTextMapper Instance
        {
            get { return _instance; }
        }

        // Set mapping for a specific field
        public void SetMapping(FieldMap mapType, Dictionary<string, string> mapping)
        {
            _mappings[mapType] = mapping;
        }

        public IEnumerable<string> GetValues(FieldMap field)
        {
            return _mappings.TryGetValue(field, out var mapping)
                ? mapping.Values
                : Enumerable.Empty<string>();
        }

        /// <summary>
        /// A null code gives an empty string. A missing category or an unknown code returns the
        /// code unchanged, so code "X" with no entry maps to "X".
        /// </summary>
        public string Map(FieldMap mapType, string code)
        {
            if (code == null)
                return string.Empty;

            if (!_mappings.TryGetValue(mapType, out var mapping))
                return code; // fallback

            return mapping.TryGetValue(code, out var text) ? text : code;
        }
    }
}
