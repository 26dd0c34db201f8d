/*
 * Applies an MQ section message to the SECTION entity in the Entity Framework context through the
 * Create, Modify and Delete hooks the MQEFEntity base calls. Create resolves the from and to nodes
 * by reference or by key, creating them if needed. It then looks for an existing section by id.
 * Otherwise it fills the asset number and key from project autonaming and finds or adds the
 * section by that key. After the base copies properties, AfterCopingProperties may reapply an
 * inspection profile and save. The mSection field carries the result between these steps, and
 * needCommit reports whether a section was found or created.
 */
using TORLATIX.Core;
using static TORLATIX.Core.AutoNaming;
using TORLATIX.Core.Autonaming;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.MQMessaging;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using static TORLATIX.ValvaRia.Standards.Catalog;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using WCProject = TORLATIX.ValvaRia.WCProject;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities
{
    public class MQEFSection : MQEFEntity
    {

        /// <summary>
        /// Null until a hook finds or creates a section; needCommit and theObject read it.
        /// </summary>
        SECTION mSection = null;

        /// <summary>
        /// Unit assigned to sections newly created by GetOrCreateSectionByKey.
        /// </summary>
        private readonly string defaultUnit;
        private IMQHandler mqHandler;

        public MQEFSection(CMD_op operation, string _defaultSectionUnit, IMQHandler mqHandler) : base(operation)
        {
            defaultUnit = _defaultSectionUnit;
            this.mqHandler = mqHandler;
        }

        protected override bool needCommit()
        {
            return (mSection != null);
        }

        public override EntityObject theObject()
        {
            return mSection;
        }

        protected override void Create(WCUSEREntities context, bool checkInDb = true)
        {
            // The message model is held by the base class in mqentity.
            var mqSectionModel = mqentity as MQSection;
            NODE fromNode = null;
            // A null or empty reference with a node key gets or creates the node and writes its
            // key back to OBJ_FromNode_REF, so the later steps see a reference.
            if (!mqSectionModel.OBJ_FromNode_REF.HasValue || mqSectionModel.OBJ_FromNode_REF.Value == Guid.Empty)
            {//has not node from
                if (!string.IsNullOrWhiteSpace(mqSectionModel.nodeFromKey))
                {
                    fromNode = MQEFNode.GetOrCreateNodeByKey(context, mqSectionModel.nodeFromKey, Guid.Empty, mqHandler.DefaultNodeUnit, mqHandler);
                    mqSectionModel.OBJ_FromNode_REF = fromNode.OBJ_PK;
                }
            }

            NODE toNode = null;
            if (!mqSectionModel.OBJ_ToNode_REF.HasValue || mqSectionModel.OBJ_ToNode_REF.Value == Guid.Empty)
            {//has not node to
                if (!string.IsNullOrWhiteSpace(mqSectionModel.nodeToKey))
                {
                    toNode = MQEFNode.GetOrCreateNodeByKey(context, mqSectionModel.nodeToKey, Guid.Empty, mqHandler.DefaultNodeUnit, mqHandler);
                    mqSectionModel.OBJ_ToNode_REF = toNode.OBJ_PK;
                }
            }

            // Loading by id switches the operation to modify even if no row matches; in that case
            // mSection stays null and the key-based path below runs and sets the operation again.
            if (checkInDb && m_id != Guid.Empty)
            {
                mSection = querySection(context, m_id).FirstOrDefault();
                m_operation = CMD_op.modify;
            }

            if (mSection == null)
            {//nodes not created here are loaded from the database
                // Nodes not created above are loaded by reference, and their real keys overwrite
                // the model's keys for autonaming; if no node is found the key becomes null.
                if (toNode == null && mqSectionModel.OBJ_ToNode_REF.HasValue)
                {
                    toNode = queryNode(context, mqSectionModel.OBJ_ToNode_REF.Value).FirstOrDefault();
                }

                mqSectionModel.nodeToKey = toNode?.OBJ_Key;

                if (fromNode == null && mqSectionModel.OBJ_FromNode_REF.HasValue)
                {
                    fromNode = queryNode(context, mqSectionModel.OBJ_FromNode_REF.Value).FirstOrDefault();
                }

                mqSectionModel.nodeFromKey = fromNode?.OBJ_Key;


                // The asset number is derived only when blank, and a null result leaves it
                // unchanged.
                if (string.IsNullOrWhiteSpace(mqSectionModel.OBJ_AssetNumber))
                {
                    string assetnr = ProjectInstance.GetDefaultSectionAssetNumber(PrepareDataForDefaultKey(mqSectionModel, fromNode, toNode, context), mqSectionModel.OBJ_Type == ObjectTypes.LATERAL);
                    if (assetnr != null)
                    {
                        mqSectionModel.OBJ_AssetNumber = assetnr;
                    }
                }

                //Erzeugung eines eindeutigen Section OBJ_Key
                if (string.IsNullOrEmpty(mqSectionModel.OBJ_Key))
                {
                    // Uses the project's autonaming format unless it is None or PlrSuffixAuto, in
                    // which case the default instance's fallback format is used.
                    var format = (ProjectInstance.GetAutonamingFormat() != AutoNameFormat.None && ProjectInstance.GetAutonamingFormat() != AutoNameFormat.PlrSuffixAuto)
                    ? ProjectInstance.GetAutonamingFormat()
                    : DefaultInstance.GetDefaultIfEmptyAutonamingFormat();

                    string key = ProjectInstance.GetDefaultSectionKey(PrepareDataForDefaultKey(mqSectionModel, fromNode, toNode, context), mqSectionModel.OBJ_Type == ObjectTypes.LATERAL, format: format);
                    if (!string.IsNullOrEmpty(key))
                    {
                        mqSectionModel.OBJ_Key = key;
                    }
                }

                // If the key is still blank, no section is produced, mSection stays null and
                // needCommit returns false.
                if (!string.IsNullOrWhiteSpace(mqSectionModel.OBJ_Key))
                {//we have a valid key so we can store it in database
                    mSection = GetOrCreateSectionByKey(context, mqSectionModel);
                    // Added means GetOrCreateSectionByKey has just created the section, so the
                    // operation is create; a match found in the database gives modify.
                    m_operation = mSection.EntityState == System.Data.Entity.EntityState.Added ? CMD_op.create : CMD_op.modify;
                }

                //remove nodes eventually cached in context
                CleanupTemporaryNodes(context, fromNode, toNode);
                return; // because we have to create it (exiting section in database is found by id first)
            }
            else
            {
                // Section already exists with valid ID, but we might need to update shapes for new temporary nodes
                SetShapesForNewNodes(mqSectionModel.OBJ_Shape_WKT, fromNode, toNode);
            }
        }

        /// <summary>
        /// Sets WKT shapes on nodes that were just created (temporary nodes not in database)
        /// </summary>
        private void SetShapesForNewNodes(string sectionShape, NODE nodeFrom, NODE nodeTo)
        {
            // A blank shape leaves the nodes untouched.
            if (string.IsNullOrWhiteSpace(sectionShape))
                return;

            var wkt = WKT.Parse(sectionShape);
            // Only a line string with at least one vertex is used; other geometry types are
            // ignored.
            if (!(wkt is WKTLineString lineString) || lineString.pointList.Count == 0)
                return;

            // The shape's confidence becomes the M value of each node point.
            var confidence = wkt.confidence;

            // Set shape for FromNode (first point of LineString) if new and has no shape
            if (nodeFrom != null && string.IsNullOrWhiteSpace(nodeFrom.OBJ_Shape_WKT))
            {
                var firstPoint = lineString.pointList[0];
                // A line with vertices (1,2,3) through (7,8,9) gives the from node the point at X
                // 1, Y 2, Z 3, and the to node gets (7,8,9); a single-vertex line gives both nodes
                // the same point.
                var nodePoint = new WKTPoint(WKTCoordType.XYZM, new WKTCoord(firstPoint.X, firstPoint.Y, firstPoint.Z, (double)confidence));
                nodeFrom.OBJ_Shape_WKT = nodePoint.ToString();
            }

            // Set shape for ToNode (last point of LineString) if new and has no shape
            if (nodeTo != null && string.IsNullOrWhiteSpace(nodeTo.OBJ_Shape_WKT))
            {
                var lastPoint = lineString.pointList[lineString.pointList.Count - 1];
                var nodePoint = new WKTPoint(WKTCoordType.XYZM, new WKTCoord(lastPoint.X, lastPoint.Y, lastPoint.Z, (double)confidence));
                nodeTo.OBJ_Shape_WKT = nodePoint.ToString();
            }
        }

        /// <summary>
        /// Detaches only nodes in the Added state, so nodes created for key lookup are not saved
        /// with this context; loaded nodes stay attached, and the keys and references already
        /// written into the model remain.
        /// </summary>
        private void CleanupTemporaryNodes(WCUSEREntities context, NODE nodeFrom, NODE nodeTo)
        {
            if (nodeFrom != null && nodeFrom.EntityState == System.Data.Entity.EntityState.Added)
            {
                context.NODE.Detach(nodeFrom);
            }

            if (nodeTo != null && nodeTo.EntityState == System.Data.Entity.EntityState.Added)
            {
                context.NODE.Detach(nodeTo);
            }
        }

        /// <summary>
        /// The query results are filtered again in memory with ordinal ==, so only exact key
        /// matches count; more than one match throws, so at most one section is returned, deleted
        /// or not.
        /// </summary>
        public SECTION GetOrCreateSectionByKey(WCUSEREntities context, MQSection mqSectionModel)
        {
            string sectionKey = mqSectionModel.OBJ_Key;

            var matchingSec = QuerySectionByKey(context, sectionKey).ToList().Where(x => x.OBJ_Key == sectionKey).ToList();
            if (matchingSec.Count > 1)
            {
                throw new DuplicatedKeyNameException(sectionKey);
            }

            var foundSection = matchingSec.Find(x => x.OBJ_Deleted == null) //try not deleted entry
                               ?? matchingSec.FirstOrDefault(); //try anything

            if (foundSection != null)
            {
                return foundSection;
            }

            //find no matches so create new
            foundSection = WCProject.CurrentProject.ObjectCreator.NewSection(isLateral: mqSectionModel.OBJ_Type == "LAT");
            // An existing model key is reused as the primary key, and any child inspections
            // already on the new section are repointed to it.
            if (mqSectionModel.OBJ_PK != Guid.Empty)
            {
                foundSection.OBJ_PK = mqSectionModel.OBJ_PK;
                foundSection.SECINSP.ForEach(x => x.INS_Section_FK = foundSection.OBJ_PK);
            }

            foundSection.OBJ_Key = mqSectionModel.OBJ_Key;
            foundSection.OBJ_Unit = defaultUnit;
            foundSection.OBJ_SortOrder = WCProject.CurrentProject.GetNextSectionSortOrder();

            // Adding puts the section into the Added state, which Create uses to choose the create
            // operation.
            context.SECTION.AddObject(foundSection);
            return foundSection;
        }

        /// <summary>
        /// In PlrSuffixAuto mode, first replaces the model's PLR suffix with the one derived from
        /// the from-node key when that lookup returns non-null. The dictionary is keyed by property
        /// paths, for example "OBJ_FromNode_REF" for the from-node key and
        /// "OBJ_FromNode_REF.OBJ_AssetNumber" for that node's asset number, and its values may be
        /// null.
        /// </summary>
        private Dictionary<string, string> PrepareDataForDefaultKey(MQSection section, NODE fromNode, NODE toNode, WCUSEREntities context)
        {
            if (ProjectInstance.GetAutonamingFormat() == AutoNameFormat.PlrSuffixAuto)
            {
                section.OBJ_PLRSuffix = section.nodeFromKey.DefaultPlrSuffix(context) ?? section.OBJ_PLRSuffix;
            }

            var prepare = new Dictionary<string, string>
            {
                { nameof(section.OBJ_FromNode_REF), section.nodeFromKey },
                { nameof(section.OBJ_ToNode_REF), section.nodeToKey },
                { $"{nameof(section.OBJ_FromNode_REF)}.{nameof(section.OBJ_AssetNumber)}", fromNode?.OBJ_AssetNumber },
                { $"{nameof(section.OBJ_ToNode_REF)}.{nameof(section.OBJ_AssetNumber)}", toNode?.OBJ_AssetNumber },
                { nameof(section.OBJ_GroupNo), section.OBJ_GroupNo },
                { nameof(section.OBJ_PLRSuffix), section.OBJ_PLRSuffix },
                { nameof(section.OBJ_Group), section.OBJ_Group },
                { nameof(section.OBJ_AssetNumber), section.OBJ_AssetNumber },
            };

            // Start and end node references are added only when the project's naming uses them for
            // this object type.
            if (ProjectInstance.HasStartEndNodeReference(section.OBJ_Type == ObjectTypes.LATERAL))
            {
                prepare.AddStartEndNodeReferencesFromMqSection(section, fromNode?.OBJ_Key, toNode?.OBJ_Key);
            }

            return prepare;
        }

        /// <summary>
        /// Returns false when no section has this id, and mSection then stays null.
        /// </summary>
        protected override bool Modify(WCUSEREntities context)
        {
            mSection = querySection(context, m_id).FirstOrDefault();
            return mSection != null;
        }

        /// <summary>
        /// Only loads the section; the base class acts on the loaded object.
        /// </summary>
        protected override void Delete(WCUSEREntities context)
        {
            mSection = querySection(context, m_id).FirstOrDefault();
        }

        /// <summary>
        /// Runs only when the message asks for a profile update.
        /// </summary>
        protected override void AfterCopingProperties(WCUSEREntities context)
        {
            if ((mqentity as MQSection)?.IsUpdateProfileRequired() == true)
            {
                if (m_operation == CMD_op.create || m_operation == CMD_op.delete || m_operation == CMD_op.modify)
                {
                    // The template comes from the first non-deleted inspection that has one,
                    // otherwise from the project's current lateral or section template.
                    Guid tempId = mSection.SECINSP
                    .Where(item => item.INS_Template_REF != null && item.INS_Deleted == null)
                    .Select(item => (Guid)item.INS_Template_REF)
                    .FirstOrDefault();

                    if (tempId == Guid.Empty)
                    {
                        tempId = ((MQSection)mqentity).OBJ_Type == "LAT"
                        ? WCProject.CurrentProject.CurrentTemplateLateral.Id()
                        : WCProject.CurrentProject.CurrentTemplateSection.Id();
                    }

                    userDb.SetProfile(new[] { mSection }, tempId, WCProject.CurrentProject.SystemDatabase);
                    // Saving with false does not accept the changes, so the context keeps its
                    // entity states after the save.
                    userDb.Entity.SaveChanges(false);
                }
            }
        }

        /// <summary>
        /// Supplies an empty MQSection as the message type for this handler.
        /// </summary>
        protected override MQEntity getMQEntity()
        {
            return new MQSection();
        }
    }
}
