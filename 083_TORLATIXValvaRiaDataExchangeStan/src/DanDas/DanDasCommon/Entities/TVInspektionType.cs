/*
 * Models one inspection record as a flat set of optional fields plus nested report, line-object
 * and observation data, all read and written through the base class's GetPropValue/SetPropValue
 * store rather than backing fields. XmlSerializer turns it into XML: Rapportnr becomes an
 * attribute, the other scalars become child elements, and the two lists become wrapped child
 * lists. Each ShouldSerializeX method tells the serializer whether X is written. Scalars are
 * skipped when IsPropValueNull reports them null, and lists are skipped when null or empty, so an
 * unset field leaves nothing in the output rather than an empty or nil element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    /// <summary>
    /// Instances are the items of TVInspektionGroupCommon.TVInspektion, where each one is written
    /// as its own repeated TVInspektion element.
    /// </summary>
    public class TVInspektionType
        : Common.XmlModels.XmlModelBaseType
    {
        /// <summary>
        /// As with every property here, the getter reads the value back from the base store typed
        /// by the property, and the setter hands it to SetPropValue. The ShouldSerialize methods
        /// below query that same store by name through IsPropValueNull.
        /// </summary>
        public virtual string Kundenavn
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string Sagsnavn
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        /// <summary>
        /// Serialized as an attribute on the record's element rather than as a child element. It
        /// has no ShouldSerializeRapportnr method, so inclusion follows the serializer's default,
        /// which leaves out an attribute whose string value is null.
        /// </summary>
        [XmlAttribute]
        public virtual string Rapportnr
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        /// <summary>
        /// Nullable value type: left to itself the serializer would write a null here as an element
        /// marked xsi:nil. ShouldSerializeDatoUdfoert makes it be omitted instead, and the other
        /// DateTime?, int? and decimal? properties each have a matching method for the same
        /// purpose.
        /// </summary>
        public virtual DateTime? DatoUdfoert
        {
            get { return GetPropValue<DateTime?>(); }
            set { SetPropValue(value); }
        }

        public virtual string Entreprenoer
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string Operatoer
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual int? VejrligKode
        {
            get { return GetPropValue<int?>(); }
            set { SetPropValue(value); }
        }

        public virtual string Bemaerkning
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual DateTime? DatoOpdateret
        {
            get { return GetPropValue<DateTime?>(); }
            set { SetPropValue(value); }
        }

        public virtual DateTime? DatoOprettet
        {
            get { return GetPropValue<DateTime?>(); }
            set { SetPropValue(value); }
        }

        public virtual DateTime? DatoRapport
        {
            get { return GetPropValue<DateTime?>(); }
            set { SetPropValue(value); }
        }

        public virtual string Dokumentnavn
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string DokFil
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string Initialer
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string Projekterende
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        /// <summary>
        /// Unlike the other codes this is a plain int, so callers never see null from the getter.
        /// Whether it is written is decided by IsPropValueNull in ShouldSerializeRapporttypeKode,
        /// not by the int value returned here.
        /// </summary>
        public virtual int RapporttypeKode
        {
            get { return GetPropValue<int>(); }
            set { SetPropValue(value); }
        }

        public virtual string Vognnummer
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string Aarsag
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string MedieNr
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual int? InspMetodeKode
        {
            get { return GetPropValue<int?>(); }
            set { SetPropValue(value); }
        }

        public virtual int? SystemKode
        {
            get { return GetPropValue<int?>(); }
            set { SetPropValue(value); }
        }

        public virtual string Renset
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string Medstroems
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual int? BrugKode
        {
            get { return GetPropValue<int?>(); }
            set { SetPropValue(value); }
        }

        /// <summary>
        /// Stop1, Stop2, MaaltLaengde and Difference are stored exactly as set. Nothing in this
        /// class derives one from another, so any consistency between them must be kept by the code
        /// that assigns them.
        /// </summary>
        public virtual decimal? Stop1
        {
            get { return GetPropValue<decimal?>(); }
            set { SetPropValue(value); }
        }

        public virtual decimal? Stop2
        {
            get { return GetPropValue<decimal?>(); }
            set { SetPropValue(value); }
        }

        public virtual decimal? MaaltLaengde
        {
            get { return GetPropValue<decimal?>(); }
            set { SetPropValue(value); }
        }

        public virtual decimal? Difference
        {
            get { return GetPropValue<decimal?>(); }
            set { SetPropValue(value); }
        }

        public virtual string Tekstfil
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string FilmFil
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual decimal? FI
        {
            get { return GetPropValue<decimal?>(); }
            set { SetPropValue(value); }
        }

        public virtual string StikStartpunktnr
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string StikSlutpunktnr
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual decimal? Stikafstand
        {
            get { return GetPropValue<decimal?>(); }
            set { SetPropValue(value); }
        }

        public virtual int? StikUrref
        {
            get { return GetPropValue<int?>(); }
            set { SetPropValue(value); }
        }

        public virtual int? StikLedningsnr
        {
            get { return GetPropValue<int?>(); }
            set { SetPropValue(value); }
        }

        public virtual string StikUr6Slutpunktnr
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string Lokalitet
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual int? Adressenr
        {
            get { return GetPropValue<int?>(); }
            set { SetPropValue(value); }
        }

        public virtual string GenerelBem
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual int? StartpunktKode
        {
            get { return GetPropValue<int?>(); }
            set { SetPropValue(value); }
        }

        public virtual string Startpunktnr
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual int? SlutpunktKode
        {
            get { return GetPropValue<int?>(); }
            set { SetPropValue(value); }
        }

        public virtual string Slutpunktnr
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        /// <summary>
        /// Nested complex element. Its own ShouldSerializeFraKnudenavn and
        /// ShouldSerializeModKnudenavn decide which names appear inside it once this record decides
        /// to write it.
        /// </summary>
        public virtual RapportFraTilType RapportFraTil
        {
            get { return GetPropValue<RapportFraTilType>(); }
            set { SetPropValue(value); }
        }

        public virtual int? Ledningsnr
        {
            get { return GetPropValue<int?>(); }
            set { SetPropValue(value); }
        }

        /// <summary>
        /// Without an XmlElement attribute the serializer writes this list inside a wrapper element
        /// named after the property, with one child per item. This differs from TVInspektion in
        /// TVInspektionGroupCommon, whose items are written directly with no wrapper.
        /// </summary>
        public virtual List<LedningObjekt> LedningObjektItems
        {
            get { return GetPropValue<List<LedningObjekt>>(); }
            set { SetPropValue(value); }
        }

        /// <summary>
        /// Serialized with the same wrapped layout as LedningObjektItems, and omitted under the
        /// same null-or-empty rule.
        /// </summary>
        public virtual List<TVObs> TVObsItems
        {
            get { return GetPropValue<List<TVObs>>(); }
            set { SetPropValue(value); }
        }

        /// <summary>
        /// The serializer finds this method by the name ShouldSerialize plus the exact property
        /// name. The string literal must also match that name, so renaming a property without
        /// updating both changes what is written, with no compile error.
        /// </summary>
        public bool ShouldSerializeKundenavn()
        {
            return !IsPropValueNull("Kundenavn");
        }

        public bool ShouldSerializeSagsnavn()
        {
            return !IsPropValueNull("Sagsnavn");
        }

        public bool ShouldSerializeDatoUdfoert()
        {
            return !IsPropValueNull("DatoUdfoert");
        }

        public bool ShouldSerializeEntreprenoer()
        {
            return !IsPropValueNull("Entreprenoer");
        }

        public bool ShouldSerializeOperatoer()
        {
            return !IsPropValueNull("Operatoer");
        }

        public bool ShouldSerializeVejrligKode()
        {
            return !IsPropValueNull("VejrligKode");
        }

        public bool ShouldSerializeBemaerkning()
        {
            return !IsPropValueNull("Bemaerkning");
        }

        public bool ShouldSerializeDatoOpdateret()
        {
            return !IsPropValueNull("DatoOpdateret");
        }

        public bool ShouldSerializeDatoOprettet()
        {
            return !IsPropValueNull("DatoOprettet");
        }

        public bool ShouldSerializeDatoRapport()
        {
            return !IsPropValueNull("DatoRapport");
        }

        public bool ShouldSerializeDokumentnavn()
        {
            return !IsPropValueNull("Dokumentnavn");
        }

        public bool ShouldSerializeDokFil()
        {
            return !IsPropValueNull("DokFil");
        }

        public bool ShouldSerializeInitialer()
        {
            return !IsPropValueNull("Initialer");
        }

        public bool ShouldSerializeProjekterende()
        {
            return !IsPropValueNull("Projekterende");
        }

        /// <summary>
        /// Because the property cannot hold null, this store check is the only way RapporttypeKode
        /// is left out of the XML; a getter result of 0 on its own does not exclude it.
        /// </summary>
        public bool ShouldSerializeRapporttypeKode()
        {
            return !IsPropValueNull("RapporttypeKode");
        }

        public bool ShouldSerializeVognnummer()
        {
            return !IsPropValueNull("Vognnummer");
        }

        public bool ShouldSerializeAarsag()
        {
            return !IsPropValueNull("Aarsag");
        }

        public bool ShouldSerializeMedieNr()
        {
            return !IsPropValueNull("MedieNr");
        }

        public bool ShouldSerializeInspMetodeKode()
        {
            return !IsPropValueNull("InspMetodeKode");
        }

        public bool ShouldSerializeSystemKode()
        {
            return !IsPropValueNull("SystemKode");
        }

        public bool ShouldSerializeRenset()
        {
            return !IsPropValueNull("Renset");
        }

        public bool ShouldSerializeMedstroems()
        {
            return !IsPropValueNull("Medstroems");
        }

        public bool ShouldSerializeBrugKode()
        {
            return !IsPropValueNull("BrugKode");
        }

        public bool ShouldSerializeStop1()
        {
            return !IsPropValueNull("Stop1");
        }

        public bool ShouldSerializeStop2()
        {
            return !IsPropValueNull("Stop2");
        }

        public bool ShouldSerializeMaaltLaengde()
        {
            return !IsPropValueNull("MaaltLaengde");
        }

        public bool ShouldSerializeDifference()
        {
            return !IsPropValueNull("Difference");
        }

        public bool ShouldSerializeTekstfil()
        {
            return !IsPropValueNull("Tekstfil");
        }

        public bool ShouldSerializeFilmFil()
        {
            return !IsPropValueNull("FilmFil");
        }

        /// <summary>
        /// Follows the same store check as every scalar here; the method name must match the
        /// property name's exact casing for the serializer to find it.
        /// </summary>
        public bool ShouldSerializeFI()
        {
            return !IsPropValueNull("FI");
        }

        public bool ShouldSerializeLedningsnr()
        {
            return !IsPropValueNull("Ledningsnr");
        }

        public bool ShouldSerializeStartpunktKode()
        {
            return !IsPropValueNull("StartpunktKode");
        }

        public bool ShouldSerializeStartpunktnr()
        {
            return !IsPropValueNull("Startpunktnr");
        }

        public bool ShouldSerializeSlutpunktKode()
        {
            return !IsPropValueNull("SlutpunktKode");
        }

        public bool ShouldSerializeSlutpunktnr()
        {
            return !IsPropValueNull("Slutpunktnr");
        }

        /// <summary>
        /// The Stik fields from here to StikUr6Slutpunktnr are independent optional values, each
        /// included or dropped on its own. Setting one does not cause any of the others to be
        /// written.
        /// </summary>
        public bool ShouldSerializeStikStartpunktnr()
        {
            return !IsPropValueNull("StikStartpunktnr");
        }

        public bool ShouldSerializeStikSlutpunktnr()
        {
            return !IsPropValueNull("StikSlutpunktnr");
        }

        public bool ShouldSerializeStikafstand()
        {
            return !IsPropValueNull("Stikafstand");
        }

        public bool ShouldSerializeStikUrref()
        {
            return !IsPropValueNull("StikUrref");
        }

        public bool ShouldSerializeStikLedningsnr()
        {
            return !IsPropValueNull("StikLedningsnr");
        }

        public bool ShouldSerializeStikUr6Slutpunktnr()
        {
            return !IsPropValueNull("StikUr6Slutpunktnr");
        }

        public bool ShouldSerializeLokalitet()
        {
            return !IsPropValueNull("Lokalitet");
        }

        public bool ShouldSerializeAdressenr()
        {
            return !IsPropValueNull("Adressenr");
        }

        public bool ShouldSerializeGenerelBem()
        {
            return !IsPropValueNull("GenerelBem");
        }

        /// <summary>
        /// Tests only that a RapportFraTil object is stored. There is no HasValues check like the
        /// one TVInspektionGroupCommon applies to Referencesys, so an instance with both names null
        /// still produces an empty RapportFraTil element.
        /// </summary>
        public bool ShouldSerializeRapportFraTil()
        {
            return !IsPropValueNull("RapportFraTil");
        }

        /// <summary>
        /// The null-conditional Count yields an int? that is null for a missing list, and null &gt;
        /// 0 is false, so a null list and an empty list are both skipped. A list of three items
        /// gives 3 &gt; 0, which is true.
        /// </summary>
        public bool ShouldSerializeLedningObjektItems()
        {
            return LedningObjektItems?.Count > 0;
        }

        /// <summary>
        /// Same null-or-empty test as ShouldSerializeLedningObjektItems. An empty list set on
        /// purpose is therefore indistinguishable in the output from no list at all.
        /// </summary>
        public bool ShouldSerializeTVObsItems()
        {
            return TVObsItems?.Count > 0;
        }
    }
}
