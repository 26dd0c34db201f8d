using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.LOGIC
{
    /// <summary>
    /// This class is used to manage the inspections counter for each sewer or manhole in "System.Collections.Generic.Dictionary".
    /// This class is useful for faster retrieval of the number of inspections for a manhole/sewer.
    /// Dumping the entire database table into a Dictionary, will ensure faster retrieval of such information.
    /// <remarks>If the dictionary is empty, we will call the query once to retrieve the information.</remarks>
    /// </summary>
    public static class MultipleInspections
    {
        #region members
        //<summary>
        //<key: Project guid, Value: <key: Manhole guid, Value:Number of inspections>>
        //</summary>
        private static Dictionary<Guid, Dictionary<Guid, int>> m_inspectionsCount = new Dictionary<Guid, Dictionary<Guid, int>>();
        #endregion members

        /// <summary>
        /// Rebuilds the cache for the current project only and drops every other project's counts.
        /// Manholes whose inspections are all deleted keep an entry with a count of zero.
        /// </summary>
        public static void InitializeMultipleInspections()
        {
            m_inspectionsCount.Clear();
            m_inspectionsCount = new Dictionary<Guid, Dictionary<Guid, int>>();
            Dictionary<Guid, int> inspectionsCountPerProject = new Dictionary<Guid, int>();
            m_inspectionsCount[WCProject.CurrentProject.ThisProject.PRJ_PK] = inspectionsCountPerProject;
            foreach (var item in
                        WCProject.CurrentProject.UserDatabase.Entity.NODINSP.GroupBy(nodInsp => nodInsp.INS_Node_FK).
                        ToDictionary<System.Linq.IGrouping<System.Guid, TORLATIX.ValvaRia.Data.EF.NODINSP>, System.Guid, int>(
                            nodGroup => nodGroup.Key, nodGroup => nodGroup.Count(node => (!node.INS_Deleted.HasValue))) )
            {
                // Keys are node keys from INS_Node_FK; the count excludes rows that have
                // INS_Deleted set.
                inspectionsCountPerProject[item.Key] = item.Value;
            }
        }

        /// <summary>
        /// Passing a null project means the current project. Unknown keys return zero, so a zero
        /// never shows whether the key was seen.
        /// </summary>
        public static int GetInspectionCount(Guid pk, WCProject proj = null)
        {
            CheckDictionaryForProject(ref proj);

            int inspectionsCount = 0;
            if (m_inspectionsCount[proj.ThisProject.PRJ_PK].TryGetValue(pk, out inspectionsCount))
            {
                return inspectionsCount;
            }
            return 0;
        }

        public static void SetInspectionCount(Guid pk, int count, WCProject proj = null)
        {
            CheckDictionaryForProject(ref proj);

            // Overwrites the cached value only; the database is not changed, and the next full
            // initialisation replaces it.
            m_inspectionsCount[proj.ThisProject.PRJ_PK][pk] = count;
        }


        /// <summary>
        /// Fills in the current project when proj is null, which is why it is passed by ref. If the
        /// project has no cache entry, initialisation always loads the current project. When the
        /// requested project differs, its counts are then loaded from its own database.
        /// </summary>
        private static void CheckDictionaryForProject(ref WCProject proj)
        {
            if (proj == null)
            {
                proj = WCProject.CurrentProject;
            }

            if (m_inspectionsCount.GetValue(proj.ThisProject.PRJ_PK) == null)
            {
                InitializeMultipleInspections();
            }

            if (!m_inspectionsCount.ContainsKey(proj.ThisProject.PRJ_PK))
            {
                m_inspectionsCount[proj.ThisProject.PRJ_PK] =
                    proj.UserDatabase.Entity.NODINSP.GroupBy(nodInsp => nodInsp.INS_Node_FK).
                        ToDictionary(nodGroup => nodGroup.Key, nodGroup => nodGroup.Count(node => (!node.INS_Deleted.HasValue)));
            }
        }

    }
}
