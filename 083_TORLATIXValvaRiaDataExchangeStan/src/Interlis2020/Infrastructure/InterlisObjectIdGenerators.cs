/*
 * Hands out object ids per SIA405 entity type, with one lazily created generator per type so each
 * type counts separately. A static table maps seven types to their two-letter codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Infrastructure
{
    class InterlisObjectIdGenerators
    {
        private static Dictionary<Type, string> _objectTypeNames;

        static InterlisObjectIdGenerators()
        {
            _objectTypeNames = new Dictionary<Type, string>();
            _objectTypeNames.Add(typeof(Kanal), "KA");
            _objectTypeNames.Add(typeof(Haltung), "HA");
            _objectTypeNames.Add(typeof(Rohrprofil), "RP");
            _objectTypeNames.Add(typeof(Haltungspunkt), "HP");
            _objectTypeNames.Add(typeof(Abwasserknoten), "AK");
            _objectTypeNames.Add(typeof(Normschacht), "NS");
            _objectTypeNames.Add(typeof(Deckel), "DE");
        }

        public InterlisObjectId GenerateIfNecessary<T>(string objectId)
        {
            // Linear search by type. The first call for a type creates and stores its generator
            // with prefix "ch010wcs". A type missing from _objectTypeNames throws
            // KeyNotFoundException.
            var generators = _generators.FirstOrDefault(t => t.InterlisObjectType == typeof(T));
            if (generators == null)
            {
                generators = new InterlisObjectIdGenerator<T>(_objectTypeNames[typeof(T)], "ch010wcs");
                _generators.Add(generators);
            }

            return generators.GenerateIfNecessary(objectId);
        }

        /// <summary>
        /// An instance field, so counters start over for each InterlisObjectIdGenerators instance.
        /// </summary>
        private List<InterlisObjectIdGenerator> _generators = new List<InterlisObjectIdGenerator>();
    }
}
