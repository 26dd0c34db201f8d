/*
 * Renames a section or node media file on disk, and its stored file name, when the application's
 * message bus reports that a media record was saved or that a media file was processed. The
 * constructor subscribes the instance to Messaging.NewMessage and Stop removes that subscription,
 * so an instance keeps reacting until Stop runs. A record-save message renames at once unless the
 * record's file name is waiting in the queue. A file-processing message queues a file name, later
 * record saves attach their entity to that entry, and a second file-processing message renames it
 * and drops the entry. Each rename builds the target name from the current pattern through
 * MediaNameProvider, retries with a higher sequence number on collisions, then moves the file and
 * its same-named companions and saves the new name.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Helpers;
using TORLATIX.ValvaRia.MediaRenaming;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming
{
    public class LiveRenamingService
    {
        #region PRIVATE FIELDS

        /// <summary>
        /// Scope key passed to the translation calls for the message box and warning texts.
        /// </summary>
        private const string CLASS_NAME = "PluginProjectMediaFilesRenaming.RenamingModule.RenamingService";

        /// <summary>
        /// Current naming pattern; null makes both Modify methods skip renaming. ChangePattern
        /// replaces it together with _mediaNameProvider so the two stay matched.
        /// </summary>
        private Pattern _pattern;

        private Core.Logs.ILogger _logger;

        /// <summary>
        /// Read once at construction; RenameSingleMedia combines it with the project's PRJ_Path and
        /// a media sub-folder.
        /// </summary>
        private string _projectRootPath;

        /// <summary>
        /// Keyed by bare file name. A null value means a file-processing message queued the name
        /// but no saved record has been attached yet; ShouldProceed stores the record here instead
        /// of renaming it.
        /// </summary>
        private readonly Dictionary<string, EntityObject> _renamingQueue = new Dictionary<string, EntityObject>();

        /// <summary>
        /// Recreated at the start of each RenameSingleMedia call and filled by it and by
        /// UpdateMediaFile; only the first entry is shown to the user.
        /// </summary>
        private List<string> _warningList;
        private MediaNameProvider _mediaNameProvider;

        #endregion PRIVATE FIELDS

        #region CONSTRUCTOR

        /// <summary>
        /// The subscription made here keeps the instance reachable from Messaging until Stop is
        /// called.
        /// </summary>
        public LiveRenamingService(Pattern pattern)
        {
            _pattern = pattern;
            _logger = Logger.Get<LiveRenamingService>(VXComponent.ValvaRiaGUI);
            _mediaNameProvider = new MediaNameProvider(_pattern, new FiletimeHelper());
            _projectRootPath = TORLATIXCommon.Application.Environment.ProjectRoot;

            Messaging.NewMessage += OnNewMessage;

        }

        #endregion CONSTRUCTOR

        #region PUBLIC METHODS

        public void Stop()
        {
            Messaging.NewMessage -= OnNewMessage;
        }

        /// <summary>
        /// The provider is rebuilt because it is constructed with the pattern it names against;
        /// swapping only _pattern would keep the provider naming with the old one.
        /// </summary>
        public void ChangePattern(Pattern pattern)
        {
            _pattern = pattern;
            _mediaNameProvider = new MediaNameProvider(_pattern, new FiletimeHelper());
        }
        #endregion PUBLIC METHODS

        #region PRIVATE METHODS

        /// <summary>
        /// args[0] is expected to be the saved media record for the record-change messages and a
        /// media file path string for the file-processing messages; any other message is ignored.
        /// </summary>
        private void OnNewMessage(object sender, Messages message, params object[] args)
        {
            switch (message)
            {
                case Messages.GuiActionRecordChangesAfterSave:
                case Messages.GuiActionRecordChangesBeforSave:
                    {
                        // ShouldProceed returns false when no project is open, for objects that
                        // are not section or node media, and when the record's file name is
                        // queued.
                        if (!ShouldProceed(args[0])) return;
                        ProceedRenamingForEntityObject(args[0]);
                        return;
                    }
                case Messages.ProjectOperationFileProcessingAfterCreation:
                    {
                        var mediaFilePath = (string)args[0];

                        if (string.IsNullOrEmpty(mediaFilePath)) return;

                        var fileName = Path.GetFileName(mediaFilePath);

                        // A name already queued keeps its entry, so an entity attached earlier is
                        // not overwritten with null.
                        if (_renamingQueue.ContainsKey(fileName)) return;

                        _renamingQueue.Add(fileName, null);

                        return;
                    }
                case Messages.ProjectOperationFileProcessingBeforeCreation:
                    {
                        var mediaFilePath = (string)args[0];

                        if (string.IsNullOrEmpty(mediaFilePath)) return;

                        var fileName = Path.GetFileName(mediaFilePath);
                        // Only names queued by the other file-processing message are handled; any
                        // other file is left untouched.
                        if (!_renamingQueue.ContainsKey(fileName)) return;

                        // The value is still null if no record save arrived in between;
                        // ProceedRenamingForEntityObject then does nothing, but the entry is
                        // removed all the same.
                        EntityObject entityObject = _renamingQueue[fileName];
                        ProceedRenamingForEntityObject(entityObject);
                        _renamingQueue.Remove(fileName);

                        return;
                    }
            }
        }

        /// <summary>
        /// Returning false either rejects the object or defers it: when the media's OMM_FileName is
        /// queued, the entity replaces the stored value so the later file-processing message
        /// renames it.
        /// </summary>
        private bool ShouldProceed(object entityObject)
        {
            if (WCProject.CurrentProject == null) return false;

            if (!(entityObject is SECOBSMM) && !(entityObject is NODOBSMM))
                return false;

            var secObj = entityObject as SECOBSMM;

            if (secObj != null && _renamingQueue.ContainsKey(secObj.OMM_FileName))
            {
                _renamingQueue[secObj.OMM_FileName] = secObj;
                return false;
            }

            var nodeObj = entityObject as NODOBSMM;

            if (nodeObj != null && _renamingQueue.ContainsKey(nodeObj.OMM_FileName))
            {
                _renamingQueue[nodeObj.OMM_FileName] = nodeObj;
                return false;
            }

            return true;

        }
        /// <summary>
        /// For a section or node record exactly one of the two casts is non-null; the Modify method
        /// given null returns at once, so only the matching one does any work.
        /// </summary>
        private void ProceedRenamingForEntityObject(object entityObject)
        {

            SECOBSMM secObsMM = entityObject as SECOBSMM;

            ModifySectionMedia(secObsMM);

            NODOBSMM nodObsMM = entityObject as NODOBSMM;

            ModifyNodeMedia(nodObsMM);
        }

        /// <summary>
        /// Opens the user database and metadata database contexts nested so RenameSingleMedia can
        /// use both; the bool result is not read by the caller.
        /// </summary>
        private bool ModifyNodeMedia(NODOBSMM nodobsmm)
        {

            if (nodobsmm == null || _pattern == null) return false;

            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                WCProject.CurrentProject.MetaDatabase.ExecuteAction(metaDbContext =>
                {
                    RenameSingleMedia(nodobsmm, dbContext, metaDbContext);
                });
            });

            return true;
        }

        private bool ModifySectionMedia(SECOBSMM secobsmm)
        {
            if (secobsmm == null || _pattern == null) return false;

            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                WCProject.CurrentProject.MetaDatabase.ExecuteAction(metaDbContext =>
                {
                    RenameSingleMedia(secobsmm, dbContext, metaDbContext);
                });
            });

            return true;
        }

        /// <summary>
        /// Public, so it can also be called with caller-owned contexts. It reloads the media by
        /// OMM_PK from dbContext, so the new file name is saved through that same context rather
        /// than through the passed object.
        /// </summary>
        public void RenameSingleMedia(EntityObject mediaEntity, WCUSEREntities dbContext, WCMETAEntities metaDbContext)
        {
            _warningList = new List<string>();

            // Only the first PROJECT row's PRJ_Path is used to locate the media folder.
            var projectPath = dbContext.PROJECT.Select(f => f.PRJ_Path).FirstOrDefault();

            var mediaId = (Guid)(mediaEntity.GetValue("OMM_PK"));
            EntityObject currentMediaEntity = (mediaEntity is SECOBSMM) ? dbContext.SECOBSMM.FirstOrDefault(f => f.OMM_PK == mediaId) as EntityObject : dbContext.NODOBSMM.FirstOrDefault(f => f.OMM_PK == mediaId);
            string mediaTypeCode = currentMediaEntity.GetValue("OMM_Type")?.ToString();

            string mediaSubFolder = null;
            bool isSection = currentMediaEntity is SECOBSMM;
            if (isSection)
            {
                // Example: a section record with OMM_Type "CLI" resolves to "Video\\Sec" and any
                // other type code to "Picture\\Sec"; nodes make the same choice with "Nod".
                mediaSubFolder = (mediaTypeCode == "CLI" ? "Video\\Sec" : "Picture\\Sec");
            }
            else
            {
                mediaSubFolder = (mediaTypeCode == "CLI" ? "Video\\Nod" : "Picture\\Nod");
            }

            string mediaFolder = Path.Combine(_projectRootPath, projectPath, mediaSubFolder);

            var filePath = Path.Combine(mediaFolder, currentMediaEntity.GetValue("OMM_FileName")?.ToString());
            // A record whose file is not in the expected folder is left unchanged, with no
            // warning.
            if (!File.Exists(filePath)) return;

            string newName = null;
            string newFilePath = null;
            string extension = Path.GetExtension(filePath);

            bool retryRenaming;
            string message;
            string customPatternParentType = null;
            // Added to the sequence start on each retry, so each pass proposes the next number.
            int sequenceOffset = 0;
            do
            {
                // Read again on each pass; the value "LAT" switches a section to the lateral
                // template and also feeds MapToMediaType.
                customPatternParentType = ((IObservationMedia)currentMediaEntity).ParentObservation?.ParentInspection?.ParentMainObject?.OBJ_Type;
                _mediaNameProvider.CustomPatternParentType = customPatternParentType;
                retryRenaming = false;

                var mediaParentId = isSection
                    ? (customPatternParentType == "LAT" ? WCProject.CurrentProject.CurrentTemplateLateral.Id() : WCProject.CurrentProject.CurrentTemplateSection.Id())
                    : WCProject.CurrentProject.CurrentTemplateNode.Id();
                var mediaType = RenamingDataCreator.MapToMediaType(mediaTypeCode, customPatternParentType, isSection);

                var renamingDataProperties = new RenamingDataCreator(_mediaNameProvider.GetPatternRequiredFieldsForType(mediaType), mediaParentId, dbContext, metaDbContext, _logger);
                // For the "Custom" pattern, an empty node or section pattern for the current media
                // type stops the whole rename after a message box; nothing is moved or saved.
                if (_pattern.Name == "Custom")
                {
                    // check if the pattern is set for the specific media type, in order to display a warning
                    if (((string.IsNullOrEmpty(_pattern.NodePhotoPatternModel?.Pattern) && mediaType == MediaType.NodePhoto) || (string.IsNullOrEmpty(_pattern.NodeVideoPatternModel?.Pattern) && mediaType == MediaType.NodeVideo)))
                    {
                        VXMessageBox.Show(TORLATIX.Core.Translation.Txt(CLASS_NAME, "ErrorMessageMissingNodeCustomPattern", "Please check the node custom patterns, one pattern is not correctly set"));
                        return;
                    }
                    else if ((string.IsNullOrEmpty(_pattern.SectionPhotoPatternModel?.Pattern) && mediaType == MediaType.SectionPhoto) || (string.IsNullOrEmpty(_pattern.SectionVideoPatternModel?.Pattern) && mediaType == MediaType.SectionVideo))
                    {
                        MessageBox.Show(TORLATIX.Core.Translation.Txt(CLASS_NAME, "ErrorMessageMissingSectionLatCustomPattern", "Please check the section custom patterns, one pattern is not correctly set"));
                        return;
                    }
                }
                var mediaObject = renamingDataProperties.Create(currentMediaEntity);

                var filters = new string[] { };
                if (mediaType == MediaType.NodeVideo || mediaType == MediaType.SectionVideo || mediaType == MediaType.LateralVideo)
                {
                    const string filterString = "*.mpg;*.mpeg;*.avi;*.mp2;*.mp4;*.wmv;*.asf";
                    // Remove(0, 2) strips the leading "*.", so "*.mpg" becomes "mpg" and files are
                    // matched by the end of their name.
                    filters = filterString.Split(';').Select(filter => filter.Remove(0, 2)).ToArray();
                }
                if (mediaType == MediaType.NodePhoto || mediaType == MediaType.SectionPhoto || mediaType == MediaType.LateralPhoto)
                {
                    const string filterString = "*.bmp;*.gif;*.jpg;*.jpeg;*.png";
                    filters = filterString.Split(';').Select(filter => filter.Remove(0, 2)).ToArray();
                }
                // Counts files of the same media kind, video or photo, in the folder, including
                // the file being renamed. A media type in neither group leaves filters empty and
                // the count at 0.
                var count = Directory.EnumerateFiles(mediaFolder, "*.*")
                .Where(file => filters.Any(ext => file.EndsWith(ext, StringComparison.OrdinalIgnoreCase))).Count();

                // Example: with 3 matching files the first pass starts at 3, and after one
                // collision the next pass starts at 4; a count of 0 starts at 1.
                mediaObject.SequenceStart = ((count == 0) ? 1 : count) + sequenceOffset;
                mediaObject.SingleFile = true;
                mediaObject.Extension = extension;
                mediaObject.FilePath = filePath;

                newName = _mediaNameProvider.GetName(mediaType, mediaObject);
                // An empty name on the first pass leaves newFilePath null, so the method ends
                // after the read-only step below without renaming.
                if (string.IsNullOrEmpty(newName))
                {
                    break;
                }

                newFilePath = Path.Combine(mediaFolder, newName);
                // The loop retries, one sequence number further, only when the target is another
                // existing file and the pattern has a sequence number. Without a sequence number, a
                // collision falls through to the checks below.
                if (newFilePath != filePath && File.Exists(newFilePath) && _mediaNameProvider.HasSequenceNumberForType(mediaType))
                {
                    retryRenaming = true;
                    sequenceOffset++;
                }
            } while (retryRenaming);


            // Done on the source file even when the name later turns out unchanged.
            message = RenamingWorkflowsHandler.RemoveReadOnlyAttribute(filePath);
            if (!string.IsNullOrEmpty(message))
                _warningList.Add(message);

            // Stops when no name was produced or the proposed path equals the current one.
            if (newFilePath == null || filePath == newFilePath) return;

            var messages = RenamingWorkflowsHandler.CheckIfFileCanBeRenamed(filePath, newFilePath);

            if (messages.Count == 0)
                UpdateMediaFile(dbContext, currentMediaEntity, filePath, newFilePath, newName);
            else
                _warningList.AddRange(messages);

            // Only the first warning is shown; later ones, including companion-file move failures
            // from UpdateMediaFile, are not displayed.
            if (_warningList.Count > 0) MessageBox.Show(_warningList.First());
        }

        /// <summary>
        /// Skips the move when another file already has the target name, compared
        /// case-insensitively so a change of letter case alone still goes ahead. OMM_FileName is
        /// written and saved right after the main move so the record matches the file on disk.
        /// </summary>
        private void UpdateMediaFile(WCUSEREntities dbContext, EntityObject media, string filePath, string newFilePath, string newFileName)
        {

            if (!filePath.Equals(newFilePath, StringComparison.InvariantCultureIgnoreCase) && File.Exists(newFilePath))
            {
                _warningList?.Add(TORLATIX.Core.Translation.Msg(CLASS_NAME, "TargetPathExists", "Target path '{0}' exists and file cannot be renamed", newFilePath));
                return;
            }

            File.Move(filePath, newFilePath);

            media.SetValue("OMM_FileName", newFileName);
            dbContext.SaveChanges(false);

            // Runs after the main move, so the old base name now matches only the companion files
            // left behind with other extensions.
            string[] files = Directory.GetFiles(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + ".*");

            // .*thm, .thm, .jpg ... -> update file name for all this extensions
            string newFileNameWithoutExtension = Path.Combine(Path.GetDirectoryName(newFilePath), Path.GetFileNameWithoutExtension(newFilePath));
            foreach (var file in files)
            {
                try
                {
                    var fileExt = Path.GetExtension(file);
                    // Each companion keeps its own extension under the new base name; a failed
                    // move is recorded as a warning and the loop continues with the next file.
                    File.Move(file, newFileNameWithoutExtension + fileExt);
                }
                catch (Exception ex)
                {
                    _warningList.Add(TORLATIX.Core.Translation.Msg(CLASS_NAME, "TargetFileMove", "Can't rename file from '{1}' to '{0}': {2}", newFilePath, filePath, ex));
                }
            }


        }
        #endregion PRIVATE METHODS
    }
}
