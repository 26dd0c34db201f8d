/*
 * Finds which project directory entries in the system database can be reached and which cannot,
 * and deletes directory entries. GetUnaccessibleProjects loads the requested PROJDIR rows and
 * hands them to GetAccessibleProjects. That method tries to connect to each entry and reads a
 * PROJECT from its "WCUSER" database; the rows it does not return are the unreachable ones. The
 * DeleteProjects overloads all end in the one that takes an entity context, which deletes the
 * matching rows and saves once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF.Domain;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business.Settings;
using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.FormServices
{
    public class ProjectManagerService
    {

        public List<PROJDIR> GetUnaccessibleProjects(List<Guid> projectIds)
        {
            //existing projekts in systemdatenbank
            var query = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.CreateObjectSet<PROJDIR>();
            // OverwriteChanges replaces the values of already tracked PROJDIR objects with current
            // database values rather than keeping the in-memory ones.
            query.MergeOption = System.Data.Entity.Core.Objects.MergeOption.OverwriteChanges;
            var existingProjekts = query.Where(t=>projectIds.Contains(t.PDIR_PK)).ToList();
            


            // An entry is missing from this result when its connection check is not OK.
            var existingProjektsFromUserDb = GetAccessibleProjects(existingProjekts,projectIds).Select(t=>t.Item1);
            var existingProjektsFromUserDbIds = existingProjektsFromUserDb.Select(t=>t.PDIR_PK).ToHashSet();

            // Example: ids A, B and C are requested, only A and B have rows, and only A connects,
            // so the result is [B]; C is not reported because it has no row.
            return existingProjekts.Where(t => !existingProjektsFromUserDbIds.Contains(t.PDIR_PK)).ToList();

        }



        public List<(PROJDIR ProjDir, PROJECT Project)> GetAccessibleProjects(IEnumerable<PROJDIR> allProjectDirs, List<Guid> projectIds = null)
        {
            List<(PROJDIR ProjDir, PROJECT Project)> existingProjects = new List<(PROJDIR ProjDir, PROJECT Project)>();

            // A null projectIds means every given directory entry is checked.
            projectIds = projectIds ?? allProjectDirs.Select(t => t.PDIR_PK).ToList();
            foreach (var item in allProjectDirs.Where(t => projectIds.Contains(t.PDIR_PK)))
            {
                var connectionInfos = item.ToConnectionInfo();
                DataConnector connector = new DataConnector(connectionInfos);
                // Entries whose check is not OK are skipped without any log or exception.
                if (connector.TryConnect(forceConnection:false) == CheckStateType.OK)
                {
                    var block = new DataConnector(connector, "WCUSER");
                    var database = new UserDatabase(block);
                    try
                    {
                        // A reachable database with no PROJECT row still adds a pair whose Project
                        // is null, so it counts as accessible.
                        var projekt = database.Entity.PROJECT.FirstOrDefault();
                        existingProjects.Add((item, projekt));
                    }
                    finally
                    {
                        // Disposal runs even when the query throws, but the exception still leaves
                        // this method and ends the loop for all remaining entries.
                        database.Dispose();
                    }
                }
            }
            return existingProjects;
        }

        public bool DeleteProjects(List<PROJDIR> projectDirs)
        {
            // The ids are put in a set before they reach the shared overload.
            var projDirIds = projectDirs.Select(t=>t.PDIR_PK).ToHashSet();
            return DeleteProjects(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Entity,projDirIds);
        }

        public bool DeleteProjects(IEnumerable<Guid> projDirIds)
        {
            return DeleteProjects(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Entity, projDirIds);
        }

        public bool DeleteProjects(WCSYSEntities entities, IEnumerable<Guid> projDirIds)
        {
            try
            {
                // Each matching row is only marked for deletion here; nothing leaves the database
                // until SaveChanges.
                foreach (var item in entities.PROJDIR.Where(t=> projDirIds.Contains(t.PDIR_PK)))
                {
                    entities.PROJDIR.DeleteObject(item);
                }
                entities.SaveChanges(beforeSync: true);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one during saving, is logged and reported as false
                // instead of being thrown.
                Logger.Get<ProjectManagerService>().Exception(ex);
                return false;
            }
        }








    }
}
