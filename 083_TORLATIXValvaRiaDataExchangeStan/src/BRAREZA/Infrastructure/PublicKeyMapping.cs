/*
 * Keeps a two-way map, per entity type, between Guid keys and integer ids. Looking up an unknown
 * Guid gives it the next id, and looking up an unknown id binds it to a new Guid. DOCU ids share
 * one number range with the SECOBSMM or NODOBSMM ids.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure
{
    class PublicKeyMapping
    {
        public Dictionary<Type, Dictionary<Guid, int>> Mappings { get; set; }

        public PublicKeyMapping()
        {
            Mappings = new Dictionary<Type, Dictionary<Guid, int>>();
        }

        /// <summary>
        /// For one type, the first Guid gets 1 and the next gets 2; asking again for a Guid already
        /// seen returns its old id.
        /// </summary>
        public int this[Type type, Guid guid]
        {
            get
            {
                var objectMapping = CreateOrGetMappingByType(type);

                return CreateOrGetObjectIdFromMapping(objectMapping, guid, type);
            }
        }

        /// <summary>
        /// Scans the values in a linear search. An unknown id is bound to a fresh random Guid, and
        /// later Guid lookups return that id, which also raises the maximum used for new ids.
        /// </summary>
        public Guid this[Type type, int id]
        {
            get
            {
                var objectMapping = CreateOrGetMappingByType(type);

                return CreateOrGetObjectGuidFromMapping(objectMapping, id);
            }
        }

        private Guid CreateOrGetObjectGuidFromMapping(Dictionary<Guid, int> objectMapping, int id)
        {
            if (objectMapping.ContainsValue(id))
            {
                return objectMapping.First(f => f.Value == id).Key;
            }

            var guid = Guid.NewGuid();

            objectMapping.Add(guid, id);

            return guid;
        }

        private int CreateOrGetObjectIdFromMapping(Dictionary<Guid, int> objectMapping, Guid guid, Type objectType)
        {
            if (objectMapping.ContainsKey(guid))
            {
                return objectMapping[guid];
            }

            // DefaultIfEmpty makes the maximum 0 for an empty map, so the first id is 1.
            var currentMax = objectMapping.DefaultIfEmpty(new KeyValuePair<Guid, int>(Guid.Empty, 0)).Max(f => f.Value);

            // Only one observation map is consulted: SECOBSMM if it exists, otherwise NODOBSMM.
            // For example, if SECOBSMM holds ids 1 to 5 and DOCU is empty, the first DOCU id is 6.
            if (objectType == typeof(DOCU))
            {
                // Counting max value from NODOBSMM or SECOBSMM, because second must be unique for all observations
                if (!Mappings.TryGetValue(typeof(SECOBSMM), out var mapping))
                {
                    Mappings.TryGetValue(typeof(NODOBSMM), out mapping);
                }

                var mappingMax = mapping?.Values.Count > 0 ? mapping.Values.Max() : 0;

                currentMax = Math.Max(currentMax, mappingMax);
            }
            else if (objectType == typeof(SECOBSMM) || objectType == typeof(NODOBSMM))
            {
                // Counting max value from DOCU mapping, because second must be unique for all observations
                Mappings.TryGetValue(typeof(DOCU), out var mapping);

                var mappingMax = mapping?.Values.Count > 0 ? mapping.Values.Max() : 0;

                currentMax = Math.Max(currentMax, mappingMax);
            }

            // New ids are one above the largest seen, so gaps left by arbitrary ids from the
            // reverse lookup are never filled.
            currentMax++;

            objectMapping.Add(guid, currentMax);

            return currentMax;
        }

        private Dictionary<Guid, int> CreateOrGetMappingByType(Type type)
        {
            if (Mappings.ContainsKey(type))
            {
                return Mappings[type];
            }

            var mapping = new Dictionary<Guid, int>();
            Mappings.Add(type, mapping);
            return mapping;
        }
    }
}
