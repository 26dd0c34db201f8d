/*
 * Represents one coded observation on a section, linked to its inspection and, when its code flags
 * mark a lateral connection, to the lateral section. It keeps the recorded values alongside
 * upstream-side copies. WCSectionInspection fills those copies through CopyToUpStreamVariables and
 * through the clockPos and distance properties, which read and write only the upstream fields.
 * Resolving or unresolving an observation adds it to or removes it from its inspection and passes
 * bend changes on to the section and the lateral.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using System;
using TORLATIX.ValvaRia.MQ;

namespace TORLATIX.ValvaRia.MQData
{
    /*
     * 
     *  observation             text       observation.observationCode
    *   observationText         text
    * */
    public class WCSectionObservation : MQSectionObservation, IComparable<WCSectionObservation>
    {
        public double jointAngle_Upstream = 0.0;
        /// <summary>
        /// Set by CopyToUpStreamVariables and cleared on Unresolve; while it is true, the
        /// inspection skips converting this observation again.
        /// </summary>
        public bool validUpStreamValues = false;

        protected int clockPos1_Upstream = 0;
        protected int clockPos2_Upstream = 0;

        protected double distance_Upstream = 0;

        public WCSectionInspection inspection;
        public WCSection lateral;

        /// <summary>
        /// Reads and writes the upstream copy rather than the recorded clock position, so mirroring
        /// applied through this property leaves clockPos1_Inspection untouched.
        /// </summary>
        public int clockPos1
        {
            get
            {
                return this.clockPos1_Upstream;
            }
            set
            {
                this.clockPos1_Upstream = value;
            }
        }

        public int clockPos2
        {
            get
            {
                return this.clockPos2_Upstream;
            }
            set
            {
                this.clockPos2_Upstream = value;
            }
        }

        public double distance
        {
            get
            {
                return this.distance_Upstream;
            }
            set
            {
                this.distance_Upstream = value;
            }
        }

        public override string ToString()
        {
            // Shows the recorded distance with three decimals, not the upstream distance exposed
            // by distance.
            return string.Format(CultureInfo.InvariantCulture, "secobs[{0}/{2:F3}] {1}", this.observationCode, this.observationText, this.distance_Inspection);
        }

        public override string ToYaml()
        {
            string r = base.ToYaml() + this.YamlField("__inspection", this.inspection, "  ");
            r += this.YamlField("__lateral", this.lateral, "  ");
            return r;
        }


        public bool isLateral()
        {
            return (this.codeTypeFlags & 8216L) != 0;
        }
        public bool isBend()
        {
            // A bend needs its flag bit and both bendClockH and jointAngle set; a flagged
            // observation missing either value is handled as a non-bend.
            return (this.codeTypeFlags & 1024L) != 0 && this.bendClockH != XMLParseTagWithFields.sDOUBLE_NULL && this.jointAngle != XMLParseTagWithFields.sDOUBLE_NULL;
        }

        /*
             In upstream inspections the first step is to calculate the distances 
             for the upstream side of the section and set the clock position
             */
        public override bool Resolve(Dictionary<Guid, WCEntity> entities)
        {
            // if this is a lateral we need to get the section out of the way to the lateral
            if (this.isLateral() && this.lateralSection_ref != Guid.Empty)
            {
                // The lateral only has to exist here, while the inspection below must already be
                // resolved.
                if (entities.TryGetValue(this.lateralSection_ref, out WCEntity t_lateral))
                {
                    this.lateral = (WCSection)t_lateral;
                }
                else
                {
                    return false;
                }

            }

            if (entities.TryGetValue(this.inspection_ref, out WCEntity t_inspection) && t_inspection.m_resolved)
            {
                this.inspection = (WCSectionInspection)t_inspection;
            }
            else
            {
                return false;
            }

            // Registering with the inspection also computes the upstream values, which only
            // happens once the inspection has its section.
            this.inspection.AddObservation(this);

            return base.Resolve(entities);
        }

        public override void WhatToUpdate()
        {
            WhatToUpdateNoBend();
            // Bend changes are forwarded through the inspection to the section, which acts only
            // while it is resolved and its WKT is observation based.
            if (this.isBend()) this.inspection.BendObservationAddedRemoved();
        }

        public virtual void WhatToUpdateNoBend()
        {
            if (this.lateral != null && this.lateral.m_resolved)
            {
                this.lateral.BendObservationAddedRemoved();
            }
            base.WhatToUpdate();
        }

        public override void Unresolve(Action<WCEntity> todo)
        {
            // Cleared before the resolved check, so even an unresolved observation is converted
            // afresh the next time it is added to an inspection.
            this.validUpStreamValues = false;
            if (!this.m_resolved) return;
            base.Unresolve(todo);
            if (this.lateral != null)
            {
                this.lateral.BendObservationAddedRemoved();
                this.lateral.Unresolve(todo);
            }
            this.lateral = null;

            if (this.inspection != null)
            {
                this.inspection.RemoveObservation(this);
                // The bend notice comes after the removal, so the section recomputes without this
                // observation.
                if (this.isBend()) this.inspection.BendObservationAddedRemoved();
            }
            this.inspection = null;
        }

        public override void OnResolvedObject(Action<WCEntity> todo)
        {
            // A lateral still placed at a default start point is unresolved once this observation
            // resolves; WCSection keeps that point in prev_defaultStartPoint.
            if (this.lateral != null && this.lateral.defaultStartPoint != null) this.lateral.Unresolve(todo);
        }

        public int CompareTo(WCSectionObservation other)
        {
            // Orders observations by the upstream-side distance, not the recorded one.
            return this.distance.CompareTo(other.distance);
        }

        public void CopyToUpStreamVariables()
        {
            this.distance_Upstream = this.distance_Inspection;
            this.clockPos1_Upstream = this.clockPos1_Inspection;
            this.clockPos2_Upstream = this.clockPos2_Inspection;
            this.jointAngle_Upstream = this.jointAngle;
            this.validUpStreamValues = true;
        }
    }

}
