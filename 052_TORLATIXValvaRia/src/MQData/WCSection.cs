using System;
using System.Collections.Generic;
using System.Linq;

using System.Text.Json;
using TORLATIX.ValvaRia.MQ;

namespace TORLATIX.ValvaRia.MQData
{
    /**
    ID                          guid,
    name                        text,
    type                        text,
    detailRef                   guid,
    detailType                  text,
    fromNodeRef                 guid,
    fromNodePoint               int,
    fromNodeShape               text,
    fromNodeHeight              double,
    fromNodeSize1               double,
    fromNodeSize2               double,
    fromNodeDepthTo             double,
    toNodeRef                   guid,
    toNodePoint                 int,
    toNodeShape                 text,
    toNodeHeight                double,
    toNodeSize1                 double,
    toNodeSize2                 double,
    toNodeDepthTo               double,
    lastInspectionDate          datetime,
    planQuantity                double,
    flowDirection               int,

    sortOrder                   int,

    length                      double,
    shape                       text,
    size1                       double,
    size2                       double,
    material                    text,
    lining                      text
    */
    public class WCSection : MQSection
    {
        /// <summary>
        /// Every section without a known position takes the next point from this one shared
        /// generator, so positions depend on the order sections resolve in.
        /// </summary>
        public static DefaultPosition sDefaultPosition = new DefaultPosition(10, -10, 2, -2);

        public static WCValueList s_valuelist_objMaterial = new WCValueList();
        public static WCValueList s_valuelist_objShape = new WCValueList();

        public WCSection() : base()
        {
        }

        public List<WCSectionInspection> inspections = new List<WCSectionInspection>();

        public WCSection parentSection = null;

        /// <summary>
        /// Any type other than "LAT", including null, counts as a main section.
        /// </summary>
        public bool isTypeSEC
        {
            get
            {
                return this.type != "LAT";
            }
        }
        public bool isTypeLAT
        {
            get
            {
                return !this.isTypeSEC;
            }
        }
        public WCSectionObservation sectionObservationOfMe = null;
        public WCSectionInspection currentSectionInspection = null;

        public WCNode node_upstreamStart = null;
        public WCNode node_upstreamEnd = null;

        public WCPoint defaultStartPoint { get; set; }
        protected WCPoint prev_defaultStartPoint;

        public override void ParseFieldDone(string fieldName)
        {
            switch (fieldName)
            {
                case "OBJ_FlowDir":
                    // A missing flow direction defaults to 1; only the value 2 reverses which node
                    // is upstream in getNodeRef.
                    if ( this.flowDirection == XMLParseTagWithFields.sINT_NULL ) this.flowDirection = 1;
                    break;
            }
        }

        public override string ToString()
        {
            return string.Format("section[{0}] T={1}", this.name, this.type);
        }

        public override string ToYaml()
        {
            string r = base.ToYaml();

            r += this.YamlField("__node_upstreamStart", this.node_upstreamStart, "  ");
            r += this.YamlField("__node_upstreamEnd", this.node_upstreamEnd, "  ");
            r += this.YamlField("__parentSection", this.parentSection, "  ");
            r += this.YamlField("__sectionObservation", this.sectionObservationOfMe, "  ");
            r += this.YamlField("__currentSectionInspection", this.currentSectionInspection, "  ");
            foreach (WCSectionInspection si in this.inspections) r += this.YamlField("__sectionInspection", si, "    ");
            return r;
        }

        /// normal functions
        /*%
        % 	Holt die Stationen der Untersuchung
        */
        public List<WCSectionObservation> Observations()
        {
            WCSectionInspection currentInsp = this.currentSectionInspection;
            if ( currentInsp == null ) return new List<WCSectionObservation>();
            // Returns an empty list rather than null when no inspection is current. Sorting is by
            // the recorded OBS_Distance, not the upstream-converted distance.
            return currentInsp.observations.Values.OrderBy(obs => obs.OBS_Distance).ToList();
        }

        /// Resolve is called to line up all pointers to connected objects.
        /// Once de-serialized, the conventional object model does not have
        /// any pointers set - they contain the primary key to the connected
        /// objects that then can be found and connected.

