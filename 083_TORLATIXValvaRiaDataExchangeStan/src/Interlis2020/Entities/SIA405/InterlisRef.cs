/*
 * Holds a REF attribute that points at another object's id, and lets strings and five entity types
 * convert to it implicitly.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    public class InterlisRef
    {
        [System.Xml.Serialization.XmlAttribute("REF")]
        public string Ref { get; set; }

        /// <summary>
        /// A string conversion always yields an instance, even for null or empty input. The entity
        /// conversions go through CreateRef and yield null for a null entity or an empty ObjId.
        /// </summary>
        public static implicit operator InterlisRef(string reference) =>
            new InterlisRef { Ref = reference };
        public static implicit operator InterlisRef(Normschacht obj) => CreateRef(obj?.ObjId);
        public static implicit operator InterlisRef(Kanal obj) => CreateRef(obj?.ObjId);
        public static implicit operator InterlisRef(Abwasserknoten obj) => CreateRef(obj?.ObjId);
        public static implicit operator InterlisRef(Haltungspunkt obj) => CreateRef(obj?.ObjId);
        public static implicit operator InterlisRef(Rohrprofil obj) => CreateRef(obj?.ObjId);

        public static InterlisRef CreateRef(string reference) => string.IsNullOrEmpty(reference) ? null : new InterlisRef() { Ref = reference };
    }
}
