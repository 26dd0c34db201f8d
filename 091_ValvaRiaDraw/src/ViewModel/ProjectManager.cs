/*
 * Keeps a multi-page drawing project as a zip archive whose entries sit in one folder per page,
 * each holding a shapes file and an optional background image, and mirrors those folders under the
 * Temp working directory. Saving writes the current page from the canvas into its Temp folder and
 * zips it together with the stored files of every other page. Opening clears Temp, loads the
 * settings, converts a single-page archive to the per-page layout, extracts entries, rescales
 * shapes and oversized backgrounds, and may save again at once. New projects, background loading
 * and scaling, and adding, deleting, renaming, reordering and selecting pages all work on the
 * shared static state in ViewModelData plus the Temp folders. Three private flags are raised while
 * loading, deleting or handling a selection so that CanPagesSelectionChangedExecute can hold off
 * page-selection handling during those operations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Models.ValvaRiaDraw;
using TORLATIX.ValvaRia.Draw.Common;
using TORLATIX.ValvaRia.SplashScreen;
using ValvaRia.Draw.Controls;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Infrastructure.Ribbon;
using Ionic.Zip;
using Application = System.Windows.Application;
using DrawingCanvas = ValvaRia.Draw.Core.DrawingCanvas;
using Encoding = System.Text.Encoding;
using Image = System.Windows.Controls.Image;
using MessageBox = System.Windows.MessageBox;
using Path = System.IO.Path;
using Point = System.Windows.Point;

namespace ValvaRia.Draw.ViewModel
{
    internal static class ProjectManager
    {
        /// <summary>
        /// Passed as the context key to Translation.Txt, together with a message key and the
        /// fallback English text.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.Draw.ViewModel.ProjectManager";

        /// <summary>
        /// Set for the whole of OpenZippedProjectAsync and CreateNewProjectAsync, and cleared in
        /// their finally blocks.
        /// </summary>
        private static bool _projectLoading;
        private static bool _deletingPage;
        /// <summary>
        /// Holds the layout captured by the last SetBackgroundProperties call, so
        /// ResetBackgroundProperties can restore it when the new-project dialog is cancelled.
        /// </summary>
        private static PageLayout _previousLayout;
        /// <summary>
        /// Holds the background path captured by the same call, restored by
        /// ResetBackgroundProperties.
        /// </summary>
        private static string _previousBackground;

        /// <summary>
        /// Each page has a subfolder here named after the page, which holds its shapes and
        /// background files. Opening a project deletes every file below this folder but leaves the
        /// subfolders in place.
        /// </summary>
        public static string Temp { get; } = System.IO.Path.Combine(V9DataStructure.RootFolder, @"ValvaRiaDraw\Temp");
        
        /// <summary>
        /// With saveAs, or when no project path is known, the user picks a path first, and
        /// cancelling returns false before anything is written. A brand-new project whose only page
        /// still has the default name takes the chosen file name as its page name. Saving
        /// "Plant.drw" renames the page to "Plant", creates Temp\Plant and moves the default page's
        /// background there. A null currentPage falls back to the ribbon's current page.
        /// </summary>
        public static bool Save(Grid grid, DrawPage currentPage = null, bool saveAs = false, bool saveCurrentPageAsImage = true, bool clearCanvasHistory = true)
        {
            string projectPath = saveAs ? "" : ViewModelData.SettingsProjectSettings.ProjectPath;

            if (string.IsNullOrWhiteSpace(projectPath))
            {
                projectPath = ShowSaveDialog();

                if (string.IsNullOrWhiteSpace(projectPath))
                {
                    return false;
                }

                ViewModelData.SettingsProjectSettings.ProjectPath = projectPath;

                if (ViewModelData.ProjectStatus == ProjectStatus.New && ViewModelData.RibbonData.CurrentPage.Name == ProjectStructure.DefaultPageName && Path.GetFileNameWithoutExtension(projectPath) != ProjectStructure.DefaultPageName)
                {
                    ViewModelData.RibbonData.CurrentPage.Name = Path.GetFileNameWithoutExtension(projectPath);
                    // The folder must exist before CopyDataAndDeleteDefaultPagePath, because the
                    // background is copied into it.
                    Directory.CreateDirectory(Path.Combine(Temp, ViewModelData.RibbonData.CurrentPage.Name));
                    CopyDataAndDeleteDefaultPagePath();
                }
            }

            if (currentPage == null)
            {
                currentPage = ViewModelData.RibbonData.CurrentPage;
            }

            return SaveProject(grid, currentPage, saveCurrentPageAsImage, clearCanvasHistory);
        }

        /// <summary>
        /// Only the background is copied. The shapes file is not needed here because ZipCurrentPage
        /// writes it again from the canvas under the new page name. The default page's folder is
        /// then deleted recursively.
        /// </summary>
        private static void CopyDataAndDeleteDefaultPagePath()
        {
            if (Directory.Exists(Path.Combine(Temp, ProjectStructure.DefaultPageName)))
            {
                if (ViewModelData.RibbonData.CurrentPage.HasBackground)
                {
                    File.Copy(Path.Combine(Temp, ProjectStructure.DefaultPageName, ProjectStructure.PageBackground),
                              Path.Combine(Temp, ViewModelData.RibbonData.CurrentPage.Name, ProjectStructure.PageBackground));
                }
                Directory.Delete(Path.Combine(Temp, ProjectStructure.DefaultPageName), true);
            }
        }

        /// <summary>
        /// saveAs makes Save ignore the stored path, so the file dialog is always shown.
        /// </summary>
        public static bool SaveAs(Grid grid)
        {
            return Save(grid, null, true);
        }

        /// <summary>
        /// Returns an empty string on cancel, which Save treats as a reason to stop.
        /// OverwritePrompt asks before replacing an existing file, and RestoreDirectory restores
        /// the process working directory after the dialog closes.
        /// </summary>
        private static string ShowSaveDialog()
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.OverwritePrompt = true;
            dialog.Filter = "drw files (*.drw)|*.drw";
            dialog.DefaultExt = "drw";
            dialog.InitialDirectory = ViewModelData.Settings.InitialDirectory;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog().GetValueOrDefault())
            {
                return dialog.FileName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Clears any selection, takes the canvas from the grid again and forces a layout pass
        /// before serializing. It builds a new archive from scratch and then saves the settings,
        /// remembers the folder for later dialogs, optionally renders the page image through
        /// ImageHandler, and marks the project as Edit. Only DrawingCanvasException is caught: it
        /// is shown to the user and the method returns false. Any other exception propagates to the
        /// caller.
        /// </summary>
        private static bool SaveProject(Grid grid, DrawPage currentPage, bool saveCurrentPageAsImage = true, bool clearCanvasHistory = true)
        {
            try
            {
                DrawingCanvas canvas = grid.GetCanvas();
                if (canvas.Selection.Any())
                {
                    canvas.UnselectAll();
                    canvas = grid.GetCanvas();
                }
                grid.UpdateLayout();

                using (ZipFile zip = new ZipFile())
                {
                    // Entry names are written in UTF-8 only when they need it, so page names with
                    // non-ASCII characters survive. The reading side opens archives with the same
                    // encoding.
                    zip.AlternateEncoding = Encoding.UTF8;
                    zip.AlternateEncodingUsage = ZipOption.AsNecessary;
                    // The current page goes first because its shapes file is written fresh from
                    // the canvas. The loop below adds the remaining pages from their Temp files,
                    // matching pages by name.
                    ZipCurrentPage(canvas, zip, currentPage, clearCanvasHistory);

                    foreach (DrawPage page in ViewModelData.Pages)
                    {
                        if (currentPage.Name != page.Name)
                        {
                            ZipClosedPage(zip, page);
                        }
                    }

                    // Creates the target folder in case the chosen path points into a folder that
                    // does not exist yet.
                    Directory.CreateDirectory(Path.GetDirectoryName(ViewModelData.SettingsProjectSettings.ProjectPath));
                    zip.Save(ViewModelData.SettingsProjectSettings.ProjectPath);
                }

                ProjectSettingsManager.SaveProjectSettings();
                ViewModelData.Settings.InitialDirectory = Path.GetDirectoryName(ViewModelData.SettingsProjectSettings.ProjectPath);

                if (saveCurrentPageAsImage)
                {
                    ImageHandler.SaveCurrentPageToImageUsingDifferentProcess(currentPage, null);
                }

                ViewModelData.ProjectStatus = ProjectStatus.Edit;
            }
            catch (DrawingCanvasException ex)
            {
                Dialogs.ShowError(ex.Message);
                return false;
            }
            return true;
        }

        private static void ZipClosedPage(ZipFile zip, DrawPage page)
        {
            string shapesFilePath = Path.Combine(Temp, page.Name, ProjectStructure.PageShapes);
            zip.AddFile(shapesFilePath, page.Name);

            if (page.HasBackground)
            {
                string backgroundFilePath = Path.Combine(Temp, page.Name, ProjectStructure.PageBackground);
                zip.AddFile(backgroundFilePath, page.Name);
            }
        }

        private static void ZipCurrentPage(DrawingCanvas drawingCanvas, ZipFile zip, DrawPage currentPage, bool clearCanvasHistory = true)
        {
            string shapesFilePath = Path.Combine(Temp, currentPage.Name, ProjectStructure.PageShapes);
            // Writing the canvas before the file is zipped puts unsaved edits into the archive.
            // clearCanvasHistory is passed through to the canvas Save.
            drawingCanvas.Save(shapesFilePath, clearCanvasHistory);
            zip.AddFile(shapesFilePath, currentPage.Name);

            if (currentPage.HasBackground)
            {
                string backgroundFilePath = Path.Combine(Temp, currentPage.Name, ProjectStructure.PageBackground);
                zip.AddFile(backgroundFilePath, currentPage.Name);
            }
        }

        /// <summary>
        /// There are three deletion scopes. For a project from VX in project-only mode, only the
        /// files in Module\Draw are removed. For any other VX project, the whole folder derived
        /// from the object type, name and key is removed. Otherwise the folder containing the
        /// project file is removed recursively, together with anything else stored in it. Each
        /// failure becomes a translated message box and a false result.
        /// </summary>
        public static bool DeleteProject()
        {
            string message = null;

            try
            {
                if (ViewModelData.Settings.IsProjectFromVX)
                {
                    if (Config.isProjectOnly)
                    {
                        DeleteDataForProject();
                    }
                    else
                    {
                        Directory.Delete(Path.GetFullPath(Config.ProjectPath.GetValvariaDrawProjectDirectory(Config.ObjectType.ToString(), Config.ObjectName, Config.ObjectKey)), true);
                    }
                }
                else
                {
                    Directory.Delete(Path.GetDirectoryName(ViewModelData.SettingsProjectSettings.ProjectPath), true);
                }
            }
            catch (PathTooLongException)
            {
                message = Translation.Txt(CLASS_NAME, "DeleteFailedPathTooLong", "Project path is too long. Cannot delete.");
            }
            catch (IOException)
            {
                message = Translation.Txt(CLASS_NAME, "DeleteFailedIO", "One of the files could not be deleted. Check if it's not used elsewhere");
            }
            catch (UnauthorizedAccessException)
            {
                message = Translation.Txt(CLASS_NAME, "DeleteFailedUnauthorized", "Access denied. Cannot delete.");
            }
            catch (Exception)
            {
                message = Translation.Txt(CLASS_NAME, "DeleteFailedCommon", "Failed to delete the project.");
            }

            if(message != null)
            {
                MessageBox.Show(message, "ValvaRiaDraw", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes only the files directly inside Module\Draw. Its subfolders and their contents
        /// are left alone.
        /// </summary>
        private static void DeleteDataForProject()
        {
            foreach (string fileName in Directory.GetFiles(Path.Combine(Config.ProjectPath, "Module", "Draw")))
            {
                File.Delete(fileName);
            }
        }
        
        /// <summary>
        /// Resets everything before looking at the file: the pages, the current page, the canvas,
        /// the background image and the Temp files. A blank or missing path runs the new-project
        /// flow and returns false, meaning no file was opened even though a new project may have
        /// been set up. Otherwise the pages are loaded and the first one is shown on the canvas.
        /// Exceptions from loading propagate, and the finally block still clears _projectLoading.
        /// </summary>
        public static async Task<bool> OpenZippedProjectAsync(DrawingCanvas drawingCanvas, Image image, string projectZip)
        {
            _projectLoading = true;
            ViewModelData.Pages.Clear();
            ViewModelData.RibbonData.CurrentPage = null;
            drawingCanvas.Clear();
            image.Source = null;
            ClearTempData();
            // Settings are loaded before the existence check. On the missing-file branch their
            // ProjectPath is then set to the path that was passed in.
            ViewModelData.SettingsProjectSettings = ProjectSettingsManager.LoadProjectSettings(projectZip);

            if (string.IsNullOrWhiteSpace(projectZip) || !File.Exists(projectZip))
            {
                ViewModelData.SettingsProjectSettings.ProjectPath = projectZip;
                ViewModelData.ProjectStatus = await CreateNewProjectAsync(drawingCanvas, image);
                return false;
            }

            bool projectShouldBeResaved = false;

            try
            {
                LoadPagesAndSetCurrent(projectZip, out projectShouldBeResaved);

                #region pictures
                if (ViewModelData.RibbonData.CurrentPage.HasBackground)
                {
                    string imageFilePath = Path.Combine(Temp, ViewModelData.RibbonData.CurrentPage.Name, ProjectStructure.PageBackground);
                    ChangeBackground(image, imageFilePath);
                }
                else
                {
                    image.Source = null;
                }
                #endregion pictures

                // The canvas takes its size from the settings rather than from the image. A
                // background larger than that size has already been scaled down to it during the
                // load.
                drawingCanvas.Height = ViewModelData.SettingsProjectSettings.Height;
                drawingCanvas.Width = ViewModelData.SettingsProjectSettings.Width;
                drawingCanvas.ShowBackground = ViewModelData.SettingsProjectSettings.ShowBackground;
                SetProjectGridProperties(drawingCanvas);

                LoadPageShapes(drawingCanvas, Path.Combine(Temp, ViewModelData.RibbonData.CurrentPage.Name, ProjectStructure.PageShapes));
                SetOrientationProperties(drawingCanvas);
                ViewModelData.ProjectStatus = ProjectStatus.Edit;
            }
            finally
            {
                _projectLoading = false;
            }

            // The page list kept in the settings is replaced by the pages that were actually
            // loaded, in their sorted order.
            ViewModelData.SettingsProjectSettings.Pages = ViewModelData.Pages.Cast<DrawPageSerializableModel>().ToList();
            ViewModelData.Settings.InitialDirectory = Path.GetDirectoryName(ViewModelData.SettingsProjectSettings.ProjectPath);
            // The rescaled shapes or backgrounds exist only in Temp. They are written back at
            // once, without rendering a page image, using the "gridContainer" grid of the first
            // window, and any failure is swallowed.
            if (projectShouldBeResaved)
            {
                try
                {
                    SaveProject(System.Windows.LogicalTreeHelper.FindLogicalNode(Application.Current.Windows[0],
                        "gridContainer") as Grid, ViewModelData.RibbonData.CurrentPage, false);
                }
                catch
                {
                    // ignored
                }
            }
            return true;
        }

        /// <summary>
        /// An archive whose settings are not marked multi-page is first rewritten in place into the
        /// per-page layout. Each entry that resolves inside Temp is then extracted with overwrite.
        /// A shapes entry creates a page named after the entry's folder and restores its saved
        /// settings. A positive settings Scale multiplies every graphic in that file. A background
        /// is scaled down when it exceeds the canvas size, and either rescale sets
        /// projectShouldBeResaved.
        /// </summary>
        private static void LoadPagesAndSetCurrent(string projectZip, out bool projectShouldBeResaved)
        {
            projectShouldBeResaved = false;

            if (!ViewModelData.SettingsProjectSettings.IsMultiPage)
            {
                UpdateToMultiPageProject(projectZip);
            }

            List<DrawPage> pages = new List<DrawPage>();

            using (ZipFile zip = ZipFile.Read(projectZip, new ReadOptions { Encoding = Encoding.UTF8 }))
            {
                foreach (ZipEntry zipEntry in zip)
                {
                    // Entries whose path would resolve outside Temp are neither extracted nor
                    // turned into pages.
                    if (!IsInsideFolder(Temp, zipEntry.FileName))
                    {
                        continue;
                    }

                    zipEntry.Extract(Temp, ExtractExistingFileAction.OverwriteSilently);
                    if (Path.GetFileNameWithoutExtension(zipEntry.FileName) == ProjectStructure.PageShapes)
                    {
                        DrawPage page = new DrawPage { Name = Path.GetDirectoryName(zipEntry.FileName) };
                        RestorePageSettings(page);
                        pages.Add(page);

                        // The shapes file is read, every graphic is scaled, and the file is
                        // written back in place through the same XmlSerializer type.
                        if (ViewModelData.SettingsProjectSettings.ProjectSettingsModel.Scale > 0)
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(SerializationHelper));
                            SerializationHelper helper;
                            using (StreamReader reader = new StreamReader(Path.Combine(Temp, zipEntry.FileName)))
                            {
                                helper = (SerializationHelper)serializer.Deserialize(reader);
                            }

                            foreach (var graphic in helper.Graphics)
                            {
                                graphic.Scale(ViewModelData.SettingsProjectSettings.ProjectSettingsModel.Scale);
                            }

                            using (StreamWriter writer = new StreamWriter(Path.Combine(Temp, zipEntry.FileName)))
                            {
                                serializer.Serialize(writer, helper);
                            }

                            projectShouldBeResaved = true;
                        }
                    }

                    if (Path.GetFileNameWithoutExtension(zipEntry.FileName) == ProjectStructure.PageBackground)
                    {

                        // .Result blocks this thread until the image has loaded, because this
                        // method is synchronous.
                        BitmapImage image = ImageHandler.GetImageAsync(Path.Combine(Temp, zipEntry.FileName), CancellationToken.None).Result;

                        // Takes the larger of the two canvas-to-image ratios. For a 3000x2000
                        // canvas and a 6000x5000 image the ratios are 0.5 and 0.4, so the image is
                        // scaled by 0.5 to 3000x2500. That size still covers the canvas in both
                        // directions, and the result is saved as PNG over the extracted file.
                        // Values from 0.999 upward count as no scaling.
                        if (Math.Max((double) ViewModelData.SettingsProjectSettings.Width / image.PixelWidth,
                                (double) ViewModelData.SettingsProjectSettings.Height / image.PixelHeight) < 0.999)
                        {
                            ScaleImage(image, Math.Max((double) ViewModelData.SettingsProjectSettings.Width / image.PixelWidth,
                                (double) ViewModelData.SettingsProjectSettings.Height / image.PixelHeight)
                                , Path.Combine(Temp, zipEntry.FileName));
                            projectShouldBeResaved = true;
                        }
                    }
                }
            }

            // Pages are ordered by their saved Order, and the first one becomes current. If no
            // shapes entry was found the list is empty, and First throws out of
            // OpenZippedProjectAsync.
            ViewModelData.Pages.AddRange(pages.OrderBy(pg => pg.Order).ToList());
                        ViewModelData.RibbonData.CurrentPage = ViewModelData.Pages.First();
        }

        /// <summary>
        /// Both paths are normalized with GetFullPath. The base gets exactly one trailing separator
        /// so that a sibling folder such as "Temp2" cannot pass the prefix test for "Temp". An
        /// entry named "..\x.png" resolves to Temp's parent and returns false, while "Page1\x.png"
        /// returns true. The comparison ignores case, as Windows paths do.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string relativePath)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseFolder, relativePath));
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private static void RestorePageSettings(DrawPage page)
        {
            // Settings are matched by exact page name. A page without saved settings keeps the
            // DrawPage defaults for layout, background flag and order.
            DrawPageSerializableModel pageSettings = ViewModelData.SettingsProjectSettings.Pages.FirstOrDefault(pg => pg.Name == page.Name);
            if (pageSettings != null)
            {
                page.Layout = pageSettings.Layout;
                page.HasBackground = pageSettings.HasBackground;
                page.Order = pageSettings.Order;
            }

            // Thumbnails are JPEG files named after the page, kept in the project file's folder
            // and sized to the pages list.
            string thumbnailPath = Path.Combine(Path.GetDirectoryName(ViewModelData.SettingsProjectSettings.ProjectPath), page.Name + ".jpg");
            if (File.Exists(thumbnailPath))
            {
                page.Thumbnail = ImageHandler.GetThumbnail(thumbnailPath, ViewModelData.RibbonData.PagesListWidth, ViewModelData.RibbonData.ThumbnailHeight);
            }
        }

        /// <summary>
        /// Turns a single-page archive into one folder named after the project file. Entries from
        /// the graphics folder become that folder's shapes file. Every other entry becomes its
        /// background and sets HasBackground. The archive is saved in place. The page sits in Pages
        /// only while the settings are saved, and the list is cleared again because the caller
        /// rebuilds it from the rewritten archive.
        /// </summary>
        private static void UpdateToMultiPageProject(string projectZip)
        {
            string pageName = Path.GetFileNameWithoutExtension(ViewModelData.SettingsProjectSettings.ProjectPath);

            DrawPage page = new DrawPage
            {
                Name = pageName,
                Order = 1,
                Layout = ViewModelData.SettingsProjectSettings.LayoutType,
            };

            using (ZipFile file = ZipFile.Read(projectZip, new ReadOptions { Encoding = Encoding.UTF8 }))
            {

                for (int i = 0; i < file.Count; i++)
                {
                    ZipEntry entry = file[i];
                    if (Path.GetDirectoryName(entry.FileName) == ProjectStructure.GraphicFolder)
                    {
                        entry.FileName = Path.Combine(pageName, ProjectStructure.PageShapes);
                    }
                    else
                    {
                        entry.FileName = Path.Combine(pageName, ProjectStructure.PageBackground);
                        page.HasBackground = true;
                    }
                }
                file.Save();
            }
            ViewModelData.Pages.Add(page);
            ProjectSettingsManager.SaveProjectSettings();
            ViewModelData.Pages.Clear();
        }

        /// <summary>
        /// Temp must exist, because EnumerateFiles throws on a missing folder. Only files are
        /// deleted, so empty page folders remain.
        /// </summary>
        private static void ClearTempData()
        {
            foreach (string file in Directory.EnumerateFiles(Temp, "*", SearchOption.AllDirectories))
            {
                File.Delete(file);
            }
        }
        
        /// <summary>
        /// The page name offered in the dialog is the configured object name, then the project
        /// name, then the default page name. Cancelling restores the background settings captured
        /// earlier and leaves a placeholder default page with its Temp folder. It returns None for
        /// VX projects and the unchanged status otherwise. On accept, a single page is created with
        /// the current layout and the background is applied. A null DialogResult is not equal to
        /// false, so it proceeds as an accept.
        /// </summary>
        public static async Task<ProjectStatus> CreateNewProjectAsync(DrawingCanvas drawingCanvas, Image image)
        {
            ViewModelData.SettingsProjectSettings.Pages.Clear();
            try
            {
                _projectLoading = true;
                string initialPageName = !string.IsNullOrWhiteSpace(Config.ObjectName) ? Config.ObjectName :
                    !string.IsNullOrWhiteSpace(Config.ProjectName) ? Config.ProjectName : ProjectStructure.DefaultPageName;

                NewProject newPageDialog = new NewProject();
                newPageDialog.PageName = initialPageName;
                newPageDialog.ShowDialog();

                if (newPageDialog.DialogResult == false)
                {
                    ResetBackgroundProperties(drawingCanvas);
                    ViewModelData.Pages.Clear();

                    ViewModelData.RibbonData.CurrentPage = new DrawPage { Name = ProjectStructure.DefaultPageName };
                    ViewModelData.Pages.Add(ViewModelData.RibbonData.CurrentPage);
                    Directory.CreateDirectory(Path.Combine(Temp, ViewModelData.RibbonData.CurrentPage.Name));

                    // Cancel returns before the null check below, so the placeholder page is
                    // created even when the image or canvas is null.
                    return ViewModelData.Settings.IsProjectFromVX ? ProjectStatus.None : ViewModelData.ProjectStatus;
                }

                if (image == null || drawingCanvas == null)
                {
                    throw new Exception("Working elements cannot be null!");
                }
                drawingCanvas.Clear();

                ViewModelData.Pages.Clear();
                // An empty name typed in the dialog falls back to the initial name.
                string startPageName = !string.IsNullOrWhiteSpace(newPageDialog.PageName) ? newPageDialog.PageName : initialPageName;
                ViewModelData.RibbonData.CurrentPage = new DrawPage { Name = startPageName, Layout = ViewModelData.SettingsProjectSettings.LayoutType };
                ViewModelData.Pages.Add(ViewModelData.RibbonData.CurrentPage);
                Directory.CreateDirectory(Path.Combine(Temp, ViewModelData.RibbonData.CurrentPage.Name));

                await ChangeBackgroundAsync(image, drawingCanvas);
            }
            finally
            {
                _projectLoading = false;
            }

            return ProjectStatus.New;
        }

        /// <summary>
        /// Only DrawingCanvasException is shown to the user. The canvas is left in whatever state
        /// the failed Load produced.
        /// </summary>
        private static void LoadPageShapes(DrawingCanvas drawingCanvas, string file)
        {
            try
            {
                drawingCanvas.Load(file);
            }
            catch (DrawingCanvasException ex)
            {
                Dialogs.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Loads the file synchronously. A DrawingCanvasException is shown and the image control
        /// keeps its previous source.
        /// </summary>
        private static void ChangeBackground(Image imageControl, string file)
        {
            try
            {
                BitmapImage img = ImageHandler.GetImage(file, false);
                imageControl.Source = img;
            }
            catch (DrawingCanvasException ex)
            {
                Dialogs.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// In BackgroundImage mode the image from the settings path is loaded, scaled and copied
        /// into the page's Temp folder, and the page is marked as having a background. In any other
        /// mode the image is cleared and the flag reset. Both branches then switch the background
        /// on and apply size, grid and orientation. The size is set before the grid brush is
        /// rebuilt, since that brush is created from the canvas.
        /// </summary>
        public static async Task ChangeBackgroundAsync(Image imageToChange, DrawingCanvas canvas)
        {
            if (ViewModelData.SettingsProjectSettings.ProjectWorkingMode == ProjectWorkingMode.BackgroundImage)
            {
                ImageSource imageSource = await LoadImageAsync(ViewModelData.SettingsProjectSettings.ProjectBackgroundImagePath, CancellationToken.None);
                SetBackgroundImage(imageSource, imageToChange);
            }
            else
            {
                imageToChange.Source = null;
                ViewModelData.RibbonData.CurrentPage.HasBackground = false;
            }

            SetBackgroundImageVisible(canvas);
            SetBackgroundSize(canvas);
            SetProjectGridProperties(canvas);
            SetOrientationProperties(canvas);
        }

        /// <summary>
        /// Runs the same sequence as ChangeBackgroundAsync for an image that has already been
        /// loaded.
        /// </summary>
        public static void ChangeBackground(ImageSource newImage, Image imageToChange, DrawingCanvas canvas)
        {
            SetBackgroundImage(newImage, imageToChange);
            SetBackgroundImageVisible(canvas);
            SetBackgroundSize(canvas);
            SetProjectGridProperties(canvas);
            SetOrientationProperties(canvas);
        }

        private static void SetBackgroundImageVisible(DrawingCanvas canvas)
        {
            ViewModelData.SettingsProjectSettings.ShowBackground = true;
            canvas.ShowBackground = true;
        }

        /// <summary>
        /// Needs a non-null CurrentPage, because the page's HasBackground flag is set here.
        /// </summary>
        public static void SetBackgroundImage(ImageSource image, Image imageToChange)
        {
            imageToChange.Source = image;
            ViewModelData.RibbonData.CurrentPage.HasBackground = true;
        }

        /// <summary>
        /// Captures the previous layout and path for ResetBackgroundProperties. A layout is
        /// Landscape only when width exceeds height, so square images count as Portrait. The stored
        /// size is scaled by GetScale: 5000x4000 becomes Landscape at 4330x3464.
        /// </summary>
        public static void SetBackgroundProperties(string fileName, int width, int height)
        {
            _previousLayout = ViewModelData.SettingsProjectSettings.LayoutType;
            _previousBackground = ViewModelData.SettingsProjectSettings.ProjectBackgroundImagePath;
            if (width > height)
            {
                ViewModelData.SettingsProjectSettings.LayoutType = PageLayout.Landscape;
            }
            else
            {
                ViewModelData.SettingsProjectSettings.LayoutType = PageLayout.Portrait;
            }

            double scale = GetScale(width, height);
            ViewModelData.SettingsProjectSettings.ProjectBackgroundImagePath = fileName;
            ViewModelData.SettingsProjectSettings.Height = (int)(height * scale);
            ViewModelData.SettingsProjectSettings.Width = (int)(width * scale);
        }

        /// <summary>
        /// The limit on a page's area in pixels, meaning width multiplied by height, used by
        /// GetScale.
        /// </summary>
        public static readonly int MaxPageSize = 15000000;

        /// <summary>
        /// Scales both sides by the square root of the area ratio, so the area shrinks to the limit
        /// and the aspect ratio is kept. For 5000x4000 that is sqrt(15,000,000 / 20,000,000), about
        /// 0.866. The product is taken as long so that sides such as 50000x50000 do not overflow
        /// int. Min keeps the result at 1 or below, so images are never enlarged. A zero side
        /// divides by zero into infinity, which yields 1.
        /// </summary>
        public static double GetScale(int width, int height)
        {
            return Math.Min(1, Math.Sqrt((double)MaxPageSize / ((long)width * height)));
        }

        private static void SetBackgroundSize(DrawingCanvas canvas)
        {
            canvas.Height = ViewModelData.SettingsProjectSettings.Height;
            canvas.Width = ViewModelData.SettingsProjectSettings.Width;
        }

        /// <summary>
        /// The size is taken from the canvas's current dimensions. That undoes what
        /// SetBackgroundProperties stored, provided the canvas has not been resized since then.
        /// </summary>
        private static void ResetBackgroundProperties(DrawingCanvas canvas)
        {
            ViewModelData.SettingsProjectSettings.ProjectBackgroundImagePath = _previousBackground;
            ViewModelData.SettingsProjectSettings.Height = (int)canvas.Height;
            ViewModelData.SettingsProjectSettings.Width = (int)canvas.Width;
            ViewModelData.SettingsProjectSettings.LayoutType = _previousLayout;
        }

        /// <summary>
        /// Shows the loading box, loads the image, and warns when it has to shrink by more than
        /// 0.001. It always writes a PNG copy into the page's background path in Temp, or into Temp
        /// itself when there is no current page, even at scale 1. It returns the scaled bitmap for
        /// display.
        /// </summary>
        public static async Task<TransformedBitmap> LoadImageAsync(string imageFile, CancellationToken ct)
        {
            LoadingBoxGateway.Show(System.Drawing.Point.Empty);
            string backgroundTempPath = GetTempPath();
            BitmapImage image = await ImageHandler.GetImageAsync(imageFile, ct);

            double scale = GetScale(image.PixelWidth, image.PixelHeight);
            if (scale < 0.999)
            {
                MessageBox.Show(Translation.Txt(CLASS_NAME, "msgTooBigBackground", "Chosen background picture is too big and will be scaled down"));
            }
            var result = ScaleImage(image, scale, backgroundTempPath);
            LoadingBoxGateway.Close(false);
            return result;
        }

        private static TransformedBitmap ScaleImage(BitmapImage image, double scale, string pathToSaveScaledCopy = null)
        {
            // Uses the same factor on both axes, so the aspect ratio is kept.
            TransformedBitmap instantiate = new TransformedBitmap(image, new ScaleTransform(scale, scale));
            if (!String.IsNullOrEmpty(pathToSaveScaledCopy))
            {
                // FileMode.Create replaces an existing file. Callers rely on this to overwrite an
                // extracted or earlier background.
                using (var fileStream = new FileStream(pathToSaveScaledCopy, FileMode.Create))
                {
                    BitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(instantiate));
                    encoder.Save(fileStream);
                }
            }
            return instantiate;
        }

        /// <summary>
        /// Works on a temp copy, converted first when it is a PDF, and reads only the first frame.
        /// Frame Width and Height are in 1/96-inch units, so multiplying by dpi/96 gives pixels: a
        /// 300 dpi frame 793.6 units wide is 2480 pixels. The path stored in the settings is the
        /// original file name, not the temp copy.
        /// </summary>
        public static async Task GetImageFilePropertiesAsync(string fileName, CancellationToken ct)
        {
            using (FileStream fs = File.OpenRead(await GetTempImagePathAsync(fileName, ct)))
            {
                BitmapDecoder imageDecoder = BitmapDecoder.Create(fs, BitmapCreateOptions.IgnoreColorProfile, BitmapCacheOption.Default);

                int height = (int)(imageDecoder.Frames[0].Height * imageDecoder.Frames[0].DpiY / 96);
                int width = (int)(imageDecoder.Frames[0].Width * imageDecoder.Frames[0].DpiX / 96);

                SetBackgroundProperties(fileName, width, height);
            }
        }

        /// <summary>
        /// The copy overwrites the page's background file. A ".pdf" extension, compared without
        /// regard to case, is then converted and the converted file's path is returned instead.
        /// </summary>
        public static async Task<string> GetTempImagePathAsync(string imageFile, CancellationToken ct)
        {
            string tempPath = GetTempPath();
            File.Copy(imageFile, tempPath, true);

            if (Path.GetExtension(imageFile).ToLower().Equals(".pdf"))
            {
                return await ImageHandler.CreateConvertedImageFileAsync(tempPath, ct);
            }

            return tempPath;
        }

        /// <summary>
        /// Creates the folder so that the copy or encoder that follows can write to it.
        /// </summary>
        private static string GetTempPath()
        {
            string tempPath;
            if (ViewModelData.RibbonData.CurrentPage != null)
            {
                tempPath = Path.Combine(Temp, ViewModelData.RibbonData.CurrentPage.Name, ProjectStructure.PageBackground);
            }
            else
            {
                tempPath = Path.Combine(Temp, ProjectStructure.PageBackground);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(tempPath));
            return tempPath;
        }

        /// <summary>
        /// Orientation comes from the current page's layout, not from the project settings. A
        /// layout other than these two leaves the canvas as it is.
        /// </summary>
        private static void SetOrientationProperties(DrawingCanvas canvas)
        {
            switch (ViewModelData.RibbonData.CurrentPage.Layout)
            {
                case PageLayout.Portrait:
                    HelperFunctions.SetOrientationToPortrait(canvas, false);
                    break;
                case PageLayout.Landscape:
                    HelperFunctions.SetOrientationToLandscape(canvas, false);
                    break;
            }
        }

        /// <summary>
        /// Copies the grid flags from the settings. The grid is drawn as the canvas's own
        /// background brush, separately from the background image control.
        /// </summary>
        public static void SetProjectGridProperties(DrawingCanvas canvas)
        {
            canvas.ShowGrid = ViewModelData.SettingsProjectSettings.ShowGrid;
            canvas.SnapToGrid = ViewModelData.SettingsProjectSettings.SnapToGrid;

            if (canvas.ShowGrid)
            {
                ShowGridLines(canvas);
            }
            else
            {
                HideGridLines(canvas);
            }
        }

        private static void ShowGridLines(DrawingCanvas canvas)
        {
            canvas.Background = GridBrushData.CreateGridBrush(canvas);
        }

        private static void HideGridLines(DrawingCanvas canvas)
        {
            canvas.Background = new SolidColorBrush(Colors.Transparent);
        }

        /// <summary>
        /// A new project is saved first, which asks for a path, and cancelling aborts. A dirty page
        /// being edited offers Yes to save, No to reload the page, or Cancel to abort. After a
        /// valid name is entered, the empty canvas is saved as the new page's shapes file so it has
        /// a file to zip. The new page becomes current and the whole archive is saved.
        /// </summary>
        internal static bool AddPage(Grid grid)
        {
            if (ViewModelData.ProjectStatus == ProjectStatus.New)
            {
                if (!Save(grid))
                {
                    return false;
                }
            }
            else if (ViewModelData.ProjectStatus == ProjectStatus.Edit && grid.GetCanvas().IsDirty)
            {
                MessageBoxResult result = MessageBox.Show(Translations.MessageConfirmSavingChanges,
                   Application.Current.MainWindow.Title,
                   MessageBoxButton.YesNoCancel,
                   MessageBoxImage.Question);

                switch (result)
                {
                    case MessageBoxResult.Yes:
                        Save(grid);
                        break;
                    case MessageBoxResult.Cancel:
                        return false;
                    case MessageBoxResult.No:
                        ViewModelData.RibbonData.CurrentPage.Load();
                        break;
                }
            }

            TextBoxWindow newPageDialog = new TextBoxWindow
            {
                Title = Translations.PageNameTitle,
                IsValid = ValidatePageName
            };

            if (newPageDialog.ShowDialog() == false)
            {
                return false;
            }

            string newPageName = newPageDialog.EnteredText;
            grid.GetBackgroundImage().Source = null;
            DrawingCanvas canvas = grid.GetCanvas();
            canvas.Clear();
            canvas.Save(Path.Combine(Temp, newPageName, ProjectStructure.PageShapes));
            DrawPage newPage = new DrawPage { Name = newPageName, Layout = ViewModelData.SettingsProjectSettings.LayoutType };
            ViewModelData.Pages.Add(newPage);
            // Order is zero-based from the list position: with three existing pages the new page
            // is at index 3 and gets 3.
            newPage.Order = ViewModelData.Pages.Count - 1;
            ViewModelData.RibbonData.CurrentPage = newPage;
            
            SetOrientationProperties(canvas);
            Save(grid);
            return true;
        }

        /// <summary>
        /// The checks run in order: blank name, duplicate name, then characters that
        /// GetValidFileName would alter. The last check matters because the name becomes a Temp
        /// folder and a thumbnail file name. Duplicates are compared case-sensitively against the
        /// current page and every listed page. errorMessage is empty on success.
        /// </summary>
        public static bool ValidatePageName(string pageName, out string errorMessage)
        {
            if (string.IsNullOrWhiteSpace(pageName))
            {
                errorMessage = Translations.EmptyPageNameError;
                return false;
            }

            if (ViewModelData.RibbonData.CurrentPage?.Name == pageName || ViewModelData.Pages.Any(page => page.Name == pageName))
            {
                errorMessage = Translations.PageNameExistsError;
                return false;
            }

            if (V9FileStructure.GetValidFileName(pageName) != pageName)
            {                
                errorMessage = Translations.PageNameContainsSpecialCharactersError;
                return false;
            }

            errorMessage = "";
            return true;
        }

        /// <summary>
        /// The canvas is fetched before the prompt and later reused when no pages remain. The
        /// page's Temp folder and thumbnail go first, then the page itself. Either a replacement
        /// page is added or the first remaining page is opened, and the archive is saved. While
        /// _deletingPage is set, CanPagesSelectionChangedExecute returns false as the list changes.
        /// </summary>
        internal static void DeletePage(Grid grid)
        {
            DrawingCanvas canvas = grid.GetCanvas();
            if (MessageBox.Show(Translations.MessageConfirmDeletePage, Application.Current.MainWindow.Title, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }

            _deletingPage = true;
            try
            {
                RemovePageResources(ViewModelData.RibbonData.CurrentPage.Name);
                ViewModelData.Pages.Remove(ViewModelData.RibbonData.CurrentPage);
                if (ViewModelData.Pages.Count == 0)
                {
                    AddDefaultPage(grid, canvas);
                }
                else
                {
                    ViewModelData.RibbonData.CurrentPage = ViewModelData.Pages.First();
                    OpenPage(ViewModelData.RibbonData.CurrentPage, grid);
                }
                Save(grid);
            }
            finally
            {
                _deletingPage = false;
            }
        }

        /// <summary>
        /// Missing folders or thumbnails are skipped, so deleting a page that was never saved does
        /// not throw here.
        /// </summary>
        private static void RemovePageResources(string name)
        {
            string pagePath = Path.Combine(Temp, name);
            string thumbnailPath = Path.Combine(Path.GetDirectoryName(ViewModelData.SettingsProjectSettings.ProjectPath), name + ".jpg");
            if (Directory.Exists(pagePath))
            {
                Directory.Delete(pagePath, true);
            }

            if (File.Exists(thumbnailPath))
            {
                File.Delete(thumbnailPath);
            }
        }

        /// <summary>
        /// Tries the normal AddPage flow, which prompts the user. If that returns false, a page
        /// named after the project file is created with an empty shapes file. Either way the
        /// project ends with at least one page.
        /// </summary>
        private static void AddDefaultPage(Grid grid, DrawingCanvas canvas)
        {
            grid.GetBackgroundImage().Source = null;
            canvas.Clear();
            if (!AddPage(grid))
            {
                DrawPage page = new DrawPage { Name = Path.GetFileNameWithoutExtension(ViewModelData.SettingsProjectSettings.ProjectPath) };
                canvas.Save(Path.Combine(Temp, page.Name, ProjectStructure.PageShapes));
                ViewModelData.Pages.Add(page);
                ViewModelData.RibbonData.CurrentPage = page;
            }
        }

        /// <summary>
        /// Does not change CurrentPage, so callers set it themselves. A background is shown only
        /// when the page's flag is set and its file exists in Temp. Orientation is applied only
        /// when the shapes load succeeds.
        /// </summary>
        public static void OpenPage(DrawPage page, Grid grid)
        {
            Image image = grid.GetBackgroundImage();
            DrawingCanvas canvas = grid.GetCanvas();
            
            canvas.Clear();
            string backgroundPath = Path.Combine(Temp, page.Name, ProjectStructure.PageBackground);
            if (page.HasBackground && File.Exists(backgroundPath))
            {
                ChangeBackground(image, backgroundPath);
            }
            else
            {
                image.Source = null;
            }

            try
            {
                canvas.Load(Path.Combine(Temp, page.Name, ProjectStructure.PageShapes));
                SetOrientationProperties(canvas);
            }
            catch (DrawingCanvasException ex)
            {
                Dialogs.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// True while the save prompt for a page change is being handled.
        /// </summary>
        private static bool _pageSelectionInProgress = false;

        /// <summary>
        /// Runs only when the "gridContainer" grid is found. When the project is new or dirty, Yes
        /// saves the canvas under the page being left, taken from RemovedItems. Cancel puts that
        /// page back as the selection and current page and stops before opening anything. No
        /// reloads the page being left. The newly selected page is then opened.
        /// </summary>
        public static void PagesSelectionChanged(SelectionChangedEventArgs e)
        {
            Grid grid = System.Windows.LogicalTreeHelper.FindLogicalNode(Application.Current.Windows[0], "gridContainer") as Grid;
            if (grid == null)
            {
                return;
            }

            _pageSelectionInProgress = true;
            try
            {
                if (ProjectIsNewOrModified(grid.GetCanvas()))
                {
                    MessageBoxResult result = MessageBox.Show(Translations.MessageConfirmSavingChanges,
                        Application.Current.MainWindow.Title,
                        MessageBoxButton.YesNoCancel,
                        MessageBoxImage.Question);

                    switch (result)
                    {
                        case MessageBoxResult.Yes:
                            Save(grid, e.RemovedItems[0] as DrawPage);
                            break;
                        case MessageBoxResult.Cancel:
                            // The nested selection change this causes arrives while
                            // _pageSelectionInProgress is still true, so
                            // CanPagesSelectionChangedExecute reports false for it.
                            if (e.OriginalSource is ListBox page)
                            {
                                page.SelectedItem = e.RemovedItems[0];
                            }

                            ViewModelData.RibbonData.CurrentPage = e.RemovedItems[0] as DrawPage;
                            e.Handled = true;
                            return;
                        case MessageBoxResult.No:
                            if (e.RemovedItems[0] is DrawPage drawPage)
                            {
                                drawPage.Load();
                            }

                            break;
                    }
                }
            }
            finally
            {
                _pageSelectionInProgress = false;
            }

            if (e.AddedItems.Count > 0)
            {
                if (e.AddedItems[0] is DrawPage page)
                {
                    OpenPage(page, grid);
                }
            }
        }

        /// <summary>
        /// A new project always counts as modified. An edited one counts only when its canvas is
        /// dirty, and any other status counts as unmodified.
        /// </summary>
        public static bool ProjectIsNewOrModified(DrawingCanvas canvas)
        {
            return ViewModelData.ProjectStatus == ProjectStatus.New
                    || (ViewModelData.ProjectStatus == ProjectStatus.Edit && canvas.IsDirty);
        }

        private static ICommand _renamePageCommand = new DelegateCommand(RenamePage);
        public static ICommand RenamePageCommand
        {
            get
            {
                return _renamePageCommand;
            }
        }

        /// <summary>
        /// A new project is only saved here, which may rename the default page to the file name,
        /// and no rename dialog appears. Otherwise dirty changes are handled through
        /// ShowSaveMessageDialog. The Temp folder and thumbnail are moved before the name changes,
        /// because both paths are built from the old name, and the archive is then saved with
        /// entries under the new name.
        /// </summary>
        public static void RenamePage()
        {
            Grid grid = System.Windows.LogicalTreeHelper.FindLogicalNode(Application.Current.Windows[0], "gridContainer") as Grid;

            if (ViewModelData.ProjectStatus == ProjectStatus.New)
            {
                Save(grid);

                return;
            }

            if (ViewModelData.ProjectStatus == ProjectStatus.Edit && grid.GetCanvas().IsDirty)
            {
                MessageBoxResult dlgResult = ShowSaveMessageDialog(grid);
                switch (dlgResult)
                {
                    case MessageBoxResult.No:
                        ViewModelData.RibbonData.CurrentPage.Load();
                        break;
                    case MessageBoxResult.Cancel:
                        return;
                }
            }

            TextBoxWindow newPageDialog = new TextBoxWindow
            {
                Title = Translations.PageNameTitle,
                IsValid = ValidatePageName
            };

            if (newPageDialog.ShowDialog() == false || newPageDialog.EnteredText == ViewModelData.RibbonData.CurrentPage.Name)
            {
                return;
            }

            string tempPageDir = Path.Combine(Temp, ViewModelData.RibbonData.CurrentPage.Name);
            if (Directory.Exists(tempPageDir))
            {
                Directory.Move(tempPageDir, Path.Combine(Temp, newPageDialog.EnteredText));
            }

            string currPageThumbnailPath = Path.Combine(Path.GetDirectoryName(ViewModelData.SettingsProjectSettings.ProjectPath), ViewModelData.RibbonData.CurrentPage.Name + ".jpg");
            if (File.Exists(currPageThumbnailPath))
            {
                File.Move(currPageThumbnailPath, Path.Combine(Path.GetDirectoryName(ViewModelData.SettingsProjectSettings.ProjectPath), newPageDialog.EnteredText + ".jpg"));
            }

            ViewModelData.RibbonData.CurrentPage.Name = newPageDialog.EnteredText;
            Save(grid);
        }

        /// <summary>
        /// The command's parameter is the MoveDirection passed to MovePage.
        /// </summary>
        private static readonly ICommand _movePageCommand = new DelegateCommand<MoveDirection>(MovePage);
        
        public static ICommand MovePageCommand
        {
            get
            {
                return _movePageCommand;
            }
        }

        /// <summary>
        /// With fewer than two pages nothing happens. Top and Bottom move the current page to the
        /// ends, while Up and Down move it only within the list bounds. For pages A, B, C with C
        /// current, Up gives A, C, B. The pages are then renumbered.
        /// </summary>
        private static void MovePage(MoveDirection direction)
        {
            if (ViewModelData.Pages.Count < 2)
            {
                return;
            }

            int index = ViewModelData.Pages.IndexOf(ViewModelData.RibbonData.CurrentPage);
            switch (direction)
            {
                case MoveDirection.Top:
                    ViewModelData.Pages.Move(index, 0);
                    break;
                case MoveDirection.Up:
                    if (index > 0)
                    {
                        ViewModelData.Pages.Move(index, index - 1);
                    }

                    break;
                case MoveDirection.Down:
                    if (index < ViewModelData.Pages.Count - 1)
                    {
                        ViewModelData.Pages.Move(index, index + 1);
                    }

                    break;
                case MoveDirection.Bottom:
                    ViewModelData.Pages.Move(index, ViewModelData.Pages.Count - 1);
                    break;
            }
            SavePagesOrder();
        }

        /// <summary>
        /// Order is rewritten to the list index, starting at 0, and only the settings are saved,
        /// not the archive. LoadPagesAndSetCurrent sorts by these values on the next open.
        /// </summary>
        private static void SavePagesOrder()
        {
            for(int i = 0; i < ViewModelData.Pages.Count; i++)
            {
                ViewModelData.Pages[i].Order = i;
            }
            ProjectSettingsManager.SaveProjectSettings();
        }

        /// <summary>
        /// Saves only on Yes and returns the result, leaving No and Cancel to the caller.
        /// </summary>
        public static MessageBoxResult ShowSaveMessageDialog(Grid grid)
        {
            MessageBoxResult dlgResult = MessageBox.Show(Translations.MessageConfirmSavingChanges,
                Application.Current.MainWindow.Title,
                MessageBoxButton.YesNoCancel,
                MessageBoxImage.Question);
            switch (dlgResult)
            {
                case MessageBoxResult.Yes:
                    Save(grid);
                    break;
            }
            return dlgResult;
        }

        /// <summary>
        /// Returns false while any of the three flags is set, which keeps page selection from being
        /// handled during loading, deleting or an ongoing save prompt.
        /// </summary>
        public static bool CanPagesSelectionChangedExecute(object param)
        {
            return !_pageSelectionInProgress && !_projectLoading && !_deletingPage;
        }
    }
}