        /// @note this can fail, if the entilie object model is not set up, hence the Boolean
        ///       return value.
        public override bool Resolve(Dictionary<Guid, WCEntity> entities)
        {
            // if this is a lateral we first need to find the parent sections and the observation that links to us
            if ( this.isTypeLAT && this.section_ref != Guid.Empty )
            {
                // find parent section
                if (entities.TryGetValue(this.section_ref, out WCEntity t_parentSection) && t_parentSection.m_resolved)
                {
                    this.parentSection = (WCSection)t_parentSection;
                }
                else
                {
                    return false;
                }

                // find the STR observation that links to this section (we assume that there is only one inspection with
                // this information and the inspection with the currentInspectionFlag is an initial guess.
                WCSectionObservation sectionObservationOfMe = this.parentSection.FindObsForLateral(this.m_id);
                // Without that observation the lateral stays unresolved and is retried on a later
                // pass.
                if (sectionObservationOfMe == null) return false;
                this.sectionObservationOfMe = sectionObservationOfMe;
            }

            // These lookups may fail and leave the nodes null; resolving still goes on, and a
            // missing node only affects the default position.
            this.TryGetNodeEntry(entities, out this.node_upstreamStart, out _, true );
            this.TryGetNodeEntry(entities, out this.node_upstreamEnd, out _, false);

            // Must run after the node lookups because needDefaultPosition reads node_upstreamStart
            // and node_upstreamEnd.
            this.DefaultPosition(entities);

            return base.Resolve(entities);
        }

        private void DefaultPosition(Dictionary<Guid, WCEntity> entities)
        {
            if (this.wkt.hasContent())
            {
                if (WKT.Parse(this.wkt) is WKTLineString wl)
                {
                    // Absolute geometry is passed to the translation callback with its first point
                    // and stops default placement entirely.
                    if (WKT.isAbsolute(wl.M_int))
                    {
                        WCPoint.UpdateTranslateCB.Invoke(wl.pointList[0].X,wl.pointList[0].Y);
                        return;
                    }
                }
            }
            if ( this.needDefaultPosition(entities) ) this.GetDefaultStartPoint(entities);
        }

        private bool needDefaultPosition(Dictionary<Guid, WCEntity> entities) {
            if (this.isTypeSEC) {
                // A main section needs a made-up position only when neither end node has a real
                // one.
                return !this.hasKnownPosition(this.node_upstreamStart) && !this.hasKnownPosition(this.node_upstreamEnd);
            } else {
                // A lateral with a parent section takes its position from that parent's
                // observation, so only a free lateral needs a default.
                return this.section_ref == Guid.Empty && !this.hasKnownPosition(this.node_upstreamStart);
            }
        }
        

        protected virtual void GetDefaultStartPoint(Dictionary<Guid, WCEntity> entities)
        {
            DefaultPosition nextPos = sDefaultPosition;
            // Reuses the start point already held by the map's entry for this id, so repeated
            // resolves do not use up new default positions.
            if (entities.TryGetValue(this.m_id, out WCEntity v_this))
            {
                if (v_this is WCSection s_this && s_this.defaultStartPoint != null)
                {
                    this.defaultStartPoint = s_this.defaultStartPoint;
                    return;
                }
            }
            this.defaultStartPoint = nextPos.next();
        }

        protected bool hasKnownPosition(WCNode node)
        {
            // A node that is itself placed at a default position does not count as known.
            return node != null && node.m_resolved && !node.hasDefaultPosition;
        }

        /// @desc Returns a WCNode object pointer to the object
        /// @note Is not fully thread-safe.
        ///        no way to fix it using simple single-threaded PGM as used here
        public bool TryGetNode<T>(Dictionary<Guid, T> entities, out WCNode wcnode, bool upstreamStart) where T : WCEntity
        {
            wcnode = null;
            Guid nodeRef = this.getNodeRef(upstreamStart);

            //non existent valid node_guid
            if (nodeRef == Guid.Empty) return false;

            
            //searches for target node
            if (!entities.TryGetValue(nodeRef, out T t_node)) return false;

            wcnode = t_node as WCNode;
            if ( wcnode == null ) return false;

            return wcnode.m_resolved;
        }

        public bool TryGetNodeEntry<T>(Dictionary<Guid, T> entities, out WCNode wcnode, out WCNodeEntry wcnodeEntry, bool upstreamStart) where T : WCEntity
        {
            wcnode = null;
            wcnodeEntry = null;
            this.TryGetNode(entities, out wcnode, upstreamStart);
            if ( wcnode == null ) return false;
            // The entry is looked up before the resolved check so that wcnodeEntry is filled in
            // even when false is returned.
            wcnode.nodeEntrys.TryGetValue(this.m_id, out wcnodeEntry);
            if (!wcnode.m_resolved) return false;

            return wcnodeEntry != null;
        }

