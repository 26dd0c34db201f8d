/*
 * Wraps a list of FirmaType records, written as repeated Firma elements, and writes nothing when
 * the list is null or empty.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Common.XmlModels;
using System.Collections.Generic;
using System.Data.Entity;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    public class FirmaGroup : XmlModelBaseType
    {
        /// <summary>
        /// Starting with an empty list lets callers Add at once, and ShouldSerializeFirma still
        /// hides the list until it holds an item.
        /// </summary>
        public FirmaGroup()
        {
            Firma = new List<FirmaType>();
        }
        [XmlElement("Firma")]
        public virtual List<FirmaType> Firma
        {
            get { return GetPropValue<List<FirmaType>>(nameof(Firma)); }
            set { SetPropValue<List<FirmaType>>(value, nameof(Firma)); }
        }
        public bool ShouldSerializeFirma()
        {
            return Firma?.Count > 0;
        }
    };
}
