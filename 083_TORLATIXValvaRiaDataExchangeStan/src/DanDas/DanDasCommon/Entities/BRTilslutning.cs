/*
 * Models one record of integer, decimal, date and text values for XmlSerializer. Every property
 * reads and writes through GetPropValue and SetPropValue of XmlModelBaseType, keyed by nameof, so
 * each value lives in the base class's store and not in a field here. While writing, XmlSerializer
 * calls each public ShouldSerializeX method and leaves out element X when it returns false, which
 * here happens when IsPropValueNull reports X as null. No value is checked in this class.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Common.XmlModels;
using System;
using System.Data.Entity;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{

    public class BRTilslutning : XmlModelBaseType
    {
        /// <summary>
        /// Nullable, so an unset reference stays distinct from 0 and can be left out of the XML by
        /// ShouldSerializeUrreference1.
        /// </summary>
        public virtual int? Urreference1
        {
            get { return GetPropValue<int?>(nameof(Urreference1)); }
            set { SetPropValue<int?>(value, nameof(Urreference1)); }
        }
        /// <summary>
        /// Decimal keeps base-10 values exact, so 1.25 is stored as 1.25 and not as a nearby binary
        /// fraction. XmlSerializer writes it with a point as separator whatever the current
        /// culture.
        /// </summary>
        public virtual decimal? Nedstik
        {
            get { return GetPropValue<decimal?>(nameof(Nedstik)); }
            set { SetPropValue<decimal?>(value, nameof(Nedstik)); }
        }
        public virtual string Bemaerkning
        {
            get { return GetPropValue<string>(nameof(Bemaerkning)); }
            set { SetPropValue<string>(value, nameof(Bemaerkning)); }
        }
        /// <summary>
        /// Written in xs:dateTime form with the DateTime kind carried over: a Utc value ends in Z
        /// and a Local one carries an offset.
        /// </summary>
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
        public virtual int? Urreference2
        {
            get { return GetPropValue<int?>(nameof(Urreference2)); }
            set { SetPropValue<int?>(value, nameof(Urreference2)); }
        }

        /// <summary>
        /// Unlike the other numbers here, Stiknr is a plain int, so callers cannot assign null to
        /// it.
        /// </summary>
        public virtual int Stiknr
        {
            get { return GetPropValue<int>(nameof(Stiknr)); }
            set { SetPropValue<int>(value, nameof(Stiknr)); }
        }

        public virtual int? TilslutningKode
        {
            get { return GetPropValue<int?>(nameof(TilslutningKode)); }
            set { SetPropValue<int?>(value, nameof(TilslutningKode)); }
        }

        public virtual string Tvaersnit
        {
            get { return GetPropValue<string>(nameof(Tvaersnit)); }
            set { SetPropValue<string>(value, nameof(Tvaersnit)); }
        }

        /// <summary>
        /// Dim and DimBST are stored and tested separately, so either, both or neither may appear
        /// in the output, and nothing here keeps them consistent.
        /// </summary>
        public virtual int? Dim
        {
            get { return GetPropValue<int?>(nameof(Dim)); }
            set { SetPropValue<int?>(value, nameof(Dim)); }
        }

        public virtual string DimBST
        {
            get { return GetPropValue<string>(nameof(DimBST)); }
            set { SetPropValue<string>(value, nameof(DimBST)); }
        }

        /// <summary>
        /// MaterialeKode and MaterialeBST are independent in the same way as Dim and DimBST.
        /// </summary>
        public virtual int? MaterialeKode
        {
            get { return GetPropValue<int?>(nameof(MaterialeKode)); }
            set { SetPropValue<int?>(value, nameof(MaterialeKode)); }
        }

        public virtual string MaterialeBST
        {
            get { return GetPropValue<string>(nameof(MaterialeBST)); }
            set { SetPropValue<string>(value, nameof(MaterialeBST)); }
        }

        public virtual decimal? Kote
        {
            get { return GetPropValue<decimal?>(nameof(Kote)); }
            set { SetPropValue<decimal?>(value, nameof(Kote)); }
        }

        public virtual string Tilloebspunkt
        {
            get { return GetPropValue<string>(nameof(Tilloebspunkt)); }
            set { SetPropValue<string>(value, nameof(Tilloebspunkt)); }
        }

        public virtual string AndreForhold
        {
            get { return GetPropValue<string>(nameof(AndreForhold)); }
            set { SetPropValue<string>(value, nameof(AndreForhold)); }
        }

        /// <summary>
        /// Each of these methods must stay public and be named ShouldSerialize plus the exact
        /// property name. If a property is renamed without its method, XmlSerializer stops
        /// consulting the method and falls back to its default handling for that member.
        /// </summary>
        public bool ShouldSerializeUrreference1()
        {
            return !IsPropValueNull(nameof(Urreference1));
        }
        public bool ShouldSerializeNedstik()
        {
            return !IsPropValueNull(nameof(Nedstik));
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
        public bool ShouldSerializeUrreference2()
        {
            return !IsPropValueNull(nameof(Urreference2));
        }
        /// <summary>
        /// Stiknr cannot hold null, so this result depends entirely on how IsPropValueNull treats a
        /// value type stored under that name.
        /// </summary>
        public bool ShouldSerializeStiknr()
        {
            return !IsPropValueNull(nameof(Stiknr));
        }
        public bool ShouldSerializeTilslutningKode()
        {
            return !IsPropValueNull(nameof(TilslutningKode));
        }
        public bool ShouldSerializeTvaersnit()
        {
            return !IsPropValueNull(nameof(Tvaersnit));
        }
        public bool ShouldSerializeDim()
        {
            return !IsPropValueNull(nameof(Dim));
        }
        public bool ShouldSerializeDimBST()
        {
            return !IsPropValueNull(nameof(DimBST));
        }
        public bool ShouldSerializeMaterialeKode()
        {
            return !IsPropValueNull(nameof(MaterialeKode));
        }
        public bool ShouldSerializeMaterialeBST()
        {
            return !IsPropValueNull(nameof(MaterialeBST));
        }
        public bool ShouldSerializeKote()
        {
            return !IsPropValueNull(nameof(Kote));
        }
        public bool ShouldSerializeTilloebspunkt()
        {
            return !IsPropValueNull(nameof(Tilloebspunkt));
        }
        public bool ShouldSerializeAndreForhold()
        {
            return !IsPropValueNull(nameof(AndreForhold));
        }
    };
}