        private Guid getNodeRef(bool upstreamStart)
        {
            // Flow direction 2 swaps the ends. With the default 1 the upstream start is the
            // to-node and the upstream end is the from-node; with 2 it is the reverse.
            var downDir = (flowDirection == (upstreamStart ? 2 : 1));
            return (downDir) ? fromNode_ref : toNode_ref;
        }


        /// <summary> FindObsForLateral		
        /// finds the observation connected to the section.
        /// this section must be a lateral [connection]
        /// </summary>
        private WCSectionObservation FindObsForLateral(Guid lateralPK)
        {
            if ( this.currentSectionInspection == null ) return null;
            if (this.currentSectionInspection.observations_Key_LateralRef.TryGetValue(lateralPK, out WCSectionObservation secObs))
            {
                return secObs;
            }
            return null;
        }


        /// <summary> Unresolve
        /// gets called when default section position data exists to revert
        /// to points configured to the section, attached nodes, etc
        /// </summary>
        public override void Unresolve(Action<WCEntity> todo)
        {
            if ( !this.m_resolved ) return;
            base.Unresolve(todo);

            // The default start point is kept so that RestoreDefaultData can put it back if the
            // section is restored instead of re-placed.
            this.prev_defaultStartPoint = this.defaultStartPoint;
            this.defaultStartPoint = null;
            if ( this.sectionObservationOfMe != null )
            {
                this.sectionObservationOfMe.Unresolve(todo);
            }
            this.sectionObservationOfMe = null;
            // Iterates over a copy because unresolving an inspection can change the inspections
            // list.
            foreach( WCSectionInspection si in this.inspections.ToList() ) si.Unresolve(todo);
            this.currentSectionInspection = null;
            this.parentSection = null;
            this.node_upstreamStart = null;
            this.node_upstreamEnd = null;

            this.RemoveFromUpdate();
        }

        public override void RestoreDefaultData()
        {
            this.defaultStartPoint = this.prev_defaultStartPoint;
        }


        public double GetWidth(ref bool errorTotal, bool reportError = true)
        {
            return this.GetSize(this.size2, ref errorTotal, reportError);
        }
        public double GetHeight(ref bool errorTotal)
        {
            return this.GetSize(this.size1, ref errorTotal, true);
        }
        public double size1M(ref bool errorTotal)
        {
            return this.GetSize(this.size1, ref errorTotal, true);
        }
        public double size1M()
        {
            return this.sizeM(this.size1);
        }
        public double size2M(ref bool errorTotal)
        {
            return this.GetSize(this.size2, ref errorTotal, true);
        }
        public double size2M()
        {
            return this.sizeM(this.size2);
        }

        private double sizeM(double size, bool reportError = true)
        {
            bool errorTotal = false;
            return this.GetSize(size, ref errorTotal, reportError);
        }

        private double GetSize(double size, ref bool errorTotal, bool reportError = true)
        {
            var retvalue = TemplateUnit.toTemplateUnit(size, this.unit);

            // A size below 0.01 after conversion is replaced by 0.5 and reported when reportError
            // is true. With reportError false the tiny value is returned as it is.
            if (retvalue < 0.01 & reportError)
            {
                retvalue = 0.5;
                errorTotal = true;
                WCEntity.sReportEntityError(this.m_id, EntityError.WidthHeightSize1Size2TooSmall);
            }
            return retvalue;
        }

        /// <summary>
        /// The inspection added last becomes current, so the resolve order decides which
        /// inspection's observations are used.
        /// </summary>
        public void AddInspection(WCSectionInspection inspection)
        {
            if (!inspections.Contains(inspection)) inspections.Add(inspection);
            this.currentSectionInspection = inspection;
        }

        public void BendObservationAddedRemoved()
        {
            if ( !this.m_resolved ) return;
            if (this.isWKTObservationBased())
            {
                this.WhatToUpdate_BendObservationAddedRemoved();
            }
        }

        protected virtual bool isWKTObservationBased()
        {
            WKT wkt = WKT.Parse(this.wkt);
            // Missing or unparseable geometry is treated as observation based, so bend changes
            // still cause an update.
            return wkt == null || WKT.getConfidence(wkt.M_int) == WKTConfidence.Observations;
        }
        protected virtual void WhatToUpdate_BendObservationAddedRemoved()
        {
        }

        public bool isAttachedToNode(Guid nodeGuid)
        {
            if (nodeGuid == Guid.Empty) return false;

            return ( this.node_upstreamStart != null && (nodeGuid == this.node_upstreamStart.m_id)) ||
                    ( this.node_upstreamEnd != null && (nodeGuid == this.node_upstreamEnd.m_id));
        }
    }

}
