/*
 * Deserialization target for a Rohrprofil element, adding only Profiltyp; Haltung points to it
 * through RohrprofilRef.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [Serializable]
    [XmlRootAttribute("Rohrprofil", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Rohrprofil : InterlisAbwasserBase
    {
        public string Profiltyp { get; set; }
    }
}
