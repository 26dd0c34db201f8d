/*
 * Brings a project object into view in the window that shows it. CallSelectObjectForAny turns the
 * target into an entity, either directly or by looking up a Guid or Guid text with FindObjectByPk.
 * It then picks the window by entity type: laterals (OBJ_Type "LAT") go to LSForm, other sections
 * to SectionForm, and nodes to NodeForm. Inspections and observations are traced to their owning
 * section or node through their foreign keys. SelectInWindow then sets the current objects and
 * activates the form.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia
{
    public partial class WCProject
    {
        /// <summary>
        /// Shows an object (given itself, or its key as a Guid or text) in its project window: a
        /// section or lateral, a node, or an inspection or observation with its section or node.
        /// False when there is no such object or its window is not open.
        /// </summary>
        public bool CallSelectObjectForAny(object target)
        {
            EntityObject entity = target as EntityObject;
            // Null, or text that does not parse as a Guid, leaves entity null, so the switch falls
            // to its default and returns false.
            if (entity == null && (target is Guid || Guid.TryParse(target?.ToString(), out _)))
                entity = FindObjectByPk(target is Guid key ? key : Guid.Parse(target.ToString()));
            var context = m_UserDatabase?.Entity;
            switch (entity)
            {
                case SECTION section:
                    return SelectInWindow(section.OBJ_Type == "LAT" ? LSForm : SectionForm, section.OBJ_PK, null, null);
                case SECINSP inspection:
                    return SelectSection(context, inspection.INS_Section_FK, inspection.INS_PK, null);
                case SECOBS observation:
                    // When no inspection matches, FirstOrDefault yields Guid.Empty, and
                    // SelectInWindow then returns false.
                    Guid sectionId = context.SECINSP.Where(i => i.INS_PK == observation.OBS_Inspection_FK).Select(i => i.INS_Section_FK).FirstOrDefault();
                    return SelectSection(context, sectionId, observation.OBS_Inspection_FK, observation.OBS_PK);
                case NODE node:
                    return SelectInWindow(NodeForm, node.OBJ_PK, null, null);
                case NODINSP inspection:
                    return SelectInWindow(NodeForm, inspection.INS_Node_FK, inspection.INS_PK, null);
                case NODOBS observation:
                    Guid nodeId = context.NODINSP.Where(i => i.INS_PK == observation.OBS_Inspection_FK).Select(i => i.INS_Node_FK).FirstOrDefault();
                    return SelectInWindow(NodeForm, nodeId, observation.OBS_Inspection_FK, observation.OBS_PK);
                default:
                    return false;
            }
        }

        private bool SelectSection(WCUSEREntities context, Guid sectionId, Guid? inspectionId, Guid? observationId)
        {
            // A section that is not found gives a null type, so it is treated as a main section,
            // not a lateral.
            bool lateral = context.SECTION.Where(s => s.OBJ_PK == sectionId).Select(s => s.OBJ_Type).FirstOrDefault() == "LAT";
            return SelectInWindow(lateral ? LSForm : SectionForm, sectionId, inspectionId, observationId);
        }

        private static bool SelectInWindow(IFormBase window, Guid mainObjectId, Guid? inspectionId, Guid? observationId)
        {
            // A window that is not open arrives as null, and an empty key also yields false
            // without touching any window.
            if (window == null || mainObjectId == Guid.Empty)
                return false;
            // The current objects are set even when the window is not a Form; only the activation
            // is skipped then.
            window.SetCurrentObjects(mainObjectId, inspectionId, observationId);
            (window as Form)?.Activate();
            return true;
        }
    }
}
