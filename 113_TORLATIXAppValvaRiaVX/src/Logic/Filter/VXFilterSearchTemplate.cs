/*
 * Search template for the filter dialog that chooses which grid views can be searched, based on
 * the project's active section, lateral or manhole tab, and that adds four virtual fields to the
 * allowed set. Sections and laterals share one set of views, and both sets end with the job
 * position view.
 */
using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    public class VXFilterSearchTemplate : SearchTemplateBase
    {
        protected const string SECTION_LATERAL_GRID_INSPECTION_VIEW = "grid_s_inspection";
        public const string SECTION_LATERAL_OBSERVATION_VIEW = "grid_so";
        public const string SECTION_LATERAL_STATISTICS_VIEW = "grid_s_statistics";

        protected const string NODE_GRID_INSPECTION_VIEW = "grid_n_inspection";
        public const string NODE_OBSERVATION_VIEW = "grid_no";
        public const string NODE_STATISTICS_VIEW = "grid_n_statistics";

        public const string SECTION_JOB_POSITION_VIEW = "grid_job_position";

        public VXFilterSearchTemplate()
        {
            // These virtual field names are stored in the inherited field that controls which
            // virtual fields may be used in searches.
            m_allowedVirtualFields = new[]
            {
                "V_INS_Completed",
                "V_INS_Abandoned",
                "V_INS_Combined",
                "V_POS_InvoiceName"
            };
        }

        protected override string[] GetCurrentViews()
        {
            // The section and lateral tabs give the same view list, so a search reaches both kinds
            // of item through the same views.
            if (WCProject.CurrentProject.ActiveSecLatNod == SearchTemplateBase.ActiveTab.SEC.ToString() ||
                WCProject.CurrentProject.ActiveSecLatNod == SearchTemplateBase.ActiveTab.LAT.ToString())
            {
                return new[]
                {
                    SECTION_LATERAL_VIEW,
                    SECTION_LATERAL_INSPECTION_VIEW,
                    SECTION_LATERAL_GRID_INSPECTION_VIEW,
                    SECTION_LATERAL_OBSERVATION_VIEW,
                    SECTION_LATERAL_STATISTICS_VIEW,
                    SECTION_JOB_POSITION_VIEW
                };
            }

            if (WCProject.CurrentProject.ActiveSecLatNod == SearchTemplateBase.ActiveTab.NOD.ToString())
            {
                return new[]
                {
                    NODE_VIEW,
                    NODE_INSPECTION_VIEW,
                    NODE_GRID_INSPECTION_VIEW,
                    NODE_OBSERVATION_VIEW,
                    NODE_STATISTICS_VIEW,
                    SECTION_JOB_POSITION_VIEW
                };
            }

            // Any other tab value, including an unset one, has no view list and raises an
            // exception instead of returning an empty array.
            throw new InvalidOperationException($"Unsupported tab: {WCProject.CurrentProject.ActiveSecLatNod}");
        }
    }
}
