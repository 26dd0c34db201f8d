/*
 * Runs the document actions of the documents panel: deleting a document, editing its caption,
 * picking an observation's first or second picture, adding observation photos and videos,
 * attaching files as DOCU records, and loading each tab's documents. A tab is turned into a
 * backing table name, and the record that owns the documents comes from the current section or
 * node model. Each loader clears its tab, collects owner keys (only the current record, or in
 * show-all mode every object of the active form and its children), reads the non-deleted DOCU rows
 * newest first and builds items on that tab's panel. Copied media go into Picture, Video or Misc
 * folders under the project path. Most actions end by redrawing through
 * UpdateTabIfActiveAndVisible or RefreshObsGrid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.Properties;
using TORLATIX.App.ValvaRia.VX.UI.Documents;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Helpers;
using TORLATIX.ValvaRia.Data.Constants;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;

using Infragistics.Win.UltraWinDock;

using static TORLATIX.Core.Translation;


using TORLATIX.Core.UI;

using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.CommonBase;

// ReSharper disable RedundantToStringCall

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class PanelForDocuments : UserControl, IVisibleControl
    {
        #region Actions


        private void DeleteDocument()
        {
            // The confirmation defaults to No (Button2), so pressing Enter keeps the document;
            // with no active item nothing is asked.
            if (_activeDocItem == null || VXMessageBox.Show(Msg(CLASS_NAME, "tlbrManager_ToolClick_DocumentDelete", "Are you sure you want to delete this document?"), TORLATIXCommon.Application.Title,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            // Delete media file
            if (File.Exists(_activeDocItem.SourceFile))
            {
                // The media file is removed before the database row, so a failure here stops
                // before the record is touched.
                CoreLib.DeleteFile(_activeDocItem.SourceFile);
            }

            // Delete from database
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // The backing table comes from the tab that is selected, and the row is found by
                // the item's DOC_PK.
                VxDocumentHelpers.DeleteDocument(context, GetDocuTabBackingTable(_tabs.SelectedTab), ((DOCU) _activeDocItem.EFObject).DOC_PK);
            });

            // Remove from UI
            RemoveDocument(_activeDocItem);

            // This runs after the UI removal, so the count below sees the panel as it is once the
            // item is gone.
            if (IsJobPositionDocument())
            {
                RerfreshJobPosGridMediaFlags(((DOCU) _activeDocItem.EFObject).DOC_Type);
            }
        }

        /// <summary>
        /// List view rebuilds the whole selected tab; tile view only takes the item's container out
        /// of its parent.
        /// </summary>
        private void RemoveDocument(DocItem activeDocItem)
        {
            if (_modeListView)
            {
                UpdateTab(_tabs.SelectedTab);
            }
            else
            {
                activeDocItem.UIContainer.Parent.Controls.Remove(activeDocItem.UIContainer);
            }
        }

        /// <summary>
        /// A document belongs to a job position when its table reference equals the table id
        /// registered for JOBPOS.
        /// </summary>
        private bool IsJobPositionDocument()
        {
            return ((DOCU) _activeDocItem.EFObject).DOC_TableDir_REF == DataDescriptor.Instance.GetTableId("JOBPOS");
        }

        /// <summary>
        /// The grid refresh happens only when no job position document of the deleted type is left
        /// in pnlJobPos.
        /// </summary>
        private void RerfreshJobPosGridMediaFlags(string mediaType)
        {
            //find out whether there are any more docs of the same type we deleted
            if (GetDocCount(pnlJobPos, mediaType) > 0)
            {
                // Another document of this type is still shown, so the position's media flag is
                // still correct.
                return;
            }

            // The positions' media flags are not stored here (no JOBPOS column holds them): the
            // work order grid reads them anew.
            //refresh
            (FormBase.ActiveForm)?.CurrentWorkOrderPositionsPanel?.GridContainer.ResetCachedValues();
        }

        /// <summary>
        /// Counts only direct child controls whose Tag is a DocItem of the given type; other
        /// controls are skipped.
        /// </summary>
        private int GetDocCount(Panel panel, string mediaType)
        {
            var result = 0;
            foreach (Control ctrl in panel.Controls)
            {
                var mi = ctrl.Tag as DocItem;
                if (mi != null && mi.DocType == mediaType)
                {
                    result++;
                }
            }

            return result;
        }

        private void ChangeCaption()
        {
            if (_activeDocItem == null)
            {
                return;
            }

            using (var dlg = new BaseInputBox())
            {
                // The record is read again by its key instead of using the item's in-memory
                // object, so the dialog shows the stored description; a record that no longer
                // exists ends the action.
                var docuObject = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.DOCU.FirstOrDefault(t => t.DOC_PK == ((DOCU) _activeDocItem.EFObject).DOC_PK));
                if (docuObject == null)
                {
                    return;
                }

                if (dlg.ShowDialog(Txt(CLASS_NAME, "EditPhotoCaption", "Enter a new caption:"), 
                        TORLATIXCommon.Application.Title, string.Empty, docuObject.DOC_Description) == DialogResult.OK)
                {
                    WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                    {
                        // A new context loads the row once more, sets the description to the
                        // dialog input as typed (an empty string included) and saves it.
                        var doc = context.DOCU.First(x => x.DOC_PK == docuObject.DOC_PK);
                        doc.DOC_Description = dlg.Input;
                        context.SaveChanges();
                    });
                    // The tab is rebuilt so the new caption is shown.
                    UpdateTab(_tabs.SelectedTab);
                }
            }
        }

        /// <summary>
        /// Only section and node models have an observation; any other model gives null, and the
        /// callers then return early.
        /// </summary>
        private IObservation CurrentObservation
        {
            get
            {
                if (_model is SectionModel sectionModel)
                {
                    return sectionModel.CurrentObservation;
                }

                if (_model is NodeModel nodeModel)
                {
                    return nodeModel.CurrentObservation;
                }

                return null;
            }
        }

        /// <summary>
        /// Works like CurrentObservation, but returns the section or node inspection.
        /// </summary>
        private IObjectInspection CurrentInspection
        {
            get
            {
                if (_model is SectionModel sectionModel)
                {
                    return sectionModel.CurrentSecInsp;
                }

                if (_model is NodeModel nodeModel)
                {
                    return nodeModel.CurrentNodInsp;
                }

                return null;
            }
        }

        private IMainSewerObject CurrentMainObject => _model.BaseObject;

        /// <summary>
        /// Makes the selected observation media the observation's picture number 1 or 2, and gives
        /// the media that held that role the type taken from the selected item.
        /// </summary>
        private void SetAsPhoto(int number)
        {
            string piNumber = "PI" + number.ToString();
            // Drops the first four characters of the selected item's DocType; the rest becomes the
            // type for the photo that loses the role.
            string photoObject = _activeDocItem.DocType.Substring(4); // Photo1, Photo2, Photo3, ... 
            var thisObservation = CurrentObservation;
            if (thisObservation == null)
            {
                return;
            }

            var PIMedia = _activeDocItem.EFObject as IObservationMedia;
            if (PIMedia == null)
            {
                return;
            }


            // The attach result is kept so the observation is detached afterwards only if this
            // call attached it.
            var isAttached = WCProject.CurrentProject.AttachToMainContext(thisObservation as EntityObject); //Attach to DB

            // Only numbers 1 and 2 set a picture flag on the observation; any other number still
            // swaps the media types.
            if (piNumber == "PI1")
            {
                thisObservation.V_OBS_Picture1 = true;
            }
            else if (piNumber == "PI2")
            {
                thisObservation.V_OBS_Picture2 = true;
            }


            // Media marked as deleted are ignored when looking for the current holder of the role.
            var previousPhoto = thisObservation.AssociatedMedia.FirstOrDefault(t => t.OMM_Type == piNumber && !t.OMM_Deleted.HasValue);
            if (previousPhoto != null)
            {
                previousPhoto.OMM_Type = photoObject; // unmark previous photo. ex: PI1 => Photo2
            }


            // The selected media is found again by OMM_PK in the observation's own collection, so
            // the change is made on the object that the commit saves.
            var newPhoto = thisObservation.AssociatedMedia.FirstOrDefault(t => t.OMM_PK == PIMedia.OMM_PK && !t.OMM_Deleted.HasValue); // Reloads the new Photo. Perhaps unnecessary
            if (newPhoto != null)
            {
                newPhoto.OMM_Type = piNumber; // ex: Photo3 => PI1
            }

            ((TORLATIX.ValvaRia.Database.Database) WCProject.CurrentProject.UserDatabase).Commit(true, false);

            if (isAttached)
            {
                WCProject.CurrentProject.DetachFromMainContext(thisObservation as EntityObject);
            }

            RefreshObsGrid();
            UpdateTabIfActiveAndVisible(DocumentTab.Observation);
        }

        /// <summary>
        /// Copies the chosen video files into the project and records each one as observation
        /// media.
        /// </summary>
        private void AddObservationVideo()
        {
            var observation = CurrentObservation;
            if (observation == null)
            {
                return;
            }

            var sources = SelectExternalVideo();
            if (sources.Count() == 0)
            {
                return;
            }

            // Counts every existing CLI or CLIX media of the observation, in the node or section
            // table as its type requires.
            var iCLI = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => observation.Type == ObjectType.Node
                ? context.NODOBSMM.Count(x => x.OMM_Observation_FK == observation.OBS_PK && (x.OMM_Type == "CLI" || x.OMM_Type == "CLIX"))
                : context.SECOBSMM.Count(x => x.OMM_Observation_FK == observation.OBS_PK && (x.OMM_Type == "CLI" || x.OMM_Type == "CLIX")));
            foreach (var source in sources)
            {
                if (File.Exists(source))
                {
                    iCLI = iCLI + 1;
                    // The first video of an observation gets type CLI and every later one CLIX:
                    // with no videos yet, the count goes 0 to 1 giving CLI, then 2 giving CLIX.
                    string type = String.Format("CLI{0}", iCLI > 1 ? "X" : string.Empty);
                    //generate name
                    var destination = GetNewMediaFileName(_model.BaseObject, Path.GetExtension(source), false);
                    //project direcotry
                    destination = Path.Combine(GetMediaProjectPath(_model.BaseObject, type), destination);

                    //copy
                    if (!CopyFileTo(source, destination))
                    {
                        // A failed copy skips the file without writing a database row or advancing
                        // past the counter increment already made.
                        continue;
                    }

                    //add to database
                    WCProject.CurrentProject.SaveNewVideo((EntityObject) observation, destination, type);
                }
            }

            RefreshObsGrid();
            UpdateTabIfActiveAndVisible(DocumentTab.Observation);
        }

        // Add one or more photos to selected Observation. Photos are copied to the project
        private void AddObservationPhoto()
        {
            var observation = CurrentObservation;
            if (observation == null)
            {
                return;
            }

            var sources = SelectExternalPhoto();
            if (sources.Count() == 0)
            {
                return;
            }

            // The counter starts from the number of PI3 and PIX media already stored for the
            // observation.
            var iPicX = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => observation.Type == ObjectType.Node
                ? context.NODOBSMM.Count(x => x.OMM_Observation_FK == observation.OBS_PK && (x.OMM_Type == "PI3" || x.OMM_Type == "PIX"))
                : context.SECOBSMM.Count(x => x.OMM_Observation_FK == observation.OBS_PK && (x.OMM_Type == "PI3" || x.OMM_Type == "PIX")));
            foreach (var source in sources)
            {
                // A file is taken only when it exists and its lowercased extension is in the
                // allowed image list; skipped files do not advance the counter.
                if (File.Exists(source) && _allowedImageExtensions.Contains(Path.GetExtension(source).ToLower()))
                {
                    iPicX = iPicX + 1;
                    // With no PI3 or PIX yet, the first photo gets PI1, the second PI2 and the
                    // third and later ones PIX; with one already stored the first new one is PI2.
                    var type = String.Format("PI{0}", iPicX > 2 ? "X" : iPicX.ToString());
                    //generate name
                    var destination = GetNewMediaFileName(_model.BaseObject, Path.GetExtension(source), true);
                    //project direcotry
                    destination = Path.Combine(GetMediaProjectPath(_model.BaseObject, type), destination);

                    //copy
                    if (!CopyFileTo(source, destination))
                    {
                        continue;
                    }

                    //add to database
                    WCProject.CurrentProject.SaveNewPhoto((EntityObject) observation, destination, type);
                }
            }

            RefreshObsGrid();
            UpdateTabIfActiveAndVisible(DocumentTab.Observation);
        }

        // Generate media project path
        private string GetMediaProjectPath(IMainSewerObject baseObject, string mmType)
        {
            // Picture types go under Picture, video types under Video, and anything else under
            // Misc\Docu; the subfolder is Nod for a NODE and Sec for any other object.
            if (mmType.StartsWith("PI")) //for pictures PI,PI1,PI2,PI3,PIX
            {
                if (baseObject is NODE)
                {
                    return Path.Combine(WCProject.CurrentProject.ProjectPath, @"Picture\Nod");
                }
                else
                {
                    return Path.Combine(WCProject.CurrentProject.ProjectPath, @"Picture\Sec");
                }
            }

            if (mmType.StartsWith("CLI")) //for video CLIX,CLI
            {
                if (baseObject is NODE)
                {
                    return Path.Combine(WCProject.CurrentProject.ProjectPath, @"Video\Nod");
                }
                else
                {
                    return Path.Combine(WCProject.CurrentProject.ProjectPath, @"Video\Sec");
                }
            }

            return Path.Combine(WCProject.CurrentProject.ProjectPath, @"Misc\Docu");
        }

        // Generate media project filename
        private string GetNewMediaFileName(IMainSewerObject baseObject, string extension, bool addTimestamp)
        {
            // Hyphens in the object's key are replaced by underscores before the parts are joined.
            var strPK = baseObject.OBJ_PK.ToString().Replace("-", "_");
            var strKey = baseObject.OBJ_Key;

            // Both "jpg" and ".jpg" work, because a missing leading dot is added.
            if (!extension.StartsWith("."))
            {
                extension = "." + extension;
            }

            if (addTimestamp)
            {
                // The result is key_pk_yyyyMMdd_HHmmss plus the extension; without the timestamp
                // it is key_pk plus the extension.
                return strKey + "_" + strPK + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + extension;
            }

            return strKey + "_" + strPK + extension;
        }

        private FormBase GetParentFormBase(Form parentForm)
        {
            // A docked window that floats has its own container form, so the FormBase is taken
            // from the dock manager's host control.
            if (parentForm is FloatingWindowContainer fwFormContainer && fwFormContainer.Manager.HostControl is FormBase)
            {
                return (FormBase) fwFormContainer.Manager.HostControl;
            }

            if (parentForm is FormBase)
            {
                return (FormBase) parentForm;
            }

            return null;
        }


        /// <summary>
        /// Maps a tab to the table that owns its documents; the Main, Inspection and Observation
        /// tabs choose the section or node table, and an unknown tab throws
        /// InvalidOperationException.
        /// </summary>
        private string GetDocuTabBackingTable(DocumentTab docuTab)
        {
            switch (docuTab)
            {
                case DocumentTab.Main:
                    return IsPanelForSection() ? "SECTION" : "NODE";
                case DocumentTab.Inspection:
                    return IsPanelForSection() ? "SECINSP" : "NODINSP";
                case DocumentTab.Observation:
                    return IsPanelForSection() ? "SECOBS" : "NODOBS";
                case DocumentTab.Job:
                    return "JOB";
                case DocumentTab.Project:
                    return "PROJECT";
                case DocumentTab.JobPosition:
                    return "JOBPOS";
                default:
                    throw new InvalidOperationException();
            }

        }

        // Generic method - ignore tab, act based on active tab parameter - main, inspection, observation, ...
        public void CreateDocument(DocumentTab docuTab, string filePath = null, string type = null)
        {
            // Resolves the owner record for the tab and attaches the file to it.
            var tableName = GetDocuTabBackingTable(docuTab);

            Guid? id = null;
            // Only the tables listed here yield an owner key; for any other the key stays null and
            // the method returns without doing anything.
            switch (tableName)
            {
                case "SECTION":
                case "NODE":
                    id = CurrentMainObject?.OBJ_PK;
                    break;
                case "SECINSP":
                case "NODINSP":
                    id = CurrentInspection?.INS_PK;
                    break;
                case "SECOBS":
                case "NODOBS":
                    id = CurrentObservation?.OBS_PK;
                    break;
                case "JOB":
                    // Job documents belong to the job of the current inspection, through its
                    // INS_Job_FK.
                    id = CurrentInspection?.INS_Job_FK;
                    break;
                case "JOBPOS":
                    // The JobPosition tab needs a model that implements IRehabProvider; a missing
                    // rehab or job position leaves the key null.
                    id = ((IRehabProvider) _model).Rehab?.CurrentJobPos?.POS_PK;
                    break;
            }

            if (!id.HasValue)
            {
                return;
            }

            CopyFileAndInsertDocuRecord(id.Value, filePath, tableName, type);
            UpdateTabIfActiveAndVisible(docuTab);
        }

        private void CopyFileAndInsertDocuRecord(Guid documentOwnerId, string filePath, string tableName, string type = null)
        {
            // The file selection, or the given path, returns the copied destination and the source
            // name; with no destination nothing is recorded.
            var mediaDocument = SelectExternalMediaFileForDocuments(filePath, false);
            if (mediaDocument == null || string.IsNullOrEmpty(mediaDocument.DestinationFile))
            {
                return;
            }

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                VxDocumentHelpers.AddDocumentToDb(mediaDocument.DestinationFile, tableName, context, documentOwnerId, mediaDocument.SourceFileName, type);
                // The row is saved before the main object is told about the change, so that
                // notification sees the new document.
                context.SaveAndSendMessages();

                VxDocumentHelpers.NotifyMainObjectDocumentsChanges(tableName, context, documentOwnerId);
            });

            
        }

        private void AddPhotoToProject()
        {
            // An empty path or a missing file ends the whole loop with return, so the tab refresh
            // below is skipped as well.
            foreach (var file in GetMediaFileForProject())
            {
                if (string.IsNullOrEmpty(file))
                {
                    return;
                }

                // A project document record is created for the file, and its thumbnail is read
                // from the project picture folder under the record's file name.
                var docu = DocumentHelper.CreateProjectDoc(file);
                //clone to maintain handle and release file
                var imageFile = Path.Combine(WCProject.CurrentProject.Directory.PictureProjectPath, docu.DOC_FileName);
                if (!File.Exists(file))
                {
                    return;
                }

                var img = CloneAndGetGraphicsFromOriginalImage(imageFile);
                // The full image is used only to build a thumbnail up to 192 pixels and is
                // disposed right away.
                var image = GetThumbnail(img, 192);
                img.Dispose();

                _currentDocItems.Add(new DocItem(pnlDocPrj, docu, docu.DOC_Type, image, docu.DOC_Description, imageFile, "", ""));
            }

            UpdateTabIfActiveAndVisible(DocumentTab.Project);
        }

        /// <summary>
        /// Reads the whole file into memory with ReadWrite sharing, so the image no longer depends
        /// on the file on disk.
        /// </summary>
        private Image CloneAndGetGraphicsFromOriginalImage(string strFileName)
        {
            Image clone = null;
            using (var fs = File.Open(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The image keeps the in-memory copy open for its whole lifetime.
                var memory = new MemoryStream();
                fs.CopyTo(memory);
                memory.Position = 0;
                clone = Image.FromStream(memory, true);
                fs.Close();
            }

            return clone;
        }

        private IReadOnlyList<DOCU> GetAssociatedDocuments(string tableName, Guid objectId)
        {
            return GetAssociatedDocuments(tableName, new List<Guid> { objectId });
        }

        /// <summary>
        /// Returns the non-deleted DOCU rows of the table whose record reference is one of the
        /// given keys, newest timestamp first.
        /// </summary>
        private IReadOnlyList<DOCU> GetAssociatedDocuments(string tableName, IEnumerable<Guid> objectIds)
        {
            var tablePk = DataDescriptor.Instance.GetTableId(tableName);
            // The keys are put in a list once so the query gets a fixed set; an empty set returns
            // no rows.
            var ids = objectIds.ToList();
            var docus =  WCProject.CurrentProject.UserDatabase
                .ExecuteFunc(context => context.DOCU.Where(t => t.DOC_TableDir_REF == tablePk && t.DOC_Record_REF.HasValue && ids.Contains(t.DOC_Record_REF.Value) && t.DOC_Deleted == null)
                .OrderByDescending(x => x.DOC_TimeStamp)
                .ToArray());
            return docus;
        }

        private void GetProjectDocuments()
        {
            ClearTab(DocumentTab.Project);

            var project = WCProject.CurrentProject.ThisProject;
            if (project == null)
            {
                return;
            }
            foreach (var docu in GetAssociatedDocuments("PROJECT", project.PRJ_PK))
            {
                Image image = null;
                var documentPath = Path.Combine(WCProject.CurrentProject.Directory.PictureProjectPath, docu.DOC_FileName);
                if (File.Exists(documentPath))
                {
                    var img = CloneAndGetGraphicsFromOriginalImage(documentPath);
                    image = GetThumbnail(img, 192);
                    img.Dispose();
                }
                else
                {
                    // A document whose file is gone is still listed, with the missing-file icon in
                    // place of a thumbnail.
                    image = Resources.icon_283_Missing_File;
                }

                _currentDocItems.Add(new DocItem(pnlDocPrj, docu, docu.DOC_Type, image, docu.DOC_Description, documentPath, "", ""));
            }
        }

        /// <summary>
        /// In show-all mode every main object of the active form is used; otherwise only the
        /// current main object. Without an active form the result is empty.
        /// </summary>
        private IEnumerable<Guid> GetObjectPks()
        {
            if (WCProject.CurrentProject.GetActiveForm() == null)
            {
                return new Guid[0];
            }

            return _modeShowAllDocuments ? WCProject.CurrentProject.GetActiveForm().CurrentMainObjectIds() : new List<Guid> {CurrentMainObject.OBJ_PK};
        }

        /// <summary>
        /// In show-all mode this returns every inspection of those objects, read from the node or
        /// section table by the current object's type; otherwise only the current inspection.
        /// </summary>
        private IEnumerable<Guid> GetInspectionPks()
        {
            if (_modeShowAllDocuments)
            {
                var objectPks = GetObjectPks().ToList();
                if (CurrentMainObject.Type == ObjectType.Node)
                {
                    return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODINSP.Where(t => objectPks.Contains(t.INS_Node_FK))
                        .Select(t => t.INS_PK)
                        .ToList());
                }
                else
                {
                    return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECINSP.Where(t => objectPks.Contains(t.INS_Section_FK))
                        .Select(t => t.INS_PK)
                        .ToList());
                }
            }
            else
            {
                return new List<Guid> {CurrentInspection.INS_PK};
            }
        }

        /// <summary>
        /// Show-all mode chains the two queries before it: objects, then their inspections, then
        /// those inspections' observations.
        /// </summary>
        private IEnumerable<Guid> GetObservationPks()
        {
            if (_modeShowAllDocuments)
            {
                var inspectionPks = GetInspectionPks().ToList();
                if (CurrentMainObject.Type == ObjectType.Node)
                {
                    return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODOBS.Where(t => inspectionPks.Contains(t.OBS_Inspection_FK))
                        .Select(t => t.OBS_PK)
                        .ToList());
                }
                else
                {
                    return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECOBS.Where(t => inspectionPks.Contains(t.OBS_Inspection_FK))
                        .Select(t => t.OBS_PK)
                        .ToList());
                }
            }
            else
            {
                return new List<Guid> { CurrentObservation.OBS_PK };
            }
        }

        /// <summary>
        /// In show-all mode this returns the job positions that reference any of the object keys,
        /// skipping those with no object reference.
        /// </summary>
        private IEnumerable<Guid> GetJobPosPks()
        {
            if (_modeShowAllDocuments)
            {
                var objectPks = GetObjectPks().ToList();
                return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.JOBPOS.Where(t => t.POS_Object_REF.HasValue && objectPks.Contains(t.POS_Object_REF.Value))
                    .Select(t => t.POS_PK)
                    .ToList());
            }
            else
            {
                return new List<Guid> { ((IRehabProvider) _model).Rehab.CurrentJobPos.POS_PK };
            }
        }

        private void GetObjectDocuments()
        {
            ClearTab(DocumentTab.Main);

            var mainObject = CurrentMainObject;
            if (mainObject == null)
            {
                return;
            }
            var tableName = mainObject.Type == ObjectType.Node ? "NODE" : "SECTION";
            GetAssociatedDocuments(tableName, GetObjectPks()).ForEach((t) =>
            {
                CreateDocItem(pnlDocMain, t);
            });
        }

        private void GetJobPosDocuments()
        {
            ClearTab(DocumentTab.JobPosition);

            // The tab stays empty when there is no current job position, even in show-all mode.
            if (((IRehabProvider) _model).Rehab.CurrentJobPos == null)
            {
                return;
            }

            GetAssociatedDocuments("JOBPOS", GetJobPosPks()).ForEach((docu) =>
            {
                CreateDocItem(pnlJobPos, docu);
            });
        }

        private void GetInspectionDocuments()
        {
            ClearTab(DocumentTab.Inspection);

            var thisSurv = CurrentInspection;
            if (thisSurv == null)
            {
                return;
            }
            var tableName = thisSurv.Type == ObjectType.Node ? "NODINSP" : "SECINSP";
            GetAssociatedDocuments(tableName, GetInspectionPks()).ForEach(t => {
                CreateDocItem(pnlDocInsp, t);
            });
        }

        private void GetObservationDocuments()
        {
            ClearTab(DocumentTab.Observation);

            var observation = CurrentObservation;
            if (observation == null)
            {
                return;
            }

            // The key list is built once and used by both queries below.
            var listObservationPks = GetObservationPks().ToList();

            var tableName = observation.Type == ObjectType.Node ? "NODOBS" : "SECOBS";
            GetAssociatedDocuments(tableName, listObservationPks).ForEach(t =>
            {
                CreateDocItem(pnlDocObs, t);
            });

            // Besides DOCU rows, the observation's picture media (types starting with PI) are
            // listed, newest first.
            var omms = WCProject.CurrentProject.UserDatabase
                .ExecuteFunc(context => observation.Type == ObjectType.Node
                 ? context.NODOBSMM.Where(t => listObservationPks.Contains(t.OMM_Observation_FK) && t.OMM_Type.StartsWith("PI"))
                    .OrderByDescending(x => x.OMM_TimeStamp).ToArray<IObservationMedia>()
                 : context.SECOBSMM.Where(t => listObservationPks.Contains(t.OMM_Observation_FK) && t.OMM_Type.StartsWith("PI"))
                    .OrderByDescending(x => x.OMM_TimeStamp).ToArray<IObservationMedia>());
            // The same counter is passed by reference to every CreateDocItem call for these media.
            int i = 0;
            foreach (var omm in omms)
            {
                CreateDocItem(pnlDocObs, ref i, omm);
            }
        }

        private void GetJobDocuments(Guid? jobId = null)
        {
            ClearTab(DocumentTab.Job);

            // An explicit job key wins; otherwise the current inspection's job is used, and with
            // neither the tab is left empty.
            if (!jobId.HasValue && (CurrentInspection == null || !CurrentInspection.INS_Job_FK.HasValue))
            {
                return;
            }

            GetAssociatedDocuments("JOB", jobId ?? CurrentInspection.INS_Job_FK.Value).ForEach((t) =>
            {
                CreateDocItem(pnlDocJob, t);
            });
        }
        #endregion

    }
}
