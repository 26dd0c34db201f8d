/*
 * Pairs the run description with its hydraulic objects. The objects are written as repeated
 * HydraulikObjekt elements with no wrapper, and the list stays null when none are read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BerechnungType
    {
        private List<BerechnungObjektType> m_hydraulikObjektField;

        public BerechnungInfoType BerechnungInfo { get; set; }

        [XmlElement("HydraulikObjekt")]
        public List<BerechnungObjektType> HydraulikObjekt
        {
            get { return this.m_hydraulikObjektField; }
            set { this.m_hydraulikObjektField = value; }
        }
    }
}
