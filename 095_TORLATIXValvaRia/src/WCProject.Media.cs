/*
 * Serves the project's current selection and its media. Node inspection and node job position IDs
 * come back ordered by node sort order: limited to NodeForm's current main objects when a NodeForm
 * exists, otherwise taken from every undeleted node. The JOBPOS entities for a set of IDs are
 * loaded from the matching ID method. GetCurrentObject maps an entity type and a lateral flag onto
 * the selected objects in m_CurrentObjects. The rest reads the clip file name of an observation
 * and saves a new video row for a section observation, replacing any existing clip when a new clip
 * is given.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ValvaRia.API.Data;

namespace TORLATIX.ValvaRia
{
    public partial class WCProject
    {
        public IEnumerable<Guid> GetCurrentNodeInspIds()
        {
            IEnumerable<Guid> result;
            // The join keeps only inspections whose node is undeleted and materialises them, so
            // the filtering below runs in memory.
            var tmpData = m_UserDatabase.Entity.NODINSP.Join(m_UserDatabase.Entity.NODE,
                itemSecInsp => itemSecInsp.INS_Node_FK,
                itemSec => itemSec.OBJ_PK,
                (itemSecInsp, itemSec) => new { itemSecInsp, itemSec })
                .Where(h => h.itemSec.OBJ_Deleted == null)
                .Select(h => new
                {
                    h.itemSecInsp.INS_PK,
                    h.itemSec.OBJ_PK,
                    h.itemSec.OBJ_SortOrder
                }).ToList();
            if (NodeForm != null)
            {
                var retTemp = new ConcurrentDictionary<Guid, int?>();
                var curOwners = NodeForm.CurrentMainObjectIds().ToArray();
                // Parallel.ForEach writes from several threads at once, so the results go into a
                // ConcurrentDictionary rather than a plain one.
                Parallel.ForEach(tmpData, (item) =>
                {
                    if (curOwners.Contains(item.OBJ_PK))
                    {
                        // TryAdd keeps the first sort order stored for an inspection key and
                        // ignores any later duplicate.
                        retTemp.TryAdd(item.INS_PK, item.OBJ_SortOrder);
                    }
                });
                // Nullable sort orders sort nulls first, so values 3, null, 1 yield the
                // inspections in order null, 1, 3.
                result = retTemp.OrderBy(o => o.Value).Select(o => o.Key).ToList();
            }
            else
            {
                // Without a NodeForm, every inspection of an undeleted node is returned.
                result = tmpData.OrderBy(o => o.OBJ_SortOrder).Select(o => o.INS_PK).ToList();
            }
            return result;
        }
        public IEnumerable<Guid> GetCurrentNodeJobPosIds()
        {
            if (NodeForm != null)
            {
                // When a NodeForm exists, its IDs are returned as given, with no database check
                // for deleted rows.
                return NodeForm.CurrentMainObjectJobPosIds().ToList();
            }
            else
            {
                // Only positions whose POS_Object_REF matches a node are joined, and both the node
                // and the position must be undeleted.
                var tmpData = m_UserDatabase.Entity.JOBPOS.Join(m_UserDatabase.Entity.NODE,
                    itemJobPos => itemJobPos.POS_Object_REF,
                    itemNod => itemNod.OBJ_PK,
                    (itemJobPos, itemNod) => new { itemJobPos, itemNod })
                    .Where(h => h.itemNod.OBJ_Deleted == null &&
                        h.itemJobPos.POS_Deleted == null).Select(h => new
                        {
                            h.itemJobPos.POS_PK,
                            h.itemNod.OBJ_PK,
                            h.itemNod.OBJ_SortOrder
                        }).ToList();
                return tmpData.OrderBy(o => o.OBJ_SortOrder).Select(o => o.POS_PK).ToList();
            }
        }
        public IEnumerable<EntityObject> GetCurrentSectionJobPositions()
        {
            // The IDs act only as a filter, so the list order follows the query rather than the
            // sort order of the ID list; the same holds for the two methods below.
            var ids = new HashSet<Guid>(GetCurrentSectionJobPosIds());
            return m_UserDatabase.Entity.JOBPOS.Where(t => ids.Contains(t.POS_PK)).ToList();
        }
        public IEnumerable<EntityObject> GetCurrentLateralJobPositions()
        {
            var ids = new HashSet<Guid>(GetCurrentLateralJobPosIds());
            return m_UserDatabase.Entity.JOBPOS.Where(t => ids.Contains(t.POS_PK)).ToList();
        }
        public IEnumerable<EntityObject> GetCurrentNodeJobPositions()
        {
            var ids = new HashSet<Guid>(GetCurrentNodeJobPosIds());
            return m_UserDatabase.Entity.JOBPOS.Where(t => ids.Contains(t.POS_PK)).ToList();
        }

        public int GetNextSectionSortOrder()
        {
            // Max over a nullable column yields null when no undeleted row has a value; that case
            // becomes 0, so the first object gets 1.
            return (m_UserDatabase.Entity.SECTION.Where(x => x.OBJ_Deleted == null).Max(x => x.OBJ_SortOrder) ?? 0) + 1;
        }
        /// <summary>
        /// Same rule as for sections: if the highest undeleted node sort order is 7, the result is
        /// 8; with none, it is 1.
        /// </summary>
        public int GetNextNodeSortOrder()
        {
            return (m_UserDatabase.Entity.NODE.Where(x => x.OBJ_Deleted == null).Max(x => x.OBJ_SortOrder) ?? 0) + 1;
        }
        /// <summary>
        /// The lateral flag matters only for the four section-family types; node and job types
        /// ignore it.
        /// </summary>
        public EntityObject GetCurrentObject(Type type, bool lateral)
        {
            if (type == typeof(SECTION))
            {
                if (lateral)
                {
                    return m_CurrentObjects.Lateral;
                }
                else
                {
                    return m_CurrentObjects.Section;
                }
            }
            else if (type == typeof(SECINSP))
            {
                if (lateral)
                {
                    return m_CurrentObjects.LateralInspection;
                }
                else
                {
                    return m_CurrentObjects.SectionInspection;
                }
            }
            else if (type == typeof(SECOBS))
            {
                if (lateral)
                {
                    return m_CurrentObjects.LateralObservation;
                }
                else
                {
                    return m_CurrentObjects.SectionObservation;
                }
            }
            else if (type == typeof(SECOBSMM))
            {
                if (lateral)
                {
                    return m_CurrentObjects.LateralObservationMedia;
                }
                else
                {
                    return m_CurrentObjects.SectionObservationMedia;
                }
            }
            else if (type == typeof(NODE))
            {
                return m_CurrentObjects.Node;
            }
            else if (type == typeof(NODINSP))
            {
                return m_CurrentObjects.NodeInspection;
            }
            else if (type == typeof(NODOBS))
            {
                return m_CurrentObjects.NodeObservation;
            }
            else if (type == typeof(JOB))
            {
                return m_CurrentObjects.Job;
            }
            else if (type == typeof(JOBPOS))
            {
                return m_CurrentObjects.JobPos;
            }
            else if (type == typeof(JOBVAR))
            {
                return m_CurrentObjects.JobVariant;
            }
            else
            {
                // Any type not matched above falls through to here and gets the node observation
                // media.
                return m_CurrentObjects.NodeObservationMedia;
            }
        }
        public TEF GetCurrentObject<TEF>(bool lateral = false) where TEF : EntityObject
        {
            // A null current object casts to null; an object of a different type than TEF throws
            // InvalidCastException.
            return (TEF)GetCurrentObject(typeof(TEF), lateral);
        }

        /// <summary>
        /// Returns the file name of the first undeleted CLI-type media row, or null when there is
        /// none or the observation is neither SECOBS nor NODOBS.
        /// </summary>
        public string GetVideoName(EntityObject observation)
        {
            var type = observation.GetType();
            if (type.Equals(typeof(SECOBS)))
            {
                // The observation is read again by its key, and a filter selecting OMM_Type 'CLI'
                // is passed when its media rows are fetched.
                var mult = m_UserDatabase.FindSecObservationByPK(((SECOBS)observation).OBS_PK)
                    .SECOBSMMS("T0.OMM_Type = 'CLI'");
                if (mult != null && mult.Length > 0)
                {
                    for (int j = 0; j < mult.Length; j++)
                    {
                        if (mult[j].OMM_Deleted == null) { return mult[j].OMM_FileName; }
                    }
                }
            }
            else if (type.Equals(typeof(NODOBS)))
            {
                var mult = m_UserDatabase.FindNodeObservationByPK(((NODOBS)observation).OBS_PK)
                    .NODOBSMMS("T0.OMM_Type = 'CLI'");
                if (mult != null && mult.Length > 0)
                {
                    for (int j = 0; j < mult.Length; j++)
                    {
                        if (mult[j].OMM_Deleted == null) { return mult[j].OMM_FileName; }
                    }
                }
            }
            return null;
        }
        private SECOBSMM GetAttachedClip(SECOBS observation)
        {
            // Takes the first CLI row for the observation without checking OMM_Deleted, unlike
            // GetVideoName.
            return m_UserDatabase.ExecuteFunc(db =>
            {
                return (from s in db.SECOBSMM
                        where s.OMM_Observation_FK == observation.OBS_PK && (s.OMM_Type == "CLI")
                        select s).FirstOrDefault();
            });
        }
        private NODOBSMM GetAttachedClip(NODOBS observation)
        {
            return m_UserDatabase.ExecuteFunc(db =>
            {
                return (from s in db.NODOBSMM
                        where s.OMM_Observation_FK == observation.OBS_PK && (s.OMM_Type == "CLI")
                        select s).FirstOrDefault();
            });
        }
        /// <summary>
        /// An existing clip is removed only when the new media is itself a clip; if the observation
        /// has no clip, the new row is forced to CLI so the first media becomes the clip.
        /// </summary>
        private string SaveNewVideo(SECOBS observation, FileInfo videoFile, string multimediaType)
        {
            string videoFileName = videoFile.Name;
            var attachedClip = GetAttachedClip(observation);
            if (attachedClip != null && multimediaType == "CLI")
            {
                m_UserDatabase.ExecuteAction(db =>
                {
                    // The clip is queried again inside this action because DeleteObject works only
                    // on entities tracked by the context it is called on; the null check covers
                    // the row having gone since the earlier lookup.
                    var clip = (from s in db.SECOBSMM
                                where s.OMM_Observation_FK == observation.OBS_PK && (s.OMM_Type == "CLI")
                                select s).FirstOrDefault();
                    if (clip != null) { db.DeleteObject(clip); }
                    // The deletion is saved on its own, before the new row is added in a separate
                    // action.
                    db.SaveChanges();
                });
            }
            if (attachedClip == null)
            {
                multimediaType = "CLI";
            }
            m_UserDatabase.ExecuteAction(db =>
            {
                // Attaching makes db track the observation, so the new media row created from it
                // belongs to this context.
                db.SECOBS.Attach(observation);
                var obsMulti = observation.NewSecOBSMM(multimediaType);
                obsMulti.OMM_CreationDate = DateTime.Now;
                // Only the bare file name is stored; the directory is not kept in the row.
                obsMulti.OMM_FilePath = videoFileName;
                // The file type is the extension without its dot, in upper case: "clip.mp4" gives
                // "MP4".
                obsMulti.OMM_FileType = Path.GetExtension(videoFileName).ToUpper().Replace(".", "");
                db.SECOBSMM.AddObject(obsMulti);
                // The inspection start time is updated before SaveChanges, so it is saved together
                // with the new media row.
                UpdateInspectionStartDateTime(observation.SECINSP, db, obsMulti.OMM_CreationDate);
                db.SaveChanges();
            });
            // Returns the full path, rebuilt from the file's own directory and its name.
            return Path.Combine(videoFile.DirectoryName, videoFileName);
        }
    }
}
