/*
 * Handles the media columns of a data grid. A click on a clip, picture, scan, TallaDor, laser or
 * sonar column either imports new media into the project or plays the media already stored.
 * RequestMediaFile chooses between the two from the clicked value, the license and the edit mode.
 * On import, files chosen in an OpenFileDialog, or a frame captured from the main video container,
 * are copied into the project folder and stored through m_WCProject or the active form; the grid
 * cache is then cleared and RequestMediaFile is re-entered with a marker value to show the result.
 * File copies report through the shared m_Progress field, which each copy replaces and
 * CopyProgressHandler clears when the copy completes. The remaining members group the grid,
 * suppress record-change events through m_DontFireRecordChange, chain edit grids between
 * containers and report the edit state.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.Properties;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.TallaDor.UI;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.Navigation;
using TORLATIX.ValvaRia.Unfolding;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Linq.Expressions;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System;
using TORLATIX.UniDataProvider.Schema;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class GridContainer : UserControl, IGridContainer
    {
        /// <summary>The log the media copy writes its source and target files to.</summary>
        private static readonly TORLATIX.Core.Logs.Logger m_Log = TORLATIX.Core.Logs.Logger.Get<GridContainer>(TORLATIX.Core.Logs.VXComponent.ProjectView);

        /// <summary>
        /// Builds the photo strip for a job position. It holds every undeleted picture medium (type
        /// starting with "PI") of all job positions that share insp's POS_Object_REF. Media are
        /// ordered by position sort order and then by media type, so PI1 comes before PI2 within
        /// one position. Each stored file name is resolved against baseFolder.
        /// </summary>
        private List<VideoContainerPhotoViewModel> GetInspectionPhotoList(JOBPOS insp, string baseFolder)
        {
            // The query runs in the database up to ToList. The second Select, which calls
            // Path.Combine and builds the view models, runs in memory because Entity Framework
            // cannot translate Path.Combine into SQL. Example: baseFolder "C:\Proj\Photos" and
            // file "p1.jpg" give "C:\Proj\Photos\p1.jpg".
            var list = m_WCProject.UserDatabase.Entity.JOBPOSMM
               .Join(m_WCProject.UserDatabase.Entity.JOBPOS, itemSecobsMM => itemSecobsMM.OMM_JobPos_FK, itemSecobs => itemSecobs.POS_PK, (itemSecobsMM, itemSecobs) => new { itemSecobsMM, itemSecobs })
               .Where(x => (x.itemSecobs.POS_Object_REF == insp.POS_Object_REF) && (x.itemSecobsMM.OMM_Deleted == null) && (x.itemSecobsMM.OMM_Type.StartsWith("PI")))
               .OrderBy(x => x.itemSecobs.POS_SortOrder)
               .ThenBy(x => x.itemSecobsMM.OMM_Type)
               .Select(x => new { x.itemSecobs.POS_PK, x.itemSecobsMM.OMM_PK, x.itemSecobsMM.OMM_FileName })
               .ToList().Select(x => new VideoContainerPhotoViewModel()
               {
                   ParentId = x.POS_PK,
                   MediaId = x.OMM_PK,
                   PhotoPath = Path.Combine(baseFolder, x.OMM_FileName),
                   ParentType = "JOB"
               }).ToList();

            return list;
        }

        /// <summary>
        /// Darf nur helfende wichtige Funktion-Aufrufe enthalten!
        /// </summary>
        public void RequestMediaFile(EntityObject record, UniSchemaProperty property, object value, bool forceNew)
        {
            // value is null or false for the clip button and true for the picture button. It is
            // "#JUSTADDED#" when ResetCacheAndPlayBack re-enters to show media just saved.
            // forceNew asks for a new record regardless of value. With an old inspection active
            // nothing happens, and this return comes before the cursor or the parent controls are
            // touched.
            if (WCProject.CurrentProject.IsActiveInspectionOld())
            {
                return;
            }
            // alten Wert holen
            Cursor.Current = Cursors.WaitCursor;
            // Disables every top-level control of the parent form while dialogs and copies run.
            // Each exit path below must re-enable them, as the overwrite refusal and the closing
            // lines do.
            ParentFormControlsEnabled(false);
            m_WCProject.UserDatabase.Cast(record);
            // Starts false, so any value that is neither null, a bool nor the marker string leads
            // to playback.
            var addNewMediaRecord = false;
            // Umgehen für Clip hinzufügen von Clip nach 1ter Aufnahme
            if (value != null && value.GetType().Equals(typeof(string)) && (string)value == "#JUSTADDED#")
            {
                // The marker keeps the flag false, so the call falls through to the playback
                // branch and displays the media just added.
                addNewMediaRecord = false;
            }
            else if(!_onEditAllowOnlyMediaPlayback)
            {
                // Only null and bool values count as button clicks. In playback-only edit mode
                // this whole block is skipped and the flag stays false.
                if (value == null || (value != null && value.GetType().Equals(typeof(bool))))//nur Videoknopf geklickt
                {
                    if (value == null || (value != null && !(bool)value))//nur Videoknopf geklickt, nun neue Clip time
                    {
                        addNewMediaRecord = true;
                    }

                    // A picture click asks to save only when the main video container is in live
                    // or playback mode and the column is a V_OBS_PICTURE or V_POS_PICTURE column.
                    // The modes are tested with HasFlag, so combined modes also count. In any
                    // other case the flag stays false and the existing photo is shown instead.
                    if (value != null && (bool)value)//nur Picturebutton geklickt
                    {
                        if (Super.MainVideoContainer.CurrentMode.HasFlag(VideoContainer.ContainerMode.LiveVideo)
                        || Super.MainVideoContainer.CurrentMode.HasFlag(VideoContainer.ContainerMode.PlaybackVideo))
                        {
                            if (property.Name.ToUpperInvariant().StartsWith("V_OBS_PICTURE") || property.Name.ToUpperInvariant().StartsWith("V_POS_PICTURE"))
                                if (VXMessageBox.Show(Translation.Txt(CLASS_NAME, "RequestMediaFile_OverwritePhoto", "Do you want to overwrite existing photo?"),
                                                    TORLATIXCommon.Application.Title,
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Warning,
                                                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)//Vorhandene bitte überschreiben?
                                {
                                    addNewMediaRecord = true;//Foto überschreiben mit dem Live Video oder Playback Foto
                                }
                                else
                                {
                                    // This early exit must undo the disabling itself, because the
                                    // restoring lines at the end of the method are not reached.
                                    // Answering No therefore shows nothing.
                                    ParentFormControlsEnabled(true);
                                    Cursor.Current = Cursors.Default;
                                    return;
                                }


                        }

                    }
                }
            }

            //-------------------------------------
            // je nachdem : Record oder Medium in den DBs Editieren
            //-------------------------------------

            if (!WCProject.CurrentProject.IsLicenseValid || _onEditAllowOnlyMediaPlayback || grdList.ViewOnly)
            {
                // An invalid license, playback-only editing or a view-only grid overrides every
                // request above, including forceNew. The method can then only play existing media.
                addNewMediaRecord = false;
                forceNew = false;
            }

            // The single | on two bool locals gives the same result as ||.
            if (addNewMediaRecord | forceNew) // Speichern!!!
            {
                // For clip columns the user may first be offered recording from live video. When
                // RequestVideo returns true the method leaves at once, and RequestVideo has
                // already re-enabled the parent controls.
                if ((property.Name.ToUpperInvariant().StartsWith("V_OBS_CLIP") || property.Name.ToUpperInvariant().StartsWith("V_POS_CLIP"))
                && RequestVideo(property))
                {
                    return;
                }
                // The media type code and its class are derived from the column name. Job
                // positions take their own path because one position can receive several files at
                // once.
                var ommType = GetMMTypeClipPicture(property.Name, out MMTypeClass mmTypeClass);
                var jp = record as JOBPOS;
                if (jp != null)
                {
                    if (mmTypeClass == MMTypeClass.Picture)
                    {
                        AddJobPosPicture(property, ommType, jp);
                    }

                    if (mmTypeClass == MMTypeClass.Clip)
                    {
                        AddJobPosVideo(property, ommType, jp);
                    }
                }
                else
                {
                    switch (mmTypeClass)
                    {
                        case MMTypeClass.Clip:

                            // Passing true makes SaveNewVideo re-enter this method with the marker
                            // after saving, so the new clip is played.
                            SaveNewVideo(record, property, ommType, true);

                            break;
                        case MMTypeClass.Picture:

                            SaveNewPhoto(record, property, ommType);

                            break;
                    }
                }

                // Scan-type columns are handled by name after the media save above. V_OBS_SCAN and
                // V_OBS_CLEVERSCAN do nothing here; the block after the switch handles them.
                switch (property.Name.ToUpperInvariant())
                {
                    case "V_OBS_SCAN":
                        break;

                    case "V_OBS_CLEVERSCAN":

                        break;

                    case "V_OBS_LASERSCAN":

                        LaserScanInteraction.StartInterface();

                        break;

                    case "V_OBS_TALLADOR":
                        // Tallador nur bei ProLine Vollversion
                        if (ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode == LicMode.Frame && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.TallaDor).Value == LicResult.Ok)
                        {
                            // The TallaDor file is picked and copied into the project's
                            // Module\TallaDor folder. A cancelled dialog gives null and nothing is
                            // saved or played.
                            string res = this.SelectExternalMediaFile(property, "ESC");

                            if (!string.IsNullOrEmpty(res))
                            {
                                m_WCProject.SaveNewTallaDor(record, res);
                                this.ResetCacheAndPlayBack(record, property);
                            }
                        }

                        break;

                    case "V_OBS_SONARSCAN":

                        // Sonar Scan starten bzw Sonar Funktionslink
                        Super.TheMainForm.RunFunction_Sonar(true);

                        break;

                    case "V_OBS_INCLINATION":

                        break;
                    default:
                        break;
                } //End Switch


                // Scan files are imported only under a Frame license. The ScanEx window is hidden
                // first, then one "SCA" file is chosen and copied into the project.
                if ((property.Name.ToUpperInvariant() == "V_OBS_SCAN" || property.Name.ToUpperInvariant() == "V_OBS_CLEVERSCAN")
                    && ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode == LicMode.Frame)
                {
                    ScanExInteraction.HideScanEx();
                    var res = SelectExternalMediaFile(property, "SCA");
                    if (!string.IsNullOrWhiteSpace(res))
                    {
                        // For a NODOBS record, a Cleverscan file or a .zip file is not stored as a
                        // scan record. Any other combination is saved with SaveNewScan.
                        // GetExtension looks only at the last extension, so "x.sca.zip" counts as
                        // ".zip".
                        if (!(CleverScanHelpers.IsCleverScanFile(res) && record is NODOBS))
                        {
                            if (!(string.Equals(Path.GetExtension(res), ".zip", StringComparison.InvariantCultureIgnoreCase) && record is NODOBS))
                            {
                                m_WCProject.SaveNewScan(record, res);
                            }
                        }
                        // For SECOBS records, the inclination path derived from the chosen scan
                        // file is imported for the observation's inspection after the scan is
                        // saved.
                        if (record is SECOBS)
                        {
                            var incl = GetInclinationPath(res);
                            m_WCProject.ImportInclinationFromFile(incl, (record as SECOBS).OBS_Inspection_FK);
                        }
                        // Playback is skipped here, so the grid refreshes without re-entering this
                        // method.
                        this.ResetCacheAndPlayBack(record, property, false);
                    }
                }
            }
            else // Aufrufen des Media-Windows!!!
            {
                (m_WCProject.NodeForm as NodeForm)?.EnsureVideoContainerShown();
                //Auswahl fuer Einzelmedia
                string mediaType = GetMMTypeClipPicture(property.Name, out MMTypeClass mmTypeClass);
                // Playback branch: the video container is made visible first, then the clip or
                // photo for this column's media type is shown. Other classes show nothing here but
                // may still be handled by the switch below.
                switch (mmTypeClass)
                {
                    case MMTypeClass.Clip:
                        PlayVideofile(record, mediaType);
                        break;
                    case MMTypeClass.Picture:
                        PlayPhotofile(record, mediaType);
                        break;
                }


                switch (property.Name.ToUpperInvariant())
                {
                    case "V_OBS_SCAN":
                        // The plain scan column falls back to a "CSC" media file only when the
                        // grid has no separate Cleverscan column. A Cleverscan file opens
                        // Cleverscan for the record cast to NODOBS, any other file opens the
                        // ScanEx interface, and no file does nothing.
                        string rohrScan = MediaHelper.GetMediaFile(record, "SCA"); if (string.IsNullOrWhiteSpace(rohrScan) && !grdList.HasField_V_OBS_CleverScan) { rohrScan = MediaHelper.GetMediaFile(record, "CSC"); }

                        if (!string.IsNullOrWhiteSpace(rohrScan))
                            if (CleverScanHelpers.IsCleverScanFile(rohrScan))
                            {
                                CleverscanInteraction.LaunchCleverscanFromObservation(m_WCProject, record as NODOBS);
                            }
                            else
                            {
                                ScanExInteraction.StartInterface(false);
                            }

                        break;

                    case "V_OBS_CLEVERSCAN":
                        CleverscanInteraction.LaunchCleverscanFromObservation(m_WCProject, record as NODOBS);
                        break;

                    case "V_OBS_LASERSCAN":
                        // The laser scan interface opens only when the record has a "CLI" media
                        // file.
                        if (!string.IsNullOrWhiteSpace(MediaHelper.GetMediaFile(record, "CLI")))         // Film DB1
                            LaserScanInteraction.StartInterface();

                        break;

                    case "V_OBS_TALLADOR":
                        if (ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode == LicMode.Frame)
                        {
                            // A result above zero means the TallaDor module session was opened;
                            // it is logged out again below.
                            int module = ValvaRiaCommon.Application.Environment.CurrentLicense.LoginModule(Modules.TallaDor);
                            if (module > 0 && WCProject.CurrentProject != null)
                            {
                                // Both the current section inspection and the section must exist.
                                // Their keys go to the TallaDor form together with the unit of the
                                // active form's current template.
                                SECINSP sinsp = WCProject.CurrentProject.ProjectModel.GetSectionInspection();
                                SECTION sect = WCProject.CurrentProject.ProjectModel.GetSection();
                                if (sect != null && sinsp != null)
                                {
                                    Guid sinspGUID = sinsp.INS_PK;
                                    Guid sectGUID = sect.OBJ_PK;
                                    // Insert or Update data into ES DB
                                    var eiForm = TORLATIX.ValvaRia.TallaDor.UI.MainForm.GetInstance();
                                    if (eiForm.LoadTallaDor(sinspGUID, sectGUID, FormBase.ActiveForm.CurrentTemplate.Unit()))
                                    {
                                        eiForm.Show();
                                    }
                                    // This pushes the current pipe distance to the TallaDor
                                    // form even when loading it did not show the form.
                                    TORLATIX.ValvaRia.TallaDor.UI.MainForm.DistanceChanged(sectGUID, ((SectionForm)WCProject.CurrentProject.SectionForm).GetVisualPipe().GetCurrentDistance());
                                }
                                // Once the login succeeded, the module session is logged out on
                                // every path, including when the section or its inspection is
                                // missing.
                                ValvaRiaCommon.Application.Environment.CurrentLicense.LogoutSession(module);
                            }
                        }
                        break;

                    case "V_OBS_SONARSCAN":

                        // Sonar Scan starten bzw Sonar Funktionslink
                        Super.TheMainForm.RunFunction_Sonar(false);

                        break;
                } // end Switch
            }
            // Shared exit for both branches: restores the parent form controls, the cursor and the
            // focus. A re-entrant call from ResetCacheAndPlayBack passes here too, and the outer
            // call then restores them again at its own end.
            ParentFormControlsEnabled(true);
            Cursor.Current = Cursors.Default;
            Parent.Focus();
        }

        /// <summary>
        /// Returns true when the clip request is already settled: either a recording is running and
        /// a warning is shown, or the user agreed to start recording from live video under the
        /// column's name. False lets the caller import a clip file instead. Only the exact
        /// LiveVideo mode offers recording, unlike the HasFlag test used for pictures.
        /// </summary>
        private bool RequestVideo(UniSchemaProperty property)
        {
            bool isRecording = false;
            if (Super.MainVideoContainer.IsVideoRecording)
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "JobPosVideoAlreadyRec", "Video is already recording."), TORLATIXCommon.Application.Title,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The caller returns right after a true result, so the parent controls are
                // re-enabled here.
                ParentFormControlsEnabled(true);
                isRecording = true;
            }
            else if (Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo &&
                           VXMessageBox.Show(Translation.Msg(CLASS_NAME, "RequestMediaFile_StartVideoRecording", "Do you want to start recording from Live video?"),
                                          TORLATIXCommon.Application.Title,
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The UI is restored before recording starts because the caller returns at once
                // without reaching its own restore lines.
                ParentFormControlsEnabled(true);
                Cursor.Current = Cursors.Default;
                Parent.Focus();
                Super.MainVideoContainer.Record("", property.Name, true);
                isRecording = true;
            }

            return isRecording;
        }

        /// <summary>
        /// Imports one or more clip files chosen by the user into a job position as "CLI" media.
        /// ToList forces the lazy dialog-and-copy iterator, so every selected file is copied before
        /// any is attached. Empty paths are dropped.
        /// </summary>
        private void AddJobPosVideo(UniSchemaProperty property, string ommType, JOBPOS jobPos)
        {
            var tlist = SelectExternalMediaFile(property, ommType, true).Where(t => !string.IsNullOrEmpty(t)).ToList();
            if (tlist.Count > 0)
            {
                foreach (string file in tlist)
                    FormBase.ActiveForm.AddMediaToJobPos(jobPos, file, "CLI");
                // Rehab Status aktualisieren
                if (TORLATIXCommon.Application.CurrentUser.UserLevel == 4)
                {
                    // For users of level 4, a job position whose GAEB status is unset or "0" is
                    // moved to "1", saved at once and reported through OnRehabChanged. A status
                    // already past "0" is left alone.
                    if (jobPos.POS_GAEBStatus == null || jobPos.POS_GAEBStatus == "0")
                    {
                        jobPos.POS_GAEBStatus = "1";
                        WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);
                        FormBase.ActiveForm.OnRehabChanged(jobPos.POS_Object_REF.Value);
                    }
                }
                // Runs only when at least one file was attached, so a cancelled dialog leaves the
                // grid cache as it was.
                ResetCachedValues();
            }
        }

        /// <summary>
        /// In live or playback mode one frame is captured and may be rejected in the preview;
        /// otherwise files are chosen from disk with multi-select. Every file is stored as "PI1",
        /// whatever ommType the column has.
        /// </summary>
        private void AddJobPosPicture(UniSchemaProperty property, string ommType, JOBPOS jobPos)
        {
            var plist = new List<string>();
            if (Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo ||
                Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.PlaybackVideo)
            {
                var file = Super.MainVideoContainer.PhotoFromLiveVideo(true, null);
                file = PicturePreviewAcceptance(file);
                if (!string.IsNullOrEmpty(file))
                    plist.Add(file);
            }
            else
            {
                plist = SelectExternalMediaFile(property, ommType, true).Where(t => !string.IsNullOrEmpty(t)).ToList();
            }

            if (plist.Count > 0)
            {
                foreach (string file in plist)
                    FormBase.ActiveForm.AddMediaToJobPos(jobPos, file, "PI1");
                // Rehab Status aktualisieren
                if (TORLATIXCommon.Application.CurrentUser.UserLevel == 4)
                {
                    // Same rehab status rule as in AddJobPosVideo: only level 4, and only from an
                    // unset or "0" status.
                    if (jobPos.POS_GAEBStatus == null || jobPos.POS_GAEBStatus == "0")
                    {
                        jobPos.POS_GAEBStatus = "1";
                        WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);
                        FormBase.ActiveForm.OnRehabChanged(jobPos.POS_Object_REF.Value);
                    }
                }
                ResetCachedValues();
            }
        }



        /// <summary>
        /// Clears the grid's cached values and repaints. Unless doPlayBack is false, it then
        /// re-enters RequestMediaFile with the "#JUSTADDED#" marker and forceNew false. That
        /// combination ends in the playback branch unless an old inspection is active, so the media
        /// just saved is shown.
        /// </summary>
        private void ResetCacheAndPlayBack(EntityObject record, UniSchemaProperty property, bool doPlayBack = true)
        {
            ResetCachedValues();
            Refresh();
            if (doPlayBack)
            {
                RequestMediaFile(record, property, "#JUSTADDED#", false);
            }
        }

        /// <summary>
        /// Touches only the direct children of the parent form, not nested controls. The control
        /// must sit on a form, since ParentForm is enumerated directly.
        /// </summary>
        private void ParentFormControlsEnabled(bool enabled)
        {
            foreach (var control in ParentForm.Controls)
            {
                ((Control)control).Enabled = enabled;
            }
        }

        /// <summary>
        /// Neuen Clip speichern
        /// </summary>
        private void SaveNewVideo(EntityObject record, UniSchemaProperty property, string ommType, bool doPlayBack)
        {
            // External vorhandenes File
            string media = this.SelectExternalMediaFile(property, ommType);

            // An empty or null result, from a cancelled dialog or a missing file, saves nothing
            // and skips the refresh.
            if (!string.IsNullOrEmpty(media))
            {
                m_WCProject.SaveNewVideo(record, media, ommType);
                this.ResetCacheAndPlayBack(record, property, doPlayBack);
            }
        }

        /// <summary>
        /// Neues Foto speichern
        /// </summary>
        private void SaveNewPhoto(EntityObject record, UniSchemaProperty property, string ommType)
        {
            // A frame taken from live or playback video is saved without playback. A file imported
            // from disk is played back after saving.
            bool doPlayBack = false;
            string media = "";
            // LiveVideo oder PlaybakVideo
            if (Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo ||
                Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.PlaybackVideo)
            {
                media = Super.MainVideoContainer.PhotoFromLiveVideo(true, null);
                media = PicturePreviewAcceptance(media);

            }
            // External vorhandenes File
            else
            {
                media = SelectExternalMediaFile(property, ommType);
                doPlayBack = true;
            }

            // An empty path means the capture was rejected in the preview or the dialog was
            // cancelled.
            if (!string.IsNullOrEmpty(media))
            {
                m_WCProject.SaveNewPhoto(record, media, ommType);
                this.ResetCacheAndPlayBack(record, property, doPlayBack);
            }
        }

        /// <summary>
        /// Im MediaPlayback-Container das Videofile des EntityObject anzeigen
        /// </summary>
        private void PlayVideofile(EntityObject record, string mediaType)
        {
            var shortFile = MediaHelper.GetMediaFile(record, mediaType);
            // An empty string means the record has no clip. The comparison is made on the returned
            // value, so the lookup must not return null.
            if (shortFile.Equals(""))              //Kein Film vorhanden --> kleiner Abbruch
                return;

            Super.MainVideoContainer.PlayVideofile(shortFile, record);
        }

        /// <summary>
        /// Im MediaPlayback-Container das Photofile des EntityObject anzeigen
        /// </summary>
        private void PlayPhotofile(EntityObject record, string mediaType)
        {
            var shortFile = MediaHelper.GetMediaFile(record, mediaType);
            // A path without a backslash returns without showing anything. Example:
            // "Photos\PI1_ab.jpg" gives the folder "Photos", which becomes the base folder for
            // every photo in the strip.
            if (shortFile.IndexOf("\\") < 0)
                return;

            var path = shortFile.Substring(0, shortFile.LastIndexOf("\\"));
            Super.MainVideoContainer.PlayPhotofile(shortFile, GetInspectionPhotoList(record, path));

        }

        /// <summary>
        /// Holt sich das soeben im LiveVideo (bzw. PlaybackVideo) gespeicherte Photo. Falls gewünscht, öffnet sich das Foto.
        /// Die Foto-verarbeitung erfolgt im aufrufenden Programm-code.
        /// </summary>
        /// <param name="file">das gespeicherte Photo</param>
        /// <returns>string von soeben gespeicherten Photo, falls nicht akzeptiert wird, wird das Foto gelöscht</returns>
        private string PicturePreviewAcceptance(string file)
        {
            // With the preview setting off, or when the file does not exist (File.Exists is false
            // for null), the path is returned unchanged. Any dialog result other than OK,
            // including closing the window, deletes the captured file and returns an empty string.
            if (generalSettingsOpenPicturePreviewDialog)
            {
                if (File.Exists(file))
                {
                    using (PicturePreview frm = new PicturePreview(file))
                    {
                        if (frm.ShowDialog(this) != DialogResult.OK)
                        {
                            File.Delete(file);
                            file = string.Empty;
                        }
                    }
                }
            }
            return file;
        }

        /// <summary>
        /// Selektiert ein File anhand EINEM gegeben Musters
        /// </summary>
        private string SelectExternalMediaFile(UniSchemaProperty property, string ommType)
        {
            // Enumerates the iterator with multi-select off. FirstOrDefault gives null when
            // nothing was chosen or copied.
            return SelectExternalMediaFile(property, ommType, false).FirstOrDefault();
        }

        /// <summary>
        /// A lazy iterator: no dialog opens until the caller enumerates it. Chosen files are copied
        /// into the project and their new paths are yielded. The ESC type goes through
        /// CopyTallaDorFile, unknown types yield nothing without a dialog, and a cancelled dialog
        /// yields nothing.
        /// </summary>
        private IEnumerable<string> SelectExternalMediaFile(UniSchemaProperty property, string ommType, bool multiSelect)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            // Verzeichnisgestaltung anhand von ommTyp-Art
            string ommFolder = WC_OMM.GetFolderByType(ommType);
            // The dialog starts in the project's media folder for this type. A null folder leaves
            // the dialog's default start folder.
            if (ommFolder != null)     // Verzeichnis(namen) im Projekt wenn es sich um ein Media handelt
                dlg.InitialDirectory = Path.Combine(m_WCProject.ProjectPath, ommFolder);


            // Switch anhand von Left(String, 3)
            switch (ommType)
            {
                case "PI1":
                case "PI2":
                case "PI3":
                    dlg.Filter = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_PictureFileFilter", "Image files (JPEG...)|*.jpg;*.png|ZIP files (photogrammetry)|*.zip");
                    dlg.Title = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_PictureFileTitle", "Select Picture File");
                    break;
                case "CLI":
                    dlg.Filter = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_VideoFileFilter", "Video files (DVD, MPEG...)|*.asf;*.mpg;*.mpeg;*.mpe;*.avi;*.rm;*.ram");
                    dlg.Title = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_VideoFileTitle", "Select Video File");
                    break;
                case "SCA":
                    dlg.Filter = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_ScanFileFilter", "Scan files (Rohrscan, Cleverscan)|*.wcd;*.wcs;*.sca.zip");
                    dlg.Title = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_ScanFileTitle", "Select Scan File");
                    break;
                // NET uses the same translation keys and filter as SCA.
                case "NET":
                    dlg.Filter = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_ScanFileFilter", "Scan files (Rohrscan, Cleverscan)|*.wcd;*.wcs;*.sca.zip");
                    dlg.Title = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_ScanFileTitle", "Select Scan File");
                    break;
                case "ESC":
                    {
                        dlg.Filter = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_TallaDorFileFilter", "TallaDor files (ESF)|*.esf");
                        dlg.Title = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_TallaDorFileTitle", "Select TallaDor File");

                        // TallaDor files are copied by CopyTallaDorFile into their own
                        // module folder instead of the project root, so this case leaves the
                        // method here.
                        var fileFrom = CopyTallaDorFile(dlg, property.Name, null);
                        if (fileFrom != null)
                        {
                            yield return fileFrom.FileInfo.FullName;
                        }
                    }
                    yield break;
                // Any other type ends the sequence before a dialog is shown.
                default:
                    yield break;
            }

            if (multiSelect)
            {
                dlg.Multiselect = true;
                var dlgResult = dlg.ShowDialog();
                switch (dlgResult)
                {
                    case DialogResult.OK:
                        {
                            foreach (var selectedFile in dlg.FileNames)
                            {

                                // A fresh progress notification is made for each file.
                                // CopyProgressHandler ends it and sets the field to null when that
                                // copy reports completion.
                                m_Progress = new ProgressNotification(0, 100);
                                m_Progress.ProgressStart(0, Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyFileProgress", "Import file '{0}'", Path.GetFileName(selectedFile)));
                                FileHandler fileFrom = new FileHandler(selectedFile);
                                // Targets are named after the column plus the source extension.
                                // Example: column "V_OBS_CLIP" and source "a.mpg" give
                                // "<project>\V_OBS_CLIP.mpg". If that file exists, a 32-hex-digit
                                // upper-case GUID is appended, as in
                                // "<project>\V_OBS_CLIP_<GUID>.mpg". A second selected file with
                                // the same extension therefore also gets a GUID.
                                string fileTo = Path.Combine(m_WCProject.ProjectPath, property.Name + fileFrom.FileInfo.Extension);
                                if (File.Exists(fileTo))
                                {
                                    string name = Path.GetFileNameWithoutExtension(fileTo);
                                    fileTo = Path.Combine(m_WCProject.ProjectPath, name + "_" + Guid.NewGuid().ToString("N").ToUpper() + fileFrom.FileInfo.Extension);
                                }
                                m_Log.Debug("From: " + fileFrom);
                                m_Log.Debug("To: " + fileTo);

                                // Each file is copied before its path is yielded, so a consumer
                                // that stops early leaves the later files uncopied.
                                fileFrom.CopyTo(fileTo, true, CopyProgressHandler);
                                yield return fileTo;
                            }
                            yield break;
                        }
                    default:
                        break;
                }
            }
            else
            {
                dlg.Multiselect = false;
                switch (dlg.ShowDialog())
                {
                    case DialogResult.OK:
                        {
                            // A selected name that no longer exists ends the sequence empty.
                            if (!File.Exists(dlg.FileName))
                            {
                                yield break;
                            }

                            m_Progress = new ProgressNotification(0, 100);
                            m_Progress.ProgressStart(0, Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyFileProgress", "Import file '{0}'", Path.GetFileName(dlg.FileName)));
                            FileHandler fileFrom = new FileHandler(dlg.FileName);
                            string fileTo = Path.Combine(m_WCProject.ProjectPath, property.Name + fileFrom.FileInfo.Extension);
                            if (File.Exists(fileTo))
                            {
                                string name = Path.GetFileNameWithoutExtension(fileTo);
                                fileTo = Path.Combine(m_WCProject.ProjectPath, name + "_" + Guid.NewGuid().ToString("N").ToUpper() + fileFrom.FileInfo.Extension);
                            }
                            m_Log.Debug("From: " + fileFrom);
                            m_Log.Debug("To: " + fileTo);

                            fileFrom.CopyTo(fileTo, true, CopyProgressHandler);
                            yield return fileTo;
                            yield break;
                        }
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// On OK with an existing file, copies it into the project's TallaDor module folder,
        /// overwriting any earlier copy, and returns the source handler. On cancel or a missing
        /// file, the passed-in fileFrom is returned; SelectExternalMediaFile passes null, so
        /// nothing is yielded.
        /// </summary>
        private FileHandler CopyTallaDorFile(OpenFileDialog dlg, string fileTo, FileHandler fileFrom)
        {
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (!File.Exists(dlg.FileName))
                {
                    return fileFrom;
                }

                fileFrom = new FileHandler(dlg.FileName);
                // fileTo arrives as the property name and becomes
                // "<project>\Module\TallaDor\<property><ext>", with the extension lowercased.
                fileTo = Path.Combine(m_WCProject.ProjectPath, @"Module\TallaDor", fileTo) + fileFrom.FileInfo.Extension.ToLowerInvariant();
                m_Progress = new ProgressNotification(0, 100);
                m_Progress.ProgressStart(0, Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyFileProgress", "Import file '{0}'", fileFrom.Filename));
                fileFrom.CopyTo(fileTo, true, CopyProgressHandler);
            }
            return fileFrom;
        }

        /// <summary>
        /// Passed to FileHandler.CopyTo as its progress callback, and DoEvents keeps the UI
        /// painting during the copy. The percentage is computed in long arithmetic before the float
        /// cast: 250 of 1000 bytes gives 25, and 999 of 1000 gives 99. When transferred reaches
        /// total the progress ends without dividing; this includes a zero-byte file where both are
        /// 0. Returns the zero value of CopyProgressResult on every call.
        /// </summary>
        private FileHandler.CopyProgressResult CopyProgressHandler(long total, long transferred, long streamSize, long StreamByteTrans,
                                                                   uint dwStreamNumber, FileHandler.CopyProgressCallbackReason reason,
                                                                   IntPtr hSourceFile, IntPtr hDestinationFile, IntPtr lpData)
        {
            System.Windows.Forms.Application.DoEvents();
            if (m_Progress != null)
            {
                if (transferred >= total)
                {
                    m_Progress.ProgressEnd();
                    m_Progress = null;
                }
                else
                {
                    m_Progress.Progress((float)(transferred * 100 / total));
                }
            }
            return 0;
        }

        /// <summary>
        /// Anstoss, um für das aktuelle Objekt (im DC) den Request zu machen, bei der Observation-Grid geht dies immer im Sec- und im Object-Level
        /// </summary>
        public void ResetCachedValues()
        {
            grdList.ResetCachedValues();
        }

        /// <summary>
        /// Anzeigen, dass die ersten Stellen in der aktuellen Reihe grau hinterlegt sind (wegen dem Gruppieren über mehrere Zeilen)
        /// lässt die bereits gruppierten Spalten weg
        /// </summary>
        /// <param name="dsQuery">DataSet - Ausdruck transformiert, um die Gruppierung herbeizuführen</param>
        public void ApplyGroupQuery(DataSet dsQuery)
        {
            // Record-change events are suppressed only while regrouping an already grouped grid.
            // The flag is cleared afterwards in every case, which also lifts a suppression set
            // earlier by SwitchRecordChangeEvents(false).
            if (HasGroupActive)
                m_DontFireRecordChange = true;

            grdList.GroupBy(dsQuery);
            m_DontFireRecordChange = false;
        }


        /// <summary>
        /// Bei der Datenübernahme des ListDC (ClipboardContainer) ist teilweise das SelectionChanged nicht einzuschalten.
        /// </summary>
        public void SwitchRecordChangeEvents(bool enabled)
        {
            // false suppresses record-change events until this method is called with true or
            // ApplyGroupQuery clears the flag.
            m_DontFireRecordChange = !enabled;
        }

        /// <summary>
        /// den Ausdruck entfernen, bei dem erste(n) Stelle(n) nicht gruppiert sind
        /// </summary>
        public void ResetGroupQuery()
        {
            grdList.UnGroup();
        }

        /// <summary>
        /// Anzeige, ob das Grid gruppiert ist (auch Mehrfach)
        /// </summary>
        public bool HasGroupActive => grdList.HasGroupActive;

        /// <summary>
        /// Chains the edit grids of consecutive containers in both directions. Setting null clears
        /// only this container's forward link; the former next container's PreviousGridEdit still
        /// points back here.
        /// </summary>
        public GridContainer NextGridContainer
        {
            get { return m_NextGridContainer; }
            set
            {
                m_NextGridContainer = value;
                if (m_NextGridContainer != null)
                {
                    grdEdit.NextGridEdit = m_NextGridContainer.grdEdit;
                    m_NextGridContainer.grdEdit.PreviousGridEdit = grdEdit;
                }
                else
                {
                    grdEdit.NextGridEdit = null;
                }
            }
        }

        /// <summary>
        /// Edit mode requires a visible edit panel plus either SwitchListEdit mode or unsaved data
        /// in the edit grid.
        /// </summary>
        public bool IsInEditMode => (pnlEdit.Visible) && ((m_GridMode == GridMode.SwitchListEdit) || grdEdit.DataModified);

        /// <summary>
        /// Unlike IsInEditMode, the grid mode is ignored: only the visible panel and unsaved data
        /// in the edit grid count.
        /// </summary>
        public bool IsModified => (pnlEdit.Visible) && grdEdit.DataModified;
    }
}
