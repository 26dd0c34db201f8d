/*
 * Shared shape of a file record. The fields map to the record's child elements, and identity
 * defaults to the TID attribute, which derived types can override.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK
{
    [XmlTypeAttribute(AnonymousType = true)]
    public abstract class FileDataBase : ObjIdBase
    {
        /// <summary>
        /// Base identity is the TID attribute itself; FileData overrides both methods to use OBJ_ID
        /// instead.
        /// </summary>
        public override string GetObjId()
        {
            return Tid;
        }

        public override void SetObjId(string objId)
        {
            Tid = objId;
        }

        [XmlAttribute(AttributeName = "TID")]
        public virtual string Tid { get; set; }

        [XmlElement(ElementName = "Art")]
        public string Kind { get; set; }

        public string Bemerkung { get; set; }

        [XmlElement(ElementName = "Bezeichnung")]
        public string FileName { get; set; }

        public string Klasse { get; set; }
        public string Objekt { get; set; }

        private string _filePath;

        [XmlElement(ElementName = "Relativpfad", IsNullable = true)]
        public string FilePath
        {
            // Never reads as null, because a null is replaced by an empty string and stored, so
            // Relativpfad is always written as an element.
            get { return _filePath ?? (_filePath = string.Empty); }
            set => _filePath = value;
        }

        [XmlElement(ElementName = "Letzte_Aenderung")]
        public string LetzteAenderung { get; set; }

        [XmlElement(ElementName = "DatentraegerRef")]
        public ReferenceNode DatentraegerRef { get; set; }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML, so it exists only in memory.
        /// </summary>
        [XmlIgnore]
        public bool IsSectionFile { get; set; }
    }
}
