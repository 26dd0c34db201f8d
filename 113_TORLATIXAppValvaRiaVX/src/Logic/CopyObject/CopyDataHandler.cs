/*
 * Copies data from an existing node or section into either a newly created object or an existing
 * one chosen by id, as CopyOptions directs. Copy runs inside a user database action, stores that
 * context in a field for the helper methods, dispatches on the source type and saves once at the
 * end. Each flag in SelectedData selects a kind of data to copy: the object's own columns, the
 * latest inspection, that inspection's observations, and, for nodes only, node parts and node
 * entries. New objects also get history records and generated keys, and new sections get two fresh
 * end nodes.
 */
using TORLATIX.ValvaRia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using System.Collections;
using System.Reflection;
using TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CopyObject
{
    class CopyDataHandler
    {
        /// <summary>
        /// Holds the copy settings: whether the target is new or existing, the existing target's
        /// id, the inspection type for new objects, and which data kinds are copied.
        /// </summary>
        private CopyOptions _copyOptions;
        /// <summary>
        /// Set at the start of each Copy call and used by every helper, so the helpers must only
        /// run inside that call.
        /// </summary>
        private WCUSEREntities _context;
        /// <summary>
        /// Inspection columns left out of the general INS_ copy in CopyInspection, compared
        /// case-insensitively; the start date and time are set separately there.
        /// </summary>
        private readonly string[] _excludedInsp = new string[] { "INS_PK", "INS_Node_FK", "INS_Section_FK", "INS_StartDate", "INS_StartTime", "INS_Shape_WKT", "INS_TimeStamp", "INS_Deleted", "INS_SortOrder", "INS_SysData" };

        public CopyDataHandler(CopyOptions copyOptions)
        {
            _copyOptions = copyOptions;
        }

        public void Copy(EntityObject source)
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                _context = context;

                switch (source)
                {
                    case NODE node:
                        CopyNode(node);
                        break;
                    case SECTION section:
                        CopySection(section);
                        break;
                    default:
                        // Unsupported types show a message and return from the action before
                        // SaveAndSendMessages, so nothing is saved.
                        VXMessageBox.Show($"CopyDataHandler doesn't support copying of {source.GetType().Name} objects yet.");
                        return;
                }

                // This save is also reached when an existing target id matched no row; in that
                // case the copy helper returned without making changes.
                context.SaveAndSendMessages();
            });
        }

        private void CopyNode(NODE sourceNode)
        {
            NODE? targetNode;

            // A new node is created with the requested inspection type; otherwise the existing
            // node is looked up by ExistingObjectId, and the copy quietly ends if it is missing.
            if (_copyOptions.CopyToNew)
            {
                targetNode = CreateNewNode(true, _copyOptions.INS_Type);
            }
            else
            {
                targetNode = _context.NODE.FirstOrDefault(node => node.OBJ_PK == _copyOptions.ExistingObjectId);
                if (targetNode is null)
                    return;
            }

            if (_copyOptions.SelectedData.HasFlag(CopyDataType.Object))
            {                
                // Object columns are copied by the OBJ_ prefix; the listed names cover identity,
                // asset number, project link, ordering, deletion, timestamp, system data, section
                // reference and geometry.
                targetNode.CopyFrom(sourceNode, "OBJ_", true, new string[]
                {
                    "OBJ_PK",
                    "OBJ_KEY",
                    "OBJ_ASSETNUMBER",
                    "OBJ_PROJECT_FK",
                    "OBJ_SORTORDER",
                    "OBJ_DELETED",
                    "OBJ_TIMESTAMP",
                    "OBJ_SECTION_REF",
                    "OBJ_SYSDATA",
                    "OBJ_SHAPE_WKT",
                    "OBJ_TRANSFORMMATRIX",
                }); 
            }

            if (_copyOptions.CopyToNew)
            {
                // Keys are generated only for new nodes, and only after the object copy, so the
                // auto-naming service sees the copied values.
                GenerateKey(targetNode);
            }

            // A new node already carries the inspection created with it, taken as its first
            // NODINSP. An existing node always receives an additional fresh TVI inspection to copy
            // into.
            NODINSP targetInspection = _copyOptions.CopyToNew
                ? targetNode.NODINSP.ElementAt(0)
                : WCProject.CurrentProject.ObjectCreator.NewInspection(targetNode, true, "TVI");

            EntityObject? sourceInspection = null;

            // Inspection data is copied only when INS_Type is empty; a non-empty INS_Type was used
            // to create the new object's inspection and is not overwritten here.
            if (_copyOptions.SelectedData.HasFlag(CopyDataType.Inspection) && string.IsNullOrEmpty(_copyOptions.INS_Type))
            {
                sourceInspection = GetLatestInspection(sourceNode);

                if (sourceInspection is not null)
                {
                    CopyInspection(sourceInspection, targetInspection);
                }
            }

            if (_copyOptions.SelectedData.HasFlag(CopyDataType.Observations))
            {
                // The latest inspection is looked up here only if the inspection step did not
                // already find it, so both steps read the same source inspection.
                if (sourceInspection is null)
                {
                    sourceInspection = GetLatestInspection(sourceNode);
                }

                if (sourceInspection is not null)
                {
                    CopyObservations(sourceInspection, targetInspection);
                }
            }            

            if (_copyOptions.SelectedData.HasFlag(CopyDataType.NodePart))
            {
                CopyNodeParts(sourceNode, targetNode);
            }

            if (_copyOptions.SelectedData.HasFlag(CopyDataType.NodeEntry))
            {
                CopyNodeEntries(sourceNode, targetNode);
            }

            // The new node is added to the context only after its children are attached; an
            // existing node was read from the context, so it needs no adding.
            if (_copyOptions.CopyToNew)
            {
                _context.NODE.AddObject(targetNode);
            }
        }

        private void CopySection(SECTION sourceSection)
        {
            SECTION? targetSection;

            if (_copyOptions.CopyToNew)
            {
                // The new section's lateral flag follows the source section.
                targetSection = CreateNewSection(sourceSection.V_OBJ_IsLateral, true, _copyOptions.INS_Type);
            }
            else
            {
                targetSection = _context.SECTION.FirstOrDefault(section => section.OBJ_PK == _copyOptions.ExistingObjectId);
                if (targetSection is null)
                    return;
            }

            if (_copyOptions.SelectedData.HasFlag(CopyDataType.Object))
            {                
                // Besides the names in the node list, OBJ_GROUP and both end-node references are
                // named here; for a new section, those references were just set to the end nodes
                // made in CreateNewSection.
                targetSection.CopyFrom(sourceSection, "OBJ_", true, new string[]
                {
                    "OBJ_GROUP",
                    "OBJ_PK",
                    "OBJ_KEY",
                    "OBJ_ASSETNUMBER",
                    "OBJ_PROJECT_FK",
                    "OBJ_SORTORDER",
                    "OBJ_DELETED",
                    "OBJ_TIMESTAMP",
                    "OBJ_SECTION_REF",
                    "OBJ_SYSDATA",
                    "OBJ_SHAPE_WKT",
                    "OBJ_TRANSFORMMATRIX",
                    "OBJ_FromNode_REF",
                    "OBJ_ToNode_REF",
                });
            }

            if (_copyOptions.CopyToNew)
            {
                GenerateKey(targetSection);
            }

            // Follows the same rule as for nodes: the target is either the new section's first
            // SECINSP or a fresh TVI inspection on an existing section.
            SECINSP targetInspection = _copyOptions.CopyToNew
                ? targetSection.SECINSP.ElementAt(0)
                : WCProject.CurrentProject.ObjectCreator.NewInspection(targetSection, true, true, "TVI");

            EntityObject? sourceInspection = null;

            if (_copyOptions.SelectedData.HasFlag(CopyDataType.Inspection) && string.IsNullOrEmpty(_copyOptions.INS_Type))
            {
                sourceInspection = GetLatestInspection(sourceSection);

                if (sourceInspection is not null)
                {
                    CopyInspection(sourceInspection, targetInspection);
                }
            }

            if (_copyOptions.SelectedData.HasFlag(CopyDataType.Observations))
            {
                if (sourceInspection is null)
                {
                    sourceInspection = GetLatestInspection(sourceSection);
                }

                if (sourceInspection is not null)
                {
                    CopyObservations(sourceInspection, targetInspection);
                }
            }

            // Sections get no node part or node entry copy; as with nodes, a new section is added
            // to the context last.
            if (_copyOptions.CopyToNew)
            {
                _context.SECTION.AddObject(targetSection);
            }
        }

        /// <summary>
        /// Builds a section that is not yet in the context, plus two end nodes: a NOD start node
        /// and a CON end node. Each end node is keyed by GenerateKey and added to the context with
        /// its own history record, whose memo marks it as made by copy data.
        /// </summary>
        private SECTION CreateNewSection(bool isLateral, bool performValueTransfers = true, string insType = "TVI")
        {
            SECTION newSection = WCProject.CurrentProject.ObjectCreator.NewSection(isLateral, performValueTransfers, insType);
            // The history title depends on the lateral flag, giving for example "Lateral created"
            // for a lateral.
            SECHIST secHist = WCProject.CurrentProject.ObjectCreator.NewHistory<SECHIST>((isLateral ? "Lateral" : "Section") + " created", "MEM", string.Empty);
            secHist.H_Section_FK = newSection.OBJ_PK;
            secHist.H_Memo = "using copy data";
            _context.SECHIST.AddObject(secHist);

            // End nodes always use value transfer and the TVI inspection type, whatever arguments
            // the section was created with.
            NODE fromNode = WCProject.CurrentProject.ObjectCreator.NewNode("NOD", true, true, "TVI");
            GenerateKey(fromNode);
            newSection.OBJ_FromNode_REF = fromNode.OBJ_PK;
            NODHIST nodHist_from = WCProject.CurrentProject.ObjectCreator.NewHistory<NODHIST>("Node created", "MEM", string.Empty);
            nodHist_from.H_Node_FK = fromNode.OBJ_PK;
            nodHist_from.H_Memo = "using copy data";
            _context.NODE.AddObject(fromNode);
            _context.NODHIST.AddObject(nodHist_from);

            NODE toNode = WCProject.CurrentProject.ObjectCreator.NewNode("CON", true, true, "TVI");
            GenerateKey(toNode);
            newSection.OBJ_ToNode_REF = toNode.OBJ_PK;
            NODHIST nodHist_to = WCProject.CurrentProject.ObjectCreator.NewHistory<NODHIST>("Node created", "MEM", string.Empty);
            nodHist_to.H_Node_FK = toNode.OBJ_PK;
            nodHist_to.H_Memo = "using copy data";
            _context.NODE.AddObject(toNode);
            _context.NODHIST.AddObject(nodHist_to);

            return newSection;
        }

        /// <summary>
        /// Creates a NOD node that is not yet in the context and adds only its history record;
        /// CopyNode adds the node itself at the end.
        /// </summary>
        private NODE CreateNewNode(bool performValueTransfer = true, string insType = "TVI")
        {
            NODE newNode = WCProject.CurrentProject.ObjectCreator.NewNode("NOD", performValueTransfer, true, insType);
            NODHIST nodHist_from = WCProject.CurrentProject.ObjectCreator.NewHistory<NODHIST>("Node created", "MEM", string.Empty);
            nodHist_from.H_Node_FK = newNode.OBJ_PK;
            nodHist_from.H_Memo = "using copy data";
            _context.NODHIST.AddObject(nodHist_from);

            return newNode;
        }

        private void GenerateKey(EntityObject targetObject)
        {
            // The asset number is first set from the current key, so the auto-naming below fills
            // it only when that key was empty.
            targetObject.SetValue(@"OBJ_AssetNumber", targetObject.GetValue(@"OBJ_Key"));
            AutoNamingService autoNamer = new AutoNamingService();
            ObjectAutoNamingResult? namingResult = null;

            // Only nodes and sections are passed to the naming service; other entity types get no
            // naming result.
            if (targetObject is NODE node)
            {
                namingResult = autoNamer.GetName(node);
            }
            else if (targetObject is SECTION section)
            {
                namingResult = autoNamer.GetName(section);
            }

            if (string.IsNullOrEmpty(targetObject.GetValue(@"OBJ_AssetNumber")?.ToString()) && namingResult.NewAssetNumber != null)
            {
                targetObject.SetValue(@"OBJ_AssetNumber", namingResult.NewAssetNumber);
            }

            // A generated key replaces the current one only when it is non-empty, and the asset
            // number keeps the key value from before renaming.
            if (!string.IsNullOrEmpty(namingResult?.NewKey))
            {
                targetObject.SetValue(@"OBJ_Key", namingResult.NewKey);
            }
        }

        /// <summary>
        /// Copies inspection columns in two passes. The first copies all INS_ columns not in
        /// _excludedInsp, with CopyFrom's flag set to false. The second copies INS_Control and
        /// INS_Type alone, with the flag set to true.
        /// </summary>
        private void CopyInspection(EntityObject sourceInspection, EntityObject targetInspection)
        {
            string[] propertiesToAlwaysUpdate = { "INS_Control", "INS_Type" };

            PropertyInfo[] allProps = targetInspection.GetType().GetProperties();
            IEnumerable<PropertyInfo> insProps = allProps.Where(p => p.Name.StartsWith("INS_") && !_excludedInsp.Any(e => e.Equals(p.Name, StringComparison.InvariantCultureIgnoreCase)));
            targetInspection.CopyFrom(sourceInspection, false, insProps);
            targetInspection.CopyFrom(sourceInspection, true, allProps.Where(p => propertiesToAlwaysUpdate.Contains(p.Name)));
            // Start date and time are stamped with the current time rather than taken from the
            // source.
            targetInspection.SetValue("INS_StartDate", DateTime.Now);
            targetInspection.SetValue("INS_StartTime", DateTime.Now);
        }

        /// <summary>
        /// Returns the source's non-deleted inspection with the latest start date, breaking ties by
        /// the higher sort order: on the same date, sort orders 1 and 3 give the one with 3.
        /// Returns null when there is none, or when the object is neither a node nor a section.
        /// </summary>
        private EntityObject? GetLatestInspection(EntityObject sourceMainObject)
        {
            switch (sourceMainObject)
            {
                case NODE node:
                    return _context.NODINSP
                        .Where(insp => insp.INS_Node_FK == node.OBJ_PK && insp.INS_Deleted == null)
                        .OrderByDescending(insp => insp.INS_StartDate)
                        .ThenByDescending(insp => insp.INS_SortOrder)
                        .FirstOrDefault();

                case SECTION section:
                    return _context.SECINSP
                        .Where(insp => insp.INS_Section_FK == section.OBJ_PK && insp.INS_Deleted == null)
                        .OrderByDescending(insp => insp.INS_StartDate)
                        .ThenByDescending(insp => insp.INS_SortOrder)
                        .FirstOrDefault();
            }

            return null;
        }

        private void CopyObservations(EntityObject sourceInspection, EntityObject targetInspection)
        {
            // Source observations arrive non-deleted and in ascending sort order.
            IEnumerable<EntityObject> observations = GetSourceObservations(sourceInspection);
            int sortOrder = 0;

            foreach (EntityObject sourceObservation in observations)
            {
                // Each copy is created on the target inspection before its OBS_ columns are
                // copied; the listed names are the key, parent link, control, system data,
                // timestamp, deletion, and the entry and lateral references.
                EntityObject targetObservation = WCProject.CurrentProject.ObjectCreator.NewObservation(targetInspection, false);
                targetObservation.CopyFrom(sourceObservation, "OBS_", true, new string[]
                {
                    "OBS_PK",
                    "OBS_Inspection_FK",
                    "OBS_Control",
                    "OBS_SysData",
                    "OBS_SortOrder",
                    "OBS_TimeStamp",
                    "OBS_Deleted",
                    "OBS_Entry_REF",
                    "OBS_LateralSection_REF",
                });

                // Copied observations are renumbered 1, 2, 3… following the source's sort order,
                // rather than keeping the source's sort order values.
                targetObservation.SetValue("OBS_SortOrder", ++sortOrder);
            }
        }

        /// <summary>
        /// Returns a deferred query over the inspection's non-deleted observations ordered by sort
        /// order, or an empty list for other inspection types.
        /// </summary>
        private IEnumerable<EntityObject> GetSourceObservations(EntityObject sourceInspection)
        {
            switch (sourceInspection)
            {
                case NODINSP nodInsp:
                    return _context.NODOBS.Where(obs => obs.OBS_Inspection_FK == nodInsp.INS_PK && obs.OBS_Deleted == null).OrderBy(obs => obs.OBS_SortOrder);

                case SECINSP secInsp:
                    return _context.SECOBS.Where(obs => obs.OBS_Inspection_FK == secInsp.INS_PK && obs.OBS_Deleted == null).OrderBy(obs => obs.OBS_SortOrder);
            }

            return new List<EntityObject>(0);
        }

        private void CopyNodeParts(NODE source, NODE target)
        {
            // Numbering starts after the highest sort order on the target, deleted parts included.
            // With no parts, Max yields null and numbering starts from 0; a target with parts up
            // to 4 gets copies numbered 5, 6 and so on.
            int maxSortOrder = _context.NODPART.Where(part => part.NOP_Node_FK == target.OBJ_PK).Max(part => part.NOP_SortOrder) ?? 0;
            // Source parts are copied in their own sort order, skipping deleted ones.
            var nodeParts = _context.NODPART.Where(part => part.NOP_Node_FK == source.OBJ_PK && part.NOP_Deleted == null).OrderBy(part => part.NOP_SortOrder);

            foreach (NODPART nodePart in nodeParts)
            {
                // Each part is created on the target with the next sort order, then filled from
                // the source by the NOP_ prefix.
                NODPART targetPart = WCProject.CurrentProject.ObjectCreator.NewNodePart(target.OBJ_PK, null, ++maxSortOrder);
                targetPart.CopyFrom(nodePart, "NOP_", true, new string[]
                {
                    "NOP_NODE_FK",
                    "NOP_PK",
                    "NOP_DELETED",
                    "NOP_TIMESTAMP",
                    "NOP_SYSDATA",
                    "NOP_SHAPE_WKT",
                    "NOP_TRANSFORMMATRIX",
                    "NOP_SORTORDER",
                });

                _context.NODPART.AddObject(targetPart);
            }
        }

        private void CopyNodeEntries(NODE source, NODE target)
        {
            // Uses the same numbering as CopyNodeParts: it starts after the target's highest entry
            // sort order, deleted entries included, or from 0 when there are none.
            int maxSortOrder = _context.NODENTRY.Where(entry => entry.NOE_Node_FK == target.OBJ_PK).Max(entry => entry.NOE_SortOrder) ?? 0;
            // No ordering is applied, so the new sort orders follow the order in which the query
            // returns the entries.
            var nodeEntries = _context.NODENTRY.Where(entry => entry.NOE_Node_FK == source.OBJ_PK && entry.NOE_Deleted == null);

            foreach (NODENTRY nodeEntry in nodeEntries)
            {
                NODENTRY targetEntry = WCProject.CurrentProject.ObjectCreator.NewNodeEntry(target.OBJ_PK, null, ++maxSortOrder);
                targetEntry.CopyFrom(nodeEntry, "NOE_", true, new string[]
                {
                    "NOE_NODE_FK",
                    "NOE_PK",
                    "NOE_DELETED",
                    "NOE_TIMESTAMP",
                    "NOE_SYSDATA",
                    "NOE_SHAPE_WKT",
                    "NOE_Section_REF",
                    "NOE_SortOrder",
                });

                _context.NODENTRY.AddObject(targetEntry);
            }
        }
    }
}
