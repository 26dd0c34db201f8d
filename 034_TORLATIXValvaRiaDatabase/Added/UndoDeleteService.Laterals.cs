using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UndoDeleteService
    {
        /// <summary>
        /// A restored lateral is linked again from the observations of the other pipe that pointed at it: deleting the
        /// lateral cleared their OBS_LateralSection_REF and kept the lateral's key as text in OBS_GradeSText
        /// (WCUserEntitiesDeleteExtensions.MarkDeleted).
        /// </summary>
        private static void RestoreObservationLateralRelation(WCUSEREntities context, SECTION lateral)
        {
            string key = lateral.OBJ_PK.ToString();
            foreach (SECOBS observation in context.SECOBS.Where(o => o.OBS_LateralSection_REF == null && o.OBS_GradeSText == key))
            {
                observation.OBS_LateralSection_REF = lateral.OBJ_PK;
            }
        }
    }
}
