/*
 * Names a discharger collection and lists its single dischargers inside a ListeEinzeleinleiter
 * wrapper, one Einzeleinleiter element each. The list stays null when the wrapper is absent.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class Einleiterkollektiv
    {
        public string Einleiterkollektivkennung { get; set; }

        private List<EinzeleinleiterType> m_listeEinzeleinleiterField;

        [XmlArrayItem("Einzeleinleiter", IsNullable = false)]
        public List<EinzeleinleiterType> ListeEinzeleinleiter
        {
            get { return this.m_listeEinzeleinleiterField; }
            set { this.m_listeEinzeleinleiterField = value; }
        }
    }
}
