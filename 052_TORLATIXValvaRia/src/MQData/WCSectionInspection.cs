/*
 * Collects the observations of one inspection of a section and, for inspections not run upstream,
 * converts each observation's distance, clock positions and joint or bend angle to the upstream
 * side of the section. Resolve needs its section to be resolved first, makes itself the section's
 * current inspection and then recomputes every observation, because the conversion needs the
 * section length. Observations also register themselves through AddObservation when they resolve.
 * A second index, keyed by lateral reference, lets the section find the observation that connects
 * a lateral.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Linq;
using TORLATIX.ValvaRia.MQ;

namespace TORLATIX.ValvaRia.MQData
{
    public class WCSectionInspection : MQSectionInspection
    {
        /*
        *   ID                          text
        *   name                        text
        *   type                        text           not relevant
        *   detailRef                   text           not relevant
        *   detailType                  text           not relevant
        *   fromNodeRef                 text           not relevant
        *   fromNodePoint               int            not relevant
        *   fromNodeShape               text           not relevant
        *   fromNodeHeight              double         not relevant
        *   fromNodeSize1               double         not relevant
        *   fromNodeSize2               double         not relevant
        *   fromNodeDepthTo             double         not relevant
        *   toNodeRef                   text           not relevant
        *   toNodePoint                 int            not relevant
        *   toNodeShape                 text           not relevant
        *   toNodeHeight                double         not relevant
        *   toNodeSize1                 double         not relevant
        *   toNodeSize2                 double         not relevant
        *   toNodeDepthTo               double         not relevant
        *   lastInspectionDate          datetime       not relevant
        *   planQuantity                double         not relevant
        *   flowDirection               int            not relevant
        *   
        *   INSP-TYPE                   int
        *   INSP_Name                   text
        *   INSP_Timepoint              datetime   
        *   INSP_InspectionDirection    text
        *   INSP_LiningType             text
        *   
        *   m_id                        text       inspection.guid
        *   m_sortOrder                 int
        *   m_createDate                timestamp
        *   section_ref                 text       section.section_ref
        */

        public Dictionary<Guid, WCSectionObservation> observations = new Dictionary<Guid, WCSectionObservation>();
        /// <summary>
        /// Observations sharing a lateralSection_ref overwrite each other here, so only the last
        /// one added per key stays indexed.
        /// </summary>
        public Dictionary<Guid, WCSectionObservation> observations_Key_LateralRef = new Dictionary<Guid, WCSectionObservation>();

        public WCSection section;

        public WCSectionInspection() : base()
        {
        }

        public string TextCombo
        {
            get
            {
                // The date uses a fixed yyyy-MM-dd pattern and a null name becomes an empty
                // string, giving "date - name".
                return this.startDate.ToString("yyyy-MM-dd") + " - " + (this.name ?? string.Empty);
            }
        }

        public override string ToYaml()
        {
            return base.ToYaml() + this.YamlField("__section", this.section, "  ");
        }

        public override bool Resolve(Dictionary<Guid, WCEntity> entities)
        {

            if (entities.TryGetValue(this.section_ref, out WCEntity t_section) && t_section.m_resolved)
            {
                // The section must be assigned before AddInspection and the recalculation below,
                // because CalculateUpstreamObservation returns without converting while section is
                // null.
                this.section = (WCSection)t_section;
            }
            else
            {
                return false;
            }
            // AddInspection also makes this inspection the section's current one, so the last
            // inspection to resolve becomes current.
            this.section.AddInspection(this);

            this.CalculateUpstreamObservations();

            return base.Resolve(entities);
        }

        private void CalculateUpstreamObservations()
        {
            this.observations_Key_LateralRef.Clear();
            // Iterates over a copy because AddObservation writes back into the observations
            // dictionary.
            foreach (WCSectionObservation secObs in this.observations.Values.ToList())
            {
                this.AddObservation(secObs);
            }
        }

        public void AddObservation(WCSectionObservation secobs)
        {
            this.observations[secobs.m_id] = secobs;
            this.observations_Key_LateralRef[secobs.lateralSection_ref] = secobs;
            // For an upstream inspection the measured distance is used as is, and the clock
            // positions are not converted.
            if (!this.IsUpstreamInspection())
            {
                this.CalculateUpstreamObservation(secobs);
            }
            else
            {
                // copy distance value
                secobs.distance = (double)secobs.OBS_Distance;
            }
        }

        public void RemoveObservation(WCSectionObservation secobs)
        {
            this.observations.Remove(secobs.m_id);
            this.observations_Key_LateralRef.Remove(secobs.lateralSection_ref);
        }

        private bool CalculateUpstreamObservation(WCSectionObservation secobs)
        {
            if (this.section == null) return false;
            // This flag guards against converting twice, which would undo the mirroring; it is
            // cleared again when the observation is unresolved.
            if (secobs.validUpStreamValues)
            {
                return true;
            }
            secobs.CopyToUpStreamVariables();
            // The distance is measured back from the other end: a 2.87 m section with OBS_Distance
            // 0.5 gives 2.37.
            secobs.distance = this.section.length - (double)secobs.OBS_Distance;
            this.InvertClockPositionsToUpstream(secobs);
            if (!secobs.isBend())
            {
                if (secobs.jointAngle != XMLParseTagWithFields.sDOUBLE_NULL && secobs.jointAngle > 0)
                {
                    // A joint angle of 30 becomes 150; zero and unset values are left alone.
                    secobs.jointAngle_Upstream = 180 - secobs.jointAngle;
                }
            }
            else
            {
                // Only bend observations get their bend clock mirrored.
                if (secobs.bendClockH != XMLParseTagWithFields.sDOUBLE_NULL && secobs.bendClockH > 0 && secobs.bendClockH != 12)
                {
                    // Unlike the clock positions, which get their own upstream copies, bendClockH
                    // is mirrored in place, so 3 becomes 9.
                    secobs.bendClockH = 12 - secobs.bendClockH;
                }
            }
            return true;
        }


        private void InvertClockPositionsToUpstream(WCSectionObservation secObs)
        {
            // Mirrors through the clockPos properties, which write the upstream fields: 3 becomes
            // 9 and 4 becomes 8, while 0, 12 and unset values stay unchanged.
            if (secObs.clockPos1 != XMLParseTagWithFields.sINT_NULL && secObs.clockPos1 > 0 && secObs.clockPos1 != 12)
            {
                secObs.clockPos1 = 12 - secObs.clockPos1;
            }
            if (secObs.clockPos2 != XMLParseTagWithFields.sINT_NULL && secObs.clockPos2 > 0 && secObs.clockPos2 != 12)
            {
                secObs.clockPos2 = 12 - secObs.clockPos2;
            }
        }

        public bool IsUpstreamInspection()
        {
            // Any direction code other than 2 is treated as downstream and converted.
            return this.inspectionDir == 2;
        }

        public override void WhatToUpdate()
        {
            if ( this.section != null ) this.section.WhatToUpdate();
        }

        public override void Unresolve(Action<WCEntity> todo)
        {
            if ( !this.m_resolved ) return;
            base.Unresolve(todo);
            // Iterates over a copy because each observation's Unresolve removes itself from this
            // inspection.
            foreach(WCSectionObservation obs in this.observations.Values.ToList()) obs.Unresolve(todo);
            this.observations.Clear();
            this.observations_Key_LateralRef.Clear();
            // The section is notified before the link is dropped, so its update runs while this
            // inspection's observations are already cleared.
            if ( this.section != null ) this.section.WhatToUpdate();
            this.section = null;
        }

        public void BendObservationAddedRemoved()
        {
            if ( this.section == null ) return;
            this.section.BendObservationAddedRemoved();
        }
    }

}
