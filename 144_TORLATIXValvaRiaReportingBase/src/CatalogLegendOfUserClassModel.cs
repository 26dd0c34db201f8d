using TORLATIX.ValvaRia.Reporting.Base.Models;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    /// <summary>
    /// One catalog's legend entries, keyed by the catalog's primary key written as the XML
    /// attribute "Key".
    /// </summary>
    public class CatalogLegendOfUserClassModel
    {
        public List<LegendOfUserClassModel> LegendOfUserClassList { get; set; }

        /// <summary>
        ///This is the primary key for the selected catalog
        /// </summary>
        [XmlAttribute("Key")]
        public Guid CatalogKey { get; set; }

    }
}
