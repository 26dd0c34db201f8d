/*
 * Root master-data container with an identifier, a description and three lists (orders, wastewater
 * facilities and surroundings). It also holds a JobPk key that is created per instance and never
 * written to the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class StammdatenType
    {
        public StammdatenType()
        {
            // Every construction gets a fresh Guid, including each one XmlSerializer performs
            // while reading. As a result, JobPk does not survive a write-and-read round trip.
            JobPk=Guid.NewGuid();
        }
        
        /// <summary>
        /// All three lists start null and nothing here creates them, so callers must assign a list
        /// before adding entries.
        /// </summary>
        private List<StammAuftragType> m_auftraegeField;
        
        private List<AbwassertechnischeAnlageType> m_abwassertechnischeAnlageField;

        private List<UmfeldType> m_umfelderField;

        [XmlIgnore]
        public Guid JobPk { get; set; }
      
        public string Kennung {
            get;
            set;
        }
        
        public string Beschreibung {
            get;
            set;
        }
        
        /// <summary>
        /// Written as an Auftraege wrapper element holding one Auftrag child per entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Auftrag", IsNullable=false)]
        public List<StammAuftragType> Auftraege {
            get
            {
                return this.m_auftraegeField;
            }
            set
            {
                this.m_auftraegeField = value;
            }
        }
        
        /// <summary>
        /// XmlElement on a list writes the entries as repeated AbwassertechnischeAnlage elements
        /// directly inside the parent, with no wrapper element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AbwassertechnischeAnlage")]
        public List<AbwassertechnischeAnlageType> AbwassertechnischeAnlage {
            get
            {
                return this.m_abwassertechnischeAnlageField;
            }
            set
            {
                this.m_abwassertechnischeAnlageField = value;
            }
        }

		/// <summary>
		/// Written as an Umfelder wrapper element with one Umfeld child per entry.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("Umfeld", IsNullable = false)]

		public List<UmfeldType> Umfelder {
            get
            {
                return this.m_umfelderField;
            }
            set
            {
                this.m_umfelderField = value;
            }
        }
    }
}
