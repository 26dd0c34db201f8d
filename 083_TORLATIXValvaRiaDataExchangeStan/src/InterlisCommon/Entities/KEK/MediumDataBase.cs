using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK
{
    /// <summary>
    /// Dokumentation zu Ereignissen und Bauwerkszustand
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public abstract class MediumDataBase : ObjIdBase
    {
        /// <summary>
        /// GUID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="TID")]
        public virtual string Tid { get; set; }

        /// <summary>
        /// was für ein(e) Foto/Bild/Dokument
        /// </summary>
        public string Art { get; set; }
        
        /// <summary>
        /// Bemerkung and Standort default to a plain object so the element is always written. The
        /// string properties default to an empty string instead.
        /// </summary>
        private object _bemerkung;
        [XmlElement(IsNullable = true)]
        public object Bemerkung
        {
            get => _bemerkung ?? (_bemerkung = new object());
            set => _bemerkung = value;
        }

        /// <summary>
        /// 3.10.3 DateiName - evtl. Platzhalter, falls physisches Medium extern ist (z. B. Film auf Band, CD)
        /// </summary>
        private string _bezeichnung;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Bezeichnung
        {
            get => _bezeichnung ?? (_bezeichnung = string.Empty);
            set => _bezeichnung = value;
        }

        /// <summary>
        /// relativer Pfad, kann Platzhalter sein, wenn das Medium (noch) nicht existiert (z. B. extern vorhanden als Bild auf Papier, Film auf Band, CD)
        /// </summary>
        private string _pfad;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Pfad
        {
            get => _pfad ?? (_pfad = string.Empty);
            set => _pfad = value;
        }

        /// <summary>
        /// relativer Pfad, wo das physische Medium zufinden ist, falls diese nicht im Verzeichnis  Pfad gefunden werden können.
        /// </summary>
        private object _standort;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object Standort
        {
            get => _standort ?? (_standort = new object());
            set => _standort = value;
        }

        /// <summary>
        /// Kept only in memory and not written.
        /// </summary>
        [XmlIgnore]
        public string VideoRef;

        public override string GetObjId()
        {
            return Tid;
        }

        public override void SetObjId(string objId)
        {
            Tid = objId;
        }
    }
}
