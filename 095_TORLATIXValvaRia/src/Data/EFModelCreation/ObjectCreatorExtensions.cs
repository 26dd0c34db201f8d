/*
 * Builds a new inspection entity from an existing inspection and its parent by checking the
 * runtime types of the pair and passing them, with the direction and cleaning options, to a fresh
 * NewInspectionHandler.
 */
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.LOGIC.InspectionOperations;

namespace TORLATIX.ValvaRia.Data.EFModelCreation
{
    /// <summary>
    /// Creates new inspections from existing ones.
    /// </summary>
    public static class ObjectCreatorExtensions
    {
        public static EntityObject NewInspectionFromExisting(this ObjectCreator creator,
            EntityObject sourceInsp,
            EntityObject sourceInspParent,
            bool oppositeDirection = false,
            InspectionDirection direction = InspectionDirection.Blank,
            bool cleaning = false)
        {
            var handler = new NewInspectionHandler();

            // Both the inspection and its parent must match; a SECINSP given with a NODE parent
            // does not match here.
            if (sourceInsp is SECINSP sec && sourceInspParent is SECTION secParent)
                return handler.CreateNewInspection(secParent, sec, oppositeDirection, direction, cleaning);

            if (sourceInsp is NODINSP nod && sourceInspParent is NODE nodeParent)
                return handler.CreateNewInspection(nodeParent, nod, oppositeDirection, direction, cleaning);

            // Reached for any other type combination, including null arguments, since type
            // patterns never match null.
            return null;
        }
    }
}
