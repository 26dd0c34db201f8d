using System;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia
{
    public partial class WCProject
    {
        /// <summary>Makes the object the current one of its kind (the counterpart of GetCurrentObject).</summary>
        public void SetCurrentObject(EntityObject obj, bool lateral = false)
        {
            switch (obj)
            {
                case SECTION section: if (lateral) m_CurrentObjects.Lateral = section; else m_CurrentObjects.Section = section; break;
                case SECINSP inspection: if (lateral) m_CurrentObjects.LateralInspection = inspection; else m_CurrentObjects.SectionInspection = inspection; break;
                case SECOBS observation: if (lateral) m_CurrentObjects.LateralObservation = observation; else m_CurrentObjects.SectionObservation = observation; break;
                case SECOBSMM media: if (lateral) m_CurrentObjects.LateralObservationMedia = media; else m_CurrentObjects.SectionObservationMedia = media; break;
                case NODE node: m_CurrentObjects.Node = node; break;
                case NODINSP inspection: m_CurrentObjects.NodeInspection = inspection; break;
                case NODOBS observation: m_CurrentObjects.NodeObservation = observation; break;
                case NODOBSMM media: m_CurrentObjects.NodeObservationMedia = media; break;
                case JOB job: m_CurrentObjects.Job = job; break;
                case JOBPOS position: m_CurrentObjects.JobPos = position; break;
                case JOBVAR variant: m_CurrentObjects.JobVariant = variant; break;
            }
        }

        /// <summary>No object of the type is current any more.</summary>
        public void ResetCurrentObject(Type type, bool lateral = false)
        {
            if (type == typeof(SECTION)) { if (lateral) m_CurrentObjects.Lateral = null; else m_CurrentObjects.Section = null; }
            else if (type == typeof(SECINSP)) { if (lateral) m_CurrentObjects.LateralInspection = null; else m_CurrentObjects.SectionInspection = null; }
            else if (type == typeof(SECOBS)) { if (lateral) m_CurrentObjects.LateralObservation = null; else m_CurrentObjects.SectionObservation = null; }
            else if (type == typeof(SECOBSMM)) { if (lateral) m_CurrentObjects.LateralObservationMedia = null; else m_CurrentObjects.SectionObservationMedia = null; }
            else if (type == typeof(NODE)) m_CurrentObjects.Node = null;
            else if (type == typeof(NODINSP)) m_CurrentObjects.NodeInspection = null;
            else if (type == typeof(NODOBS)) m_CurrentObjects.NodeObservation = null;
            else if (type == typeof(NODOBSMM)) m_CurrentObjects.NodeObservationMedia = null;
            else if (type == typeof(JOB)) m_CurrentObjects.Job = null;
            else if (type == typeof(JOBPOS)) m_CurrentObjects.JobPos = null;
            else if (type == typeof(JOBVAR)) m_CurrentObjects.JobVariant = null;
        }

        /// <summary>The current inspection of the active tab (section, lateral or node); null on another tab.</summary>
        public EntityObject GetActiveInspection()
        {
            switch (ActiveTabSewerType)
            {
                // (the object windows keep the chosen inspection in the project model, as the sonar recorder reads it)
                case SewerItemType.Section: return ProjectModel?.GetSectionInspection() ?? m_CurrentObjects.SectionInspection;
                case SewerItemType.Lateral: return ProjectModel?.GetLateralInspection() ?? m_CurrentObjects.LateralInspection;
                case SewerItemType.Node: return ProjectModel?.GetNodeInspection() ?? m_CurrentObjects.NodeInspection;
                default: return null;
            }
        }

        /// <summary>The active tab's current inspection as its business object (SecInspection or NodeInspection).</summary>
        public BaseObjects GetActiveInspectionObject()
        {
            switch (GetActiveInspection())
            {
                case SECINSP inspection: return BaseObjects<SecInspection, SECINSP>.Cast(inspection);
                case NODINSP inspection: return BaseObjects<NodeInspection, NODINSP>.Cast(inspection);
                default: return null;
            }
        }

        /// <summary>The active tab's current inspection is an old (imported) one, which stays as it was imported.</summary>
        public bool IsActiveInspectionOld()
        {
            switch (GetActiveInspection())
            {
                case SECINSP inspection: return inspection.V_INS_Old;
                case NODINSP inspection: return inspection.V_INS_Old;
                default: return false;
            }
        }

        /// <summary>Tells the user that an old inspection cannot be changed.</summary>
        public void ShowCannotModifyMessage()
        {
            TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ShowCannotModifyMessage",
                "This is an old inspection: it cannot be modified."));
        }

        /// <summary>The key of the selected (else the default) job; Guid.Empty when there is none.</summary>
        public Guid SelectedJobId => GetSelectedOrDefaultJob()?.JOB_PK ?? Guid.Empty;
    }
}
