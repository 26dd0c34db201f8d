// The web settings of the main window's backup menu (MENU_BACKUP_CREATE_WEB / MENU_BACKUP_RESTORE_WEB):
// the program's backup to the signed-in user's web storage, and its restore from a backup chosen
// there. Written from its callers in 113.
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;

namespace TORLATIX.ValvaRia.WebIntegration.UI
{
    public class WebSettingsForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.UI.WebSettingsForm";
        private readonly WebBackupApiService _backupService = new WebBackupApiService();
        private readonly ListBox backupsList = new ListBox();
        private readonly Button restoreButton = new Button();

        public WebSettingsForm()
        {
            Text = Translation.Txt(CLASS_NAME, "Caption", "ValvaRia Web backups");
            Size = new System.Drawing.Size(500, 350);
            StartPosition = FormStartPosition.CenterParent;
            backupsList.Dock = DockStyle.Fill;
            backupsList.FormattingEnabled = true;
            restoreButton.Dock = DockStyle.Bottom;
            restoreButton.Text = Translation.Txt(CLASS_NAME, "Restore", "Restore");
            restoreButton.Click += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            Controls.Add(backupsList);
            Controls.Add(restoreButton);
        }

        /// <summary>Backs the program up to the web now, beside the backups already there.</summary>
        public async Task Backup()
        {
            if (!SignedIn())
                return;
            await _backupService.BackupToWeb(true);
            VXMessageBox.Show(Translation.Txt(CLASS_NAME, "BackupDone", "The backup is on ValvaRia Web."), Text);
        }

        /// <summary>Lists the backups on the web and restores the one the user picks.</summary>
        public void Restore()
        {
            if (!SignedIn())
                return;
            var backups = _backupService.GetBackup()?.OrderByDescending(b => b.LastModified).ToList();
            if (backups == null || backups.Count == 0)
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "NoBackups", "There is no backup on ValvaRia Web."), Text);
                return;
            }
            backupsList.DataSource = backups;
            backupsList.Format += (s, e) => e.Value = $"{((BackupModel)e.ListItem).FileName} ({((BackupModel)e.ListItem).LastModified:g})";
            if (ShowDialog() == DialogResult.OK && backupsList.SelectedItem is BackupModel backup)
                _backupService.RestoreBackup(backup);
        }

        private bool SignedIn()
        {
            if (WebConnector.Instance.IsLogged)
                return true;
            VXMessageBox.Show(Translation.Txt(CLASS_NAME, "NotLoggedIn", "Sign in to ValvaRia Web first."), Text);
            return false;
        }
    }
}
