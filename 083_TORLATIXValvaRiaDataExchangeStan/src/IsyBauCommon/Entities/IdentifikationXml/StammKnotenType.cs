/*
 * Describes a node whose KnotenTyp code ("0", "1" or "2" in KnotenTypConsts) matches one of the
 * Schacht, Anschlusspunkt or Bauwerk sub-objects. It also holds a strand and a lazily created
 * cover collection. ShouldSerializeAbdeckungen keeps that collection out of the XML while it has
 * no Deckels entries.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class StammKnotenType {

        private Abdeckungen _abdeckungen;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string KnotenTyp {
            get;
            set ;
        }        
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
        public AnschlusspunktType Anschlusspunkt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
        public BauwerkType Bauwerk {
            get;
            set;
        }
         
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
        public SchachtType Schacht {
            get;
            set ;
        }

        public string Strang { get; set; }

        /// <summary>
        /// The getter never returns null: on first read it creates an empty Abdeckungen through the
        /// setter. Assigning null resets it, so the next read creates a new one.
        /// </summary>
        public Abdeckungen Abdeckungen
        {
            get
            {
                if (_abdeckungen == null)
                {
                    Abdeckungen = new Abdeckungen();
                }
                return _abdeckungen;
            }
            set { _abdeckungen = value; }
        }

        /// <summary>
        /// XmlSerializer calls this by naming convention. Because it reads the property, calling it
        /// creates the collection as a side effect when none exists.
        /// </summary>
        public bool ShouldSerializeAbdeckungen()
        {
            return Abdeckungen.Deckels.Count > 0;
        }

        public class KnotenTypConsts
        {
            public const string Schacht = "0";
            
            public const string Anschlusspunkt = "1";
            
            public const string Bauwerk = "2";
        }        
    }
}
