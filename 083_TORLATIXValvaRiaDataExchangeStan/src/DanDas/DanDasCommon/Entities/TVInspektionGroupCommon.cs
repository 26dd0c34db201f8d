/*
 * Abstract base for a group of inspection records, pairing an optional Referencesys block and
 * FirmaGroup with a list of TVInspektionType items, all kept in the base property store. Each
 * ShouldSerialize method leaves its part out of the XML when it holds nothing to write.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    public abstract class TVInspektionGroupCommon
        : Common.XmlModels.XmlModelBaseType
    {
        public virtual ReferencesysType Referencesys
        {
            get { return GetPropValue<ReferencesysType>(); }
            set { SetPropValue(value); }
        }

        /// <summary>
        /// XmlElement on a list makes the serializer write each item as a repeated TVInspektion
        /// element directly inside the group, with no wrapping list element.
        /// </summary>
        [XmlElement("TVInspektion")]
        public virtual List<TVInspektionType> TVInspektion
        {
            get { return GetPropValue<List<TVInspektionType>>(); }
            set { SetPropValue(value); }
        }

        public virtual FirmaGroup FirmaGroup
        {
            get { return GetPropValue<FirmaGroup>(); }
            set { SetPropValue(value); }
        }

        public bool ShouldSerializeReferencesys()
        {
            // The && short-circuits, so HasValues() is never called on a null Referencesys; a
            // non-null object whose HasValues() is false is also skipped.
            return !IsPropValueNull("Referencesys") && Referencesys.HasValues();
        }

        public bool ShouldSerializeTVInspektion()
        {
            return TVInspektion?.Count > 0;
        }

        public bool ShouldSerializeFirmaGroup()
        {
            // A null FirmaGroup, a null Firma list or an empty list each make the comparison null
            // or false, so the group is omitted; one company gives 1 > 0, true.
            return FirmaGroup?.Firma?.Count > 0;
        }
    }
}
