/*
 * Serializes as an XML element named Organisation in the INTERLIS 2.3 namespace, adding
 * organisation type and status strings to the members of InterlisAbwasserBase.
 */
using TORLATIX.ValvaRia.Data.EF;

using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    [Serializable]
    [XmlRoot("Organisation", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Organisation : InterlisAbwasserBase
    {
        /// <summary>
        /// Represents Organisationstyp
        /// </summary>
        public string Organisationstyp { get; set; }

        /// <summary>
        /// Represents Status
        /// </summary>
        public string Status { get; set; }
    }
}
