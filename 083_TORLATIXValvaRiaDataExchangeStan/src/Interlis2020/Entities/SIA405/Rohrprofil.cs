/*
 * Rohrprofil entity that carries only Profiltyp; Haltung refers to it through RohrprofilRef.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("Rohrprofil", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Rohrprofil : InterlisAbwasserBase
    {
        public string Profiltyp { get; set; }
    }
}
