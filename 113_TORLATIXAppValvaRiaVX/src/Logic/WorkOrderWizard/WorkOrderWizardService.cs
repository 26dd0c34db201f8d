/*
 * Reads and writes the job data behind the work order wizard in the project's user database. It
 * turns the rows currently shown by the section, lateral and node forms into unsaved
 * AssociatedItemModel entries, and it lists jobs. It merges a job's stored JOBOBJX links with
 * those entries. On save it creates the job if needed, inserts one JOBOBJX row per new entry and
 * points each object's latest inspection at the job. Deletions and job creation commit at once;
 * the link inserts and inspection updates commit together at the end of SaveWorkOrder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard
{
    internal class WorkOrderWizardService
    {
        private WCProject m_project;
        private WCUSEREntities UserDatabase => m_project.UserDatabase.Entity;

        /// <summary>
        /// Entries built here carry no Id, which marks them as not yet linked to a job.
        /// </summary>
        private static readonly Func<SECTION, AssociatedItemModel> SectionFilterExpression = section => new AssociatedItemModel
        {
            Key = section.OBJ_Key,
            Type = section.OBJ_Type,
            ItemId = section.OBJ_PK
        };

        private static readonly Func<NODE, AssociatedItemModel> NodeFilterExpression = node => new AssociatedItemModel
        {
            Key = node.OBJ_Key,
            Type = node.OBJ_Type,
            ItemId = node.OBJ_PK
        };

        public WorkOrderWizardService(WCProject project)
        {
            m_project = project;
        }

        public IEnumerable<AssociatedItemModel> FilteredSections()
        {
            return ((SectionForm) m_project.SectionForm).CurrentSections().Cast<SECTION>().Select(SectionFilterExpression);
        }

        public IEnumerable<AssociatedItemModel> FilteredLateral()
        {
            // Laterals are SECTION entities too, so they share the section mapping; the Type comes
            // from each row's OBJ_Type.
            return ((LSForm) m_project.LSForm).CurrentLaterals().Cast<SECTION>().Select(SectionFilterExpression);
        }

        public IEnumerable<AssociatedItemModel> FilteredNode()
        {
            return ((NodeForm)m_project.NodeForm).CurrentNodes().Cast<NODE>().Select(NodeFilterExpression);
        }

        public List<JobItemModel> GetJobsItems()
        {
            // Jobs with JOB_Deleted set are hidden, and the list is sorted by key.
            return UserDatabase.JOB.Where(f => f.JOB_Deleted == null).Select(f => new JobItemModel()
            {
                Id = f.JOB_PK,
                Key = f.JOB_Key
            }).OrderBy(f => f.Key).ToList();
        }

        public void SaveWorkOrder(Guid? jobId, string name, string type, IEnumerable<AssociatedItemModel> collection)
        {
            var id = GetOrCreateJobId(jobId, name, type);
            // Only entries with a null Id become new link rows, each with a fresh key and the
            // local time. The query is deferred: enumerating it a second time would build new
            // objects with new keys, so it is enumerated once by the loop below.
            var jobobjcollection = collection.Where(f => f.Id == null).Select(item => new JOBOBJX()
                {
                    JOX_PK = Guid.NewGuid(), 
                    JOX_Job_REF = id, 
                    JOX_Object_REF = item.ItemId,
                    JOX_Type = item.Type,
                    JOX_TimeStamp = DateTime.Now
                }
            );

            foreach (var jobobjx in jobobjcollection)
            {
                UpdateInspectionJobIdIfObjectHasInspection(jobobjx.JOX_Job_REF, jobobjx.JOX_Object_REF, jobobjx.JOX_Type);
                UserDatabase.JOBOBJX.AddObject(jobobjx);
            }

            // One SaveChanges commits all link rows and inspection updates together; a newly
            // created job was already committed by GetOrCreateJobId.
            UserDatabase.SaveChanges(false);
        }

        /// <summary>
        /// Only "SEC", "LAT" and "NOD" types touch an inspection; other types and a null object id
        /// change nothing. The inspection with the latest INS_StartTime gets the job: of two
        /// inspections on different days, the later one is updated.
        /// </summary>
        private void UpdateInspectionJobIdIfObjectHasInspection(Guid jobId, Guid? reletedObjectId, string relatedObjectType)
        {
            if (!reletedObjectId.HasValue)
                return;

            if (relatedObjectType == "SEC" || relatedObjectType == "LAT")
            {
                var section = UserDatabase.SECTION.FirstOrDefault(f => f.OBJ_PK == reletedObjectId);
                if (section?.SECINSP == null)
                    return;

                var secinsp = section.SECINSP.OrderByDescending(f => f.INS_StartTime).FirstOrDefault();
                if (secinsp == null)
                    return;

                secinsp.INS_Job_FK = jobId;
            }
            else if (relatedObjectType == "NOD")
            {
                var node = UserDatabase.NODE.FirstOrDefault(f => f.OBJ_PK == reletedObjectId);
                if(node?.NODINSP == null)
                    return;

                var nodinsp = node.NODINSP.OrderByDescending(f => f.INS_StartTime).FirstOrDefault();
                if (nodinsp == null)
                    return;

                nodinsp.INS_Job_FK = jobId;
            }
        }

        /// <summary>
        /// An existing id is returned unchanged. Otherwise a job is created from name and type and
        /// saved immediately, so it is stored before any link refers to it.
        /// </summary>
        private Guid GetOrCreateJobId(Guid? jobId, string name, string type)
        {
            if (jobId.HasValue)
                return jobId.Value;

            var job = new JOB()
            {
                JOB_PK = Guid.NewGuid(),
                JOB_Type = type,
                JOB_Key = name
            };
            UserDatabase.JOB.AddObject(job);
            UserDatabase.SaveChanges(false);
            return job.JOB_PK;
        }

        public void DeleteAssociatedItem(Guid id)
        {
            // A missing row is ignored; otherwise the delete is committed right away.
            var item = UserDatabase.JOBOBJX.FirstOrDefault(f => f.JOX_PK == id);
            if (item == null)
                return;

            UserDatabase.JOBOBJX.DeleteObject(item);
            UserDatabase.SaveChanges(false);
        }

        /// <summary>
        /// Without a selected job the result is a copy of the filtered entries. With one, stored
        /// links are loaded grouped by type, and links of types other than "LAT", "SEC" and "NOD"
        /// are dropped. Filtered entries are then appended unless a link with the same Type and
        /// ItemId exists. Example: the job links SEC A and the filter shows SEC A and NOD B; the
        /// result is A with its Id plus unsaved B, ordered by Key.
        /// </summary>
        public IList<AssociatedItemModel> FillWorkOrderForJob(Guid? selectedJob, List<AssociatedItemModel> filteredItems)
        {
            if (!selectedJob.HasValue)
                return new List<AssociatedItemModel>(filteredItems);

            var currentList = new List<AssociatedItemModel>();
            var relatedJobObjects = UserDatabase.JOBOBJX.Where(f => f.JOX_Job_REF == selectedJob.Value).GroupBy(f => f.JOX_Type);
            
            foreach (var jobobjxs in relatedJobObjects)
            {
                switch (jobobjxs.Key)
                {
                    case "LAT":
                    case "SEC":
                        FillSectionsAndLateralsInCurrentList(currentList, jobobjxs);
                        break;
                    case "NOD":
                        FillNodeInCurrentList(currentList, jobobjxs);
                        break;
                }
            }

            foreach (var item in filteredItems.Where(associatedItemModel => !currentList.Any(f => f.Type == associatedItemModel.Type && f.ItemId == associatedItemModel.ItemId)))
            {
                currentList.Add(item);
            }

            return currentList.OrderBy(f => f.Key).ToList();
        }

        private void FillNodeInCurrentList(List<AssociatedItemModel> currentList, IGrouping<string, JOBOBJX> jobobjxs)
        {
            // Each link looks up its node separately. A link whose node no longer exists still
            // appears, with an empty Key and Guid.Empty as ItemId, so it can be unbound but never
            // matches a filtered entry.
            currentList.AddRange(jobobjxs.Select(jobobjx => new { jobobjx, section = UserDatabase.NODE.FirstOrDefault(f => f.OBJ_PK == jobobjx.JOX_Object_REF) }).Select(a => new AssociatedItemModel
            {
                Id = a.jobobjx.JOX_PK,
                Type = jobobjxs.Key,
                Key = a.section != null ? a.section.OBJ_Key : string.Empty,
                ItemId = a.section != null ? a.section.OBJ_PK : Guid.Empty
            }));
        }

        private void FillSectionsAndLateralsInCurrentList(List<AssociatedItemModel> currentList, IGrouping<string, JOBOBJX> jobobjxs)
        {
            // Works like the node case but looks in SECTION for both "SEC" and "LAT" links; Type
            // is taken from the group key.
            currentList.AddRange(jobobjxs.Select(jobobjx => new {jobobjx, section = UserDatabase.SECTION.FirstOrDefault(f => f.OBJ_PK == jobobjx.JOX_Object_REF)}).Select(a => new AssociatedItemModel
            {
                Id = a.jobobjx.JOX_PK,
                Type = jobobjxs.Key,
                Key = a.section != null ? a.section.OBJ_Key : string.Empty,
                ItemId = a.section != null ? a.section.OBJ_PK : Guid.Empty
            }));
        }
    }
}
