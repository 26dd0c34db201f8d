/*
 * Describes a treatment facility by combination flag, combination kind and optional bypass, plus
 * an Anlagen wrapper with one Anlage element per item. Like the basin, it gets an unserialized
 * per-instance NodeBuildingPk.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BehandlungsanlageType
    {
        public BehandlungsanlageType()
        {
            NodeBuildingPk = Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid NodeBuildingPk { get; set; }

        public string Kombinationsanlage { get; set; }

        public string Kombinationsart { get; set; }

        /// <summary>
        /// Defaults to false, so Bypass is left out of the output until this flag is set, even when
        /// Bypass holds text.
        /// </summary>
        [XmlIgnore]
        public bool BypassSpecified { get; set; }

        public string Bypass { get; set; }

        private List<AnlageType> m_anlagenField;

        [XmlArrayItem("Anlage", IsNullable = false)]
        public List<AnlageType> Anlagen
        {
            get { return this.m_anlagenField; }
            set { this.m_anlagenField = value; }
        }
    }
}
