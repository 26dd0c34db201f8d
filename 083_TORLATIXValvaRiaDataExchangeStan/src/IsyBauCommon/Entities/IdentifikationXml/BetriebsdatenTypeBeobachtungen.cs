/*
 * Groups observations into groundwater stations and soil parameter sets. Each list is serialized
 * inside a wrapper named after the property, Grundwasser or Boden, with one GWMessstelle or
 * Bodenkennwerte element per item.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BetriebsdatenTypeBeobachtungen
    {

        /// <summary>
        /// Both lists start null and stay null when their wrapper element is absent from the XML
        /// being read.
        /// </summary>
        private List<BodenkennwerteType> bodenField;

        private List<GWMessstelleType> grundwasserField;

        [System.Xml.Serialization.XmlArrayItemAttribute("GWMessstelle", IsNullable = false)]
        public List<GWMessstelleType> Grundwasser
        {
            get
            {
                return this.grundwasserField;
            }
            set
            {
                this.grundwasserField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Bodenkennwerte", IsNullable = false)]
        public List<BodenkennwerteType> Boden
        {
            get
            {
                return this.bodenField;
            }
            set
            {
                this.bodenField = value;
            }
        }
    }
}
