/*
 * Models one record of integer, decimal, date and text values for XmlSerializer, with each
 * property kept in the XmlModelBaseType property store under its own name. Each public
 * ShouldSerializeX method lets the serializer skip element X when IsPropValueNull reports it null.
 * The layout mirrors BRTilslutning, but here Stiknr is nullable and ElementKode is the
 * non-nullable value.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Common.XmlModels;
using System;
using System.Data.Entity;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{

    public class BRVurdering : XmlModelBaseType
    {
        /// <summary>
        /// Urreference1 and Urreference2 are independent nullable ints, so either can be set,
        /// written or left out without the other.
        /// </summary>
        public virtual int? Urreference1
        {
            get { return GetPropValue<int?>(nameof(Urreference1)); }
            set { SetPropValue<int?>(value, nameof(Urreference1)); }
        }
        public virtual int? Urreference2
        {
            get { return GetPropValue<int?>(nameof(Urreference2)); }
            set { SetPropValue<int?>(value, nameof(Urreference2)); }
        }
        public virtual string Bemaerkning
        {
            get { return GetPropValue<string>(nameof(Bemaerkning)); }
            set { SetPropValue<string>(value, nameof(Bemaerkning)); }
        }
        public virtual DateTime? DatoOpdateret
        {
            get { return GetPropValue<DateTime?>(nameof(DatoOpdateret)); }
            set { SetPropValue<DateTime?>(value, nameof(DatoOpdateret)); }
        }
        public virtual DateTime? DatoOprettet
        {
            get { return GetPropValue<DateTime?>(nameof(DatoOprettet)); }
            set { SetPropValue<DateTime?>(value, nameof(DatoOprettet)); }
        }
        public virtual string Initialer
        {
            get { return GetPropValue<string>(nameof(Initialer)); }
            set { SetPropValue<string>(value, nameof(Initialer)); }
        }
        /// <summary>
        /// Decimal keeps a value such as 0.35 exact in base 10, and it is written with a point
        /// separator regardless of the current culture.
        /// </summary>
        public virtual decimal? Nedstik
        {
            get { return GetPropValue<decimal?>(nameof(Nedstik)); }
            set { SetPropValue<decimal?>(value, nameof(Nedstik)); }
        }
        /// <summary>
        /// ElementKode is a plain int, so callers cannot assign null to it. Whether it is written
        /// still goes through ShouldSerializeElementKode.
        /// </summary>
        public virtual int ElementKode
        {
            get { return GetPropValue<int>(nameof(ElementKode)); }
            set { SetPropValue<int>(value, nameof(ElementKode)); }
        }
        /// <summary>
        /// Maaling and MaalingBST are stored and checked separately, so an integer form and a text
        /// form may both be written, or only one of them.
        /// </summary>
        public virtual int? Maaling
        {
            get { return GetPropValue<int?>(nameof(Maaling)); }
            set { SetPropValue<int?>(value, nameof(Maaling)); }
        }
        public virtual string MaalingBST
        {
            get { return GetPropValue<string>(nameof(MaalingBST)); }
            set { SetPropValue<string>(value, nameof(MaalingBST)); }
        }
        public virtual string ObsKategori
        {
            get { return GetPropValue<string>(nameof(ObsKategori)); }
            set { SetPropValue<string>(value, nameof(ObsKategori)); }
        }
        /// <summary>
        /// This class applies no range check, so any int that reaches the setter is passed to
        /// SetPropValue as given.
        /// </summary>
        public virtual int? Klasse
        {
            get { return GetPropValue<int?>(nameof(Klasse)); }
            set { SetPropValue<int?>(value, nameof(Klasse)); }
        }
        /// <summary>
        /// Type1 and Type2 are independent strings, and each is left out of the output on its own
        /// when IsPropValueNull reports it null.
        /// </summary>
        public virtual string Type1
        {
            get { return GetPropValue<string>(nameof(Type1)); }
            set { SetPropValue<string>(value, nameof(Type1)); }
        }
        public virtual string Type2
        {
            get { return GetPropValue<string>(nameof(Type2)); }
            set { SetPropValue<string>(value, nameof(Type2)); }
        }
        /// <summary>
        /// Stiknr is nullable here, while BRTilslutning declares it as a plain int, so code that
        /// copies between the two must handle the null case.
        /// </summary>
        public virtual int? Stiknr
        {
            get { return GetPropValue<int?>(nameof(Stiknr)); }
            set { SetPropValue<int?>(value, nameof(Stiknr)); }
        }
        /// <summary>
        /// XmlSerializer binds each method by the exact pattern ShouldSerialize plus property name,
        /// and the method must stay public. Renaming a property without its method stops the
        /// serializer from consulting the method.
        /// </summary>
        public bool ShouldSerializeUrreference1()
        {
            return !IsPropValueNull(nameof(Urreference1));
        }
        public bool ShouldSerializeUrreference2()
        {
            return !IsPropValueNull(nameof(Urreference2));
        }
        public bool ShouldSerializeBemaerkning()
        {
            return !IsPropValueNull(nameof(Bemaerkning));
        }
        public bool ShouldSerializeDatoOpdateret()
        {
            return !IsPropValueNull(nameof(DatoOpdateret));
        }
        public bool ShouldSerializeDatoOprettet()
        {
            return !IsPropValueNull(nameof(DatoOprettet));
        }
        public bool ShouldSerializeInitialer()
        {
            return !IsPropValueNull(nameof(Initialer));
        }
        public bool ShouldSerializeNedstik()
        {
            return !IsPropValueNull(nameof(Nedstik));
        }
        public bool ShouldSerializeElementKode()
        {
            return !IsPropValueNull(nameof(ElementKode));
        }
        public bool ShouldSerializeMaaling()
        {
            return !IsPropValueNull(nameof(Maaling));
        }
        public bool ShouldSerializeMaalingBST()
        {
            return !IsPropValueNull(nameof(MaalingBST));
        }
        public bool ShouldSerializeObsKategori()
        {
            return !IsPropValueNull(nameof(ObsKategori));
        }
        public bool ShouldSerializeKlasse()
        {
            return !IsPropValueNull(nameof(Klasse));
        }
        public bool ShouldSerializeType1()
        {
            return !IsPropValueNull(nameof(Type1));
        }
        public bool ShouldSerializeType2()
        {
            return !IsPropValueNull(nameof(Type2));
        }
        public bool ShouldSerializeStiknr()
        {
            return !IsPropValueNull(nameof(Stiknr));
        }
    };
}
