/*
 * Splits an Interlis object id into an 8-character prefix, a 2-character type and the remaining
 * number, and joins them back; implicit conversions let it stand in for a string in either
 * direction.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Infrastructure
{
    internal class InterlisObjectId : ICloneable
    {
        public string Prefix { get; set; }

        public string ObjectType { get; set; }

        public string Number { get; set; }

        public static implicit operator string(InterlisObjectId interlisObjectId)
        {
            return interlisObjectId.ToString();
        }

        public static implicit operator InterlisObjectId(string objectId)
        {
            return InterlisObjectId.Parse(objectId);
        }

        public static InterlisObjectId Parse(string objectId)
        {
            // Uses fixed positions: "ch010wcsKA000001" gives prefix "ch010wcs", type "KA" and
            // number "000001". A string shorter than 10 characters throws from Substring.
            return new InterlisObjectId
            {
                Prefix = objectId.Substring(0, 8),
                ObjectType = objectId.Substring(8, 2),
                Number = objectId.Substring(10)
            };
        }

        public InterlisObjectId ChangeObjectType(string objectType)
        {
            // A shallow copy is enough because every member is a string; the original keeps its
            // type.
            var result = (InterlisObjectId) this.Clone();
            result.ObjectType = objectType;
            return result;
        }

        public override string ToString()
        {
            return this.Prefix + this.ObjectType + this.Number;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
