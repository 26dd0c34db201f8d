/*
 * Splits each combined section inspection in the export model into two when the export config asks
 * for it. For each combined inspection, the observations that come after the first "BDCY"
 * observation in sort order move to a new inspection on the same section. That new inspection runs
 * between the same nodes in the opposite direction, and its observations are renumbered and their
 * distances and clock positions mirrored. Both halves are marked abandoned, and each gets an
 * inspected length from its last observation. The new inspections are appended to the model's
 * query, and then every added or modified entity in the export user context is reset to unchanged.
 */
namespace TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers
{
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.DataExchange.Base.Common;
    using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class SplitCombinedInspectionsHandler : DataExchangeHandler
    {
        /// <summary>
        /// These fields are set on each request by HandleRequestInternal, and the private helpers
        /// read them, so the helpers must run only after it.
        /// </summary>
        private DataExchangeContext m_context;
        private DataExchangeExportConfig m_config;
        private ValvariaModelExport m_model;

        public SplitCombinedInspectionsHandler(DataExchangeHandler successor) : base(successor)
        {

        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            // With the flag off, the model passes through untouched.
            if (m_config.SplitCombinedInspections)
            {
                SplitCombinedInspections();
            }
        }

        private void SplitCombinedInspections()
        {
            List<SECINSP> newInspections = new List<SECINSP>();

            foreach (SECINSP inspection in m_model.SectionInspections.Where(x => x.V_INS_Combined))
            {
                // The new inspection gets a fresh key along with the original's section and type.
                SECINSP newInsp = SECINSP.CreateSECINSP(Guid.NewGuid(), inspection.INS_Section_FK, inspection.INS_Type);
                WCProject.CurrentProject.CopyObjectProperties(inspection, newInsp, "INS_");

                List<SECOBS> inspActions = inspection.SECOBS.OrderBy(x => x.OBS_SortOrder).ToList();
                // IndexOf plus one gives the position of the first observation after the
                // separator; with no "BDCY", FirstOrDefault yields null, IndexOf returns -1 and
                // the index becomes 0. Example: five observations with "BDCY" at index 2 give 3,
                // so the observations at indices 3 and 4 move.
                int splitIndex = inspActions.IndexOf(inspActions.FirstOrDefault(x => x.OBS_OpCode.Equals("BDCY"))) + 1;

                if (splitIndex <= 0 || splitIndex >= inspActions.Count)
                    continue; //Combined inspection without separator, or nothing after it

                foreach (SECOBS action in inspActions.GetRange(splitIndex, inspActions.Count - splitIndex))
                {
                    action.OBS_Inspection_FK = newInsp.INS_PK;
                    newInsp.SECOBS.Add(action);
                }

                // The second half is recorded from the far end, so the start and end nodes swap.
                newInsp.INS_StartNode_REF = inspection.INS_EndNode_REF;
                newInsp.INS_EndNode_REF = inspection.INS_StartNode_REF;
                // Direction 1 becomes 2, and any other value becomes 1.
                newInsp.INS_InspectionDir = newInsp.INS_InspectionDir == 1 ? 2 : 1;

                SetAbandoned(newInsp);
                SetAbandoned(inspection);

                // This must run before SetInspectedLength, which reads the swapped distances and
                // the new sort order.
                RevertDistanceAndSortOrder(inspection, newInsp);
                // Each half has at least one observation here, as Last() requires; a BDCY at the
                // end is skipped above.
                SetInspectedLength(inspection);
                SetInspectedLength(newInsp);
                newInspections.Add(newInsp);
            }

            List<SECINSP> allInspections = m_model.SectionInspections.ToList();
            allInspections.AddRange(newInspections);
            // The list-backed queryable replaces the original query so that later handlers also
            // see the new inspections.
            m_model.SectionInspections = allInspections.AsQueryable();
            SetUnmodified();
        }

        private void SetUnmodified()
        {
            if (m_config?.SplitCombinedInspections != true)
            {
                return;
            }

            WCUSEREntities userContext = m_context.GetDatabaseContext<ExportDatabase>().UserDatabase.Entity;
            // Entities in the Unchanged state are not written by a later SaveChanges on this
            // context; entries with no entity are skipped.
            foreach (var entry in userContext.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified))
            {
                if (entry.Entity != null)
                {
                    userContext.ObjectStateManager.ChangeObjectState(entry.Entity, System.Data.Entity.EntityState.Unchanged);
                }
            }
        }

        private void SetInspectedLength(SECINSP insp)
        {
            // Last() throws if the inspection has no observations.
            SECOBS lastAction = insp.SECOBS.OrderBy(x => x.OBS_SortOrder).Last();
            insp.INS_InspectedLength = lastAction.OBS_Distance;
        }

        private void RevertDistanceAndSortOrder(SECINSP inspection, SECINSP newInsp)
        {
            int clockHours = 12;
            List<SECOBS> allActions = newInsp.SECOBS.OrderBy(x => x.OBS_SortOrder).ToList();
            int sortorder = allActions.Count;
            for (int i = 0; i < sortorder; i++)
            {
                SECOBS action = allActions[i];
                // Sort order is reversed: with three observations, the first becomes 3 and the
                // last becomes 1.
                action.OBS_SortOrder = sortorder - i;
                decimal? tmpD = action.OBS_Distance;
                action.OBS_Distance = action.OBS_DistanceToGo;
                action.OBS_DistanceToGo = tmpD;
                action.OBS_ReverseInsp = null;

                if (action.OBS_ClockPos1 != null && action.OBS_ClockPos2 != null)
                {
                    int? oldClockPos1 = action.OBS_ClockPos1;
                    // Clock positions are mirrored, with 12 staying 12, and the pair is swapped:
                    // (2, 5) becomes (7, 10).
                    action.OBS_ClockPos1 = action.OBS_ClockPos2 == 12 ? 12 : 12 - action.OBS_ClockPos2;
                    action.OBS_ClockPos2 = oldClockPos1 == 12 ? 12 : 12 - oldClockPos1;
                }
                else if (action.OBS_ClockPos1 != null)
                {
                    action.OBS_ClockPos1 = action.OBS_ClockPos1 == 12 ? 12 : 12 - action.OBS_ClockPos1;
                }

                if (action.OBS_JointAngle != null)
                {
                    // Example: an angle of 30 becomes 150.
                    action.OBS_JointAngle = 180.0m - action.OBS_JointAngle;
                }

                if (action.OBS_BendClkH != null)
                {
                    action.OBS_BendClkH = action.OBS_BendClkH == clockHours ? clockHours : clockHours - action.OBS_BendClkH;
                }
            }
        }

        /// <summary>
        /// Sets the abandoned status and corresponding inspection state for the specified inspection instance.
        /// </summary>
        /// <param name="insp">The inspection instance to update. Cannot be null.</param>
        /// <param name="abandoned">
        /// Indicates whether the inspection should be marked as abandoned.
        /// If true, the inspection is marked as abandoned, not combined, and not completed.
        /// If false, the inspection is marked as not abandoned, combined and completed.
        /// </param>
        private void SetAbandoned(SECINSP insp, bool abandoned = true)
        {
            insp.V_INS_Abandoned = abandoned;
            insp.V_INS_Combined = !abandoned;
            insp.V_INS_Completed = !abandoned;
        }
    }
}
