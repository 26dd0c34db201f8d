/*
 * VSADSSMini is the container for one VSA-DSS Mini transfer, with one list for each class. Each
 * list is bound to its fully qualified INTERLIS element name and starts empty rather than null.
 * HasData reports whether any pipe profiles, nodes or lines are present.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.VSA_DSS_Mini
{
    public class VSADSSMini
    {
        [XmlElement("VSADSSMINI_2020_LV95.VSADSSMini.Rohrprofil")]
        public InterlisList<Rohrprofil> Rohrprofil { get; set; } = [];

        [XmlElement("VSADSSMINI_2020_LV95.VSADSSMini.Knoten")]
        public InterlisList<Knoten> Knoten { get; set; } = [];

        [XmlElement("VSADSSMINI_2020_LV95.VSADSSMini.Leitung")]
        public InterlisList<Leitung> Leitung { get; set; } = [];

        [XmlElement("SIA405_Base_Abwasser_LV95.Administration.Organisation")]
        public InterlisList<Organisation> Organisation { get; set; } = [];

        /// <summary>
        /// Organisation is not checked, so a transfer holding only organisations counts as empty. A
        /// null list compares as false here.
        /// </summary>
        public bool HasData()
        {
            return Rohrprofil?.Count > 0 || Knoten?.Count > 0 || Leitung?.Count > 0;
        }
    }
}
