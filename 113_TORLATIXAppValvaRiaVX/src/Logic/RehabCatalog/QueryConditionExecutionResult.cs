/*
 * Holds two lists of action items, one for inspections that get a job added and one for those that
 * get a job removed; the constructor creates both, so they start empty and are never null.
 */
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public class QueryConditionExecutionResult
    {
        #region Constructors

        public QueryConditionExecutionResult()
        {
            InspectionsToAddAJob = new List<QueryResultActionItem>();
            InspectionsToRemoveAJob = new List<QueryResultActionItem>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Getter-only, so callers cannot replace either list, only change its contents.
        /// </summary>
        public List<QueryResultActionItem> InspectionsToAddAJob { get; }
        public List<QueryResultActionItem> InspectionsToRemoveAJob { get; }

        #endregion Properties
    }
}
