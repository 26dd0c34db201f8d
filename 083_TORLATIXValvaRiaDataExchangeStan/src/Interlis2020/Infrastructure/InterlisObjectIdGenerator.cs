/*
 * Generates object ids per entity type. The non-generic base lets differently typed generators
 * share one list, and the generic class records typeof(T) and numbers new ids from its own
 * counter.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Infrastructure
{
    abstract class InterlisObjectIdGenerator
    {
        public Type InterlisObjectType { get; set; }
        public string ObjectType { get; set; }
        public string Prefix { get; set; }

        public abstract InterlisObjectId GenerateIfNecessary(string objectId);
    }

    class InterlisObjectIdGenerator<T> : InterlisObjectIdGenerator
    {
        private int _counter = 0;
        
        public InterlisObjectIdGenerator(string objectType, string prefix)
            : base()
        {
            Prefix = prefix;
            ObjectType = objectType;
            InterlisObjectType = typeof(T);
        }

        /// <summary>
        /// A null or empty id takes the next counter value, padded to six digits, so the third call
        /// gives "000003". Any other id is parsed without advancing the counter or checking its
        /// prefix.
        /// </summary>
        public override InterlisObjectId GenerateIfNecessary(string objectId)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                _counter++;
                return new InterlisObjectId()
                {
                    Prefix = Prefix,
                    ObjectType = ObjectType,
                    Number = _counter.ToString("000000")
                };
            }
            else
                return InterlisObjectId.Parse(objectId);
        }
    }
}
