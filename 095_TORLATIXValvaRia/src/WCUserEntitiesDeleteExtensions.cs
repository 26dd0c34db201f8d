/*
 * Soft-deletes entities of a WCUSEREntities context together with what hangs off them. MarkDeleted
 * first unhooks observations that point at a deleted section or node. It then updates media and
 * continuous-defect flags, moves spiral measurements to another inspection, and recursively marks
 * cascading children and linked job positions. Finally it writes a history entry for the types it
 * knows, stamps the object and recomputes the parent inspection's state. Media files, folders and
 * project picture documents that no other live record still uses are moved into the matching trash
 * folders, and a media record's stored name or path follows any rename made to avoid a clash.
 * Folder locations come from the static Directory property and history records from ObjectCreator,
 * and both fall back to the current project, so one of them has to resolve before a delete needs
 * it.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EFExtensions;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia
{
    public static class WCUserEntitiesDeleteExtensions
    {
        /// <summary>
        /// Shared by all calls; used only to log that an existing index file in a trash folder was
        /// overwritten while a clip was being moved.
        /// </summary>
        private static readonly ILogger _logger = Logger.Get("WCUserEntitiesDeleteExtensions", VXComponent.Dataaccess);

        /// <summary>
        /// Static, so a value set here applies to every later delete in the process and wins over
        /// the open project's folders until it is set back to null.
        /// </summary>
        private static V9FileStructure s_directory;

        /// <summary>The project folders the deleted media files are moved from: the ones set, else the open project's.</summary>
        public static V9FileStructure Directory
        {
            get => s_directory ?? WCProject.CurrentProject?.Directory;
            set => s_directory = value;
        }

        /// <summary>
        /// Same rule as s_directory: once set, it replaces the open project's creator for every
        /// history entry written by DeleteObjectCreateHistoryRecord.
        /// </summary>
        private static ObjectCreator s_objectCreator;

        /// <summary>The object creator of the history entries: the one set, else the open project's.</summary>
        public static ObjectCreator ObjectCreator
        {
            get => s_objectCreator ?? WCProject.CurrentProject?.ObjectCreator;
            set => s_objectCreator = value;
        }


        /// <summary>
        /// Soft-deletes theObject and the records tied to it; an object that is already deleted is
        /// left alone. With updateFlags true it runs the media and descriptor rules in UpdateFlags
        /// and recomputes the parent inspection's Abandoned and Completed state; the recursive
        /// calls made from this class pass false. parentDeleteTime lets children share one stamp
        /// with the object that started the delete, and when it is null the current local time is
        /// used.
        /// </summary>
        public static void MarkDeleted(this WCUSEREntities dbUserContext, EntityObject theObject, bool updateFlags = true,
            DateTime? parentDeleteTime = null)
        {
            // The same value is passed to DeleteRelatedSubObjects and from there to each cascading
            // child and job position, so a whole subtree gets one timestamp.
            DateTime deleteTime = parentDeleteTime ?? DateTime.Now;
            if (theObject.IsDeleted()) return;

            // Lives only for this call; parent inspections left in the Modified state are added
            // here, and UpdateFlags adds reopened start descriptors.
            List<EntityObject> modifiedEntites = new List<EntityObject>();
            Type theType = theObject.GetType();
            // A section being deleted: observations that use it as their lateral section are cut
            // loose rather than deleted with it.
            SECTION section = theObject as SECTION;
            if (section != null)
            {
                // The query runs against the database through the context, and the observations it
                // returns are tracked, so the changes below are written when the context is next
                // saved.
                var hookedObss = dbUserContext.SECOBS.Where(item => item.OBS_LateralSection_REF != null
                        && item.OBS_LateralSection_REF == section.OBJ_PK);

                foreach (var hookedObs in hookedObss)
                {
                    var refObjPk = hookedObs.OBS_LateralSection_REF;
                    // The old reference is kept as text in OBS_GradeSText before the links are
                    // cleared, so the former section's primary key stays readable on the
                    // observation.
                    hookedObs.OBS_GradeSText = refObjPk.ToString();
                    // All three links are cleared together, including the connected node and entry
                    // references, which the query does not compare.
                    hookedObs.OBS_LateralSection_REF = null;
                    hookedObs.OBS_ConnectedNode_REF = null;
                    hookedObs.OBS_Entry_REF = null;
                }
            }
            else
            {
                // A node being deleted: only the entry reference of observations pointing at it is
                // cleared; their lateral-section and connected-node links stay as they are.
                NODE node = theObject as NODE;
                if (node != null)
                {
                    var hookedObss = dbUserContext.SECOBS.Where(item => item.OBS_Entry_REF != null
                        && item.OBS_Entry_REF == node.OBJ_PK);

                    foreach (var hookedObs in hookedObss)
                    {
                        hookedObs.OBS_Entry_REF = null;
                    }
                }
            }

            // Media flags and continuous-defect descriptors are handled here, before the child
            // walk and before this object is marked; the updateFlags argument passed along is not
            // read inside UpdateFlags.
            if (updateFlags)
                UpdateFlags(dbUserContext, theObject, updateFlags, modifiedEntites);

            // Spiral and TOF measurements are moved to another inspection before the child walk
            // below marks what is still attached to the deleted inspection.
            SECINSP secInsp = theObject as SECINSP;
            if (secInsp != null)
                ReassignSpiralloMeasurements(dbUserContext, secInsp);

            // physically delete related objects if required
            dbUserContext.DeleteRelatedSubObjects(theObject, deleteTime);

            // The parent's history entry is added after those of its cascading children, since the
            // child walk above has already run MarkDeleted on each of them.
            dbUserContext.DeleteObjectCreateHistoryRecord(theObject);

            // The inspection state below is recomputed only after these two calls, so the
            // OBS_Deleted filters there see the state they leave behind.
            theObject.MarkDeleted(dbUserContext);
            theObject.UpdateDeletedTime(deleteTime);

            // Exact type match: a subclass of SECOBS would not take this branch, unlike the
            // as-casts used everywhere else in this class.
            if (theType.Equals(typeof(SECOBS)))
            {
                SECOBS obs = (SECOBS)theObject;
                if (updateFlags)
                {
                    // An inspection is Abandoned when any of its observations without an
                    // OBS_Deleted value passes CoreLib.BitMaskTest with mask 1. The test runs in
                    // memory over the SECOBS navigation collection, so changes made earlier in
                    // this context count. Example: with one other live observation passing that
                    // test, Abandoned stays true; with none, it becomes false.
                    obs.SECINSP.V_INS_Abandoned = obs.SECINSP.SECOBS.FirstOrDefault(item =>
                            !item.OBS_Deleted.HasValue
                            && CoreLib.BitMaskTest(CoreLib.DataField(item.OBS_CodeTypeFlags), 1L)
                    ) != null;

                    // Completed is reset first and only set again when the inspection is not
                    // abandoned, so an abandoned inspection never ends up completed from this
                    // branch.
                    obs.SECINSP.V_INS_Completed = false;
                    if (!obs.SECINSP.V_INS_Abandoned)
                    {
                        // Completed needs a live observation with OBS_Distance above 0 that passes
                        // the mask 4 test. Example: such an observation at distance 0 does not
                        // count, while one at 35.2 does.
                        obs.SECINSP.V_INS_Completed = obs.SECINSP.SECOBS.FirstOrDefault(item =>
                            !item.OBS_Deleted.HasValue && item.OBS_Distance > 0
                            && CoreLib.BitMaskTest(CoreLib.DataField(item.OBS_CodeTypeFlags), 4L)
                        ) != null;
                    }
                }

                // Checked even when updateFlags is false; the inspection is listed only if the
                // context tracks it as Modified.
                if (obs.SECINSP.EntityState == EntityState.Modified)
                    modifiedEntites.Add(obs.SECINSP);
            }
            else if (theType.Equals(typeof(NODOBS)))
            {
                NODOBS obs = (NODOBS)theObject;
                if (updateFlags)
                {
                    // Same abandon test as for sections, run in memory over the node inspection's
                    // NODOBS collection.
                    NODOBS abandonMark = obs.NODINSP.NODOBS.FirstOrDefault(item =>
                        !item.OBS_Deleted.HasValue && CoreLib.BitMaskTest(CoreLib.DataField(item.OBS_CodeTypeFlags), 1L));
                    obs.NODINSP.V_INS_Abandoned = abandonMark != null;
                    obs.NODINSP.V_INS_Completed = false;
                    if (!obs.NODINSP.V_INS_Abandoned)
                    {
                        // Unlike sections, any remaining live observation marks a node inspection
                        // completed, with no distance or mask test. Example: one live observation
                        // left gives true; none gives false.
                        obs.NODINSP.V_INS_Completed = obs.NODINSP.NODOBS.Any(item => !item.OBS_Deleted.HasValue);
                    }
                }
                if (obs.NODINSP.EntityState == EntityState.Modified)
                {
                    modifiedEntites.Add(obs.NODINSP);
                }
            }
        }


        /// <summary>
        /// Updates flags of related entities for the specified entity object that is being deleted.
        /// </summary>
        /// <remarks>For media records the media flag of the owning observation or position is cleared.
        /// For observations with a continuous defect code, deleting an end descriptor reopens the matching
        /// start descriptors, and deleting a start descriptor marks the matching descriptors as deleted.</remarks>
        /// <param name="dbUserContext">The database context used to access and modify related entity objects.</param>
        /// <param name="theObject">The entity object for which related descriptors and flags are updated. Can be of type SECOBSMM, JOBPOSMM, NODOBSMM,
        /// SECOBS, or NODOBS.</param>
        /// <param name="updateFlags">The update flag passed by the caller; it is not evaluated here.</param>
        /// <param name="modifiedEntites">A list that is populated with entity objects that were modified as a result of the update operation. The list
        /// is extended as entities are updated.</param>
        private static void UpdateFlags(WCUSEREntities dbUserContext, EntityObject theObject, bool updateFlags, List<EntityObject> modifiedEntites)
        {
            // The type tests run in order and only the first match acts; media records clear a
            // flag on their owner and are never checked as observations.
            var mm = theObject as SECOBSMM;
            if (mm != null)
            {
                // The owning observation comes from the SECOBS navigation property; this overload
                // returns at once when it is null.
                ClearMediaFlag(mm.SECOBS, mm.OMM_Type);
            }
            else
            {
                var mm2 = theObject as JOBPOSMM;
                if (mm2 != null)
                {
                    // Position media use the JOBPOS overload, which knows the CL2 and CL3 clip
                    // slots but no scan types.
                    ClearMediaFlag(mm2.JOBPOS, mm2.OMM_Type);
                }
                else
                {
                    var nodobsmm = theObject as NODOBSMM;
                    if (nodobsmm != null)
                    {
                        // Node media also map CSC to the clever-scan flag, a code the section
                        // overload has no case for.
                        ClearMediaFlag(nodobsmm.NODOBS, nodobsmm.OMM_Type);
                    }
                    else
                    {
                        SECOBS obs = theObject as SECOBS;
                        if (obs != null)
                        {
                            // A code needs at least two characters because the descriptor number
                            // is everything after the first character.
                            if (obs.OBS_CD_Code1 != null && obs.OBS_CD_Code1.Length > 1)
                            {
                                // Example: deleting Code1 "A12" with Code2 "9" gives prefix "12",
                                // and every live observation such as "B12" with Code2 "1" gets
                                // V_OBS_OpenContDefect set. A suffix that does not parse as an
                                // int, such as "1A", changes nothing.
                                if (obs.OBS_CD_Code2 != null && obs.OBS_CD_Code2 == "9")
                                {
                                    string prefix = obs.OBS_CD_Code1.Substring(1);
                                    int prefixNumber;
                                    // Only the parse result matters: prefixNumber is not used and
                                    // the match below compares suffix strings, so "012" and "12"
                                    // do not match.
                                    if (int.TryParse(prefix, out prefixNumber))
                                    {
                                        foreach (var innerObs in obs.SECINSP.SECOBS)
                                        {
                                            if (innerObs.OBS_Deleted == null && innerObs.OBS_CD_Code2 == "1" && innerObs.OBS_CD_Code1 != null)
                                            {
                                                string rightPart = innerObs.OBS_CD_Code1.Substring(1);
                                                if (rightPart == prefix)
                                                {
                                                    // Every matching start descriptor is reopened, not
                                                    // just the nearest one; the flag is set in place on
                                                    // the tracked entity.
                                                    innerObs.V_OBS_OpenContDefect = true;
                                                    modifiedEntites.Add(innerObs);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (obs.OBS_CD_Code2 != null && obs.OBS_CD_Code2 == "1")
                                {
                                    // Example: deleting "A12" with Code2 "1" marks a live "B12" as
                                    // deleted, whatever its Code2, but leaves any other "A12"
                                    // untouched.
                                    string prefix = obs.OBS_CD_Code1.Substring(1);
                                    int i;
                                    if (int.TryParse(prefix, out i))
                                    {
                                        foreach (var innerObs in obs.SECINSP.SECOBS)
                                        {
                                            // Observations sharing the exact Code1 are skipped;
                                            // this test already leaves out the deleted observation
                                            // itself before the PK test does.
                                            if (obs.OBS_CD_Code1 != innerObs.OBS_CD_Code1)
                                            {
                                                if (innerObs.OBS_Deleted == null && innerObs.OBS_PK != obs.OBS_PK && innerObs.OBS_CD_Code1 != null)
                                                {
                                                    string rightPart = innerObs.OBS_CD_Code1.Substring(1);

                                                    // The recursive call passes updateFlags false and no
                                                    // parent time, so each matched descriptor gets its
                                                    // own current timestamp and triggers no further
                                                    // descriptor rules or inspection recomputation.
                                                    if (rightPart == prefix)
                                                        MarkDeleted(dbUserContext, innerObs, false);
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            NODOBS nodobs = theObject as NODOBS;
                            if (nodobs != null)
                            {
                                // Node observations need at least two characters here, as in the
                                // section branch.
                                if (nodobs.OBS_CD_Code1 != null && nodobs.OBS_CD_Code1.Length > 1)
                                {
                                    // Same end-descriptor rule as for sections, applied over the
                                    // node inspection's NODOBS collection.
                                    if (nodobs.OBS_CD_Code2 != null && nodobs.OBS_CD_Code2 == "9")
                                    {
                                        string prefix = nodobs.OBS_CD_Code1.Substring(1);
                                        int prefixNumber;
                                        if (int.TryParse(prefix, out prefixNumber))
                                        {
                                            foreach (var innerObs in nodobs.NODINSP.NODOBS)
                                            {
                                                if (innerObs.OBS_Deleted == null && innerObs.OBS_CD_Code2 == "1" && innerObs.OBS_CD_Code1 != null)
                                                {
                                                    string rightPart = innerObs.OBS_CD_Code1.Substring(1);
                                                    if (rightPart == prefix)
                                                    {
                                                        innerObs.V_OBS_OpenContDefect = true;
                                                        modifiedEntites.Add(innerObs);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (nodobs.OBS_CD_Code2 != null && nodobs.OBS_CD_Code2 == "1")
                                    {
                                        // Same start-descriptor rule: matching node observations
                                        // are deleted with their own timestamp and updateFlags
                                        // false.
                                        string prefix = nodobs.OBS_CD_Code1.Substring(1);
                                        int i;
                                        if (int.TryParse(prefix, out i))
                                        {
                                            foreach (var innerObs in nodobs.NODINSP.NODOBS)
                                            {
                                                if (nodobs.OBS_CD_Code1 != innerObs.OBS_CD_Code1)
                                                {
                                                    if (innerObs.OBS_Deleted == null && innerObs.OBS_PK != nodobs.OBS_PK && innerObs.OBS_CD_Code1 != null)
                                                    {
                                                        string rightPart = innerObs.OBS_CD_Code1.Substring(1);

                                                        if (rightPart == prefix)
                                                            MarkDeleted(dbUserContext, innerObs, false);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Clears the one flag that matches the media type code; an unknown or null code matches no
        /// case and changes nothing, and a null observation is ignored.
        /// </summary>
        public static void ClearMediaFlag(this SECOBS obs, string mmType)
        {
            if (obs == null) return;

            switch (mmType)
            {
                case "PI1":
                    obs.V_OBS_Picture1 = false;
                    break;
                case "PI2":
                    obs.V_OBS_Picture2 = false;
                    break;
                case "PI3":
                    obs.V_OBS_Picture3 = false;
                    break;
                case "PI4":
                    obs.V_OBS_Picture4 = false;
                    break;
                case "PI5":
                    obs.V_OBS_Picture5 = false;
                    break;
                case "PI6":
                    obs.V_OBS_Picture6 = false;
                    break;
                case "CLI":
                    obs.V_OBS_Clip = false;
                    break;
                case "SCA":
                    obs.V_OBS_Scan = false;
                    break;
                case "LSC":
                    obs.V_OBS_LaserScan = false;
                    break;
                case "ESC":
                    obs.V_OBS_TallaDor = false;
                    break;
                case "SON":
                    obs.V_OBS_SonarScan = false;
                    break;
            }
        }

        /// <summary>
        /// Same mapping for job positions, with the CL2 and CL3 clip slots and no scan types;
        /// jobPos has to be set for the listed codes, as there is no null test.
        /// </summary>
        public static void ClearMediaFlag(this JOBPOS jobPos, string mmType)
        {
            switch (mmType)
            {
                case "PI1":
                    jobPos.V_POS_Picture1 = false;
                    break;
                case "PI2":
                    jobPos.V_POS_Picture2 = false;
                    break;
                case "PI3":
                    jobPos.V_POS_Picture3 = false;
                    break;
                case "PI4":
                    jobPos.V_POS_Picture4 = false;
                    break;
                case "PI5":
                    jobPos.V_POS_Picture5 = false;
                    break;
                case "PI6":
                    jobPos.V_POS_Picture6 = false;
                    break;
                case "CLI":
                    jobPos.V_POS_Clip = false;
                    break;
                case "CL2":
                    jobPos.V_POS_Clip2 = false;
                    break;
                case "CL3":
                    jobPos.V_POS_Clip3 = false;
                    break;
            }
        }

        /// <summary>
        /// Node observation version: the section codes plus CSC for the clever-scan flag.
        /// </summary>
        public static void ClearMediaFlag(this NODOBS obs, string mmType)
        {
            switch (mmType)
            {
                case "PI1":
                    obs.V_OBS_Picture1 = false;
                    break;
                case "PI2":
                    obs.V_OBS_Picture2 = false;
                    break;
                case "PI3":
                    obs.V_OBS_Picture3 = false;
                    break;
                case "PI4":
                    obs.V_OBS_Picture4 = false;
                    break;
                case "PI5":
                    obs.V_OBS_Picture5 = false;
                    break;
                case "PI6":
                    obs.V_OBS_Picture6 = false;
                    break;
                case "CLI":
                    obs.V_OBS_Clip = false;
                    break;
                case "SCA":
                    obs.V_OBS_Scan = false;
                    break;
                case "LSC":
                    obs.V_OBS_LaserScan = false;
                    break;
                case "ESC":
                    obs.V_OBS_TallaDor = false;
                    break;
                case "CSC":
                    obs.V_OBS_CleverScan = false;
                    break;
                case "SON":
                    obs.V_OBS_SonarScan = false;
                    break;
            }
        }


        /// <summary>
        /// Re-assigns all spiral tunnel inspection measurements of a (to be deleted) Spiral inspection to an 
        /// inspection entity, if one is available
        /// </summary>
        /// <param name="dbUserContext"></param>
        /// <param name="deletedInspection"></param>
        private static void ReassignSpiralloMeasurements(WCUSEREntities dbUserContext, SECINSP deletedInspection)
        {
            // Picks the target as the other non-deleted inspection of the same section with the
            // latest INS_StartDate. Example: with an older inspection X and a newer Y besides the
            // deleted one, the measurements go to Y.
            Guid targetInspectionPk = dbUserContext.SECINSP
                .Where(t => t.INS_Section_FK == deletedInspection.INS_Section_FK
                && t.INS_Deleted == null
                && t.INS_PK != deletedInspection.INS_PK)
                .OrderByDescending(t => t.INS_StartDate)
                .Select(t => t.INS_PK)
                .FirstOrDefault();
            // FirstOrDefault on an empty result gives Guid.Empty, meaning no other live inspection
            // exists; the measurements then stay on the deleted inspection.
            if (targetInspectionPk == Guid.Empty)
                return;

            // Let's find the measurements we need to move to our target inspection
            var spiralMeasurements = dbUserContext.SECMES
                    .Where(t => t.MES_Inspection_FK == deletedInspection.INS_PK
                    && (t.MES_Type == "SPIR" || t.MES_Type == "TOF")
                    && (t.MES_Deleted == null || t.MES_Deleted == deletedInspection.INS_Deleted));

            // move them
            foreach (var spiralMeasurement in spiralMeasurements)
            {
                // Changing the foreign key on each tracked measurement moves it to the target;
                // nothing reaches the database until the context is saved.
                spiralMeasurement.MES_Inspection_FK = targetInspectionPk;
            }
        }


        /// <summary>
        /// Deletes related objects (like observations or media) from an entity
        /// </summary>
        /// <param name="dbUserContext"></param>
        /// <param name="theObject"></param>
        /// <param name="deleteTime"></param>
        private static void DeleteRelatedSubObjects(this WCUSEREntities dbUserContext, EntityObject theObject, DateTime? deleteTime)
        {
            // Reset for each related end below, so it only ever describes the relationship being
            // looked at.
            bool objectHasLinkedChildren = false;

            Type theType = theObject.GetType();
            // is there any child that is not deleted by the database?
            var relatedEnds = dbUserContext.ObjectStateManager.GetRelationshipManager(theObject).GetAllRelatedEnds();
            foreach (IRelatedEnd relatedEnd in relatedEnds)
            {
                objectHasLinkedChildren = false;
                string otherEndName = "";
                if (relatedEnd.RelationshipSet != null)
                {
                    // A relationship counts when any of its ends declares cascade delete, and the
                    // name of the last non-cascading end is kept as the property to follow.
                    // Example: for a one-to-many link with cascade on the parent end, otherEndName
                    // becomes the child end's role name.
                    foreach (RelationshipEndMember edmMember in relatedEnd.RelationshipSet.ElementType.RelationshipEndMembers)
                    {
                        if (edmMember.DeleteBehavior == OperationAction.Cascade)
                        {
                            objectHasLinkedChildren = true;
                        }
                        else
                        {
                            otherEndName = edmMember.Name;
                        }
                    }
                }
                // Both conditions are needed, so a cascading relationship with no non-cascading
                // end, such as one with cascade on both ends, is skipped.
                if (objectHasLinkedChildren && otherEndName != "")
                {
                    // The end's role name is looked up as a property on the runtime type; when the
                    // type has no property of that name, the relationship is skipped.
                    PropertyInfo prop = theType.GetProperty(otherEndName);
                    if (prop != null)
                    {
                        // The property value is treated as a collection; a null value skips the
                        // relationship.
                        IEnumerable propResult = (IEnumerable)prop.GetValue(theObject, null);
                        if (propResult != null)
                        {
                            // The children are copied to a list first, so the recursive
                            // MarkDeleted calls run over a fixed snapshot and not over the live
                            // navigation collection.
                            List<EntityObject> entitiesToDelete = new List<EntityObject>();
                            foreach (var subEntity in propResult)
                            {
                                entitiesToDelete.Add((EntityObject)subEntity);
                            }
                            foreach (EntityObject subEntity in entitiesToDelete)
                            {
                                // Children get updateFlags false and the parent's delete time, and
                                // each one repeats this walk, so the delete also reaches
                                // grandchildren.
                                MarkDeleted(dbUserContext, subEntity, false, deleteTime);
                            }
                        }
                    }
                }
            }

            // Connect deletion for sections and nodes
            if (theType == typeof(SECTION) || theType == typeof(NODE))
            {
                // Job positions are found by a query on POS_Object_REF, not through the related
                // ends above, using the OBJ_PK of the section or node.
                var jobPosPk = theType == typeof(SECTION) ? ((SECTION)theObject).OBJ_PK : ((NODE)theObject).OBJ_PK;
                // ToArray materialises the positions before they are marked, and the same array
                // supplies the primary keys for the next query.
                var lstJobPos = dbUserContext.JOBPOS.Where(t => t.POS_Object_REF != null && t.POS_Object_REF.Value == jobPosPk && t.POS_Deleted == null).ToArray();
                foreach (var jobPos in lstJobPos)
                {
                    MarkDeleted(dbUserContext, jobPos, false, deleteTime);
                }

                var lstJobPosPks = lstJobPos.Select(t => t.POS_PK).ToList();
                // Live JOBINVPOS rows whose POS_JobPos_REF is one of these keys are marked with
                // the same time; Contains becomes an IN test in the query, and an empty list
                // matches nothing.
                var lstJobInvPos = dbUserContext.JOBINVPOS.Where(t => t.POS_Deleted == null && t.POS_JobPos_REF != null && lstJobPosPks.Contains(t.POS_JobPos_REF.Value)).ToArray();
                foreach (var jobinvpos in lstJobInvPos)
                {
                    MarkDeleted(dbUserContext, jobinvpos, false, deleteTime);
                }
            }
            else
            {
                // Delete physical media files from file system
                // Documents
                var docu = theObject as DOCU;
                // At most one media kind can match; each branch returns after handling its file,
                // so the remaining tests are skipped.
                if (docu != null)
                {
                    DeleteMediaFile(dbUserContext, docu);
                    return;
                }

                // Inspection media
                SECOBSMM secObsMM = theObject as SECOBSMM;
                if (secObsMM != null)
                {
                    dbUserContext.DeleteMediaFile(secObsMM);
                    return;
                }

                // Chamber media
                JOBPOSMM jobPosMM = theObject as JOBPOSMM;
                if (jobPosMM != null)
                {
                    dbUserContext.DeleteMediaFile(jobPosMM);
                    return;
                }

                // Node media
                NODOBSMM nodObsMM = theObject as NODOBSMM;
                if (nodObsMM != null)
                {
                    dbUserContext.DeleteMediaFile(nodObsMM);
                }
            }
        }


        /// <summary>
        /// Creates a history entry for an object deletion to the corrsponding database table
        /// </summary>
        /// <param name="theObject">The Entity Object to create the history for</param>
        private static void DeleteObjectCreateHistoryRecord(this WCUSEREntities dbUserContext, EntityObject theObject)
        {
            // Built once per call from the application title, the machine name and the Windows
            // domain and user name; it opens the memo of whichever entry is written below.
            string createMemoString = "Deleted with " + TORLATIXCommon.Application.Title + " on computer \"" +
                                          Environment.MachineName + "\", windows user \"" +
                                          Environment.UserDomainName + @"\" + Environment.UserName + "\".";
            // Stored in H_Concerning of every history entry written here.
            string createString = "DeletionDateTime";


            // The type tests run in order and the first match writes one entry and returns; types
            // not listed get no history record. Sections and nodes go to PROJHIST, section
            // inspections, measurements, observations and media to SECHIST, and node items to
            // NODHIST.
            SECTION s = theObject as SECTION;
            if (s != null)
            {
                // Laterals and ordinary sections get different entry texts, chosen by
                // V_OBJ_IsLateral.
                var projHistPresetSectionCreatedType = s.V_OBJ_IsLateral ? "Lateral deleted" : "Section deleted";
                // ObjectCreator is the open project's unless one was set.
                PROJHIST history = ObjectCreator.NewHistory<PROJHIST>(projHistPresetSectionCreatedType, "MEM", "CLO");
                // A section without a project gets the default value of the key type.
                history.H_Project_FK = s.OBJ_Project_FK.GetValueOrDefault();
                history.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;
                history.H_Concerning = createString;
                // The memo is the common text followed by the section's primary key and its
                // OBJ_Key in quotes.
                history.H_Memo = string.Format("{0} OBJ_PK={1}, OBJ_Key='{2}'", createMemoString, s.OBJ_PK, s.OBJ_Key);
                dbUserContext.PROJHIST.AddObject(history);
                return;
            }

            SECINSP i = theObject as SECINSP;
            if (i != null)
            {
                // Inspection entries are filed under the inspection's section through
                // INS_Section_FK.
                SECHIST history = ObjectCreator.NewHistory<SECHIST>("Inspection deleted", "MEM", "CLO");
                history.H_Section_FK = i.INS_Section_FK;
                history.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;
                history.H_Concerning = createString;
                history.H_Memo = string.Format("{0} INS_PK={1}, INS_Key='{2}'", createMemoString, i.INS_PK, i.INS_Key);
                dbUserContext.SECHIST.AddObject(history);
                return;
            }

            SECMES m = theObject as SECMES;
            if (m != null)
            {
                // Measurements reach their section through the parent inspection, so m.SECINSP has
                // to be loadable here.
                SECINSP ins = m.SECINSP;
                SECHIST history = ObjectCreator.NewHistory<SECHIST>("Measurement deleted", "MEM", "CLO");
                history.H_Section_FK = ins.INS_Section_FK;
                history.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;
                history.H_Concerning = createString;
                history.H_Memo = string.Format("{0} MES_PK={1}, MES_Type='{2}', MES_Name='{3}', INS_PK={4}, INS_Key='{5}'", 
                    createMemoString, m.MES_PK, m.MES_Type, m.MES_Name, ins.INS_PK, ins.INS_Key);
                dbUserContext.SECHIST.AddObject(history);
                return;
            }

            SECOBS obs = theObject as SECOBS;
            if (obs != null)
            {
                // Observations are filed under the section of their inspection, and the memo adds
                // the op code next to both keys.
                SECINSP ins = obs.SECINSP;
                SECHIST history = ObjectCreator.NewHistory<SECHIST>("Observation deleted", "MEM", "CLO");
                history.H_Section_FK = ins.INS_Section_FK;
                history.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;
                history.H_Concerning = createString;
                history.H_Memo = string.Format("{0} OBS_PK={1}, OBS_OpCode='{2}', INS_PK={3}, INS_Key='{4}'", 
                    createMemoString, obs.OBS_PK, obs.OBS_OpCode, ins.INS_PK, ins.INS_Key);
                dbUserContext.SECHIST.AddObject(history);
                return;
            }

            SECOBSMM mm = theObject as SECOBSMM;
            if (mm != null)
            {
                // Media records go two levels up, from the media to its observation to its
                // inspection, and the memo records type, file name and both parent keys.
                SECOBS mmObs = mm.SECOBS;
                SECINSP ins = mmObs.SECINSP;
                SECHIST history = ObjectCreator.NewHistory<SECHIST>("Media deleted", "MEM", "CLO");
                history.H_Section_FK = ins.INS_Section_FK;
                history.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;
                history.H_Concerning = createString;
                history.H_Memo = string.Format("{0} OMM_Type='{1}', OMM_FileName='{2}', OBS_PK={3}, OBS_OpCode='{4}', INS_PK={5}, INS_Key='{6}'", 
                    createMemoString, mm.OMM_Type, mm.OMM_FileName, mmObs.OBS_PK, mmObs.OBS_OpCode, ins.INS_PK, ins.INS_Key);
                dbUserContext.SECHIST.AddObject(history);
                return;
            }

            NODE s2 = theObject as NODE;
            if (s2 != null)
            {
                // Nodes, like sections, are recorded at project level in PROJHIST.
                PROJHIST history = ObjectCreator.NewHistory<PROJHIST>("Node deleted", "MEM", "CLO");
                history.H_Project_FK = s2.OBJ_Project_FK.GetValueOrDefault();
                history.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;
                history.H_Concerning = createString;
                history.H_Memo = string.Format("{0} OBJ_PK={1}, OBJ_Key='{2}'", createMemoString, s2.OBJ_PK, s2.OBJ_Key);
                dbUserContext.PROJHIST.AddObject(history);
                return;
            }

            NODENTRY nodEntry = theObject as NODENTRY;
            if (nodEntry != null)
            {
                // Node entries and parts are filed under their node through NOE_Node_FK and
                // NOP_Node_FK.
                NODHIST history = ObjectCreator.NewHistory<NODHIST>("Node entry deleted", "MEM", "CLO");
                history.H_Node_FK = nodEntry.NOE_Node_FK;
                history.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;
                history.H_Concerning = createString;
                history.H_Memo = string.Format("{0} NOE_PK={1}, NOE_Key='{2}'", createMemoString, nodEntry.NOE_PK, nodEntry.NOE_Key);
                dbUserContext.NODHIST.AddObject(history);
                return;
            }

            var nodPart = theObject as NODPART;
            if (nodPart != null)
            {
                NODHIST history = ObjectCreator.NewHistory<NODHIST>("Node part deleted", "MEM", "CLO");
                history.H_Node_FK = nodPart.NOP_Node_FK;
                history.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;
                history.H_Concerning = createString;
                history.H_Memo = string.Format("{0} NOP_PK={1}, NOP_Key='{2}'", createMemoString, nodPart.NOP_PK, nodPart.NOP_Key);
                dbUserContext.NODHIST.AddObject(history);
                return;
            }

            NODINSP insp = theObject as NODINSP;
            if (insp != null)
            {
                // Uses the same entry text as a section inspection but writes it to NODHIST under
                // the inspection's node.
                NODHIST history = ObjectCreator.NewHistory<NODHIST>("Inspection deleted", "MEM", "CLO");
                history.H_Node_FK = insp.INS_Node_FK;
                history.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;
                history.H_Concerning = createString;
                history.H_Memo = string.Format("{0} INS_PK={1}, INS_Key='{2}'", createMemoString, insp.INS_PK, insp.INS_Key);
                dbUserContext.NODHIST.AddObject(history);
                return;
            }

            NODMES mes = theObject as NODMES;
            if (mes != null)
            {
                // Node measurements are filed under the node of their NODINSP, with the same memo
                // layout as section measurements.
                NODINSP insp2 = mes.NODINSP;
                NODHIST nodHist = ObjectCreator.NewHistory<NODHIST>("Measurement deleted", "MEM", "CLO");
                nodHist.H_Node_FK = insp2.INS_Node_FK;
                nodHist.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;
                nodHist.H_Concerning = createString;
                nodHist.H_Memo = string.Format("{0} MES_PK={1}, MES_Type='{2}', MES_Name='{3}', INS_PK={4}, INS_Key='{5}'", 
                    createMemoString, mes.MES_PK, mes.MES_Type, mes.MES_Name, insp2.INS_PK, insp2.INS_Key);
                dbUserContext.NODHIST.AddObject(nodHist);
                return;
            }

            NODOBS observation = theObject as NODOBS;
            if (observation != null)
            {
                NODINSP insp3 = observation.NODINSP;
                NODHIST nodHist2 = ObjectCreator.NewHistory<NODHIST>("Observation deleted", "MEM", "CLO");
                nodHist2.H_Node_FK = insp3.INS_Node_FK;
                nodHist2.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;
                nodHist2.H_Concerning = createString;
                nodHist2.H_Memo = string.Format("{0} OBS_PK={1}, OBS_OpCode='{2}', INS_PK={3}, INS_Key='{4}'", 
                    createMemoString, observation.OBS_PK, observation.OBS_OpCode, insp3.INS_PK, insp3.INS_Key);
                dbUserContext.NODHIST.AddObject(nodHist2);
                return;
            }

            NODOBSMM nodObsMM = theObject as NODOBSMM;
            if (nodObsMM != null)
            {
                // Two levels up, as for section media; this last case ends the method without a
                // return.
                NODOBS obs2 = nodObsMM.NODOBS;
                NODINSP ins2 = obs2.NODINSP;
                NODHIST history = ObjectCreator.NewHistory<NODHIST>("Media deleted", "MEM", "CLO");
                history.H_Node_FK = ins2.INS_Node_FK;
                history.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;
                history.H_Concerning = createString;
                history.H_Memo = string.Format("{0} OMM_Type='{1}', OMM_FileName='{2}', OBS_PK={3}, OBS_OpCode='{4}', INS_PK={5}, INS_Key='{6}'", 
                    createMemoString, nodObsMM.OMM_Type, nodObsMM.OMM_FileName, obs2.OBS_PK, obs2.OBS_OpCode, ins2.INS_PK, ins2.INS_Key);
                dbUserContext.NODHIST.AddObject(history);
            }
        }

        /// <summary>
        /// Moves the file or folder behind a section media record into the trash only when no other
        /// live SECOBSMM record of the same type still refers to it. With both name and path set
        /// both must match, with one set only that one is compared, and with neither nothing is
        /// moved.
        /// </summary>
        private static void DeleteMediaFile(this WCUSEREntities dbUserContext, SECOBSMM obsMM)
        {
            string filename = "";
            string fileExtension;
            string supposeFile;
            bool hasToDelete = false;

            if (!String.IsNullOrEmpty(obsMM.OMM_FileName) && !String.IsNullOrEmpty(obsMM.OMM_FilePath))
            {
                // Example: with two live PI1 records naming the same file, deleting the first
                // finds the second and leaves the file in place.
                hasToDelete = !dbUserContext.SECOBSMM.Any(f =>
                    f.OMM_Type == obsMM.OMM_Type &&
                    f.OMM_FileName == obsMM.OMM_FileName &&
                    f.OMM_FilePath == obsMM.OMM_FilePath &&
                    f.OMM_PK != obsMM.OMM_PK &&
                    f.OMM_Deleted == null);
            }
            else
                if (!String.IsNullOrEmpty(obsMM.OMM_FileName))
            {
                hasToDelete = !dbUserContext.SECOBSMM.Any(f =>
                    f.OMM_Type == obsMM.OMM_Type &&
                    f.OMM_FileName == obsMM.OMM_FileName &&
                    f.OMM_PK != obsMM.OMM_PK &&
                    f.OMM_Deleted == null);
            }
            else
                    if (!String.IsNullOrEmpty(obsMM.OMM_FilePath))
            {
                hasToDelete = !dbUserContext.SECOBSMM.Any(f =>
                    f.OMM_Type == obsMM.OMM_Type &&
                    f.OMM_FilePath == obsMM.OMM_FilePath &&
                    f.OMM_PK != obsMM.OMM_PK &&
                    f.OMM_Deleted == null);
            }

            if (!hasToDelete)
                return;

            switch (obsMM.OMM_Type)
            {
                // SP shares the picture handling with PI1 to PI6.
                case "SP":
                case "PI1":
                case "PI2":
                case "PI3":
                case "PI4":
                case "PI5":
                case "PI6":
                    // Directory here is this class's property, not System.IO.Directory; when the
                    // source file is missing, nothing is moved.
                    filename = System.IO.Path.Combine(Directory.PictureSecPath, obsMM.OMM_FileName);

                    if (!System.IO.File.Exists(filename)) break;
                    supposeFile = System.IO.Path.Combine(Directory.TrashPictureSecPath, obsMM.OMM_FileName);
                    if (System.IO.File.Exists(supposeFile))
                    {
                        // On a name clash in the trash the target gets a new name from
                        // GetNextFileName, and OMM_FileName takes that name so the record points
                        // at the trashed copy.
                        supposeFile = FastFileAction.GetNextFileName(supposeFile);
                        obsMM.OMM_FileName = System.IO.Path.GetFileName(supposeFile);
                    }
                    FastFileAction.Move(filename, supposeFile);
                    break;

                // Clips move from the section video folder, together with a text index file that
                // may sit next to them.
                case "CLI":
                case "CL2":
                case "CL3":
                    filename = System.IO.Path.Combine(Directory.VideoSecPath, obsMM.OMM_FileName);

                    if (!System.IO.File.Exists(filename)) break;
                    supposeFile = System.IO.Path.Combine(Directory.TrashVideoSecPath, obsMM.OMM_FileName);
                    if (System.IO.File.Exists(supposeFile))
                    {
                        supposeFile = FastFileAction.GetNextFileName(supposeFile);
                        obsMM.OMM_FileName = System.IO.Path.GetFileName(supposeFile);
                    }
                    FastFileAction.Move(filename, supposeFile);

                    // The index is looked up under the original clip name and moved under the
                    // clip's final trash name, so the pair still matches after a rename.
                    fileExtension = System.IO.Path.ChangeExtension(filename, "txt");
                    if (!System.IO.File.Exists(fileExtension)) break;

                    supposeFile = System.IO.Path.ChangeExtension(supposeFile, "txt");
                    // An index already at that place is overwritten rather than renamed, and the
                    // overwrite is logged.
                    if (System.IO.File.Exists(supposeFile))
                    {
                        _logger.Info($"Media index file {supposeFile} was overwritten with {fileExtension} while deleting");
                        FastFileAction.Move(fileExtension, supposeFile, true);
                    }
                    else
                        FastFileAction.Move(fileExtension, supposeFile);
                    break;

                case "SCA":
                    {
                        // Scan media are whole folders: OMM_FilePath names a folder relative to
                        // the ScanEx module folder, and it is moved as one unit.
                        string sourcePath = System.IO.Path.Combine(Directory.ModuleScanExPath, obsMM.OMM_FilePath);
                        string targetPath = System.IO.Path.Combine(Directory.TrashModuleScanExPath, obsMM.OMM_FilePath);
                        // System.IO.Directory is written out because Directory alone means this
                        // class's property.
                        if (!System.IO.Directory.Exists(sourcePath)) break;
                        if (System.IO.Directory.Exists(targetPath))
                        {
                            targetPath = FastFileAction.GetNextFileName(targetPath);
                            // On a name clash the stored path becomes the folder name of the
                            // new target path.
                            obsMM.OMM_FilePath = System.IO.Path.GetFileName(targetPath);
                        }
                        System.IO.Directory.Move(sourcePath, targetPath);
                    }
                    break;

                case "SON":
                    // Sonar folders follow the same rule as scans; the nested if does what the
                    // break does in the SCA case.
                    string sourcePath2 = System.IO.Path.Combine(Directory.ModuleSonarPath, obsMM.OMM_FilePath);
                    string targetPath2 = System.IO.Path.Combine(Directory.TrashModuleSonarPath, obsMM.OMM_FilePath);
                    if (System.IO.Directory.Exists(sourcePath2))
                    {
                        if (System.IO.Directory.Exists(targetPath2))
                        {
                            targetPath2 = FastFileAction.GetNextFileName(targetPath2);
                            obsMM.OMM_FilePath = System.IO.Path.GetFileName(targetPath2);
                        }
                        System.IO.Directory.Move(sourcePath2, targetPath2);
                    }
                    break;
            }
        }

        /// <summary>
        /// Position media compare by file name when one is set and only otherwise by path, never by
        /// both. Their files live in the same section picture and video folders as SECOBSMM files.
        /// </summary>
        private static void DeleteMediaFile(this WCUSEREntities dbUserContext, JOBPOSMM obsMM)
        {
            string filename = "";
            string fileExtension;
            string supposeFile;
            bool hasToDelete = false;

            if (!String.IsNullOrEmpty(obsMM.OMM_FileName))
            {
                hasToDelete = !dbUserContext.JOBPOSMM.Any(f =>
                    f.OMM_Type == obsMM.OMM_Type &&
                    f.OMM_FileName == obsMM.OMM_FileName &&
                    f.OMM_PK != obsMM.OMM_PK &&
                    f.OMM_Deleted == null);
            }
            else if (!String.IsNullOrEmpty(obsMM.OMM_FilePath))
            {
                hasToDelete = !dbUserContext.JOBPOSMM.Any(f =>
                    f.OMM_Type == obsMM.OMM_Type &&
                    f.OMM_FilePath == obsMM.OMM_FilePath &&
                    f.OMM_PK != obsMM.OMM_PK &&
                    f.OMM_Deleted == null);
            }

            if (!hasToDelete)
                return;

            // Only picture and clip types move files; any other type code leaves the file where it
            // is.
            switch (obsMM.OMM_Type)
            {
                case "PI1":
                case "PI2":
                case "PI3":
                case "PI4":
                case "PI5":
                case "PI6":
                    filename = System.IO.Path.Combine(Directory.PictureSecPath, obsMM.OMM_FileName);

                    if (!System.IO.File.Exists(filename)) break;
                    supposeFile = System.IO.Path.Combine(Directory.TrashPictureSecPath, obsMM.OMM_FileName);
                    if (System.IO.File.Exists(supposeFile))
                    {
                        supposeFile = FastFileAction.GetNextFileName(supposeFile);
                        obsMM.OMM_FileName = System.IO.Path.GetFileName(supposeFile);
                    }
                    FastFileAction.Move(filename, supposeFile);
                    break;

                case "CL2":
                case "CL3":
                case "CLI":
                    filename = System.IO.Path.Combine(Directory.VideoSecPath, obsMM.OMM_FileName);

                    if (!System.IO.File.Exists(filename)) break;
                    supposeFile = System.IO.Path.Combine(Directory.TrashVideoSecPath, obsMM.OMM_FileName);
                    if (System.IO.File.Exists(supposeFile))
                    {
                        supposeFile = FastFileAction.GetNextFileName(supposeFile);
                        obsMM.OMM_FileName = System.IO.Path.GetFileName(supposeFile);
                    }
                    FastFileAction.Move(filename, supposeFile);

                    fileExtension = System.IO.Path.ChangeExtension(filename, "txt");
                    if (!System.IO.File.Exists(fileExtension)) break;

                    supposeFile = System.IO.Path.ChangeExtension(supposeFile, "txt");
                    if (System.IO.File.Exists(supposeFile))
                    {
                        _logger.Info($"Media index file {supposeFile} was overwritten with {fileExtension} while deleting");
                        FastFileAction.Move(fileExtension, supposeFile, true);
                    }
                    else
                        FastFileAction.Move(fileExtension, supposeFile);
                    break;
            }
        }

        /// <summary>
        /// Node media use the node picture and video folders but the scan and sonar folders shared
        /// with section media; the shared-file test is the same as for SECOBSMM.
        /// </summary>
        private static void DeleteMediaFile(this WCUSEREntities dbUserContext, NODOBSMM nodobsmm)
        {
            string filename = "";
            string fileExtension;
            string supposeFile;
            bool hasToDelete = false;

            if (!String.IsNullOrEmpty(nodobsmm.OMM_FileName) && !String.IsNullOrEmpty(nodobsmm.OMM_FilePath))
            {
                hasToDelete = !dbUserContext.NODOBSMM.Any(f =>
                    f.OMM_Type == nodobsmm.OMM_Type &&
                    f.OMM_FilePath == nodobsmm.OMM_FilePath  &&
                    f.OMM_FileName == nodobsmm.OMM_FileName &&
                    f.OMM_PK != nodobsmm.OMM_PK &&
                    f.OMM_Deleted == null);
            }
            else
                if (!String.IsNullOrEmpty(nodobsmm.OMM_FileName))
            {
                hasToDelete = !dbUserContext.NODOBSMM.Any(f =>
                    f.OMM_Type == nodobsmm.OMM_Type &&
                    f.OMM_FileName == nodobsmm.OMM_FileName &&
                    f.OMM_PK != nodobsmm.OMM_PK &&
                    f.OMM_Deleted == null);
            }
            else
                    if (!String.IsNullOrEmpty(nodobsmm.OMM_FilePath))
            {
                hasToDelete = !dbUserContext.NODOBSMM.Any(f =>
                    f.OMM_Type == nodobsmm.OMM_Type &&
                    f.OMM_FilePath == nodobsmm.OMM_FilePath &&
                    f.OMM_PK != nodobsmm.OMM_PK &&
                    f.OMM_Deleted == null);
            }

            if (!hasToDelete)
                return;

            switch (nodobsmm.OMM_Type)
            {
                // SP is handled with PI1 to PI6, as for section media.
                case "SP":
                case "PI1":
                case "PI2":
                case "PI3":
                case "PI4":
                case "PI5":
                case "PI6":
                    filename = System.IO.Path.Combine(Directory.PictureNodPath, nodobsmm.OMM_FileName);

                    if (!System.IO.File.Exists(filename)) break;
                    supposeFile = System.IO.Path.Combine(Directory.TrashPictureNodPath, nodobsmm.OMM_FileName);
                    if (System.IO.File.Exists(supposeFile))
                    {
                        supposeFile = FastFileAction.GetNextFileName(supposeFile);
                        nodobsmm.OMM_FileName = System.IO.Path.GetFileName(supposeFile);
                    }
                    FastFileAction.Move(filename, supposeFile);
                    break;

                case "CLI":
                case "CL2":
                case "CL3":
                    filename = System.IO.Path.Combine(Directory.VideoNodPath, nodobsmm.OMM_FileName);

                    if (!System.IO.File.Exists(filename)) break;
                    supposeFile = System.IO.Path.Combine(Directory.TrashVideoNodPath, nodobsmm.OMM_FileName);
                    if (System.IO.File.Exists(supposeFile))
                    {
                        supposeFile = FastFileAction.GetNextFileName(supposeFile);
                        nodobsmm.OMM_FileName = System.IO.Path.GetFileName(supposeFile);
                    }
                    FastFileAction.Move(filename, supposeFile);

                    fileExtension = System.IO.Path.ChangeExtension(filename, "txt");
                    if (!System.IO.File.Exists(fileExtension)) break;

                    supposeFile = System.IO.Path.ChangeExtension(supposeFile, "txt");
                    if (System.IO.File.Exists(supposeFile))
                    {
                        _logger.Info($"Media index file {supposeFile} was overwritten with {fileExtension} while deleting");
                        FastFileAction.Move(fileExtension, supposeFile, true);
                    }
                    else
                        FastFileAction.Move(fileExtension, supposeFile);
                    break;

                case "SCA":
                    // A node scan folder is moved only when the file name contains EXPORT.X3D in
                    // any letter case; other scan records keep their folder.
                    if (nodobsmm.OMM_FileName != null && nodobsmm.OMM_FileName.ToUpper().Contains("EXPORT.X3D"))
                    {
                        string sourcePath = System.IO.Path.Combine(Directory.ModuleScanExPath, nodobsmm.OMM_FilePath);
                        string targetPath = System.IO.Path.Combine(Directory.TrashModuleScanExPath, nodobsmm.OMM_FilePath);
                        if (!System.IO.Directory.Exists(sourcePath)) break;
                        if (System.IO.Directory.Exists(targetPath))
                        {
                            targetPath = FastFileAction.GetNextFileName(targetPath);
                            nodobsmm.OMM_FilePath = System.IO.Path.GetFileName(targetPath);
                        }
                        System.IO.Directory.Move(sourcePath, targetPath);
                    }
                    break;

                case "CSC":
                    {
                        // Clever-scan folders occur only for node media; they move from the
                        // clever-scan module folder to its trash folder, with the same rename on a
                        // clash.
                        string sourcePath = System.IO.Path.Combine(Directory.ModuleCleverScanPath, nodobsmm.OMM_FilePath);
                        string targetPath = System.IO.Path.Combine(Directory.TrashModuleCleverScanPath, nodobsmm.OMM_FilePath);
                        if (!System.IO.Directory.Exists(sourcePath)) break;
                        if (System.IO.Directory.Exists(targetPath))
                        {
                            targetPath = FastFileAction.GetNextFileName(targetPath);
                            nodobsmm.OMM_FilePath = System.IO.Path.GetFileName(targetPath);
                        }
                        System.IO.Directory.Move(sourcePath, targetPath);
                    }
                    break;

                case "SON":
                    string sourcePath2 = System.IO.Path.Combine(Directory.ModuleSonarPath, nodobsmm.OMM_FilePath);
                    string targetPath2 = System.IO.Path.Combine(Directory.TrashModuleSonarPath, nodobsmm.OMM_FilePath);
                    if (System.IO.Directory.Exists(sourcePath2))
                    {
                        if (System.IO.Directory.Exists(targetPath2))
                        {
                            targetPath2 = FastFileAction.GetNextFileName(targetPath2);
                            nodobsmm.OMM_FilePath = System.IO.Path.GetFileName(targetPath2);
                        }
                        System.IO.Directory.Move(sourcePath2, targetPath2);
                    }
                    break;
            }
        }

        /// <summary>
        /// Documents use the same shared-file test over DOCU records, then handle only the type
        /// PRJ_PI; other document types keep their files.
        /// </summary>
        private static void DeleteMediaFile(this WCUSEREntities dbUserContext, DOCU docu)
        {
            string filename = "";
            bool hasToDelete = false;

            if (!String.IsNullOrEmpty(docu.DOC_FileName) && !String.IsNullOrEmpty(docu.DOC_FilePath))
            {
                hasToDelete = !dbUserContext.DOCU.Any(f =>
                    f.DOC_Type == docu.DOC_Type &&
                    f.DOC_FileName == docu.DOC_FileName &&
                    f.DOC_FilePath == docu.DOC_FilePath &&
                    f.DOC_PK != docu.DOC_PK &&
                    f.DOC_Deleted == null);
            }
            else if (!String.IsNullOrEmpty(docu.DOC_FileName))
            {
                hasToDelete = !dbUserContext.DOCU.Any(f =>
                    f.DOC_Type == docu.DOC_Type &&
                    f.DOC_FileName == docu.DOC_FileName &&
                    f.DOC_PK != docu.DOC_PK &&
                    f.DOC_Deleted == null);
            }
            else if (!String.IsNullOrEmpty(docu.DOC_FilePath))
            {
                hasToDelete = !dbUserContext.DOCU.Any(f =>
                    f.DOC_Type == docu.DOC_Type &&
                    f.DOC_FilePath == docu.DOC_FilePath &&
                    f.DOC_PK != docu.DOC_PK &&
                    f.DOC_Deleted == null);
            }

            if (!hasToDelete)
                return;

            string directory;
            string sourceFile;
            FileInfo fileToMove;
            if (docu.DOC_Type.Equals("PRJ_PI")) //Project documents
            {
                directory = Directory.PictureProjectPath;
                sourceFile = System.IO.Path.Combine(directory, docu.DOC_FileName);
                // The source file's existence is checked first, and when it is missing nothing
                // else happens.
                if (System.IO.File.Exists(sourceFile))
                {
                    directory = Directory.TrashPictureProjectPath;
                    fileToMove = new FileInfo(System.IO.Path.Combine(directory, docu.DOC_FileName));
                    // The trash folder is created when missing, so its absence does not stop the
                    // move.
                    if (!fileToMove.Directory.Exists)
                        fileToMove.Directory.Create();

                    if (fileToMove.Exists)
                    {
                        // Strips the extension. Example: report.pdf gives report, with extension
                        // .pdf.
                        string fileNameWihtoutExtension = fileToMove.Name.Substring(0, fileToMove.Name.Length - fileToMove.Extension.Length);
                        // 40 leaves room for an underscore and a 36-character Guid. Example: with
                        // .pdf the name may have up to 211 characters, and 211 + 37 + 4 = 252
                        // stays under 255; longer names are replaced by the Guid alone.
                        if (fileNameWihtoutExtension.Length <= 255 - fileToMove.Extension.Length - 40)//40 - length of guid
                        {
                            fileNameWihtoutExtension = fileNameWihtoutExtension + "_" + Guid.NewGuid().ToString();
                        }
                        else
                            fileNameWihtoutExtension = Guid.NewGuid().ToString();
                        // GetValidFileName is applied to the full name with its extension before
                        // the final path is built.
                        fileNameWihtoutExtension = V9FileStructure.GetValidFileName(fileNameWihtoutExtension + fileToMove.Extension);
                        fileToMove = new FileInfo(System.IO.Path.Combine(fileToMove.Directory.FullName, fileNameWihtoutExtension));
                    }
                    // File.Move is called directly here, not FastFileAction; after a clash the
                    // target carries a fresh Guid in its name.
                    System.IO.File.Move(sourceFile, fileToMove.FullName);
                }
            }
        }
    }
}
