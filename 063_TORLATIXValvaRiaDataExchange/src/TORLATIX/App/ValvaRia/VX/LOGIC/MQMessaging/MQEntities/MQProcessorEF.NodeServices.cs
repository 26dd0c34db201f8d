/*
 * Maps message-queue commands onto Entity Framework entities for geo areas, job positions, nodes
 * and their child records, node measurements and the project. Each class overrides hooks of
 * MQEFEntity: Modify or Create finds or builds the EF object in a WCUSEREntities context and keeps
 * it in a private field, theObject returns that field, needCommit reports whether it is set, and
 * getMQEntity supplies an empty message entity of the matching type. Nodes take the longest path:
 * Create may look up by id, derive a default key, then find or create a node by key. For a node
 * that already existed, a snapshot taken in Create or Modify is later handed to
 * ProtectedNodeMqUpdatePolicy in AfterCopingProperties. Measurements share a generic base whose
 * subclasses supply the lookup, the parent check and the insertion.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities{
    using TORLATIX.ValvaRia.Data;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.DataExchange;
    using TORLATIX.ValvaRia.DataExchange.MQMessaging;
    using TORLATIX.ValvaRia.LOGIC;
    using TORLATIX.ValvaRia.MQData;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Linq;
    using System.Windows.Forms;
    using MQ = TORLATIX.ValvaRia.MQ;
    using MQData = TORLATIX.ValvaRia.MQData;
    using WCProject = TORLATIX.ValvaRia.WCProject;

    partial class MQEFGeoarea : MQEFEntity {
        private GEOAREA geoarea;

        public MQEFGeoarea(MQ.CMD_op operation) : base(operation) { }

        /// <summary>
        /// True only when Modify found a geoarea for m_id; a missing row leaves the field null and
        /// nothing is committed.
        /// </summary>
        protected override bool needCommit() {
            return null != this.geoarea;
        }

        public override EntityObject theObject() {
            return geoarea;
        }

        protected override bool Modify(WCUSEREntities context) {
            // Takes the first row from the shared query helper, or null when none matches m_id.
            this.geoarea = queryGeoarea(context, m_id).FirstOrDefault();
            return null != geoarea;
        }
        protected override MQData.MQEntity getMQEntity() {
            return new TORLATIX.ValvaRia.MQ.MQData.MQGeoarea();
        }
    }
    partial class MQEFJobPosition : MQEFEntity {
        private JOBPOS jobpos;
        private string defaultUnit;

        public MQEFJobPosition(MQ.CMD_op operation) : base(operation) { }

        protected override bool needCommit() {
            return null != this.jobpos;
        }

        public override EntityObject theObject() {
            return jobpos;
        }

        protected override bool Modify(WCUSEREntities context) {
            // Matches POS_PK on the context set directly rather than through a query helper; null
            // when no job position has that key.
            this.jobpos = context.JOBPOS.FirstOrDefault(x => x.POS_PK == this.m_id);
            return null != jobpos;
        }
        protected override MQData.MQEntity getMQEntity() {
            return new TORLATIX.ValvaRia.MQ.MQData.MQJobPosition();
        }
    }
    partial class MQEFMeasurement<Tef, Tmq> : MQEFEntity where Tef : EntityObject, new()
                                                            where Tmq : MQData.MQEntity, MQData.IMQMeasurement, new() {
        /// <summary>
        /// Set by Modify, either to an existing row from queryObject or to a new row from AddNew in
        /// a subclass; null means nothing to commit.
        /// </summary>
        protected Tef efEntity;

        public MQEFMeasurement(MQ.CMD_op operation) : base(operation) { }

        protected override bool needCommit() {
            return null != this.efEntity;
        }

        public override EntityObject theObject() {
            return efEntity;
        }

        /// <summary>
        /// The base version finds nothing, so without an override Modify never matches an existing
        /// row.
        /// </summary>
        virtual protected Tef queryObject(WCUSEREntities context, Tmq mqmes) {
            return null;
        }

        /// <summary>
        /// The base version accepts any parent id, so AddNew is always reached when queryObject
        /// returns null.
        /// </summary>
        virtual protected bool FindRelatedObject(WCUSEREntities context, Guid guid) {
            return true;
        }

        /// <summary>
        /// Returns true only for an existing row. If none is found and the parent named by ref_id
        /// is missing, it returns false with efEntity still null. If the parent exists, AddNew runs
        /// with a fresh Guid and the method still returns false, but efEntity as set by the
        /// subclass makes needCommit true.
        /// </summary>
        protected override bool Modify(WCUSEREntities context) {
            var mqmesurement = this.mqentity as Tmq;
            this.efEntity = queryObject(context, mqmesurement);

            if (null != this.efEntity) {
                return true;
            }

            if (!FindRelatedObject(context, mqmesurement.ref_id)) {
                return false;
            }

            AddNew(context, Guid.NewGuid());
            return false;
        }

        /// <summary>
        /// Does nothing here, so efEntity stays null unless a subclass adds a row.
        /// </summary>
        virtual protected void AddNew(WCUSEREntities context,Guid pk) { }

        protected override MQData.MQEntity getMQEntity() {
            return new Tmq();
        }
    }

    partial class MQEFNode : MQEFEntity {
        private NODE node;
        private string defaultUnit;
        private IMQHandler mqHandler;
        /// <summary>
        /// Taken only for a node that is not in Added state; stays null for new nodes, which makes
        /// AfterCopingProperties return early.
        /// </summary>
        private TORLATIX.ValvaRia.LOGIC.CommonFeatures.ProtectedNodeAudit.Snapshot protectedSnapshot;

        /// <summary>
        /// The unit becomes OBJ_Unit of any node created by key; the handler is passed on to
        /// GetOrCreateNodeByKey.
        /// </summary>
        public MQEFNode(MQ.CMD_op operation, string defaultNodeUnit, IMQHandler handler) : base(operation) {
            this.defaultUnit = defaultNodeUnit;
            this.mqHandler = handler;
        }

        protected override bool needCommit() {
            return null != this.node;
        }

        public override EntityObject theObject() {
            return node;
        }

        protected override void Create(WCUSEREntities context, bool checkInDb = true) {
            var mqnode = this.mqentity as MQData.MQNode;

            // A non-empty message id triggers a lookup by m_id, and the operation switches to
            // modify even when no node is found.
            if (checkInDb && mqnode.m_id != Guid.Empty) {
                this.node = queryNode(context, m_id).FirstOrDefault();
                this.m_operation = MQ.CMD_op.modify;
            }

            // With no node and no key, the project's auto-naming builds a default key from group,
            // asset number and group number; a null result leaves the key empty, so the next step
            // is skipped and node stays null.
            if (this.node == null && string.IsNullOrWhiteSpace(mqnode.OBJ_Key)) {
                var key = Core.AutoNaming.ProjectInstance.GetDefaultNodeKey(PrepareDataForDefaultKey(mqnode));
                if (key != null)
                    mqnode.OBJ_Key = key;
            }

            // A key that matches an existing node yields a row not in Added state, so the
            // operation becomes modify; a node made here was added to the context, so the
            // operation becomes create.
            if (node == null && !string.IsNullOrWhiteSpace(mqnode.OBJ_Key)) {
                node = GetOrCreateNodeByKey(context, mqnode.OBJ_Key, mqnode.OBJ_PK, defaultUnit, mqHandler, mqnode.OBJ_Type);
                this.m_operation = node.EntityState != EntityState.Added ? MQ.CMD_op.modify : MQ.CMD_op.create;
            }

            CaptureProtectedSnapshotIfExisting();
        }

        /// <summary>
        /// Returns the single node with this key, or creates one in the current project, attaches
        /// it to the context and returns it. A non-empty newNodeId becomes the new node's primary
        /// key; otherwise the new node keeps whatever key ObjectCreator gives it.
        /// </summary>
        public static NODE GetOrCreateNodeByKey(TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, string nodeKey, Guid newNodeId, string defaultUnit, IMQHandler mqHandler, string nodeType = "NOD") {
            // Rechecks the query results in memory with C# string equality, so only exact,
            // case-sensitive key matches count.
            List<NODE> query_nodes = QueryNodeByKey(context, nodeKey).ToList().Where(x => x.OBJ_Key == nodeKey).ToList();

            // Two or more exact matches mean the key is ambiguous, so no node is picked.
            if (query_nodes.Count > 1)
                throw new DuplicatedKeyNameException(nodeKey);

            NODE node = query_nodes.FirstOrDefault();

            if (node != null)
                return node;

            // The new node's type comes from nodeType, which defaults to "NOD".
            node = WCProject.CurrentProject.ObjectCreator.NewNode(nodeType, false, false, "TVI");
            if (newNodeId != Guid.Empty)
                node.OBJ_PK = newNodeId;
            node.OBJ_Key = nodeKey;
            node.OBJ_Project_FK = WCProject.CurrentProject.ThisProject.PRJ_PK;
            node.OBJ_SortOrder = WCProject.CurrentProject.GetNextNodeSortOrder();
            node.OBJ_Unit = defaultUnit;

            // AddObject puts the node in Added state, which Create uses to tell a new node from an
            // existing one.
            context.NODE.AddObject(node);

            return node;
        }

        /// <summary>
        /// The keys are fixed field names; their values are passed as they are, null included.
        /// </summary>
        private Dictionary<string, string> PrepareDataForDefaultKey(MQNode node) {

            return new Dictionary<string, string>() {
                                                      {"OBJ_Group", node.OBJ_Group},
                                                      {"OBJ_AssetNumber", node.OBJ_AssetNumber},
                                                      {"OBJ_GroupNo", node.OBJ_GroupNo }
                                                   };
        }

        /// <summary>
        /// Unlike Create, no key lookup happens here; a node missing for m_id makes the method
        /// return false.
        /// </summary>
        protected override bool Modify(WCUSEREntities context) {
            this.node = queryNode(context, m_id).FirstOrDefault();
            CaptureProtectedSnapshotIfExisting();
            return null != this.node;
        }

        private void CaptureProtectedSnapshotIfExisting() {
            if (node != null && node.EntityState != EntityState.Added) {
                protectedSnapshot = ProtectedNodeMqUpdatePolicy.CaptureSnapshot(node);
            }
        }

        protected override void Delete(WCUSEREntities context) {
            // The node is loaded for deletion only when no section with null OBJ_Deleted uses it
            // as from- or to-node; otherwise node stays null and needCommit is false.
            if (!context.SECTION.Any(x => x.OBJ_Deleted == null && (x.OBJ_FromNode_REF == m_id || x.OBJ_ToNode_REF == m_id))) {
                this.node = queryNode(context, m_id).FirstOrDefault();
            }
        }

        protected override void AfterCopingProperties(TORLATIX.ValvaRia.Data.EF.WCUSEREntities context) {
            // No snapshot means the node is new or was never found, so there is nothing to hand to
            // the policy.
            if (protectedSnapshot == null || node == null) {
                return;
            }

            var mqNode = this.mqentity as MQData.MQNode;
            // The null-conditional passes a null change source when the message entity is not an
            // MQNode.
            ProtectedNodeMqUpdatePolicy.Apply(
                context,
                node,
                protectedSnapshot,
                mqNode?.ProtectedGeometryChangeSource);
        }

        protected override MQEntity getMQEntity() {
            return new MQData.MQNode();
        }
    }

    partial class MQEFNodeEntry : MQEFEntity {
        private NODENTRY nodentry;

        public MQEFNodeEntry(MQ.CMD_op operation) : base(operation) { }

        protected override bool needCommit() {
            return null != nodentry;
        }

        public override EntityObject theObject() {
            return nodentry;
        }

        protected override void Create(WCUSEREntities context, bool checkInDb = true) {
            var mqnodentry = this.mqentity as MQData.MQNodeEntry;

            // Without an existing parent node, nodentry stays null and nothing is committed.
            if (queryNode(context, mqnodentry.node_ref).FirstOrDefault() == null)
                return;

            // Defaults depend on the entry type: "INL" gets a bend clock of 6.0, any other type,
            // null included, gets 12.0; joint angle is 90 and drop 0.
            nodentry = new NODENTRY() {
                NOE_PK = Guid.NewGuid(),
                NOE_BendClkH = mqnodentry.NOE_Type == "INL" ? 6.0M : 12.0M,
                NOE_JointAngle = 90.0M,
                NOE_Drop = 0M
            };

            context.NODENTRY.AddObject(nodentry);
        }

        protected override bool Modify(WCUSEREntities context) {
            nodentry = queryNodeEntry(context, m_id).FirstOrDefault();
            return null != nodentry;
        }
        protected override MQData.MQEntity getMQEntity() {
            return new MQData.MQNodeEntry();
        }
    }
    partial class MQEFNodeInspection : MQEFEntity {
        private NODINSP secinsp;

        public MQEFNodeInspection(MQ.CMD_op operation) : base(operation) { }

        protected override bool needCommit() {
            return null != secinsp;
        }

        public override EntityObject theObject() {
            return secinsp;
        }

        protected override bool Modify(WCUSEREntities context) {
            secinsp = queryNodeInspection(context, m_id).FirstOrDefault();
            return null != secinsp;
        }
        protected override MQData.MQEntity getMQEntity() {
            return new MQData.MQNodeInspection();
        }
    }
    partial class MQEFNodeMeasurement : MQEFMeasurement<NODMES, MQData.MQNodeMeasurement> {
        public MQEFNodeMeasurement(MQ.CMD_op operation) : base(operation) { }

        protected override NODMES queryObject(WCUSEREntities context, MQData.MQNodeMeasurement mqmes) {
            // An existing measurement must match the parent id, measurement type and method
            // together.
            return queryNodMesTypeMethod(context, mqmes.ref_id, mqmes.typeMes, mqmes.method).FirstOrDefault();
        }

        /// <summary>
        /// Only an existing node counts as a valid parent, so a measurement for an unknown node is
        /// not added.
        /// </summary>
        protected override bool FindRelatedObject(WCUSEREntities context, Guid guid) {
            if (queryNode(context, guid).FirstOrDefault() == null)
                return false;
            return true;
        }

        protected override void AddNew(WCUSEREntities context,Guid pk) {
            // The key is the fresh Guid from Modify; AddObject marks the row as Added.
            this.efEntity = new NODMES() {
                MES_PK = pk
            };

            context.NODMES.AddObject(efEntity);
        }
    }
    partial class MQEFNodeObservation : MQEFEntity {
        private NODOBS nodobs;

        public MQEFNodeObservation(MQ.CMD_op operation) : base(operation) { }

        protected override bool needCommit() {
            return null != nodobs;
        }

        public override EntityObject theObject() {
            return nodobs;
        }

        protected override bool Modify(WCUSEREntities context) {
            this.nodobs = queryNodeObservation(context, m_id).FirstOrDefault();
            return null != nodobs;
        }
        protected override MQData.MQEntity getMQEntity() {
            return new MQData.MQNodeObservation();
        }
    }
    partial class MQEFNodePart : MQEFEntity {
        private NODPART nodepart;

        public MQEFNodePart(MQ.CMD_op operation) : base(operation) { }

        protected override bool needCommit() {
            return null != nodepart;
        }

        public override EntityObject theObject() {
            return nodepart;
        }
        protected override void Create(WCUSEREntities context, bool checkInDb = true) {
            var mqnode = this.mqentity as MQData.MQNodePart;

            // A part whose node_ref matches no node is skipped; nodepart stays null and nothing is
            // committed.
            if (queryNode(context, mqnode.node_ref).FirstOrDefault() == null)
                return;

            nodepart = new NODPART() {
                NOP_PK = Guid.NewGuid()
            };
            context.NODPART.AddObject(nodepart);
        }
        protected override bool Modify(WCUSEREntities context) {
            nodepart = queryNodePart(context, m_id).FirstOrDefault();
            return null != nodepart;
        }
        protected override MQData.MQEntity getMQEntity() {
            return new MQData.MQNodePart();
        }
    }
    partial class MQEFProject : MQEFEntity {
        private PROJECT project;

        public MQEFProject(MQ.CMD_op operation) : base(operation) { }

        protected override bool needCommit() {
            return null != this.project;
        }

        public override EntityObject theObject() {
            return project;
        }

        protected override bool Modify(WCUSEREntities context) {
            // Takes the first PROJECT row in the context without filtering by m_id.
            this.project = context.PROJECT.FirstOrDefault();
            return null != project;
        }
        protected override MQData.MQEntity getMQEntity() {
            return new MQData.MQProject();
        }
    }
}
