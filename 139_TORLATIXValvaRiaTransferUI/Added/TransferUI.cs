/*
 * Shows a window where the user picks one of four transfer modes, edits FTP and folder settings,
 * checks entries to transfer, and runs ValvaRiaTransfer on a BackgroundWorker. The settings object
 * is created for ValvaRiaTransfer.xml beside the program and is shared by the fields, the listing,
 * the FTP dialog and the transfer. Every action that reads settings calls ApplySettings first, so
 * the fields are copied in before use. Progress comes in on the worker's thread and is posted back
 * to the window's thread, and the completion handler restores the buttons and reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.ValvaRia.Transfer.UI
{
    /// <summary>
    /// The data transfer window (VX's DATAEXCHANGE_TRANSFER and the program's own Main): the
    /// settings of ValvaRiaTransfer.xml beside the program, the entries of the source folder (or of
    /// the FTP folder for a download) to check, and Start, which runs ValvaRiaTransfer on them.
    /// </summary>
    public class TransferUI : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Transfer.UI.TransferUI";

        private readonly bool m_standalone;
        private readonly ValvaRiaTransferSettings m_settings;
        /// <summary>
        /// Cancellation support must be on, or the CancelAsync call made by the Close button while
        /// a run is busy throws InvalidOperationException.
        /// </summary>
        private readonly BackgroundWorker m_worker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private ValvaRiaTransfer m_transfer;
        /// <summary>
        /// Running sum of the progress increments for the current run. It is reset to 0 in
        /// StartTransfer and only changed inside posted callbacks, so it is touched on the window's
        /// thread only.
        /// </summary>
        private int m_progress;
        /// <summary>The window's thread, which the transfer's progress (raised on the worker's thread) is shown on.</summary>
        private System.Threading.SynchronizationContext m_window;

        private readonly ComboBox cboMode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly TextBox txtHost = new TextBox { Width = 260 };
        private readonly TextBox txtUser = new TextBox { Width = 260 };
        private readonly TextBox txtPassword = new TextBox { Width = 260, UseSystemPasswordChar = true };
        private readonly TextBox txtRemoteDir = new TextBox { Width = 260 };
        private readonly TextBox txtSource = new TextBox { Width = 260 };
        private readonly TextBox txtDestination = new TextBox { Width = 260 };
        private readonly TextBox txtLogDir = new TextBox { Width = 260 };
        private readonly ListView lvItems = new ListView { View = View.Details, CheckBoxes = true, FullRowSelect = true, Dock = DockStyle.Fill };
        private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Bottom, Height = 12 };
        private readonly Label lblStatus = new Label { Dock = DockStyle.Bottom, Height = 20, AutoEllipsis = true };
        private readonly Button btnStart = new Button { Width = 96 };
        private readonly Button btnClose = new Button { Width = 96 };
        private readonly Button btnFtp = new Button { Width = 96 };

        public TransferUI() : this(false) { }

        /// <summary>standalone: the window is the program's main window rather than a dialog of VX.</summary>
        public TransferUI(bool standalone)
        {
            m_standalone = standalone;
            m_settings = new ValvaRiaTransferSettings(Path.Combine(Application.StartupPath, "ValvaRiaTransfer.xml"));
            BuildLayout();
            LoadSettings();
            // m_transfer is assigned in StartTransfer before RunWorkerAsync, so it is set when
            // this runs. The value StartTransfer returns becomes e.Result, which the completion
            // handler tests as a bool.
            m_worker.DoWork += (s, e) => e.Result = m_transfer.StartTransfer(m_worker, e);
            m_worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }

        /// <summary>The settings the next transfer runs with.</summary>
        public ValvaRiaTransferSettings TransferSettings => m_settings;

        private void BuildLayout()
        {
            Text = Translation.Txt(CLASS_NAME, "txtTitle", "ValvaRia data transfer");
            Icon = VxIconProvider.GetIcon();
            // Only the standalone window gets a taskbar button and centers on the screen. As a
            // dialog it centers on its parent.
            ShowInTaskbar = m_standalone;
            StartPosition = m_standalone ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            ClientSize = new Size(820, 560);

            // The item order matters: ApplySettings stores SelectedIndex + 1 as the
            // TransferModeEnum value, and LoadSettings maps it back.
            cboMode.Items.AddRange(new object[]
            {
                Translation.Txt(CLASS_NAME, "modeUploadFtp", "Upload (FTP)"),
                Translation.Txt(CLASS_NAME, "modeDownloadFtp", "Download (FTP)"),
                Translation.Txt(CLASS_NAME, "modeUploadNetwork", "Copy to network folder"),
                Translation.Txt(CLASS_NAME, "modeDownloadNetwork", "Copy from network folder"),
            });
            var fields = new TableLayoutPanel { Dock = DockStyle.Left, Width = 400, ColumnCount = 2, Padding = new Padding(6) };
            AddField(fields, Translation.Txt(CLASS_NAME, "lblMode", "Transfer mode:"), cboMode);
            AddField(fields, Translation.Txt(CLASS_NAME, "lblHost", "FTP host:"), txtHost);
            AddField(fields, Translation.Txt(CLASS_NAME, "lblUser", "FTP user:"), txtUser);
            AddField(fields, Translation.Txt(CLASS_NAME, "lblPassword", "FTP password:"), txtPassword);
            AddField(fields, Translation.Txt(CLASS_NAME, "lblRemoteDir", "FTP remote folder:"), txtRemoteDir);
            AddField(fields, Translation.Txt(CLASS_NAME, "lblSource", "Source folder:"), txtSource);
            AddField(fields, Translation.Txt(CLASS_NAME, "lblDestination", "Destination folder:"), txtDestination);
            AddField(fields, Translation.Txt(CLASS_NAME, "lblLogDir", "Log folder:"), txtLogDir);

            lvItems.Columns.Add(Translation.Txt(CLASS_NAME, "colName", "Name"), 240);
            lvItems.Columns.Add(Translation.Txt(CLASS_NAME, "colType", "Type"), 60);
            lvItems.Columns.Add(Translation.Txt(CLASS_NAME, "colSize", "Size (Bytes)"), 90);

            btnStart.Text = Translation.Txt(CLASS_NAME, "btnStart", "Start");
            btnClose.Text = Translation.Txt(CLASS_NAME, "btnClose", "Close");
            btnFtp.Text = Translation.Txt(CLASS_NAME, "btnFtp", "FTP folder...");
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow, Close is rightmost, Start is next to it and the FTP button
            // is leftmost.
            buttons.Controls.AddRange(new Control[] { btnClose, btnStart, btnFtp });

            // The Fill-docked list is added first, so the other docked controls take their edges
            // first and the list gets the space that remains.
            Controls.Add(lvItems);
            Controls.Add(fields);
            Controls.Add(lblStatus);
            Controls.Add(progressBar);
            Controls.Add(buttons);

            // This handler exists before LoadSettings sets SelectedIndex, so the list is filled
            // once during construction. In FTP download mode that already opens an FTP session.
            cboMode.SelectedIndexChanged += (s, e) => FillItems();
            txtSource.Leave += (s, e) => FillItems();
            btnStart.Click += (s, e) => StartTransfer();
            // While a run is busy this button acts as Cancel. CancelAsync only requests
            // cancellation, so the window stays open.
            btnClose.Click += (s, e) => { if (m_worker.IsBusy) m_worker.CancelAsync(); else Close(); };
            // The fields are applied first so the FTP dialog works with the values currently
            // typed.
            btnFtp.Click += (s, e) => { ApplySettings(); using (var ftp = new FTPForm(m_settings)) ftp.ShowDialog(this); };
        }

        private static void AddField(TableLayoutPanel panel, string caption, Control control)
        {
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top, Margin = new Padding(3, 6, 3, 0) });
            panel.Controls.Add(control);
        }

        private void LoadSettings()
        {
            txtHost.Text = m_settings.FtpHostname;
            txtUser.Text = m_settings.FtpUsername;
            txtPassword.Text = m_settings.FtpPassword;
            txtRemoteDir.Text = m_settings.FtpRemoteDir;
            bool network = m_settings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.UploadNetwork || m_settings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.DownloadNetwork;
            // Network modes show the network folders and the other modes show the FTP upload
            // source and download destination. ApplySettings writes each field back into both
            // settings of its pair.
            txtSource.Text = network ? m_settings.NetworkSourceDir : m_settings.FtpUploadSourceDir;
            txtDestination.Text = network ? m_settings.NetworkDestDir : m_settings.FtpDownloadDestDir;
            txtLogDir.Text = m_settings.LogDir;
            // The modes are 1..4 in the order of the list.
            cboMode.SelectedIndex = Math.Max(0, (int)m_settings.TransferMode - 1);
        }

        /// <summary>Writes the fields into the settings the transfer runs with.</summary>
        private void ApplySettings()
        {
            // For example, index 1 ("Download (FTP)") is stored as mode 2.
            m_settings.TransferMode = (ValvaRiaTransferSettings.TransferModeEnum)(cboMode.SelectedIndex + 1);
            m_settings.FtpHostname = txtHost.Text;
            m_settings.FtpUsername = txtUser.Text;
            m_settings.FtpPassword = txtPassword.Text;
            m_settings.FtpRemoteDir = txtRemoteDir.Text;
            // One field feeds both the FTP and the network source, so switching modes keeps the
            // same folder.
            m_settings.FtpUploadSourceDir = m_settings.NetworkSourceDir = txtSource.Text;
            m_settings.FtpDownloadDestDir = m_settings.NetworkDestDir = txtDestination.Text;
            // An empty log folder falls back to the system temp folder, which the completion
            // messages then name.
            m_settings.LogDir = string.IsNullOrEmpty(txtLogDir.Text) ? Path.GetTempPath() : txtLogDir.Text;
        }

        /// <summary>
        /// Lists what can be transferred: the FTP folder's entries for a download, else the source
        /// folder's subfolders and files (for a network download the destination folder is read).
        /// </summary>
        private void FillItems()
        {
            ApplySettings();
            lvItems.Items.Clear();
            if (m_settings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.DownloadFtp)
            {
                if (string.IsNullOrEmpty(m_settings.FtpHostname))
                    return;
                // The listing reads the remote folder of an open session.
                if (m_settings.CheckFTPConnection(m_settings.FtpUsername, m_settings.FtpPassword, m_settings.FtpHostname) != 0
                    || (m_settings.FtpRemoteDir != "" && !m_settings.FTPChangeRemoteDir(m_settings.FtpRemoteDir)))
                {
                    lblStatus.Text = Translation.Txt(CLASS_NAME, "txtNoFtp", "The FTP folder cannot be read.");
                    return;
                }
                List<string> listing = m_settings.GetFTPDirectoryListing();
                // The session is closed right after the listing is read, so no FTP connection
                // stays open while the user picks entries.
                m_settings.DisconnectFTP();
                foreach (string entry in listing)
                {
                    // An entry is "type;name;size;date".
                    string[] parts = entry.Split(';');
                    // Entries with fewer than two fields are skipped, and a missing size shows as
                    // empty. For example "t;a.txt;120;d" lists name a.txt, type t, size 120. Every
                    // FTP entry carries the remote folder as its path.
                    if (parts.Length > 1)
                        AddItem(parts[1], parts[0], parts.Length > 2 ? parts[2] : "", m_settings.FtpRemoteDir);
                }
                return;
            }
            // A network download lists the destination folder, which ApplySettings has just set
            // from the destination field. Every other non-FTP mode lists the source field. A blank
            // or missing folder leaves the list empty.
            string folder = m_settings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.DownloadNetwork ? m_settings.NetworkDestDir : txtSource.Text;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return;
            var dir = new DirectoryInfo(folder);
            // Only the top level is read, and folders are listed before files. A folder is tagged
            // with its own path and a file with the folder that holds it.
            foreach (var sub in dir.GetDirectories())
                AddItem(sub.Name, "DIR", "", sub.FullName);
            foreach (var file in dir.GetFiles())
                AddItem(file.Name, "FILE", file.Length.ToString(), file.DirectoryName);
        }

        private void AddItem(string name, string type, string size, string path)
        {
            // Every entry starts checked, so by default all listed entries are transferred.
            var item = new ListViewItem(new[] { name, type, size }) { Checked = true, Tag = path };
            lvItems.Items.Add(item);
        }

        /// <summary>The checked entries as the transfer's items (a folder by its own path, a file by the folder holding it).</summary>
        public List<TransferItem> CheckedItems()
        {
            // Type is taken from the second column, and the path comes from the item's Tag set in
            // AddItem.
            return lvItems.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => new TransferItem
            {
                Selected = true,
                Name = i.Text,
                Type = i.SubItems[1].Text,
                Path = (string)i.Tag,
                PlanAttached = ""
            }).ToList();
        }

        private void StartTransfer()
        {
            ApplySettings();
            var items = CheckedItems();
            // With nothing checked, or while a run is still busy, the click does nothing and shows
            // no message.
            if (items.Count == 0 || m_worker.IsBusy)
                return;
            // Each run gets a new ValvaRiaTransfer, so the progress handler is subscribed once per
            // object and never twice on the same one.
            m_transfer = new ValvaRiaTransfer(m_settings, items);
            m_transfer.ProgressBarEvent += Transfer_ProgressBarEvent;
            m_progress = 0;
            // StartTransfer runs from a button click, so this captures the window's UI context,
            // which the progress handler posts through.
            m_window = System.Threading.SynchronizationContext.Current;
            progressBar.Value = 0;
            btnStart.Enabled = false;
            btnClose.Text = Translation.Txt(CLASS_NAME, "btnCancel", "Cancel");
            lblStatus.Text = Translation.Txt(CLASS_NAME, "txtRunning", "Transfer running...");
            m_worker.RunWorkerAsync();
        }

        /// <summary>current is added to the progress; total is the whole transfer's amount.</summary>
        private void Transfer_ProgressBarEvent(int current, int total, string message)
        {
            // Post queues the update without blocking the worker, so the counter and the controls
            // are changed only on the window's thread.
            m_window.Post(state =>
            {
                m_progress += current;
                if (total > 0)
                    progressBar.Value = Math.Min(progressBar.Maximum, (int)(100L * m_progress / total));
                lblStatus.Text = message;
            }, null);
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnStart.Enabled = true;
            btnClose.Text = Translation.Txt(CLASS_NAME, "btnClose", "Close");
            // Error is tested first and Cancelled second, because reading e.Result after an error
            // or a cancellation throws. A result that is false or not a bool ends in the "not
            // finished" message.
            if (e.Error != null)
                lblStatus.Text = Translation.Txt(CLASS_NAME, "txtFailed", "Transfer failed:") + " " + e.Error.Message;
            else if (e.Cancelled)
                lblStatus.Text = Translation.Txt(CLASS_NAME, "txtCancelled", "Transfer cancelled.");
            else if (e.Result is bool done && done)
            {
                // Only a successful run fills the bar, since the posted increments need not add up
                // to the total.
                progressBar.Value = progressBar.Maximum;
                lblStatus.Text = Translation.Txt(CLASS_NAME, "txtDone", "Transfer finished; log in") + " " + m_settings.LogDir;
            }
            else
                lblStatus.Text = Translation.Txt(CLASS_NAME, "txtNotDone", "Transfer not finished; see the log in") + " " + m_settings.LogDir;
        }
    }
}
