/*
 * Turns project documents and observation media into thumbnail tiles, imports chosen photo, video
 * and document files, and handles clicking, selecting and drag-and-drop on those tiles. The two
 * CreateDocItem overloads resolve each record's file path, build a thumbnail and tooltip, and
 * append a DocItem to _currentDocItems. AddItemToPanel later turns a DocItem into an outer panel
 * that holds an image panel and, depending on its type, a caption, label or checkbox, and grows
 * the item's topic panel to fit; RegisterForImagePanelEvents then wires the tile to the mouse and
 * drag handlers. Imports copy the chosen files into project folders through CopyFileTo. In photo
 * sort mode, dropping one tile on another swaps the two DOCU sort orders, commits them and swaps
 * the tiles' positions in pnlDocPrj.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.UI.Documents;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase.Helpers;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Enums;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.WebIntegration.UI.Controls;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using TORLATIX.ValvaRia.CommonBase;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class PanelForDocuments : UserControl, IVisibleControl
    {
        /// <summary>
        /// Builds a DocItem for a DOCU record. Pictures get a scaled thumbnail of the file itself
        /// and clips get the shared clip icon. Other types get the icon the shell associates with
        /// the file's extension, which is looked up once per extension and cached in
        /// _fileAssociatedIcon.
        /// </summary>
        private void CreateDocItem(Panel panel, DOCU docu)
        {
            Image thumbnail = new Bitmap(24, 24);
            string fileName = VxDocumentHelpers.GetAbsoluteDocumentPath(docu, WCProject.CurrentProject.Directory);
            string toolTip = Translation.Tip(CLASS_NAME, "DocumentViewItemTooltip", "File path: {0}", fileName);
            // Lower-casing the extension makes "Report.PDF" and "report.pdf" share one cache
            // entry; a path without an extension maps to the empty-string key.
            var fileExtension = Path.GetExtension(fileName)?.ToLower() ?? string.Empty;

            if (docu.DOC_Type == "DOC_PIC" || docu.DOC_Type == "DOC_PIC_CS")
            {
                // The full image is needed only to produce the thumbnail, so it is disposed as
                // soon as GetThumbnail has made its own scaled copy.
                using (Image image = GetImageFromFile(fileName))
                {
                    thumbnail = GetThumbnail(image, m_thumbnailWidth);
                }
            }
            else if (docu.DOC_Type == "DOC_CLI")
            {
                thumbnail = global::ValvaRia.SharedResources.Resources.MultimediaIcon48x48("Clip");
            }
            else
            {
                // first try to show real document icon ... then resort to shipped STANDARD icon
                if (_fileAssociatedIcon.TryGetValue(fileExtension, out Image fileIcon))
                {
                    thumbnail = fileIcon;
                }
                else
                {
                    try
                    {
                        // If the extracted icon matches the generic Windows logo pixel for pixel,
                        // the system has no specific icon for this type, so the shipped
                        // unknown-document image is shown instead.
                        Icon ico = Icon.ExtractAssociatedIcon(fileName);
                        if (!IsSameIcon(ico, SystemIcons.WinLogo))
                        {
                            thumbnail = ico.ToBitmap();
                        }
                        else
                        {
                            thumbnail = Properties.Resources.unknow_document;
                        }
                    }
                    catch (Exception exc)
                    {
                        // A missing file or an unreadable path lands here; the item still gets a
                        // thumbnail, so its tile can be shown.
                        _logger.Exception(exc, $"Cannot get icon for path {fileName}");
                        thumbnail = Properties.Resources.unknow_document;
                    }

                    // The result is cached even when it is the fallback image, so later files with
                    // the same extension skip icon extraction entirely.
                    _fileAssociatedIcon.Add(fileExtension, thumbnail);
                }
            }

            // The description is appended only when it adds something: a description "pump" for
            // the file "pump_01.pdf" is already visible in the path and is left out.
            if (!string.IsNullOrEmpty(docu.DOC_Description) && !docu.DOC_FileName.Contains(docu.DOC_Description))
            {
                toolTip += "\n" + docu.DOC_Description;
            }

            // The caption falls back from description to key to file name, so the first non-null
            // of the three is shown under the tile.
            _currentDocItems.Add(new DocItem(panel, docu, docu.DOC_Type, thumbnail, toolTip, fileName, "",
                docu.DOC_Description ?? docu.DOC_Key ?? docu.DOC_FileName));
        }

        /// <summary>
        /// Builds a DocItem for an observation media record. Picture types (OMM_Type starting with
        /// "PI" or "SP") are loaded and thumbnailed. Clip types ("CLI") are numbered by
        /// incrementing videoCount, which the caller shares across calls, so the first clip is 1
        /// and the second is 2. Any other type adds nothing.
        /// </summary>
        private void CreateDocItem(Panel panel, ref int videoCount, IObservationMedia media)
        {
            string toolTip = "";
            string label = m_lngTypePicture;
            string targetDisk = "";
            int obsLabel = -1;
            Image image = null;
            Image fullImage = null;
            int thumbnailWidth = m_thumbnailWidth;

            string mediaPath = Path.Combine(VxDocumentHelpers.GetDirectoryForMedia(media, WCProject.CurrentProject.Directory), media.OMM_FileName);
            targetDisk = media.OMM_TargetDisk;
            if (media.OMM_Type.StartsWith("PI") || media.OMM_Type.StartsWith("SP"))
            {
                fullImage = GetImageFromFile(mediaPath);
                image = GetThumbnail(fullImage, thumbnailWidth);
            }
            else if (media.OMM_Type.StartsWith("CLI"))
            {
                videoCount += 1;
                obsLabel = videoCount;
                label = m_lngTypeVideo;
                image = global::ValvaRia.SharedResources.Resources.MultimediaIcon48x48("Clip");
            }
            else
            {
                return;
            }

            // A picture whose file yields no image leaves both images null and is skipped without
            // a tile.
            if (fullImage == null && image == null)
            {
                return;
            }

            if (image == null)
            {
                image = new Bitmap(thumbnailWidth, thumbnailWidth);
            }

            string filePathForTooltip = DocumentHelpers.GetFilePathForTooltip(media);

            // Only clips set obsLabel. A clip gets the numbered tooltip with the current
            // observation's distance, which is null when there is no current observation; a
            // picture gets the tooltip naming its media type.
            if (obsLabel >= 0)
            {
                toolTip = Translation.Tip(CLASS_NAME, "AddDocItem1", "{0} {1} at distance {3}\r\nFile: {2}",
                    label, obsLabel, filePathForTooltip + media.OMM_FileName, CurrentObservation?.V_OBS_Distance);
            }
            else
            {
                toolTip = Translation.Tip(CLASS_NAME, "AddDocItem2", "{0} '{1}'\r\nFile: {2}",
                    label, media.OMM_Type, filePathForTooltip + media.OMM_FileName);
            }

            // Disposing the full-size image releases the decoded picture, so the item keeps only
            // the thumbnail.
            fullImage?.Dispose();
            // The DocType gets an "OMM_" prefix so AddItemToPanel can tell observation pictures
            // and clips from project documents when it chooses a context menu.
            _currentDocItems.Add(new DocItem(panel, (EntityObject)media, "OMM_" + media.OMM_Type, image, toolTip, mediaPath, targetDisk, ""));
        }

        /// <summary>
        /// Creates the visual tile for a DocItem and adds it to the item's topic panel, growing
        /// that panel by the tile height plus one pixel.
        /// </summary>
        private void AddItemToPanel(DocItem docItem, int? newThumbnailWidth = null)
        {
            const int shadowSize = 10;
            const int borderSize = 2;
            // The tile is sized from the thumbnail width when there is a thumbnail. For a
            // 100-pixel thumbnail the tile is 110 × 110, plus 16 pixels of height in viewer or
            // unlicensed mode to leave room for the media-number label.
            int panelSize = m_thumbnailWidth;
            const int textSize = 28;

            if (docItem.Thumbnail != null)
            {
                panelSize = docItem.Thumbnail.Width;
            }

            Panel urssPanel = new Panel
            {
                BorderStyle = BorderStyle.FixedSingle,
                Padding = new Padding(borderSize),
            };

            if (Super.ViewerMode || !WCProject.CurrentProject.IsLicenseValid) 
            {
                urssPanel.Size = new Size(panelSize + shadowSize, panelSize + shadowSize + 16);
            }
            else
            {
                urssPanel.Size = new Size(panelSize + shadowSize, panelSize + shadowSize);
            }
            

            Panel pnlOut = new Panel
            {
                BorderStyle = BorderStyle.None,
                BackColor = Color.Transparent,
                Padding = new Padding(0),
                Size = new Size(panelSize + shadowSize, panelSize + shadowSize),
                BackgroundImage = docItem.Thumbnail,
                BackgroundImageLayout = ImageLayout.Center,
                Dock = DockStyle.Top,
                Visible = true
            };

            urssPanel.Controls.Add(pnlOut);

            if (Super.ViewerMode || !WCProject.CurrentProject.IsLicenseValid)
            {
                if (docItem.ViewerMediaNumber != "")
                {
                    var lblViewerMediaNumber = new Label
                    {
                        AutoSize = true,
                        Text = docItem.ViewerMediaNumber,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Font = new Font(Font.FontFamily, 7.0f),
                        BackColor = Color.LightYellow,
                        Visible = true
                    };
                    // AutoSize is switched off after the label has measured itself, so it keeps
                    // the height of one text line once it is docked to the bottom and stretched to
                    // full width.
                    lblViewerMediaNumber.AutoSize = false;
                    lblViewerMediaNumber.Height = lblViewerMediaNumber.Size.Height;
                    lblViewerMediaNumber.Dock = DockStyle.Bottom;
                    urssPanel.Controls.Add(lblViewerMediaNumber);
                }
            }

            // An empty topic panel is first reset to 1 pixel, so its height is always 1 plus the
            // sum of (tile height + 1) over its tiles; two 110-pixel tiles give 223.
            if (docItem.PanelTopic.Controls.Count == 0)
            {
                docItem.PanelTopic.Height = 1;
            }

            docItem.PanelTopic.Height += urssPanel.Height + 1;
            docItem.PanelTopic.Controls.Add(urssPanel);
            urssPanel.Visible = true;

            // The tooltip shows the thumbnail above the text and is attached to the inner image
            // panel.
            UltraToolTipInfo di = new UltraToolTipInfo
            {
                Appearance =
                {
                    Image = docItem.Thumbnail,
                    ImageVAlign = VAlign.Top,
                    ImageHAlign = HAlign.Center
                },
                ToolTipText = docItem.ToolTip
            };

            _tooltipManager.SetUltraToolTip(pnlOut, di);
            // The DocType prefix picks the context menu. Observation photos and videos get their
            // own menus, project pictures get a menu that depends on multi-select or sort mode,
            // and any remaining item with a label is treated as a document.
            if (docItem.DocType.StartsWith("OMM_PI")) // IS PICTURE
            {
                tlbrManager.SetContextMenuUltra(urssPanel, "CONTEXTMENU_PHOTO");
            }
            else if (docItem.DocType.StartsWith("OMM_CLI")) // IS VIDEO
            {
                tlbrManager.SetContextMenuUltra(urssPanel, "CONTEXTMENU_VIDEO");
            }
            else if (docItem.DocType.StartsWith("PRJ_PI"))  // IS PROJECT PICTURE
            {
                Label lblCaption = new Label()
                {
                    Text = docItem.ToolTip,
                    TextAlign = ContentAlignment.TopCenter,
                    Dock = DockStyle.Bottom
                };

                // The outer panel is named after the tooltip so that ImagePanel_DragDrop can find
                // a dragged project picture's tile in pnlDocPrj by that name.
                urssPanel.Name = docItem.ToolTip;
                if (cmdMultiSelectionPhoto.Checked)
                {
                    tlbrManager.SetContextMenuUltra(urssPanel, "CONTEXTMENU_PRJ_PHOTO_MULTI");
                    // In multi-select mode, a checkbox mirroring IsSelected is placed at child
                    // index 0 so it lies in front of the image panel; pnl_MouseDown looks it up by
                    // IsSelectedCheckName.
                    CheckBox checkIsSelected = CreateIsSelectedCheckBox();
                    checkIsSelected.Checked = docItem.IsSelected;
                    urssPanel.Controls.Add(checkIsSelected);
                    urssPanel.Controls.SetChildIndex(checkIsSelected, 0);
                }
                else if (cmdCheckSortPhoto.Checked)
                {
                    tlbrManager.SetContextMenuUltra(urssPanel, "CONTEXTMENU_PRJ_PHOTO_SORT");
                }
                else
                {
                    tlbrManager.SetContextMenuUltra(urssPanel, "CONTEXTMENU_PRJ_PHOTO");
                }

                pnlOut.Controls.Add(lblCaption);
            }
            else if (!string.IsNullOrEmpty(docItem.Label)) // THIS IS FOR DOCUMENTS
            {
                // Documents get an extra 28 pixels for the caption, added both to the tile and to
                // the topic panel so that the running height stays consistent.
                urssPanel.Size = new Size(panelSize + shadowSize, panelSize + shadowSize + textSize);
                docItem.PanelTopic.Height += textSize;
                tlbrManager.SetContextMenuUltra(urssPanel, "CONTEXTMENU_Document");
                Label lblCaption = new Label
                {
                    Text = docItem.Label,
                    TextAlign = ContentAlignment.TopCenter,
                    Dock = DockStyle.Bottom
                };

                urssPanel.Controls.Add(lblCaption);
            }

            // The Tags of the outer and inner panels point to the same DocItem, so the mouse and
            // drag handlers can get it from whichever panel raised the event.
            RegisterForImagePanelEvents(urssPanel);
            urssPanel.Tag = docItem;
            pnlOut.Tag = docItem;
            docItem.UIContainer = urssPanel;

            // When the active section or node inspection is flagged as old, the add, edit and
            // delete tools for the selected tab are disabled after each tile is added.
            var activeInspectionObject = WCProject.CurrentProject.GetActiveInspectionObject();
            if (activeInspectionObject is SecInspection secInsp && secInsp.Data.V_INS_Old)
            {
                DisableToolsForOldInspection();
            }
            else if (activeInspectionObject is NodeInspection nodeInsp && nodeInsp.Data.V_INS_Old)
            {
                DisableToolsForOldInspection();
            }
        }

        /// <summary>
        /// Disables the tools for adding, renaming and deleting items on the Inspection or
        /// Observation tab; tools on other tabs are left unchanged.
        /// </summary>
        public void DisableToolsForOldInspection()
        {
            if (_tabs.SelectedTab == DocumentTab.Inspection)
            {
                tlbrManager.Tools["DROPDOWN_INSP_Add"].SharedProps.Enabled = false;
                tlbrManager.Tools["DROPDOWN_INSP_AddPressure"].SharedProps.Enabled = false;
                tlbrManager.Tools["CONTEXTMENU_Document_ChangeDocumentCaption"].SharedProps.Enabled = false;
                tlbrManager.Tools["CONTEXTMENU_Document_Delete"].SharedProps.Enabled = false;
            }
            else if (_tabs.SelectedTab == DocumentTab.Observation)
            {
                tlbrManager.Tools["DROPDOWN_OBS_AddPhoto"].SharedProps.Enabled = false;
                tlbrManager.Tools["DROPDOWN_OBS_AddVideo"].SharedProps.Enabled = false;
                tlbrManager.Tools["CONTEXTMENU_PHOTO_SetAs2"].SharedProps.Enabled = false;
                tlbrManager.Tools["CONTEXTMENU_PHOTO_SetAs1"].SharedProps.Enabled = false;
                tlbrManager.Tools["CONTEXTMENU_PHOTO_Delete"].SharedProps.Enabled = false;
                tlbrManager.Tools["CONTEXTMENU_VIDEO_Delete"].SharedProps.Enabled = false;
            }
        }

        /// <summary>
        /// Lets the user pick one or more photo files and returns their paths, or an empty list on
        /// cancel.
        /// </summary>
        private IEnumerable<string> SelectExternalPhoto()
        {
            string photos = Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllPhotoFiles", "All photo files");
            string filter = string.Empty;
            // The filter lists every allowed extension, so ".jpg" and ".png" give "*.jpg;*.png;"
            // in the "description|pattern" form that OpenFileDialog expects.
            _allowedImageExtensions.ForEach(extension =>
            {
                filter += "*" + extension + ";";
            });

            using (OpenFileDialog dialog = new OpenFileDialog()
            {
                Title = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectPhoto", "Select photo file"),
                InitialDirectory = Directory.Exists(_mostRecentExternalPhotoPath)
                    ? _mostRecentExternalPhotoPath
                    : Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Filter = string.Format("{0}|{1}", photos, filter),
                Multiselect = true,
                CheckFileExists = true,
            })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return new List<string>();
                }

                // The folder of the first selected file is remembered as the starting folder for
                // the next call; if that folder no longer exists, the user's documents folder is
                // used.
                _mostRecentExternalPhotoPath = Path.GetDirectoryName(dialog.FileName);
                return dialog.FileNames;
            }
        }

        private IEnumerable<string> SelectExternalVideo()
        {
            string videos = Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllVideoFiles", "All video files");

            // Videos open in the project's Misc\Transfer folder and are limited to a fixed list of
            // video extensions; the chosen folder is not remembered.
            using (OpenFileDialog dialog = new OpenFileDialog()
            {
                Title = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectVideo", "Select video file"),
                InitialDirectory = Path.Combine(WCProject.CurrentProject.ProjectPath, @"Misc\Transfer"),
                Filter = string.Format("{0}|{1}", videos, "*.mpg;*.mpeg;*.avi;*.mp2;*.mp4;*.wmv;*.asf"),
                Multiselect = true,
                CheckFileExists = true,
            })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return new List<string>();
                }

                return dialog.FileNames;
            }
        }

        /// <summary>
        /// Copies each selected photo into the project picture location under its own file name and
        /// returns only the target paths whose copy succeeded. Files that no longer exist or whose
        /// extension is not allowed are dropped.
        /// </summary>
        private IEnumerable<string> GetMediaFileForProject()
        {
            List<string> imageFiles = new List<string>();
            IEnumerable<string> files = SelectExternalMediaFileForProject();
            foreach (string file in files)
            {
                if (File.Exists(file) && _allowedImageExtensions.Contains(Path.GetExtension(file).ToLower()))
                {
                    string target = DocumentHelper.PictureProjectFilePath(Path.GetFileName(file));
                    if (CopyFileTo(file, target))
                    {
                        imageFiles.Add(target);
                    }
                }
            }

            return imageFiles;
        }

        private IEnumerable<string> SelectExternalMediaFileForProject()
        {
            return SelectExternalPhoto();
        }

        /// <summary>
        /// Copies source to target, overwriting any existing target, and reports the import in a
        /// progress notification. Any exception, whether from the file handler or from the copy, is
        /// reported only as false.
        /// </summary>
        private static bool CopyFileTo(string source, string target)
        {
            try
            {
                FileHandler fileHandler = new FileHandler(source);
                ProgressNotification progressNotification = new ProgressNotification(0, 100);
                progressNotification.ProgressStart(0,
                    Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyFileProgress", "Import file '{0}'", fileHandler.Filename));
                fileHandler.CopyTo(target, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies one document file, chosen in a dialog or passed in filePath, into the project's
        /// Misc\Docu folder. Returns the destination path together with the original file name, or
        /// null when the dialog is cancelled or the copy fails.
        /// </summary>
        private SelectExternalMediaFileForDocumentsResult SelectExternalMediaFileForDocuments(string filePath = null, bool generateNewFileName = true)
        {
            string sourceFile;
            if (string.IsNullOrWhiteSpace(filePath))
            {
                var openFileDialog = new OpenFileDialog()
                {
                    Title = Translation.Txt(CLASS_NAME, "SelectExternalMediaFileForDocuments_Title", "Select document file(s)"),
                    Multiselect = false,
                    CheckFileExists = true,
                    InitialDirectory = Path.Combine(WCProject.CurrentProject.ProjectPath, @"Misc\Docu")
                };
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                sourceFile = openFileDialog.FileName;
            }
            else
            {
                sourceFile = filePath;
            }

            // The folder is created on demand so that the copy does not fail in a new project.
            var destinationDirectory =Path.Combine(WCProject.CurrentProject.ProjectPath, @"Misc\Docu");
            if (!Directory.Exists(destinationDirectory))
            {
                Directory.CreateDirectory(destinationDirectory);
            }

            var destinationFileName = Path.GetFileName(sourceFile);
            if (generateNewFileName)
            {
                // A generated name is a GUID with underscores in place of hyphens, then the local
                // time, then the source extension, so repeated imports of the same file get
                // distinct names.
                destinationFileName = $"{Guid.NewGuid().ToString().Replace("-", "_")}_{DateTime.Now.ToString("yyyyMMdd_HHmmss")}{Path.GetExtension(sourceFile)}";
            }
            else
            {
                // When the original name is kept, a numeric suffix avoids overwriting. If
                // "plan.pdf" exists, suffix starts at 2; each existing "plan_*.pdf" adds one, and
                // the loop steps past numbers already taken. With "plan.pdf" and "plan_2.pdf"
                // present, suffix is 3 and the file becomes "plan_3.pdf"; with none present, the
                // name stays "plan.pdf".
                if (File.Exists(sourceFile))
                {
                    string extension = Path.GetExtension(destinationFileName);
                    string onlyFileName = Path.GetFileNameWithoutExtension(destinationFileName);
                    int suffix = 0;
                    if (File.Exists(Path.Combine(destinationDirectory, destinationFileName)))
                    {
                        suffix = 2;
                    }

                    suffix += Directory.GetFiles(destinationDirectory, $"{onlyFileName}_*{extension}", SearchOption.TopDirectoryOnly).Length; 
                    if (suffix > 0)
                    {
                        while (File.Exists(Path.Combine(destinationDirectory, $"{onlyFileName}_{suffix}{extension}")))
                        {
                            suffix++;
                        }

                        destinationFileName = $"{onlyFileName}_{suffix}{extension}";
                    }
                }
            }

            var destinationFilePath = Path.Combine(destinationDirectory, destinationFileName);

            if (!CopyFileTo(sourceFile, destinationFilePath))
            {
                return null;
            }

            return new SelectExternalMediaFileForDocumentsResult
            {
                DestinationFile = destinationFilePath,
                SourceFileName = Path.GetFileName(sourceFile)
            };
        }

        private void cmdAddPhoto_Click(object sender, EventArgs e)
        {
            AddPhotoToProject();
        }

        /// <summary>
        /// Clicking a tile selects the dockable window that hosts this control and focuses the
        /// control, unless both already have focus; when the parent is not a DockableWindow,
        /// nothing happens.
        /// </summary>
        private void pnl_Click(object sender, EventArgs e)
        {
            if (!Parent.Focused || !Focused)
            {
                if (Parent is DockableWindow parent)
                {
                    parent.Select();
                    Focus();
                }
            }
        }

        /// <summary>
        /// Handles a press on a tile, but only in thumbnail mode. In sort mode, a left press starts
        /// a drag carrying the tile's DocItem. Otherwise the press makes the tile's DocItem active
        /// and, for project pictures in multi-select mode, toggles its selection.
        /// </summary>
        private void pnl_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_modeListView)
            {
                Type controlType = sender.GetType();

                if (cmdCheckSortPhoto.Checked && e.Button == MouseButtons.Left)
                {
                    // A Panel carries the DocItem in its own Tag; any other control, such as the
                    // selection checkbox, takes it from its parent tile.
                    if (controlType == typeof(Panel))
                    {
                        Control source = sender as Control;
                        source.DoDragDrop(source.Tag, DragDropEffects.Copy | DragDropEffects.Move);
                    }
                    else
                    {
                        Control source = sender as Control;
                        source.DoDragDrop(source.Parent.Tag, DragDropEffects.Copy | DragDropEffects.Move);
                    }
                }
                else
                {
                    if (controlType == typeof(Panel))
                    {
                        _activeDocItem = (sender as Control).Tag as DocItem;
                        // Testing for the checkbox limits toggling to multi-select mode, where
                        // AddItemToPanel created it; the checkbox is then kept in step with
                        // IsSelected.
                        if (e.Button == MouseButtons.Left &&
                            _activeDocItem.DocType == "PRJ_PI" &&
                            _activeDocItem.UIContainer.Controls[IsSelectedCheckName] != null)
                        {
                            _activeDocItem.IsSelected = !_activeDocItem.IsSelected;
                            (_activeDocItem.UIContainer.Controls[IsSelectedCheckName] as CheckBox).Checked = _activeDocItem.IsSelected;
                        }
                    }
                    else if (controlType == typeof(CheckBox))
                    {
                        CheckBox sender1 = sender as CheckBox;
                        _activeDocItem = sender1.Parent.Tag as DocItem;
                        if (e.Button == MouseButtons.Left &&
                            _activeDocItem.DocType == "PRJ_PI")
                        {
                            _activeDocItem.IsSelected = !_activeDocItem.IsSelected;
                            sender1.Checked = _activeDocItem.IsSelected;
                        }
                    }
                }
            }
        }

        private void PanelForDocuments_Load(object sender, EventArgs e)
        {
            AssignPanelInFormBase();
        }

        /// <summary>
        /// Scales an image to the given width while keeping its aspect ratio: a 400 × 300 image at
        /// width 100 gives a factor of 0.25 and a 100 × 75 thumbnail. Returns null for a null
        /// image; the caller owns the new bitmap.
        /// </summary>
        private Image GetThumbnail(Image baseImage, int width)
        {
            if (baseImage == null)
            {
                return null;
            }
            else
            {
                float aspect = (float)width / baseImage.Size.Width;
                Image retval = new Bitmap(baseImage, new Size(width, (int)(baseImage.Size.Height * aspect)));
                return retval;
            }
        }

        private Image GetImageFromFile(string file) => CoreLib.ImageFromFileNonIndexed(file);

        /// <summary>
        /// Compares two icons by rendering both to bitmaps, then checking their sizes and every
        /// pixel's ARGB value; the first difference ends the scan.
        /// </summary>
        private static bool IsSameIcon(Icon first, Icon second)
        {
            using (Bitmap a = first.ToBitmap())
            using (Bitmap b = second.ToBitmap())
            {
                if (a.Size != b.Size)
                {
                    return false;
                }

                for (int x = 0; x < a.Width; x++)
                {
                    for (int y = 0; y < a.Height; y++)
                    {
                        if (a.GetPixel(x, y).ToArgb() != b.GetPixel(x, y).ToArgb())
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// True only when a main object is current and it is a section or lateral; with no current
        /// object the result is false.
        /// </summary>
        private bool IsPanelForSection()
        {
            var currentMainObject = CurrentMainObject;
            return currentMainObject?.Type == ObjectType.SectionOrLateral;
        }

        #region Event handling 

        /// <summary>
        /// Reacts to application messages: a project change refreshes the selected tab, and a
        /// filter change may load the documents of a job.
        /// </summary>
        private void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            switch (message)
            {
                case Messages.MsgProjectCurrentChanged:
                    UpdateTabIfActiveAndVisible(_tabs.SelectedTab);
                    break;
                case Messages.MsgFilteringFilterControlChange:
                    HandleFilteringByJob(args);
                    break;
            }
        }

        /// <summary>
        /// Expects args[0] to be true and args[1] to be a filter definition whose first condition
        /// filters JOB on JOB_Key. Only then is the job with that key looked up and its documents
        /// loaded. Any other filter is ignored, and so is the message when no user database is
        /// open.
        /// </summary>
        private void HandleFilteringByJob(params object[] args)
        {
            var userDatabase = WCProject.CurrentProject?.UserDatabase;
            if (userDatabase == null) return;

            if (args.FirstOrDefault()is not bool forceReload ||
                !forceReload) return;

            VXFilterQueryCondition queryCondition = ((VXFilterQueryDefinition)args[1]).Conditions.FirstOrDefault();
            if (queryCondition == null) return;

            if (!queryCondition.TableName.EqualsCaseLess("JOB") ||
                !queryCondition.Column.EqualsCaseLess(nameof(JOB.JOB_Key)))
            {
                return;
            }

            var filterOption = queryCondition.Value;
            var job = userDatabase.Entity.JOB.FirstOrDefault(x => x.JOB_Key == filterOption);

            if (job != null)
            {
                GetJobDocuments(job.JOB_PK);
            }
        }

        /// <summary>
        /// Any drag over the control shows the copy cursor; OnDragDrop then accepts only file
        /// drops.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            drgevent.Effect = DragDropEffects.Copy;
            base.OnDragEnter(drgevent);
        }

        /// <summary>
        /// Each dropped file becomes a document of the currently selected tab, with one
        /// CreateDocument call per file in drop order; other data formats are ignored.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string file in files)
                {
                    CreateDocument(_tabs.SelectedTab, file);
                }
            }
        }

        /// <summary>
        /// Wires the outer tile and its inner image panel to the click and mouse-down handlers, and
        /// makes the outer tile a drop target for reordering. Single throws unless the tile holds
        /// exactly one child Panel; AddItemToPanel adds only pnlOut.
        /// </summary>
        private void RegisterForImagePanelEvents(Panel docItemPanel)
        {
            var mainPanel = docItemPanel.Controls.OfType<Panel>().Single();
            var urssPanel = docItemPanel;

            mainPanel.MouseDown += pnl_MouseDown;
            mainPanel.Click += pnl_Click;
            urssPanel.MouseDown += pnl_MouseDown;
            urssPanel.Click += pnl_Click;

            urssPanel.AllowDrop = true;
            urssPanel.DragEnter += ImagePanel_DragEnter;
            urssPanel.DragLeave += ImagePanel_DragLeave;
            urssPanel.DragDrop += ImagePanel_DragDrop;
        }

        /// <summary>
        /// Reorders project pictures when a dragged tile is dropped on another. The source tile is
        /// found in pnlDocPrj by its name, which AddItemToPanel set to the tooltip. Both tiles'
        /// positions are read from pnlDocPrj before the highlight set by ImagePanel_DragEnter is
        /// cleared.
        /// </summary>
        private void ImagePanel_DragDrop(object sender, DragEventArgs e)
        {
            DocItem source = e.Data.GetData(typeof(DocItem)) as DocItem;

            Type controlType = sender.GetType();
            DocItem target = null;
            Control control = sender as Control;
            if (controlType == typeof(Panel))
            {
                target = control.Tag as DocItem;
            }

            if (controlType == typeof(CheckBox))
            {
                target = control.Parent.Tag as DocItem;
            }

            Control sourceControl = pnlDocPrj.Controls[source.ToolTip];
            int newIndex = pnlDocPrj.Controls.IndexOf(control);
            int sourceIndex = pnlDocPrj.Controls.IndexOf(sourceControl);
            control.BackColor = Color.Transparent;
            // Dropping a tile onto itself gives equal indexes and changes nothing.
            if (newIndex != sourceIndex)
            {
                SwapPrjPictures(sourceIndex, newIndex, source, target, sourceControl, control);
            }
        }

        /// <summary>
        /// Swaps the sort orders of the two DOCU records, saves both and commits, then swaps the
        /// tiles' child indexes so the display matches the stored order. With swapByOne only the
        /// source tile is moved to the target index, and the controls in between shift by one.
        /// </summary>
        private void SwapPrjPictures(int sourceIndex, int targetIndex, DocItem docItemSource, DocItem docItemTarget, Control sourceControl, Control targetControl, bool swapByOne = false)
        {
            DOCU targetDocu = docItemTarget.EFObject as DOCU;
            DOCU sourceDocu = docItemSource.EFObject as DOCU;
            int? temp = targetDocu.DOC_SortOrder;
            targetDocu.DOC_SortOrder = sourceDocu.DOC_SortOrder;
            sourceDocu.DOC_SortOrder = temp;
            WCProject.CurrentProject.UserDatabase.Update(targetDocu);
            WCProject.CurrentProject.UserDatabase.Update(sourceDocu);
            WCProject.CurrentProject.UserDatabase.Commit(true, false);

            pnlDocPrj.Controls.SetChildIndex(sourceControl, targetIndex);
            if (!swapByOne)
            {
                pnlDocPrj.Controls.SetChildIndex(targetControl, sourceIndex);
            }
        }

        /// <summary>
        /// Leaving a tile in sort mode cancels any pending scroll started by ImagePanel_DragEnter
        /// and removes the highlight.
        /// </summary>
        private void ImagePanel_DragLeave(object sender, EventArgs e)
        {
            if (cmdCheckSortPhoto.Checked)
            {
                if (_scrollCancelationToken != null && !_scrollCancelationToken.IsCancellationRequested)
                {
                    _scrollCancelationToken.Cancel(true);
                }

                (sender as Control).BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// In sort mode, highlights the tile under the drag and, if the pointer stays for
        /// _getControlIntoViewDelay, scrolls pnlDocPrj to show it. Only DocItem data gets the copy
        /// effect.
        /// </summary>
        private async void ImagePanel_DragEnter(object sender, DragEventArgs e)
        {
            if (cmdCheckSortPhoto.Checked)
            {
                if (e.Data.GetDataPresent(typeof(DocItem)))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }

                Control control = sender as Control;
                control.BackColor = Color.FromKnownColor(KnownColor.Highlight);

                // Each entry stores its own token source in _scrollCancelationToken so that
                // DragLeave can cancel it. The field is cleared only if it still holds this
                // entry's source, so a newer entry's token is kept.
                var scrollCancelationToken = new CancellationTokenSource();
                _scrollCancelationToken = scrollCancelationToken;
                try
                {
                    await Task.Delay(_getControlIntoViewDelay, scrollCancelationToken.Token);
                    if (_scrollCancelationToken == scrollCancelationToken)
                    {
                        _scrollCancelationToken = null;
                    }

                    scrollCancelationToken.Dispose();
                }
                catch (TaskCanceledException)
                {
                    if (_scrollCancelationToken == scrollCancelationToken)
                    {
                        _scrollCancelationToken = null;
                    }

                    scrollCancelationToken.Dispose();

                    return;
                }

                pnlDocPrj.ScrollControlIntoView(control);
            }
        }

        /// <summary>
        /// Detaches exactly the handlers that RegisterForImagePanelEvents attached, plus the
        /// mouse-down and click handlers on the selection checkbox when the tile has one. AllowDrop
        /// stays set.
        /// </summary>
        private void UnregisterFromImagePanelEvents(Panel docItemPanel)
        {
            var mainPanel = docItemPanel.Controls.OfType<Panel>().Single();
            var urssPanel = docItemPanel;

            mainPanel.MouseDown -= pnl_MouseDown;
            mainPanel.Click -= pnl_Click;
            urssPanel.MouseDown -= pnl_MouseDown;
            urssPanel.Click -= pnl_Click;

            urssPanel.DragEnter -= ImagePanel_DragEnter;
            urssPanel.DragLeave -= ImagePanel_DragLeave;
            urssPanel.DragDrop -= ImagePanel_DragDrop;

            var isSelectedCheck = docItemPanel.Controls[IsSelectedCheckName];
            if (isSelectedCheck != null)
            {
                isSelectedCheck.MouseDown -= pnl_MouseDown;
                isSelectedCheck.Click -= pnl_Click;
            }
        }


        #endregion Event handling 
    }
}
