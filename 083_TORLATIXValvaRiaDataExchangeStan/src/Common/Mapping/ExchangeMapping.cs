/*
 * Holds a list of pairs linking an internal value with a standard value and maps in either
 * direction. Import looks up by the standard value and export by the internal value. The first
 * matching pair wins, so duplicate entries are allowed but later ones are never returned. When
 * nothing matches, the caller's default is returned.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Mapping
{
    internal class ExchangeMapping<TValvaRia, TStandard>
    {
        private List<KeyValuePair<TValvaRia, TStandard>> _mappings;

        public ExchangeMapping()
        {
            _mappings = new List<KeyValuePair<TValvaRia, TStandard>>();
        }

        /// <summary>
        /// The list is stored, not copied, so later Add calls also change the caller's list.
        /// </summary>
        public ExchangeMapping(List<KeyValuePair<TValvaRia, TStandard>> mappings)
        {
            _mappings = mappings;
        }

        public void Add(TValvaRia valvariaValue, TStandard standardValue)
        {
            _mappings.Add(new KeyValuePair<TValvaRia, TStandard>(valvariaValue, standardValue));
        }

        public TValvaRia MapImport(TStandard standardValue, TValvaRia defaultValue)
        {            
            // Any confirms a match first, because FirstOrDefault on a KeyValuePair would return a
            // default pair rather than signal "not found".
            if (_mappings.Any(t => t.Value.Equals(standardValue)))
            {
                return _mappings.FirstOrDefault(t => t.Value.Equals(standardValue)).Key;
            }

            return defaultValue;
        }

        public TStandard MapExport(TValvaRia valvariaValue, TStandard defaultValue)
        {
            if (_mappings.Any(t => t.Key.Equals(valvariaValue)))
            {
                return _mappings.FirstOrDefault(t => t.Key.Equals(valvariaValue)).Value;
            }

            return defaultValue;
        }
    }
}
