/*
 * Restores soft-deleted records and their dependent records, and moves restored media files out of
 * the project's Trash folder. UndoDeleteStart is the entry point. It reads the object's deleted
 * time, clears that time and removes the matching USRTRASH row through RestoreObject, then calls
 * UndoDeleteTree, which finds deleted children of that type and runs UndoDeleteStart on each of
 * them. A section thus reaches its inspections, observations and media, as well as its end nodes
 * with their inspections, parts and entries. Media is restored only when its deleted time equals
 * its parent observation's, and every change stays in the passed context, since nothing here saves
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core;
using System.IO;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UndoDeleteService
    {
        /// <summary>
        /// Returns the same reference it was given, so a null input comes back as null without
        /// touching the context.
        /// </summary>
        public static EntityObject UndoDelete(WCUSEREntities context, EntityObject obj)
        {
            if (obj != null)
            {
                RestoreObject(context, obj);
            }

            return obj;
        }

        /// <summary>
        /// Restores the specified object.
        /// </summary>
        /// <param name="found">The object.</param>
        private static void RestoreObject(WCUSEREntities ent, EntityObject found)
        {
            if (found != null)
            {
                // A null deleted time is what marks the record as live again; the queries below
                // find deleted records by a non-null deleted time.
                found.UpdateDeletedTime(null);
                // ApplyCurrentValues copies the modified values onto the tracked entity with the
                // same key in the set named by the entity key, so an entity with that key must
                // already be tracked by the context.
                ent.ApplyCurrentValues(found.EntityKey.EntitySetName, found);
                // The trash entry is found by the table id for this entity set plus the record id,
                // and it is removed only if one exists, so a record with no trash row is still
                // restored.
                USRTRASH trash = UserTrash.FindUserTrashByTableDirAndRecord(ent,
                    DataDescriptor.Instance.GetTableId(found.EntityKey.EntitySetName),
                    found.GetId());

                if (trash != null)
                {
                    ent.DeleteObject(trash);
                }
                
            }
        }

        /// <summary>
        /// Dispatches on the concrete entity type and restarts the restore for each deleted child,
        /// which makes the walk recursive. Section goes to inspections, then observations, then
        /// media. parentDelTime is the deleted time obj had before RestoreObject cleared it, and
        /// only the observation branches use it.
        /// </summary>
        private static void UndoDeleteTree(WCUSEREntities context, EntityObject obj, DateTime? parentDelTime)
        {
            if (obj is SECTION)
            {
                SECTION sec = obj as SECTION;
                // Every deleted inspection of the section is restored, whatever time it was
                // deleted.
                foreach (SECINSP sI in context.SECINSP.Where(i => (i.INS_Section_FK == sec.OBJ_PK && i.INS_Deleted != null)))
                {
                    UndoDeleteStart(context, sI);
                }

                // The section's from and to nodes are restored next, and each one brings back its
                // own deleted children through the NODE branch.
                UndoSectionNodes(context, sec);

                //lateral restore observations in the other pipe
                if (sec.V_OBJ_IsLateral) RestoreObservationLateralRelation(context, sec);
            }
            else if (obj is NODE)
            {
                NODE node = obj as NODE;
                // A node restores three kinds of deleted children here: inspections, parts and
                // entries. Restoring a node does not lead back to its sections.
                foreach (NODINSP nI in context.NODINSP.Where(i => (i.INS_Node_FK == node.OBJ_PK && i.INS_Deleted != null)))
                {
                    UndoDeleteStart(context, nI);
                }
                foreach (NODPART nP in context.NODPART.Where(p => (p.NOP_Node_FK == node.OBJ_PK && p.NOP_Deleted != null)))
                {
                    UndoDeleteStart(context, nP);
                }
                foreach (NODENTRY nE in context.NODENTRY.Where(n => (n.NOE_Node_FK == node.OBJ_PK && n.NOE_Deleted != null)))
                {
                    UndoDeleteStart(context, nE);
                }
            }
            else if (obj is SECINSP)
            {
                SECINSP secInsp = obj as SECINSP;
                foreach (SECOBS secObs in context.SECOBS.Where(o => (o.OBS_Inspection_FK == secInsp.INS_PK && o.OBS_Deleted != null)))
                {
                    UndoDeleteStart(context, secObs);
                }
            }
            else if (obj is NODINSP)
            {
                NODINSP nodInsp = obj as NODINSP;
                foreach (NODOBS nodObs in context.NODOBS.Where(o => (o.OBS_Inspection_FK == nodInsp.INS_PK && o.OBS_Deleted != null)))
                {
                    UndoDeleteStart(context, nodObs);
                }
            }
            else if (obj is SECOBS)
            {
                SECOBS secObs = obj as SECOBS;

                // Media rows are matched by the observation's deleted time, so that media deleted
                // on its own at another time stays deleted.
                IQueryable<SECOBSMM> secMedias = context.SECOBSMM.Where(m => (m.OMM_Observation_FK == secObs.OBS_PK && m.OMM_Deleted != null));
                secMedias = GetMmsWithSameDeletedTimeAsParent(parentDelTime, secMedias);

                foreach (SECOBSMM secMedia in secMedias)
                {
                    UndoDeleteStart(context, secMedia);
                }
            }
            else if (obj is NODOBS)
            {
                NODOBS nodObs = obj as NODOBS;

                IQueryable<NODOBSMM> nodMedias = context.NODOBSMM.Where(m => (m.OMM_Observation_FK == nodObs.OBS_PK && m.OMM_Deleted != null));
                nodMedias = GetMmsWithSameDeletedTimeAsParent(parentDelTime, nodMedias);

                foreach (NODOBSMM nodMedia in nodMedias)
                {
                    UndoDeleteStart(context, nodMedia);
                }
            }
            else if (obj is SECOBSMM)
            {
                // The parent observation is looked up first among Modified entries, where an
                // observation restored earlier in this walk sits after its deleted time changed.
                // Then it is looked up through the navigation property, and last in the database.
                // It is attached so that the flag changes below are tracked.
                SECOBSMM secMedia = obj as SECOBSMM;

                /*
                 * Due to the lack of deleted time we can't do the restore as trivial as it may seam so we have to repeat the restoring process of the system.
                 * We transfer the restored media to the project folder, and retouch some values
                */
                SECOBS parentObservation = context.ObjectStateManager
                    .GetObjectStateEntries(System.Data.Entity.EntityState.Modified)
                    .Where(e => e.Entity is SECOBS)
                    .Select(e => e.Entity as SECOBS)
                    .FirstOrDefault(s => s.OBS_PK == secMedia.OMM_Observation_FK) //search restored object in context
                    ?? secMedia.SECOBS // search by the children object
                    ?? context.SECOBS.FirstOrDefault(s => s.OBS_PK == secMedia.OMM_Observation_FK); //search in the database

                //attach if was not found in the context
                context.AttachIfDetached(parentObservation);


                // Any tracked PROJECT entity that is not deleted is used; if none is tracked, the
                // first project in the database is used, and its path is the root for both Trash
                // and the live folders.
                var projectEntryes = context.ObjectStateManager
                        .GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified)
                        .Where(r => r.Entity.GetType().Equals(typeof(PROJECT)));

                PROJECT project = (projectEntryes.Any() ? projectEntryes.FirstOrDefault()?.Entity as PROJECT : context.PROJECT.FirstOrDefault());

                string projectPath = project?.PRJ_Path;
                string trashPath = Path.Combine(projectPath, "Trash");

                string source = null, destination = null;
                bool isFile = false;

                // Each media type has its own folder and its own observation flag. Types with
                // isFile true are moved as single files; the others name a subfolder taken from
                // OMM_FilePath, and the whole folder is copied.
                switch (secMedia.OMM_Type)
                {
                    case ("CLI"): //clip
                        {
                            // The extension is replaced by a wildcard so that every file sharing
                            // the base name is moved: for "a.mpg" the source becomes
                            // Trash\Video\SEC\a.*.
                            source = Path.Combine(trashPath, "Video", "SEC", Path.ChangeExtension(secMedia.OMM_FileName, null) + ".*");
                            destination = Path.Combine(projectPath, "Video", "SEC");
                            isFile = true;
                            parentObservation.V_OBS_Clip = true;
                        }
                        break;
                    case ("LSC"): //lasercan
                        {
                            source = Path.Combine(trashPath, "Video", "SEC", Path.ChangeExtension(secMedia.OMM_FileName, null) + ".*");
                            destination = Path.Combine(projectPath, "Video", "SEC");
                            isFile = true;
                            parentObservation.V_OBS_LaserScan = true; 
                        }
                        break;
                    case ("SCA"): //scan
                        {
                            // The scan source and destination both end in OMM_FilePath, so a whole
                            // folder is copied back to the same relative place.
                            source = Path.Combine(trashPath, "Module", "ScanEx", secMedia.OMM_FilePath);
                            destination = Path.Combine(projectPath, "Module", "ScanEx", secMedia.OMM_FilePath);
                            parentObservation.V_OBS_Scan = true;
                        }
                        break;
                    case ("ESC"): //tallador
                        {
                            source = Path.Combine(trashPath, "Module", "TallaDor", secMedia.OMM_FileName);
                            destination = Path.Combine(projectPath, "Module", "TallaDor");
                            isFile = true;
                            parentObservation.V_OBS_TallaDor = true;
                        }
                        break;
                    case ("SON"): //sonar
                        {
                            source = Path.Combine(trashPath, "Module", "Sonar", secMedia.OMM_FilePath);
                            destination = Path.Combine(projectPath, "Module", "Sonar", secMedia.OMM_FilePath);
                            parentObservation.V_OBS_SonarScan = true;
                        }
                        break;
                    case ("SP"): //spection strip photo
                        {
                            // Strip photos are moved like pictures but set no observation flag.
                            source = Path.Combine(trashPath, "Picture", "SEC", secMedia.OMM_FileName);
                            destination = Path.Combine(projectPath, "Picture", "SEC");
                            isFile = true;
                        }
                        break;
                    default:
                        {
                            // Picture types share the PI prefix and fill numbered slots; any other
                            // unmatched type leaves source and destination null, and
                            // CopyRestoredMedia then does nothing.
                            if (secMedia.OMM_Type.StartsWith("PI"))
                            {
                                source = Path.Combine(trashPath, "Picture", "SEC", secMedia.OMM_FileName);
                                destination = Path.Combine(projectPath, "Picture", "SEC");
                                isFile = true;

                                // This media's deleted time was already cleared before this branch
                                // runs, so it can appear in this list itself. That is why only a
                                // count above one means another live picture already holds the
                                // same slot.
                                IEnumerable<string> types = parentObservation.SECOBSMM.Where(p => p.OMM_Deleted == null).Select(p => p.OMM_Type);
                                //system indicate that observation already has media with slot we are trying to restore, we need to change it;
                                if (types.Count(x => x == secMedia.OMM_Type) > 1)
                                {
                                    // With live types PI1, PI2 and PI2, the media moves to PI3. If
                                    // all six slots are in use, the type becomes null.
                                    secMedia.OMM_Type = GetFirstAvailablePictureSlot(types); //get first available picture slot (with same types)
                                }

                                // A null or non-PI slot matches no case, so no flag is set.
                                SetObservationPictureFlag(parentObservation, secMedia.OMM_Type);
                            }
                        }
                        break;
                }


                CopyRestoredMedia(source, destination, isFile);
            }
            else if (obj is NODOBSMM)
            {
                // Node media follow the same steps as section media, but use NOD folders and a
                // slightly different set of types: CleverScan here, and no laser scan or TallaDor.
                NODOBSMM nodMedia = obj as NODOBSMM;

                /*
                 * Due to the lack of deleted time we can't do the restore as trivial as it may seam so we have to repeat the restoring process of the system.
                 * We transfer the restored media to the project folder, and retouch some values
                */
                NODOBS parentObservation = context.ObjectStateManager
                    .GetObjectStateEntries(System.Data.Entity.EntityState.Modified)
                    .Where(e => e.Entity is NODOBS)
                    .Select(e => e.Entity as NODOBS)
                    .FirstOrDefault(s => s.OBS_PK == nodMedia.OMM_Observation_FK) //search restored object in context
                    ?? nodMedia.NODOBS // search by the children object
                    ?? context.NODOBS.FirstOrDefault(s => s.OBS_PK == nodMedia.OMM_Observation_FK); //search in the database

                //attach if was not found in the context
                context.AttachIfDetached(parentObservation);


                // The project is chosen by the same rule as for section media, tracked first and
                // then the database.
                var projectEntryes = context.ObjectStateManager
                        .GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified)
                        .Where(r => r.Entity.GetType().Equals(typeof(PROJECT)));

                PROJECT project = (projectEntryes.Any() ? projectEntryes.FirstOrDefault()?.Entity as PROJECT : context.PROJECT.FirstOrDefault());

                string projectPath = project?.PRJ_Path;
                string trashPath = Path.Combine(projectPath, "Trash");

                string source = null, destination = null;
                bool isFile = false;

                switch (nodMedia.OMM_Type)
                {
                    case ("CLI"): //clip
                        {
                            // As for section clips, the wildcard moves every extension of the
                            // clip's base name.
                            source = Path.Combine(trashPath, "Video", "NOD", Path.ChangeExtension(nodMedia.OMM_FileName, null) + ".*");
                            destination = Path.Combine(projectPath, "Video", "NOD");
                            isFile = true;
                            parentObservation.V_OBS_Clip = true;
                        }
                        break;
                    case ("SCA"): //scan
                        {
                            source = Path.Combine(trashPath, "Module", "ScanEx", nodMedia.OMM_FilePath);
                            destination = Path.Combine(projectPath, "Module", "ScanEx", nodMedia.OMM_FilePath);
                            parentObservation.V_OBS_Scan = true;
                        }
                        break;
                    // CleverScan media is a folder under OMM_FilePath, so it is copied rather than
                    // moved as a file.
                    case ("CSC"): //cleverscan
                        {
                            source = Path.Combine(trashPath, "Module", "CleverScan", nodMedia.OMM_FilePath);
                            destination = Path.Combine(projectPath, "Module", "CleverScan", nodMedia.OMM_FilePath);
                            parentObservation.V_OBS_CleverScan = true;
                        }
                        break;
                    case ("SON"): //sonar
                        {
                            source = Path.Combine(trashPath, "Module", "Sonar", nodMedia.OMM_FilePath);
                            destination = Path.Combine(projectPath, "Module", "Sonar", nodMedia.OMM_FilePath);
                            parentObservation.V_OBS_SonarScan = true;
                        }
                        break;
                    case ("SP"): //spection strip photo
                        {
                            source = Path.Combine(trashPath, "Picture", "NOD", nodMedia.OMM_FileName);
                            destination = Path.Combine(projectPath, "Picture", "NOD");
                            isFile = true;
                        }
                        break;
                    default:
                        {
                            // Node pictures use the same slot rule as section pictures, checked
                            // against the observation's live node media.
                            if (nodMedia.OMM_Type.StartsWith("PI"))
                            {
                                source = Path.Combine(trashPath, "Picture", "NOD", nodMedia.OMM_FileName);
                                destination = Path.Combine(projectPath, "Picture", "NOD");
                                isFile = true;

                                IEnumerable<string> types = parentObservation.NODOBSMM.Where(p => p.OMM_Deleted == null).Select(p => p.OMM_Type);
                                //system indicate that observation already has media with slot we are trying to restore, we need to change it;
                                if (types.Count(x => x == nodMedia.OMM_Type) > 1)
                                {
                                    nodMedia.OMM_Type = GetFirstAvailablePictureSlot(types); //get first available picture slot (with same types)
                                }

                                SetObservationPictureFlag(parentObservation, nodMedia.OMM_Type);
                            }
                        }
                        break;
                }

                // The file work happens after the database values and flags are set in the
                // context.
                CopyRestoredMedia(source, destination, isFile);
            }
        }

        //get first available slot for picture
        private static string GetFirstAvailablePictureSlot(IEnumerable<string> observationTypes)
        {
            // Slots are tried in order PI1 to PI6, and the first one missing from the given types
            // is returned, or null if all six are present.
            return new string[] { "PI1", "PI2", "PI3", "PI4", "PI5", "PI6" }.FirstOrDefault(x => !observationTypes.Contains(x));
        }


        private static IQueryable<SECOBSMM> GetMmsWithSameDeletedTimeAsParent(DateTime? parentDelTime, IQueryable<SECOBSMM> childs)
        {
            // If the query returns no rows, or the parent had no deleted time, an empty query is
            // returned and no media is restored. Count runs a database query.
            if (childs.Count() == 0 || !parentDelTime.HasValue) return Enumerable.Empty<SECOBSMM>().AsQueryable();
      
            // Equality on the timestamp is what links media to the delete action that removed its
            // observation.
            return childs.Where(x => x.OMM_Deleted == parentDelTime);
        }

        private static IQueryable<NODOBSMM> GetMmsWithSameDeletedTimeAsParent(DateTime? parentDelTime, IQueryable<NODOBSMM> childs)
        {
            // Same rule as the section overload, applied to node media.
            if (childs.Count() == 0 || !parentDelTime.HasValue) return Enumerable.Empty<NODOBSMM>().AsQueryable();

            return childs.Where(x => x.OMM_Deleted == parentDelTime);
        }

        /// <summary>
        /// Sets only the flag for slots PI1 to PI6; any other value, null included, changes
        /// nothing.
        /// </summary>
        private static void SetObservationPictureFlag(IObservation obs, string mm_type)
        {
            switch (mm_type)
            {
                case "PI1": { obs.V_OBS_Picture1 = true; break; }
                case "PI2": { obs.V_OBS_Picture2 = true; break; }
                case "PI3": { obs.V_OBS_Picture3 = true; break; }
                case "PI4": { obs.V_OBS_Picture4 = true; break; }
                case "PI5": { obs.V_OBS_Picture5 = true; break; }
                case "PI6": { obs.V_OBS_Picture6 = true; break; }
            }
        }

        private static void CopyRestoredMedia(string source, string destination, bool isFile)
        {
            // Returns early only when both paths are empty; types with no file handling leave both
            // null.
            if (string.IsNullOrEmpty(source) && string.IsNullOrEmpty(destination)) return;

            if (isFile == false)
            {
                // The directory is copied with both flags set, and the Trash copy is deleted only
                // when CoreLib.CopyDirectory returns a positive value.
                long size = CoreLib.CopyDirectory(source, destination, true, true);
                if (size > 0) Directory.Delete(source, true);
            }
            else CoreLib.MoveFileMask(source, destination, false);
        }

        /// <summary>
        /// The order matters: the deleted time must be read before UndoDelete clears it. Read
        /// afterwards, it would be null, and GetMmsWithSameDeletedTimeAsParent would then return no
        /// media.
        /// </summary>
        public static void UndoDeleteStart(WCUSEREntities context, EntityObject obj)
        {
            var parentDelTime = obj.GetDeletedTime();
            UndoDelete(context, obj);
            UndoDeleteTree(context, obj, parentDelTime);
        }

        private static void UndoSectionNodes(WCUSEREntities context, SECTION section)
        {
            // Node refs are optional, so null ones are dropped; the set also keeps a node that is
            // both the start and the end from being restored twice.
            HashSet<Guid> nodesGuidsToUndo = new HashSet<Guid>
                (
                    new Guid?[]
                    {
                        section.OBJ_FromNode_REF,
                        section.OBJ_ToNode_REF
                    }.Where(guid => guid.HasValue)
                    .Select(guid => guid.Value)
                );

            if (nodesGuidsToUndo.Any())
            {
                // Live nodes match as well, so the loop below keeps only deleted ones and leaves
                // live nodes untouched.
                IQueryable<NODE> nodesToUndo = context.NODE.Where(x => nodesGuidsToUndo.Contains(x.OBJ_PK));
                if (nodesToUndo != null && nodesToUndo.Count() > 0)
                {
                    // Each deleted end node goes through the full restore, which also brings back
                    // its own deleted inspections, parts and entries.
                    foreach (NODE node in nodesToUndo.Where(n => n.OBJ_Deleted != null))
                    {
                        UndoDeleteStart(context, node);
                    }
                }
            }
        }
    }
}
