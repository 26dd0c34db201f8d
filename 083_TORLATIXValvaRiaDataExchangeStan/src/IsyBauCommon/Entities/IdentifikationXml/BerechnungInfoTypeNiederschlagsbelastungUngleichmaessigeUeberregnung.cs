/*
 * Holds a list of area rainfall entries, serialized as repeated FlaechenNiederschlag elements with
 * no wrapper.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BerechnungInfoTypeNiederschlagsbelastungUngleichmaessigeUeberregnung
    {
        /// <summary>
        /// Has no initializer, so it stays null when the XML has no FlaechenNiederschlag elements.
        /// A null list writes nothing.
        /// </summary>
        private List<UeberregnungType> flaechenNiederschlagField;

        [System.Xml.Serialization.XmlElementAttribute("FlaechenNiederschlag")]
        public List<UeberregnungType> FlaechenNiederschlag
        {
            get
            {
                return this.flaechenNiederschlagField;
            }
            set
            {
                this.flaechenNiederschlagField = value;
            }
        }
    }
}
