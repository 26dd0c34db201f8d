/*
 * Splits an object id string at fixed positions into Prefix, ObjectType and Number and joins them
 * back in ToString. Implicit conversions let it stand in for a string in both directions.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Infrastructure
{
    class InterlisObjectId: ICloneable
    {
        public static implicit operator string(InterlisObjectId interlisObjectId)
        {
            return interlisObjectId.ToString();
        }

        public static implicit operator InterlisObjectId(string objectId)
        {
            return Parse(objectId);
        }

        /// <summary>
        /// "ABCDEFGHKA000001" gives Prefix "ABCDEFGH", ObjectType "KA" and Number "000001". Null
        /// input, or input shorter than 10 characters, throws.
        /// </summary>
        public static InterlisObjectId Parse(string objectId)
        {
            return new InterlisObjectId()
            {
                Prefix = objectId.Substring(0, 8),
                ObjectType = objectId.Substring(8,2),
                Number = objectId.Substring(10)
            };
        }

        public string Prefix { get; set; }
        public string ObjectType { get; set; }
        public string Number { get; set; }

        /// <summary>
        /// Changes only a shallow copy, so the original keeps its type code.
        /// </summary>
        public InterlisObjectId ChangeObjectType(string objectType)
        {
            var result = ((InterlisObjectId)Clone());
            result.ObjectType = objectType;
            return result;
        }

        public override string ToString()
        {
            return Prefix + ObjectType + Number;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
