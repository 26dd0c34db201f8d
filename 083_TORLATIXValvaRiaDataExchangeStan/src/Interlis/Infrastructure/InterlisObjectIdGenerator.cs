/*
 * Produces object ids for one entity type. An empty input id gets a new id built from the prefix,
 * the type code and an instance counter, while a given id is parsed as it stands.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Infrastructure
{
    internal abstract class InterlisObjectIdGenerator
    {
        public abstract InterlisObjectId GenerateIfNecessary(string objectId);

        public Type InterlisObjectType { get; set;}

        public string ObjectType { get; set; }

        public string Prefix { get; set; }
    }

    /// <summary>
    /// Wird verwendet, um Object-Id im Format ch999999KAXXXXXX zu erzeugen,  
    /// währen der Import.
    /// XXXXXX - laufende Nummer
    /// </summary>
    internal class InterlisObjectIdGenerator<T> : InterlisObjectIdGenerator
    {
        /// <summary>
        /// Kept per generator instance; it starts at 0, so the first generated number is "000001".
        /// </summary>
        private int _counter = 0;

        public InterlisObjectIdGenerator(string objectType, string prefix)
        {
            this.Prefix = prefix;
            this.ObjectType = objectType;
            this.InterlisObjectType = typeof (T);
        }

        public override InterlisObjectId GenerateIfNecessary(string objectId)
        {
            if (String.IsNullOrEmpty(objectId))
            {
                // The counter only moves for generated ids. It is formatted to six digits, so 42
                // becomes "000042", and values above 999999 grow to seven digits.
                _counter++;
                return new InterlisObjectId()
                       {
                           Prefix = this.Prefix,
                           ObjectType = this.ObjectType,
                           Number = _counter.ToString("000000")
                       };
            }

            return InterlisObjectId.Parse(objectId);
        }
    }
}
