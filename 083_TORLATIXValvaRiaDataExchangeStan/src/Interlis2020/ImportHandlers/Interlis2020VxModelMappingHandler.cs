/*
 * Maps a parsed INTERLIS standard model into the import model. The standard model holds a sewer
 * network under Abwasser and inspection data under VsaKek, and the import model receives projects,
 * jobs, nodes, sections, inspections, observations, media and documents. HandleRequestInternal
 * checks the standard, stores the request's models in instance fields and adds one job and one
 * project. It then reads the Abwasser network, mapping nodes first and then sections, which reach
 * their nodes through the lookups held in AbwasserCache. After that it reads the VsaKek
 * inspections and finally gives every still uninspected node and section a default TVI inspection.
 * Most mapping methods search the import model by key before creating a record, so repeated keys
 * usually resolve to one record. When the import config enables joining, the Haltung parts of one
 * Kanal can be merged into a single section, and m_mappedKanals records the merged Kanal so its
 * remaining parts are skipped.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.KEK;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ImportHandlers
{
    /// <summary>
    /// Import handler in a handler chain. The private methods read the fields that
    /// HandleRequestInternal sets, so they only work after it has started a request.
    /// </summary>
    public class Interlis2020VxModelMappingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Scope string passed to Translation.Txt for StatusText. Translations are looked up under
        /// this exact text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ImportHandlers.InterlisVxModelMappingHandler";
        /// <summary>
        /// ConvertToBoolean compares against this value case-sensitively. Only this exact string
        /// becomes false; any other non-empty value becomes true.
        /// </summary>
        private const string m_falseValue = "nein";
        /// <summary>
        /// Set at the start of every request. The Read and Map methods read the Abwasser and VsaKek
        /// data through it.
        /// </summary>
        private InterlisStandardModel m_standardModel;
        /// <summary>
        /// Import config of the current request. Its InterlisJoinSections flag decides whether the
        /// Haltung parts of a Kanal are merged into one section.
        /// </summary>
        private DataExchangeImportConfig m_config;
        private ValvariaModelImport m_model;
        /// <summary>
        /// Tids of the Kanal whose Haltung parts FindAndSortAllSectionParts joined. MapSection
        /// skips every later Haltung of such a Kanal, so a joined Kanal yields exactly one section.
        /// The set is recreated for each request.
        /// </summary>
        private HashSet<string> m_mappedKanals;
        /// <summary>
        /// Status text shown for this step, translated under CLASS_NAME with an English fallback.
        /// </summary>
        protected override string StatusText => Translation.Txt(CLASS_NAME, "lblStatusMappingModel", "Mapping model to VX");

        /// <summary>
        /// Passes the next handler of the chain to the base class.
        /// </summary>
        public Interlis2020VxModelMappingHandler(DataExchangeHandler successor) : base(successor) { }
        /// <summary>
        /// The order of steps matters here. The fields must be set before any Read call. The job
        /// and project must be in the model before ReadAbwasserModel, because MapSection and
        /// CreateDefaultInspections read model.Jobs[0] and GetOrCreateNode takes the first
        /// project's key.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Passes the two standard identifiers this handler works with to the base check.
            EnsureStandardIsValid(context, new[] { "INTERLIS_2020", "INTERLIS SIA405" });

            m_standardModel = context.GetStandardModel<InterlisStandardModel>();
            // Requires a model with a data section and at least one of Abwasser and VsaKek. If
            // VsaKek is present, its inspection list must hold items.
            ValidateStandardModel(m_standardModel);

            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_config = context.GetConfig<DataExchangeImportConfig>();
            // A fresh set per request, so Kanal joined during an earlier run cannot suppress
            // sections now.
            m_mappedKanals = new HashSet<string>();

            var job = CreateProjectJob(context);
            var project = CreateProject(context);
            // DATAVER data marks the project description. Even a null description becomes "
            // DATAVER", so ApplyDataVerImportModification later finds this project already tagged
            // and skips it.
            if (m_standardModel.IsDATAVER)
            {
                project.PRJ_Description += " DATAVER";
            }
            m_model.Jobs.Add(job);
            m_model.Projects.Add(project);

            // Abwasser runs before VsaKek so that the VsaKek section matching can find the
            // Abwasser sections by sewer ID or key. Default inspections come last so that they are
            // only added where neither source produced an inspection.
            ReadAbwasserModel(m_model, project);
            ReadVsaKekModel(m_model, project, job);
            CreateDefaultInspections(m_model);
        }

        /// <summary>
        /// Adds one TVI inspection for every section and node that no existing inspection
        /// references. The inspection is tied to the first job and takes that job's default catalog
        /// and template. For example, with sections A, B and C where only B has an inspection,
        /// inspections are added for A and C. Nodes that GetOrCreateNode created already carry an
        /// inspection, so they are skipped here.
        /// </summary>
        private void CreateDefaultInspections(ValvariaModelImport model)
        {
            //SECTIONS
            {
                var job = model.Jobs[0];
                // Collects the section keys that already have inspections. Repeated references
                // count once.
                var inspectedObjectPks = model.SectionInspections.Select(t => t.INS_Section_FK).Distinct().ToList();
                var sectionPks = model.Sections.Where(t => !inspectedObjectPks.Contains(t.OBJ_PK))
                                              .Select(t => t.OBJ_PK)
                                              .ToList();
                // Each uninspected section gets its own inspection with a new key.
                sectionPks.ForEach(sectionPk =>
                {
                    var secinsp = new SECINSP
                    {
                        INS_PK = Guid.NewGuid(),
                        INS_Section_FK = sectionPk,
                        INS_Type = "TVI",
                        INS_Job_FK = job?.JOB_PK,
                        INS_Catalog_REF = job?.JOB_DefSectionCat_REF,
                        INS_Template_REF = job?.JOB_DefSectionTpl_REF,
                    };
                    model.SectionInspections.Add(secinsp);
                });
            }

            //NODES(SCHACHT)
            {
                var job = model.Jobs[0];
                // Same check as for sections, using the node foreign key of the node inspections.
                var inspectedObjectPks = model.NodeInspections.Select(t => t.INS_Node_FK).Distinct().ToList();
                var nodePks = model.Nodes.Where(t => !inspectedObjectPks.Contains(t.OBJ_PK))
                                          .Select(t => t.OBJ_PK)
                                          .ToList();
                nodePks.ForEach(nodePk =>
                {
                    var ninsp = new NODINSP
                    {
                        INS_PK = Guid.NewGuid(),
                        INS_Node_FK = nodePk,
                        INS_Type = "TVI",
                        INS_Job_FK = job?.JOB_PK,
                        INS_Catalog_REF = job?.JOB_DefNodeCat_REF,
                        INS_Template_REF = job?.JOB_DefNodeTpl_REF,
                    };
                    model.NodeInspections.Add(ninsp);
                });
            }
        }

        /// <summary>
        /// Does nothing when the file has no Abwasser part. The lookups are built once and shared
        /// by all node and section mapping. Nodes (Normschacht, then Einleitstelle) are mapped
        /// before the Haltung, so GetOrCreateNode can find them by key or node ID instead of
        /// creating bare nodes.
        /// </summary>
        private void ReadAbwasserModel(ValvariaModelImport model, PROJECT project)
        {
            if (m_standardModel.DataSectionModel.Abwasser == null) return;
            // Indexes the Abwasser collections by object ID and by building reference, so every
            // later reference resolves through a lookup.
            var abwasserCache = new AbwasserCache(m_standardModel.DataSectionModel.Abwasser);

            //Nodes - (Schacht) berücksichtigt ihren Abwasserknoten
            foreach (var schacht in m_standardModel.DataSectionModel.Abwasser.Normschacht)
            {
                MapNode(project.PRJ_PK, schacht, model, abwasserCache);
            }
            //Nodes - (Einleitstelle) berücksichtigt ihren Abwasserknoten
            foreach (var einleitstelle in m_standardModel.DataSectionModel.Abwasser.Einleitstelle)
            {
                // An Einleitstelle with the same non-empty Bezeichnung as an already mapped
                // Normschacht updates that node instead of creating a second one.
                MapNode(project.PRJ_PK, einleitstelle, model, abwasserCache);
            }

            //Sections - (Haltung) berücksichtigt ihren Abwasserknoten + Rohrprofil
            foreach (var haltung in m_standardModel.DataSectionModel.Abwasser.Haltung)
            {
                // Each Haltung either becomes a section, is skipped because its Kanal was already
                // joined, or is skipped because a section with the same Bezeichnung exists.
                MapSection(project.PRJ_PK, haltung, model, abwasserCache);
            }

            // Runs after all sections exist because it swaps their key fields. It is only reached
            // when Abwasser data is present.
            ApplyDataVerImportModification(model);
        }

        /// <summary>
        /// For DATAVER data, swaps OBJ_Key and OBJ_SewerName on every section in the model. For
        /// example, Key "H1" with SewerName "K7" becomes Key "K7" with SewerName "H1". The VsaKek
        /// key matching that follows therefore compares against the swapped key.
        /// </summary>
        private void ApplyDataVerImportModification(ValvariaModelImport model)
        {
            if (m_standardModel.IsDATAVER)
            {
                model.Sections.ForEach(t =>
                {
                    var obj_key = t.OBJ_Key;
                    t.OBJ_Key = t.OBJ_SewerName;
                    t.OBJ_SewerName = obj_key;
                });
                // The == false test skips projects whose description is null and those that
                // already end with DATAVER, so no project gets the suffix twice.
                model.Projects.Where(t => t.PRJ_Description?.EndsWith("DATAVER") == false).ToList().ForEach(t =>
                {
                    t.PRJ_Description += " DATAVER";
                });
            }
        }

        /// <summary>
        /// Wraps a single polyline so the list overload can handle it.
        /// </summary>
        private string GetWktLineString(Polyline polyLine) => GetWktLineString(new List<Polyline> { polyLine });

        /// <summary>
        /// Flattens the coordinates of all polylines in their given order and drops null
        /// coordinates. It projects the rest to 2D with Z 0, removes repeated points as Point3D
        /// equality defines them, and then reverses the order. If Point3D compares by value, parts
        /// [(0,0),(1,0)] and [(1,0),(2,0)] give the line (2,0),(1,0),(0,0), with the shared point
        /// appearing once.
        /// </summary>
        private string GetWktLineString(IEnumerable<Polyline> polyLines)
        {
            var points = polyLines.SelectMany(x => x.Coords)
                                  .Where(x => x != null)
                                  .Select(x => new Point3D((double)x.GetX(), (double)x.GetY(), 0.0))
                                  .Distinct()
                                  .Reverse()
                                  .ToList();
            // The WKT is null whenever LineStringShape.Create returns null.
            return points == null ? null : LineStringShape.Create(points)?.ToWKTString();
        }

        /// <summary>
        /// Maps one Haltung to a section. The first Haltung with a given non-empty Bezeichnung
        /// wins, and later ones with the same name are ignored without updating the section. An
        /// empty Bezeichnung never matches, so every such Haltung creates a new section. The Kanal
        /// data, the joined length, the profile, the end nodes and the geometry are then filled in.
        /// </summary>
        private void MapSection(Guid projectPk, Haltung sectionData, ValvariaModelImport model, AbwasserCache abwasserCache)
        {
            var abwasser = m_standardModel.DataSectionModel.Abwasser;
            // The lookup indexer yields an empty sequence for an unknown key, so a dangling
            // reference gives a null Kanal instead of an exception.
            var kanal = sectionData.AbwasserbauwerkRef == null ? null : abwasserCache.KanalCache[sectionData.AbwasserbauwerkRef.Ref].FirstOrDefault();

            // Later Haltung of a joined Kanal stop here. The Haltung that triggered the join
            // already produced the section that covers all parts.
            if(kanal != null && m_mappedKanals.Contains(kanal.Tid)) return;

            var section = model.Sections.FirstOrDefault(x => !string.IsNullOrEmpty(sectionData.Bezeichnung) && x.OBJ_Key == sectionData.Bezeichnung);
            if (section == null)
            {
                section = new SECTION
                {
                    OBJ_Key = sectionData.Bezeichnung,
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Project_FK = projectPk,
                    OBJ_Type = "SEC",
                    OBJ_FlowDir = 1,
                    OBJ_Length = 0m,
                    OBJ_Unit = "mm"
                };
                model.Sections.Add(section);
            }
            else
            {
                // An existing section with this key is left unchanged.
                return;
            }

            var job = model.Jobs[0];
            section.OBJ_SectionID = sectionData.ObjId;
            section.OBJ_Memo = sectionData.Bemerkung;
            section.OBJ_Protection = sectionData.Innenschutz;
            section.OBJ_Size1 = sectionData.LichteHoehe.ToDecimal();
            section.OBJ_Material = sectionData.Material;
            // Marks the section with data state "1", the same value used for the other imported
            // objects.
            section.OBJ_DataState = "1";

            // Kanal values overwrite most fields. OBJ_Memo and OBJ_Key are only filled from the
            // Kanal when the Haltung left them null. A Baujahr that converts to an integer becomes
            // 1 January of that year.
            if (kanal != null)
            {
                section.OBJ_SewerID = kanal.ObjId;
                section.OBJ_SewerName = kanal.Bezeichnung;

                var constructionYear = kanal.Baujahr.ToInteger();
                if (constructionYear.HasValue)
                {
                    section.OBJ_ConstructionDate = new DateTime(constructionYear.Value, 1, 1);
                }
                section.OBJ_Memo = section.OBJ_Memo ?? kanal.Bemerkung;
                section.OBJ_Key = section.OBJ_Key ?? kanal.Bezeichnung;
                section.OBJ_Street = kanal.Standortname;
                section.OBJ_State = kanal.Status;
                section.OBJ_System = kanal.FunktionHydraulisch;
                section.OBJ_Usage = kanal.NutzungsartIst;
                section.OBJ_PipeLength = kanal.Rohrlaenge.ToDecimal();
                section.OBJ_SectionType = kanal.FunktionHierarchisch;
            }

            // The result is null when joining is off, there is no Kanal, or fewer than two Haltung
            // reference the Kanal. It is an empty list when a part references a missing
            // Haltungspunkt. Neither case counts as a join below.
            var linkedSectionParts = FindAndSortAllSectionParts(kanal, abwasserCache);
            if (linkedSectionParts != null && linkedSectionParts.Count() > 1)
            {
                // Sums the effective lengths of all joined parts, ignoring null values. For
                // example, 12.5, 30 and null give 42.5. Without a join the Haltung's own length is
                // used if present; otherwise the length stays 0.
                section.OBJ_Length = linkedSectionParts.Sum(x => x.LaengeEffektiv?.ToDecimal());
            }
            else if (!string.IsNullOrEmpty(sectionData.LaengeEffektiv))
            {
                section.OBJ_Length = sectionData.LaengeEffektiv.ToDecimal();
            }

            // Profiltyp becomes the section shape only when the profile reference resolves.
            var profil = sectionData.RohrprofilRef == null ? null : abwasserCache.RohrprofilCache[sectionData.RohrprofilRef.Ref].FirstOrDefault();
            if (profil != null)
            {
                section.OBJ_Shape = profil.Profiltyp;
            }

            // The start point comes from the first sorted part, falling back to the Haltung's own
            // start point. The connection point ID and node reference are only set when a node
            // results.
            var fromHP = GetHaltungspunktFrom(linkedSectionParts, sectionData, abwasserCache);
            var fromNode = GetOrCreateNode(fromHP, job, model, abwasserCache);
            if (fromNode != null)
            {
                section.OBJ_FromConnectionPointID = fromHP.ObjId;
                section.OBJ_FromNode_REF = fromNode.OBJ_PK;
            }

            // The end point is taken from the last sorted part in the same way.
            var toHP = GetHaltungspunktTo(linkedSectionParts, sectionData, abwasserCache);
            var toNode = GetOrCreateNode(toHP, job, model, abwasserCache);
            if (toNode != null)
            {
                section.OBJ_ToConnectionPointID = toHP.ObjId;
                section.OBJ_ToNode_REF = toNode.OBJ_PK;
            }

            // Joined geometry is used when any part has coordinates, and parts without a polyline
            // are left out. Otherwise the Haltung's own polyline is used, if it has coordinates.
            if (linkedSectionParts != null && linkedSectionParts.Any(x => x.Verlauf?.Polyline?.Coords?.Length > 0))
            {
                section.OBJ_Shape_WKT = GetWktLineString(linkedSectionParts.Where(x => x?.Verlauf?.Polyline != null).Select(x => x.Verlauf.Polyline));
            }
            else if (sectionData.Verlauf?.Polyline?.Coords?.Length > 0)
            {
                section.OBJ_Shape_WKT = GetWktLineString(sectionData.Verlauf.Polyline);
            }
        }

        /// <summary>
        /// Prefers the start reference of the first joined part. An empty or null part list falls
        /// back to the Haltung itself. An unresolvable reference yields null.
        /// </summary>
        private Haltungspunkt GetHaltungspunktFrom(IEnumerable<Haltung> sectionParts, Haltung sectionData, AbwasserCache abwasserCache)
        {
            if (sectionParts?.FirstOrDefault()?.VonHaltungspunktRef != null)
            {
                return abwasserCache.HaltungspunktCache[sectionParts.FirstOrDefault().VonHaltungspunktRef.Ref].FirstOrDefault();
            }
            if (sectionData?.VonHaltungspunktRef != null)
            {
                return abwasserCache.HaltungspunktCache[sectionData.VonHaltungspunktRef.Ref].FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// The mirror of GetHaltungspunktFrom. It uses the end reference of the last joined part,
        /// then the Haltung's own end.
        /// </summary>
        private Haltungspunkt GetHaltungspunktTo(IEnumerable<Haltung> sectionParts, Haltung sectionData, AbwasserCache abwasserCache)
        {
            if (sectionParts?.LastOrDefault()?.NachHaltungspunktRef != null)
            {
                return abwasserCache.HaltungspunktCache[sectionParts.LastOrDefault().NachHaltungspunktRef.Ref].FirstOrDefault();
            }
            if (sectionData?.NachHaltungspunktRef != null)
            {
                return abwasserCache.HaltungspunktCache[sectionData.NachHaltungspunktRef.Ref].FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Collects every Haltung that references the Kanal and orders them into a chain by their
        /// network nodes. Each part is placed once, relative only to the parts already in the list.
        /// It goes right after a part ending at its start node, else right before a part starting
        /// at its end node, else at the end. Input order P2(B→C), P1(A→B), P3(C→D) gives [P2], then
        /// [P1,P2], then [P1,P2,P3].
        /// </summary>
        private IEnumerable<Haltung> FindAndSortAllSectionParts(Kanal kanal, AbwasserCache abwasserCache)
        {
            if (!m_config.InterlisJoinSections || kanal == null) return null;

            var linkedSectionParts = m_standardModel.DataSectionModel.Abwasser.Haltung.Where(x => x.AbwasserbauwerkRef?.Ref == kanal.Tid);
            // Fewer than two parts means there is nothing to join.
            if (linkedSectionParts.Count() < 2) return null;

            var sorted = new List<Haltung>();
            var haltunkspunktRefToNodeIdDictionary = new Dictionary<string, string>();
            foreach (var item in linkedSectionParts)
            {
                // A null reference is looked up as a null key. That finds nothing and so ends the
                // join through the check below.
                var fromHP = abwasserCache.HaltungspunktCache[item.VonHaltungspunktRef?.Ref].FirstOrDefault();
                var toHP = abwasserCache.HaltungspunktCache[item.NachHaltungspunktRef?.Ref].FirstOrDefault();
                // When any part points at a missing Haltungspunkt, the result is an empty list and
                // the Kanal is not recorded. Its Haltung are then mapped one by one from their own
                // data.
                if (fromHP == null || toHP == null) return new List<Haltung>(); // SIDCAD links to non existing Entity

                var fromNodeId = fromHP.AbwassernetzelementRef?.Ref;
                var toNodeId = toHP.AbwassernetzelementRef?.Ref;
                // Remembers the network node behind each Haltungspunkt reference for the neighbour
                // search. Dictionary.Add throws if two parts of the Kanal reference the same
                // Haltungspunkt.
                haltunkspunktRefToNodeIdDictionary.Add(item.VonHaltungspunktRef.Ref, fromNodeId);
                haltunkspunktRefToNodeIdDictionary.Add(item.NachHaltungspunktRef.Ref, toNodeId);

                // Looks for a placed part that ends at this part's start node. This part then goes
                // directly after it.
                var indexOfNextItem = sorted.FindIndex(x => haltunkspunktRefToNodeIdDictionary[x.NachHaltungspunktRef.Ref] == fromNodeId);
                if (indexOfNextItem >= 0)
                {
                    sorted.Insert(indexOfNextItem + 1, item);
                    continue;
                }
                // Otherwise this part goes directly before a placed part that starts at its end
                // node.
                var indexOfPreviousItem = sorted.FindIndex(x => haltunkspunktRefToNodeIdDictionary[x.VonHaltungspunktRef.Ref] == toNodeId);
                if (indexOfPreviousItem >= 0)
                {
                    sorted.Insert(indexOfPreviousItem, item);
                    continue;
                }
                sorted.Add(item);
            }
            // Recorded only after a full sort, so MapSection skips the Kanal's remaining Haltung.
            m_mappedKanals.Add(kanal.Tid);
            return sorted;
        }

        /// <summary>
        /// Resolves the node at a Haltungspunkt. When the point references a known Abwasserknoten,
        /// the knot decides. A knot without a building is matched by its Bezeichnung as node key. A
        /// knot with a building is matched by the building reference against OBJ_NodeID, which
        /// MapNode set from the Normschacht ObjId. Both misses fall to the Abwasserknoten overload.
        /// Without a knot, the node is found or created by the point's Bezeichnung.
        /// </summary>
        private NODE GetOrCreateNode(Haltungspunkt haltungsPunkt, JOB job, ValvariaModelImport model, AbwasserCache abwasserCache)
        {
            if (haltungsPunkt == null) return null;

            var abwasserKnoten = haltungsPunkt.AbwassernetzelementRef == null ? null : abwasserCache.AbwasserknotenCache[haltungsPunkt.AbwassernetzelementRef.Ref].FirstOrDefault();
            if (abwasserKnoten != null)
            {
                return abwasserKnoten.AbwasserbauwerkRef == null ? (model.Nodes.FirstOrDefault(x => x.OBJ_Key == abwasserKnoten.Bezeichnung) ?? GetOrCreateNode(abwasserKnoten, job, model))
                                                                 : (model.Nodes.FirstOrDefault(x => x.OBJ_NodeID == abwasserKnoten.AbwasserbauwerkRef.Ref) ?? GetOrCreateNode(abwasserKnoten, job, model));
            }

            var node = model.Nodes.FirstOrDefault(t => t.OBJ_Key == haltungsPunkt.Bezeichnung);
            if (node == null)
            {
                node = new NODE
                {
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Type = "NOD",
                    OBJ_Key = haltungsPunkt.Bezeichnung,
                    OBJ_Project_FK = model.Projects.Select(t => t.PRJ_PK).FirstOrDefault()
                };
                model.Nodes.Add(node);

                // Every node created here immediately gets a TVI inspection, so
                // CreateDefaultInspections later skips it.
                var nodeInspection = new NODINSP
                {
                    INS_PK = Guid.NewGuid(),
                    INS_Node_FK = node.OBJ_PK,
                    INS_Type = "TVI",
                    INS_Job_FK = job?.JOB_PK,
                    INS_Catalog_REF = job?.JOB_DefNodeCat_REF,
                    INS_Template_REF = job?.JOB_DefNodeTpl_REF
                };
                model.NodeInspections.Add(nodeInspection);
            }
            // Coordinates are only applied while the node has no WKT shape yet. Z comes from Kote
            // parsed with the invariant culture; a Kote that cannot be parsed throws
            // FormatException. Without a Kote, the current cover point's Z is kept.
            if (haltungsPunkt.Lage != null && haltungsPunkt.Lage.Coord != null && string.IsNullOrEmpty(node.OBJ_Shape_WKT))
            {
                node.UpdateCoverPoint(point => new Point3D
                {
                    X = (double)haltungsPunkt.Lage.Coord.GetX(),
                    Y = (double)haltungsPunkt.Lage.Coord.GetY(),
                    Z = string.IsNullOrEmpty(haltungsPunkt.Kote) ? point.Z : Convert.ToDouble(haltungsPunkt.Kote, CultureInfo.InvariantCulture)
                });
            }
            return node;
        }

        /// <summary>
        /// Finds or creates a node by the knot's Bezeichnung, adding a TVI inspection to new nodes.
        /// It fills X and Y from the knot while the node has no shape and keeps the existing Z.
        /// </summary>
        private NODE GetOrCreateNode(Abwasserknoten abwasserKnoten, JOB job, ValvariaModelImport model)
        {
            var node = model.Nodes.FirstOrDefault(t => t.OBJ_Key == abwasserKnoten.Bezeichnung);
            if (node == null)
            {
                node = new NODE
                {
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Type = "NOD",
                    OBJ_Key = abwasserKnoten.Bezeichnung,
                    OBJ_Project_FK = model.Projects.Select(t => t.PRJ_PK).FirstOrDefault()
                };
                model.Nodes.Add(node);

                var nodeInspection = new NODINSP
                {
                    INS_PK = Guid.NewGuid(),
                    INS_Node_FK = node.OBJ_PK,
                    INS_Type = "TVI",
                    INS_Job_FK = job?.JOB_PK,
                    INS_Catalog_REF = job?.JOB_DefNodeCat_REF,
                    INS_Template_REF = job?.JOB_DefNodeTpl_REF
                };
                model.NodeInspections.Add(nodeInspection);
            }
            if (abwasserKnoten.Lage != null && abwasserKnoten.Lage.Coord != null && string.IsNullOrEmpty(node.OBJ_Shape_WKT))
            {
                node.UpdateCoverPoint(point => new Point3D
                {
                    X = (double)abwasserKnoten.Lage.Coord.GetX(),
                    Y = (double)abwasserKnoten.Lage.Coord.GetY(),
                    Z = point.Z
                });
            }
            return node;
        }

        /// <summary>
        /// Finds a node by non-empty Bezeichnung or creates one. It sets node ID, construction year
        /// and status, then attaches covers and a fallback position through MapNodeMiscData. On a
        /// node that a Normschacht already mapped, it overwrites that node's ID and status.
        /// </summary>
        private void MapNode(Guid projectPk, Einleitstelle einleitstelle, ValvariaModelImport model, AbwasserCache abwasser)
        {
            var node = model.Nodes.FirstOrDefault(x => !string.IsNullOrEmpty(einleitstelle.Bezeichnung) && x.OBJ_Key == einleitstelle.Bezeichnung);
            if (node == null)
            {
                node = new NODE
                {
                    OBJ_Key = einleitstelle.Bezeichnung,
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Project_FK = projectPk,
                    OBJ_Type = "NOD"
                };
                model.Nodes.Add(node);
            }
            // The node ID is the key MapNodeMiscData uses to find covers and knots, and the key
            // GetOrCreateNode uses to match knots with a building.
            node.OBJ_NodeID = einleitstelle.ObjId;

            var constructionYear = einleitstelle.Baujahr.ToInteger();
            if (constructionYear.HasValue)
            {
                node.OBJ_ConstructionDate = new DateTime(constructionYear.Value, 1, 1);
            }
            node.OBJ_State = einleitstelle.Status;

            MapNodeMiscData(node, abwasser, model);
        }

        /// <summary>
        /// Finds or creates a node by non-empty Bezeichnung, copies the Normschacht attributes and
        /// then maps covers and position. An existing node with the same key is updated, not
        /// duplicated.
        /// </summary>
        private void MapNode(Guid projectPk, Normschacht schacht, ValvariaModelImport model, AbwasserCache abwasser)
        {
            var node = model.Nodes.FirstOrDefault(x => !string.IsNullOrEmpty(schacht.Bezeichnung) && x.OBJ_Key == schacht.Bezeichnung);
            if (node == null)
            {
                node = new NODE
                {
                    OBJ_Key = schacht.Bezeichnung,
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Project_FK = projectPk,
                    OBJ_Type = "NOD"
                };
                model.Nodes.Add(node);
            }
            node.OBJ_NodeID = schacht.ObjId;

            var constructionYear = schacht.Baujahr.ToInteger();
            // A Baujahr that converts to an integer becomes 1 January of that year; otherwise the
            // date is left as it is.
            if (constructionYear.HasValue)
            {
                node.OBJ_ConstructionDate = new DateTime(constructionYear.Value, 1, 1);
            }
            node.OBJ_Memo = schacht.Bemerkung;
            node.OBJ_Street = schacht.Standortname;
            node.OBJ_State = schacht.Status;
            node.OBJ_Size1 = schacht.Dimension1.ToDecimal();
            node.OBJ_Size2 = schacht.Dimension2.ToDecimal();
            node.OBJ_System = schacht.Funktion;
            node.OBJ_Material = schacht.Material;
            // A Normschacht without a Bezeichnung is keyed by its ObjId.
            node.OBJ_Key = node.OBJ_Key ?? schacht.ObjId;
            node.OBJ_NodeID = node.OBJ_NodeID ?? schacht.ObjId;
            node.OBJ_NodeType = schacht.FunktionHierarchisch;
            node.OBJ_Usage = schacht.NutzungsartIst;
            node.OBJ_DataState = "1";

            MapNodeMiscData(node, abwasser, model);
        }

        /// <summary>
        /// Attaches every Deckel whose building reference equals the node ID as a COV node part.
        /// The first Deckel with coordinates sets the cover point while the node has no shape,
        /// taking Z from its Kote if present. If the node still has no shape afterwards, the
        /// Abwasserknoten of the same building supplies X and Y.
        /// </summary>
        private void MapNodeMiscData(NODE node, AbwasserCache abwasser, ValvariaModelImport model)
        {
            if (node?.OBJ_NodeID != null)
            {
                // The lookup returns an empty sequence for an unknown ID, so nodes without covers
                // just skip the loop.
                var deckels = abwasser.DeckelByAbwasserbauwerkCache[node.OBJ_NodeID];
                foreach (var deckel in deckels)
                {
                    if (deckel.Lage != null && deckel.Lage.Coord != null && string.IsNullOrEmpty(node.OBJ_Shape_WKT))
                    {
                        node.UpdateCoverPoint(point => new Point3D
                        {
                            X = (double)deckel.Lage.Coord.GetX(),
                            Y = (double)deckel.Lage.Coord.GetY(),
                            Z = string.IsNullOrEmpty(deckel.Kote) ? point.Z : Convert.ToDouble(deckel.Kote, CultureInfo.InvariantCulture)
                        });
                    }
                    // A part is added for each Deckel, whether or not it has coordinates.
                    model.NodeParts.Add(new NODPART
                    {
                        NOP_PK = Guid.NewGuid(),
                        NOP_Key = deckel.Bezeichnung,
                        NOP_Shape = deckel.Deckelform,
                        NOP_Size1 = deckel.Durchmesser.ToDecimal(),
                        NOP_Material = deckel.Material,
                        NOP_Type = "COV",
                        NOP_Node_FK = node.OBJ_PK,
                    });
                }
            }

            // Runs only while no shape has been set, for example when no Deckel carried
            // coordinates.
            if (string.IsNullOrEmpty(node.OBJ_Shape_WKT) && abwasser.AbwasserknotenByAbwasserbauwerkCache.Contains(node.OBJ_NodeID))
            {
                var abwasserKnoten = abwasser.AbwasserknotenByAbwasserbauwerkCache[node.OBJ_NodeID].FirstOrDefault();
                if (abwasserKnoten?.Lage?.Coord != null)
                {
                    var coordX = abwasserKnoten.Lage.Coord.GetX();
                    var coordY = abwasserKnoten.Lage.Coord.GetY();
                    // Starts Z from the current cover point, or 0 when there is none.
                    var coordZ = node.V_OBJ_Shape_WKT_Cover?.Z ?? 0.0;
                    if (!string.IsNullOrEmpty(abwasserKnoten?.Sohlenkote))
                    {
                        // A Sohlenkote that cannot be parsed leaves coordZ at 0, because TryParse
                        // assigns its out argument in every case.
                        double.TryParse(abwasserKnoten.Sohlenkote, NumberStyles.Any, CultureInfo.InvariantCulture, out coordZ);
                    }

                    node.UpdateCoverPoint(point => new Point3D
                    {
                        X = (double)coordX,
                        Y = (double)coordY,
                        Z = coordZ
                    });
                }
            }
        }

        /// <summary>
        /// Does nothing without VsaKek data. Each distinct non-empty participant becomes a
        /// contractor of the job. Each inspection is split by CheckIsSection: one referenced by any
        /// manhole data is a node inspection, and the rest are section inspections. Each inspection
        /// then gets its object, an inspection record and its observations with media.
        /// </summary>
        private void ReadVsaKekModel(ValvariaModelImport model, PROJECT project, JOB job)
        {
            if (m_standardModel.DataSectionModel.VsaKekModel == null) return;

            var participantNames = m_standardModel.DataSectionModel.VsaKekModel.InspectionDataModel.Where(t => !string.IsNullOrEmpty(t.Participant)).Select(t => t.Participant).Distinct();
            // These queries are lazy and evaluate CheckIsSection again when the loops enumerate
            // them.
            var inspectionNodeList = m_standardModel.DataSectionModel.VsaKekModel.InspectionDataModel.Where(t => !CheckIsSection(t.GetObjId()));
            var inspectionSectionList = m_standardModel.DataSectionModel.VsaKekModel.InspectionDataModel.Where(t => CheckIsSection(t.GetObjId()));

            foreach (var contractor in participantNames)
            {
                MapParticipant(model, job.JOB_PK, contractor);
            }

            foreach (var nodeData in inspectionNodeList)
            {
                //Manhole
                var manholePk = MapManhole(project.PRJ_PK, nodeData, model);

                //NodeInspection
                var nodeInspectionPk = MapNodeInspection(manholePk, job.JOB_PK, nodeData, model);
                // Observations are added before the inspection-level media, so an inspection video
                // attaches to the earliest damage observation instead of a new one at depth 0.
                MapNodeObservation(nodeInspectionPk, nodeData.InspectedLength, m_standardModel.DataSectionModel.VsaKekModel, nodeData.GetObjId(), model);
            }


            foreach (var sectionData in inspectionSectionList)
            {
                //Section
                var sectionPk = MapSection(project.PRJ_PK, sectionData, model);

                //SectionInspection
                var sectionInspectionPk = MapInspection(sectionPk, job.JOB_PK, sectionData, model);

                MapSectionObservations(sectionInspectionPk, sectionData.InspectedLength, m_standardModel.DataSectionModel.VsaKekModel, sectionData.GetObjId(), model);
            }
        }

        /// <summary>
        /// Maps each manhole damage record that references the inspection's ObjId into a node
        /// observation and attaches its media, then maps the inspection's own media.
        /// ManholeDataModel is never null for node inspections here, because CheckIsSection then
        /// classifies every inspection as a section.
        /// </summary>
        private void MapNodeObservation(Guid inspectionPk, decimal? inspectedLength, VsaKek dataModel, string dataId, ValvariaModelImport model)
        {
            //ManholeData/Normschachtschaden
            if (dataModel.ManholeDataModel == null) return;
            foreach (var manholeData in dataModel.ManholeDataModel.Where(f => f.GetReference() == dataId))
            {
                var nodeobs = NODOBS.CreateNODOBS(Guid.NewGuid(), inspectionPk);
                nodeobs.OBS_Observation = manholeData.Anmerkung;
                nodeobs.OBS_Depth = manholeData.Depth;
                if (inspectedLength.HasValue)
                {
                    // Remaining depth is the inspected length minus the observation depth; 3.2 and
                    // 1.0 give 2.2. It stays unset when no inspected length is known.
                    nodeobs.OBS_DepthToGo = inspectedLength.Value - manholeData.Depth;
                }
                nodeobs.OBS_Q1_Value = manholeData.Q1Value;
                nodeobs.OBS_Q2_Value = manholeData.Q2Value;
                nodeobs.OBS_OpCode = manholeData.OpCode;
                nodeobs.OBS_ClockPos1 = manholeData.ClockPos1;
                nodeobs.OBS_ClockPos2 = manholeData.ClockPos2;
                nodeobs.OBS_CD_Code1 = manholeData.CdCode1;
                nodeobs.OBS_AtJoint = ConvertToBoolean(manholeData.AtJoint);
                nodeobs.OBS_TimeCtr = manholeData.TimeCtr;

                // Keeps the source Tid and ObjId on the observation in the O2 and O3 value fields.
                nodeobs.OBS_O2_Value = manholeData.Tid;
                nodeobs.OBS_O3_Value = manholeData.GetObjId();

                model.NodeObservations.Add(nodeobs);
                // Damage media are matched by the damage record's own ObjId, not by the
                // inspection's ID.
                MapMediaFiles("Normschachtschaden", manholeData.GetObjId(), nodeobs.OBS_PK, dataModel.FileDataModel, model);
            }

            //InspectionData/Untersuchung
            MapMediaFiles("Untersuchung", dataId, inspectionPk, dataModel.FileDataModel, model, inspectionMediaForNode: true);

        }

        /// <summary>
        /// Creates a TVI node inspection with equipment and camera resolved by name, and takes
        /// catalog and template from the model defaults. It then raises the node's depth to invert
        /// to the inspected length. For example, 2.5 against 3.1 becomes 3.1, while a null
        /// inspected length never replaces a set depth.
        /// </summary>
        private Guid MapNodeInspection(Guid nodeId, Guid jobPk, InspectionData data, ValvariaModelImport model)
        {
            //inspectionData
            var ninsp = NODINSP.CreateNODINSP(Guid.NewGuid(), nodeId, "TVI");
            ninsp.INS_Job_FK = jobPk;
            ninsp.INS_VideoMedia = data.VideoMedia;
            ninsp.INS_Purpose = data.Purpose;
            ninsp.INS_State = data.Status;
            ninsp.INS_StartDate = data.InspDateTime;
            ninsp.INS_Method = data.Method;
            ninsp.INS_Equipment_REF = MapEquipment(model, data.Equipment, "UKN");
            ninsp.INS_Camera_REF = MapEquipment(model, data.Camera, "CAM");
            ninsp.INS_Weather = data.Weather;
            ninsp.INS_Catalog_REF = model.DefaultNodCatalogId;
            ninsp.INS_Template_REF = model.DefaultNodTemplateId;
            // The map number carries the source ObjId, which CheckIsSection and the observation
            // matching use.
            ninsp.INS_MapNumber = data.GetObjId();

            model.NodeInspections.Add(ninsp);

            // The node is found because MapManhole has just added it.
            var nodeData = model.Nodes.FirstOrDefault(t => t.OBJ_PK == nodeId);
            if (nodeData.OBJ_DepthToInvert == null || nodeData.OBJ_DepthToInvert < data.InspectedLength)
            {
                nodeData.OBJ_DepthToInvert = data.InspectedLength;
            }
            return ninsp.INS_PK;
        }

        /// <summary>
        /// Always creates a fresh node from the inspection record. The node ID is the inspection's
        /// ObjId and the key is the record's Key.
        /// </summary>
        private Guid MapManhole(Guid projectPk, InspectionData nodeData, ValvariaModelImport model)
        {
            var node = NODE.CreateNODE(Guid.NewGuid(), projectPk, "NOD");
            node.OBJ_Key = nodeData.Key;
            node.OBJ_DataState = "1";
            node.OBJ_NodeID = nodeData.GetObjId();

            model.Nodes.Add(node);
            return node.OBJ_PK;
        }

        /// <summary>
        /// Maps each damage record that references the inspection's ObjId into a section
        /// observation and attaches its media, then maps the inspection's own media. When
        /// ObservationDataModel is null, the method returns before mapping the inspection media.
        /// </summary>
        private void MapSectionObservations(Guid inspectionPk, decimal? inspectedLength, VsaKek dataModel, string dataId, ValvariaModelImport model)
        {
            //ObservationData / Kanalschaden
            if (dataModel.ObservationDataModel == null) return;
            foreach (var observationData in dataModel.ObservationDataModel.Where(f => f.GetReference() == dataId))
            {
                var sectionObservation = SECOBS.CreateSECOBS(Guid.NewGuid(), inspectionPk);
                sectionObservation.OBS_Observation = observationData.Anmerkung;
                sectionObservation.OBS_Distance = observationData.Distance;
                if (inspectedLength.HasValue)
                {
                    // Remaining distance is the inspected length minus the observation distance;
                    // 45.0 and 12.5 give 32.5.
                    sectionObservation.OBS_DistanceToGo = inspectedLength.Value - observationData.Distance;
                }
                sectionObservation.OBS_Q1_Value = observationData.Q1Value;
                sectionObservation.OBS_Q2_Value = observationData.Q2Value;
                sectionObservation.OBS_OpCode = observationData.OpCode;
                // A clock position of 0 is stored as null for sections, while node observations
                // keep the value as given.
                sectionObservation.OBS_ClockPos1 = observationData.ClockPos1 == 0 ? null : observationData.ClockPos1;
                sectionObservation.OBS_ClockPos2 = observationData.ClockPos2 == 0 ? null : observationData.ClockPos2;
                sectionObservation.OBS_CD_Code1 = observationData.CdCode1;
                sectionObservation.OBS_AtJoint = ConvertToBoolean(observationData.AtJoint);
                sectionObservation.OBS_TimeCtr = observationData.TimeCtr;
                sectionObservation.OBS_O2_Value = observationData.Tid; //Points of Observations
                sectionObservation.OBS_O3_Value = observationData.GetObjId();//Reference Array of Observations
                model.SectionObservations.Add(sectionObservation);
                MapMediaFiles("Kanalschaden", observationData.GetObjId(), sectionObservation.OBS_PK, dataModel.FileDataModel, model);
            }

            //InspectionData/Untersuchung
            MapMediaFiles("Untersuchung", dataId, inspectionPk, dataModel.FileDataModel, model);
        }

        /// <summary>
        /// Creates a TVI section inspection with equipment and camera resolved by name, default
        /// catalog and template, and the parsed direction. It then raises the section length to the
        /// inspected length. A section of length 0 inspected over 45.3 becomes 45.3, while a
        /// section of 50 keeps 50.
        /// </summary>
        private Guid MapInspection(Guid sectionPk, Guid jobPk, InspectionData sectionData, ValvariaModelImport model)
        {
            var sectionInspection = new SECINSP
            {
                INS_PK = Guid.NewGuid(),
                INS_Section_FK = sectionPk,
                INS_Job_FK = jobPk,
                INS_State = sectionData.Status,
                INS_VideoMedia = sectionData.VideoMedia,
                INS_Purpose = sectionData.Purpose,
                INS_StartDate = sectionData.InspDateTime,
                INS_Method = sectionData.Method,
                INS_Equipment_REF = MapEquipment(model, sectionData.Equipment, "UKN"),
                INS_Camera_REF = MapEquipment(model, sectionData.Camera, "CAM"),
                INS_InspectedLength = sectionData.InspectedLength,
                INS_Weather = sectionData.Weather,
                INS_Type = "TVI",
                INS_Catalog_REF = model.DefaultSecCatalogId,
                INS_Template_REF = model.DefaultSecTemplateId,
                INS_MapNumber = sectionData.GetObjId(),
                INS_InspectionDir = ParseDirection(sectionData.Inspektionsrichtung)
            };

            model.SectionInspections.Add(sectionInspection);

            // The section exists because MapSection returned the key of an existing or newly added
            // section.
            var section = model.Sections.FirstOrDefault(t => t.OBJ_PK == sectionPk);
            if (section.OBJ_Length == null || section.OBJ_Length < sectionData.InspectedLength)
            {
                section.OBJ_Length = sectionData.InspectedLength;
            }
            return sectionInspection.INS_PK;
        }

        /// <summary>
        /// "In" maps to 1 and "Gegen" to 2. Any other value, including null or a different letter
        /// case, gives null.
        /// </summary>
        private int? ParseDirection(string insDir)
        {
            switch (insDir)
            {
                case "In":
                    return 1;
                case "Gegen":
                    return 2;
            }
            return null;
        }

        /// <summary>
        /// Resolves the section an inspection belongs to. First it matches the building reference
        /// against the sewer ID, ignoring case. Then it matches the key, ignoring case, but only if
        /// both end node keys equal the inspection's start and end labels. Otherwise it creates a
        /// section. For example, existing "H1" from N1 to N2 is reused for key "h1" from "N1" to
        /// "N2", while "h1" from "N1" to "N3" creates a new section.
        /// </summary>
        private Guid MapSection(Guid projectPk, InspectionData sectionData, ValvariaModelImport model)
        {
            SECTION existingSection = null;

            if (sectionData.AbwasserbauwerkRef?.Value != null)
            {
                existingSection = model.Sections.FirstOrDefault(t => t.OBJ_SewerID?.Equals(sectionData.AbwasserbauwerkRef?.Value, StringComparison.OrdinalIgnoreCase) ?? false);
                if (existingSection != null)
                {
                    return existingSection.OBJ_PK;
                }
            }

            //No Abwasserbauwerk specified or not found by Id, so we try it our way.
            existingSection = model.Sections.FirstOrDefault(t => t.OBJ_Key?.Equals(sectionData.Key, StringComparison.OrdinalIgnoreCase) ?? false);
            if (existingSection != null)
            {
                // A missing end node counts as an empty key, so it only matches a missing or empty
                // label.
                var nodeStart = model.Nodes.FirstOrDefault(t => t.OBJ_PK == existingSection.OBJ_FromNode_REF)?.OBJ_Key ?? string.Empty;
                var nodeEnd = model.Nodes.FirstOrDefault(t => t.OBJ_PK == existingSection.OBJ_ToNode_REF)?.OBJ_Key ?? string.Empty;

                if (nodeStart?.Equals(sectionData.VonPunktBezeichnung ?? string.Empty, StringComparison.OrdinalIgnoreCase) == true
                    && nodeEnd != null && nodeEnd.Equals(sectionData.BisPunktBezeichnung ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                {
                    return existingSection.OBJ_PK;
                }
            }

            var section = new SECTION
            {
                OBJ_PK = Guid.NewGuid(),
                OBJ_Project_FK = projectPk,
                OBJ_FlowDir = 1,
                OBJ_Key = sectionData.Key,
                OBJ_Unit = "mm",
                OBJ_ToNode_REF = MapNode(sectionData.BisPunktBezeichnung, projectPk, model),
                OBJ_FromNode_REF = MapNode(sectionData.VonPunktBezeichnung, projectPk, model),
                OBJ_Type = "SEC",
                OBJ_DataState = "1",
                OBJ_SewerID = sectionData.AbwasserbauwerkRef?.Value ?? sectionData.GetObjId()
            };
            model.Sections.Add(section);
            return section.OBJ_PK;
        }

        /// <summary>
        /// Builds a document record for a file attached to a row of the given table. A name
        /// containing a backslash after its first character is cut to the part after the last
        /// backslash. For example, "media\img\a.jpg" becomes "a.jpg" and is also used as the
        /// document key.
        /// </summary>
        private DOCU CreateDocu(FileData file, string type, Guid record, string tableName)
        {
            var filename = file.FileName;
            var docu = DOCU.CreateDOCU(Guid.NewGuid(), type, filename);
            docu.DOC_Record_REF = record;
            docu.DOC_TableDir_REF = DataDescriptor.Instance.GetTableId(tableName);
            docu.DOC_FileName = filename.IndexOf("\\") > 0 ? filename.Substring(filename.LastIndexOf("\\") + 1) : filename;
            docu.DOC_Key = docu.DOC_FileName;
            docu.DOC_FilePath = file.FilePath;
            return docu;
        }

        /// <summary>
        /// Attaches the files that reference dataModelId under the given class. Damage classes also
        /// accept files of class "Schaden". For damage, images, videos and panoramas become
        /// observation media, and any other kind becomes a UKN document. For inspections, a video
        /// goes to the inspection's first observation, photos become DOC_PIC documents and
        /// everything else becomes a UKN document. The flag selects node or section tables.
        /// </summary>
        private void MapMediaFiles(string className, string dataModelId, Guid obsOrInspPk, FileData[] fileDataModel, ValvariaModelImport model, bool inspectionMediaForNode = false)
        {
            if (fileDataModel == null || fileDataModel.Length == 0) return;
            IEnumerable<FileData> files = null;

            if (className == "Normschachtschaden" || className == "Kanalschaden")
            {
                files = fileDataModel.Where(f => (f.Klasse == className || f.Klasse == "Schaden") && f.Objekt == dataModelId);
            }
            else
            {
                files = fileDataModel.Where(f => f.Klasse == className && f.Objekt == dataModelId);
            }
            foreach (var file in files)
            {
                var watype = GetFileType(file.Kind);
                switch (className)
                {
                    case "Normschachtschaden":
                        if (string.IsNullOrEmpty(watype)) // No Image or Video, but a Document
                        {
                            model.Documents.Add(CreateDocu(file, "UKN", obsOrInspPk, "NODOBS"));
                            continue;
                        }
                        var nodeObsmediaPic = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), obsOrInspPk, watype, file.FileName);
                        nodeObsmediaPic.OMM_FilePath = file.FilePath;
                        model.NodeObservationMedias.Add(nodeObsmediaPic);
                        break;

                    case "Kanalschaden":
                        if (string.IsNullOrEmpty(watype)) // No Image or Video, but a Document
                        {
                            model.Documents.Add(CreateDocu(file, "UKN", obsOrInspPk, "SECOBS"));
                            continue;
                        }
                        var sectionMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), obsOrInspPk, watype, file.FileName);
                        sectionMedia.OMM_FilePath = file.FilePath;
                        model.SectionMedias.Add(sectionMedia);
                        break;

                    case "Untersuchung":
                        if (inspectionMediaForNode)
                        {
                            if (watype == "CLI")
                            {
                                // Picks the observation with the smallest depth, then sort order.
                                // If the inspection has none, a new observation at depth 0 is
                                // created to carry the video.
                                if (!(model.NodeObservations.Where(t => t.OBS_Inspection_FK == obsOrInspPk).OrderBy(t => t.OBS_Depth).ThenBy(t => t.OBS_SortOrder).FirstOrDefault() is NODOBS observationRecord))
                                {
                                    observationRecord = NODOBS.CreateNODOBS(Guid.NewGuid(), obsOrInspPk);
                                    observationRecord.OBS_Depth = 0.0m;
                                    model.NodeObservations.Add(observationRecord);
                                }

                                var inspVideo = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), observationRecord.OBS_PK, watype, file.FileName);
                                inspVideo.OMM_FilePath = file.FilePath;
                                model.NodeObservationMedias.Add(inspVideo);
                            }
                            else if (watype == "PI1")
                            {
                                model.Documents.Add(CreateDocu(file, "DOC_PIC", obsOrInspPk, "NODINSP"));
                            }
                            else
                            {
                                model.Documents.Add(CreateDocu(file, "UKN", obsOrInspPk, "NODINSP"));
                            }
                        }
                        else
                        {
                            if (watype == "CLI")
                            {
                                // Same as for nodes, ordered by distance, with a new observation
                                // at distance 0 when none exists.
                                if (!(model.SectionObservations.Where(t => t.OBS_Inspection_FK == obsOrInspPk).OrderBy(t => t.OBS_Distance).ThenBy(t => t.OBS_SortOrder).FirstOrDefault() is SECOBS observationRecord))
                                {
                                    observationRecord = SECOBS.CreateSECOBS(Guid.NewGuid(), obsOrInspPk);
                                    observationRecord.OBS_Distance = 0.0m;
                                    model.SectionObservations.Add(observationRecord);
                                }

                                var inspVideo = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), observationRecord.OBS_PK, watype, file.FileName);
                                inspVideo.OMM_FilePath = file.FilePath;
                                model.SectionMedias.Add(inspVideo);
                            }
                            else if (watype == "PI1")
                            {
                                model.Documents.Add(CreateDocu(file, "DOC_PIC", obsOrInspPk, "SECINSP"));
                            }
                            else
                            {
                                model.Documents.Add(CreateDocu(file, "UKN", obsOrInspPk, "SECINSP"));
                            }
                        }
                        break;

                    default:
                        // Reached only when a class name other than the three handled here is
                        // passed.
                        throw new InvalidOperationException("Unrecognized media object type");
                }
            }
        }

        /// <summary>
        /// An inspection is a section inspection when no manhole data exists or no manhole record
        /// references its ObjId. An ID referenced by any manhole record counts as a node
        /// inspection.
        /// </summary>
        private bool CheckIsSection(string sectionDataId)
        {
            return m_standardModel.DataSectionModel.VsaKekModel.ManholeDataModel == null
                || m_standardModel.DataSectionModel.VsaKekModel.ManholeDataModel.All(f => f.GetReference() != sectionDataId);
        }

        private static void ValidateStandardModel(InterlisStandardModel standardModel)
        {
            Ensure.Required(standardModel != null, "No data to process");
            Ensure.Required(standardModel.DataSectionModel != null, "No data to process");
            Ensure.Required(standardModel.DataSectionModel.VsaKekModel != null || standardModel.DataSectionModel.Abwasser != null, "No data to process");
            if (standardModel.DataSectionModel.VsaKekModel != null)
            {
                Ensure.Required(standardModel.DataSectionModel.VsaKekModel.InspectionDataModel != null, "No data to process");
                Ensure.CollectionMustHaveItems(standardModel.DataSectionModel.VsaKekModel.InspectionDataModel, "No data to process");
            }
        }

        /// <summary>
        /// Finds a UKN operator by exact name or creates one. An empty name gives null.
        /// </summary>
        private Guid? MapOperator(ValvariaModelImport model, string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var operatorObject = model.Operators.FirstOrDefault(f => f.OP_Key == name && f.OP_Type == "UKN");
            if (operatorObject != null)
            {
                return operatorObject.OP_PK;
            }
            var op = OPERATOR.CreateOPERATOR(Guid.NewGuid(), "UKN", name);
            op.OP_Key = name;
            model.Operators.Add(op);
            return op.OP_PK;
        }

        /// <summary>
        /// Equipment is keyed by name and type together. "Robot1" used as both UKN and CAM
        /// therefore yields two records. An empty name gives null.
        /// </summary>
        private Guid? MapEquipment(ValvariaModelImport model, string name, string type)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var equipment = model.Equipments.FirstOrDefault(f => f.EQ_Key == name && f.EQ_Type == type);
            if (equipment != null)
            {
                return equipment.EQ_PK;
            }
            var op = EQUIPMENT.CreateEQUIPMENT(Guid.NewGuid(), name, type);
            model.Equipments.Add(op);
            return op.EQ_PK;
        }

        /// <summary>
        /// Finds a node by exact, case-sensitive key or creates a bare one without an inspection;
        /// CreateDefaultInspections adds that later. An empty key gives null.
        /// </summary>
        private Guid? MapNode(string key, Guid projectPk, ValvariaModelImport model)
        {
            if (string.IsNullOrEmpty(key)) return null;
            var node = model.Nodes.FirstOrDefault(f => f.OBJ_Key == key);
            if (node != null)
            {
                return node.OBJ_PK;
            }
            node = new NODE
            {
                OBJ_PK = Guid.NewGuid(),
                OBJ_Key = key,
                OBJ_Project_FK = projectPk,
                OBJ_Type = "NOD"
            };
            model.Nodes.Add(node);
            return node.OBJ_PK;
        }

        /// <summary>
        /// Adds each contractor name once as a CON participant and links it to the job. A name
        /// already present as a CON participant gets no new job link.
        /// </summary>
        private void MapParticipant(ValvariaModelImport model, Guid jobPk, string contractor)
        {
            if (string.IsNullOrEmpty(contractor)) return;
            var existing = model.Participants.FirstOrDefault(f => f.P_Name1 == contractor && f.P_Type == "CON");
            if (existing != null)
            {
                return;
            }
            var id = Guid.NewGuid();
            var participant = new PARTICIPANT
            {
                P_PK = id,
                P_Name1 = contractor,
                P_Type = "CON",
            };
            model.Participants.Add(participant);

            var jobpx = new JOBPX
            {
                JPX_PK = Guid.NewGuid(),
                JPX_Job_FK = jobPk,
                JPX_Type = "CON",
                JPX_Participant_REF = id,
            };
            model.Jobpxs.Add(jobpx);
        }

        /// <summary>
        /// Translates the file kind into a media type code, matching case-sensitively. Unknown
        /// kinds give an empty string, which MapMediaFiles treats as a document.
        /// </summary>
        private string GetFileType(string art)
        {
            switch (art)
            {
                case "digitalesVideo":
                    return "CLI";

                case "Foto":
                    return "PI1";

                case "Panoramofilm":
                    return "SCA";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Null or empty gives null. Only the exact value of m_falseValue gives false; any other
        /// text, including a different letter case, gives true.
        /// </summary>
        private bool? ConvertToBoolean(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return value != m_falseValue;
        }

        /// <summary>
        /// Uses the base job and marks its default standard as "Interlis".
        /// </summary>
        protected override JOB CreateProjectJob(DataExchangeContext context, int jobCount = 0)
        {
            var job = base.CreateProjectJob(context, jobCount);
            job.JOB_DefStandard = "Interlis";
            return job;
        }

        /// <summary>
        /// Lookups over the Abwasser collections, keyed by ObjId or, for knots and covers, by
        /// building reference. A missing key returns an empty sequence, so callers use
        /// FirstOrDefault and get null. Elements sharing a key are all kept, and callers take the
        /// first.
        /// </summary>
        private class AbwasserCache
        {
            public ILookup<string, Kanal> KanalCache;
            public ILookup<string, Rohrprofil> RohrprofilCache;
            public ILookup<string, Haltungspunkt> HaltungspunktCache;
            public ILookup<string, Abwasserknoten> AbwasserknotenCache;
            public ILookup<string, Abwasserknoten> AbwasserknotenByAbwasserbauwerkCache;
            public ILookup<string, Deckel> DeckelByAbwasserbauwerkCache;

            public AbwasserCache(Abwasser abwasser)
            {
                KanalCache = abwasser.Kanal.ToLookup(x => x.ObjId);
                RohrprofilCache = abwasser.Rohrprofil.ToLookup(x => x.ObjId);
                HaltungspunktCache = abwasser.Haltungspunkt.ToLookup(x => x.ObjId);
                AbwasserknotenCache = abwasser.Abwasserknoten.ToLookup(x => x.ObjId);
                // Knots and covers without a building reference are grouped under a null key.
                AbwasserknotenByAbwasserbauwerkCache = abwasser.Abwasserknoten.ToLookup(x => x.AbwasserbauwerkRef?.Ref);
                DeckelByAbwasserbauwerkCache = abwasser.Deckel.ToLookup(x => x.AbwasserbauwerkRef?.Ref);
            }
        }
    }
}
