/*
 * Holds one order record (designation, number, identifier, date, kind, contractor and supervision
 * fields) as an XmlSerializer-mapped class with explicit backing fields. Most values are plain
 * strings. The date is a DateTime paired with a Specified flag. The kind is an integer-typed
 * string whose known codes sit in the nested AuftragsartConsts class.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class StammAuftragType {
        
        private string auftragsbezeichnungField;

        private string auftragsnummerField;

        private string auftragskennungField;

        /// <summary>
        /// Stays DateTime.MinValue until set. Whether it appears in the XML depends on
        /// auftragsdatumFieldSpecified, not on this value.
        /// </summary>
        private System.DateTime auftragsdatumField;

        private bool auftragsdatumFieldSpecified;

        private string auftragsartField;

        private string auftragnehmerField;

        private string bauueberwachungField;

        private string qualitaetsueberwachungField;

        private string objektbetreuungField;

        public string Auftragsbezeichnung {
            get {
                return this.auftragsbezeichnungField;
            }
            set {
                this.auftragsbezeichnungField = value;
            }
        }
        
        public string Auftragsnummer {
            get {
                return this.auftragsnummerField;
            }
            set {
                this.auftragsnummerField = value;
            }
        }
        
        /// <summary>
        /// Held as a string but written with the XML Schema type integer, so the text should be a
        /// whole number such as "42".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Auftragskennung {
            get {
                return this.auftragskennungField;
            }
            set {
                this.auftragskennungField = value;
            }
        }
        
        /// <summary>
        /// DataType date writes only the calendar part, in yyyy-MM-dd form, so any time of day in
        /// the value is not written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime Auftragsdatum {
            get {
                return this.auftragsdatumField;
            }
            set {
                this.auftragsdatumField = value;
            }
        }
        
        /// <summary>
        /// XmlSerializer pairs this flag with Auftragsdatum by name. Auftragsdatum is written only
        /// while this is true, and reading a document that contains the element sets it to true.
        /// Assigning Auftragsdatum alone leaves it false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuftragsdatumSpecified {
            get {
                return this.auftragsdatumFieldSpecified;
            }
            set {
                this.auftragsdatumFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Integer-typed string. Compare it against the constants in AuftragsartConsts as strings,
        /// since "1" and "01" are different strings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Auftragsart {
            get {
                return this.auftragsartField;
            }
            set {
                this.auftragsartField = value;
            }
        }
        
        public string Auftragnehmer {
            get {
                return this.auftragnehmerField;
            }
            set {
                this.auftragnehmerField = value;
            }
        }
        
        public string Bauueberwachung {
            get {
                return this.bauueberwachungField;
            }
            set {
                this.bauueberwachungField = value;
            }
        }
        
        public string Qualitaetsueberwachung {
            get {
                return this.qualitaetsueberwachungField;
            }
            set {
                this.qualitaetsueberwachungField = value;
            }
        }
        
        public string Objektbetreuung {
            get {
                return this.objektbetreuungField;
            }
            set {
                this.objektbetreuungField = value;
            }
        }

        /// <summary>
        /// String codes "1", "2" and "3" for Auftragsart. They are strings so they can be assigned
        /// to that property directly.
        /// </summary>
        public class AuftragsartConsts
        {
            public const string PlanungsauftragSanierung = "1";

            public const string Bauauftrag = "2";

            public const string Instandsetzungsauftrag = "3";
           
        }
    }
}
