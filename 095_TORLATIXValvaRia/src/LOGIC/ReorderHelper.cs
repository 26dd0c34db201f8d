/*
 * Keeps the sort orders of a node's non-deleted parts and entries as a gapless sequence starting
 * at 1. The Reorder methods load the rows for a given project and node, renumber them in their
 * current order and commit. The GetMax and SetNext pairs give a new row the number after the
 * highest among its siblings, reading from WCProject.CurrentProject rather than a passed project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.LOGIC
{
    public class ReorderHelper
    {
        /// <summary>
        /// Loads the main node's parts from Database, updates the sorting orders and returns them.
        /// </summary>
        public static List<EntityObject> ReorderNodeParts(WCProject wcProject, Guid mainNodePk)
        {
            int sortOrder = 0;
            // Deleted rows (NOP_Deleted not null) are left out and keep their old numbers.
            List<NODPART> nodeParts = wcProject.UserDatabase.Entity.NODPART
                .Where(item => (item.NOP_Node_FK.Equals(mainNodePk)) && (item.NOP_Deleted == null))
                .OrderBy(item => item.NOP_SortOrder)
                .ToList();

            //Let's reorder them
            foreach (NODPART nodePart in nodeParts)
            {
                sortOrder++;
                // Renumbering keeps the relative order, e.g. sort orders 2, 5, 9 become 1, 2, 3.
                nodePart.NOP_SortOrder = sortOrder;
            }

            // The new numbers go through UserDatabase.Commit before the list is returned.
            wcProject.UserDatabase.Commit(true, false);

            // Returns a new list typed as EntityObject that holds the same NODPART instances.
            return nodeParts.ToList<EntityObject>();
        }

        /// <summary>
        /// Loads the main node's entries from Database, updates the sorting orders and returns them.
        /// </summary>
        public static List<NODENTRY> ReorderNodeEntries(WCProject wcProject, Guid mainNodePk)
        {
            int sortOrder = 0;
            List<NODENTRY> nodeEntries = wcProject.UserDatabase.Entity.NODENTRY
                .Where(item => (item.NOE_Node_FK.Equals(mainNodePk)) && (item.NOE_Deleted == null))
                .OrderBy(item => item.NOE_SortOrder)
                .ToList();

            //Let's reorder them
            foreach (NODENTRY nodeEntry in nodeEntries)
            {
                sortOrder++;
                nodeEntry.NOE_SortOrder = sortOrder;
            }

            wcProject.UserDatabase.Commit(true, false);
            return nodeEntries;
        }

        /// <summary>
        /// Loads the node entries related to main node from Database and
        /// returns the maximum sort order.
        /// </summary>
        public static int GetMaxSortOrderForNodeEntries(NODENTRY newNodeEntry)
        {
            // Excluding the entry's own PK keeps an already stored value from counting itself.
            // With no siblings, Max gives null and the result is 0.
            return WCProject.CurrentProject.UserDatabase.Entity.NODENTRY
                .Where(item => (item.NOE_Node_FK.Equals(newNodeEntry.NOE_Node_FK))
                    && (item.NOE_PK != newNodeEntry.NOE_PK)
                    && (item.NOE_Deleted == null))
                .OrderBy(item => item.NOE_SortOrder)
                .Select(item => item.NOE_SortOrder).Max().GetValueOrDefault();
        }

        public static void SetNextSortOrderForNodeEntry(NODENTRY newNodeEntry)
        {
            // Example: siblings at 1, 2 and 4 give 5, and no siblings gives 1.
            newNodeEntry.NOE_SortOrder = ReorderHelper.GetMaxSortOrderForNodeEntries(newNodeEntry) + 1;
        }

        public static int GetMaxSortOrderForNodeParts(NODPART newNodePart)
        {
            return WCProject.CurrentProject.UserDatabase.Entity.NODPART
                .Where(item => (item.NOP_Node_FK.Equals(newNodePart.NOP_Node_FK))
                    && (item.NOP_PK != newNodePart.NOP_PK)
                    && (item.NOP_Deleted == null))
                .OrderBy(item => item.NOP_SortOrder)
                .Select(item => item.NOP_SortOrder).Max().GetValueOrDefault();
        }

        public static void SetNextSortOrderForNodePart(NODPART newNodePart)
        {
            // Applies the same rule to parts, so the first part of a node gets 1.
            newNodePart.NOP_SortOrder = ReorderHelper.GetMaxSortOrderForNodeParts(newNodePart) + 1;
        }
    }
}
