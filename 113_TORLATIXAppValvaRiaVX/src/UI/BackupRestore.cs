/*
 * Dialog that lists the backup folders under the project's Misc\Backup directory, so the user can
 * pick one to restore or delete one or more. The constructor fills the grid and sets the buttons,
 * and each selection change enables or disables them again. OK first makes a fresh backup labelled
 * "Restore". Only if that succeeds does it expose the chosen folder through selectedBackup. The
 * dialog result is Yes either way, so callers must check selectedBackup for null. Delete removes
 * the selected folders recursively and reloads the list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ValvaRia.Backup;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    public partial class BackupRestore : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.BackupRestore";
        /// <summary>
        /// The Designer assigns this as the hidden colDir column's name, so lookups through
        /// Cells[COL_DIR] find the full folder path.
        /// </summary>
        private const string COL_DIR = "colDir";
        private string _projectPath;
        private string _backupPath;

        /// <summary>
        /// Gives the backup path to restore to
        /// </summary>
        public string selectedBackup { get; private set; }

        public BackupRestore(string projectPath)
        {
            InitializeComponent();
            InitializeForm();
            InitializeIcons();
            _projectPath = projectPath;
            _backupPath = Path.Combine(projectPath, "Misc\\Backup");
            LoadData(_backupPath);
            SetUpButtons();
        }

        private void InitializeForm()
        {
            Text = "ValvaRiaVX - " + TORLATIX.Core.Translation.Msg(CLASS_NAME, "Form  Name", "Manual Backup");
            lblInfo.Text = TORLATIX.Core.Translation.Msg(CLASS_NAME, "Info", "Select one backup to restore or one / many to delete.");
        }

        private void InitializeIcons()
        {
            btnOk.Image = global::ValvaRia.SharedResources.Resources.Icon32x32("general-ok-32x32");
            btnNo.Image = global::ValvaRia.SharedResources.Resources.Icon32x32("general-no-32x32");
            btnDelete.Image = global::ValvaRia.SharedResources.Resources.Icon32x32("general-delete-32x32");
        }

        private void ReloadData()
        {
            gridBackups.Rows.Clear();
            LoadData(_backupPath);
            SetUpButtons();
        }

        private void SetUpButtons()
        {
            DataGridViewSelectedRowCollection selection = gridBackups.SelectedRows;
            // Restore needs exactly one row selected; delete accepts any number above zero.
            btnOk.Enabled = selection.Count == 1;
            btnDelete.Enabled = selection.Count > 0;
        }

        private void LoadData(string backupPath)
        {
            // If the backup directory is missing, the grid stays empty and both buttons stay
            // disabled.
            if (!Directory.Exists(backupPath)) return;

            foreach (string d in Directory.GetDirectories(backupPath))
            {
                // Date and time come from the folder's creation time on disk, not from its name.
                DateTime dateTime = Directory.GetCreationTime(d);
                string date = dateTime.ToString("dd-MM-yy");
                string time = dateTime.ToString("HH:mm:ss");
                string type = GetBackupType(d);
                gridBackups.Rows.Add(date, time, type, d);
            }
        }

        private string GetBackupType(string dirPath)
        {
            if (!Directory.Exists(dirPath)) return null;

            // The type is everything after the first space in the folder name, e.g. "0001 Restore
            // x" gives "Restore x". A name like "0001" with no space, or "0001 " with nothing
            // after it, gives "".
            string[] folderIsHelper = Path.GetFileName(dirPath).Split(new char[] { System.Convert.ToChar(" ") }, 2);
            if (folderIsHelper.Length < 2) return "";
            if (folderIsHelper[1].Length == 0) return "";

            return folderIsHelper[1];
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string backupResult;
            // The backup's result text is not used here; only IsBackupOk decides whether a folder
            // is selected.
            if (BackupDatabase.IsBackupOk(BackupDatabase.MakeBackup(_projectPath, out backupResult, null, "Restore")))
            {
            	selectedBackup = gridBackups.SelectedRows[0].Cells[COL_DIR].Value.ToString();
            }
            DialogResult = DialogResult.Yes;
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow selectedRow in gridBackups.SelectedRows)
            {
                string dir = selectedRow.Cells[COL_DIR].Value.ToString();
                // Each folder is deleted with all its contents, and folders already gone are
                // skipped. The grid is rebuilt afterwards so removed rows disappear.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
            ReloadData();
        }

        private void gridBackups_SelectionChanged(object sender, EventArgs e)
        {
            SetUpButtons();
        }
    }
}
