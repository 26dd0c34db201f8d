/*
 * Holds location data: street and district keys and names, surface position, a comment and a
 * flood-area value. IsEmpty tells whether any of these is set.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class StammLageType {
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Strassenschluessel { get; set; }
        
        public string Strassenname { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Ortsteilschluessel { get; set; }
        
        public string Ortsteilname { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string LageOberflaeche { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string KommentarLage { get; set; }
        
        public string Ueberschwemmungsgebiet { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberschwemmungsgebietSpecified { get; set; }

        /// <summary>
        /// True only when all six strings are null or empty and UeberschwemmungsgebietSpecified is
        /// false. The Ueberschwemmungsgebiet text itself is not checked, so a value set without its
        /// flag still counts as empty. The property is get-only, so XmlSerializer does not write
        /// it.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return
                    string.IsNullOrEmpty(Strassenschluessel) &&
                    string.IsNullOrEmpty(Strassenname) &&
                    string.IsNullOrEmpty(Ortsteilschluessel) &&
                    string.IsNullOrEmpty(Ortsteilname) &&
                    string.IsNullOrEmpty(LageOberflaeche) &&
                    string.IsNullOrEmpty(KommentarLage) &&
                    !UeberschwemmungsgebietSpecified;
            }
        }
    }
}
