/*
 * Finds OBJ_Key values shared by more than one non-deleted NODE or SECTION row, and counts deleted
 * rows, through a WCUSEREntities context; RefreshData must run before the properties are read, or
 * counts stay zero and lists null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia
{
    public class Duplicates
    {
        #region "Members"

        private WCUSEREntities m_wcuserEntity;

        #endregion
        public Duplicates(WCUSEREntities projectEntity)
        {
            this.m_wcuserEntity = projectEntity;
        }

        /// <summary>
        /// Uses the entity context of the project's user database.
        /// </summary>
        public Duplicates(WCProject wcProject)
        {
            this.m_wcuserEntity = wcProject.UserDatabase.Entity;
        }

        public void RefreshData()
	    { 
	        // Keeps key groups with more than one row, so three live nodes keyed "A" give one
	        // group of three; the query is deferred, so Count and ToList each run it.
	        var doubleNodeKeys = m_wcuserEntity.NODE.Where(t=>t.OBJ_Deleted == null).GroupBy(t=>t.OBJ_Key)
                .Where(t=>t.Count()>1);
            NodeCount = doubleNodeKeys.Count();
            Nodes = doubleNodeKeys.ToList();

            var doubleSectionKeys = m_wcuserEntity.SECTION.Where(t => t.OBJ_Deleted == null).GroupBy(t => t.OBJ_Key)
                .Where(t => t.Count() > 1);
            SectionCount = doubleSectionKeys.Count();
            Sections = doubleSectionKeys.ToList(); 

            // Any non-null OBJ_Deleted marks a row as deleted.
            NodeDeletionCount = m_wcuserEntity.NODE.Where(t => t.OBJ_Deleted != null).Count();
            SectionDeletionCount = m_wcuserEntity.SECTION.Where(t => t.OBJ_Deleted != null).Count();

	    }
        public int NodeCount { get; private set; }
        public int NodeDeletionCount { get; private set; }
        public int SectionCount { get; private set; }
        public int SectionDeletionCount { get; private set; }

        /// <summary>
        /// Each group's Key is the duplicated OBJ_Key.
        /// </summary>
        public List<IGrouping<string, NODE>> Nodes { get; private set; }
        public List<IGrouping<string, SECTION>> Sections { get; private set; }
    }
}
