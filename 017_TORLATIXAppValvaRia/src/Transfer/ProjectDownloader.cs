/*
 * Lets the user pick a work group, asks a remote transfer host for that group's project list and a
 * shared Global folder, shows how many new or newer files each project has, and downloads them
 * into the local project and common data folders. CheckHost connects, fetches the group list into
 * the temp folder as a .transfer copy plus one .dir listing per project, sums byte counts into
 * m_totalToDownload and fills m_globals. buttonDownload_Click then reads those same temp files and
 * m_globals, so it relies on an earlier CheckHost. LoadSettings reads the connection from
 * ProgramConfig, and transfer_FileTransfered adds up transferred bytes for the progress bar.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ServiceHost;
using TORLATIX.Data;

namespace TORLATIX.App.ValvaRia.Transfer
{
    /// <summary>
    /// Starts a UI for downloading projects and partner stuff from a ftp repository
    /// </summary>
    public partial class ProjectDownloader : Form
    {
        #region Constants

        /// <summary>
        /// Section key passed to every Translation.Txt and Translation.Msg call, so each translated
        /// text is looked up under this form's name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.Transfer.ProjectDownloader";

        /// <summary>
        /// Suffix added to a downloaded group list while it is in use; buttonDownload_Click strips
        /// it again once a download run completes.
        /// </summary>
        private const string TRANSFER_TEMP = ".transfer";
        /// <summary>
        /// Extension of the remote work group list, e.g. work group Alpha gives Alpha.txt.
        /// </summary>
        private const string TRANSFER_DONE = ".txt";
        /// <summary>
        /// Folder under DataRoot that holds both the Temp folder and the Global download folder.
        /// </summary>
        private const string TRANSFER_COMMON = "Common";
        /// <summary>
        /// Name of the remote shared folder and of the local folder it is copied into; .dir entries
        /// starting with this name and a backslash are skipped as project files.
        /// </summary>
        private const string TRANSFER_GLOBAL = "Global";
        /// <summary>
        /// File in the local Global folder whose lines map downloaded folders to extra target
        /// folders after a download.
        /// </summary>
        private const string TRANSFER_DIR = "Global.dir";

        #endregion

        #region Properties

        /// <summary>
        /// Starts as FileTransfer; LoadSettings overwrites it only for stored values 0 to 3.
        /// </summary>
        private ServiceHostTransferType m_hostType = ServiceHostTransferType.FileTransfer;
        private string m_hostName = null;
        private string m_userName = null;
        private string m_password = null;
        /// <summary>
        /// Remote folder that holds the group lists, the .dir files, the project files and the
        /// Global folder.
        /// </summary>
        private string m_remoteDir = null;
        /// <summary>
        /// Passed to every ServiceHostTransfer this form creates, together with m_hostType.
        /// </summary>
        private int m_securityLayer = 0;

        // don't handle events on load
        private bool m_bOnLoad = true;

        /// <summary>
        /// First work group found in the meta database, used as the combo text when no default work
        /// group is stored.
        /// </summary>
        private string m_workGroup = null;
        /// <summary>
        /// DataRoot\Common\Temp, where group lists and .dir listings are kept between CheckHost and
        /// the download.
        /// </summary>
        private string m_tempDir = null;
        /// <summary>
        /// DataRoot\Common\Global, the local copy of the remote Global folder.
        /// </summary>
        private string m_downloadDir = null;

        /// <summary>
        /// Remote Global tree read by CheckHost and walked by buttonDownload_Click; it stays null
        /// until a CheckHost finds the remote Global folder.
        /// </summary>
        private List<ServiceHostTransfer._Directory> m_globals = null;

        /// <summary>
        /// Stays null until ProjectDownloader_Load runs, so LoadSettings and the settings dialog
        /// need the form to be loaded first.
        /// </summary>
        private ProgramConfig m_configuration = null;

        /// <summary>
        /// Bytes of new or newer files found by the last CheckHost, used as the divisor for the
        /// progress percentage and by the auto download check.
        /// </summary>
        private long m_totalToDownload = 0;
        /// <summary>
        /// Bytes received in the current download run, raised by transfer_FileTransfered for each
        /// file the host reports.
        /// </summary>
        private long m_totalTransfered = 0;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ProjectDownloader()
        {
            // The designer controls must exist before any of their texts below are replaced.
            InitializeComponent();

            // Each text is looked up by key under CLASS_NAME, and the third argument is used when
            // no translation is found.
            menuItemSettings.Text = Core.Translation.Txt(CLASS_NAME, "mnuSettings", "Settings...");
            menuItemClearTransfer.Text = Core.Translation.Txt(CLASS_NAME, "mnuClearTransfer", "Clear transfer files...");
            menuItemClearGlobal.Text = Core.Translation.Txt(CLASS_NAME, "mnuClearGlobal", "Clear global directory...");

            labelWorkGroup.Text = Core.Translation.Txt(CLASS_NAME, "lblWorkGroup", "Work group:");
            labelProjects.Text = Core.Translation.Txt(CLASS_NAME, "lblAvailable", "Available projects for download:");

            buttonMore.Text = Core.Translation.Txt(CLASS_NAME, "btnMoreInfo", "More info");
            buttonDownload.Text = Core.Translation.Txt(CLASS_NAME, "btnDownload", "Download");

            // The list is only for display, so no row can be selected.
            listProjects.SelectionMode = SelectionMode.None;
            // Three widths for the three-string rows CheckHost builds: name, file count and size.
            listProjects.ColumnWidths = new int[] { 300, 150, 150 };
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Setup UI
        /// </summary>
        private void ProjectDownloader_Load(object sender, EventArgs e)
        {

            // set temporary transfer folder
            m_tempDir = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, TRANSFER_COMMON, "Temp");
            // Creates the temp folder up front so downloads into it do not fail on a missing
            // folder.
            CoreLib.CreateDirectory(m_tempDir);

            // set destination folder (where shell downloader exists)
            m_downloadDir = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, TRANSFER_COMMON, TRANSFER_GLOBAL);
            CoreLib.CreateDirectory(m_downloadDir);

            // add all available work group names
            MetaDatabase meta = ValvaRiaCommon.Application.GlobalMeta();
            if (meta != null)
            {
                // Each key is made into a valid folder and file name before use, since the name
                // later becomes the group list file name.
                WORKGROUP[] list = meta.WORKGROUPS();
                foreach (WORKGROUP wg in list)
                {
                    comboWorkGroup.Items.Add(V9FileStructure.GetValidFolderAndFilename(wg.WG_Key));
                    // Only the first work group is kept as the fallback; if meta is null the combo
                    // stays empty and m_workGroup stays null.
                    if (string.IsNullOrEmpty(m_workGroup))
                        m_workGroup = V9FileStructure.GetValidFolderAndFilename(wg.WG_Key);
                }
            }

            // read configuration file
            Core.BaseConfig.ConfigResourcePath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "ValvaRiaTransfer");
            // The resource path points under DataRoot at ValvaRiaTransfer, and the folder exists
            // before ProgramConfig loads Program.config.
            CoreLib.CreateDirectory(Core.BaseConfig.ConfigResourcePath);
            m_configuration = new ProgramConfig(TORLATIXCommon.Application.ProgramID, "Program.config");
            // LoadSettings sets comboWorkGroup.Text, which can raise SelectedIndexChanged;
            // m_bOnLoad is still true here, so that handler neither saves the config nor calls
            // CheckHost.
            LoadSettings();

            // handle events again
            m_bOnLoad = false;
        }

        /// <summary>
        /// Check host
        /// </summary>
        private void ProjectDownloader_Shown(object sender, EventArgs e)
        {
            // Lets the form paint before CheckHost blocks the UI thread with network calls.
            Application.DoEvents();

            // no host defined?
            if (string.IsNullOrEmpty(m_hostName))
            {
                labelTransferFile.Text = Core.Translation.Msg(CLASS_NAME, "msgNoSettings", "Downloader settings not configured!");
                labelTransferFile.ForeColor = Color.Red;
                // With no host name there is nothing to check, so the settings dialog opens at
                // once; a confirmed dialog then calls CheckHost itself.
                menuItemSettings_Click(menuItemSettings, new EventArgs());   // no settings configured
            }
            else
            {
                CheckHost();

                // auto download option?
                if (Core.Core.CommandLine.AutoDownload)
                {
                    // In auto download mode the window closes when CheckHost found zero bytes to
                    // fetch; otherwise it is restored so the user can start the download.
                    if (m_totalToDownload == 0)
                    {
                        this.Close();
                    }
                    else
                    {
                        this.WindowState = FormWindowState.Normal;
                    }
                }
            }
        }

        #endregion

        #region Settings

        /// <summary>
        /// Load settings
        /// </summary>
        private void LoadSettings()
        {
            // host connection
            object[] v = m_configuration.Get("[ProjectDownloader]", "HostConfiguration", null);
            // Stored values map as follows: 0 and 3 give FTP, 1 gives SFTP and 2 gives
            // FileTransfer; any other value or a missing entry falls back to 0 through ToInt, so
            // FTP is chosen.
            switch (CoreLib.ToInt(BaseConfig.Scalar<int?>(v, 0), 0))
            {
                case 0:
                    m_hostType = ServiceHostTransferType.FTPTransfer; break;
                case 1:
                    m_hostType = ServiceHostTransferType.SFTPTransfer; break;
                case 2:
                    m_hostType = ServiceHostTransferType.FileTransfer; break;
                case 3:
                    m_hostType = ServiceHostTransferType.FTPTransfer; break;
            }
            // HostConfiguration is one entry holding, in this order, type, host, user, encrypted
            // password, remote folder and security layer.
            m_hostName = BaseConfig.Scalar<string>(v, 1);
            m_userName = BaseConfig.Scalar<string>(v, 2);
            string password = BaseConfig.Scalar<string>(v, 3);
            // The stored password is decrypted here, so m_password holds plain text for host.Open.
            m_password = Core.Core.CryptoLib.DecryptString(password);
            m_remoteDir = BaseConfig.Scalar<string>(v, 4);
            m_securityLayer = CoreLib.ToInt(BaseConfig.Scalar<int?>(v, 5), 0);

            // default work group
            string workGroup = null;
            // A stored default work group wins over m_workGroup from the meta database.
            v = m_configuration.Get("[ProjectDownloader]", "DefaultWorkGroup", null);
            workGroup = BaseConfig.Scalar<string>(v, 0);
            // Setting Text on a DropDownList combo only takes effect when the name is one of its
            // items.
            if (!string.IsNullOrEmpty(workGroup))
                comboWorkGroup.Text = workGroup;
            else if (!string.IsNullOrEmpty(m_workGroup))
                comboWorkGroup.Text = m_workGroup;

            // title
            Text = Core.Translation.Txt(CLASS_NAME, "txtTitle", "Work group downloader, Version ") + Assembly.GetExecutingAssembly().GetName().Version?.ToString() +
                ", " + Core.Translation.Txt(CLASS_NAME, "txtHost", " Host: ") + "[" + m_hostName + "]";
        }

        /// <summary>
        /// Check host
        /// </summary>
        private void CheckHost(bool verbose = false)
        {
            // Resets the list height because buttonDownload_Click shrinks it by 50 pixels to show
            // the progress label and bar.
            listProjects.Height = 264;
            labelProgress.Visible = false;
            progressBar.Visible = false;
            buttonMore.Enabled = false;
            // Both buttons stay disabled unless the check below finds a group list or a Global
            // folder.
            buttonDownload.Enabled = false;
            listProjects.DataSource = new List<AdvancedItem>();

            // read ftp settings
            ServiceHostHelper.DataRoot = TORLATIXCommon.Application.Environment.DataRoot;

            string remoteDir = m_remoteDir;
            string localDir = TORLATIXCommon.Application.Environment.ProjectRoot;
            // Reset here because CalcDownloadSize and the Global step add to it; without the reset
            // a repeated check would count the same bytes again.
            m_totalToDownload = 0;

            // connect to ftp host
            Cursor.Current = Cursors.WaitCursor;
            labelTransferFile.Text = Core.Translation.Msg(CLASS_NAME, "msgCheckingHost", "Checking ftp host. Please wait...");
            labelTransferFile.ForeColor = Color.Blue;
            labelTransferFile.Refresh();

            ServiceHostTransfer host = new ServiceHostTransfer(m_hostType, m_securityLayer);
            // Each failing stage (open, remote folder, group list) writes its own red message to
            // labelTransferFile.
            if (host.Open(m_hostName, m_userName, m_password, 3000))
            {
                // remote directory exists?
                if (host.ExistsDirectory(remoteDir))
                {
                    // clear refresch flag
                    bool refreshList = false;

                    // read available files/folders
                    List<AdvancedItem> projects = new List<AdvancedItem>();
                    // Shows a one-column placeholder row while the remote listing runs; the
                    // three-column project list replaces it only when refreshList ends up true.
                    listProjects.Columns = 1;
                    listProjects.DataSource = new List<AdvancedItem>()
                        { new AdvancedItem(new string[] { Core.Translation.Msg(CLASS_NAME, "msgReadingDirectory", "Reading directory...") },"") };
                    listProjects.Refresh();

                    // 1. read main transfer list
                    {
                        // The group list name comes from the combo text, e.g. Alpha gives
                        // Alpha.txt in the remote folder.
                        string remoteFile = comboWorkGroup.Text + TRANSFER_DONE;
                        List<ServiceHostTransfer._Directory> list = host.GetDirectory(remoteDir, remoteFile, false);
                        // An empty result means the group has no list on the host, and step 1 is
                        // skipped.
                        if (list.Count > 0)
                        {
                            bool ok = true;
                            string localFile = Path.Combine(m_tempDir, remoteFile);
                            if (File.Exists(localFile))
                            {
                                DateTime t = File.GetLastWriteTime(localFile);
                                // A local Alpha.txt whose write time is not older than the remote
                                // one only changes the message to blue; the list is still fetched
                                // and the projects counted below.
                                if (list[0].FileTime <= t)
                                {
                                    labelTransferFile.Text = comboWorkGroup.Text + 
                                        Core.Translation.Msg(CLASS_NAME, "msgTransferFrom1", " transfer file from ") + list[0].FileTime.ToString() +
                                        Core.Translation.Msg(CLASS_NAME, "msgFileSameDate", " available but has the same date/time as the local file. No download required!");
                                    labelTransferFile.ForeColor = Color.Blue;
                                    refreshList = true;
                                    ok = false;
                                }
                            }

                            if (ok)
                            {
                                labelTransferFile.Text = comboWorkGroup.Text + 
                                    Core.Translation.Msg(CLASS_NAME, "msgTransferFrom2", " transfer file from ") + list[0].FileTime.ToString() + 
                                    Core.Translation.Msg(CLASS_NAME, "msgFileAvailable", " available for download");
                                labelTransferFile.ForeColor = Color.Green;
                            }

                            // localFile still points at the temp copy without suffix; the
                            // .transfer suffix marks the copy buttonDownload_Click reads.
                            remoteFile = ServiceHostTransfer.Combine(m_hostType, "", remoteDir, remoteFile);
                            localFile += TRANSFER_TEMP;

                            // Removes any older .transfer copy first, so that after a failed
                            // download no earlier list is left for buttonDownload_Click to parse.
                            CoreLib.DeleteFile(localFile);
                            if (host.DownloadFile(remoteFile, localFile))
                            {
                                // read downloaded file lines
                                string[] recs = File.ReadAllLines(localFile, Encoding.UTF8);
                                // Each non-empty line of the group list is a project name; for
                                // each one the matching .dir listing is fetched.
                                if (recs != null && recs.Length > 0)
                                {
                                    foreach (string rec in recs)
                                    {
                                        if (!string.IsNullOrEmpty(rec))
                                        {
                                            bool fileDone = false;
                                            remoteFile = ServiceHostTransfer.Combine(m_hostType, "", remoteDir, rec + ".dir");
                                            localFile = Path.Combine(m_tempDir, rec + ".dir");

                                            // Both checks keep a line such as ..\x from placing
                                            // the .dir file outside the temp folder or the project
                                            // outside the project root; if either fails nothing is
                                            // downloaded for that line.
                                            if (IsInsideDirectory(m_tempDir, localFile) &&
                                                IsInsideDirectory(localDir, Path.Combine(localDir, rec)) &&
                                                host.DownloadFile(remoteFile, localFile) &&
                                                File.Exists(localFile))
                                            {
                                                // CalcDownloadSize adds the project's row and its
                                                // byte count; it returns false for a listing with no
                                                // file lines.
                                                fileDone = CalcDownloadSize(localFile, rec, localDir, projects);
                                            }

                                            // cannot find remote project folder
                                            if (!fileDone)
                                            {
                                                // A project without a usable listing still gets a
                                                // row, with n/a for count and size.
                                                projects.Add(new AdvancedItem(new string[] { rec, "n/a", "n/a" }, rec));
                                            }
                                        }
                                    }
                                }

                                // Set once the group list is downloaded, even when it held no
                                // project names, so the list and buttons become active.
                                refreshList = true;
                            }
                            else
                            {
                                labelTransferFile.Text = Core.Translation.Msg(CLASS_NAME, "msgFileNotDownloaded", "Could not download work group transfer file!");
                                labelTransferFile.ForeColor = Color.Red;
                            }
                        }
                    }

                    // 2. check for global folder
                    {
                        // The shared Global folder is checked whether or not step 1 found a group
                        // list.
                        string remoteGlobal = ServiceHostTransfer.Combine(m_hostType, "", remoteDir, TRANSFER_GLOBAL);
                        if (host.ExistsDirectory(remoteGlobal))
                        {
                            // Keeps the remote tree so buttonDownload_Click can fetch exactly
                            // these files without listing them again.
                            m_globals = host.GetDirectoryTree(remoteGlobal, m_downloadDir);
                            // Size shown in whole megabytes of 1,000,000 bytes, cut down:
                            // 2,500,000 bytes show as 2 MB.
                            projects.Add(new AdvancedItem(new string[] { "<Global download directory...>", "Files: " + m_globals.Count.ToString(), "Size: " + ((int)(host.TotalSize / 1000000)).ToString() + " MB" }, TRANSFER_GLOBAL));
                            // Every file in the Global tree is counted, unlike project files,
                            // which count only when missing or newer.
                            m_totalToDownload += host.TotalSize;
                            refreshList = true;
                        }
                    }

                    // refresh pojects list?
                    if (refreshList)
                    {
                        // Columns goes back to three to fit the name, count and size columns of
                        // each row.
                        listProjects.Columns = 3;
                        listProjects.DataSource = projects;
                        buttonMore.Enabled = true;
                        buttonDownload.Enabled = true;
                    }
                    else
                    {
                        // Reached when there was neither a group list nor a Global folder on the
                        // host.
                        labelTransferFile.Text = Core.Translation.Msg(CLASS_NAME, "msgNoWorkGroupFile", "No work group transfer file or common folder available!");
                        labelTransferFile.ForeColor = Color.Red;
                    }
                }
                else
                {
                    // remote directory does not exist
                    labelTransferFile.Text = Core.Translation.Msg(CLASS_NAME, "msgRemoteDirectory", "Remote directory: ") + m_remoteDir + Core.Translation.Msg(CLASS_NAME, "msgNotAvailable1", " not available! ") + 
                        host.LastResponse + " / " + host.LastWin32Error + " / " + host.LastWin32Detail;
                    labelTransferFile.ForeColor = Color.Red;
                }

                // Connection is closed only on the path where Open succeeded.
                host.Close();
                host = null;
            }
            else
            {
                // host does not exist
                labelTransferFile.Text = Core.Translation.Msg(CLASS_NAME, "msgHost1", "Host: ") + m_hostName + Core.Translation.Msg(CLASS_NAME, "msgNotAvailable2", " not available! ") + 
                    host.LastResponse + " / " + host.LastWin32Error + " / " + host.LastWin32Detail;
                labelTransferFile.ForeColor = Color.Red;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Calc bytes to download
        /// </summary>
        private bool CalcDownloadSize(string localDirFile, string projectName, string projectDir,
            List<AdvancedItem> projectsList)
        {
            // size counts files to fetch and total counts their bytes.
            long size = 0;
            long total = 0;

            string[] recs = File.ReadAllLines(localDirFile, Encoding.UTF8);
            // The first line of a listing is never read as a file, so a listing needs at least two
            // lines to count.
            if (recs != null && recs.Length > 1)
            {
                // parse list of differential files, skip Global files
                for (int i = 1; i < recs.Length; i++)
                {
                    // Lines for Global files are left to the separate Global step.
                    if (!string.IsNullOrEmpty(recs[i]) &&
                        !recs[i].StartsWith(TRANSFER_GLOBAL + "\\"))
                    {
                        // <file>|<filetime>|<filesize>
                        string[] words = recs[i].Split('|');

                        // Each counted line must hold at least three fields, and DateTime.Now is
                        // passed as the fallback when the time does not parse.
                        DateTime remoteTime = CoreLib.ToDateTime(words[1], DateTime.Now).Value;
                        long remoteSize = CoreLib.ToLong(words[2], 0);

                        // The path is taken relative to the project root, and entries that resolve
                        // outside it are skipped.
                        string localFile = Path.Combine(projectDir, words[0]);
                        if (!IsInsideDirectory(projectDir, localFile))
                            continue;

                        if (File.Exists(localFile))
                        {
                            DateTime localTime = File.GetLastWriteTime(localFile);
                            // A local file that is as new as or newer than the remote time is not
                            // counted; a missing local file always is.
                            if (remoteTime <= localTime)
                                continue;
                        }

                        size++;
                        total += remoteSize;
                    }
                }

                // Example: 3 newer files of 1,200,000 bytes each give Files: 3 and Size: 3 MB, and
                // 3,600,000 is added to m_totalToDownload.
                projectsList.Add(new AdvancedItem(new string[] { projectName, "Files: " + size.ToString(), "Size: " + ((int)(total / 1000000)).ToString() + " MB" }, projectName));
                m_totalToDownload += total;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Check host configuration
        /// </summary>
        private void buttonMore_Click(object sender, EventArgs e)
        {
            // Runs the same check again, so the project list reflects the current remote state.
            CheckHost(true);
        }

        /// <summary>
        /// Change settings
        /// </summary>
        private void menuItemSettings_Click(object sender, EventArgs e)
        {
            // Mono reads a listed process's name only when asked (Windows lists it with the name): one that has ended since throws.
            bool isVX = Process.GetProcesses().Any(r => { try { return r.ProcessName.StartsWith("ValvaRiaVX", StringComparison.OrdinalIgnoreCase); } catch (InvalidOperationException) { return false; } });
            // The warning is advisory only; the settings dialog opens whether or not the process
            // is found.
            if (isVX)
            {
                MessageBox.Show(Core.Translation.Msg(CLASS_NAME, "msgValvaRiaRunning", 
                    "You should not configure the downloader while ValvaRia VX is running. Please close VX first and then do the configuration!"), 
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


            ProjectDownloaderSettings settings = new ProjectDownloaderSettings();
            // The dialog gets the same ProgramConfig instance, so saved changes are picked up by
            // LoadSettings below.
            settings.Configuration = m_configuration;
            if (settings.ShowDialog(this) == DialogResult.OK)
            {
                // Settings are reloaded and the host checked again only when the dialog ends with
                // OK.
                LoadSettings();
                CheckHost();
            }
        }

        /// <summary>
        /// Clear transfer directory
        /// </summary>
        private void menuItemClearTransfer_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Core.Translation.Msg(CLASS_NAME, "msgClearTransfer", "Do you really want to clear the transfer folder!"),
                this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Deleting the group lists and .dir files makes the next check treat every project
                // as new; CheckHost runs at once to rebuild them.
                CoreLib.DeleteDirectoryFiles(m_tempDir, "*.*");
                CheckHost();
            }
        }

        /// <summary>
        /// Clear global directory
        /// </summary>
        private void menuItemClearGlobal_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Core.Translation.Msg(CLASS_NAME, "msgClearGlobal", "Do you really want to clear the global download folder!"),
                this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Clears the local Global copy so that CheckHost and the next download start from
                // an empty folder.
                CoreLib.DeleteDirectoryFiles(m_downloadDir, "*.*");
                CheckHost();
            }
        }

        /// <summary>
        /// Changed work group
        /// </summary>
        private void comboWorkGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guards against the SelectedIndexChanged raised while LoadSettings sets the combo
            // text during form load.
            if (!m_bOnLoad)
            {
                try
                {
                    // Remembers the chosen group as the default for the next start; any config
                    // error is ignored so the host check still runs.
                    m_configuration.Set("[ProjectDownloader]", "DefaultWorkGroup", ConfigControl.Text, comboWorkGroup.Text);
                    m_configuration.Save();
                }
                catch
                {
                }

                CheckHost();
            }
        }

        /// <summary>
        /// Validate combo box
        /// </summary>
        private void comboWorkGroup_Validated(object sender, EventArgs e)
        {
        }

        #endregion

        #region Downloader

        /// <summary>
        /// Go for the download
        /// </summary>
        private void buttonDownload_Click(object sender, EventArgs e)
        {
            // Both buttons are disabled for the run; at the end only buttonMore is enabled again,
            // so the user has to check again before downloading again.
            buttonMore.Enabled = false;
            buttonDownload.Enabled = false;

            // read ftp settings
            ServiceHostHelper.DataRoot = TORLATIXCommon.Application.Environment.DataRoot;

            string remoteDir = m_remoteDir;
            string localDir = TORLATIXCommon.Application.Environment.ProjectRoot;

            // The list CheckHost left in the temp folder, e.g. Alpha.txt.transfer; it is not
            // fetched again here.
            string tempFile = comboWorkGroup.Text + ".txt" + TRANSFER_TEMP;
            string localFile = Path.Combine(m_tempDir, tempFile);
            // Kept so the list can be renamed to Alpha.txt after the run, which becomes the local
            // time CheckHost compares next time.
            string localMain = localFile;

            List<AdvancedItem> projects = new List<AdvancedItem>();
            listProjects.Columns = 3;
            // Cleared before any file so the progress percentage starts at zero.
            m_totalTransfered = 0;

            // connect to ftp host
            ServiceHostTransfer host = new ServiceHostTransfer(m_hostType, m_securityLayer);
            // Must be hooked before Open so every file the host reports adds to m_totalTransfered.
            host.FileTransferedHandler += new ServiceHost_FileTransfered(transfer_FileTransfered);
            if (host.Open(m_hostName, m_userName, m_password, 3000))
            {
                // activate progress bar
                listProjects.Height -= 50;
                // The list lost 50 pixels just above to make room for this label and the bar;
                // CheckHost sets the height back.
                labelProgress.Visible = true;
                progressBar.Visible = true;

                // make file list
                labelProgress.Text = Core.Translation.Msg(CLASS_NAME, "msgPrepDiffDir", "Preparing differential file list for download, please wait...");

                // refresh the view
                Application.DoEvents();
                // The wait cursor covers the whole download loop, which runs on the UI thread.
                Cursor.Current = Cursors.WaitCursor;

                // parse work group transfer file
                if (File.Exists(localFile))
                {
                    // If CheckHost did not download a list, this file is missing and the project
                    // step is skipped.
                    string[] work_recs = File.ReadAllLines(localFile, Encoding.UTF8);
                    if (work_recs != null && work_recs.Length > 0)
                    {
                        foreach (string work_rec in work_recs)
                        {
                            // Same folder checks as in CheckHost, so a project name cannot lead
                            // outside the temp folder or the project root.
                            if (!string.IsNullOrEmpty(work_rec) &&
                                IsInsideDirectory(m_tempDir, Path.Combine(m_tempDir, work_rec + ".dir")) &&
                                IsInsideDirectory(localDir, Path.Combine(localDir, work_rec)))
                            {
                                localFile = Path.Combine(m_tempDir, work_rec + ".dir");

                                // parse the directory file
                                if (File.Exists(localFile))
                                {
                                    string[] recs = File.ReadAllLines(localFile, Encoding.UTF8);
                                    // As in CalcDownloadSize, a listing needs a header line plus
                                    // at least one file line.
                                    if (recs != null && recs.Length > 1)
                                    {
                                        // create local directory
                                        V9FileStructure fs = new V9FileStructure(Path.Combine(localDir, work_rec));
                                        // The project folder structure is created before any file
                                        // is written into it.
                                        fs.Create();


                                        // parse list of differential files, skip Global files
                                        for (int i = 1; i < recs.Length; i++)
                                        {
                                            if (!string.IsNullOrEmpty(recs[i]) &&
                                                !recs[i].StartsWith(TRANSFER_GLOBAL + "\\"))
                                            {
                                                // <file>|<filetime>|<filesize>
                                                string[] words = recs[i].Split('|');

                                                // Same three-field layout as CalcDownloadSize reads.
                                                DateTime remoteTime = CoreLib.ToDateTime(words[1], DateTime.Now).Value;
                                                long remoteSize = CoreLib.ToLong(words[2], 0);

                                                // Backslashes in the listing become the local
                                                // separator, so the listing works on any platform.
                                                localFile = Path.Combine(localDir, words[0].Replace('\\', Path.DirectorySeparatorChar));
                                                if (!IsInsideDirectory(localDir, localFile))
                                                    continue;

                                                if (File.Exists(localFile))
                                                {
                                                    DateTime localTime = File.GetLastWriteTime(localFile);
                                                    // The same newer-only rule as CalcDownloadSize, so
                                                    // only the counted files are fetched.
                                                    if (remoteTime <= localTime)
                                                        continue;
                                                }

                                                // download the file
                                                tempFile = ServiceHostTransfer.Combine(m_hostType, "", remoteDir, words[0]);

                                                // ensure the local directory exists
                                                CoreLib.CreateDirectory(Path.GetDirectoryName(localFile));

                                                // Shows the current file name while it downloads.
                                                labelProgress.Text = Path.GetFileName(words[0]);
                                                labelProgress.Refresh();
                                                if (host.DownloadFile(tempFile, localFile))
                                                {
                                                    // Sets the local write time to the remote time, so
                                                    // the next check sees the file as current;
                                                    // DateTime.Today is the fallback here.
                                                    File.SetLastWriteTime(localFile, CoreLib.ToDateTime(words[1], DateTime.Today).Value);
                                                    if (m_totalToDownload != 0)
                                                    {
                                                        // Example: 250,000,000 bytes received of
                                                        // 1,000,000,000 expected gives 25 percent.
                                                        int percent = (int)((100 * m_totalTransfered) / m_totalToDownload);
                                                        // Values above 100 are not assigned to the bar.
                                                        if (percent <= 100)
                                                            progressBar.Value = percent;
                                                    }
                                                    progressBar.Refresh();
                                                }
                                                else
                                                {
                                                    // A failed file shows the host's last response in
                                                    // red, and the loop goes on with the next file.
                                                    labelTransferFile.Text = host.LastResponse;
                                                    labelTransferFile.ForeColor = Color.Red;
                                                    labelTransferFile.Refresh();
                                                }
                                            }
                                        }   // file list

                                        // force meta database reconnect
                                        localFile = Path.Combine(localDir, work_rec, "DB");
                                        // The project database is found as DB\<project>.*, and
                                        // only the extension of the first match is kept.
                                        string[] files = Directory.GetFiles(localFile, work_rec + ".*");
                                        if (files != null && files.Length > 0)
                                            files[0] = Path.GetExtension(files[0]);
                                        else
                                            files = new string[] { "" };

                                        // With no match the extension is empty, so the path has no
                                        // extension and the existence check decides.
                                        localFile = Path.Combine(localDir, work_rec, "DB", work_rec + files[0]);
                                        if (File.Exists(localFile))
                                        {
                                            // A .db3 file opens as SQLite; any other extension
                                            // opens as MS Access.
                                            DatabaseType type = files[0] == ".db3" ? DatabaseType.SQLite : DatabaseType.MSAccess;
                                            DataConnector meta = new DataConnector(type, Path.GetDirectoryName(localFile), Path.GetFileName(localFile)
                                                , null, null, true, false);
                                            if (meta.TryConnect(false, 5) == CheckStateType.Match)
                                            {
                                                // The user data is opened through a connector
                                                // derived from the meta connection, using the WCUSER
                                                // name.
                                                UserDatabase user = new UserDatabase(new DataConnector(meta, "WCUSER", true), false);
                                                Project prj = user.CurrentProject();
                                                if (BaseObjects.IsValid(prj))
                                                {
                                                    // Example: project Alpha with .db3 gets its path at
                                                    // the project root plus Alpha, its meta path at
                                                    // Alpha\DB and its meta database set to
                                                    // Alpha_Meta.db3.
                                                    prj.Data.PRJ_Path = Path.Combine(localDir, work_rec);
                                                    prj.Data.PRJ_MetaServerOrPath = Path.Combine(localDir, work_rec, "DB");
                                                    prj.Data.PRJ_MetaDatabase = work_rec + "_Meta" + files[0];
                                                    // The record is updated and committed before the
                                                    // system database entry is written.
                                                    user.Update(prj, 1);
                                                    user.Commit();

                                                    // update project map
                                                    ProjectDir dir = TORLATIXCommon.Application.Environment.SystemDatabase.SetProjectDir(prj, true, true, meta.InformationEx, user.OriginGUID(), "Downloaded from FTP");
                                                }
                                                else
                                                {
                                                    // Each of these three failures only reports in red;
                                                    // the loop continues with the next project.
                                                    labelTransferFile.Text = "Project not found in: " + localFile + "! Cannot update directory.";
                                                    labelTransferFile.ForeColor = Color.Red;
                                                    labelTransferFile.Refresh();
                                                }
                                            }
                                            else
                                            {
                                                labelTransferFile.Text = "Cannot access database: " + localFile + "! Cannot update directory.";
                                                labelTransferFile.ForeColor = Color.Red;
                                                labelTransferFile.Refresh();
                                            }
                                        }
                                        else
                                        {
                                            labelTransferFile.Text = "File: " + localFile + " does not exist! Cannot update directory.";
                                            labelTransferFile.ForeColor = Color.Red;
                                            labelTransferFile.Refresh();
                                        }
                                    }
                                }   // local dir file
                            }
                        }
                    }
                }   // temp dir file


                // 3. download folder
                {
                    // The remote Global folder is checked again at download time; m_globals
                    // decides which files are fetched.
                    string remoteGlobal = ServiceHostTransfer.Combine(m_hostType, "", remoteDir, TRANSFER_GLOBAL);
                    if (host.ExistsDirectory(remoteGlobal))
                    {
                        if (m_globals != null)
                        {
                            foreach (var dir in m_globals)
                            {
                                // The remote path joins the Global folder with each entry's path
                                // and name.
                                tempFile = ServiceHostTransfer.Combine(m_hostType, "", remoteGlobal, dir.FilePath, dir.FileName);
                                // The local path is built with the FileTransfer type under
                                // m_downloadDir and skipped if it resolves outside.
                                localFile = ServiceHostTransfer.Combine(ServiceHostTransferType.FileTransfer, m_downloadDir, dir.FilePath, dir.FileName);
                                if (!IsInsideDirectory(m_downloadDir, localFile))
                                    continue;

                                CoreLib.CreateDirectory(Path.GetDirectoryName(localFile), true);
                                if (host.DownloadFile(tempFile, localFile))
                                {
                                    // Copies the remote file time onto the local copy.
                                    CoreLib.SetFileTime(localFile, dir.FileTime);
                                    if (m_totalToDownload != 0)
                                    {
                                        int percent = (int)((100 * m_totalTransfered) / m_totalToDownload);
                                        // Same percentage as in the project step, e.g. 600 of
                                        // 1,200 bytes gives 50.
                                        if (percent <= 100)
                                            progressBar.Value = (int)((100 * m_totalTransfered) / m_totalToDownload);
                                    }
                                    progressBar.Refresh();
                                }
                                else
                                {
                                    labelTransferFile.Text = host.LastResponse;
                                    labelTransferFile.ForeColor = Color.Red;
                                    labelTransferFile.Refresh();
                                }
                            }
                        }
                    }
                }

                // copy extra files
                try
                {
                    // remoteDir is reused to hold the local path of Global.dir.
                    remoteDir = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, TRANSFER_COMMON, TRANSFER_GLOBAL, TRANSFER_DIR);
                    if (File.Exists(remoteDir))
                    {
                        List<string> dirs = File.ReadAllLines(remoteDir, Encoding.UTF8).ToList();
                        foreach (string s in dirs)
                        {
                            // Each line is target|source; the source is taken inside the local
                            // Global folder, and lines without a separator are ignored.
                            string[] folder = s.Split('|');
                            if (folder.Length > 1)
                            {
                                // Any copy error is swallowed, so the run still finishes and shows
                                // the summary.
                                CoreLib.CopyDirectory(Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, TRANSFER_COMMON, TRANSFER_GLOBAL, folder[1]), folder[0], true, true);
                            }
                        }
                    }
                }
                catch
                {
                }

                // OK done
                progressBar.Value = 101;
                // The bar was just set to 101, the Maximum set in the designer, to show a full
                // bar; the summary gives whole megabytes actually received.
                remoteDir = Core.Translation.Msg(CLASS_NAME, "msgAllDownloaded", "All files successfully downloaded, total size = ") + ((int)(m_totalTransfered / 1000000)).ToString() + " MB";
                labelProgress.Text = remoteDir;

                // done, rename control temp file to .txt
                CoreLib.RenameFile(localMain, localMain.Replace(TRANSFER_TEMP, ""));

                // By now the group list has lost its .transfer suffix, so the next check compares
                // against this run.
                Cursor.Current = Cursors.Default;
                MessageBox.Show(remoteDir, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Connection is closed only on the path where Open succeeded.
                host.Close();
            }
            else
            {
                // host does not exist
                labelTransferFile.Text = Core.Translation.Msg(CLASS_NAME, "msgHost2", "Host: ") + m_hostName + Core.Translation.Msg(CLASS_NAME, "msgNotAvailable3", " not available! ") + 
                    host.LastResponse + " / " + host.LastWin32Error + " / " + host.LastWin32Detail;
            }

            // Re-enabled even when Open failed, so the user can check again.
            buttonMore.Enabled = true;
        }

        /// <summary>
        /// Count transfered file bytes
        /// </summary>
        private void transfer_FileTransfered(object sender, string file, DateTime fileTime, long fileSize)
        {
            // Runs once for each file the host reports as transferred, adding its size in bytes.
            m_totalTransfered += fileSize;
        }

        /// <summary>
        /// Checks whether a path resolves to a location below the given base directory
        /// </summary>
        private static bool IsInsideDirectory(string baseDir, string path)
        {
            try
            {
                // The trailing separator stops a sibling from passing: base C:\Data becomes
                // C:\Data\, so C:\Data2\f fails, and so does C:\Data itself. An empty base means
                // the current folder.
                string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                // The match ignores case, and any path that cannot be resolved returns false
                // below.
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
