/*
 * Keeps one id generator per entity type, created on first request with the type's two-letter code
 * and a fixed prefix. Each type therefore numbers its new ids independently within one instance of
 * this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Infrastructure
{
    internal class InterlisObjectIdGenerators
    {
        /// <summary>
        /// Static and fixed: only these seven types have codes, and asking for any other type
        /// throws KeyNotFoundException.
        /// </summary>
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

        private List<InterlisObjectIdGenerator> _generators = new List<InterlisObjectIdGenerator>();

        public InterlisObjectId GenerateIfNecessary<T>(string objectId)
        {
            var generator = _generators.FirstOrDefault(t => t.InterlisObjectType == typeof (T));
            if (generator == null)
            {
                // The prefix is eight characters long, which is the length InterlisObjectId.Parse
                // expects.
                generator = new InterlisObjectIdGenerator<T>(_objectTypeNames[typeof(T)], "ch010wcs");
                _generators.Add(generator);
            }

            return generator.GenerateIfNecessary(objectId);
        }
    }
}
