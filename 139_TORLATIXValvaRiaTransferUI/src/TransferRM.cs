/*
 * A settings form that edits a list of RMParameter entries for a file transfer. A caller sets
 * ParameterValues with serialized entries, Load copies them into fields and then onto the
 * controls, and Save writes the control values back under the same keys. The transfer mode picks
 * which group box is enabled, which FTP directory field shows, and what PopulateListView lists: an
 * FTP directory listing for download, or a local source folder otherwise. Saved file names are
 * then matched against the listed items to pre-check them. One FolderBrowserDialog is shared by
 * all the browse buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using TORLATIX.ValvaRia.RM;

namespace TORLATIX.ValvaRia.Transfer.UI
{
    public partial class TransferRM : Form
    {
        /// <summary>
        /// Holds the entries being edited; it is created once in the constructor and its Entry list
        /// is replaced by the ParameterValues setter.
        /// </summary>
        private readonly RMParameter m_parameterValues;

        //Variables of Transfer setting
        private ValvaRiaTransferSettings m_transferSettings;
        /// <summary>
        /// Copies of the stored entries, filled in Load only when entries exist; otherwise they
        /// keep their defaults (null, false, and the enum's zero value).
        /// </summary>
        private string m_vehicle;
        private string m_city;
        private Boolean m_shutdown;
        private string m_logDir;
        private ValvaRiaTransferSettings.TransferModeEnum m_transferMode;
        private string m_ftpHostname;
        private string m_ftpUsername;
        private string m_ftpPassword;
        private string m_ftpRemoteDir;
        private string m_ftpUploadSourceDir;
        private string m_ftpDownloadDestDir;
        private string m_networkSourceDir;
        private string m_networkDestDir;

        /// <summary>
        /// Names read from the "ListOfFileNames" entry; matching list items start checked.
        /// </summary>
        private List<string> m_listOfItems;
        /// <summary>
        /// Dialog captions, assigned at the end of Load before any browse button can be clicked.
        /// </summary>
        private string m_lblSelectLog;
        private string m_lblSelectDestination;
        private string m_lblSelectSource;


        public TransferRM()
        {
             InitializeComponent();
            // Created after InitializeComponent; an empty RMParameter makes Load skip reading
            // values and Save skip writing them.
            m_parameterValues = new RMParameter();         

        }

        /// <summary>
        /// Serialized form of the entry list, used to pass parameters into and out of the form.
        /// </summary>
        public string ParameterValues
        {
            get
            {
                return m_parameterValues.Entry.ToXml();
            }
            set
            {
                // Replaces the whole entry list, so it must be set before the form loads for the
                // values to reach the controls.
                m_parameterValues.Entry = value.ToObject<List<RMParameterEntry>>();
            }
        }

        private void TransferRM_Load(object sender, EventArgs e)
        {
            // With no entries, every field keeps its default and the controls below get empty or
            // default values.
            if(m_parameterValues.Entry.Any())
            {
                m_vehicle = m_parameterValues.GetValue("V", null).ToString();
                m_city = m_parameterValues.GetValue("C", null).ToString();
                // The "S" value must be text that Boolean.Parse accepts, such as "True" or
                // "False"; Save stores a bool under this key.
                m_shutdown = Boolean.Parse(m_parameterValues.GetValue("S", null).ToString());
                m_logDir = m_parameterValues.GetValue("L", null).ToString();
                // The stored mode is text holding a number, for example "1", parsed as a short and
                // cast to the enum; Save writes the int value of the enum member.
                m_transferMode = (ValvaRiaTransferSettings.TransferModeEnum) Convert.ToInt16(m_parameterValues.GetValue("T", null).ToString());

                m_ftpHostname = m_parameterValues.GetValue("Hostname", null).ToString();
                m_ftpUsername = m_parameterValues.GetValue("Username", null).ToString();
                m_ftpPassword = m_parameterValues.GetValue("Password", null).ToString();
                m_ftpRemoteDir = m_parameterValues.GetValue("Remotedir", null).ToString();
                m_ftpUploadSourceDir = m_parameterValues.GetValue("FtpUploadSourceDir", null).ToString();
                m_ftpDownloadDestDir = m_parameterValues.GetValue("FtpDownloadDestDir", null).ToString();
                m_networkSourceDir = m_parameterValues.GetValue("NetworkSourceDir", null).ToString();
                m_networkDestDir = m_parameterValues.GetValue("NetworkDestDir", null).ToString();
                // The file name list is stored as a serialized string inside a single entry and
                // turned back into a List<string> here.
                m_listOfItems = m_parameterValues.GetValue("ListOfFileNames", null).ToString().ToObject<List<string>>();
            }

            this.txtVehicle.Text = m_vehicle;
            this.txtCity.Text = m_city;

            if(m_shutdown)
            {
                this.optShutDownYes.Checked = true;
            }
            else
            {
                this.optShutDownNo.Checked = true;
            }

            // Directory.Exists returns false for null, empty or missing paths, so a stored
            // directory that no longer exists leaves the text box empty.
            if(Directory.Exists(m_logDir))
            {
                this.txtLogDir.Text = m_logDir;
            }

            this.txtFTPHostname.Text = m_ftpHostname;
            this.txtFTPUsername.Text = m_ftpUsername;
            this.txtFTPPassword.Text = m_ftpPassword;
            this.txtFTPRemotedir.Text = m_ftpRemoteDir;

            // These two FTP fields sit at the same position, so the mode below decides which one
            // is visible.
            if(Directory.Exists(m_ftpUploadSourceDir))
            {
                this.txtFTPUploadSourceDir.Text = m_ftpUploadSourceDir;
            }

            if(Directory.Exists(m_ftpDownloadDestDir))
            {
                this.txtFTPDownloadDestDir.Text = m_ftpDownloadDestDir;
            }

            if(Directory.Exists(m_networkSourceDir))
            {
                this.txtNetworkSourceDir.Text = m_networkSourceDir;
            }

            if(Directory.Exists(m_networkDestDir))
            {
                this.txtNetworkDestDir.Text = m_networkDestDir;
            }

            // Enabled groups and visible fields follow the stored mode once, at load; the radio
            // buttons have no handlers in this form that change them later.
            if(m_transferMode == ValvaRiaTransferSettings.TransferModeEnum.TRANSFER_FTP_UPLOAD)
            {
                this.optFTPUpload.Checked = true;
                this.gpbFTP.Enabled = true;
                this.gpbNetwork.Enabled = false;

                this.lblFTPUploadSourceDir.Visible = true;
                this.txtFTPUploadSourceDir.Visible = true;
                this.lblFTPDownloadDestDir.Visible = false;
                this.txtFTPDownloadDestDir.Visible = false;
            }
            else if(m_transferMode == ValvaRiaTransferSettings.TransferModeEnum.TRANSFER_FTP_DOWNLOAD)
            {
                this.optFTPDownload.Checked = true;
                this.gpbFTP.Enabled = true;
                this.gpbNetwork.Enabled = false;

                this.lblFTPUploadSourceDir.Visible = false;
                this.txtFTPUploadSourceDir.Visible = false;
                this.lblFTPDownloadDestDir.Visible = true;
                this.txtFTPDownloadDestDir.Visible = true;
            }
            else //TRANSFER_NETWORK
            {
                this.optNetwork.Checked = true;
                this.gpbFTP.Enabled = false;
                this.gpbNetwork.Enabled = true;
            }

            m_lblSelectLog = "Select the location for the log files";
            m_lblSelectDestination = "Choose a destination folder for the transfer";
            m_lblSelectSource = "Choose a source folder for the transfer";

            // Runs last because it reads the mode and the source directory text boxes filled
            // above.
            this.PopulateListView();
        }

        private void btnLogDir_Click(object sender, EventArgs e)
        {
            // An empty text box resets the dialog's start path, so a folder picked for another
            // field is not offered here.
            if(this.txtLogDir.Text != "")
            {
                this.folderBrowserDialog1.SelectedPath = this.txtLogDir.Text;
            }
            else
            {
                this.folderBrowserDialog1.SelectedPath = "";
            }

            this.folderBrowserDialog1.Description = this.m_lblSelectLog;

            if(this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.txtLogDir.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Picks the target field from the FTP radio buttons; in network mode neither branch runs,
        /// so the dialog opens with its previous path and caption and its result is dropped.
        /// </summary>
        private void btnFTPDir_Click(object sender, EventArgs e)
        {
            if(this.optFTPDownload.Checked)
            {
                if(this.txtFTPDownloadDestDir.Text != "")
                {
                    this.folderBrowserDialog1.SelectedPath = this.txtFTPDownloadDestDir.Text;
                }
                else
                {
                    this.folderBrowserDialog1.SelectedPath = "";
                }
            }
            else if(this.optFTPUpload.Checked)
            {
                if(this.txtFTPUploadSourceDir.Text != "")
                {
                    this.folderBrowserDialog1.SelectedPath = this.txtFTPUploadSourceDir.Text;
                }
                else
                {
                    this.folderBrowserDialog1.SelectedPath = "";
                }
            }

            if(this.optFTPDownload.Checked)
            {
                this.folderBrowserDialog1.Description = this.m_lblSelectDestination;
            }
            else if(this.optFTPUpload.Checked)
            {
                this.folderBrowserDialog1.Description = this.m_lblSelectSource;
            }

            if(this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                if(this.optFTPDownload.Checked)
                {
                    this.txtFTPDownloadDestDir.Text = this.folderBrowserDialog1.SelectedPath;
                }
                else if (this.optFTPUpload.Checked)
                {
                    this.txtFTPUploadSourceDir.Text = this.folderBrowserDialog1.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Does nothing unless network mode is selected.
        /// </summary>
        private void btnNetworkDestination_Click(object sender, EventArgs e)
        {
            if(this.optNetwork.Checked)
            {
                if(this.txtNetworkDestDir.Text != "")
                {
                    this.folderBrowserDialog1.SelectedPath = this.txtNetworkDestDir.Text;
                }
                else
                {
                    this.folderBrowserDialog1.SelectedPath = "";
                }

                this.folderBrowserDialog1.Description = this.m_lblSelectDestination;
                
                if(this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtNetworkDestDir.Text = this.folderBrowserDialog1.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Same pattern as the destination button, but for the source directory.
        /// </summary>
        private void btnNetworkSource_Click(object sender, EventArgs e)
        {
            if (this.optNetwork.Checked)
            {
                if (this.txtNetworkSourceDir.Text != "")
                {
                    this.folderBrowserDialog1.SelectedPath = this.txtNetworkSourceDir.Text;
                }
                else
                {
                    this.folderBrowserDialog1.SelectedPath = "";
                }

                this.folderBrowserDialog1.Description = this.m_lblSelectSource;

                if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtNetworkSourceDir.Text = this.folderBrowserDialog1.SelectedPath;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes back only when entries were loaded; with none, nothing is saved and the form
        /// stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (m_parameterValues.Entry.Any())
            {
                m_parameterValues.SetValue("V", this.txtVehicle.Text);
                m_parameterValues.SetValue("C", this.txtCity.Text);
                // Stored as a bool, to be read back in Load through Boolean.Parse.
                m_parameterValues.SetValue("S", this.optShutDownYes.Checked);
                m_parameterValues.SetValue("L", this.txtLogDir.Text);

                if(this.optFTPUpload.Checked)
                {
                    // The selected radio button decides the stored mode, and network is the
                    // fallback when neither FTP option is checked.
                    m_parameterValues.SetValue("T", (int) ValvaRiaTransferSettings.TransferModeEnum.TRANSFER_FTP_UPLOAD);
                }
                else if(this.optFTPDownload.Checked)
                {
                    m_parameterValues.SetValue("T", (int)ValvaRiaTransferSettings.TransferModeEnum.TRANSFER_FTP_DOWNLOAD);
                }
                else
                {
                    m_parameterValues.SetValue("T", (int)ValvaRiaTransferSettings.TransferModeEnum.TRANSFER_NETWORK);
                }

                m_parameterValues.SetValue("Hostname", this.txtFTPHostname.Text);
                m_parameterValues.SetValue("Username", this.txtFTPUsername.Text);
                m_parameterValues.SetValue("Password", this.txtFTPPassword.Text);
                m_parameterValues.SetValue("Remotedir", this.txtFTPRemotedir.Text);
                m_parameterValues.SetValue("FtpUploadSourceDir", this.txtFTPUploadSourceDir.Text);
                m_parameterValues.SetValue("FtpDownloadDestDir", this.txtFTPDownloadDestDir.Text);
                m_parameterValues.SetValue("NetworkSourceDir", this.txtNetworkSourceDir.Text);
                m_parameterValues.SetValue("NetworkDestDir", this.txtNetworkDestDir.Text);

                // Saves the list as it was loaded; the list view's check states are not read here.
                m_parameterValues.SetValue("ListOfFileNames", this.m_listOfItems.ToXml());

                // Closing after the writes leaves the updated entries for the ParameterValues
                // getter to serialize.
                Close();
            }
        }

        /// <summary>
        /// Builds a new settings object from the loaded mode and the current text boxes, for use in
        /// the FTP listing call.
        /// </summary>
        private void InitializeSettings()
        {
            this.m_transferSettings = new ValvaRiaTransferSettings();
            this.m_transferSettings.TransferMode = this.m_transferMode;

            this.m_transferSettings.FtpHostname = this.txtFTPHostname.Text;
            this.m_transferSettings.FtpUsername = this.txtFTPUsername.Text;
            this.m_transferSettings.FtpPassword = this.txtFTPPassword.Text;
            this.m_transferSettings.FtpRemoteDir = this.txtFTPRemotedir.Text;
            this.m_transferSettings.FtpUploadSourceDir = this.txtFTPUploadSourceDir.Text;
            this.m_transferSettings.FtpDownloadDestDir = this.txtFTPDownloadDestDir.Text;

            this.m_transferSettings.NetworkSourceDir = this.txtNetworkSourceDir.Text;
            this.m_transferSettings.NetworkDestDir = this.txtNetworkDestDir.Text; 
        }

        private void PopulateListView()
        {
            this.listView1.View = View.Details;
            this.listView1.FullRowSelect = true;
            this.listView1.CheckBoxes = true;
            // Columns are added on every call, so the method expects to run once per form, as Load
            // does.
            this.listView1.Columns.Add("Name", -1, HorizontalAlignment.Left);
            this.listView1.Columns.Add("Size (Bytes)", -2, HorizontalAlignment.Left);


            // Download mode lists the remote directory; the other modes list the local source
            // folder.
            if (this.m_transferMode == ValvaRiaTransferSettings.TransferModeEnum.TRANSFER_FTP_DOWNLOAD)
            {
                this.InitializeSettings();

                List<string> dirFtpListing = this.m_transferSettings.GetFTPDirectoryListing();

                for (int i=0; i < dirFtpListing.Count; i++)
                {
                    // Each listing line holds type, name and size joined by "---SPLIT---"; a line
                    // with fewer than three parts makes the indexing throw.
                    string[] split = dirFtpListing[i].Split(new string[] { "---SPLIT---" }, StringSplitOptions.None);

                    // Image index 0 marks directories and 1 marks files, matching the local
                    // branch. For "Directory---SPLIT---logs---SPLIT---0", imgKey is 0 and the item
                    // text is "logs".
                    int imgKey = split[0].Equals("Directory") ? 0 : 1;
                    string fileName = split[1];
                    long size = (split[2] != null ? Convert.ToInt64(split[2]) : 0);

                    ListViewItem item = new ListViewItem(fileName, imgKey);
            
                    this.listView1.Items.Add(item);
                    // The size column is left empty for FTP entries, even though a size is parsed
                    // above.
                    item.SubItems.Add("");
                }
            }
            else
            {
                DirectoryInfo theDir = null;
                // A source directory that is missing, or a mode that does not match, leaves theDir
                // null, and the list stays empty.
                if (this.m_transferMode == ValvaRiaTransferSettings.TransferModeEnum.TRANSFER_FTP_UPLOAD && Directory.Exists(this.txtFTPUploadSourceDir.Text))
                {
                    theDir = new DirectoryInfo(this.txtFTPUploadSourceDir.Text);
                }
                else if (this.m_transferMode == ValvaRiaTransferSettings.TransferModeEnum.TRANSFER_NETWORK && Directory.Exists(this.txtNetworkSourceDir.Text))
               {
                    theDir = new DirectoryInfo(this.txtNetworkSourceDir.Text);
               }

                // Directories are added before files, with an empty size column.
                DirectoryInfo[] subDirs = theDir != null ? theDir.GetDirectories() : new DirectoryInfo[0];
                foreach (DirectoryInfo dirInfo in subDirs)
                {
                    ListViewItem item = new ListViewItem(dirInfo.ToString(), 0);
            
                    this.listView1.Items.Add(item);
                    item.SubItems.Add("");
                }

                FileInfo[] fileNames = theDir != null ? theDir.GetFiles() : new FileInfo[0];
                foreach (FileInfo fi in fileNames)
                {
                    ListViewItem item = new ListViewItem(fi.ToString(), 1);

                    this.listView1.Items.Add(item);
                    // Files show their length in bytes as the size column.
                    item.SubItems.Add(fi.Length.ToString());
                }
            }

            // For each saved name, the first list item whose text is exactly equal gets checked.
            // With saved names "a.txt" and "b.txt" and items "b.txt" and "c.txt", only "b.txt" is
            // checked and "a.txt" is skipped.
            if(this.m_listOfItems != null && this.m_listOfItems.Count > 0)
            {
                for(int i = 0; i < m_listOfItems.Count; i++)
                {
                    for(int j = 0; j < listView1.Items.Count; j++)
                    {
                        if(this.listView1.Items[j].Text.Equals(this.m_listOfItems[i]))
                        {
                            this.listView1.Items[j].Checked = true;
                            break;
                        }
                    }
                }
            }
        }
    }
}
