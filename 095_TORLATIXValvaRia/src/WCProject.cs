/*
 * Attaches new video and scan files to observation records and job positions, and marks entities
 * deleted, sending change messages after the save. The public SaveNewVideo picks a private
 * overload by the runtime type of the entity; each overload adds one multimedia row inside a
 * UserDatabase.ExecuteAction callback. For node observations the inspection's start date and time
 * are pulled back to the earliest clip. SaveNewScan replaces any existing "SCA" items of an
 * observation with one new scan row and commits once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Environment = System.Environment;

namespace TORLATIX.ValvaRia
{
    public partial class WCProject
    {
        #region Methods

        /// <summary>
        /// Sets both the start date and start time to the earlier of newDate and the oldest "CLI"
        /// media date on the inspection's non-deleted observations. A null newDate changes nothing.
        /// </summary>
        private void UpdateInspectionStartDateTime(SECINSP inspection, WCUSEREntities context, DateTime? newDate)
        {
            if (!newDate.HasValue)
                return;

            // The keys are loaded into an array first, so the media query below can filter them
            // with Contains.
            var inspectionObservations = context.SECOBS.Where(obs => obs.OBS_Deleted == null && obs.OBS_Inspection_FK == inspection.INS_PK)
                .Select(obs => obs.OBS_PK).ToArray();

            var image = context.SECOBSMM.Where(mm => mm.OMM_Deleted == null && inspectionObservations.Contains(mm.OMM_Observation_FK)
                                                    && mm.OMM_Type == "CLI").OrderBy(mm => mm.OMM_CreationDate).FirstOrDefault();

            // If there is no clip, or the first clip in the ordering has no creation date, newDate
            // is used as it is.
            if (image == null || !image.OMM_CreationDate.HasValue)
            {
                inspection.INS_StartDate = inspection.INS_StartTime = newDate;
                return;
            }

            inspection.INS_StartDate = inspection.INS_StartTime =
                image.OMM_CreationDate < newDate ? image.OMM_CreationDate : newDate;
        }

        /// <summary>
        /// With "CLI" requested and a clip already attached, the old clip's file and row are
        /// removed first, so one clip replaces another. With no clip attached, the type is forced
        /// to "CLI" whatever was requested. With a clip attached and another type requested, the
        /// old clip is kept.
        /// </summary>
        private string SaveNewVideo(NODOBS observation, FileInfo videoFile, string multimediaType)
        {
            var ommType = multimediaType;
            var videoFileName = videoFile.Name;
            var attachedClip = GetAttachedClip(observation);
            if (attachedClip != null && ommType == "CLI")
            {
                UserDatabase.ExecuteAction(context =>
                    {
                        // A missing file is not an error; a file that exists but cannot be deleted
                        // throws message 15183 with its name, before the row is removed.
                        if (File.Exists(Path.Combine(videoFile.DirectoryName, attachedClip.OMM_FilePath)) &&
                            !ShellFile.DeleteFile(Path.Combine(videoFile.DirectoryName, attachedClip.OMM_FilePath)))
                        {
                            throw new Exception(string.Format(TORLATIX.Core.Messaging.GetMessage(15183), attachedClip.OMM_FilePath));
                        }

                        context.NODOBSMM.DeleteObject(attachedClip);
                    });
            }
            else if (attachedClip == null)
            {
                ommType = "CLI";
            }

            UserDatabase.ExecuteAction(context =>
                {
                    // Attaching the observation lets this context track the new media row and the
                    // change to the inspection's dates through observation.NODINSP.
                    context.NODOBS.Attach(observation);
                    var newMedia = observation.NewNodOBSMM(ommType);
                    newMedia.OMM_CreationDate = DateTime.Now;
                    newMedia.OMM_FilePath = videoFileName;
                    // For example, "clip.mp4" gives the file type "MP4".
                    newMedia.OMM_FileType = Path.GetExtension(videoFileName).ToUpper().Replace(".", "");
                    context.NODOBSMM.AddObject(newMedia);
                    // This runs before SaveChanges, so the new row is not among the queried clips.
                    // Its creation date still takes part, because it is passed in as newDate.
                    UpdateInspectionStartDateTime(observation.NODINSP, context, newMedia.OMM_CreationDate);
                    context.SaveChanges();
                });
            // The returned path is in the video's own directory; the file itself is not copied or
            // moved here.
            return Path.Combine(videoFile.DirectoryName, videoFileName);
        }

        private void UpdateInspectionStartDateTime(NODINSP inspection, WCUSEREntities context, DateTime? newDate)
        {
            if (!newDate.HasValue)
                return;

            var inspectionObservations = context.NODOBS.Where(obs => obs.OBS_Deleted == null && obs.OBS_Inspection_FK == inspection.INS_PK)
                .Select(obs => obs.OBS_PK).ToArray();

            var image = context.NODOBSMM.Where(mm => mm.OMM_Deleted == null && inspectionObservations.Contains(mm.OMM_Observation_FK)
                                                    && mm.OMM_Type == "CLI").OrderBy(mm => mm.OMM_CreationDate).FirstOrDefault();

            if (image == null || !image.OMM_CreationDate.HasValue)
            {
                inspection.INS_StartDate = inspection.INS_StartTime = newDate;
                return;
            }

            inspection.INS_StartDate = inspection.INS_StartTime =
                image.OMM_CreationDate < newDate ? image.OMM_CreationDate : newDate;
        }

        /// <summary>
        /// Unlike the observation overload, this one replaces no existing media and changes no
        /// inspection dates.
        /// </summary>
        private string SaveNewVideo(JOBPOS jobPosition, FileInfo videoFile, string multimediaType)
        {
            var videoFileName = videoFile.Name;
            UserDatabase.ExecuteAction(context =>
                {
                    context.JOBPOS.Attach(jobPosition);
                    var newMedia = jobPosition.NewJOBPOSMM(multimediaType);
                    newMedia.OMM_CreationDate = DateTime.Now;
                    newMedia.OMM_FilePath = videoFileName;
                    newMedia.OMM_FileType = Path.GetExtension(videoFileName).ToUpper().Replace(".", "");
                    context.JOBPOSMM.AddObject(newMedia);
                    context.SaveChanges();
                });
            return Path.Combine(videoFile.DirectoryName, videoFileName);
        }

        /// <summary>
        /// An entity of any other type is not saved, and the given path is returned unchanged.
        /// </summary>
        public string SaveNewVideo(EntityObject observation, string videoFile, string multimediaType = "CLI")
        {
            SECOBS secObservation;
            NODOBS nodeObservation;
            JOBPOS jobPosition;
            if ((secObservation = observation as SECOBS) != null)
                return SaveNewVideo(secObservation, new FileInfo(videoFile), multimediaType);
            if ((nodeObservation = observation as NODOBS) != null)
                return SaveNewVideo(nodeObservation, new FileInfo(videoFile), multimediaType);
            if ((jobPosition = observation as JOBPOS) != null)
                return SaveNewVideo(jobPosition, new FileInfo(videoFile), multimediaType);
            return videoFile;
        }

        #region SaveObservation
        /// <summary>
        /// Change messages are prepared inside the action, before SaveChanges(false). They are
        /// broadcast with this project as sender only after the action returns.
        /// </summary>
        public void MarkDeletedAndSave(EntityObject entity)
        {
            List<ObjectContextChangeHandlingExtensions.ChangeMessage> changes = null;
            UserDatabase.ExecuteAction(context =>
            {
                context.Attach(entity);
                context.MarkDeleted(entity, true, DateTime.Now);
                changes = context.PrepareChangeMessages();
                context.SaveChanges(false);
            });
            changes.SpreadMessages(this);
        }

        /// <summary>
        /// Pass doNotAttach as true to skip Attach for the entities. This overload calls
        /// MarkDeleted without the date argument used by the single-entity overload.
        /// </summary>
        public void MarkDeletedAndSave(IEnumerable<EntityObject> toDelete, bool doNotAttach = false)
        {
            List<ObjectContextChangeHandlingExtensions.ChangeMessage> changes = null;
            UserDatabase.ExecuteAction(context =>
            {
                foreach (var entity in toDelete)
                {
                    if (!doNotAttach)
                        context.Attach(entity);
                    context.MarkDeleted(entity);
                }

                changes = context.PrepareChangeMessages();
                context.SaveChanges(false);
            });
            changes.SpreadMessages(this);
        }

        /// <summary>
        /// SafeMarkDeleted should never be used
        /// </summary>
        [Obsolete("Developer should know context on which object was loaded " +
            "and work directly on it. This method is added for backward compatibility " +
            "and should be removed in future.")]
        public void SafeMarkDeleted(EntityObject entity, bool commit = true)
        {
            // Entities from a container whose name starts with "WCMETA" are deleted through
            // MetaDatabase and committed at once, whatever commit says.
            if (entity.EntityKey.EntityContainerName.StartsWith("WCMETA"))
            {
                CurrentProject.MetaDatabase.Delete(entity, 1);
                CurrentProject.MetaDatabase.Commit(true, false);
                return;
            }

            // A detached entity is attached to the context supplied by ExecuteAction. A tracked
            // entity is marked in the context it already belongs to.
            if (entity.EntityState == System.Data.Entity.EntityState.Detached)
            {
                UserDatabase.ExecuteAction(context =>
                    {
                        context.Attach(entity);
                        context.MarkDeleted(entity);
                        if (commit)
                            context.SaveAndSendMessages();
                    });
            }
            else
            {
                var context = entity.GetContext<WCUSEREntities>();
                context.MarkDeleted(entity);
                if (commit)
                    context.SaveAndSendMessages();
            }
        }

        #region File operations
        /// <summary>
        /// Does not accept directory, only full file path.
        /// Returns creation date of media.
        /// </summary>
        public DateTime GetMediaCreationDate(string filePath)
        {
            // The value returned is the file's last write time, not its creation time; a missing
            // path gives the current time.
            if (File.Exists(filePath))
                return new FileInfo(filePath).LastWriteTime;
            return DateTime.Now;
        }
        #endregion File operations
        #endregion SaveObservation


        public void SaveNewScan(EntityObject observation, string scanFile)
        {
            // The path must contain a backslash, or Substring gets a negative length and throws.
            // For example, "C:\data\scans\a.tif" gives sName "a.tif" and sPath "scans", only the
            // parent folder's name.
            string sName = scanFile.Substring(scanFile.LastIndexOf("\\") + 1);
            string sPath = scanFile.Substring(0, scanFile.LastIndexOf("\\"));
            sPath = sPath.Substring(sPath.LastIndexOf("\\") + 1);

            // The type must match exactly. An entity of any other type, including a subclass, is
            // left unchanged.
            if (observation.GetType().Equals(typeof(SECOBS)))
            {
                SecObservation SecObs = (SecObservation)m_UserDatabase.FindSecObservationByPK(((SECOBS)observation).OBS_PK);
                // Existing "SCA" items are marked deleted with commit false, so their deletion can
                // be saved by the single Commit below, together with the new scan and the
                // V_OBS_Scan flag.
                SECOBSMM[] sFnd = SecObs.SECOBSMMS("T0.OMM_Type = 'SCA'");
                if (sFnd != null && sFnd.Length > 0)
                {
                    foreach (SECOBSMM SecFnd in sFnd)
                    {
                        SafeMarkDeleted(SecFnd, false);
                    }
                }
                SecObsMM SecScan = SecObs.NewMultiMediaFile(sName, "SCA", false);
                // The file type is the text after the last dot, in upper case: "a.tif" gives
                // "TIF".
                SecScan.Data.OMM_FileType = scanFile.Substring(scanFile.LastIndexOf(".") + 1).ToUpperInvariant();
                SecScan.Data.OMM_FilePath = sPath;
                m_UserDatabase.Insert(SecScan, 1);
                SecObs.Data.V_OBS_Scan = true;
                m_UserDatabase.Commit(true, false);

                // The messages are sent after the commit: one insert for the scan row and one save
                // for the observation.
                TORLATIX.Core.Messaging.SpreadMessage(this, Messages.LogicDataInserted, SecScan.Data, typeof(SECOBSMM));
                TORLATIX.Core.Messaging.SpreadMessage(this, Messages.LogicDataSaved, SecObs.Data, typeof(SECOBS));
            }
            else if (observation.GetType().Equals(typeof(NODOBS)))
            {
                NodeObservation NodObs = (NodeObservation)m_UserDatabase.FindNodeObservationByPK(((NODOBS)observation).OBS_PK);
                NODOBSMM[] sFnd = NodObs.NODOBSMMS("T0.OMM_Type = 'SCA'");
                if (sFnd != null && sFnd.Length > 0)
                {
                    foreach (NODOBSMM SecFnd in sFnd)
                    {
                        SafeMarkDeleted(SecFnd, false);
                    }
                }
                NodeObsMM SecScan = NodObs.NewMultiMediaFile(sName, "SCA", false);
                SecScan.Data.OMM_FileType = scanFile.Substring(scanFile.LastIndexOf(".") + 1).ToUpperInvariant();
                SecScan.Data.OMM_FilePath = sPath;
                m_UserDatabase.Insert(SecScan, 1);
                NodObs.Data.V_OBS_Scan = true;
                m_UserDatabase.Commit(true, false);

                // The same order as the section branch: commit first, then an insert message for
                // the scan and a save message for the node observation.
                TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.LogicDataInserted, SecScan.Data, typeof(NODOBSMM));
                TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.LogicDataSaved, NodObs.Data, typeof(NODOBS));
            }
        }
        #endregion
    }
}
