/*
 * Reference to another object, written as a REF attribute. Implicit conversions let a raw string
 * or an entity be assigned wherever a reference is expected.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    /// <summary>
    /// STRUCTURE CLASS: http://www.interlis.ch/INTERLIS2.3.STRUKTUREN.IliRef20
    /// </summary>
    public class InterlisRef
    {
        public static implicit operator InterlisRef(string reference)
        {
            // Unlike the entity conversions, a null or empty string still produces a reference
            // object carrying that value.
            return new InterlisRef { Ref = reference };
        }

        public static implicit operator InterlisRef(Normschacht obj)
        {
            return CreateRef(obj?.ObjId);
        }

        public static implicit operator InterlisRef(Kanal obj)
        {
            return CreateRef(obj?.ObjId);
        }

        public static implicit operator InterlisRef(Abwasserknoten obj)
        {
            return CreateRef(obj?.ObjId);
        }

        public static implicit operator InterlisRef(Haltungspunkt obj)
        {
            return CreateRef(obj?.ObjId);
        }

        public static implicit operator InterlisRef(Rohrprofil obj)
        {
            return CreateRef(obj?.ObjId);
        }

        public static InterlisRef CreateRef(string reference)
        {
            // A null or empty id gives no reference at all. A null entity, or one without an
            // ObjId, therefore leaves the property null, and XmlSerializer writes no element for
            // it.
            return string.IsNullOrEmpty(reference) ? null : new InterlisRef { Ref = reference };
        }

        [XmlAttribute("REF")]
        public string Ref { get; set; }
    }
}
