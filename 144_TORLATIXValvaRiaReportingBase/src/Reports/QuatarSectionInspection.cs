/*
 * Builds the section inspection report variant that adds video clip details to the first header:
 * once the base preparation has run, it sets the clip file name and the earliest and latest
 * observation time counters. No dynamic items are drawn.
 */
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using combit.Reporting.Dom;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class QuatarSectionInspection : SectionInspectionReport
    {
        #region Initialisation of report

        protected QuatarSectionInspection()
        {
        }

        public QuatarSectionInspection(string reportFile, ReportObjectAndInspection objectAndInspection)
            : base(reportFile, objectAndInspection)
        {
        }

        #endregion Initialisation of report

        #region Data Initialisation procedures

        /// <summary>
        /// Calls the base preparation first, then edits only the first entry of
        /// m_sectionInspectionHeader.
        /// </summary>
        protected override void PrepareDataSet()
        {
            base.PrepareDataSet();
            SectionInspectionHeader shHeader = m_sectionInspectionHeader[0];
            if (shHeader == null)
            {
                return;
            }
            // Takes the first observation flagged as a clip and, from its media records, the first
            // one of type "CLI". If either is missing, VideoFileName is left as it was.
            SECOBS video = m_objectAndInspection.m_sectionObservationList.FirstOrDefault(f => f.V_OBS_Clip);
            if (video != null)
            {
                SECOBSMM vff = video.SECOBSMM.FirstOrDefault(f => f.OMM_Type == "CLI");
                if (vff != null)
                {
                    shHeader.VideoFileName = vff.OMM_FileName;
                }
            }
            // Time counters are compared as strings. Null or empty counters are left out of the
            // minimum, and if none remain, Min returns null.
            shHeader.VideoStart = shHeader.Observations.Where(f => !string.IsNullOrEmpty(f.OBS_TimeCtr)).Min(f => f.OBS_TimeCtr);
            shHeader.VideoEnd = shHeader.Observations.Max(f => f.OBS_TimeCtr);
        }

        #endregion Data Initialisation procedures

        /// <summary>
        /// Left empty, so this report draws no dynamic items.
        /// </summary>
        protected override void DrawDynamicItems(ProjectList projList)
        {
        }
    }
}
