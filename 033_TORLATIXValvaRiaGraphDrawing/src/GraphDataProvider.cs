/*
 * Builds drawing-model objects from user-database records: graph nodes with size, shape and
 * connections, sections with their end nodes, and node and section observation lists. Node
 * preparation follows a fixed order: ReadNodesData fills the shared node, entry and chamber lists,
 * PrepareNodes turns each node record into a Node, the single-node path then adds inlets and
 * outlets, and Clear empties the lists. Sizes are converted to template units, and shapes are
 * mapped through value lists read from the node template. Section observations are sorted so each
 * continuous-defect start can be paired with its end to get a length.
 */
namespace TORLATIX.ValvaRia.GraphDrawing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TORLATIX.Core;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.GraphDrawing.Model;
    using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
    using TORLATIX.ValvaRia.Template;

    /// <summary>
    /// Defines the <see cref="GraphDataProvider" />.
    /// </summary>
    public class GraphDataProvider
    {
        /// <summary>
        /// Every database read in this class goes through this instance, except GetSectionKey,
        /// which uses the application environment's user database instead.
        /// </summary>
        private readonly UserDatabase _userDatabase;
        /// <summary>
        /// Identifies the template whose value lists supply the shape mappings; it is only used in
        /// the constructor.
        /// </summary>
        private readonly Guid _nodeTemplate;
        /// <summary>
        /// When set, sections are named by asset number instead of by key, both in
        /// PrepareSectionData and in PrepareSectionForEntry.
        /// </summary>
        private readonly bool _hasGroup;
        /// <summary>
        /// Chooses the node name the same way for graph nodes in PrepareNodes, independently of the
        /// flag used for sections.
        /// </summary>
        private readonly bool _isStrang;
        /// <summary>
        /// View names are used both to read shape value lists in the constructor and to look up
        /// field units in SetDiameters, so a change here affects both.
        /// </summary>
        private string NODE_VIEW = "detail_n";
        private string CHAMBER_VIEW = "detail_n_part_cha";
        private WCTemplate _template;
        /// <summary>
        /// Entry shapes are matched by key or by the value of the first item; the internal key is
        /// then read as an EShape number.
        /// </summary>
        private TemplateValueList _nodEntryShapeList;
        /// <summary>
        /// Chamber shapes are matched by key only; the internal key picks the node shape in
        /// DetermineChamberShape.
        /// </summary>
        private TemplateValueList _nodPartShapeList;
        /// <summary>
        /// Used as the fallback in DetermineChamberShape when the chamber shape gives no known
        /// internal key.
        /// </summary>
        private TemplateValueList _nodeShapeList;
        /// <summary>
        /// These four fields hold state for one preparation call only; ReadNodesData fills them and
        /// Clear nulls them, so a preparation must finish before the next one starts on the same
        /// instance.
        /// </summary>
        private List<NODE>? _nodeEntities;
        private List<NODENTRY>? _nodEntries;
        private List<NODPART>? _chambers;
        private Guid? _nodeInspectionId;

        /// <summary>
        /// Is copied onto each node by PrepareGraphNode, so it must be set before that call;
        /// PrepareGraphNodesForSections does not apply it.
        /// </summary>
        public bool NorthUp;

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphDataProvider" /> class.
        /// </summary>
        /// <param name="userDatabase">The userDatabase<see cref="UserDatabase" />.</param>
        /// <param name="nodeTemplate">The nodeTemplate<see cref="string" />.</param>
        /// <param name="hasGroup">Gruppenzuordung.</param>
        /// <param name="isStrang">is strang traget.</param>
        public GraphDataProvider(UserDatabase userDatabase, Guid nodeTemplate, bool hasGroup, bool isStrang)
        {
            _userDatabase = userDatabase;
            _nodeTemplate = nodeTemplate;
            _hasGroup = hasGroup;
            _isStrang = isStrang;
            // The template and the three value lists are read once here and reused for every node
            // and entry this instance prepares.
            _template = TemplateCatalogProvider.GetWCTemplate(_nodeTemplate, null, null);
            // Each list falls back to an empty list when the template has none, so the shape
            // parsers find no match and use their defaults instead of failing on null.
            _nodEntryShapeList = _template.GetValueList("NODENTRY", "NOE_Shape", string.Empty) ?? new TemplateValueList();
            _nodPartShapeList = _template.GetValueList("NODPART", "NOP_Shape", CHAMBER_VIEW) ?? new TemplateValueList();
            _nodeShapeList = _template.GetValueList("NODE", "OBJ_Shape", NODE_VIEW) ?? new TemplateValueList();
        }

        /// <summary>
        /// The PrepareSectionData.
        /// </summary>
        /// <param name="sectionEntity">The sectionEntity<see cref="SECTION"/>.</param>
        /// <returns>The <see cref="Section"/>.</returns>
        public Section PrepareSectionData(SECTION sectionEntity)
        {
            // Both end ids go into one list so a single query loads both nodes; a missing
            // reference becomes Guid.Empty.
            var list = new List<Guid>();
            list.Add(sectionEntity.OBJ_ToNode_REF ?? Guid.Empty);
            list.Add(sectionEntity.OBJ_FromNode_REF ?? Guid.Empty);
            // Nodes come back without inlets or outlets, because only PrepareGraphNode adds
            // connections.
            List<Node> nodes = this.PrepareGraphNodesForSections(list);

            // Nodes are matched back by key; if a reference is null, or its node is deleted or
            // missing, that end stays null.
            Node? fromNode = nodes.Where(nod => nod.Key == sectionEntity.OBJ_FromNode_REF).FirstOrDefault();
            Node? toNode = nodes.Where(nod => nod.Key == sectionEntity.OBJ_ToNode_REF).FirstOrDefault();
            Section sec = new Section() { Key = sectionEntity.OBJ_PK };
            sec.Name = _hasGroup ? sectionEntity.OBJ_AssetNumber : sectionEntity.OBJ_Key;
            sec.SectionRefForLateral = sectionEntity.OBJ_Section_REF;
            sec.FromNode = fromNode;
            sec.FromNodeKey = fromNode?.Key;
            sec.ToNode = toNode;
            sec.ToNodeKey = toNode?.Key;

            // A section with no unit is read as metres; for example, OBJ_Size1 of 300 with unit
            // "mm" is converted by TemplateUnit into the template's unit before being stored as a
            // float.
            var unit = string.IsNullOrEmpty(sectionEntity.OBJ_Unit) ? "m" : sectionEntity.OBJ_Unit;
            var size1 = (float)(TemplateUnit.ToTemplateUnit((double)(sectionEntity.OBJ_Size1 ?? 0), unit));
            var size2 = (float)(TemplateUnit.ToTemplateUnit((double)(sectionEntity.OBJ_Size2 ?? 0), unit));
            // Only the two sizes are unit-converted; both lengths are passed as stored, with a
            // missing value becoming 0.
            sec.SetLength(
                (float)(sectionEntity.OBJ_Length ?? 0),
                (float)(sectionEntity.OBJ_PipeLength ?? 0),
                size1,
                size2,
                createPipes: true);

            return sec;
        }

        /// <summary>
        /// The PrepareGraphNode.
        /// </summary>
        /// <param name="node">The node<see cref="NODE"/>.</param>
        /// <returns>The <see cref="Node"/>.</returns>
        public virtual Node? PrepareGraphNode(NODE node, Guid? inspectionId = null)
        {
            // Presetting the list makes ReadNodesData skip its node query and load only entries
            // and chambers for this node.
            _nodeEntities = new List<NODE>() { node };
            // Only PrepareNodes reads this, and only when exactly one node is prepared; Clear
            // resets it, so a later run from PrepareGraphNodesForSections does not use it.
            _nodeInspectionId = inspectionId;
            // ReadNodesData must run before PrepareNodes, which reads _chambers, and
            // PrepareInletsAndOutlets must run before Clear, which nulls _nodEntries.
            this.ReadNodesData(null);
            var nodes = this.PrepareNodes();

            foreach (var graphNode in nodes)
            {
                this.PrepareInletsAndOutlets(graphNode);
                graphNode.NorthUp = this.NorthUp;
            }

            this.Clear();
            // If the node list is empty, the result is null; otherwise it is the single prepared
            // node.
            return nodes.Count > 0 ? nodes[0] : null;
        }

        /// <summary>
        /// The PrepareGraphNodesForSection.
        /// </summary>
        /// <param name="nodesIds">The nodesIds<see cref="List{Guid}"/>.</param>
        /// <returns>The <see cref="List{Node}"/>.</returns>
        public List<Node> PrepareGraphNodesForSections(List<Guid> nodesIds)
        {
            // The node query only runs because Clear left _nodeEntities null after the previous
            // call; deleted or unknown ids are left out of the result.
            this.ReadNodesData(nodesIds);
            var nodes = this.PrepareNodes();
            this.Clear();
            return nodes;
        }

        /// <summary>
        /// Reads the nodes, their entries and chambers.
        /// </summary>
        /// <param name="nodesIds">IDs.</param>
        private void ReadNodesData(List<Guid>? nodesIds)
        {
            // With both the preset list and the ids null, there are no nodes to work from, so
            // callers must provide one or the other.
            if (this._nodeEntities == null && nodesIds != null)
            {
                this._nodeEntities = this._userDatabase.ExecuteFunc(ctx =>
                {
                    return ctx.NODE.Where(nod => nodesIds.Contains(nod.OBJ_PK) && nod.OBJ_Deleted == null).ToList();
                });
            }

            // Entries and chambers are loaded for the nodes actually found, not for the requested
            // ids, so deleted nodes contribute nothing.
            var foundNodesIds = this._nodeEntities.Select(nod => nod.OBJ_PK).ToList();
            this._nodEntries = this._userDatabase.ExecuteFunc(ctx =>
            {
                return ctx.NODENTRY.Where(nodEntry => foundNodesIds.Contains(nodEntry.NOE_Node_FK) && nodEntry.NOE_Deleted == null).ToList();
            });

            this._chambers = this._userDatabase.ExecuteFunc(ctx =>
            {
                // Only node parts of type "CHA" are loaded as chambers, and PrepareNodes uses the
                // first of these per node.
                return ctx.NODPART.Where(nodPart => foundNodesIds.Contains(nodPart.NOP_Node_FK) && nodPart.NOP_Deleted == null && nodPart.NOP_Type == "CHA").ToList();
            });
        }

        /// <summary>
        /// Lies den Job anhand der Job-ID;
        /// </summary>
        /// <returns>Job.</returns>
        public JOB? GetJob(Guid jobId)
        {
            JOB? foundJob = null;
            // The result is captured by the lambda because ExecuteAction returns nothing; the
            // method returns null when the job is missing or deleted.
            this._userDatabase.ExecuteAction(context =>
            {
                foundJob = context.JOB.FirstOrDefault(job => job.JOB_PK == jobId && job.JOB_Deleted == null);
            });
            return foundJob;
        }

        /// <summary>
        /// Turns each loaded node record into a Node, taking its dimensions and shape from
        /// SetDiameters and, when only one node is loaded, its orientation from the node
        /// inspection.
        /// </summary>
        private List<Node> PrepareNodes()
        {
            List<Node> graphNodes = new List<Node>(this._nodeEntities.Count);
            foreach (var nodeEntity in this._nodeEntities)
            {
                var graphNode = new Node();
                // Picks the first chamber for the node; with none, chamber shape is null and both
                // chamber sizes are 0, so SetDiameters falls back to node sizes, then defaults.
                var chamberEntity = this._chambers.Where(
                    nodPart => nodeEntity.OBJ_PK == nodPart.NOP_Node_FK && nodPart.NOP_Deleted == null && nodPart.NOP_Type == "CHA").FirstOrDefault();
                var diameters = new Diameters();
                diameters.NodeShape = nodeEntity.OBJ_Shape;
                // A missing depth becomes 0 before conversion, while node sizes stay nullable so
                // SetDiameters can tell "not set" from zero.
                diameters.NodeDepthToInvert = (double)(nodeEntity.OBJ_DepthToInvert ?? 0);
                diameters.NodeSize1 = (double?)nodeEntity.OBJ_Size1;
                diameters.NodeSize2 = (double?)nodeEntity.OBJ_Size2;
                diameters.ChamberShape = chamberEntity?.NOP_Shape;
                diameters.ChamberSize1 = (double)(chamberEntity?.NOP_Size1 ?? 0);
                diameters.ChamberSize2 = (double)(chamberEntity?.NOP_Size2 ?? 0);
                this.SetDiameters(diameters, out var depth, out var width, out var height, out var shape);

                graphNode.Key = nodeEntity.OBJ_PK;
                graphNode.Name = _isStrang ? nodeEntity.OBJ_AssetNumber : nodeEntity.OBJ_Key;
                graphNode.Type = nodeEntity.OBJ_Type;
                graphNode.Shape = shape;
                // The converted depth to invert becomes the node's drawn height, while width and
                // height come from the plan dimensions.
                graphNode.Height = depth;
                graphNode.WidthSize = width;
                graphNode.HeightSize = height;
                graphNode.InLets.Clear();
                graphNode.OutLets.Clear();
                graphNode.ShapeWkt = ShapeWKT.Parse(nodeEntity.OBJ_Shape_WKT);
                // The inspection lookup runs whenever exactly one node is loaded; if no inspection
                // row matches, the orientation fields keep their defaults.
                if(_nodeEntities.Count == 1)
                {
                    var nodInspectionEntity = _userDatabase.ExecuteFunc(context =>
                    {
                        return context.NODINSP.FirstOrDefault(x => x.INS_PK == this._nodeInspectionId);                        
                    });
                    if(nodInspectionEntity != null)
                    {
                        graphNode.LongSideRef = nodInspectionEntity.V_INS_LongSideRef;
                        graphNode.NorthDirection = nodInspectionEntity.V_INS_NorthDirection;
                        graphNode.RadialRef = nodInspectionEntity.V_INS_RadialRef;
                    }                    
                }

                graphNodes.Add(graphNode);
            }

            return graphNodes;
        }

        /// <summary>
        /// The PrepareInletsAndOutlets.
        /// </summary>
        /// <param name="graphNode">The graphNode<see cref="Node"/>.</param>
        protected virtual void PrepareInletsAndOutlets(Node graphNode)
        {
            // Both queries are deferred over _nodEntries and run inside the action below, which is
            // why this method must finish before Clear.
            var graphNodeEntries = this._nodEntries.Where(nodEntry => nodEntry.NOE_Node_FK == graphNode.Key);
            var sectionIds = graphNodeEntries.Where(nodEntry => nodEntry.NOE_Section_REF != null).Select(nodEntry => nodEntry.NOE_Section_REF);
            this._userDatabase.ExecuteAction(context =>
            {
                // Only non-deleted sections referenced by this node's entries are considered; an
                // entry with no section, or with a deleted one, gets a null section.
                var sections = context.SECTION.Where(section => sectionIds.Contains(section.OBJ_PK) && section.OBJ_Deleted == null);

                foreach (var nodeEntry in graphNodeEntries)
                {
                    var section = this.PrepareSectionForEntry(
                        sections.FirstOrDefault(sec => sec.OBJ_PK == nodeEntry.NOE_Section_REF),
                        nodeEntry,
                        graphNode);
                    var diameters = new Diameters()
                    {
                        EntrySize1 = (double)(nodeEntry.NOE_Size1 ?? 0),
                        EntrySize2 = (double)(nodeEntry.NOE_Size2 ?? 0),
                        EntryDrop = (double)(nodeEntry.NOE_Drop ?? 0),
                        EntryBackDrop = (double)(nodeEntry.NOE_BackDrop ?? 0),
                        EntryClockPosition = nodeEntry.NOE_ClockPosition,
                        EntryShape = nodeEntry.NOE_Shape,
                        EntryBackdDropDia = (double)(nodeEntry.NOE_BackdropDia ?? 0),
                    };
                    this.SetEntryParameters(
                        diameters,
                        section,
                        out var size1,
                        out var size2,
                        out var position,
                        out var backdrop,
                        out var backdropSize1,
                        out var clockPos,
                        out var shape);
                    // The entry type is upper-cased before it is passed, and every entry becomes a
                    // connection, even one with no section.
                    graphNode.AddConnection(
                        nodeEntry.NOE_Type.ToUpperInvariant(),
                        section,
                        nodeEntry.NOE_PK,
                        nodeEntry.NOE_Section_REF,
                        clockPos,
                        0,
                        size1,
                        size2,
                        position,
                        backdrop,
                        backdropSize1,
                        shape);
                }
            });
        }

        /// <summary>
        /// The SetEntryParameters.
        /// </summary>
        /// <param name="diameters">The diameters<see cref="Diameters"/>.</param>
        /// <param name="size1">The size1<see cref="float"/>.</param>
        /// <param name="size2">The size2<see cref="float"/>.</param>
        /// <param name="position">The position<see cref="float"/>.</param>
        /// <param name="backdrop">The backdrop<see cref="float"/>.</param>
        /// <param name="backdropSize1">The backdropSize1<see cref="float"/>.</param>
        /// <param name="clockPos">The clockPos<see cref="int"/>.</param>
        /// <param name="shape">The shape<see cref="EShape"/>.</param>
        protected void SetEntryParameters(
            Diameters diameters,
            Section? section,
            out float size1,
            out float size2,
            out float position,
            out float backdrop,
            out float backdropSize1,
            out int clockPos,
            out EShape shape)
        {
            // Each field's unit is looked up under the entry view, so a size of 200 in a
            // millimetre field is converted before the checks below.
            var view = "detail_n_entry";
            size1 = (float)(TemplateUnit.ToTemplateUnit(diameters.EntrySize1, TemplateUnit.GetFieldUnit(view, "NOE_Size1")));
            size2 = (float)(TemplateUnit.ToTemplateUnit(diameters.EntrySize2, TemplateUnit.GetFieldUnit(view, "NOE_Size2")));
            position = (float)(TemplateUnit.ToTemplateUnit(diameters.EntryDrop, TemplateUnit.GetFieldUnit(view, "NOE_Drop")));
            backdrop = (float)(TemplateUnit.ToTemplateUnit(diameters.EntryBackDrop, TemplateUnit.GetFieldUnit(view, "NOE_BackDrop")));
            // A missing clock position is passed on as -1.
            clockPos = diameters.EntryClockPosition ?? -1;
            shape = this.ParseNodEntryShape(diameters.EntryShape);
            // An entry size under 0.01 counts as missing: size1 takes the section height if above
            // 0.01, else 0.150; size2 takes the section width, or 0.150 when there is no section.
            if (size1 < 0.01)
            {
                size1 = section != null && section.Height > 0.01 ? section.Height : 0.150f;
                size2 = section?.Width ?? 0.150f;
            }

            // The test uses the raw stored diameter before unit conversion; when it is not
            // positive, the backdrop size equals size1 after any fallback above.
            if (diameters.EntryBackdDropDia > 0)
            {
                backdropSize1 = (float)(TemplateUnit.ToTemplateUnit(diameters.EntryBackdDropDia, TemplateUnit.GetFieldUnit(view, "NOE_BackdropDia")));
            }
            else
            {
                backdropSize1 = size1; // set to Size1
            }
        }

        /// <summary>
        /// The ParseNodEntryShape.
        /// </summary>
        /// <param name="shape">The shape<see cref="string"/>.</param>
        /// <returns>The <see cref="EShape"/>.</returns>
        private EShape ParseNodEntryShape(string shape)
        {
            // Only the first matching list item counts; with no match the method returns
            // default(EShape).
            return _nodEntryShapeList.Items
                        .Where(item => item.Key == shape || item.Value?.Items[0].Value == shape)
                        .Select(item =>
                        {
                            // An unparsable internal key leaves value at 0, which is then checked
                            // like any other number; numbers not defined in EShape become Circle.
                            int.TryParse(item.InternalKey, out var value);
                            if (!Enum.IsDefined(typeof(EShape), value))
                            {
                                return EShape.Circle;
                            }

                            return (EShape)value;
                        }).FirstOrDefault();
        }

        /// <summary>
        /// The PrepareSectionForEntry.
        /// </summary>
        /// <param name="sectionEntityObject">The sectionEntityObject<see cref="object"/>.</param>
        /// <param name="entryObject">The entryObject<see cref="object"/>.</param>
        /// <param name="graphNode">The graphNode<see cref="Node"/>.</param>
        /// <returns>The <see cref="Section"/>.</returns>
        protected virtual Section? PrepareSectionForEntry(SECTION? sectionEntity, object entryObject, Node graphNode)
        {
            // Returns null when there is no section or when the entry is not a NODENTRY, and
            // AddConnection then receives a null section.
            if (sectionEntity == null || entryObject is not NODENTRY nodeEntry)
            {
                return null;
            }

            // Only the exact string "INL" marks an inlet, making the node the section's To end;
            // for any other type the node becomes the From end.
            var isInlet = nodeEntry.NOE_Type == "INL";

            // Only one end of the section is set here; the other end stays null, and no length or
            // size is set on it.
            Section sec = new Section() { Key = sectionEntity.OBJ_PK };
            sec.Name = _hasGroup ? sectionEntity.OBJ_AssetNumber : sectionEntity.OBJ_Key;
            sec.SectionRefForLateral = sectionEntity.OBJ_Section_REF;
            sec.FromNode = isInlet ? null : graphNode;
            sec.FromNodeKey = isInlet ? null : graphNode.Key;
            sec.ToNode = isInlet ? graphNode : null;
            sec.ToNodeKey = isInlet ? graphNode.Key : null;

            return sec;
        }

        /// <summary>
        /// The PrepareNodeObservations.
        /// </summary>
        /// <param name="obsEntities">The obsEntities<see cref="List{NODOBS}"/>.</param>
        /// <returns>The <see cref="List{NodeObservation}"/>.</returns>
        public List<NodeObservation> PrepareNodeObservations(IEnumerable<NODOBS> obsEntities)
        {
            // A null input gives an empty list; otherwise the sequence is enumerated twice, once
            // by Count for the capacity and once in the loop.
            if (obsEntities == null)
            {
                return new List<NodeObservation>(0);
            }

            List<NodeObservation> observations = new List<NodeObservation>(obsEntities.Count());
            foreach (var obs in obsEntities)
            {
                var observation = new NodeObservation()
                {
                    Id = obs.OBS_PK,
                    ClockPosition1 = obs.OBS_ClockPos1,
                    ClockPosition2 = obs.OBS_ClockPos2,
                    SortOrder = obs.OBS_SortOrder ?? 0,
                    Depth = (double?)obs.OBS_Depth,
                    OpCode = obs.OBS_OpCode,
                    ShapeWktX = obs.V_OBS_Shape_WKT_X,
                    ShapeWktY = obs.V_OBS_Shape_WKT_Y,
                };
                // Continuous-defect data is set only when the first code is present; the second
                // code may be null.
                if (obs.OBS_CD_Code1 != null)
                {
                    observation.SetContinuousDefect(obs.OBS_CD_Code1, obs.OBS_CD_Code2);
                }

                observations.Add(observation);
            }

            return observations;
        }

        /// <summary>
        /// The GetSectionKey.
        /// </summary>
        /// <param name="sectionId">The sectionId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public string GetSectionKey(Guid sectionId)
        {
            // The key is read through the application environment's user database rather than
            // _userDatabase; the result is null when no section has this id.
            return TORLATIXCommon.Application.Environment.UserDatabase.Entity.SECTION.Where(sec => sec.OBJ_PK == sectionId).Select(sec => sec.OBJ_Key).FirstOrDefault();
        }

        /// <summary>
        /// The PrepareSectionObservations.
        /// </summary>
        /// <param name="inspectionId">The inspectionId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="List{SectionObservation}"/>.</returns>
        public List<SectionObservation> PrepareSectionObservations(Guid inspectionId)
        {
            // Observations are ordered by sort order, then distance, before mapping;
            // UpdateContinousDefectLength needs this order to find each defect's end after its
            // start.
            List<SectionObservation> observations = _userDatabase.ExecuteFunc(
                                    context =>
                                    {
                 return context.SECOBS.Where(sec => sec.OBS_Inspection_FK == inspectionId && sec.OBS_Deleted == null).OrderBy(x => x.OBS_SortOrder).ThenBy(x => x.OBS_Distance).ToList();                 }).Select(x => x.ToSectionObservation()).ToList();

            UpdateContinousDefectLength(observations);
            return observations;
        }

        /// <summary>
        /// The IsAIInspection.
        /// </summary>
        /// <param name="inspectionId">The inspectionId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool IsAIInspection(Guid inspectionId)
        {
            var curretSectionInsp = _userDatabase.ExecuteFunc(context =>
            {
                return context.SECINSP.Where(insp => insp.INS_PK == inspectionId && insp.INS_Deleted == null).FirstOrDefault();
            });

            // Returns false both when the inspection is missing or deleted and when it is not
            // flagged as AI.
            return curretSectionInsp != null && curretSectionInsp.V_INS_AI == true;
        }

        /// <summary>
        /// The PrepareSectionAIObservations.
        /// </summary>
        /// <param name="inspectionId">The inspectionId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="List{SectionObservation}"/>.</returns>
        public List<SectionObservation> PrepareSectionAIObservations(Guid inspectionId)
        {
            // Stays null unless an AI inspection is found, which leads to the empty list at the
            // end.
            SECINSP? aiInps = null;            
            var currentSectionInsp = _userDatabase.ExecuteFunc(context =>
            {
                return context.SECINSP.Where(insp => insp.INS_PK == inspectionId && insp.INS_Deleted == null).FirstOrDefault();
            });

            if (currentSectionInsp != null)
            {
                var inspections = _userDatabase.ExecuteFunc(context =>
                {
                    // All non-deleted inspections of the same section are loaded newest first, by
                    // start date and then start time, so the loop below picks the most recent AI
                    // inspection, which may be the requested one itself.
                    return context.SECINSP.Where(insp => insp.INS_Section_FK == currentSectionInsp.INS_Section_FK && insp.INS_Deleted == null).OrderByDescending(x => x.INS_StartDate).ThenByDescending(x => x.INS_StartTime).ToList();
                });
                                
                foreach (var sectionInsp in inspections)
                {
                    if(sectionInsp.V_INS_AI)
                    {
                        aiInps = sectionInsp;
                        break;
                    }
                }                                
            }

            // The observations are loaded, ordered and lengthened the same way as in
            // PrepareSectionObservations, but for the AI inspection found instead of the requested
            // id.
            if(aiInps != null)
            {
                var observations = _userDatabase.ExecuteFunc(context =>
                {
                    return context.SECOBS.Where(sec => sec.OBS_Inspection_FK == aiInps.INS_PK && sec.OBS_Deleted == null).OrderBy(x => x.OBS_SortOrder).ThenBy(x => x.OBS_Distance).ToList();
                }).Select(x => x.ToSectionObservation()).ToList();

                UpdateContinousDefectLength(observations);
                return observations;
            }

            return new List<SectionObservation>();            
        }

        /// <summary>
        /// The UpdateContinousDefectLength.
        /// </summary>
        /// <param name="observations">The observations<see cref="List{SectionObservation}"/>.</param>
        private void UpdateContinousDefectLength(List<SectionObservation> observations)
        {
            // For each start observation, the length becomes the distance to its end; for example,
            // a start at 12.5 whose end is at 20.0 gets Length 7.5.
            for (int i = 0; i < observations.Count; i++)
            {
                var cDObs = observations[i];
                if (cDObs.ContinousCode == ContinousDefectCode.Start)
                {
                    var endObs = this.GetCDEndObservation(cDObs, observations, i);
                    // When no end is found, the start keeps the length it had after mapping.
                    if (endObs != null)
                    {
                        cDObs.Length = endObs.Distance - cDObs.Distance;
                    }
                }
            }
        }

        /// <summary>
        /// The GetCDEndObservation.
        /// </summary>
        /// <param name="cdObs">The cdObs<see cref="SectionObservation"/>.</param>
        /// <returns>The <see cref="SectionObservation?"/>.</returns>
        private SectionObservation? GetCDEndObservation(SectionObservation cdObs, List<SectionObservation> observations, int i)
        {
            // The search starts after the start observation, so only later entries in the sorted
            // list can end it.
            i++;
            int number = cdObs.ContnousDefectNumber;
            for (; i < observations.Count; i++)
            {
                var obs = observations[i];
                // The first later observation with the same defect number ends the search,
                // whatever its own continuous code.
                if (obs.ContnousDefectNumber == number)
                {
                    return obs;
                }
            }

            return null;
        }

        /// <summary>
        /// The SetDiameters.
        /// </summary>
        /// <param name="diameters">The diameters<see cref="Diameters"/>.</param>
        /// <param name="manholeWidth">The manholeWidth<see cref="double"/>.</param>
        /// <param name="manholeHeight">The manholeHeight<see cref="double"/>.</param>
        /// <param name="shape">The shape<see cref="Node.NodeShape"/>.</param>
        protected void SetDiameters(Diameters diameters, out double depth, out double manholeWidth, out double manholeHeight, out Node.NodeShape shape)
        {
            // Depth and sizes are converted using field units from the node view, or from the
            // chamber view for chamber sizes.
            depth = TemplateUnit.ToTemplateUnit(diameters.NodeDepthToInvert, TemplateUnit.GetFieldUnit(NODE_VIEW, "OBJ_DepthToInvert"));
            shape = this.DetermineChamberShape(diameters.NodeShape, diameters.ChamberShape);
            // Node size 1 wins whenever it is set, even at 0; chamber size 1 is used only when the
            // node has no value.
            manholeWidth = diameters.NodeSize1 != null ?
                TemplateUnit.ToTemplateUnit(diameters.NodeSize1.Value, TemplateUnit.GetFieldUnit(NODE_VIEW, "OBJ_Size1")) :
                TemplateUnit.ToTemplateUnit(diameters.ChamberSize1, TemplateUnit.GetFieldUnit(CHAMBER_VIEW, "NOP_Size1"));
            // A width of 0 after conversion becomes 5, so a node with no sizes at all is drawn 5
            // by 5.
            if (manholeWidth == 0)
            {
                manholeWidth = 5;
            }

            // Circles and squares are kept symmetric by reusing the width and ignoring any second
            // size.
            if (shape == Node.NodeShape.Circle || shape == Node.NodeShape.Square)
            {
                manholeHeight = manholeWidth;
            }
            else
            {
                manholeHeight = diameters.NodeSize2 != null ?
                    TemplateUnit.ToTemplateUnit(diameters.NodeSize2.Value, TemplateUnit.GetFieldUnit(NODE_VIEW, "OBJ_Size2")) :
                        TemplateUnit.ToTemplateUnit(diameters.ChamberSize2, TemplateUnit.GetFieldUnit(CHAMBER_VIEW, "NOP_Size2"));
                if (manholeHeight == 0)
                {
                    manholeHeight = 5;
                }

                // The longer side is kept and the shorter one raised when the ratio exceeds 2; for
                // example, width 3 and height 1 give a ratio of 3, so height becomes 1.5, while
                // width 2 and height 1 stay unchanged.
                if (manholeWidth > manholeHeight)
                {
                    if (manholeWidth / manholeHeight > 2)
                    {
                        manholeHeight = 0.5 * manholeWidth;
                    }
                }
                else
                {
                    if (manholeHeight / manholeWidth > 2)
                    {
                        manholeWidth = 0.5 * manholeHeight;
                    }
                }
            }
        }

        /// <summary>
        /// The DetermineChamberShape.
        /// </summary>
        /// <param name="NOP_Shape">The NOP_Shape<see cref="string"/>.</param>
        /// <returns>The <see cref="Node.NodeShape"/>.</returns>
        private Node.NodeShape DetermineChamberShape(string OBJ_Shape, string NOP_Shape)
        {
            // The chamber shape is tried first, matched by key; an internal key outside the
            // handled values, or no match, falls through to the node shape.
            var NOP_ShapeIndex = _nodPartShapeList?.Items.Where(item => item.Key == NOP_Shape).Select(item => item.InternalKey).FirstOrDefault();
            switch (NOP_ShapeIndex)
            {
                case "1":
                    return Node.NodeShape.Circle;
                case "2":
                case "3":
                    return Node.NodeShape.Oval;
                case "4":
                case "7":
                    return Node.NodeShape.Rectangle;
                case "8":
                    return Node.NodeShape.Square;
            }

            // The node shape is matched against the first item of each entry's value instead of
            // its key, using the same internal-key mapping as above.
            var OBJ_ShapeIndex = _nodeShapeList?.Items.Where(item => (string)item.Value?.Items?.FirstOrDefault() == OBJ_Shape).Select(item => item.InternalKey).FirstOrDefault();
            switch (OBJ_ShapeIndex)
            {
                case "1":
                    return Node.NodeShape.Circle;
                case "2":
                case "3":
                    return Node.NodeShape.Oval;
                case "4":
                case "7":
                    return Node.NodeShape.Rectangle;
                case "8":
                    return Node.NodeShape.Square;
            }

            // Circle is the final default when neither lookup gives a handled internal key.
            return Node.NodeShape.Circle;
        }

        /// <summary>
        /// The Clear.
        /// </summary>
        private void Clear()
        {
            // The inspection id is reset as well, so it only serves the call that set it.
            this._nodeEntities = null;
            this._nodeInspectionId = null;
            // Entries and chambers are dropped too, so the next call reloads them for its own
            // nodes.
            this._nodEntries = null;
            this._chambers = null;
        }
    }
}
