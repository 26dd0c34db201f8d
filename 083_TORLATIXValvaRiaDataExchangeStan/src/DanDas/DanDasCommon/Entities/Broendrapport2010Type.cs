/*
 * Models one Broendrapport2010 record for XmlSerializer. It holds text, dates, decimals and
 * numeric codes, three child lists of BRDokument, BRTilslutning and BRVurdering, and Rapportnr,
 * which is written as an XML attribute. Each property reads and writes the XmlModelBaseType store
 * through GetPropValue and SetPropValue keyed by nameof, so this class has no backing fields.
 * While writing, XmlSerializer calls the matching public ShouldSerializeX method and omits X when
 * it returns false. Every such method here decides by IsPropValueNull alone, including those for
 * the lists.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Common.XmlModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    /// <summary>
    /// This class sets no XmlType or XmlRoot name. When it sits inside
    /// Broendrapport2010GroupCommon, its element name comes from the XmlElement attribute on that
    /// class's list.
    /// </summary>
    public class Broendrapport2010Type : XmlModelBaseType
    {
        /// <summary>
        /// Each getter returns what the base store holds under the property's name, and each setter
        /// hands its value to SetPropValue with no check in this class. Elements in practice follow
        /// the order in which the properties are declared, so moving a property changes where its
        /// element appears.
        /// </summary>
        public virtual string Kundenavn
        {
            get { return GetPropValue<string>(nameof(Kundenavn)); }
            set { SetPropValue<string>(value, nameof(Kundenavn)); }
        }
        public virtual string Sagsnavn
        {
            get { return GetPropValue<string>(nameof(Sagsnavn)); }
            set { SetPropValue<string>(value, nameof(Sagsnavn)); }
        }
        /// <summary>
        /// Nullable dates are written in xs:dateTime form with the DateTime kind carried over: a
        /// Utc value ends in Z and a Local one gets an offset.
        /// </summary>
        public virtual DateTime? DatoUdfoert
        {
            get { return GetPropValue<DateTime?>(nameof(DatoUdfoert)); }
            set { SetPropValue<DateTime?>(value, nameof(DatoUdfoert)); }
        }
        public virtual string Entreprenoer
        {
            get { return GetPropValue<string>(nameof(Entreprenoer)); }
            set { SetPropValue<string>(value, nameof(Entreprenoer)); }
        }
        public virtual string Operatoer
        {
            get { return GetPropValue<string>(nameof(Operatoer)); }
            set { SetPropValue<string>(value, nameof(Operatoer)); }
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
        public virtual DateTime? DatoRapport
        {
            get { return GetPropValue<DateTime?>(nameof(DatoRapport)); }
            set { SetPropValue<DateTime?>(value, nameof(DatoRapport)); }
        }
        /// <summary>
        /// DokFil and Dokumentnavn are separate strings, each tested on its own by its
        /// ShouldSerialize method, so either may appear without the other.
        /// </summary>
        public virtual string DokFil
        {
            get { return GetPropValue<string>(nameof(DokFil)); }
            set { SetPropValue<string>(value, nameof(DokFil)); }
        }
        public virtual string Dokumentnavn
        {
            get { return GetPropValue<string>(nameof(Dokumentnavn)); }
            set { SetPropValue<string>(value, nameof(Dokumentnavn)); }
        }
        public virtual string Initialer
        {
            get { return GetPropValue<string>(nameof(Initialer)); }
            set { SetPropValue<string>(value, nameof(Initialer)); }
        }
        public virtual string Projekterende
        {
            get { return GetPropValue<string>(nameof(Projekterende)); }
            set { SetPropValue<string>(value, nameof(Projekterende)); }
        }
        /// <summary>
        /// RapporttypeKode is the only plain int in this class, so callers cannot assign null to
        /// it. Every other number here is nullable.
        /// </summary>
        public virtual int RapporttypeKode
        {
            get { return GetPropValue<int>(nameof(RapporttypeKode)); }
            set { SetPropValue<int>(value, nameof(RapporttypeKode)); }
        }
        public virtual string Vognnummer
        {
            get { return GetPropValue<string>(nameof(Vognnummer)); }
            set { SetPropValue<string>(value, nameof(Vognnummer)); }
        }
        public virtual string Vejnavn
        {
            get { return GetPropValue<string>(nameof(Vejnavn)); }
            set { SetPropValue<string>(value, nameof(Vejnavn)); }
        }
        /// <summary>
        /// Nullable, so an unset Adressenr stays distinct from 0 and can be left out of the XML.
        /// </summary>
        public virtual int? Adressenr
        {
            get { return GetPropValue<int?>(nameof(Adressenr)); }
            set { SetPropValue<int?>(value, nameof(Adressenr)); }
        }
        public virtual string Aarsag
        {
            get { return GetPropValue<string>(nameof(Aarsag)); }
            set { SetPropValue<string>(value, nameof(Aarsag)); }
        }
        /// <summary>
        /// Like the other Kode members, this is a nullable int with no range or code-list check in
        /// this class.
        /// </summary>
        public virtual int? InspmetKode
        {
            get { return GetPropValue<int?>(nameof(InspmetKode)); }
            set { SetPropValue<int?>(value, nameof(InspmetKode)); }
        }
        public virtual int? AfbrudtKode
        {
            get { return GetPropValue<int?>(nameof(AfbrudtKode)); }
            set { SetPropValue<int?>(value, nameof(AfbrudtKode)); }
        }
        /// <summary>
        /// Broendnr is a string, so a value such as 007 keeps its leading zeros exactly as written.
        /// </summary>
        public virtual string Broendnr
        {
            get { return GetPropValue<string>(nameof(Broendnr)); }
            set { SetPropValue<string>(value, nameof(Broendnr)); }
        }
        /// <summary>
        /// Coordinates and levels use decimal, so a value such as 6123456.78 keeps its digits
        /// exactly. XmlSerializer writes it with a point separator whatever the current culture.
        /// </summary>
        public virtual decimal? XKoordinat
        {
            get { return GetPropValue<decimal?>(nameof(XKoordinat)); }
            set { SetPropValue<decimal?>(value, nameof(XKoordinat)); }
        }
        public virtual decimal? YKoordinat
        {
            get { return GetPropValue<decimal?>(nameof(YKoordinat)); }
            set { SetPropValue<decimal?>(value, nameof(YKoordinat)); }
        }
        /// <summary>
        /// Daekselkote and Bundkote are stored separately, and no difference between them is
        /// computed or checked here.
        /// </summary>
        public virtual decimal? Daekselkote
        {
            get { return GetPropValue<decimal?>(nameof(Daekselkote)); }
            set { SetPropValue<decimal?>(value, nameof(Daekselkote)); }
        }
        public virtual decimal? Bundkote
        {
            get { return GetPropValue<decimal?>(nameof(Bundkote)); }
            set { SetPropValue<decimal?>(value, nameof(Bundkote)); }
        }
        public virtual decimal? NedstikBund
        {
            get { return GetPropValue<decimal?>(nameof(NedstikBund)); }
            set { SetPropValue<decimal?>(value, nameof(NedstikBund)); }
        }
        public virtual int? TypeAfloebKode
        {
            get { return GetPropValue<int?>(nameof(TypeAfloebKode)); }
            set { SetPropValue<int?>(value, nameof(TypeAfloebKode)); }
        }
        public virtual int? VejrligKode
        {
            get { return GetPropValue<int?>(nameof(VejrligKode)); }
            set { SetPropValue<int?>(value, nameof(VejrligKode)); }
        }
        public virtual int? BeliggenhedKode
        {
            get { return GetPropValue<int?>(nameof(BeliggenhedKode)); }
            set { SetPropValue<int?>(value, nameof(BeliggenhedKode)); }
        }
        public virtual int? BrugKode
        {
            get { return GetPropValue<int?>(nameof(BrugKode)); }
            set { SetPropValue<int?>(value, nameof(BrugKode)); }
        }
        public virtual int? BroendKode
        {
            get { return GetPropValue<int?>(nameof(BroendKode)); }
            set { SetPropValue<int?>(value, nameof(BroendKode)); }
        }
        public virtual int? BroendformKode
        {
            get { return GetPropValue<int?>(nameof(BroendformKode)); }
            set { SetPropValue<int?>(value, nameof(BroendformKode)); }
        }
        public virtual int? Broenddim
        {
            get { return GetPropValue<int?>(nameof(Broenddim)); }
            set { SetPropValue<int?>(value, nameof(Broenddim)); }
        }
        public virtual int? BroendmatKode
        {
            get { return GetPropValue<int?>(nameof(BroendmatKode)); }
            set { SetPropValue<int?>(value, nameof(BroendmatKode)); }
        }
        public virtual int? NedstigningKode
        {
            get { return GetPropValue<int?>(nameof(NedstigningKode)); }
            set { SetPropValue<int?>(value, nameof(NedstigningKode)); }
        }
        public virtual int? DaekselKode
        {
            get { return GetPropValue<int?>(nameof(DaekselKode)); }
            set { SetPropValue<int?>(value, nameof(DaekselKode)); }
        }
        public virtual int? DaekselmatKode
        {
            get { return GetPropValue<int?>(nameof(DaekselmatKode)); }
            set { SetPropValue<int?>(value, nameof(DaekselmatKode)); }
        }
        /// <summary>
        /// Broenddim is an int while Daekseldim is a string, so the two take different XML forms
        /// and cannot be compared directly.
        /// </summary>
        public virtual string Daekseldim
        {
            get { return GetPropValue<string>(nameof(Daekseldim)); }
            set { SetPropValue<string>(value, nameof(Daekseldim)); }
        }
        /// <summary>
        /// Dokumentation and Medienr are plain strings with no length or format rule in this class.
        /// </summary>
        public virtual string Dokumentation
        {
            get { return GetPropValue<string>(nameof(Dokumentation)); }
            set { SetPropValue<string>(value, nameof(Dokumentation)); }
        }
        public virtual string Medienr
        {
            get { return GetPropValue<string>(nameof(Medienr)); }
            set { SetPropValue<string>(value, nameof(Medienr)); }
        }
        /// <summary>
        /// AntalDok is stored apart from BRDokumentItems, and nothing here keeps it equal to the
        /// list's Count. A list of three items can sit beside any AntalDok value or beside null.
        /// </summary>
        public virtual int? AntalDok
        {
            get { return GetPropValue<int?>(nameof(AntalDok)); }
            set { SetPropValue<int?>(value, nameof(AntalDok)); }
        }
        /// <summary>
        /// With no XmlElement or XmlArray attribute, XmlSerializer writes each list as a wrapper
        /// element named after the property, with one child per item named after the item type,
        /// such as BRDokument.
        /// </summary>
        public virtual List<BRDokument> BRDokumentItems
        {
            get { return GetPropValue<List<BRDokument>>(nameof(BRDokumentItems)); }
            set { SetPropValue<List<BRDokument>>(value, nameof(BRDokumentItems)); }
        }
        public virtual List<BRTilslutning> BRTilslutningItems
        {
            get { return GetPropValue<List<BRTilslutning>>(nameof(BRTilslutningItems)); }
            set { SetPropValue<List<BRTilslutning>>(value, nameof(BRTilslutningItems)); }
        }
        /// <summary>
        /// Each BRVurdering item carries its own ShouldSerialize methods, so null members inside an
        /// item are also dropped at item level.
        /// </summary>
        public virtual List<BRVurdering> BRVurderingItems
        {
            get { return GetPropValue<List<BRVurdering>>(nameof(BRVurderingItems)); }
            set { SetPropValue<List<BRVurdering>>(value, nameof(BRVurderingItems)); }
        }

        /// <summary>
        /// XmlAttribute writes Rapportnr on the start tag of this record instead of as a child
        /// element, and a null string writes no attribute.
        /// </summary>
        [XmlAttribute]
        public virtual string Rapportnr
        {
            get { return GetPropValue<string>(nameof(Rapportnr)); }
            set { SetPropValue<string>(value, nameof(Rapportnr)); }
        }
        /// <summary>
        /// Each method must stay public and be named ShouldSerialize plus the exact property name.
        /// Renaming a property on its own makes XmlSerializer stop consulting the method.
        /// </summary>
        public bool ShouldSerializeKundenavn()
        {
            return !IsPropValueNull(nameof(Kundenavn));
        }
        public bool ShouldSerializeSagsnavn()
        {
            return !IsPropValueNull(nameof(Sagsnavn));
        }
        public bool ShouldSerializeDatoUdfoert()
        {
            return !IsPropValueNull(nameof(DatoUdfoert));
        }
        public bool ShouldSerializeEntreprenoer()
        {
            return !IsPropValueNull(nameof(Entreprenoer));
        }
        public bool ShouldSerializeOperatoer()
        {
            return !IsPropValueNull(nameof(Operatoer));
        }
        public bool ShouldSerializeBemaerkning()
        {
            return !IsPropValueNull(nameof(Bemaerkning));
        }
        /// <summary>
        /// Where this method sits among the others has no effect, because output order follows the
        /// properties and not these methods.
        /// </summary>
        public bool ShouldSerializeVejrligKode()
        {
            return !IsPropValueNull(nameof(VejrligKode));
        }
        public bool ShouldSerializeDatoOpdateret()
        {
            return !IsPropValueNull(nameof(DatoOpdateret));
        }
        public bool ShouldSerializeDatoOprettet()
        {
            return !IsPropValueNull(nameof(DatoOprettet));
        }
        public bool ShouldSerializeDatoRapport()
        {
            return !IsPropValueNull(nameof(DatoRapport));
        }
        public bool ShouldSerializeDokFil()
        {
            return !IsPropValueNull(nameof(DokFil));
        }
        public bool ShouldSerializeDokumentnavn()
        {
            return !IsPropValueNull(nameof(Dokumentnavn));
        }
        public bool ShouldSerializeInitialer()
        {
            return !IsPropValueNull(nameof(Initialer));
        }
        public bool ShouldSerializeProjekterende()
        {
            return !IsPropValueNull(nameof(Projekterende));
        }
        /// <summary>
        /// RapporttypeKode cannot hold null, so this result depends only on how IsPropValueNull
        /// treats a value type stored under that name.
        /// </summary>
        public bool ShouldSerializeRapporttypeKode()
        {
            return !IsPropValueNull(nameof(RapporttypeKode));
        }
        public bool ShouldSerializeVognnummer()
        {
            return !IsPropValueNull(nameof(Vognnummer));
        }
        public bool ShouldSerializeVejnavn()
        {
            return !IsPropValueNull(nameof(Vejnavn));
        }
        public bool ShouldSerializeAdressenr()
        {
            return !IsPropValueNull(nameof(Adressenr));
        }
        public bool ShouldSerializeAarsag()
        {
            return !IsPropValueNull(nameof(Aarsag));
        }
        public bool ShouldSerializeInspmetKode()
        {
            return !IsPropValueNull(nameof(InspmetKode));
        }
        public bool ShouldSerializeAfbrudtKode()
        {
            return !IsPropValueNull(nameof(AfbrudtKode));
        }
        public bool ShouldSerializeBroendnr()
        {
            return !IsPropValueNull(nameof(Broendnr));
        }
        /// <summary>
        /// XKoordinat and YKoordinat are checked apart, so one coordinate can be written without
        /// the other.
        /// </summary>
        public bool ShouldSerializeXKoordinat()
        {
            return !IsPropValueNull(nameof(XKoordinat));
        }
        public bool ShouldSerializeYKoordinat()
        {
            return !IsPropValueNull(nameof(YKoordinat));
        }
        public bool ShouldSerializeDaekselkote()
        {
            return !IsPropValueNull(nameof(Daekselkote));
        }
        public bool ShouldSerializeBundkote()
        {
            return !IsPropValueNull(nameof(Bundkote));
        }
        public bool ShouldSerializeNedstikBund()
        {
            return !IsPropValueNull(nameof(NedstikBund));
        }
        public bool ShouldSerializeBeliggenhedKode()
        {
            return !IsPropValueNull(nameof(BeliggenhedKode));
        }
        public bool ShouldSerializeTypeAfloebKode()
        {
            return !IsPropValueNull(nameof(TypeAfloebKode));
        }
        public bool ShouldSerializeBroendKode()
        {
            return !IsPropValueNull(nameof(BroendKode));
        }
        public bool ShouldSerializeBroendformKode()
        {
            return !IsPropValueNull(nameof(BroendformKode));
        }
        public bool ShouldSerializeBroenddim()
        {
            return !IsPropValueNull(nameof(Broenddim));
        }
        public bool ShouldSerializeBroendmatKode()
        {
            return !IsPropValueNull(nameof(BroendmatKode));
        }
        public bool ShouldSerializeNedstigningKode()
        {
            return !IsPropValueNull(nameof(NedstigningKode));
        }
        public bool ShouldSerializeBrugKode()
        {
            return !IsPropValueNull(nameof(BrugKode));
        }
        public bool ShouldSerializeDaekselKode()
        {
            return !IsPropValueNull(nameof(DaekselKode));
        }
        public bool ShouldSerializeDaekselmatKode()
        {
            return !IsPropValueNull(nameof(DaekselmatKode));
        }
        public bool ShouldSerializeDaekseldim()
        {
            return !IsPropValueNull(nameof(Daekseldim));
        }
        public bool ShouldSerializeDokumentation()
        {
            return !IsPropValueNull(nameof(Dokumentation));
        }
        public bool ShouldSerializeMedienr()
        {
            return !IsPropValueNull(nameof(Medienr));
        }
        public bool ShouldSerializeAntalDok()
        {
            return !IsPropValueNull(nameof(AntalDok));
        }
        /// <summary>
        /// No Count test is made, as Broendrapport2010GroupCommon does for its lists. Whether an
        /// empty list is written rests on IsPropValueNull alone.
        /// </summary>
        public bool ShouldSerializeBRDokumentItems()
        {
            return !IsPropValueNull(nameof(BRDokumentItems));
        }
        public bool ShouldSerializeBRTilslutningItems()
        {
            return !IsPropValueNull(nameof(BRTilslutningItems));
        }
        public bool ShouldSerializeBRVurderingItems()
        {
            return !IsPropValueNull(nameof(BRVurderingItems));
        }
        /// <summary>
        /// This also governs the attribute: when it returns false, no Rapportnr attribute is
        /// written.
        /// </summary>
        public bool ShouldSerializeRapportnr()
        {
            return !IsPropValueNull(nameof(Rapportnr));
        }
    };
}
