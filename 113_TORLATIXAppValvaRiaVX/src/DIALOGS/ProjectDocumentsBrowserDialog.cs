/*
 * A dialog that shows the files and folders of one project directory in a ListView and lets the
 * user open them, copy files in, create folders, rename, move items by drag-and-drop and delete.
 * All file-system work goes through the ProjectDocumentBrowser in m_documentBrowser, which holds
 * the current directory and is rebuilt for the documents or exchange path whenever the tab
 * changes. Copy, delete, create-folder, rename and move share one pattern: show the wait cursor,
 * run the browser call on a background task, then refresh the list (reselecting affected names
 * where given) and restore the cursor, both on the UI synchronization context. The
 * overwrite-confirmation and error callbacks handed to the browser marshal to the UI thread with
 * Invoke, since the background task may call them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.LOGIC;
using Infragistics.Win.UltraWinTabControl;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class ProjectDocumentsBrowserDialog : DialogBase
    {
        /// <summary>
        /// Scope key passed to every Translation.Txt/Tip call, so all texts of this dialog share
        /// one translation group.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.ProjectDocumentsBrowserDialog";

        /// <summary>
        /// Image-list key of the folder icon; file icons live in the same list keyed by extension,
        /// so this key is kept apart from any extension.
        /// </summary>
        private const string IMAGE_KEY_DIR = "##DIR##";
        /// <summary>
        /// Tab keys; the same constants name the tabs in InitializeComponent and pick the browser
        /// path in tabManager_SelectedTabChanged.
        /// </summary>
        private const string DOCUMENTS = "DOCUMENTS";
        private const string EXCHANGE = "EXCHANGE";

        /// <summary>
        /// Holds the current directory for every list, open, copy, move, rename and delete call;
        /// replaced on tab change, which resets navigation to the tab's root folder.
        /// </summary>
        private ProjectDocumentBrowser m_documentBrowser;

        private System.ComponentModel.IContainer components;
        private ListView lvProjectDocuments;
        private ColumnHeader chFileName;
        private ColumnHeader chFileDate;
        private ColumnHeader chFileSize;
        private ColumnHeader chFileType;
        private TORLATIX.Core.UI.ButtonBase cmdCreateFolder;
        private TORLATIX.Core.UI.ButtonBase cmdRename;
        private UltraTabStripControl tabManager;
        private UltraTabSharedControlsPage ProjectDocumentsPage;

        /// <summary>
        /// Kept so the tab handler can build a new browser for the other project path.
        /// </summary>
        private WCProject m_wcProject { set; get; }

        private ILogger _logger = Logger.Get<ProjectDocumentsBrowserDialog>(VXComponent.LOGIC);

        public ProjectDocumentsBrowserDialog(WCProject wcProject)
        {
            m_wcProject = wcProject;
            // The browser exists before the controls are built, so it is ready by the time Load
            // calls RefreshData.
            m_documentBrowser = new ProjectDocumentBrowser(wcProject.Directory.MiscDocuPath);
            InitializeComponent();

            // In the designer only the controls are built; the translated texts, button setup and
            // image list are skipped.
            if (DesignMode)
            {
                return;
            }

            this.SetIconPaddingForSizableDialog();
            // Matches the initial browser, which was created for MiscDocuPath, the documents tab's
            // path.
            tabManager.Tabs[DOCUMENTS].Active = true;
            SetupVisibility();
            SetupTranslations();
            SetupListView();
        }

        /// <summary>
        /// Must run before the first RefreshData (on Load), because ExtractAssociatedIcon reads and
        /// fills this image list; only the folder icon is added up front, file icons are added
        /// lazily per extension.
        /// </summary>
        private void SetupListView()
        {
            lvProjectDocuments.SmallImageList = new ImageList();
            lvProjectDocuments.SmallImageList.Images.Add(IMAGE_KEY_DIR, Resources.ButtonIcon16x16("Folder"));
        }

        private void SetupTranslations()
        {
            Title = Core.Translation.Txt(CLASS_NAME, "Title", "Project documents");
            chFileName.Text = Core.Translation.Txt(CLASS_NAME, "ProjectDocumentsColumnName", "Name");
            chFileType.Text = Core.Translation.Txt(CLASS_NAME, "ProjectDocumentsColumnType", "Type");
            chFileDate.Text = Core.Translation.Txt(CLASS_NAME, "ProjectDocumentsColumnDate", "Date");
            chFileSize.Text = Core.Translation.Txt(CLASS_NAME, "ProjectDocumentsColumnSize", "Size");

            tabManager.Tabs[DOCUMENTS].Text = Core.Translation.Txt(CLASS_NAME, "ProjectDocumentsDocumentsTab", "Documents");
            tabManager.Tabs[EXCHANGE].Text = Core.Translation.Txt(CLASS_NAME, "ProjectDocumentsExchangeTab", "Exchange");
        }

        private void SetupVisibility()
        {
            // Both buttons are inserted at the same index, so the resulting order is
            // create-folder, rename, delete; e.g. delete at 3 becomes rename 3/delete 4, then
            // create-folder 3/rename 4/delete 5.
            int deleteButtonIndex = AllDialogButtons.IndexOf(cmdDelete);
            AllDialogButtons.Insert(deleteButtonIndex, cmdRename);
            AllDialogButtons.Insert(deleteButtonIndex, cmdCreateFolder);

            cmdOk.Visible = true;

            // The open, create-folder, rename and delete buttons are shown only in STANDARD
            // license mode.
            if (Net.Net.VXKeyMode != LicMode.STANDARD)
            {
                cmdDelete.Visible = false;
                cmdOpenFile.Visible = false;
                cmdCreateFolder.Visible = false;
                cmdRename.Visible = false;
            }
            else
            {
                cmdDelete.Visible = true;
                cmdOpenFile.Visible = true;
                cmdCreateFolder.Visible = true;
                cmdRename.Visible = true;
            }

            // OK is the only closing button left visible; its click just closes the dialog.
            cmdSave.Visible = false;
            cmdCancel.Visible = false;
            cmdHelp.Visible = false;

            cmdOpenFile.Appearance.Image = Resources.ButtonIcon32x32("SelectFiles");
            cmdCreateFolder.Appearance.Image = Resources.ButtonIcon32x32("New");
            cmdRename.Appearance.Image = Resources.ButtonIcon32x32("Edit");
            cmdDelete.Appearance.Image = Resources.ButtonIcon32x32("Delete");

            cmdOpenFile.TooltipText = Core.Translation.Tip(CLASS_NAME, "ButtonOpenFile", "Select and copy files from other locations");
            cmdCreateFolder.TooltipText = Core.Translation.Tip(CLASS_NAME, "ButtonCreateFolder", "Create a folder");
            cmdRename.TooltipText = Core.Translation.Tip(CLASS_NAME, "ButtonRename", "Rename selected item");
            cmdDelete.TooltipText = Core.Translation.Tip(CLASS_NAME, "ButtonDelete", "Delete selected items");
        }

        /// <summary>
        /// The file picker runs on the UI thread before the task starts; only the bare file names
        /// are kept for reselection because list items show names, not paths. A cancelled picker
        /// yields an empty list, which still goes through the copy-and-refresh steps.
        /// </summary>
        private void cmdOpenFile_Click(object sender, EventArgs e)
        {
            var selectedFiles = SelectFilesToCopy().ToList();
            var selectedFileNames = selectedFiles.Select(Path.GetFileName).ToList();

            BlockView();
            // The continuations use the UI synchronization context because they touch controls;
            // plain ContinueWith runs them whatever the copy task's outcome, so the list is
            // refreshed and the cursor restored even if copying throws.
            System.Threading.Tasks.Task.Factory.StartNew(
                () => { m_documentBrowser.CopyFilesToCurrentDirectory(selectedFiles, UserConfirmsOverwritingItem, ShowErrorCopyFile); })
                .ContinueWith((result) => RefreshDataAndMarkNewFiles(selectedFileNames),
                    System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext())
                .ContinueWith((result) => UnblockView(), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Called per failing file by the browser, possibly from the background task; ShowError
        /// marshals to the UI thread.
        /// </summary>
        private void ShowErrorCopyFile(string fileName)
        {
            ShowError(
                Core.Translation.Txt(CLASS_NAME, "ErrorCopyFileCaption", "Could not copy the file"),
                Core.Translation.Txt(CLASS_NAME, "ErrorCopyFileText",
                    "Could not copy the file \"{0}\". You might not have required permissions or file with the same name already exists.",
                    fileName));
        }


        private void UnblockView()
        {
            Cursor.Current = Cursors.Default;
        }

        private static void BlockView()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Returns full paths of the chosen files, or an empty array when the picker is not
        /// confirmed with OK.
        /// </summary>
        private IEnumerable<string> SelectFilesToCopy()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = Core.Translation.Txt(CLASS_NAME, "TxtOpenTitle", "Open rich text file");
                dialog.Multiselect = true;

                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return new string[0];
                }

                return dialog.FileNames;
            }
        }

        /// <summary>
        /// First fill of the list, after the constructor has set up the image list.
        /// </summary>
        private void ProjectDocumentsBrowserDialog_Load(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Refresh first so the new items exist before they are looked up and selected.
        /// </summary>
        private void RefreshDataAndMarkNewFiles(IEnumerable<string> newFileNames)
        {
            RefreshData();
            MarkNewFiles(newFileNames);
        }

        /// <summary>
        /// Items are matched by their displayed name; names not in the list, such as a copy that
        /// failed, are skipped without error. The second pass also gives the matched items keyboard
        /// focus.
        /// </summary>
        private void MarkNewFiles(IEnumerable<string> newFileNames)
        {
            lvProjectDocuments.Focus();

            foreach (string newFileName in newFileNames)
            {
                var item = lvProjectDocuments.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == newFileName);
                if (item != null)
                {
                    item.Selected = true;
                }
            }

            foreach (ListViewItem item in lvProjectDocuments.Items)
            {
                if (newFileNames.Contains(item.Text))
                {
                    item.Selected = true;
                    item.Focused = true;
                }
            }
        }

        private void RefreshData()
        {
            // Reads the browser's current directory on the calling thread; every caller runs on
            // the UI thread, either directly or via a UI-context continuation.
            var fileSystemItems = m_documentBrowser.GetCurrentDirectoryItems();
            UpdateView(fileSystemItems);
        }

        private void UpdateView(IEnumerable<FileSystemItem> fileSystemItems)
        {
            try
            {
                // BeginUpdate/EndUpdate suppress repaints while the list is rebuilt; EndUpdate
                // sits in finally so drawing resumes even if an item fails.
                lvProjectDocuments.BeginUpdate();
                lvProjectDocuments.Items.Clear();

                foreach (var item in fileSystemItems)
                {
                    // Subitems follow the column order set in InitializeComponent: name, type,
                    // date, size.
                    ListViewItem lvItem = lvProjectDocuments.Items.Add(item.Name);
                    lvItem.SubItems.Add(item.ItemTypeToDisplay);
                    lvItem.SubItems.Add(item.LastModifiedDate);
                    lvItem.SubItems.Add(item.Size);

                    string imageKey = ExtractAssociatedIcon(item);
                    lvItem.ImageKey = imageKey;
                }
            }
            finally
            {
                lvProjectDocuments.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the image key for an item; folders share the folder icon, files are keyed by
        /// extension, so the first file seen with an extension decides the icon for all later files
        /// with that extension.
        /// </summary>
        private string ExtractAssociatedIcon(FileSystemItem fileSystemItem)
        {
            if (fileSystemItem.ItemType == FileSystemItemType.Directory)
            {
                return IMAGE_KEY_DIR;
            }

            string extension = fileSystemItem.Extension;

            if (!lvProjectDocuments.SmallImageList.Images.ContainsKey(extension))
            {
                try
                {
                    using (Icon iconForFile = Icon.ExtractAssociatedIcon(fileSystemItem.FullPath))
                    {
                        lvProjectDocuments.SmallImageList.Images.Add(extension, iconForFile);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex, "Cannot get icon for path " + fileSystemItem.FullPath);
                    lvProjectDocuments.SmallImageList.Images.Add(extension, Properties.Resources.unknow_document);
                }
            }

            return extension;
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedFiles();
        }

        /// <summary>
        /// Selected names are copied to a list on the UI thread before the task starts, since the
        /// worker must not read the ListView; an empty selection returns before the confirmation
        /// prompt.
        /// </summary>
        private void DeleteSelectedFiles()
        {
            var selectedItems = GetSelectedItemsByUser().ToList();
            if (!selectedItems.Any())
            {
                return;
            }

            if (UserConfirmsDeletingFiles())
            {
                BlockView();
                System.Threading.Tasks.Task.Factory.StartNew(
                    () => { m_documentBrowser.DeleteItems(selectedItems, ShowErrorDeleteItem); })
                    .ContinueWith(result => RefreshData(), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext())
                    .ContinueWith((result) => UnblockView(), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        private void ShowErrorDeleteItem(string itemName)
        {
            ShowError(
                Core.Translation.Txt(CLASS_NAME, "ErrorDeleteItemCaption", "Could not delete an item"),
                Core.Translation.Txt(CLASS_NAME, "ErrorDeleteItemText",
                    "Could not delete the item \"{0}\". You might not have required permissions or it might be used by another process.", itemName));
        }

        /// <summary>
        /// Lazy sequence of the selected items' names; callers materialize it on the UI thread with
        /// ToList or FirstOrDefault.
        /// </summary>
        private IEnumerable<string> GetSelectedItemsByUser()
        {
            return lvProjectDocuments.SelectedItems.Cast<ListViewItem>().Select(item => item.Text);
        }

        /// <summary>
        /// The default button is No, so pressing Enter on the prompt does not delete.
        /// </summary>
        private bool UserConfirmsDeletingFiles()
        {
            return VXMessageBox.Show(this,
                Core.Translation.Txt(CLASS_NAME, "ConfirmDeletingItemsQuestionText", "Are you sure to delete selected items?"),
                Core.Translation.Txt(CLASS_NAME, "ConfirmDeletingItemsQuestionCaption", "Confirm deleting items"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        private void lvProjectDocuments_DoubleClick(object sender, EventArgs e)
        {
            OpenSelectedItem();
        }

        /// <summary>
        /// Acts only on the first selected item. Entering a folder happens synchronously on the UI
        /// thread; files are handed to the browser to open with the system.
        /// </summary>
        private void OpenSelectedItem()
        {
            string selectedItem = GetSelectedItemsByUser().FirstOrDefault();
            if (selectedItem == null)
            {
                return;
            }

            if (m_documentBrowser.IsDirectory(selectedItem))
            {
                // When the parent-directory entry is chosen, the name of the folder being left is
                // reselected afterwards; e.g. going up from folder B highlights B in its parent.
                // Otherwise the parent's name, read before the switch, is passed.
                string previousDirectoryName = m_documentBrowser.IsParentDirectoryName(selectedItem)
                    ? m_documentBrowser.GetCurrentDirectoryName()
                    : m_documentBrowser.GetParentDirectoryName();

                m_documentBrowser.SwitchCurrentDirectory(selectedItem);
                RefreshDataAndMarkNewFiles(new[] {previousDirectoryName});
                return;
            }

            m_documentBrowser.OpenFileBySystem(selectedItem, ShowErrorOpenFile);
        }

        private void ShowErrorOpenFile(string fileName)
        {
            ShowError(
                Core.Translation.Txt(CLASS_NAME, "ErrorOpenFileCaption", "Could not open a file"),
                Core.Translation.Txt(CLASS_NAME, "ErrorOpenFileText", "Could not open the file \"{0}\".", fileName));
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Keyboard shortcuts reuse the button paths: Enter opens, Delete deletes, F2 renames.
        /// </summary>
        private void lvProjectDocuments_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OpenSelectedItem();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedFiles();
            }
            else if (e.KeyCode == Keys.F2)
            {
                RenameSelectedFile();
            }
        }

        private void cmdCreateFolder_Click(object sender, EventArgs e)
        {
            CreateNewFolder();
        }

        /// <summary>
        /// A cancelled dialog (null) or a blank name does nothing; on success the new folder is
        /// refreshed into view and selected.
        /// </summary>
        private void CreateNewFolder()
        {
            string directoryName = AskUserForNewDirectoryName();
            if (string.IsNullOrWhiteSpace(directoryName))
            {
                return;
            }

            BlockView();
            System.Threading.Tasks.Task.Factory.StartNew(
                () => { m_documentBrowser.CreateDirectory(directoryName); })
                .ContinueWith((result) => RefreshDataAndMarkNewFiles(new[] {directoryName}), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext())
                .ContinueWith((result) => UnblockView(), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Returns null when the dialog is not confirmed with OK, otherwise the input with
        /// surrounding whitespace trimmed.
        /// </summary>
        private string AskUserForNewDirectoryName()
        {
            string question = Core.Translation.Txt(CLASS_NAME, "QuestionNewDirectoryName",
                "Folder name:");
            string caption = Core.Translation.Txt(CLASS_NAME, "DialogNewDirectoryTitle",
                "Create new directory:");

            using (var dialog = new DialogInput())
            {
                if (dialog.ShowDialog(question, caption, String.Empty) != DialogResult.OK)
                {
                    return null;
                }

                return dialog.Input.Trim();
            }
        }

        /// <summary>
        /// Drop is reached only after DragEnter and DragOver allowed Move, so the target is a
        /// folder not among the dragged items; the dragged names are materialized before the task
        /// starts.
        /// </summary>
        private void lvProjectDocuments_DragDrop(object sender, DragEventArgs e)
        {
            ListViewItem currentItem = GetCurrentItem(e);
            if (currentItem == null)
            {
                return;
            }

            var itemsToMove = GetItemsToMove(e).ToList();
            BlockView();
            System.Threading.Tasks.Task.Factory.StartNew(
                () => { m_documentBrowser.MoveItems(itemsToMove, currentItem.Text, UserConfirmsOverwritingItem, ShowErrorMoveItem); })
                .ContinueWith((result) => RefreshData(), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext())
                .ContinueWith((result) => UnblockView(), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void ShowErrorMoveItem(string itemName)
        {
            ShowError(
                Core.Translation.Txt(CLASS_NAME, "ErrorMoveItemCaption", "Could not move an item"),
                Core.Translation.Txt(CLASS_NAME, "ErrorMoveItemText",
                    "Could not move the item \"{0}\". You might not have required permissions or it might be used by another process or item with the same name already exists.", itemName));
        }


        /// <summary>
        /// Only drags carrying this list's own selected-items collection are accepted; other data
        /// such as files from the shell gets no effect.
        /// </summary>
        private void lvProjectDocuments_DragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(ListView.SelectedListViewItemCollection)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Passes the SelectedItems collection itself as the drag data, which GetItemsToMove casts
        /// back.
        /// </summary>
        private void lvProjectDocuments_ItemDrag(object sender, ItemDragEventArgs e)
        {
            lvProjectDocuments.DoDragDrop(lvProjectDocuments.SelectedItems, DragDropEffects.Move);
        }

        /// <summary>
        /// Refuses the drop over empty space, over files or other non-folder items, and over a
        /// folder that is itself one of the dragged items.
        /// </summary>
        private void lvProjectDocuments_DragOver(object sender, DragEventArgs e)
        {
            ListViewItem currentItem = GetCurrentItem(e);

            if (currentItem == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            string currentItemName = currentItem.Text;
            if (string.IsNullOrWhiteSpace(currentItemName) || !m_documentBrowser.IsDirectory(currentItemName))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (!e.Data.GetDataPresent(typeof(ListView.SelectedListViewItemCollection))
                || GetItemsToMove(e).Any(itemName => itemName == currentItemName))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Assumes the drag data holds a SelectedListViewItemCollection; DragOver checks this
        /// before calling, and DragDrop follows an accepted DragOver.
        /// </summary>
        private static IEnumerable<string> GetItemsToMove(DragEventArgs e)
        {
            return ((ListView.SelectedListViewItemCollection) e.Data.GetData(typeof(ListView.SelectedListViewItemCollection)))
                .Cast<ListViewItem>().Select(item => item.Text);
        }

        /// <summary>
        /// Drag coordinates are in screen space, so they are converted to list-client coordinates;
        /// returns null when no item is under the pointer.
        /// </summary>
        private ListViewItem GetCurrentItem(DragEventArgs e)
        {
            var clientPoint = lvProjectDocuments.PointToClient(new Point(e.X, e.Y));
            return lvProjectDocuments.GetItemAt(clientPoint.X, clientPoint.Y);
        }

        private void cmdRename_Click(object sender, EventArgs e)
        {
            RenameSelectedFile();
        }

        /// <summary>
        /// Acts on the first selected item; the parent-directory entry cannot be renamed, and a
        /// cancelled or blank name does nothing. After the rename the new name is reselected, and
        /// if the rename failed no item matches and nothing is selected.
        /// </summary>
        private void RenameSelectedFile()
        {
            string itemName = GetSelectedItemsByUser().FirstOrDefault();
            if (itemName == null)
            {
                return;
            }
            
            if (m_documentBrowser.IsParentDirectoryName(itemName))
            {
                return; // Do not allow to change name of the ".." directory
            }

            string newItemName = AskUserForNewItemName(itemName);
            if (string.IsNullOrWhiteSpace(newItemName))
            {
                return;
            }

            BlockView();
            System.Threading.Tasks.Task.Factory.StartNew(
                () => { m_documentBrowser.Rename(itemName, newItemName, UserConfirmsOverwritingItem, ShowErrorRenameItem); })
                .ContinueWith((result) => RefreshDataAndMarkNewFiles(new[] { newItemName }), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext())
                .ContinueWith((result) => UnblockView(), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void ShowErrorRenameItem(string itemName)
        {
            ShowError(
                Core.Translation.Txt(CLASS_NAME, "ErrorRenameItemCaption", "Could not rename an item"),
                Core.Translation.Txt(CLASS_NAME, "ErrorRenameItemText",
                    "Could not rename the item \"{0}\". You might not have required permissions or item with the same name already exists.", itemName));
        }

        /// <summary>
        /// The input box is pre-filled with the current name; the answer is trimmed, or null when
        /// not confirmed.
        /// </summary>
        private string AskUserForNewItemName(string itemName)
        {
            using (var dialog = new DialogInput())
            {
                string question = Core.Translation.Txt(CLASS_NAME, "QuestionNewItemName",
                    "Enter a new name:");
                string caption = Core.Translation.Txt(CLASS_NAME, "DialogRenameDirectoryTitle",
                    "Rename directory:");

                if (dialog.ShowDialog(question, caption, itemName) != DialogResult.OK)
                {
                    return null;
                }

                return dialog.Input.Trim();
            }
        }

        /// <summary>
        /// Passed to the browser as the overwrite callback and may run on the worker thread; Invoke
        /// blocks the worker until the user answers, so the bool result can be returned to the
        /// browser. The default answer is No.
        /// </summary>
        private bool UserConfirmsOverwritingItem(string itemName)
        {
            if (InvokeRequired)
            {
                return (bool) Invoke(new Func<string, bool>(UserConfirmsOverwritingItem), itemName);
            }

            return VXMessageBox.Show(this,
                Core.Translation.Txt(CLASS_NAME, "ConfirmItemOverwriteQuestionText",
                    "The destination already has an item named \"{0}\". Do you want to replace the target item?", itemName),
                Core.Translation.Txt(CLASS_NAME, "ConfirmItemOverwriteQuestionCaption",
                    "Confirm replacing target item"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }
        
        /// <summary>
        /// Invoke is synchronous, so a worker reporting errors waits until the user closes each
        /// message.
        /// </summary>
        private void ShowError(string caption, string message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string, string>(ShowError), caption, message);
                return;
            }
            
            VXMessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Each tab switch builds a fresh browser at the root of that tab's path, then relists; an
        /// unknown tab key keeps the current browser but still refreshes.
        /// </summary>
        private void tabManager_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            switch (e.Tab.Key)
            {
                case DOCUMENTS:
                    m_documentBrowser = new ProjectDocumentBrowser(m_wcProject.Directory.MiscDocuPath);
                    break;
                case EXCHANGE:
                    m_documentBrowser = new ProjectDocumentBrowser(m_wcProject.Directory.MiscExchangePath);
                    break;
            }

            RefreshData();
        }

        /// <summary>
        /// Disposes designer-created components before the base dialog releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires all event handlers; the single list is a shared control of
        /// the tab strip, so both tabs show the same ListView and only the browser behind it
        /// changes.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance createFolderAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance renameAppearance = new Infragistics.Win.Appearance();
            UltraTab documentsTab = new UltraTab();
            UltraTab exchangeTab = new UltraTab();
            lvProjectDocuments = new ListView();
            chFileName = new ColumnHeader();
            chFileType = new ColumnHeader();
            chFileDate = new ColumnHeader();
            chFileSize = new ColumnHeader();
            cmdCreateFolder = new TORLATIX.Core.UI.ButtonBase();
            cmdRename = new TORLATIX.Core.UI.ButtonBase();
            tabManager = new UltraTabStripControl();
            ProjectDocumentsPage = new UltraTabSharedControlsPage();
            ((System.ComponentModel.ISupportInitialize) errorProvider).BeginInit();
            panelBottom.SuspendLayout();
            panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) tabManager).BeginInit();
            tabManager.SuspendLayout();
            ProjectDocumentsPage.SuspendLayout();
            SuspendLayout();

            cmdCancel.Location = new Point(800, 4);
            cmdDelete.Location = new Point(206, 3);
            cmdDelete.Click += cmdDelete_Click;
            cmdHelp.Location = new Point(596, 4);
            cmdOk.Location = new Point(698, 4);
            cmdOk.Click += cmdOk_Click;
            cmdOpenFile.Location = new Point(2, 4);
            cmdOpenFile.Click += cmdOpenFile_Click;

            panelBottom.Controls.Add(cmdRename);
            panelBottom.Controls.Add(cmdCreateFolder);
            panelBottom.Location = new Point(0, 551);
            panelBottom.Size = new System.Drawing.Size(904, 50);
            panelBottom.Controls.SetChildIndex(cmdCancel, 0);
            panelBottom.Controls.SetChildIndex(cmdOk, 0);
            panelBottom.Controls.SetChildIndex(cmdHelp, 0);
            panelBottom.Controls.SetChildIndex(cmdSave, 0);
            panelBottom.Controls.SetChildIndex(cmdDelete, 0);
            panelBottom.Controls.SetChildIndex(cmdOpenFile, 0);
            panelBottom.Controls.SetChildIndex(cmdCreateFolder, 0);
            panelBottom.Controls.SetChildIndex(cmdRename, 0);

            panelContent.Controls.Add(tabManager);
            panelContent.Size = new System.Drawing.Size(904, 551);

            lvProjectDocuments.AllowDrop = true;
            lvProjectDocuments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lvProjectDocuments.Columns.AddRange(new ColumnHeader[] {chFileName, chFileType, chFileDate, chFileSize});
            lvProjectDocuments.Dock = DockStyle.Fill;
            lvProjectDocuments.FullRowSelect = true;
            lvProjectDocuments.HideSelection = false;
            lvProjectDocuments.Location = new Point(0, 0);
            lvProjectDocuments.Name = "lvProjectDocuments";
            lvProjectDocuments.Size = new System.Drawing.Size(900, 525);
            lvProjectDocuments.TabIndex = 3;
            lvProjectDocuments.UseCompatibleStateImageBehavior = false;
            lvProjectDocuments.View = System.Windows.Forms.View.Details;
            lvProjectDocuments.ItemDrag += lvProjectDocuments_ItemDrag;
            lvProjectDocuments.DragDrop += lvProjectDocuments_DragDrop;
            lvProjectDocuments.DragEnter += lvProjectDocuments_DragEnter;
            lvProjectDocuments.DragOver += lvProjectDocuments_DragOver;
            lvProjectDocuments.DoubleClick += lvProjectDocuments_DoubleClick;
            lvProjectDocuments.KeyDown += lvProjectDocuments_KeyDown;

            chFileName.Text = "FileName";
            chFileName.Width = 300;
            chFileType.Text = "FileType";
            chFileDate.Text = "FileDate";
            chFileDate.Width = 200;
            chFileSize.Text = "FileSize";
            chFileSize.TextAlign = HorizontalAlignment.Right;
            chFileSize.Width = 100;

            createFolderAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            createFolderAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            cmdCreateFolder.Appearance = createFolderAppearance;
            cmdCreateFolder.ImageSize = new System.Drawing.Size(32, 32);
            cmdCreateFolder.Location = new Point(104, 4);
            cmdCreateFolder.Name = "cmdCreateFolder";
            cmdCreateFolder.Size = new System.Drawing.Size(100, 44);
            cmdCreateFolder.TabIndex = 6;
            cmdCreateFolder.TooltipText = "";
            cmdCreateFolder.TooltipTitle = "";
            cmdCreateFolder.Click += cmdCreateFolder_Click;

            renameAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            renameAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            cmdRename.Appearance = renameAppearance;
            cmdRename.ImageSize = new System.Drawing.Size(32, 32);
            cmdRename.Location = new Point(312, 4);
            cmdRename.Name = "cmdRename";
            cmdRename.Size = new System.Drawing.Size(100, 44);
            cmdRename.TabIndex = 7;
            cmdRename.TooltipText = "";
            cmdRename.TooltipTitle = "";
            cmdRename.Click += cmdRename_Click;

            tabManager.Controls.Add(ProjectDocumentsPage);
            tabManager.Dock = DockStyle.Fill;
            tabManager.Location = new Point(0, 0);
            tabManager.Name = "tabManager";
            tabManager.SharedControls.AddRange(new Control[] {lvProjectDocuments});
            tabManager.SharedControlsPage = ProjectDocumentsPage;
            tabManager.Size = new System.Drawing.Size(904, 551);
            tabManager.TabIndex = 4;
            documentsTab.Key = DOCUMENTS;
            documentsTab.Text = "Documents";
            exchangeTab.Key = EXCHANGE;
            exchangeTab.Text = "Exchange";
            tabManager.Tabs.AddRange(new UltraTab[] {documentsTab, exchangeTab});
            tabManager.SelectedTabChanged += tabManager_SelectedTabChanged;

            ProjectDocumentsPage.Controls.Add(lvProjectDocuments);
            ProjectDocumentsPage.Location = new Point(1, 23);
            ProjectDocumentsPage.Name = "ProjectDocumentsPage";
            ProjectDocumentsPage.Size = new System.Drawing.Size(900, 525);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(904, 601);
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimumSize = new System.Drawing.Size(900, 600);
            Name = "ProjectDocumentsBrowserDialog";
            Load += ProjectDocumentsBrowserDialog_Load;

            ((System.ComponentModel.ISupportInitialize) errorProvider).EndInit();
            panelBottom.ResumeLayout(false);
            panelContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) tabManager).EndInit();
            tabManager.ResumeLayout(false);
            ProjectDocumentsPage.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
