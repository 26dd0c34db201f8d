/*
 * Procedure record with an identifier, an integer-typed designation, a token description and a
 * list of target values.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class Verfahrentype 
    {
        public string Verfahrenskennung { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string Verfahrensbezeichnung { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Verfahrensbeschreibung { get; set; }

        /// <summary>
        /// Written as a Zielgroessen wrapper with one Zielgroesse child per entry. The list is null
        /// until assigned.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Zielgroesse", IsNullable = false)]
        public List<ZielgroesseType> Zielgroessen
        {
            get;
            set;
        }

    }
}
