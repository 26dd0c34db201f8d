/*
 * XML-serializable settings holding separate per-catalog legend lists for sections, nodes and
 * laterals, each entry pairing a catalog key with its user class legend entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Reporting.Base
{

    [XmlRoot("ValvaRiaReportingClassificationLegend")]
    public class LegendOfClassificationSettings
    {

        /// <summary>
        /// All three lists start empty rather than null, so a new instance, or one deserialized
        /// without these elements, can be enumerated and appended to at once.
        /// </summary>
        public LegendOfClassificationSettings()
        {
            SectionLegendOfClassification = new List<CatalogLegendOfUserClassModel>();
            NodeLegendOfClassification = new List<CatalogLegendOfUserClassModel>();
            LateralLegendOfClassification = new List<CatalogLegendOfUserClassModel>();
        }

        [XmlArray]
        public List<CatalogLegendOfUserClassModel> SectionLegendOfClassification { get; set; }

        [XmlArray]
        public List<CatalogLegendOfUserClassModel> NodeLegendOfClassification { get; set; }

        [XmlArray]
        public List<CatalogLegendOfUserClassModel> LateralLegendOfClassification { get; set; }
    }
}
