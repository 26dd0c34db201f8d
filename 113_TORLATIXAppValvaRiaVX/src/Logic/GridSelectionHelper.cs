using System;
using System.Linq;

using TORLATIX.Core;
using TORLATIX.Core.Helpers;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    internal class GridSelectionHelper
    {
        private static bool IsProjectLoaded
        {
            get { return (TORLATIX.ValvaRia.WCProject.CurrentProject != null); }
        }

        private static MainForm MainForm
        {
            get { return (MainForm)(TORLATIX.ValvaRia.WCProject.MainForm); }
        }

        private static SectionForm SectionForm
        {
            get { return (SectionForm)(WCProject.CurrentProject.SectionForm); }
        }

        private static LSForm LateralForm
        {
            get { return (LSForm)(WCProject.CurrentProject.LSForm); }
        }

        private static NodeForm NodeForm
        {
            get { return (NodeForm)(WCProject.CurrentProject.NodeForm); }
        }

        /// <summary>
        /// Select a section and switches in the appropriate section form if neccassary.
        /// </summary>
        /// <param name="secId">The unique identifier of the section to be selected.</param>
        /// <param name="inspId">The unique identifier of the inspection to be selected (if any).</param>
        /// <param name="obsId">The unique identifier of the observation to be selected (if any).</param>
        /// <returns>
        /// True, if the section could be selected; otherwise false.
        /// </returns>
        public static bool SelectSection(Guid secId, Guid? inspId = null, Guid? obsId = null)
        {
            if (IsProjectLoaded == false)
            {
                return false;
            }
            var form = FormBase.ActiveForm;
            // The active form is tried first. The database lookup only runs if the id is not among
            // its loaded rows. FormBase.ActiveForm may be null here.
            if (form?.TrySelectMainObjectWithId(secId) == true)
            {
                return true;
            }
            // Deleted sections, where OBJ_Deleted is set, are treated as not found.
            var section = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECTION.FirstOrDefault(sec => sec.OBJ_PK == secId && sec.OBJ_Deleted == null));
            if (section == null)
            {
                return false;
            }
            // Returns true even if no form is active, because it reports that the section exists
            // rather than that it was shown.
            FormBase.ActiveForm?.TrySelectSection(section, inspId, obsId);
            return true;
        }

        /// <summary>
        /// Select a observation and switches in the appropriate section form if neccassary.
        /// </summary>
        /// <param name="obsId">The unique identifier of the observation to be selected.</param>
        /// <returns>
        /// True, if the section could be selected; otherwise false.
        /// </returns>
        public static bool SelectObservation(Guid obsId)
        {
            if(IsProjectLoaded == false)
            {
                return false;
            }

            // Get section and inspection id from observation.
            Guid sectionId = Guid.Empty;
            Guid inspectionId = Guid.Empty;
            bool isLateral = false;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                var insp = context.SECOBS.FirstOrDefault(obs => obs.OBS_PK == obsId && obs.OBS_Deleted == null)?.SECINSP;
                // Observations of section inspections and of lateral inspections (laterals are
                // sections of type LAT) both lead to their parent section. A deleted or missing
                // observation leaves the id empty and the method returns false.
                if(insp != null)
                {
                    isLateral = insp.SECTION?.OBJ_Type == "LAT";
                    sectionId = insp.INS_Section_FK;
                    inspectionId = insp.INS_PK;
                }
            });
            if(sectionId == Guid.Empty)
            {
                return false;
            }
            return SelectSection(sectionId, inspId: inspectionId, obsId: obsId);
        }

        /// <summary>
        /// Select a section and switches in the appropriate section form if neccassary.
        /// </summary>
        /// <param name="section">The section to be selected.</param>
        /// <param name="inspId">The unique identifier of the inspection to be selected (if any).</param>
        /// <param name="obsId">The unique identifier of the observation to be selected (if any).</param>
        /// <returns>
        /// True, if the section could be selected; otherwise false.
        /// </returns>
        public static bool SelectSection(SECTION section, Guid? inspId = null, Guid? obsId = null)
        {
            if (IsProjectLoaded == false)
            {
                return false;
            }
            // A section passed in directly is not checked for deletion.
            FormBase.ActiveForm?.TrySelectSection(section, inspId, obsId);
            return true;
        }

        /// <summary>
        /// Select a node and activates the node form in the appropriate section form if neccassary.
        /// </summary>
        /// <param name="nodeId">The unique identifier of the node to be selected.</param>
        /// <returns>
        /// True, if the node could be selected; otherwise false.
        /// </returns>
        public static bool SelectNode(Guid nodeId)
        {
            if (IsProjectLoaded == false)
            {
                return false;
            }
            // As with sections, deleted nodes are not selectable.
            var node = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODE.FirstOrDefault(nod => nod.OBJ_PK == nodeId && nod.OBJ_Deleted == null));
            if (node == null)
            {
                return false;
            }
            FormBase.ActiveForm?.TrySelectNode(node);
            return true;
        }

        public static VisibleRowKeys GetVisibleRowKeys()
        {
            return FormBase.ActiveForm.GetVisibleRowKeys(false);
        }
    }
}
