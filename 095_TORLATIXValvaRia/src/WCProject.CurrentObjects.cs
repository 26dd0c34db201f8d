/*
 * Holds one current record of each entity kind for sections, laterals, nodes and jobs, along with
 * their inspection, observation and media records, as plain settable slots that Clear resets
 * together; the WCProject part here adds no members.
 */
using System;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia
{
    public partial class WCProject
    {
    }

    [Obsolete("Remove after switching to Project model")]
    internal class CurrentObjects
    {
        public SECTION Section { get; set; }

        public SECINSP SectionInspection { get; set; }

        public SECOBS SectionObservation { get; set; }

        public SECOBSMM SectionObservationMedia { get; set; }

        /// <summary>
        /// A lateral reuses the section types, so Lateral and its three children form a second
        /// chain of the same record kinds, kept beside Section's.
        /// </summary>
        public SECTION Lateral { get; set; }

        public SECINSP LateralInspection { get; set; }

        public SECOBS LateralObservation { get; set; }

        public SECOBSMM LateralObservationMedia { get; set; }

        public NODE Node { get; set; }

        public NODINSP NodeInspection { get; set; }

        public NODOBS NodeObservation { get; set; }

        public NODOBSMM NodeObservationMedia { get; set; }

        public JOB Job { get; set; }

        public JOBVAR JobVariant { get; set; }

        public JOBPOS JobPos { get; set; }

        /// <summary>
        /// Sets all fifteen slots to null and does nothing else to the records they held.
        /// </summary>
        public void Clear()
        {
            Section = null;
            SectionInspection = null;
            SectionObservation = null;
            SectionObservationMedia = null;
            Lateral = null;
            LateralInspection = null;
            LateralObservation = null;
            LateralObservationMedia = null;
            Node = null;
            NodeInspection = null;
            NodeObservation = null;
            NodeObservationMedia = null;
            Job = null;
            JobVariant = null;
            JobPos = null;
        }
    }
}
