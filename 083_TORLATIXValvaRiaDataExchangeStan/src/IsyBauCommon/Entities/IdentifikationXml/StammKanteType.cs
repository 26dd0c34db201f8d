/*
 * Describes one edge between two nodes: its type, the inflow and outflow node ids with their types
 * and strands, invert heights, length, material, and optional sub-objects for profile, channel,
 * sewer, pipe and gutter. The decimal heights and the length each have a Specified flag read by
 * XmlSerializer. The two node strand properties fall back to the edge's own Strang when they have
 * no value of their own.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class StammKanteType {
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string KantenTyp { get; set; }
        
        public string KnotenZulauf { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string KnotenZulaufTyp { get; set; }

		private string m_knotenZulaufStrang;
        /// <summary>
        /// Returns m_knotenZulaufStrang unless it is null or empty, and Strang otherwise. For
        /// example, with Strang "S1" and nothing set it returns "S1", and setting "" still yields
        /// "S1". Because the serializer reads this getter, the fallback value is also what gets
        /// written.
        /// </summary>
        public string KnotenZulaufStrang
        {
            get
            {
                if (String.IsNullOrEmpty(m_knotenZulaufStrang))
                {
                    return this.Strang;
                }
                else
                {
                    return m_knotenZulaufStrang;
                }
            }
            set { m_knotenZulaufStrang = value; }
        }
        
        public string KnotenAblauf { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string KnotenAblaufTyp { get; set; }

        private string m_knotenAblaufStrang;
        /// <summary>
        /// Same fallback as KnotenZulaufStrang, for the outflow side: an unset or empty value
        /// yields Strang.
        /// </summary>
        public string KnotenAblaufStrang
        {
            get
            {
                if (String.IsNullOrEmpty(m_knotenAblaufStrang))
                {
                    return this.Strang;
                }
                else
                {
                    return m_knotenAblaufStrang;
                }
            }
            set { m_knotenAblaufStrang = value; }
        }
        
        /// <summary>
        /// Carries the pattern 0.000, which in .NET formatting gives three decimals, so 12.3456
        /// shows as 12.346. The value is written only while SohlhoeheZulaufSpecified is true.
        /// </summary>
        [DecimalFormatter("0.000")]
        public decimal SohlhoeheZulauf {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SohlhoeheZulaufSpecified { get; set; }
        
        [DecimalFormatter("0.000")]
        public decimal SohlhoeheAblauf {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SohlhoeheAblaufSpecified { get; set; }
        
        public string Strang { get; set; }
        
        /// <summary>
        /// Uses a two-decimal pattern, unlike the three decimals used for the heights. It is
        /// written only while LaengeSpecified is true.
        /// </summary>
        [DecimalFormatter("0.00")]
        public decimal Laenge {
            get;
            set ;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaengeSpecified { get; set; }
        
        public string Material { get; set; }

        public ProfilType Profil { get; set; }

        public GerinneType Gerinne { get; set; }
       
        public HaltungType Haltung { get; set; }

        public LeitungType Leitung { get; set; }
         
        public RinneType Rinne { get; set; }
    }
}
