/*
 * Converts a parsed INTERLIS standard model into the ValvariaModelImport collections as one step
 * of a data-exchange handler chain. HandleRequestInternal stores the standard model, import model
 * and config in fields and adds one job and one project. It then reads the Abwasser part (nodes
 * from Normschacht and Einleitstelle, then sections from Haltung) before the VsaKek part
 * (participants, then node and section inspections with their observations and media). Existing
 * records are mostly matched by key or object id before new ones are created, so both parts can
 * land on the same nodes and sections. A final pass gives a default TVI inspection to every
 * section and node still lacking one.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ImportHandlers
{
    /// <summary>
    /// The per-request state lives in the fields below. HandleRequestInternal sets them first, and
    /// the private mapping methods read them instead of receiving them as arguments, so none of
    /// those methods can run before HandleRequestInternal has started.
    /// </summary>
    public class InterlisVxModelMappingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Scope string passed to Translation.Txt, so the status label is looked up under this
        /// class's full name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ImportHandlers.InterlisVxModelMappingHandler";

        /// <summary>
        /// The only text ConvertToBoolean turns into false. The comparison is exact and
        /// case-sensitive, so every other non-empty value becomes true.
        /// </summary>
        private const string m_falseValue = "nein";

        /// <summary>
        /// Parsed input, checked by ValidateStandardModel. Read by the Abwasser readers, the VsaKek
        /// readers, CheckIsSection and FindAndSortAllSectionParts.
        /// </summary>
        private InterlisStandardModel m_standardModel = null;

        /// <summary>
        /// Import options. Only InterlisJoinSections is read here; it decides whether the Haltung
        /// parts of one Kanal are merged into one section.
        /// </summary>
        private DataExchangeImportConfig m_config;

        /// <summary>
        /// Target model that every mapping method adds records to.
        /// </summary>
        private ValvariaModelImport m_model = null;

        /// <summary>
        /// Tid values of each Kanal whose Haltung parts were already joined into one section.
        /// MapSection skips any further Haltung of such a Kanal. A new set is created on every
        /// request, so nothing carries over between imports.
        /// </summary>
        private HashSet<String> m_mappedKanals;

        protected override string StatusText => Translation.Txt(CLASS_NAME, "lblStatusMappingModel", "Mapping model to VX");

        public InterlisVxModelMappingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        /// <summary>
        /// Runs in a fixed order. It validates, adds the job and project, maps Abwasser, then maps
        /// VsaKek, and only then adds default inspections. CreateDefaultInspections has to come
        /// last so that it sees every section and node that either reader created or reused.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "INTERLIS_2", "INTERLIS SIA405");
            m_standardModel = context.GetStandardModel<InterlisStandardModel>();
            ValidateStandardModel(m_standardModel);
            m_model = context.GetValvariaModel<ValvariaModelImport>();

            m_config = context.GetConfig<DataExchangeImportConfig>();

            // Fresh set per request. FindAndSortAllSectionParts fills it while MapSection runs.
            m_mappedKanals = new HashSet<String>();
            var currentJob = CreateProjectJob(context);

            var currentProject = CreateProject(context);
            // Marks the project description for DATAVER input. ApplyDataVerImportModification
            // later adds the same suffix to other projects, but only where the description does
            // not already end with it.
            if (m_standardModel.IsDATAVER)
            {
                currentProject.PRJ_Description += " DATAVER";
            }

            // MapSection and CreateDefaultInspections read model.Jobs[0], so the list must hold a
            // job before the readers run.
            m_model.Jobs.Add(currentJob);
            m_model.Projects.Add(currentProject);

            // Abwasser goes first so that its sections and nodes exist when the VsaKek mapping
            // looks them up by sewer id or key and attaches inspections to them.
            ReadAbwasserModel(m_model, currentProject);
            ReadVsaKekModel(m_model, currentProject, currentJob);

            CreateDefaultInspections(m_model);
        }

        /// <summary>
        /// Adds one TVI inspection for each section and each node that no inspection references
        /// yet. Catalog and template come from the job's defaults. With a null job, those
        /// references and the job key stay null. Example: sections A and B with one inspection
        /// pointing at A; only B gets a new inspection.
        /// </summary>
        private void CreateDefaultInspections(ValvariaModelImport model)
        {
            var job = model.Jobs[0];

            // The keys are collected once before adding, so the new inspections cannot change the
            // filter while the loop runs.
            var inspectedObjectPks = model.SectionInspections.Select(t => t.INS_Section_FK)
                .Distinct().ToList();
            model.Sections.Where(t => !inspectedObjectPks.Contains(t.OBJ_PK)).Select(t => t.OBJ_PK)
                .ToList().ForEach((sectionPk) =>
            {
                var defaultInspection = new SECINSP()
                {
                    INS_PK = Guid.NewGuid(),
                    INS_Section_FK = sectionPk,
                    INS_Type = "TVI",
                    INS_Job_FK = job?.JOB_PK,
                    INS_Catalog_REF = job?.JOB_DefSectionCat_REF,
                    INS_Template_REF = job?.JOB_DefSectionTpl_REF
                };
                model.SectionInspections.Add(defaultInspection);
            });

            // The same pass for nodes. Nodes created by GetOrCreateNode already carry an
            // inspection and are skipped here.
            inspectedObjectPks = model.NodeInspections.Select(t => t.INS_Node_FK)
                .Distinct()
                .ToList();
            model.Nodes.Where(t => !inspectedObjectPks.Contains(t.OBJ_PK)).Select(t => t.OBJ_PK)
                .ToList().ForEach((nodePk) =>
            {
                var defaultInspection = new NODINSP()
                {
                    INS_PK = Guid.NewGuid(),
                    INS_Node_FK = nodePk,
                    INS_Type = "TVI",
                    INS_Job_FK = job?.JOB_PK,
                    INS_Catalog_REF = job?.JOB_DefNodeCat_REF,
                    INS_Template_REF = job?.JOB_DefNodeTpl_REF
                };
                model.NodeInspections.Add(defaultInspection);
            });
        }

        /// <summary>
        /// Returns without changes when the standard model has no Abwasser part. Otherwise it maps
        /// all Normschacht and Einleitstelle nodes before any Haltung, so sections can link to
        /// nodes that already exist.
        /// </summary>
        private void ReadAbwasserModel(ValvariaModelImport model, PROJECT project)
        {
            var abwasserModel = m_standardModel.DataSectionModel.Abwasser;
            if (abwasserModel == null)
            {
                return;
            }

            // Builds the lookups once, so every reference from Haltung to Kanal, Rohrprofil,
            // Haltungspunkt, Abwasserknoten or Deckel is resolved by key instead of by repeated
            // scans.
            var abwasserCache = new AbwasserCache(m_standardModel.DataSectionModel.Abwasser);
            // The Normschacht nodes are mapped first. An Einleitstelle with the same Bezeichnung
            // then updates that node instead of creating a second one.
            foreach (var node in abwasserModel.Normschacht)
            {
                MapNode(project.PRJ_PK, node, model, abwasserCache);
            }

            foreach (var node in abwasserModel.Einleitstelle)
            {
                MapNode(project.PRJ_PK, node, model, abwasserCache);
            }

            foreach (var section in abwasserModel.Haltung)
            {
                MapSection(project.PRJ_PK, section, model, abwasserCache);
            }

            // Runs after all Haltung entries are mapped, because it rewrites every section in the
            // model.
            ApplyDataVerImportModification(model);
        }

        /// <summary>
        /// Runs only for DATAVER input. It swaps OBJ_Key and OBJ_SewerName on every section in the
        /// model, then makes sure each project description ends with DATAVER.
        /// </summary>
        private void ApplyDataVerImportModification(ValvariaModelImport model)
        {
            if (m_standardModel.IsDATAVER)
            {
                model.Sections.ForEach((t) =>
                {
                    var objKey = t.OBJ_Key;
                    t.OBJ_Key = t.OBJ_SewerName;
                    t.OBJ_SewerName = objKey;
                });

                // The null-conditional comparison is false for a null description, so projects
                // without a description are left untouched.
                model.Projects.Where(t => t.PRJ_Description?.EndsWith("DATAVER") == false)
                    .ToList().ForEach((t) =>
                {
                    t.PRJ_Description += " DATAVER";
                });
            }
        }

        /// <summary>
        /// Wraps a single polyline so both overloads share one conversion.
        /// </summary>
        private string GetWktLineString(Polyline polyLine)
        {
            return GetWktLineString(new List<Polyline>() { polyLine });
        }

        /// <summary>
        /// Flattens the coordinates of all polylines in order and drops null coordinates. It sets Z
        /// to 0, removes repeated points with Distinct and reverses the order. Example: parts
        /// (0,0)-(1,0) and (1,0)-(2,0) give the points (2,0), (1,0), (0,0). If
        /// LineStringShape.Create returns null, the result is null.
        /// </summary>
        private string GetWktLineString(IEnumerable<Polyline> polyLines)
        {
            return LineStringShape.Create(polyLines.SelectMany(x => x.Coords).Where(x => x != null)
                .Select(x => new Point3D((double)x.GetX(), (double)x.GetY(), 0)).Distinct()
                .Reverse().ToList())?.ToWKTString();
        }

        /// <summary>
        /// Maps one Haltung to a SECTION. It returns early when the Haltung belongs to a Kanal
        /// whose parts were already joined, or when a section with the same non-empty Bezeichnung
        /// already exists; an existing section is not updated. Otherwise it creates the section,
        /// fills it from the Haltung and its Kanal, sets the length and links the end nodes. Its
        /// shape comes from the joined parts when they have coordinates, and from the Haltung's own
        /// polyline otherwise.
        /// </summary>
        private void MapSection(Guid projectPk, Haltung sectionData, ValvariaModelImport model, AbwasserCache abwasserCache)
        {
            // A lookup returns an empty sequence for an unknown key, so a dangling reference gives
            // a null kanal instead of an exception.
            var kanal = sectionData.AbwasserbauwerkRef == null ? null :
                abwasserCache.KanalCache[sectionData.AbwasserbauwerkRef.Ref].FirstOrDefault();

            if (kanal != null)
            {
                // Set by FindAndSortAllSectionParts when an earlier Haltung of the same Kanal was
                // joined, so the remaining parts do not become sections of their own.
                if (m_mappedKanals.Contains(kanal.Tid))
                {
                    return;
                }
            }

            // An empty or null Bezeichnung never matches, so such a Haltung always creates a new
            // section.
            var dbSection = model.Sections.FirstOrDefault(x => !string.IsNullOrEmpty(sectionData.Bezeichnung) && (x.OBJ_Key == sectionData.Bezeichnung));

            if (dbSection == null)
            {
                dbSection = new SECTION()
                {
                    OBJ_Key = sectionData.Bezeichnung,
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Project_FK = projectPk,
                    OBJ_Type = "SEC",
                    OBJ_FlowDir = 1,
                    OBJ_Length = 0,
                    OBJ_Unit = "mm"
                };
                model.Sections.Add(dbSection);
            }
            else
            {
                return;
            }


            // Default job used for nodes that GetOrCreateNode may create along with their
            // inspection.
            var job = model.Jobs[0];

            dbSection.OBJ_SectionID = sectionData.ObjId;
            dbSection.OBJ_Memo = sectionData.Bemerkung;
            dbSection.OBJ_Protection = sectionData.Innenschutz;
            dbSection.OBJ_Size1 = sectionData.LichteHoehe.ToDecimal();
            dbSection.OBJ_Material = sectionData.Material;
            dbSection.OBJ_DataState = "1";

            if (kanal != null)
            {
                dbSection.OBJ_SewerID = kanal.ObjId;
                dbSection.OBJ_SewerName = kanal.Bezeichnung;
                // Only a year is stored, so the construction date is set to 1 January of that
                // year. A missing or non-integer Baujahr leaves the date unchanged.
                var baujahr = kanal.Baujahr.ToInteger();
                if (baujahr.HasValue)
                {
                    dbSection.OBJ_ConstructionDate = new DateTime(baujahr.Value, 1, 1);
                }

                // The Haltung's own Bemerkung and Bezeichnung win. The Kanal values only fill them
                // when they are null.
                dbSection.OBJ_Memo = dbSection.OBJ_Memo ?? kanal.Bemerkung;
                dbSection.OBJ_Key = dbSection.OBJ_Key ?? kanal.Bezeichnung;
                dbSection.OBJ_Street = kanal.Standortname;
                dbSection.OBJ_State = kanal.Status;
                dbSection.OBJ_System = kanal.FunktionHydraulisch;
                dbSection.OBJ_Usage = kanal.NutzungsartIst;
                dbSection.OBJ_PipeLength = kanal.Rohrlaenge.ToDecimal();
                dbSection.OBJ_SectionType = kanal.FunktionHierarchisch;
            }

            // The parts are null when joining is off, there is no Kanal, or the Kanal has fewer
            // than two Haltung entries. They form an empty list when a Haltungspunkt is missing.
            // Only a list of more than one part uses the summed length.
            var sectionParts = FindAndSortAllSectionParts(kanal, abwasserCache);
            if (sectionParts != null && sectionParts.Count() > 1)
            {
                // Parts without a LaengeEffektiv add nothing to the nullable sum. Example: parts
                // of 12.5 and 7.5 give a length of 20.0.
                dbSection.OBJ_Length = sectionParts.Sum(x => x.LaengeEffektiv?.ToDecimal());
            }
            else if (!string.IsNullOrEmpty(sectionData.LaengeEffektiv))
            {
                dbSection.OBJ_Length = sectionData.LaengeEffektiv.ToDecimal();
            }

            // Only Profiltyp is taken from the referenced Rohrprofil. A missing profile leaves
            // OBJ_Shape unset.
            var profile = sectionData.RohrprofilRef == null ? null :
                abwasserCache.RohrprofilCache[sectionData.RohrprofilRef.Ref].FirstOrDefault();
            if (profile != null)
            {
                dbSection.OBJ_Shape = profile.Profiltyp;
            }

            // For joined parts, the start comes from the first sorted part and the end from the
            // last, so the joined section runs across all of them.
            var fromHaltungsPunkt = GetHaltungspunktFrom(sectionParts, sectionData, abwasserCache);
            var fromNode = GetOrCreateNode(fromHaltungsPunkt, job, model, abwasserCache);
            if (fromNode != null)
            {
                dbSection.OBJ_FromConnectionPointID = fromHaltungsPunkt.ObjId;
                dbSection.OBJ_FromNode_REF = fromNode.OBJ_PK;
            }

            var toHaltungsPunkt = GetHaltungspunktTo(sectionParts, sectionData, abwasserCache);
            var toNode = GetOrCreateNode(toHaltungsPunkt, job, model, abwasserCache);
            if (toNode != null)
            {
                dbSection.OBJ_ToConnectionPointID = toHaltungsPunkt.ObjId;
                dbSection.OBJ_ToNode_REF = toNode.OBJ_PK;
            }

            // Joined parts with at least one coordinate give the shape and stop here. Otherwise
            // the Haltung's own polyline is used when it has coordinates.
            if (sectionParts != null)
            {
                if (sectionParts.Any(x => x.Verlauf?.Polyline?.Coords?.Length > 0))
                {
                    dbSection.OBJ_Shape_WKT = GetWktLineString(sectionParts
                        .Where(x => x?.Verlauf?.Polyline != null)
                        .Select(x => x.Verlauf.Polyline));
                    return;
                }
            }

            if (sectionData.Verlauf?.Polyline?.Coords?.Length > 0)
            {
                dbSection.OBJ_Shape_WKT = GetWktLineString(sectionData.Verlauf.Polyline);
            }
        }

        /// <summary>
        /// Prefers the Von reference of the first sorted part, falls back to the Haltung's own
        /// reference, and returns null when neither is set.
        /// </summary>
        private Haltungspunkt GetHaltungspunktFrom(IEnumerable<Haltung> sectionParts, Haltung sectionData, AbwasserCache abwasserCache)
        {
            if (sectionParts?.FirstOrDefault()?.VonHaltungspunktRef != null)
            {
                return abwasserCache.HaltungspunktCache[sectionParts.FirstOrDefault().VonHaltungspunktRef.Ref].FirstOrDefault();
            }
            else if (sectionData?.VonHaltungspunktRef != null)
            {
                return abwasserCache.HaltungspunktCache[sectionData.VonHaltungspunktRef.Ref].FirstOrDefault();
            }
            return null;
        }
        /// <summary>
        /// Mirror of GetHaltungspunktFrom, using the Nach reference of the last sorted part.
        /// </summary>
        private Haltungspunkt GetHaltungspunktTo(IEnumerable<Haltung> sectionParts, Haltung sectionData, AbwasserCache abwasserCache)
        {
            if (sectionParts?.LastOrDefault()?.NachHaltungspunktRef != null)
            {
                return abwasserCache.HaltungspunktCache[sectionParts.LastOrDefault().NachHaltungspunktRef.Ref].FirstOrDefault();
            }
            else if (sectionData?.NachHaltungspunktRef != null)
            {
                return abwasserCache.HaltungspunktCache[sectionData.NachHaltungspunktRef.Ref].FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Collects every Haltung pointing at the given Kanal and orders them in a single pass so
        /// that each part's end node matches the next part's start node. It marks the Kanal as
        /// joined only when a sorted list is returned. A null result or an empty list tells
        /// MapSection to treat the Haltung alone.
        /// </summary>
        private IEnumerable<Haltung> FindAndSortAllSectionParts(Kanal kanal, AbwasserCache abwasserCache)
        {
            // Joining is controlled by configuration; without a Kanal there is nothing to group.
            if (!m_config.InterlisJoinSections || kanal == null)
            {
                return null;
            }

            var sectionsByObjId = m_standardModel.DataSectionModel.Abwasser.Haltung
                .Where(x => x.AbwasserbauwerkRef?.Ref == kanal.Tid);

            // A single part needs no joining, so null sends MapSection down the single-Haltung
            // path.
            if (sectionsByObjId.Count() < 2)
            {
                return null;
            }

            var sortedBySectionId = new List<Haltung>();
            var haltunkspunktRefToNodeIdDictionary = new Dictionary<string, string>();

            foreach (var haltung in sectionsByObjId)
            {
                // Any part with an unresolved start or end point stops the join with an empty
                // list. The Kanal stays unmarked, so each of its parts is later mapped separately.
                var from = abwasserCache.HaltungspunktCache[haltung.VonHaltungspunktRef?.Ref].FirstOrDefault();
                var to = abwasserCache.HaltungspunktCache[haltung.NachHaltungspunktRef?.Ref].FirstOrDefault();

                if (from == null || to == null)
                {
                    return new List<Haltung>();
                }

                var fromNodeId = from.AbwassernetzelementRef?.Ref;
                var toNodeId = to.AbwassernetzelementRef?.Ref;

                // Maps each Haltungspunkt reference to its network node reference. Parts that are
                // already placed can then be compared by node rather than by point.
                haltunkspunktRefToNodeIdDictionary.Add(haltung.VonHaltungspunktRef.Ref, fromNodeId);
                haltunkspunktRefToNodeIdDictionary.Add(haltung.NachHaltungspunktRef.Ref, toNodeId);

                // itteraing over all the currently sorted collection to find out if we can fit this section
                var index = sortedBySectionId.FindIndex(x => haltunkspunktRefToNodeIdDictionary[x.NachHaltungspunktRef.Ref] == fromNodeId);
                // Each part goes after a placed part that ends at its start node, or else before
                // one that starts at its end node, or at the end. Example: input A(n1→n2),
                // C(n3→n4), B(n2→n3) gives [A], then [A, C], then B after A, so [A, B, C].
                if (index >= 0)
                {
                    sortedBySectionId.Insert(index + 1, haltung);
                }
                else
                {
                    index = sortedBySectionId.FindIndex(x => haltunkspunktRefToNodeIdDictionary[x.VonHaltungspunktRef.Ref] == toNodeId);
                    if (index >= 0)
                    {
                        sortedBySectionId.Insert(index, haltung);
                    }
                    else
                    {
                        sortedBySectionId.Add(haltung);
                    }
                }
            }
            // Marks the Kanal so that MapSection skips the other Haltung entries now covered by
            // this joined section.
            m_mappedKanals.Add(kanal.Tid);
            return sortedBySectionId;
        }

        /// <summary>
        /// Resolves a Haltungspunkt to a NODE and returns null for a null point. If the point
        /// references an Abwasserknoten, the node is matched by the knot's Bauwerk reference
        /// against OBJ_NodeID. When the knot has no such reference, it is matched by the knot's
        /// Bezeichnung against OBJ_Key. Otherwise a node is found or created from the point's own
        /// Bezeichnung and position.
        /// </summary>
        private NODE GetOrCreateNode(Haltungspunkt haltungsPunkt, JOB job, ValvariaModelImport model, AbwasserCache abwasserCache)
        {
            if (haltungsPunkt == null)
            {
                return null;
            }
            var abwasserKnoten = haltungsPunkt.AbwassernetzelementRef == null ? null :
                abwasserCache.AbwasserknotenCache[haltungsPunkt.AbwassernetzelementRef.Ref].FirstOrDefault();

            if (abwasserKnoten != null)
            {
                // Without a Bauwerk reference, only the knot's Bezeichnung can find an existing
                // node. If none matches, the overload taking an Abwasserknoten creates one.
                if (abwasserKnoten.AbwasserbauwerkRef == null)
                {
                    return model.Nodes.FirstOrDefault(x => x.OBJ_Key == abwasserKnoten.Bezeichnung) ?? GetOrCreateNode(abwasserKnoten, job, model);
                }
                else
                {
                    // Nodes made by MapNode store the Bauwerk ObjId in OBJ_NodeID, so this finds a
                    // Normschacht or Einleitstelle node mapped earlier.
                    return model.Nodes.FirstOrDefault(x => x.OBJ_NodeID == abwasserKnoten.AbwasserbauwerkRef.Ref) ?? GetOrCreateNode(abwasserKnoten, job, model);
                }
            }
            else
            {
                // A node created here is given its own TVI inspection right away, with the job's
                // default node catalog and template.
                var node = model.Nodes.FirstOrDefault(t => t.OBJ_Key == haltungsPunkt.Bezeichnung);
                if (node == null)
                {
                    node = new NODE()
                    {
                        OBJ_PK = Guid.NewGuid(),
                        OBJ_Type = "NOD",
                        OBJ_Key = haltungsPunkt.Bezeichnung,
                        OBJ_Project_FK = model.Projects.Select(t => t.PRJ_PK).FirstOrDefault()
                    };
                    model.Nodes.Add(node);

                    var defaultInspection = new NODINSP()
                    {
                        INS_PK = Guid.NewGuid(),
                        INS_Node_FK = node.OBJ_PK,
                        INS_Type = "TVI",
                        INS_Job_FK = job?.JOB_PK,
                        INS_Catalog_REF = job?.JOB_DefNodeCat_REF,
                        INS_Template_REF = job?.JOB_DefNodeTpl_REF
                    };
                    model.NodeInspections.Add(defaultInspection);
                }

                if (haltungsPunkt.Lage != null && haltungsPunkt.Lage.Coord != null && string.IsNullOrEmpty(node.OBJ_Shape_WKT))
                {
                    node.UpdateCoverPoint(point =>
                    {
                        return new Point3D()
                        {
                            X = (double)haltungsPunkt.Lage.Coord.GetX(),
                            Y = (double)haltungsPunkt.Lage.Coord.GetY(),
                            Z = string.IsNullOrEmpty(haltungsPunkt.Kote) ? point.Z :
                            Convert.ToDouble(haltungsPunkt.Kote, CultureInfo.InvariantCulture)
                        };
                    });
                }

                return node;
            }
        }

        /// <summary>
        /// Finds a node by the knot's Bezeichnung or creates it together with a default TVI
        /// inspection. While the node has no shape, its X and Y are set from the knot's position; Z
        /// keeps the existing value because the knot carries no Kote used here.
        /// </summary>
        private NODE GetOrCreateNode(Abwasserknoten abwasserKnoten, JOB job, ValvariaModelImport model)
        {
            var node = model.Nodes.FirstOrDefault(t => t.OBJ_Key == abwasserKnoten.Bezeichnung);
            if (node == null)
            {
                node = new NODE()
                {
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Type = "NOD",
                    OBJ_Key = abwasserKnoten.Bezeichnung,
                    OBJ_Project_FK = model.Projects.Select(t => t.PRJ_PK).FirstOrDefault()
                };
                model.Nodes.Add(node);

                var defaultInspection = new NODINSP()
                {
                    INS_PK = Guid.NewGuid(),
                    INS_Node_FK = node.OBJ_PK,
                    INS_Type = "TVI",
                    INS_Job_FK = job?.JOB_PK,
                    INS_Catalog_REF = job?.JOB_DefNodeCat_REF,
                    INS_Template_REF = job?.JOB_DefNodeTpl_REF
                };
                model.NodeInspections.Add(defaultInspection);
            }

            if (abwasserKnoten.Lage != null && abwasserKnoten.Lage.Coord != null && string.IsNullOrEmpty(node.OBJ_Shape_WKT))
            {
                node.UpdateCoverPoint(point =>
                {
                    return new Point3D()
                    {
                        X = (double)abwasserKnoten.Lage.Coord.GetX(),
                        Y = (double)abwasserKnoten.Lage.Coord.GetY(),
                        Z = point.Z
                    };
                });
            }

            return node;
        }

        /// <summary>
        /// Finds a node by a non-empty Bezeichnung or creates one, then sets its id, construction
        /// year and status. An existing node is updated in place. MapNodeMiscData then adds covers
        /// and position.
        /// </summary>
        private void MapNode(Guid projectPk, Einleitstelle einleitstelle, ValvariaModelImport model, AbwasserCache abwasser)
        {
            var node = model.Nodes
                .FirstOrDefault(x => !string.IsNullOrEmpty(einleitstelle.Bezeichnung) && x.OBJ_Key == einleitstelle.Bezeichnung);
            if (node == null)
            {
                node = new NODE() { OBJ_Key = einleitstelle.Bezeichnung, OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = projectPk, OBJ_Type = "NOD" };
                model.Nodes.Add(node);
            }

            node.OBJ_NodeID = einleitstelle.ObjId;

            var baujahr = einleitstelle.Baujahr.ToInteger();
            if (baujahr.HasValue)
            {
                node.OBJ_ConstructionDate = new DateTime(baujahr.Value, 1, 1);
            }
            node.OBJ_State = einleitstelle.Status;

            MapNodeMiscData(node, abwasser, model);
        }

        /// <summary>
        /// Same lookup as for Einleitstelle, but copies more attributes. Because Normschacht
        /// entries are mapped first, an Einleitstelle with the same Bezeichnung overwrites the
        /// shared fields afterwards.
        /// </summary>
        private void MapNode(Guid projectPk, Normschacht schacht, ValvariaModelImport model, AbwasserCache abwasser)
        {
            var node = model.Nodes
                .FirstOrDefault(x => !string.IsNullOrEmpty(schacht.Bezeichnung) && x.OBJ_Key == schacht.Bezeichnung);
            if (node == null)
            {
                node = new NODE() { OBJ_Key = schacht.Bezeichnung, OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = projectPk, OBJ_Type = "NOD" };
                model.Nodes.Add(node);
            }

            node.OBJ_NodeID = schacht.ObjId;
            var baujahr = schacht.Baujahr.ToInteger();
            if (baujahr.HasValue)
            {
                node.OBJ_ConstructionDate = new DateTime(baujahr.Value, 1, 1);
            }
            node.OBJ_Memo = schacht.Bemerkung;
            node.OBJ_Street = schacht.Standortname;
            node.OBJ_State = schacht.Status;
            node.OBJ_Size1 = schacht.Dimension1.ToDecimal();
            node.OBJ_Size2 = schacht.Dimension2.ToDecimal();
            node.OBJ_System = schacht.Funktion;
            node.OBJ_Material = schacht.Material;
            // A node created from a null Bezeichnung falls back to the ObjId as its key.
            node.OBJ_Key = node.OBJ_Key ?? schacht.ObjId;
            node.OBJ_NodeID = node.OBJ_NodeID ?? schacht.ObjId;
            node.OBJ_NodeType = schacht.FunktionHierarchisch;
            node.OBJ_Usage = schacht.NutzungsartIst;
            node.OBJ_DataState = "1";

            MapNodeMiscData(node, abwasser, model);
        }

        /// <summary>
        /// Uses the node's OBJ_NodeID as a Bauwerk reference. Each Deckel of that Bauwerk becomes a
        /// COV node part, and a Deckel with a position sets the cover point while the node has no
        /// shape. If the node still has no shape afterwards, the position of the Abwasserknoten
        /// referencing the same Bauwerk is used instead.
        /// </summary>
        private void MapNodeMiscData(NODE node, AbwasserCache abwasser, ValvariaModelImport model)
        {
            if (node?.OBJ_NodeID != null)
            {
                // A lookup yields an empty sequence for an id without covers, so the loop simply
                // does not run.
                foreach (var deckel in abwasser.DeckelByAbwasserbauwerkCache[node.OBJ_NodeID])
                {
                    if (deckel.Lage != null && deckel.Lage.Coord != null && string.IsNullOrEmpty(node.OBJ_Shape_WKT))
                    {
                        node.UpdateCoverPoint(point =>
                        {
                            return new Point3D()
                            {
                                X = (double)deckel.Lage.Coord.GetX(),
                                Y = (double)deckel.Lage.Coord.GetY(),
                                Z = string.IsNullOrEmpty(deckel.Kote) ? point.Z :
                                Convert.ToDouble(deckel.Kote, CultureInfo.InvariantCulture)
                            };
                        });
                    }

                    // Every Deckel adds a part, including those that were not used for the
                    // position.
                    var nodPart = new NODPART()
                    {
                        NOP_PK = Guid.NewGuid(),
                        NOP_Key = deckel.Bezeichnung,
                        NOP_Shape = deckel.Deckelform,
                        NOP_Size1 = deckel.Durchmesser.ToDecimal(),
                        NOP_Material = deckel.Material,
                        NOP_Type = "COV",
                        NOP_Node_FK = node.OBJ_PK
                    };
                    model.NodeParts.Add(nodPart);
                }
            }

            if (string.IsNullOrEmpty(node.OBJ_Shape_WKT))
            {
                // Contains is checked first so that the fallback only applies when a knot exists
                // for the Bauwerk.
                if (abwasser.AbwasserknotenByAbwasserbauwerkCache.Contains(node.OBJ_NodeID))
                {
                    var abwasserKnoten = abwasser.AbwasserknotenByAbwasserbauwerkCache[node.OBJ_NodeID].FirstOrDefault();
                    if (abwasserKnoten?.Lage?.Coord != null)
                    {
                        var coordX = abwasserKnoten.Lage.Coord.GetX();
                        var coordY = abwasserKnoten.Lage.Coord.GetY();
                        // Starts from the current cover Z, or 0 when there is none.
                        var coordZ = node.V_OBJ_Shape_WKT_Cover?.Z ?? 0;
                        if (!string.IsNullOrEmpty(abwasserKnoten?.Sohlenkote))
                        {
                            // A non-empty Sohlenkote replaces Z. If it does not parse,
                            // double.TryParse sets coordZ to 0 instead of keeping the earlier
                            // value.
                            double.TryParse(abwasserKnoten.Sohlenkote, NumberStyles.Any, CultureInfo.InvariantCulture, out coordZ);
                        }

                        node.UpdateCoverPoint(point =>
                        {
                            return new Point3D()
                            {
                                X = (double)coordX,
                                Y = (double)coordY,
                                Z = coordZ
                            };
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing without VsaKek data. Contractors are added first, then node inspections,
        /// then section inspections. Each inspection entry is mapped to an object, an inspection,
        /// its observations and its media in that order, because observations and media need the
        /// keys returned by the earlier calls.
        /// </summary>
        private void ReadVsaKekModel(ValvariaModelImport model, PROJECT project, JOB job)
        {
            if (m_standardModel.DataSectionModel.VsaKekModel == null)
            {
                return;
            }

            var participantNames = m_standardModel.DataSectionModel.VsaKekModel.InspectionDataModel.Where(t => !string.IsNullOrEmpty(t.Participant)).Select(t => t.Participant).Distinct();
            // An entry counts as a node inspection when some manhole damage refers to its ObjId;
            // every other entry is treated as a section inspection.
            var nodeData = m_standardModel.DataSectionModel.VsaKekModel.InspectionDataModel.Where(t => !CheckIsSection(t.ObjId));
            var sections = m_standardModel.DataSectionModel.VsaKekModel.InspectionDataModel.Where(t => CheckIsSection(t.ObjId));

            foreach (var participantName in participantNames)
            {
                MapParticipant(model, job.JOB_PK, participantName);
            }

            foreach (var nodeDatum in nodeData)
            {
                // MapManhole always creates a new node, so each node inspection entry gets its own
                // node even when the keys repeat.
                var nodeId = MapManhole(project.PRJ_PK, nodeDatum, model);
                var inspectionPk = MapNodeInspection(nodeId, job.JOB_PK, nodeDatum, model);
                MapNodeObservation(inspectionPk, nodeDatum.InspectedLength, m_standardModel.DataSectionModel.VsaKekModel, nodeDatum.ObjId, model);
            }

            foreach (var sectionDatum in sections)
            {
                var sectionPk = MapSection(project.PRJ_PK, sectionDatum, model);
                var inspectionPk = MapInspection(sectionPk, job.JOB_PK, sectionDatum, model);
                MapSectionObservations(inspectionPk, sectionDatum.InspectedLength, m_standardModel.DataSectionModel.VsaKekModel, sectionDatum.ObjId, model);
            }
        }

        /// <summary>
        /// Adds one node observation per manhole damage that refers to dataId, with the damage
        /// media attached to each observation. Inspection-level media are mapped after the loop, so
        /// a video can attach to an observation created here instead of to a placeholder.
        /// </summary>
        private void MapNodeObservation(Guid inspectionPk, decimal? inspectedLength, VsaKek dataModel, string dataId, ValvariaModelImport model)
        {
            if (dataModel.ManholeDataModel == null)
            {
                return;
            }

            foreach (var item in dataModel.ManholeDataModel.Where(f => f.GetReference() == dataId))
            {
                var nodobs = NODOBS.CreateNODOBS(Guid.NewGuid(), inspectionPk);
                nodobs.OBS_Observation = item.Anmerkung;
                nodobs.OBS_Depth = item.Depth;
                if (inspectedLength.HasValue)
                {
                    // Remaining depth is the inspected length minus the observation depth.
                    // Example: 3.2 inspected and 1.0 depth give 2.2.
                    nodobs.OBS_DepthToGo = inspectedLength.Value - item.Depth;
                }
                nodobs.OBS_Q1_Value = item.Q1Value;
                nodobs.OBS_Q2_Value = item.Q2Value;
                nodobs.OBS_OpCode = item.OpCode;
                nodobs.OBS_ClockPos1 = item.ClockPos1;
                nodobs.OBS_ClockPos2 = item.ClockPos2;
                nodobs.OBS_CD_Code1 = item.CdCode1;
                nodobs.OBS_AtJoint = ConvertToBoolean(item.AtJoint);
                nodobs.OBS_TimeCtr = item.TimeCtr;
                // Tid and ObjId of the damage are kept in the spare O2 and O3 fields.
                nodobs.OBS_O2_Value = item.Tid;
                nodobs.OBS_O3_Value = item.ObjId;

                model.NodeObservations.Add(nodobs);

                MapMediaFiles("Normschachtschaden", item.ObjId, nodobs.OBS_PK, dataModel.FileDataModel, model);
            }
            // The final true selects the node branch for Untersuchung media.
            MapMediaFiles("Untersuchung", dataId, inspectionPk, dataModel.FileDataModel, model, true);
        }

        /// <summary>
        /// Creates a TVI node inspection with equipment, camera and operator resolved or created by
        /// name, and the model's default node catalog and template. OBJ_DepthToInvert only grows.
        /// Example: a stored 2.0 and an inspected length of 2.6 give 2.6, while 1.8 leaves 2.0.
        /// </summary>
        private Guid MapNodeInspection(Guid nodeId, Guid jobPk, InspectionData data, ValvariaModelImport model)
        {
            var inspection = NODINSP.CreateNODINSP(Guid.NewGuid(), nodeId, "TVI");
            inspection.INS_Job_FK = jobPk;
            inspection.INS_VideoMedia = data.VideoMedia;
            inspection.INS_Purpose = data.Purpose;
            inspection.INS_State = data.Status;
            inspection.INS_StartDate = data.InspDateTime;
            inspection.INS_Method = data.Method;
            inspection.INS_Equipment_REF = MapEquipment(model, data.Equipment, "UKN");
            inspection.INS_Camera_REF = MapEquipment(model, data.Camera, "CAM");
            inspection.INS_Operator_REF = MapOperator(model, data.Operator);
            inspection.INS_Weather = data.Weather;
            inspection.INS_Catalog_REF = model.DefaultNodCatalogId;
            inspection.INS_Template_REF = model.DefaultNodTemplateId;
            inspection.INS_MapNumber = data.ObjId;

            model.NodeInspections.Add(inspection);
            var node = model.Nodes.FirstOrDefault(t => t.OBJ_PK == nodeId);
            if (node.OBJ_DepthToInvert == null || node.OBJ_DepthToInvert < data.InspectedLength)
            {
                node.OBJ_DepthToInvert = data.InspectedLength;
            }

            return inspection.INS_PK;
        }

        /// <summary>
        /// Always adds a new NODE with key, data state and object id from the entry, and returns
        /// its key for the inspection.
        /// </summary>
        private Guid MapManhole(Guid projectPk, InspectionData nodeData, ValvariaModelImport model)
        {
            var node = NODE.CreateNODE(Guid.NewGuid(), projectPk, "NOD");
            node.OBJ_Key = nodeData.Key;
            node.OBJ_DataState = "1";
            node.OBJ_NodeID = nodeData.ObjId;

            model.Nodes.Add(node);

            return node.OBJ_PK;
        }

        /// <summary>
        /// Adds one section observation per damage that refers to dataId, with its damage media
        /// attached. Inspection media follow after the loop for the same reason as in
        /// MapNodeObservation.
        /// </summary>
        private void MapSectionObservations(Guid inspectionPk, decimal? inspectedLength, VsaKek dataModel, string dataId, ValvariaModelImport model)
        {
            if (dataModel.ObservationDataModel == null)
            {
                return;
            }

            foreach (var item in dataModel.ObservationDataModel.Where(f => f.GetReference() == dataId))
            {
                var obs = SECOBS.CreateSECOBS(Guid.NewGuid(), inspectionPk);
                obs.OBS_Observation = item.Anmerkung;
                obs.OBS_Distance = item.Distance;
                if (inspectedLength.HasValue)
                {
                    // Example: an inspected length of 45.0 and a distance of 12.3 give 32.7 to go.
                    obs.OBS_DistanceToGo = inspectedLength.Value - item.Distance;
                }
                obs.OBS_Q1_Value = item.Q1Value;
                obs.OBS_Q2_Value = item.Q2Value;
                obs.OBS_OpCode = item.OpCode;
                // A clock position of 0 is stored as no position.
                obs.OBS_ClockPos1 = item.ClockPos1 == 0 ? null : item.ClockPos1;
                obs.OBS_ClockPos2 = item.ClockPos2 == 0 ? null : item.ClockPos2;
                obs.OBS_CD_Code1 = item.CdCode1;
                obs.OBS_AtJoint = ConvertToBoolean(item.AtJoint);
                obs.OBS_TimeCtr = item.TimeCtr;
                obs.OBS_O2_Value = item.Tid;
                obs.OBS_O3_Value = item.ObjId;

                model.SectionObservations.Add(obs);

                MapMediaFiles("Kanalschaden", item.ObjId, obs.OBS_PK, dataModel.FileDataModel, model);
            }
            MapMediaFiles("Untersuchung", dataId, inspectionPk, dataModel.FileDataModel, model);
        }

        /// <summary>
        /// Creates a TVI section inspection with resolved equipment, camera and operator, the
        /// default section catalog and template, and the inspection direction. The section length
        /// is raised to the inspected length when it is unset or shorter; it is never lowered.
        /// </summary>
        private Guid MapInspection(Guid sectionPk, Guid jobPk, InspectionData sectionData, ValvariaModelImport model)
        {
            var inspection = new SECINSP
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
                INS_Operator_REF = MapOperator(model, sectionData.Operator),
                INS_Weather = sectionData.Weather,
                INS_Type = "TVI",
                INS_Catalog_REF = model.DefaultSecCatalogId,
                INS_Template_REF = model.DefaultSecTemplateId,
                INS_MapNumber = sectionData.ObjId,
                INS_InspectionDir = ParseDirection(sectionData.Inspektionsrichtung)
            };
            model.SectionInspections.Add(inspection);

            var section = model.Sections.FirstOrDefault(t => t.OBJ_PK == sectionPk);
            if (section.OBJ_Length == null || section.OBJ_Length < sectionData.InspectedLength)
            {
                section.OBJ_Length = sectionData.InspectedLength;
            }
            return inspection.INS_PK;
        }

        /// <summary>
        /// Only the exact, case-sensitive values In and Gegen map to 1 and 2; anything else,
        /// including null, gives null.
        /// </summary>
        private int? ParseDirection(string insDir)
        {
            switch (insDir)
            {
                case "In": { return 1; }
                case "Gegen": { return 2; }
                default: { return null; }
            }
        }

        /// <summary>
        /// Finds the section for an inspection entry. The first match is on sewer id against the
        /// Bauwerk reference value. The second is on key, but only when the existing section's from
        /// and to node keys also match the entry's point names. Keys are compared without regard to
        /// case, and null or missing names count as empty. Otherwise it creates a section whose end
        /// nodes are found or created by point name.
        /// </summary>
        private Guid MapSection(Guid projectPk, InspectionData sectionData, ValvariaModelImport model)
        {
            if (sectionData.AbwasserbauwerkRef?.Value != null)
            {
                // Sections from the Abwasser part carry the Kanal ObjId as OBJ_SewerID, so an
                // inspection can land on a joined or already mapped section.
                var existingSectionByObjId = model.Sections.FirstOrDefault(t => t.OBJ_SewerID?.Equals(sectionData.AbwasserbauwerkRef?.Value, StringComparison.OrdinalIgnoreCase) == true);
                if (existingSectionByObjId != null)
                {
                    return existingSectionByObjId.OBJ_PK;
                }
            }

            var existingSection = model.Sections
                .FirstOrDefault(t => t.OBJ_Key?.Equals(sectionData.Key, StringComparison.OrdinalIgnoreCase) == true);

            if (existingSection != null)
            {
                var existingSectionNodeFromId = model.Nodes.FirstOrDefault(t => t.OBJ_PK == existingSection.OBJ_FromNode_REF)?.OBJ_Key ?? string.Empty;
                var existingSectionNodeToId = model.Nodes.FirstOrDefault(t => t.OBJ_PK == existingSection.OBJ_ToNode_REF)?.OBJ_Key ?? string.Empty;

                // The same key with different endpoints does not match, so a new section with that
                // key is created.
                if ((existingSectionNodeFromId?.Equals(sectionData.VonPunktBezeichnung ?? string.Empty, StringComparison.OrdinalIgnoreCase) ?? false) &&
                    (existingSectionNodeToId?.Equals(sectionData.BisPunktBezeichnung ?? string.Empty, StringComparison.OrdinalIgnoreCase) ?? false))
                {
                    return existingSection.OBJ_PK;
                }
            }

            // Missing point names leave the node references null. The sewer id falls back to the
            // entry's ObjId when there is no Bauwerk reference.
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
                OBJ_SewerID = sectionData.AbwasserbauwerkRef?.Value ?? sectionData.ObjId
            };

            model.Sections.Add(section);
            return section.OBJ_PK;
        }

        /// <summary>
        /// Builds a document record linked to the given record and table. The file name is the part
        /// after the last backslash, but only when the first backslash is not at position 0.
        /// Example: media\clip01.mpg gives clip01.mpg, while a name starting with a backslash is
        /// kept whole.
        /// </summary>
        private DOCU CreateDocu(FileData file, string type, Guid record, string tableName)
        {
            var strFile = file.FileName;

            var doc = DOCU.CreateDOCU(Guid.NewGuid(), type, strFile);

            doc.DOC_Record_REF = record;
            doc.DOC_TableDir_REF = DataDescriptor.Instance.GetTableId(tableName);
            doc.DOC_FileName = strFile.IndexOf("\\") > 0
                ? strFile.Substring(strFile.LastIndexOf("\\") + 1)
                : strFile;
            doc.DOC_Key = doc.DOC_FileName;

            doc.DOC_FilePath = file.FilePath;

            return doc;
        }

        /// <summary>
        /// Attaches files whose Objekt equals dataModelId. Damage classes also accept files of
        /// class Schaden. Each file becomes observation media, a typed document or an UKN document,
        /// depending on its type and the class.
        /// </summary>
        private void MapMediaFiles(string className, string dataModelId, Guid obsOrInspPk, FileData[] fileDataModel, ValvariaModelImport model, bool inspectionMediaForNode = false)
        {
            if (fileDataModel == null || fileDataModel.Length == 0)
            {
                return;
            }

            IEnumerable<FileData> fileData = null;
            if (className == "Normschachtschaden" || className == "Kanalschaden")
            {
                fileData = fileDataModel.Where(f => (f.Klasse == className || f.Klasse == "Schaden") && f.Objekt == dataModelId);
            }
            else
            {
                fileData = fileDataModel.Where(f => f.Klasse == className && f.Objekt == dataModelId);
            }

            foreach (var file in fileData)
            {
                // An empty type means the Kind is not one of the three known kinds.
                string fileType = GetFileType(file.Kind);
                switch (className)
                {
                    case "Normschachtschaden":
                        {
                            // Files of unknown type cannot become observation media, so they are
                            // kept as documents on the observation table instead.
                            if (string.IsNullOrEmpty(fileType))
                            {
                                model.Documents.Add(CreateDocu(file, "UKN", obsOrInspPk, "NODOBS"));
                                // continue goes on to the next file, skipping the media record
                                // below.
                                continue;
                            }

                            var obsMedia = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), obsOrInspPk, fileType, file.FileName);
                            obsMedia.OMM_FilePath = file.FilePath;
                            model.NodeObservationMedias.Add(obsMedia);

                            break;
                        }
                    case "Kanalschaden":
                        {
                            if (string.IsNullOrEmpty(fileType))
                            {
                                model.Documents.Add(CreateDocu(file, "UKN", obsOrInspPk, "SECOBS"));
                                continue;
                            }

                            var obsMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), obsOrInspPk, fileType, file.FileName);
                            obsMedia.OMM_FilePath = file.FilePath;
                            model.SectionMedias.Add(obsMedia);
                            break;
                        }
                    // Inspection-level media. Videos attach to the first observation of the
                    // inspection, photos become picture documents, and everything else, including
                    // SCA, becomes an UKN document.
                    case "Untersuchung":
                        {
                            if (inspectionMediaForNode)
                            {
                                if (fileType == "CLI")
                                {
                                    // The first observation is the one with the lowest depth, then
                                    // the lowest sort order. If there is none, an observation at
                                    // depth 0 is created to hold the video.
                                    var nodeObs = model.NodeObservations
                                                        .Where(t => t.OBS_Inspection_FK == obsOrInspPk)
                                                        .OrderBy(t => t.OBS_Depth)
                                                        .ThenBy(t => t.OBS_SortOrder)
                                                        .FirstOrDefault();
                                    if (nodeObs == null)
                                    {
                                        nodeObs = NODOBS.CreateNODOBS(Guid.NewGuid(), obsOrInspPk);
                                        nodeObs.OBS_Depth = 0.0M;
                                        model.NodeObservations.Add(nodeObs);
                                    }

                                    var obsMedia = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), nodeObs.OBS_PK, fileType, file.FileName);
                                    obsMedia.OMM_FilePath = file.FilePath;
                                    model.NodeObservationMedias.Add(obsMedia);
                                }
                                else if (fileType == "PI1")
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
                                if (fileType == "CLI")
                                {
                                    // The section branch works the same way, ordering by distance;
                                    // a placeholder is created at distance 0 when needed.
                                    var secObs = model.SectionObservations
                                                .Where(t => t.OBS_Inspection_FK == obsOrInspPk)
                                                .OrderBy(t => t.OBS_Distance)
                                                .ThenBy(t => t.OBS_SortOrder)
                                                .FirstOrDefault();
                                    if (secObs == null)
                                    {
                                        secObs = SECOBS.CreateSECOBS(Guid.NewGuid(), obsOrInspPk);
                                        secObs.OBS_Distance = 0.0M;
                                        model.SectionObservations.Add(secObs);
                                    }

                                    var obsMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), secObs.OBS_PK, fileType, file.FileName);
                                    obsMedia.OMM_FilePath = file.FilePath;
                                    model.SectionMedias.Add(obsMedia);
                                }
                                else if (fileType == "PI1")
                                {
                                    model.Documents.Add(CreateDocu(file, "DOC_PIC", obsOrInspPk, "SECINSP"));
                                }
                                else
                                {
                                    model.Documents.Add(CreateDocu(file, "UKN", obsOrInspPk, "SECINSP"));
                                }
                            }
                            break;
                        }
                    // Callers pass only the three class names handled above, so any other name is
                    // rejected.
                    default:
                        throw new InvalidOperationException("Unrecognized media object type");
                }
            }
        }

        /// <summary>
        /// Returns true when there is no manhole data at all, or when no manhole damage refers to
        /// the id. Each call scans all manhole data, so classifying n entries costs n times that
        /// scan.
        /// </summary>
        private bool CheckIsSection(string sectionDataId)
        {
            return m_standardModel.DataSectionModel.VsaKekModel.ManholeDataModel == null || m_standardModel.DataSectionModel.VsaKekModel.ManholeDataModel.All(f => f.GetReference() != sectionDataId);
        }

        /// <summary>
        /// Rejects input with no standard model, no data section, or neither Abwasser nor VsaKek.
        /// When VsaKek is present, its inspection data must also exist and hold items; each check
        /// uses the same message.
        /// </summary>
        private static void ValidateStandardModel(InterlisStandardModel standardModel)
        {
            Ensure.Required(standardModel != null, "No data to process");
            Ensure.Required(standardModel.DataSectionModel != null, "No data to process");
            Ensure.Required((standardModel.DataSectionModel.VsaKekModel != null || standardModel.DataSectionModel.Abwasser != null), "No data to process");

            if (standardModel.DataSectionModel.VsaKekModel != null)
            {
                Ensure.Required(standardModel.DataSectionModel.VsaKekModel.InspectionDataModel != null, "No data to process");
                Ensure.CollectionMustHaveItems(standardModel.DataSectionModel.VsaKekModel.InspectionDataModel, "No data to process");
            }
        }

        /// <summary>
        /// Finds or creates an operator by name, always with type UKN. An empty name gives null, so
        /// no operator is linked.
        /// </summary>
        private Guid? MapOperator(ValvariaModelImport model, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            var dbOperator = model.Operators.FirstOrDefault(f => f.OP_Key == name && f.OP_Type == "UKN");

            if (dbOperator != null)
            {
                return dbOperator.OP_PK;
            }

            var oOperator = OPERATOR.CreateOPERATOR(Guid.NewGuid(), "UKN", name);
            oOperator.OP_Key = name;
            model.Operators.Add(oOperator);
            return oOperator.OP_PK;
        }

        /// <summary>
        /// Matching uses both name and type. The same name used as equipment (UKN) and as camera
        /// (CAM) therefore yields two records.
        /// </summary>
        private Guid? MapEquipment(ValvariaModelImport model, string name, string type)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            var dbEquipment = model.Equipments.FirstOrDefault(f => f.EQ_Key == name && f.EQ_Type == type);

            if (dbEquipment != null)
            {
                return dbEquipment.EQ_PK;
            }

            var oOperator = EQUIPMENT.CreateEQUIPMENT(Guid.NewGuid(), name, type);
            model.Equipments.Add(oOperator);
            return oOperator.EQ_PK;
        }

        /// <summary>
        /// Finds a node by exact key or creates a bare one. No inspection is added here;
        /// CreateDefaultInspections covers that later. An empty key gives null.
        /// </summary>
        private Guid? MapNode(string key, Guid projectPk, ValvariaModelImport model)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            var dbNode = model.Nodes.FirstOrDefault(f => f.OBJ_Key == key);

            if (dbNode != null)
            {
                return dbNode.OBJ_PK;
            }

            var oNode = new NODE() { OBJ_PK = Guid.NewGuid(), OBJ_Key = key, OBJ_Project_FK = projectPk, OBJ_Type = "NOD" };

            model.Nodes.Add(oNode);
            return oNode.OBJ_PK;
        }

        /// <summary>
        /// Adds a CON participant and links it to the job through a JOBPX record. A name that
        /// already exists as a CON participant is skipped entirely, so no second link is added for
        /// it.
        /// </summary>
        private void MapParticipant(ValvariaModelImport model, Guid jobPk, string contractor)
        {
            if (string.IsNullOrEmpty(contractor))
            {
                return;
            }

            var contractorPresent = model.Participants.FirstOrDefault(f => f.P_Name1 == contractor && f.P_Type == "CON");
            if (contractorPresent != null)
            {
                return;
            }

            var participant = new PARTICIPANT()
            {
                P_PK = Guid.NewGuid(),
                P_Name1 = contractor,
                P_Type = "CON"
            };
            model.Participants.Add(participant);

            var jobParticipant = new JOBPX()
            {
                JPX_PK = Guid.NewGuid(),
                JPX_Job_FK = jobPk,
                JPX_Type = "CON",
                JPX_Participant_REF = participant.P_PK
            };

            model.Jobpxs.Add(jobParticipant);
        }

        /// <summary>
        /// Maps the file Kind to a media type code. Unknown kinds give an empty string, which
        /// MapMediaFiles treats as a document of unknown type.
        /// </summary>
        private string GetFileType(string art)
        {
            switch (art)
            {
                case "digitalesVideo":
                    {
                        return "CLI";
                    }
                case "Foto":
                    {
                        return "PI1";
                    }
                case "Panoramofilm":
                    {
                        return "SCA";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// Null or empty gives null. Only m_falseValue gives false, and any other text gives true.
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
        /// Uses the base job and marks it as coming from the Interlis standard.
        /// </summary>
        protected override JOB CreateProjectJob(DataExchangeContext context, int jobCount = 0)
        {
            var job = base.CreateProjectJob(context, jobCount);
            job.JOB_DefStandard = "Interlis";
            return job;
        }

        /// <summary>
        /// Lookups over one Abwasser part. Indexing with an unknown key yields an empty sequence,
        /// so the callers' FirstOrDefault returns null instead of throwing.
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
                // Keyed by ObjId, which is the value the Ref of a reference is matched against.
                KanalCache = abwasser.Kanal.ToLookup(x => x.ObjId);
                RohrprofilCache = abwasser.Rohrprofil.ToLookup(x => x.ObjId);
                HaltungspunktCache = abwasser.Haltungspunkt.ToLookup(x => x.ObjId);
                AbwasserknotenCache = abwasser.Abwasserknoten.ToLookup(x => x.ObjId);
                // Keyed by the Bauwerk reference, so entries without one are grouped under a null
                // key rather than dropped.
                AbwasserknotenByAbwasserbauwerkCache = abwasser.Abwasserknoten.ToLookup(x => x.AbwasserbauwerkRef?.Ref);
                DeckelByAbwasserbauwerkCache = abwasser.Deckel.ToLookup(x => x.AbwasserbauwerkRef?.Ref);
            }
        }
    }
}
