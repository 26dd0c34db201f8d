/*
 * Groups a list of Broendrapport2010Type records with an optional Referencesys and FirmaGroup. Its
 * ShouldSerialize methods keep empty parts out of the XML.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Common.XmlModels;
using System.Collections.Generic;
using System.Data.Entity;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    public class Broendrapport2010GroupCommon : XmlModelBaseType
    {
        public virtual ReferencesysType Referencesys
        {
            get { return GetPropValue<ReferencesysType>(nameof(Referencesys)); }
            set { SetPropValue<ReferencesysType>(value, nameof(Referencesys)); }
        }

        /// <summary>
        /// XmlElement on a list writes each item as a repeated Broendrapport2010 element directly
        /// inside this one, with no wrapping list element.
        /// </summary>
        [XmlElement("Broendrapport2010")]
        public virtual List<Broendrapport2010Type> Broendrapport2010
        {
            get { return GetPropValue<List<Broendrapport2010Type>>(nameof(Broendrapport2010)); }
            set { SetPropValue<List<Broendrapport2010Type>>(value, nameof(Broendrapport2010)); }
        }

        public virtual FirmaGroup FirmaGroup
        {
            get => GetPropValue<FirmaGroup>(nameof(FirmaGroup));
            set => SetPropValue(value, nameof(FirmaGroup));
        }


        /// <summary>
        /// Written only when a value is stored and HasValues reports content.
        /// </summary>
        public bool ShouldSerializeReferencesys()
        {
            return !IsPropValueNull(nameof(Referencesys))
                   && Referencesys.HasValues();
        }
        public bool ShouldSerializeBroendrapport2010()
        {
            // A null list yields a null Count, and null > 0 is false, so both a null list and an
            // empty list are skipped.
            return Broendrapport2010?.Count > 0;
        }

        public bool ShouldSerializeFirmaGroup()
        {
            return FirmaGroup?.Firma?.Count > 0;
        }
    };
}
