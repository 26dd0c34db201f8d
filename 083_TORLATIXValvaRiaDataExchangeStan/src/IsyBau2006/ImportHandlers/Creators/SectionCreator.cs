/*
 * Builds or completes SECTION records in the ValvaRia import model from IsyBau 2006 sewer data.
 * Two sources are handled: inspected installations that carry a pipe record, and master-data
 * installations that carry an edge record. The two CreateSecOrLat overloads pick the private
 * builder from the installation type or the edge type code. Each builder gets a SECTION through
 * the inherited CreateSectionByKey, lets NodeCreator supply the from- and to-nodes, and copies
 * attributes, mostly only into fields that are still null. The lateral, Rinne and Gerinne builders
 * reuse the master-data CreateSection, then overwrite or clear fields per type, and
 * CreateLateralSectionRef scans every inspected installation before delegating to CreateSecOrLat.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    /// <summary>
    /// Keeps one NodeCreator, LocationCreator and LegCreator, all built on the same context, plus
    /// the import and standard models fetched at construction.
    /// </summary>
    internal class SectionCreator : IsyBau2006BaseCreator
    {
        private readonly DataExchangeContext m_context;
        private readonly LocationCreator m_locationCreator;
        private readonly LegCreator m_legCreator;
        private readonly NodeCreator m_nodeCreator;
        /// <summary>
        /// Import model whose Sections list CreateRinne and CreateGerinne search so that an
        /// existing DEP section is returned instead of a new one being built.
        /// </summary>
        private readonly ValvariaModelImport m_valvariaModel;
        private readonly Identifikation m_standardModel;

        public SectionCreator(DataExchangeContext context) : base(context)
        {
            m_context = context;
            m_locationCreator = new LocationCreator(context);
            m_legCreator = new LegCreator(context);
            m_nodeCreator = new NodeCreator(context);
            // The models are read from the context once, here, so the creator keeps whatever
            // instances the context returned at construction time.
            m_valvariaModel = context.GetValvariaModel<ValvariaModelImport>();
            m_standardModel = context.GetStandardModel<Identifikation>();
        }

        #region "Für 0x70 Zustandserfassung von Hausanschlüssen"
        /// <summary>
        /// Für 0x70 Zustandserfassung von Hausanschlüssen
        /// </summary>
        internal SECTION CreateSecOrLat(InspizierteAbwassertechnischeAnlageType anlage, RohrType rohrleitung, bool isStrangProject)
        {
            // Anlagentyp "1" builds a section and "2" a lateral; any other value, null included,
            // returns null. Both paths end in the same pipe-based CreateSection, because the
            // pipe-based CreateLateral only forwards to it.
            SECTION section = null;

            if (anlage.Anlagentyp == "1")
            {
                section = CreateSection(anlage, rohrleitung, isStrangProject);
            }
            if (anlage.Anlagentyp == "2")
            {
                section = CreateLateral(anlage, rohrleitung, isStrangProject);
            }

            return section;
        }
        #endregion
        /// <summary>
        /// Primär für 0x5C0 Zustandserfassung von Stammdaten (ohne Rohrleitung)
        /// </summary>
        internal SECTION CreateSecOrLat(AbwassertechnischeAnlageType anlage, StammKanteType kante, bool isStrangProject)
        {
            SECTION section = null;

            // Nothing is built when the installation has no edge, or when both its inflow and
            // outflow node names are null or empty; one named node is enough. Edge type 0 gives
            // SEC, 1 LAT, and 2 and 3 give DEP through the Rinne and Gerinne builders. Any other
            // code leaves the result null, which also skips the Strang re-key below.
            if ((anlage.Kante != null) && !((string.IsNullOrEmpty(anlage.Kante.KnotenZulauf)) && (string.IsNullOrEmpty(anlage.Kante.KnotenAblauf))))
            {
                if (anlage.Kante.KantenTyp == "0")
                {
                    section = CreateSection(anlage, kante, isStrangProject, "SEC");
                }
                else if (anlage.Kante.KantenTyp == "1")
                {
                    section = CreateLateral(anlage, kante, isStrangProject);
                }
                else if (anlage.Kante.KantenTyp == "2")
                {
                    section = CreateRinne(anlage, kante, isStrangProject);
                }
                else if (anlage.Kante.KantenTyp == "3")
                {
                    section = CreateGerinne(anlage, kante, isStrangProject);
                }
            }
            // In Strang projects a section that ended up without an asset number takes its plain
            // key as asset number and is re-keyed as "Group__AssetNumber", e.g. group "S1" and key
            // "H12" become "S1__H12". This only applies when a key and a group exist, so a null key
            // is never turned into "S1__" and a missing group never gives "__H12".
            if (section != null && isStrangProject && string.IsNullOrEmpty(section.OBJ_AssetNumber) && !string.IsNullOrEmpty(section.OBJ_Key) && !string.IsNullOrEmpty(section.OBJ_Group))
            {
                section.OBJ_AssetNumber = section.OBJ_Key;
                section.OBJ_Key = $"{section.OBJ_Group}__{section.OBJ_AssetNumber}";
            }

            return section;
        }

        #region Section_InspizierteAbwassertechnischeAnlageType_Rohrleitung
        /// <summary>
        /// Unterstützt für 0x70 Zustandserfassung von Hausanschlüssen
        /// </summary>
        private SECTION CreateSection(InspizierteAbwassertechnischeAnlageType anlage, RohrType rohrleitung, bool isStrangProject)
        {
            // The pipe type code is mapped by GetSectionType, e.g. "1" gives LAT and an unknown or
            // null code gives UKN.
            string type = GetSectionType(rohrleitung.Rohrleitungstyp);

            // With a Strang the key becomes "Strang__Objektbezeichnung", e.g. "S1" and "H12" give
            // "S1__H12". Unlike the master-data overload, this takes no account of
            // isStrangProject.
            var key = anlage.Strang != null ? $"{anlage.Strang}__{anlage.Objektbezeichnung}" : anlage.Objektbezeichnung;

            SECTION section;

            // Nodes are only created when pipe base data exist; otherwise the section is keyed
            // without node links.
            if (rohrleitung.RGrunddaten != null)
            {
                var fromNode = m_nodeCreator.CreateFromNode(anlage, rohrleitung.RGrunddaten, isStrangProject);
                var toNode = m_nodeCreator.CreateToNode(anlage, rohrleitung.RGrunddaten, isStrangProject);
                section = CreateSectionByKey(key, type, fromNode, toNode);
            }
            else
            {
                section = CreateSectionByKey(key, type);
            }

            section.OBJ_Group = anlage.Strang;
            // The asset number is the plain name only when a Strang exists, to go with the
            // composite key; without a Strang it is set to null.
            section.OBJ_AssetNumber = anlage.Strang != null ? anlage.Objektbezeichnung : null;

            // Each ?? assignment fills a field only when the section from CreateSectionByKey has
            // no value there yet, so a value already on the section wins over the file's value.
            section.OBJ_FlowDir = section.OBJ_FlowDir ?? (int)TORLATIX.ValvaRia.MQData.FlowDirection.FromNode_ToNode;
            section.OBJ_Length = section.OBJ_Length ?? rohrleitung.Inspektionslaenge.ToValueWhenSpecified(rohrleitung.InspektionslaengeSpecified);
            if (rohrleitung.RGrunddaten != null)
            {
                section.OBJ_Shape = section.OBJ_Shape ?? rohrleitung.RGrunddaten.Profilart;
                section.OBJ_Drainage = section.OBJ_Drainage ?? rohrleitung.RGrunddaten.Kanalart;
                section.OBJ_PipeLength = section.OBJ_PipeLength ?? rohrleitung.RGrunddaten.Regeleinzelrohrlaenge.ToValueWhenSpecified(rohrleitung.RGrunddaten.RegeleinzelrohrlaengeSpecified);
                section.OBJ_Protection = section.OBJ_Protection ?? rohrleitung.RGrunddaten.Innenschutz;
                section.OBJ_Lining = section.OBJ_Lining ?? rohrleitung.RGrunddaten.ArtAuskleidung;
                section.OBJ_Material = section.OBJ_Material ?? rohrleitung.RGrunddaten.Material;
                section.OBJ_Size1 = section.OBJ_Size1 ?? rohrleitung.RGrunddaten.Profilhoehe.ToDecimal();
                section.OBJ_Size2 = section.OBJ_Size2 ?? rohrleitung.RGrunddaten.Profilbreite.ToDecimal();

                // Node references are filled again only if still unset, e.g. when the section came
                // back without node links; the node creators are called a second time for that.
                if (section.OBJ_FromNode_REF == null)
                {
                    var fromNode = m_nodeCreator.CreateFromNode(anlage, rohrleitung.RGrunddaten, isStrangProject);
                    if (fromNode != null)
                    {
                        section.OBJ_FromNode_REF = fromNode.OBJ_PK;
                    }
                }

                if (section.OBJ_ToNode_REF == null)
                {
                    var toNode = m_nodeCreator.CreateToNode(anlage, rohrleitung.RGrunddaten, isStrangProject);
                    if (toNode != null)
                    {
                        section.OBJ_ToNode_REF = toNode.OBJ_PK;
                    }
                }

                var connection = rohrleitung.RGrunddaten.Anschlussdaten;
                // The connected section is obtained by its plain name, with no Strang prefix, and
                // typed from the connection's edge code. Distance, clock position and connection
                // kind are copied only when no link existed before.
                if (section.OBJ_Section_REF == null && connection != null)
                {
                    string connectionType = GetSectionType(connection.Kantentyp);
                    var connectionSection = CreateSectionByKey(connection.Objektbezeichnung, connectionType);
                    section.OBJ_Section_REF = connectionSection.OBJ_PK;
                    section.OBJ_Distance = connection.Entfernung.ToValueWhenSpecified(connection.EntfernungSpecified);
                    section.OBJ_ClockPos = connection.Fixierung.ToDecimal();
                    section.OBJ_ConnectionType = connection.AnschlussArt;
                }
            }

            // Location fields are overwritten, not merged, whenever the installation carries a
            // Lage block.
            if (anlage.Lage != null)
            {
                section.OBJ_CityKey = anlage.Lage.Ortsteilschluessel;
                section.OBJ_City = anlage.Lage.Ortsteilname;
                section.OBJ_StreetKey = anlage.Lage.Strassenschluessel;
                section.OBJ_Street = anlage.Lage.Strassenname;
            }

            return section;
        }
        #endregion

        #region Lateral_AbwassertechnischeAnlageType_Rohrleitung
        /// <summary>
        /// Unterstützt für 0xC0 Zustandserfassung von Grundstücksentwässerungsleitungen \\ for zstsai message type \\ InspizierteAbwassertechnischeAnlageType_Anlagentyp_1
        /// </summary>
        private SECTION CreateLateral(InspizierteAbwassertechnischeAnlageType anlage, RohrType rohrleitung, bool isStrangProject)
        {
            // Laterals from inspection data are built exactly like sections; the SECTION type
            // still comes from the pipe's own type code.
            return CreateSection(anlage, rohrleitung, isStrangProject);
        }

        /// <summary>
        /// Unterstützt für 0xC0 Zustandserfassung von Grundstücksentwässerungsleitungen \\ for zstsai message type \\ Anlagentyp_2
        /// </summary>
        private SECTION CreateSection(AbwassertechnischeAnlageType anlage, StammKanteType kante, bool isStrangProject, string type = "SEC")
        {
            // The Strang prefix is used only in Strang projects, e.g. Strang "S1" and name "H12"
            // give "S1__H12"; otherwise the key is the plain name.
            var key = isStrangProject && anlage.Strang != null ? $"{anlage.Strang}__{anlage.Objektbezeichnung}" : anlage.Objektbezeichnung;
            var fromNode = m_nodeCreator.CreateFromNode(anlage, kante, isStrangProject);
            var toNode = m_nodeCreator.CreateToNode(anlage, kante, isStrangProject);
            var section = CreateSectionByKey(key, type, fromNode, toNode);
            section.OBJ_Group = anlage.Strang;
            // Outside Strang projects, or without a Strang, the asset number is LISAGUID. The
            // Strang re-key in CreateSecOrLat therefore only takes effect when that value is null
            // or empty.
            section.OBJ_AssetNumber = isStrangProject && anlage.Strang != null ? anlage.Objektbezeichnung : anlage.LISAGUID;
            // The file's drainage type takes precedence here, the reverse of the usual ?? order;
            // the existing value stays only when the file gives none.
            section.OBJ_Drainage = anlage.Entwaesserungsart ?? section.OBJ_Drainage;
            // Section type, material and construction date are overwritten unconditionally, unlike
            // most fields.
            section.OBJ_SectionType = kante.KantenTyp;
            section.OBJ_SortOrder = section.OBJ_SortOrder ?? anlage.ReihenfolgeID.ToInteger();
            // Edge length is only a fallback, taken when its Specified flag is set; it can still
            // be replaced below by pipe length or DMP length.
            section.OBJ_Length = section.OBJ_Length ?? (kante.LaengeSpecified ? kante.Laenge : (decimal?)null);
            section.OBJ_Material = kante.Material;
            section.OBJ_OldKey = section.OBJ_OldKey ?? anlage.AlteObjektbezeichnung;
            section.OBJ_State = section.OBJ_State ?? anlage.Status;
            section.OBJ_ConstructionDate = anlage.Baujahr.ToIsyBauDateTime();
            section.OBJ_Memo = section.OBJ_Memo ?? anlage.Kommentar;
            section.OBJ_FlowDir = section.OBJ_FlowDir ?? (int?)TORLATIX.ValvaRia.MQData.FlowDirection.FromNode_ToNode;

            if (kante.Haltung != null)
            {
                section.OBJ_CMPLength = section.OBJ_CMPLength ?? (kante.Haltung.DMPLaengeSpecified ? kante.Haltung.DMPLaenge : (decimal?)null);
                section.OBJ_System = section.OBJ_System ?? kante.Haltung.HaltungsFunktion;
                section.OBJ_Length = section.OBJ_Length ?? (kante.Haltung.RohrlaengeSpecified ? kante.Haltung.Rohrlaenge : (decimal?)null);
                // A positive DMP length overrides any length already set. For example, an edge
                // length of 50.0 with DMPLaenge 48.5 ends as 48.5. A zero or unspecified DMP
                // length leaves the length untouched.
                if (kante.Haltung.DMPLaengeSpecified && (kante.Haltung.DMPLaenge > 0)) section.OBJ_Length = kante.Haltung.DMPLaenge;
                section.OBJ_Protection = section.OBJ_Protection ?? kante.Haltung.Innenschutz;
                section.OBJ_Lining = section.OBJ_Lining ?? kante.Haltung.Auskleidung;
                section.OBJ_LiningMaterial = section.OBJ_LiningMaterial ?? kante.Haltung.MaterialAuskleidung;
                section.OBJ_RatedPressure = section.OBJ_RatedPressure ?? kante.Haltung.Nenndruck.ToDecimal();
                section.OBJ_PressTestProcess = section.OBJ_PressTestProcess ?? kante.Haltung.Druckverfahren;

                if (kante.Haltung.Anschlussdaten != null)
                {
                    var connection = kante.Haltung.Anschlussdaten;

                    // Here the connection key uses the connection's Strang whatever
                    // isStrangProject is, whereas the lateral builder checks isStrangProject
                    // first.
                    if (section.OBJ_Section_REF == null)
                    {
                        string connectionType = GetSectionType(connection.Kantentyp);
                        var connectionKey = connection.Strang != null ? $"{connection.Strang}__{connection.Objektbezeichnung}" : connection.Objektbezeichnung;
                        var connectionSection = CreateSectionByKey(connectionKey, connectionType);
                        section.OBJ_Section_REF = connectionSection.OBJ_PK;
                        section.OBJ_Distance = connection.Entfernung.ToValueWhenSpecified(connection.EntfernungSpecified);
                        section.OBJ_ClockPos = connection.Fixierung.ToDecimal();
                        section.OBJ_ConnectionType = connection.Anschlussart;
                    }
                }
            }

            if (kante.Profil != null)
            {
                section.OBJ_Number = section.OBJ_Number ?? kante.Profil.ProfilID;
                section.OBJ_Shape = section.OBJ_Shape ?? kante.Profil.Profilart;
                // Profile height and width always replace existing sizes, while number, shape and
                // special-profile state are only filled when empty.
                section.OBJ_Size1 = kante.Profil.Profilhoehe.ToDecimal();
                section.OBJ_Size2 = kante.Profil.Profilbreite.ToDecimal();
                section.OBJ_ProfileState = section.OBJ_ProfileState ?? kante.Profil.SonderprofilVorhanden;
            }

            if (anlage.Umweltparameter != null)
            {
                section.OBJ_WasteWaterType = section.OBJ_WasteWaterType ?? anlage.Umweltparameter.Abwasserart;
                section.OBJ_Criticality = section.OBJ_Criticality ?? anlage.Umweltparameter.AbwasserartWGS;
                section.OBJ_GroundWater = section.OBJ_GroundWater ?? anlage.Umweltparameter.GWabstand;
                section.OBJ_ProtectionArea = section.OBJ_ProtectionArea ?? anlage.Umweltparameter.Wasserschutzzone;
                section.OBJ_SoilType = section.OBJ_SoilType ?? anlage.Umweltparameter.Bodenart;
            }

            if (anlage.Lage != null)
            {
                // Situation and Locality both come from the surface position; Situation is
                // overwritten, while Locality keeps an existing value.
                section.OBJ_Situation = anlage.Lage.LageOberflaeche;
                section.OBJ_Locality = section.OBJ_Locality ?? anlage.Lage.LageOberflaeche;
                section.OBJ_FloodArea = section.OBJ_FloodArea ?? anlage.Lage.Ueberschwemmungsgebiet;
                section.OBJ_CityKey = anlage.Lage.Ortsteilschluessel;
                section.OBJ_City = anlage.Lage.Ortsteilname;
                section.OBJ_StreetKey = anlage.Lage.Strassenschluessel;
                section.OBJ_Street = anlage.Lage.Strassenname;
            }

            if (kante.Rinne != null)
            {
                section.OBJ_ChannelGully = section.OBJ_ChannelGully ?? kante.Rinne.RinnenFunktion;
            }

            if (kante.Gerinne != null)
            {
                section.OBJ_ChannelType = section.OBJ_ChannelType ?? kante.Gerinne.GerinneFunktion;
            }

            // Invert heights are read only when their Specified flag is set, so an unset flag
            // yields null rather than the decimal default 0.
            section.OBJ_FromNodeInvert = section.OBJ_FromNodeInvert ?? (kante.SohlhoeheZulaufSpecified ? kante.SohlhoeheZulauf : (decimal?)null);
            section.OBJ_ToNodeInvert = section.OBJ_ToNodeInvert ?? (kante.SohlhoeheAblaufSpecified ? kante.SohlhoeheAblauf : (decimal?)null);

            if (anlage.Geometrie?.Geometriedaten != null)
            {
                var g = anlage.Geometrie.Geometriedaten;
                // Geometry metadata is copied whenever Geometriedaten exist, even when there are
                // no edges to draw.
                section.OBJ_Geo_Comment = anlage.Geometrie.Kommentar;
                section.OBJ_Geo_ProcessDescription = anlage.Geometrie.Datenherkunft;
                section.OBJ_Geo_ObjArt = anlage.Geometrie.GeoObjektart.ToInteger();
                section.OBJ_Geo_ObjectType = anlage.Geometrie.GeoObjekttyp;
                // A WKT line is built only for at least one edge, which also keeps First in
                // GetWktLine from running on an empty list. The first edge's start point supplies
                // the position and height accuracy.
                if ((g.Kanten != null) && (g.Kanten.Count > 0))
                {
                    section.OBJ_Shape_WKT = GetWktLine(g.Kanten).ToString();
                    section.OBJ_Complex_Shape = IsyBauShapeWktCreator.CreateComplexShape(anlage);
                    var p = g.Kanten.First().Start;
                    if (p != null)
                    {
                        section.OBJ_Geo_PositionAccuracy = p.Lagegenauigkeitsstufe;
                        section.OBJ_Geo_HeightAccuracy = p.Hoehengenauigkeitsstufe;
                    }
                }
            }

            return section;
        }

        /// <summary>
        /// Walks the edges in reverse. The end point of the last edge comes first, then the start
        /// point of each edge from last to first, so the line runs against list order. For example,
        /// edges A→B and B→C give C, B, A. A null end on the last edge is left out, and an edge
        /// with a null start adds no point.
        /// </summary>
        private TORLATIX.ValvaRia.MQData.WKTLineString GetWktLine(List<KanteType> kanten)
        {
            var t = kanten.AsEnumerable().Reverse();
            var wkts = new List<TORLATIX.ValvaRia.MQData.WKTCoord>();
            var first = t.First();
            if ((first != null) && (first.Ende != null))
            {
                wkts.Add(GetWktCoord(first.Ende));
            }
            wkts.AddRange(
                t.Where(x => x.Start != null).Select(x => GetWktCoord(x.Start)));
            return new TORLATIX.ValvaRia.MQData.WKTLineString(TORLATIX.ValvaRia.MQData.WKTCoordType.XYZ, wkts);
        }

        private TORLATIX.ValvaRia.MQData.WKTCoord GetWktCoord(PunktType punkt)
        {
            // Rechtswert, Hochwert and Punkthoehe become X, Y and Z, in that order.
            return new TORLATIX.ValvaRia.MQData.WKTCoord(
                punkt.Rechtswert.ToDouble(),
                punkt.Hochwert.ToDouble(),
                punkt.Punkthoehe.ToDouble(),
                TORLATIX.ValvaRia.MQData.WKTCoordType.XYZ);
        }
        #endregion

        #region Lateral_AbwassertechnischeAnlageType_Kante
        /// <summary>
        /// Unterstützt für 0xC0 Zustandserfassung von Grundstücksentwässerungsleitungen
        /// </summary>
        private SECTION CreateLateral(AbwassertechnischeAnlageType anlage, StammKanteType kante, bool isStrangProject)
        {
            // Runs the master-data CreateSection with type LAT, then adjusts the fields that
            // differ for laterals.
            string type = "LAT";
            var section = CreateSection(anlage, kante, isStrangProject, type);
            // The connection link that CreateSection may have set from Haltung data is cleared.
            // The Section_REF check below is therefore always true, and a Leitung connection
            // always sets the link.
            section.OBJ_Section_REF = null;
            section.OBJ_Group = anlage.Strang;
            section.OBJ_AssetNumber = isStrangProject && anlage.Strang != null ? anlage.Objektbezeichnung : anlage.LISAGUID;
            section.OBJ_Type = type;
            section.OBJ_Usage = kante.Leitung != null ? kante.Leitung.LeitungsFunktion : null;
            section.OBJ_Situation = anlage.Lage != null ? anlage.Lage.LageOberflaeche : null;
            // Locality is cleared for laterals, while the surface position stays in Situation.
            section.OBJ_Locality = null;

            if (kante.Leitung != null)
            {
                // CreateSection already set SectionType from the edge type code, so
                // LeitungsFunktion is only taken here when that code was null.
                section.OBJ_SectionType = section.OBJ_SectionType ?? kante.Leitung.LeitungsFunktion;
                section.OBJ_Protection = section.OBJ_Protection ?? kante.Leitung.Innenschutz;
                section.OBJ_Lining = section.OBJ_Lining ?? kante.Leitung.Auskleidung;
                section.OBJ_LiningMaterial = section.OBJ_LiningMaterial ?? kante.Leitung.MaterialAuskleidung;
                section.OBJ_RatedPressure = section.OBJ_RatedPressure ?? kante.Leitung.Nenndruck.ToDecimal();
                section.OBJ_PressTestProcess = section.OBJ_PressTestProcess ?? kante.Leitung.Druckverfahren;

                if (kante.Leitung.Anschlussdaten != null)
                {
                    var connection = kante.Leitung.Anschlussdaten;

                    if (section.OBJ_Section_REF == null)
                    {
                        string connectionType = GetSectionType(connection.Kantentyp);
                        // Here the Strang prefix depends on isStrangProject, as it does for the
                        // section key.
                        var connectionKey = isStrangProject && connection.Strang != null ? $"{connection.Strang}__{connection.Objektbezeichnung}" : connection.Objektbezeichnung;
                        var connectionSection = CreateSectionByKey(connectionKey, connectionType);
                        section.OBJ_Section_REF = connectionSection.OBJ_PK;
                        section.OBJ_Distance = connection.Entfernung.ToValueWhenSpecified(connection.EntfernungSpecified);
                        section.OBJ_ClockPos = connection.Fixierung.ToDecimal();
                        section.OBJ_ConnectionType = connection.Anschlussart;
                    }
                }
            }

            return section;
        }
        #endregion
        #region Gerinne_AbwassertechnischeAnlageType_Kante
        /// <summary>
        /// Unterstützt für 0xC0 Zustandserfassung von Grundstücksentwässerungsleitungen
        /// </summary>
        private SECTION CreateGerinne(AbwassertechnischeAnlageType anlage, StammKanteType kante, bool isStrangProject)
        {
            string type = "DEP";

            // An existing DEP section whose key equals the plain name is returned unchanged, with
            // no fields updated. The comparison uses the plain name without any Strang prefix.
            var existingSection = m_valvariaModel.Sections.FirstOrDefault(x => x.OBJ_Key == anlage.Objektbezeichnung && x.OBJ_Type == type);
            if (existingSection != null)
            {
                return existingSection;
            }

            var section = CreateSection(anlage, kante, isStrangProject, type);
            // After the shared build, the connection link and the pipe-only attributes are
            // cleared. Section type is taken from the Gerinne function, and is null when there is
            // no Gerinne block.
            section.OBJ_Section_REF = null;
            section.OBJ_Type = type;
            section.OBJ_Group = anlage.Strang;
            section.OBJ_AssetNumber = isStrangProject && anlage.Strang != null ? anlage.Objektbezeichnung : anlage.LISAGUID;

            section.OBJ_CMPLength = null;

            section.OBJ_SectionType = kante.Gerinne != null ? kante.Gerinne.GerinneFunktion : null;
            section.OBJ_Locality = anlage.Lage != null ? anlage.Lage.LageOberflaeche : null;
            section.OBJ_System = null;

            section.OBJ_PipeLength = null;
            section.OBJ_Lining = null;
            section.OBJ_LiningMaterial = null;
            section.OBJ_RatedPressure = null;
            section.OBJ_PressTestProcess = null;

            section.OBJ_ChannelGully = null;
            section.OBJ_ChannelType = null;

            return section;
        }
        #endregion
        #region Rinne_AbwassertechnischeAnlageType_Kante
        /// <summary>
        /// Unterstützt für 0xC0 Zustandserfassung von Grundstücksentwässerungsleitungen
        /// </summary>
        private SECTION CreateRinne(AbwassertechnischeAnlageType anlage, StammKanteType kante, bool isStrangProject)
        {
            string type = "DEP";

            // This is the same lookup as in CreateGerinne. Both use type DEP, so a Rinne and a
            // Gerinne with the same plain name resolve to the same existing section.
            var existingSection = m_valvariaModel.Sections.FirstOrDefault(x => x.OBJ_Key == anlage.Objektbezeichnung && x.OBJ_Type == type);
            if (existingSection != null)
            {
                return existingSection;
            }

            var section = CreateSection(anlage, kante, isStrangProject, type);
            section.OBJ_Section_REF = null;
            section.OBJ_Type = type;
            section.OBJ_Group = anlage.Strang;
            section.OBJ_AssetNumber = isStrangProject && anlage.Strang != null ? anlage.Objektbezeichnung : anlage.LISAGUID;

            section.OBJ_CMPLength = null;

            // Differs from CreateGerinne only in reading the section type from the Rinne function.
            section.OBJ_SectionType = kante.Rinne != null ? kante.Rinne.RinnenFunktion : null;
            section.OBJ_Locality = anlage.Lage != null ? anlage.Lage.LageOberflaeche : null;
            section.OBJ_System = null;

            section.OBJ_PipeLength = null;
            section.OBJ_Lining = null;
            section.OBJ_LiningMaterial = null;
            section.OBJ_RatedPressure = null;
            section.OBJ_PressTestProcess = null;

            section.OBJ_ChannelGully = null;
            section.OBJ_ChannelType = null;

            return section;
        }
        #endregion
        #region SectionGroup_AbwassertechnischeAnlageType_AlleKanten
        /// <summary>
        /// Maps edge type codes "0" to "3" to SEC, LAT, DEP and GUL; any other value, null
        /// included, falls to the default and gives UKN.
        /// </summary>
        private string GetSectionType(string type)
        {
            switch (type)
            {
                case "0": return "SEC";
                case "1": return "LAT";
                case "2": return "DEP";
                case "3": return "GUL";
                default: return "UKN";
            }
        }
        #endregion

        #region "Für Isybau 2016 (zstsai) Zustandserfassung von Grundstücksentwässerungsleitungen"
        /// <summary>
        /// Erstellt Hausanschlussleitung wenn es "ObjektTrefferLage" bereits in einer anderen inspizierten Objekten vorhanden ist
        /// </summary>
        public SECTION CreateLateralSectionRef(InspizierteAbwassertechnischeAnlageType anlage, RZustandType rZustandType, bool isStrangProject)
        {
            #region Variables

            // Reads the standard model from the context at call time, not the instance cached in
            // the field at construction.
            Identifikation modelStandard = m_context.GetStandardModel<Identifikation>();
            // The station of the condition entry is the distance compared below with each
            // connection's Entfernung.
            decimal distance = rZustandType.Station;

            #endregion
            #region Loops

            // Überprüfen, ob "modelStandard.Datenkollektive.Zustandsdatenkollektiv" null ist
            if (modelStandard.Datenkollektive.Zustandsdatenkollektiv == null)
            {
                return null;
            }
            // Flattens the inspected installations of all condition data collectives, skipping
            // collectives that have none.
            List<InspizierteAbwassertechnischeAnlageType> listOfInspAbsTechAnlageType =
                modelStandard.Datenkollektive.Zustandsdatenkollektiv.Where(x => x.InspizierteAbwassertechnischeAnlage != null).SelectMany(x => x.InspizierteAbwassertechnischeAnlage).ToList();
            // Überprüfen, ob "listOfInspAbsTechAnlageType" Elemente enthält
            if (!listOfInspAbsTechAnlageType.Any())
            {
                return null;
            }

            // Only installations that have an optical inspection take part in the connection
            // check.
            List<OptischeInspektionType> listOfOptischeInspektionType = listOfInspAbsTechAnlageType
                   .Where(x => x.OptischeInspektion != null)
                   .Select(x => x.OptischeInspektion)
                   .ToList();

            // Überprüfen, ob die "listOfOptischeInspektionType" leer ist
            if (!listOfOptischeInspektionType.Any())
            {
                return null;
            }

            // Prüfen, ob in "listOfOptischeInspektionType" ein Element existiert, welches die angegeben Bedingungen erfüllt
            if (listOfOptischeInspektionType.Any(x =>
                    x.Rohrleitung != null &&
                    x.Rohrleitung.RGrunddaten != null &&
                    x.Rohrleitung.RGrunddaten.Anschlussdaten != null &&
                    x.Rohrleitung.RGrunddaten.Anschlussdaten.Objektbezeichnung == anlage.Objektbezeichnung &&
                    x.Rohrleitung.RGrunddaten.Anschlussdaten.Entfernung == distance
                ))
            {
                // Returns null when some optical inspection already names this installation as its
                // connection at exactly this station. For example, a connection to "H12" with
                // Entfernung 12.5 matches a station of 12.5.
                return null;
            }

            // Finde die erste "InspizierteAbwassertechnischeAnlageType" mit der angegebenen Bedingung    
            if (listOfInspAbsTechAnlageType.FirstOrDefault(x => x.Objektbezeichnung == anlage.Objektbezeichnung) == null)
            {
                // Also returns null when no inspected installation in the model has the same
                // Objektbezeichnung as anlage.
                return null;
            }

            #endregion Loops

            // Builds from anlage's own optical inspection pipe, so anlage.OptischeInspektion is
            // dereferenced here without a check. Anlagentyp then chooses section or lateral, and
            // any other value returns null.
            return CreateSecOrLat(anlage, anlage.OptischeInspektion.Rohrleitung, isStrangProject);
        }
        #endregion
    }
}
