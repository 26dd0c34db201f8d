/*
 * Turns the structure records of an imported IsyBau 2006 XML file into NODBLDG entities, one per
 * call, and collects them in the import model. Every internal overload takes the general
 * BauwerkType record, one or two records for the specific kind of structure, the NODE it belongs
 * to and an optional manufacturer. Each one first calls the private helper, which creates the
 * entity, links it to the node, stamps a fixed type code and adds it to the model fetched in the
 * constructor. The overload then copies fields from the XML records onto NOB_ columns. Optional
 * XML values travel with their matching Specified flag so the conversion helpers can tell a
 * missing value from a present one.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators

{
    /// <summary>
    /// Holds no state but the import model, so one instance can serve any number of calls. The
    /// caller picks the overload by the concrete XML record type it holds, and each overload's type
    /// code then fixes NOB_Type.
    /// </summary>
    public class NodeBuildingCreator
    {
        /// <summary>
        /// Shared target for every entity this creator makes. It is set once in the constructor and
        /// never replaced, so all results of one instance end up in the same NodeBuildings
        /// collection.
        /// </summary>
        private readonly ValvariaModelImport m_valvariaModel;

        /// <summary>
        /// The context must already carry a ValvariaModelImport. The model is fetched once, and all
        /// buildings from this creator go into that same instance.
        /// </summary>
        public NodeBuildingCreator(DataExchangeContext context)
        {
            // Resolving the model here means the Create methods need no context of their own. It
            // also means every one of them depends on this lookup having produced a usable model.
            m_valvariaModel = context.GetValvariaModel<ValvariaModelImport>();
        }

        #region create nodebuildings from constructions and xml data

        /// <summary>
        /// Pump station overload. Identity fields come from the general record, while the cover,
        /// bottom and surface figures come from the pump station record. Fields that are not set
        /// here keep whatever value a new NODBLDG has.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, PumpwerkType pumpwerk, NODE node, PARTICIPANT manufacturer)
        {
            // The helper runs before any field is copied, so the entity is already in the model's
            // NodeBuildings when the assignments below fill it in. If one of the later lines
            // throws, the partly filled entity stays registered.
            var output = CreateNodeBuilding(node, manufacturer, "PST");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            // The handover flag decides between the XML value and null, so a missing
            // Uebergabebauwerk element leaves the inventory number empty instead of storing the
            // field's unset default.
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            // Each optional measure goes to the conversion helper together with its Specified
            // flag. That keeps the result tied to whether the element was present in the XML, not
            // only to the raw field value.
            output.NOB_TopCoverSize1 = pumpwerk.MaxLaenge.ToValueWhenSpecified(pumpwerk.MaxLaengeSpecified);
            output.NOB_TopCoverSize2 = pumpwerk.MaxBreite.ToValueWhenSpecified(pumpwerk.MaxBreiteSpecified);
            output.NOB_TopCoverHeight = pumpwerk.MaxHoehe.ToValueWhenSpecified(pumpwerk.MaxHoeheSpecified);
            output.NOB_BottomSize1 = pumpwerk.RaumHochbau.ToValueWhenSpecified(pumpwerk.RaumHochbauSpecified);
            output.NOB_BottomSize2 = pumpwerk.RaumTiefbau.ToValueWhenSpecified(pumpwerk.RaumTiefbauSpecified);
            // The cover count has no Specified flag here and goes through ToInteger on its own,
            // unlike the measures around it.
            output.NOB_NumberOfCones = pumpwerk.AnzahlDeckel.ToInteger();
            output.NOB_Surface = pumpwerk.Grundflaeche.ToValueWhenSpecified(pumpwerk.GrundflaecheSpecified);
            return output;
        }

        /// <summary>
        /// Basin overload, the widest mapping in the file. Shape, construction, function and filter
        /// material go to text columns. Dimensions, filter layer, slope and usable volume go to
        /// numeric columns, with their Specified flags where the schema has them. Several codes and
        /// counts are stored in general-purpose decimal columns further down.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, BeckenType becken, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "FDB");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_BuildingType = becken.BeckenForm;
            output.NOB_BuildingClass = becken.BeckenBauart;
            output.NOB_Function = becken.BeckenFunktion;
            output.NOB_Material = becken.Filtermaterial;
            output.NOB_TopCoverSize1 = becken.MaxBreite.ToValueWhenSpecified(becken.MaxBreiteSpecified);
            output.NOB_TopCoverSize2 = becken.MaxLaenge.ToValueWhenSpecified(becken.MaxLaengeSpecified);
            output.NOB_TopCoverHeight = becken.MaxHoehe.ToValueWhenSpecified(becken.MaxHoeheSpecified);
            output.NOB_BottomSize1 = becken.RaumHochbau.ToValueWhenSpecified(becken.RaumHochbauSpecified);
            output.NOB_BottomSize2 = becken.RaumTiefbau.ToValueWhenSpecified(becken.RaumTiefbauSpecified);
            // The filter layer value is converted to an integer only together with its Specified
            // flag, through a different helper from the decimal measures around it.
            output.NOB_SensorPosition = becken.Filterschicht.ToSpecifiedInteger(becken.FilterschichtSpecified);
            output.NOB_Surface = becken.Grundflaeche.ToValueWhenSpecified(becken.GrundflaecheSpecified);
            output.NOB_SurfaceSensor = becken.Boeschungsneigung.ToValueWhenSpecified(becken.BoeschungsneigungSpecified);
            output.NOB_Volume = becken.NutzVolumen.ToValueWhenSpecified(becken.NutzVolumenSpecified);
            // The cover count and the inlet count are read as integers. The lines after this one
            // send outlet count, basin kind, planting, arrangement, chamber count and execution to
            // decimal columns with ToDecimal and no Specified flag.
            output.NOB_NumberOfCones = becken.AnzahlDeckel.ToInteger();
            output.NOB_InletBranches = becken.AnzahlZulaeufe.ToInteger();
            // NOB_InflowHeight receives the outlet count here, not a height. Which XML value lands
            // in a column depends on the overload, so a column's name does not tell what it holds
            // for a given NOB_Type.
            output.NOB_InflowHeight = becken.AnzahlAblaeufe.ToDecimal();
            output.NOB_SurfaceTank = becken.Beckenart.ToDecimal();
            output.NOB_SurfaceExtra = becken.Bepflanzung.ToDecimal();
            output.NOB_SurfaceOther = becken.Anordnung.ToDecimal();
            output.NOB_VolumeExtra = becken.AnzahlKammern.ToDecimal();
            output.NOB_VolumnOther = becken.BeckenAusfuehrung.ToDecimal();
            return output;
        }

        /// <summary>
        /// Pump overload. It stores pump kind, total and manometric delivery head, power input and
        /// output power, each numeric value paired with its Specified flag. It sets no cover or
        /// bottom dimensions.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, PumpeType pumpe, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "PUM");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Function = pumpe.Pumpenart;
            output.NOB_Volume = pumpe.FoerderhoeheGesamt.ToValueWhenSpecified(pumpe.FoerderhoeheGesamtSpecified);
            output.NOB_VolumeExtra = pumpe.FoerderhoeheManometrisch.ToValueWhenSpecified(pumpe.FoerderhoeheManometrischSpecified);
            output.NOB_InflowHeight = pumpe.Leistungsaufnahme.ToValueWhenSpecified(pumpe.LeistungsaufnahmeSpecified);
            output.NOB_OutflowHeight = pumpe.Leistung.ToValueWhenSpecified(pumpe.LeistungSpecified);
            // The parent structure element is optional in the record. Without this check the two
            // property reads below would throw a NullReferenceException, and when the element is
            // absent NOB_Object and NOB_ObjectType stay unset.
            if (pumpe.UebergeordnetesBauwerk != null)
            {
                output.NOB_Object = pumpe.UebergeordnetesBauwerk.Objektbezeichnung;
                output.NOB_ObjectType = pumpe.UebergeordnetesBauwerk.Anlagentyp;
            }
            return output;
        }

        /// <summary>
        /// Weir and overflow overload. It copies number and memo but leaves NOB_InventoryNumber
        /// unset. Opening width, sill length, travel speed and the minimum and maximum sill heights
        /// are read with their Specified flags, and the crest kind goes through ToDecimal without
        /// one.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, WehrUeberlaufType wehrUeberlauf, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "BSO");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_BuildingType = wehrUeberlauf.Wehrtyp;
            output.NOB_Function = wehrUeberlauf.WehrFunktion;
            // The crest kind has no Specified flag here and is converted by ToDecimal directly
            // into a surface column.
            output.NOB_SurfaceExtra = wehrUeberlauf.ArtWehrkrone.ToDecimal();
            output.NOB_Surface = wehrUeberlauf.Oeffnungsweite.ToValueWhenSpecified(wehrUeberlauf.OeffnungsweiteSpecified);
            output.NOB_SurfaceTank = wehrUeberlauf.LaengeWehrschwelle.ToValueWhenSpecified(wehrUeberlauf.LaengeWehrschwelleSpecified);
            output.NOB_SurfaceOther = wehrUeberlauf.Verfahrgeschwindigkeit.ToValueWhenSpecified(wehrUeberlauf.VerfahrgeschwindigkeitSpecified);
            output.NOB_BottomHeight = wehrUeberlauf.SchwellenhoeheMin.ToValueWhenSpecified(wehrUeberlauf.SchwellenhoeheMinSpecified);
            output.NOB_TopHeight = wehrUeberlauf.SchwellenhoeheMax.ToValueWhenSpecified(wehrUeberlauf.SchwellenhoeheMaxSpecified);
            return output;
        }

        /// <summary>
        /// Treatment plant overload. It takes two records: the plant record supplies function,
        /// combination flag and bypass, and the single AnlageType passed as firstAnlage supplies
        /// placement, treatment kind, material, covers and the inflow and outflow heights. Whatever
        /// other plant units the caller may hold are not read here.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, AnlageType firstAnlage, BehandlungsanlageType behandlungsanlage, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "CES");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_Function = behandlungsanlage.Kombinationsart;
            // The combination flag is stored as the text "1" or "0". The comparison with true
            // sends every result that is not true to "0", so for example a false result stores
            // "0".
            output.NOB_Object = behandlungsanlage.Kombinationsanlage.ToBoolean() == true ? "1" : "0";
            output.NOB_Bypass = behandlungsanlage.Bypass;
            output.NOB_BuildingType = firstAnlage.Aufstellungsart;
            output.NOB_ObjectType = firstAnlage.Behandlungsart;
            output.NOB_Material = firstAnlage.MaterialAnlage;
            output.NOB_NumberOfCones = firstAnlage.AnzahlDeckel.ToInteger();
            output.NOB_TopCoverSize1 = firstAnlage.Laenge.ToValueWhenSpecified(firstAnlage.LaengeSpecified);
            output.NOB_TopCoverSize2 = firstAnlage.Breite.ToValueWhenSpecified(firstAnlage.BreiteSpecified);
            output.NOB_TopCoverHeight = firstAnlage.Hoehe.ToValueWhenSpecified(firstAnlage.HoeheSpecified);
            output.NOB_InflowHeight = firstAnlage.HoeheZulauf.ToValueWhenSpecified(firstAnlage.HoeheZulaufSpecified);
            output.NOB_OutflowHeight = firstAnlage.HoeheAblauf.ToValueWhenSpecified(firstAnlage.HoeheAblaufSpecified);
            return output;
        }

        /// <summary>
        /// Sludge trap overload with the smallest mapping. Apart from the fields the helper sets,
        /// only the inventory number and the total storage are copied. The anlage parameter is
        /// accepted but not read.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, AnlageType anlage, SchlammfangType schlammfang, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "SLT");
            output.NOB_InventoryNumber = bauwerk.Uebergabebauwerk;
            // Total storage is converted with ToDecimal and no Specified flag and goes into
            // NOB_Volume.
            output.NOB_Volume = schlammfang.GesamtSpeicher.ToDecimal();

            return output;
        }

        /// <summary>
        /// Light liquid separator overload. The separator record fills class, warning system
        /// comment, layer thickness, float closure, warning system, total storage and nominal size.
        /// The general unit record fills the dimensions, heights, material, cover count, treatment
        /// kind and placement. No number or memo is copied.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, AnlageType anlage, LfAbscheiderType lfAbscheider, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "SEP");
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_BuildingClass = lfAbscheider.AbscheiderKlasse;
            // A text comment on the warning system goes into NOB_InletLists, one of the columns
            // this file fills with a value that does not match the column name.
            output.NOB_InletLists = lfAbscheider.KommentarWarnanlage;
            output.NOB_BottomHeight = lfAbscheider.Schichtdicke.ToDecimal();
            output.NOB_SensorPosition = lfAbscheider.Schwimmerabschluss.ToDecimal();
            output.NOB_SurfaceSensor = lfAbscheider.Warnanlage.ToDecimal();
            output.NOB_Volume = lfAbscheider.GesamtSpeicher.ToDecimal();
            // The nominal size is the only separator value here that goes through a Specified
            // flag. The four values above it use ToDecimal without one.
            output.NOB_TopHeight = lfAbscheider.Nenngroesse.ToValueWhenSpecified(lfAbscheider.NenngroesseSpecified);
            output.NOB_TopCoverSize1 = anlage.Breite.ToValueWhenSpecified(anlage.BreiteSpecified);
            output.NOB_TopCoverSize2 = anlage.Laenge.ToValueWhenSpecified(anlage.LaengeSpecified);
            output.NOB_TopCoverHeight = anlage.Hoehe.ToValueWhenSpecified(anlage.HoeheSpecified);
            output.NOB_InflowHeight = anlage.HoeheZulauf.ToValueWhenSpecified(anlage.HoeheZulaufSpecified);
            output.NOB_OutflowHeight = anlage.HoeheAblauf.ToValueWhenSpecified(anlage.HoeheAblaufSpecified);
            output.NOB_Material = anlage.MaterialAnlage;
            output.NOB_NumberOfCones = anlage.AnzahlDeckel.ToInteger();
            output.NOB_SurfaceTank = anlage.Behandlungsart.ToDecimal();
            output.NOB_SurfaceOther = anlage.Aufstellungsart.ToDecimal();
            return output;
        }

        /// <summary>
        /// Grease separator overload. Like the light liquid separator it combines nominal size and
        /// total storage from the separator record with dimensions, material, covers, heights,
        /// treatment kind and placement from the unit record. It copies nothing from the bauwerk
        /// record, so number, inventory number and memo stay unset.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, AnlageType anlage, FettabscheiderType fettabscheider, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "FSE");
            output.NOB_TopHeight = fettabscheider.Nenngroesse.ToValueWhenSpecified(fettabscheider.NenngroesseSpecified);
            output.NOB_Volume = fettabscheider.GesamtSpeicher.ToDecimal();
            output.NOB_TopCoverSize1 = anlage.Breite.ToValueWhenSpecified(anlage.BreiteSpecified);
            output.NOB_TopCoverSize2 = anlage.Laenge.ToValueWhenSpecified(anlage.LaengeSpecified);
            output.NOB_TopCoverHeight = anlage.Hoehe.ToValueWhenSpecified(anlage.HoeheSpecified);
            output.NOB_Material = anlage.MaterialAnlage;
            output.NOB_NumberOfCones = anlage.AnzahlDeckel.ToInteger();
            output.NOB_InflowHeight = anlage.HoeheZulauf.ToValueWhenSpecified(anlage.HoeheZulaufSpecified);
            output.NOB_OutflowHeight = anlage.HoeheAblauf.ToValueWhenSpecified(anlage.HoeheAblaufSpecified);
            output.NOB_SurfaceTank = anlage.Behandlungsart.ToDecimal();
            output.NOB_SurfaceOther = anlage.Aufstellungsart.ToDecimal();
            return output;
        }

        /// <summary>
        /// Cistern overload. It maps construction, filter, material and function to text columns,
        /// area connection data and covers to numeric columns, and the full set of dimensions plus
        /// retention volume, base area, usable volume and throttled outflow with their Specified
        /// flags.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, ZisterneType zisterne, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "REC");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_BuildingType = zisterne.Bauart;
            output.NOB_Bypass = zisterne.Filterart;
            output.NOB_Material = zisterne.MaterialRn;
            output.NOB_Function = zisterne.RegenwassernutzungFunktion;
            // NOB_Sealing gets the same Bauart value that NOB_BuildingType received a few lines
            // above.
            output.NOB_Sealing = zisterne.Bauart;
            output.NOB_Surface = zisterne.ArtFlaechenanschluss.ToDecimal();
            output.NOB_SurfaceTank = zisterne.AngeschlosseneFlaeche.ToDecimal();
            output.NOB_NumberOfCones = zisterne.AnzahlDeckel.ToInteger();
            output.NOB_TopCoverSize1 = zisterne.Laenge.ToValueWhenSpecified(zisterne.LaengeSpecified);
            output.NOB_TopCoverSize2 = zisterne.Breite.ToValueWhenSpecified(zisterne.BreiteSpecified);
            output.NOB_BottomHeight = zisterne.Tiefe.ToValueWhenSpecified(zisterne.TiefeSpecified);
            output.NOB_TopCoverHeight = zisterne.Hoehe.ToValueWhenSpecified(zisterne.HoeheSpecified);
            // Diameter goes into NOB_InflowHeight and the base area into NOB_Volume below, because
            // columns are reused across types and keep their names.
            output.NOB_InflowHeight = zisterne.Durchmesser.ToValueWhenSpecified(zisterne.DurchmesserSpecified);
            output.NOB_SurfaceExtra = zisterne.Rueckhaltevolumen.ToValueWhenSpecified(zisterne.RueckhaltevolumenSpecified);
            output.NOB_Volume = zisterne.GrundflaecheRn.ToValueWhenSpecified(zisterne.GrundflaecheRnSpecified);
            output.NOB_VolumeExtra = zisterne.Volumennutzbar.ToValueWhenSpecified(zisterne.VolumennutzbarSpecified);
            output.NOB_VolumnOther = zisterne.Drosselabfluss.ToValueWhenSpecified(zisterne.DrosselabflussSpecified);

            return output;
        }

        /// <summary>
        /// Infiltration plant overload for a plant record without a more specific sub-record. It
        /// stores plant type, surroundings, area connection kind, start-up date, design frequency
        /// and maximum infiltration rate.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, VersickerungsanlageType versickerungsanlage, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "SDT");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_ObjectType = versickerungsanlage.Versickerungsanlagetyp;
            output.NOB_Certifiacte = versickerungsanlage.Umfeld;
            output.NOB_SurfaceSensor = versickerungsanlage.ArtFlaechenanschluss.ToDecimal();
            // The start-up date goes through the same generic Specified conversion as the decimal
            // values. The three-record infiltration overloads below use ToSpecifiedDateTime for
            // this field instead.
            output.NOB_StartupDate = versickerungsanlage.DatumInbetriebnahme.ToValueWhenSpecified(versickerungsanlage.DatumInbetriebnahmeSpecified);
            output.NOB_SurfaceOther = versickerungsanlage.Bemessungshaeufigkeit.ToValueWhenSpecified(versickerungsanlage.BemessungshaeufigkeitSpecified);
            output.NOB_InflowHeight = versickerungsanlage.MaxVersickerungsleistung.ToValueWhenSpecified(versickerungsanlage.MaxVersickerungsleistungSpecified);
            return output;
        }

        /// <summary>
        /// Pipe trench infiltration overload. The trench record provides overflow, pipe material,
        /// fill, throttle shaft, pipe count, dimensions, storage volume, storage coefficient and
        /// throttled outflow. The general infiltration record adds plant type, area connection
        /// kind, start-up date and design frequency.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, VersickerungsanlageType versickerungsanlage, RohrRigoleType rohrRigole, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "IND");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_Bypass = rohrRigole.Ueberlauf;
            output.NOB_Material = rohrRigole.Rohrmaterial;
            output.NOB_Protection = rohrRigole.Fuellmaterial;
            output.NOB_Sealing = rohrRigole.Drosselschacht;
            output.NOB_Certifiacte = rohrRigole.ExistenzUeberlauf;
            // The number of pipes is stored in the cover count column.
            output.NOB_NumberOfCones = rohrRigole.AnzahlRohre.ToInteger();
            output.NOB_Surface = rohrRigole.RohrVa.ToDecimal();
            output.NOB_SurfaceExtra = rohrRigole.ExistenzDrosselschacht.ToDecimal();
            output.NOB_TopCoverSize1 = rohrRigole.Laenge.ToValueWhenSpecified(rohrRigole.LaengeSpecified);
            output.NOB_TopCoverSize2 = rohrRigole.Breite.ToValueWhenSpecified(rohrRigole.BreiteSpecified);
            // Depth goes into NOB_BottomCoverHeight, a column that only the trench and shaft
            // overloads in this file fill.
            output.NOB_BottomCoverHeight = rohrRigole.Tiefe.ToValueWhenSpecified(rohrRigole.TiefeSpecified);
            output.NOB_Volume = rohrRigole.Speichervolumen.ToValueWhenSpecified(rohrRigole.SpeichervolumenSpecified);
            output.NOB_VolumnOther = rohrRigole.Speicherkoeffizient.ToValueWhenSpecified(rohrRigole.SpeicherkoeffizientSpecified);
            output.NOB_VolumeExtra = rohrRigole.Drosselabfluss.ToValueWhenSpecified(rohrRigole.DrosselabflussSpecified);
            output.NOB_BuildingType = versickerungsanlage.Versickerungsanlagetyp;
            output.NOB_SurfaceOther = versickerungsanlage.ArtFlaechenanschluss.ToDecimal();
            // The date is converted together with its Specified flag, so a missing
            // DatumInbetriebnahme element is passed on as missing together with its raw field
            // value.
            output.NOB_StartupDate = versickerungsanlage.DatumInbetriebnahme.ToSpecifiedDateTime(versickerungsanlage.DatumInbetriebnahmeSpecified);
            output.NOB_SurfaceSensor = versickerungsanlage.Bemessungshaeufigkeit.ToValueWhenSpecified(versickerungsanlage.BemessungshaeufigkeitSpecified);
            return output;
        }

        /// <summary>
        /// Infiltration shaft overload. The shaft record supplies shaft type as the key, overflow,
        /// fill, maximum impoundment height, overflow and filter bag presence, dimensions, base
        /// area, storage and throttled outflow. The general infiltration record adds type, maximum
        /// rate, start-up date, area connection and design frequency.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, VersickerungsanlageType versickerungsanlage, VersickerungsschachtType schacht, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "ASW");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_InventoryNumber = bauwerk.Uebergabebauwerk;
            // NOB_Key is set only in this overload, taking the shaft type.
            output.NOB_Key = schacht.VSchachtTyp;
            output.NOB_Bypass = schacht.Ueberlauf;
            output.NOB_Material = schacht.Fuellmaterial;
            // The maximum impoundment height goes through ToDecimal without a Specified flag and
            // lands in NOB_TopCoverHeight.
            output.NOB_TopCoverHeight = schacht.MaxEinstauhoehe.ToDecimal();
            output.NOB_Certifiacte = schacht.ExistenzUeberlauf;
            output.NOB_Sealing = schacht.ExistenzFiltersack;
            output.NOB_TopCoverSize1 = schacht.Laenge.ToValueWhenSpecified(schacht.LaengeSpecified);
            output.NOB_TopCoverSize2 = schacht.Breite.ToValueWhenSpecified(schacht.BreiteSpecified);
            output.NOB_BottomCoverHeight = schacht.Tiefe.ToValueWhenSpecified(schacht.TiefeSpecified);
            output.NOB_Surface = schacht.GrundflaecheVa.ToValueWhenSpecified(schacht.GrundflaecheVaSpecified);
            output.NOB_Volume = schacht.Speichervolumen.ToValueWhenSpecified(schacht.SpeichervolumenSpecified);
            output.NOB_VolumnOther = schacht.Drosselabfluss.ToValueWhenSpecified(schacht.DrosselabflussSpecified);
            output.NOB_BuildingType = versickerungsanlage.Versickerungsanlagetyp;
            output.NOB_InflowHeight = versickerungsanlage.MaxVersickerungsleistung.ToValueWhenSpecified(versickerungsanlage.MaxVersickerungsleistungSpecified);
            output.NOB_StartupDate = versickerungsanlage.DatumInbetriebnahme.ToSpecifiedDateTime(versickerungsanlage.DatumInbetriebnahmeSpecified);
            output.NOB_SurfaceOther = versickerungsanlage.ArtFlaechenanschluss.ToDecimal();
            output.NOB_SurfaceSensor = versickerungsanlage.Bemessungshaeufigkeit.ToValueWhenSpecified(versickerungsanlage.BemessungshaeufigkeitSpecified);
            return output;
        }

        /// <summary>
        /// Infiltration area overload, the leanest of the infiltration mappings. From the area
        /// record it takes only overflow, overflow presence, length and width. Type, maximum rate,
        /// start-up date, area connection and design frequency come from the general infiltration
        /// record.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, VersickerungsanlageType versickerungsanlage, VersickerungsflaecheType flaeche, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "INA");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_Bypass = flaeche.Ueberlauf;
            // Overflow presence is stored only when its Specified flag is set and is null
            // otherwise, like the inventory number above it.
            output.NOB_Certifiacte = flaeche.ExistenzUeberlaufSpecified ? flaeche.ExistenzUeberlauf : null;
            output.NOB_TopCoverSize1 = flaeche.Laenge.ToValueWhenSpecified(flaeche.LaengeSpecified);
            output.NOB_TopCoverSize2 = flaeche.Breite.ToValueWhenSpecified(flaeche.BreiteSpecified);
            output.NOB_BuildingType = versickerungsanlage.Versickerungsanlagetyp;
            output.NOB_InflowHeight = versickerungsanlage.MaxVersickerungsleistung.ToValueWhenSpecified(versickerungsanlage.MaxVersickerungsleistungSpecified);
            output.NOB_StartupDate = versickerungsanlage.DatumInbetriebnahme.ToSpecifiedDateTime(versickerungsanlage.DatumInbetriebnahmeSpecified);
            output.NOB_SurfaceOther = versickerungsanlage.ArtFlaechenanschluss.ToDecimal();
            output.NOB_SurfaceSensor = versickerungsanlage.Bemessungshaeufigkeit.ToValueWhenSpecified(versickerungsanlage.BemessungshaeufigkeitSpecified);
            return output;
        }

        /// <summary>
        /// Swale and pond overload. It maps soil layer thickness, maximum impoundment, permanent
        /// water level, overflow, dimensions, base area, permanent water area, slope and storage
        /// from the swale record. The general infiltration record adds area connection, design
        /// frequency, start-up date, type and surroundings.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, VersickerungsanlageType versickerungsanlage, MuldeTeichType muldeTeich, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "CAT");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_SensorPosition = muldeTeich.StaerkeBodenschicht.ToDecimal();
            output.NOB_TopHeight = muldeTeich.MaxEinstauhoehe.ToDecimal();
            output.NOB_OutflowHeight = muldeTeich.HoeheDauerstau.ToDecimal();
            output.NOB_VolumeExtra = muldeTeich.Ueberlauf.ToDecimal();
            output.NOB_TopCoverSize1 = muldeTeich.Laenge.ToValueWhenSpecified(muldeTeich.LaengeSpecified);
            output.NOB_TopCoverSize2 = muldeTeich.Breite.ToValueWhenSpecified(muldeTeich.BreiteSpecified);
            output.NOB_Surface = muldeTeich.GrundflaecheVa.ToValueWhenSpecified(muldeTeich.GrundflaecheVaSpecified);
            output.NOB_SurfaceTank = muldeTeich.FlaecheDauerstau.ToValueWhenSpecified(muldeTeich.FlaecheDauerstauSpecified);
            output.NOB_SurfaceExtra = muldeTeich.BoeschungVa.ToValueWhenSpecified(muldeTeich.BoeschungVaSpecified);
            output.NOB_Volume = muldeTeich.Speichervolumen.ToValueWhenSpecified(muldeTeich.SpeichervolumenSpecified);
            // Overflow presence is converted with Convert.ToDecimal only when its Specified flag
            // is set, and stored as null otherwise. The cast to decimal? lets both branches of the
            // conditional share one type.
            output.NOB_VolumnOther = muldeTeich.ExistenzUeberlaufSpecified ? (decimal?)Convert.ToDecimal(muldeTeich.ExistenzUeberlauf) : null;
            output.NOB_SurfaceOther = versickerungsanlage.ArtFlaechenanschluss.ToDecimal();
            output.NOB_SurfaceSensor = versickerungsanlage.Bemessungshaeufigkeit.ToValueWhenSpecified(versickerungsanlage.BemessungshaeufigkeitSpecified);
            output.NOB_StartupDate = versickerungsanlage.DatumInbetriebnahme.ToSpecifiedDateTime(versickerungsanlage.DatumInbetriebnahmeSpecified);
            output.NOB_BuildingType = versickerungsanlage.Versickerungsanlagetyp;
            output.NOB_Certifiacte = versickerungsanlage.Umfeld;
            return output;
        }

        /// <summary>
        /// Screen overload. It maps screen type, material, installation kind, placement, screen
        /// body and screen area, and copies the parent structure's name and type when the record
        /// has one.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, SiebType sieb, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "SCR");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_BuildingType = sieb.Siebtyp;
            output.NOB_Material = sieb.Material;
            output.NOB_Protection = sieb.Einbauart;
            output.NOB_Sealing = sieb.Aufstellungsart;
            output.NOB_SensorPosition = sieb.Siebkoerper.ToDecimal();
            output.NOB_Surface = sieb.Siebflaeche.ToDecimal();

            // Without a parent structure element, NOB_Object and NOB_ObjectType keep their unset
            // defaults and no exception is thrown.
            if (sieb.UebergeordnetesBauwerk != null)
            {
                output.NOB_Object = sieb.UebergeordnetesBauwerk.Objektbezeichnung;
                output.NOB_ObjectType = sieb.UebergeordnetesBauwerk.Anlagentyp;
            }
            return output;
        }

        /// <summary>
        /// Rake overload. It maps rake type, material, cleaner engagement, placement, grate, and
        /// length, width and height with Specified flags, plus the optional parent structure.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, RechenType rechen, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "SRA");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_BuildingType = rechen.Rechentyp;
            output.NOB_Material = rechen.Material;
            output.NOB_Protection = rechen.Reinigereingriff;
            output.NOB_Sealing = rechen.Aufstellungsart;
            output.NOB_SensorPosition = rechen.Rechenrost.ToDecimal();
            output.NOB_TopCoverSize1 = rechen.Laenge.ToValueWhenSpecified(rechen.LaengeSpecified);
            output.NOB_TopCoverSize2 = rechen.Breite.ToValueWhenSpecified(rechen.BreiteSpecified);
            output.NOB_TopCoverHeight = rechen.Hoehe.ToValueWhenSpecified(rechen.HoeheSpecified);
            // Same guard as the other records with a parent structure: the object fields are
            // filled only when the element is present.
            if (rechen.UebergeordnetesBauwerk != null)
            {
                output.NOB_Object = rechen.UebergeordnetesBauwerk.Objektbezeichnung;
                output.NOB_ObjectType = rechen.UebergeordnetesBauwerk.Anlagentyp;
            }
            return output;
        }

        /// <summary>
        /// Gate valve overload. It stores valve kind and function, and four measures with their
        /// Specified flags: width, zero position, travel speed and maximum lift. The optional
        /// parent structure is copied when present.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, SchieberType schieber, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "VAP");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_BuildingType = schieber.Schieberart;
            output.NOB_Function = schieber.SchieberFunktion;
            // Valve width goes into NOB_BottomSize2 alone, and NOB_BottomSize1 is not touched in
            // this overload.
            output.NOB_BottomSize2 = schieber.Schieberbreite.ToValueWhenSpecified(schieber.SchieberbreiteSpecified);
            output.NOB_BottomHeight = schieber.SchieberNulllage.ToValueWhenSpecified(schieber.SchieberNulllageSpecified);
            output.NOB_SensorPosition = schieber.Verfahrgeschwindigkeit.ToValueWhenSpecified(schieber.VerfahrgeschwindigkeitSpecified);
            output.NOB_TopHeight = schieber.HubhoeheMax.ToValueWhenSpecified(schieber.HubhoeheMaxSpecified);

            if (schieber.UebergeordnetesBauwerk != null)
            {
                output.NOB_Object = schieber.UebergeordnetesBauwerk.Objektbezeichnung;
                output.NOB_ObjectType = schieber.UebergeordnetesBauwerk.Anlagentyp;
            }
            return output;
        }

        /// <summary>
        /// Starch separator overload. It stores fresh water, total storage and nominal size from
        /// the separator record, plus material, treatment kind, placement, covers, dimensions and
        /// the inflow and outflow heights from the unit record. No number or memo is copied.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, AnlageType anlage, StaerkeabscheiderType staerkeabscheider, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "FSP");
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            // Fresh water is read as an integer into the inlet branch count column, with no
            // Specified flag.
            output.NOB_InletBranches = staerkeabscheider.Frischwasser.ToInteger();
            output.NOB_Volume = staerkeabscheider.GesamtSpeicher.ToDecimal();
            output.NOB_TopHeight = staerkeabscheider.Nenngroesse.ToValueWhenSpecified(staerkeabscheider.NenngroesseSpecified);
            output.NOB_Material = anlage.MaterialAnlage;
            output.NOB_SurfaceTank = anlage.Behandlungsart.ToDecimal();
            output.NOB_SurfaceOther = anlage.Aufstellungsart.ToDecimal();
            output.NOB_NumberOfCones = anlage.AnzahlDeckel.ToInteger();
            output.NOB_TopCoverSize1 = anlage.Laenge.ToValueWhenSpecified(anlage.LaengeSpecified);
            output.NOB_TopCoverSize2 = anlage.Breite.ToValueWhenSpecified(anlage.BreiteSpecified);
            output.NOB_TopCoverHeight = anlage.Hoehe.ToValueWhenSpecified(anlage.HoeheSpecified);
            output.NOB_InflowHeight = anlage.HoeheZulauf.ToValueWhenSpecified(anlage.HoeheZulaufSpecified);
            output.NOB_OutflowHeight = anlage.HoeheAblauf.ToValueWhenSpecified(anlage.HoeheAblaufSpecified);
            return output;
        }

        /// <summary>
        /// Stacking basin overload. From the basin record it takes total and light liquid storage,
        /// pump presence and flow rate. From the unit record it takes dimensions, material, covers,
        /// outflow height, treatment kind and placement. The unit's inflow height is not read,
        /// because the basin's flow rate already fills NOB_InflowHeight.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, AnlageType anlage, StapelbeckenType stapelbecken, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "PTA");
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Volume = stapelbecken.GesamtSpeicher.ToDecimal();
            output.NOB_VolumeExtra = stapelbecken.LfSpeicher.ToDecimal();
            // Pump presence goes through Convert.ToInt32 only when its Specified flag is set,
            // otherwise it is null. The cast to int? keeps both branches of the conditional the
            // same nullable type.
            output.NOB_InletBranches = stapelbecken.ExistenzPumpeSpecified ? (int?)Convert.ToInt32(stapelbecken.ExistenzPumpe) : null;
            output.NOB_InflowHeight = stapelbecken.DurchflussLeistung.ToValueWhenSpecified(stapelbecken.DurchflussLeistungSpecified);
            output.NOB_TopCoverSize1 = anlage.Breite.ToValueWhenSpecified(anlage.BreiteSpecified);
            output.NOB_TopCoverSize2 = anlage.Laenge.ToValueWhenSpecified(anlage.LaengeSpecified);
            output.NOB_TopCoverHeight = anlage.Hoehe.ToValueWhenSpecified(anlage.HoeheSpecified);
            output.NOB_Material = anlage.MaterialAnlage;
            output.NOB_NumberOfCones = anlage.AnzahlDeckel.ToInteger();
            output.NOB_OutflowHeight = anlage.HoeheAblauf.ToValueWhenSpecified(anlage.HoeheAblaufSpecified);
            output.NOB_SurfaceTank = anlage.Behandlungsart.ToDecimal();
            output.NOB_SurfaceOther = anlage.Aufstellungsart.ToDecimal();
            return output;
        }

        /// <summary>
        /// Emulsion splitting plant overload. Flocculant, population equivalents and output come
        /// from the plant record, and dimensions, covers, outflow height, treatment kind and
        /// placement come from the unit record.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, AnlageType anlage, EmulsionsspaltanlageType emulsionsspaltanlage, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "ESP");
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            // The flocculant text is written to NOB_Memo, so this overload does not store the
            // bauwerk comment that other overloads put there.
            output.NOB_Memo = emulsionsspaltanlage.Flockungsmittel;
            output.NOB_SensorPosition = emulsionsspaltanlage.Einwohnerwerte.ToDecimal();
            output.NOB_InflowHeight = emulsionsspaltanlage.Leistung.ToValueWhenSpecified(emulsionsspaltanlage.LeistungSpecified);
            output.NOB_TopCoverSize1 = anlage.Breite.ToValueWhenSpecified(anlage.BreiteSpecified);
            output.NOB_TopCoverSize2 = anlage.Laenge.ToValueWhenSpecified(anlage.LaengeSpecified);
            output.NOB_TopCoverHeight = anlage.Hoehe.ToValueWhenSpecified(anlage.HoeheSpecified);
            output.NOB_NumberOfCones = anlage.AnzahlDeckel.ToInteger();
            output.NOB_OutflowHeight = anlage.HoeheAblauf.ToValueWhenSpecified(anlage.HoeheAblaufSpecified);
            output.NOB_SurfaceTank = anlage.Behandlungsart.ToDecimal();
            output.NOB_SurfaceOther = anlage.Aufstellungsart.ToDecimal();
            return output;
        }

        /// <summary>
        /// Neutralisation plant overload. It stores total volume, neutralisation kind and agent
        /// through ToDecimal, pH value and outflow rate with their Specified flags, and the full
        /// set of unit dimensions, material, covers, heights, treatment kind and placement.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, AnlageType anlage, NeutralisationsanlageType neutralisationsanlage, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "NEP");
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Volume = neutralisationsanlage.GesamtVolumen.ToDecimal();
            output.NOB_VolumeExtra = neutralisationsanlage.Neutralisationsart.ToDecimal();
            output.NOB_VolumnOther = neutralisationsanlage.Neutralisationsmittel.ToDecimal();
            // pH value and outflow rate are the only neutralisation values paired with a Specified
            // flag. The three above use ToDecimal alone.
            output.NOB_SurfaceSensor = neutralisationsanlage.pHWert.ToValueWhenSpecified(neutralisationsanlage.pHWertSpecified);
            output.NOB_SensorPosition = neutralisationsanlage.Ablaufleistung.ToValueWhenSpecified(neutralisationsanlage.AblaufleistungSpecified);
            output.NOB_TopCoverSize1 = anlage.Breite.ToValueWhenSpecified(anlage.BreiteSpecified);
            output.NOB_TopCoverSize2 = anlage.Laenge.ToValueWhenSpecified(anlage.LaengeSpecified);
            output.NOB_TopCoverHeight = anlage.Hoehe.ToValueWhenSpecified(anlage.HoeheSpecified);
            output.NOB_Material = anlage.MaterialAnlage;
            output.NOB_NumberOfCones = anlage.AnzahlDeckel.ToInteger();
            output.NOB_InflowHeight = anlage.HoeheZulauf.ToValueWhenSpecified(anlage.HoeheZulaufSpecified);
            output.NOB_OutflowHeight = anlage.HoeheAblauf.ToValueWhenSpecified(anlage.HoeheAblaufSpecified);
            output.NOB_SurfaceTank = anlage.Behandlungsart.ToDecimal();
            output.NOB_SurfaceOther = anlage.Aufstellungsart.ToDecimal();
            return output;
        }

        /// <summary>
        /// Treatment works overload. Besides the helper's fields it copies only inventory number,
        /// memo, function and population equivalents, and no number.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, KlaeranlageType klaeranlage, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "SET");
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_Function = klaeranlage.KlaeranlageFunktion;
            output.NOB_SensorPosition = klaeranlage.Einwohnerwerte.ToDecimal();
            return output;
        }

        /// <summary>
        /// Outlet structure overload. It maps outlet kind, discharge kind, material, protective
        /// grating and bed protection to text columns, bank protection through ToDecimal, and
        /// length, width, height and slope with their Specified flags.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, AuslaufbauwerkType auslaufbauwerk, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "SOS");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_Function = auslaufbauwerk.ArtAuslaufbauwerk;
            output.NOB_ObjectType = auslaufbauwerk.Einleitungsart;
            output.NOB_Material = auslaufbauwerk.Material;
            output.NOB_Protection = auslaufbauwerk.Schutzgitter;
            output.NOB_Sealing = auslaufbauwerk.Sohlsicherung;
            output.NOB_SurfaceSensor = auslaufbauwerk.Boeschungssicherung.ToDecimal();
            output.NOB_TopCoverSize1 = auslaufbauwerk.Laenge.ToValueWhenSpecified(auslaufbauwerk.LaengeSpecified);
            output.NOB_TopCoverSize2 = auslaufbauwerk.Breite.ToValueWhenSpecified(auslaufbauwerk.BreiteSpecified);
            output.NOB_TopCoverHeight = auslaufbauwerk.Hoehe.ToValueWhenSpecified(auslaufbauwerk.HoeheSpecified);
            // The slope value goes into NOB_Surface.
            output.NOB_Surface = auslaufbauwerk.Neigung.ToValueWhenSpecified(auslaufbauwerk.NeigungSpecified);
            return output;
        }

        /// <summary>
        /// Throttle overload. It stores outflow kind and rated output, and the parent structure's
        /// name and type when that element is present.
        /// </summary>
        internal NODBLDG CreateNodeBuilding(BauwerkType bauwerk, DrosselType drossel, NODE node, PARTICIPANT manufacturer)
        {
            var output = CreateNodeBuilding(node, manufacturer, "REG");
            output.NOB_Number = bauwerk.UFIS_Baunummer;
            output.NOB_InventoryNumber = bauwerk.UebergabebauwerkSpecified ? bauwerk.Uebergabebauwerk : null;
            output.NOB_Memo = bauwerk.Kommentar;
            output.NOB_Function = drossel.Ablaufart;
            output.NOB_OutflowHeight = drossel.Nennleistung.ToValueWhenSpecified(drossel.NennleistungSpecified);
            if (drossel.UebergeordnetesBauwerk != null)
            {
                output.NOB_Object = drossel.UebergeordnetesBauwerk.Objektbezeichnung;
                output.NOB_ObjectType = drossel.UebergeordnetesBauwerk.Anlagentyp;
            }
            return output;
        }

        /// <summary>
        /// Common start of every overload. It builds the entity, gives it its key, node link, type
        /// code and optional manufacturer link, and adds it to the shared model before returning
        /// it. There is no check for an existing entry, so two calls for the same node produce two
        /// separate entities.
        /// </summary>
        private NODBLDG CreateNodeBuilding(NODE node, PARTICIPANT manufacturer, string type)
        {
            var output = new NODBLDG();
            // A new Guid per call is the primary key, so it does not depend on anything in the
            // XML. Importing the same record twice yields two keys.
            output.NOB_PK = Guid.NewGuid();
            // The node is dereferenced without a check, so a null node makes this line throw a
            // NullReferenceException before anything is added to the model.
            output.NOB_Node_FK = node.OBJ_PK;
            output.NOB_Type = type;
            // The manufacturer is optional. When it is null the reference column is simply not
            // assigned, and the remaining fields are still set.
            if (manufacturer != null)
            {
                output.NOB_Manufacturer_REF = manufacturer.P_PK;
            }
            // The entity is added before the caller fills the type-specific fields, so each
            // overload's assignments land on the entity already held by the model's NodeBuildings.
            m_valvariaModel.NodeBuildings.Add(output);
            return output;
        }
        #endregion
    }
}
