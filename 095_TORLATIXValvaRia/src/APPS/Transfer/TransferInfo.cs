/*
 * Modal dialog that loads, shows and rewrites a single-row transfer plan XML holding FTP, network
 * share and local drive settings, and probes those targets on request. ShowDialog resolves the
 * plan path from the mode and TransferPath, creates a default plan when none exists, and fills the
 * controls through ShowTransfer. cmdOk_Click writes the controls back through SaveTransfer to the
 * same m_planFile, so saving depends on ShowDialog having run first. Once shown, the form listens
 * to a configured service host and fills the plan combo from the first job pool message only.
 * Passwords are stored encrypted and shown decrypted, and the method group is created disabled, so
 * its fields display values rather than take input.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using TORLATIX.ServiceHost;
using TORLATIX.ValvaRia.Database;
using ValvaRia;
using TORLATIX.ValvaRia.APPS;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.LOGIC;

namespace TORLATIX.ValvaRia.APPS.Transfer
{
    /// <summary>
    /// Built on DialogBase, whose panelBottom, panelContent and cmd buttons the designer code
    /// positions and wires here; OK and Cancel only set DialogResult, which ends the modal loop.
    /// </summary>
    public class TransferInfo : DialogBase
    {
        /// <summary>
        /// Scope key for every Translation.Txt lookup in InitializeTranslation; each lookup also
        /// passes the English text the designer uses, so changing this key moves all lookups of the
        /// form to another set of entries.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.Transfer.TransferWizard";

        /// <summary>
        /// Created in TransferInfo_Shown only when the ServiceHostSubscriber setting is non-empty,
        /// and stopped, unhooked and disposed in TransferInfo_FormClosing; null means no listener
        /// is running.
        /// </summary>
        private ServiceHostSubscriber m_subscriber = null;

        /// <summary>
        /// One-shot gate: MessageReceiver handles the first PoolJobs message and then clears it, so
        /// later messages never add job names to the combo again.
        /// </summary>
        private bool               m_refreshSubscriber = true;

        #region Member-Variablen

        /// <summary>
        /// Copied from ShowDialog so cmdOk_Click saves under the same mode; only 1 and 2 load or
        /// save a plan, any other value leaves the dialog unfilled and OK writes nothing.
        /// </summary>
        private int    m_mode;
        /// <summary>
        /// Full path of the plan file, resolved in ShowDialog and reused by cmdOk_Click, so load
        /// and save touch the same file.
        /// </summary>
        private string m_planFile;

        /// <summary>
        /// Used only for the window title built in ShowDialog.
        /// </summary>
        private string m_transferName;
        /// <summary>
        /// Base folder of the plan: in mode 1 it is handed to V9FileStructure, in mode 2 it is the
        /// folder that holds Transfer.xml itself.
        /// </summary>
        private string m_transferPath;

        /// <summary>
        /// Backing value of TransferPlanName, read and written only in mode 1.
        /// </summary>
        private string m_transferPlanName;

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelTransferPlan;
        private System.Windows.Forms.GroupBox groupTransferMethod;
        private System.Windows.Forms.Label labelCheckingHosts;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox picFileDirStatus;
        private System.Windows.Forms.TextBox textFileRemoteDir;
        private System.Windows.Forms.Label labelFileRemoteDir;
        private System.Windows.Forms.PictureBox picFileHostStatus;
        private System.Windows.Forms.PictureBox picNetDirStatus;
        private System.Windows.Forms.PictureBox picNetUserStatus;
        private System.Windows.Forms.PictureBox picNetHostStatus;
        private System.Windows.Forms.PictureBox picFtpDirStatus;
        private System.Windows.Forms.PictureBox picFtpUserStatus;
        private System.Windows.Forms.PictureBox picFtpHostStatus;
        private System.Windows.Forms.TextBox textFileHostName;
        private System.Windows.Forms.Label labelFileHostName;
        private System.Windows.Forms.TextBox textNetRemoteDir;
        private System.Windows.Forms.Label labelNetRemoteDir;
        private System.Windows.Forms.TextBox textNetPassword;
        private System.Windows.Forms.Label labelNetPassword;
        private System.Windows.Forms.TextBox textNetUserName;
        private System.Windows.Forms.Label labelNetUserName;
        private System.Windows.Forms.TextBox textNetHostName;
        private System.Windows.Forms.Label labelNetHostName;
        private System.Windows.Forms.TextBox textFtpRemoteDir;
        private System.Windows.Forms.Label labelFtpRemoteDir;
        private System.Windows.Forms.TextBox textFtpPassword;
        private System.Windows.Forms.Label labelFtpPassword;
        private System.Windows.Forms.TextBox textFtpUserName;
        private System.Windows.Forms.Label labelFtpUserName;
        private System.Windows.Forms.TextBox textFtpHostName;
        private System.Windows.Forms.Label labelFtpHostName;
        private System.Windows.Forms.RadioButton radioFile;
        private System.Windows.Forms.RadioButton radioNetwork;
        private System.Windows.Forms.RadioButton radioFTP;
        private System.Windows.Forms.ComboBox comboTransferPlan;
        private System.Windows.Forms.Label labelServiceHost;
        private System.Windows.Forms.PictureBox picServiceHostStatus;
        private System.Windows.Forms.Label labelTransferInfo;
        private TORLATIX.Core.UI.ButtonBase btnCheckAllHosts;

        public TransferInfo()
        {
            // InitializeComponent must run first because it creates every control the following
            // calls touch, and the translated texts then overwrite the designer's literal ones.
            this.InitializeComponent();
            Icon = VxIconProvider.GetIcon();
            HideFunctionButtons(true);
            AddFunctionButton(btnCheckAllHosts);

            InitializeTranslation();
        }

        /// <summary>
        /// Each key equals the control name and the third argument repeats the designer's English
        /// text.
        /// </summary>
        private void InitializeTranslation()
        {
            labelTransferPlan.Text     = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelTransferPlan", "Transfer plan:");
            groupTransferMethod.Text   = TORLATIX.Core.Translation.Txt(CLASS_NAME, "groupTransferMethod", "Transfer method");
            labelCheckingHosts.Text    = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelCheckingHosts", "Checking hosts, please wait...");
            label6.Text                = TORLATIX.Core.Translation.Txt(CLASS_NAME, "label6", "e.g. \\Uploads\\Projects, \\Downloads");
            label5.Text                = TORLATIX.Core.Translation.Txt(CLASS_NAME, "label5", "e.g. C:");
            label4.Text                = TORLATIX.Core.Translation.Txt(CLASS_NAME, "label4", "e.g. Uploads, \\Downloads");
            label3.Text                = TORLATIX.Core.Translation.Txt(CLASS_NAME, "label3", "e.g. \\\\Server");
            label2.Text                = TORLATIX.Core.Translation.Txt(CLASS_NAME, "label2", "e.g. Uploads, /Downloads");
            label1.Text                = string.Format(TORLATIX.Core.Translation.Txt(CLASS_NAME, "label1", "e.g. {0}"), "ftp://x.x.x.x");

            labelFileRemoteDir.Text    = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelFileRemoteDir", "Remote directory:");
            labelFileHostName.Text     = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelFileHostName", "Drive (name):");
            labelNetRemoteDir.Text     = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelNetRemoteDir", "Remote directory:");
            labelNetPassword.Text      = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelNetPassword", "Password:");
            labelNetUserName.Text      = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelNetUserName", "User name:");
            labelNetHostName.Text      = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelNetHostName", "UNC name:");
            labelFtpRemoteDir.Text     = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelFtpRemoteDir", "Remote directory:");
            labelFtpPassword.Text      = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelFtpPassword", "Password:");
            labelFtpUserName.Text      = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelFtpUserName", "User name:");
            labelFtpHostName.Text      = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelFtpHostName", "Host name:");

            radioFile.Text             = TORLATIX.Core.Translation.Txt(CLASS_NAME, "radioFile", "File:");
            radioNetwork.Text          = TORLATIX.Core.Translation.Txt(CLASS_NAME, "radioNetwork", "Network:");
            radioFTP.Text              = TORLATIX.Core.Translation.Txt(CLASS_NAME, "radioFTP", "FTP:");

            labelTransferInfo.Text     = TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelTransferInfo", "The transfer method per project is for future use only. For the current version use the common transfer method configuration from the expert tab. ");
        }

        /// <summary>
        /// Loads the plan for the given mode before showing the form modally; TransferName and
        /// TransferPath must be set beforehand, since the title and the plan location are read from
        /// them here.
        /// </summary>
        public DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner, int mode)
        {
            m_mode = mode;
            // Sets the data root on the static ServiceHostHelper from the application environment
            // before any plan or service host work in this dialog.
            ServiceHostHelper.DataRoot = TORLATIXCommon.Application.Environment.DataRoot;
            this.Text = "Info from 'Transfer.xml' - [" + m_transferName + "]";

            // With an empty TransferPath nothing is loaded and the controls keep their designer
            // defaults, but the dialog is still shown.
            if (!string.IsNullOrEmpty(m_transferPath))
            {
                try
                {
                    // Cleared first so a mode other than 1 or 2 leaves no path from an earlier
                    // call behind.
                    m_planFile = null;

                    if (mode == 1)
                    {
                        // Mode 1 keeps the plan as lower-case transfer.xml in the MiscTransferPath
                        // folder that V9FileStructure derives from TransferPath.
                        V9FileStructure fileStructure = new V9FileStructure(m_transferPath);
                        m_planFile = System.IO.Path.Combine(fileStructure.MiscTransferPath, "transfer.xml");

                        // A missing file is first written with default values, so ShowTransfer
                        // always has a row to read.
                        if (!System.IO.File.Exists(m_planFile))
                        {
                            CreateTransfer(m_planFile);
                        }

                        ShowTransfer(m_planFile);
                        // Set after ShowTransfer so the caller's TransferPlanName replaces the
                        // T_Name read from the file.
                        comboTransferPlan.Text = m_transferPlanName;
                    }
                    else if (mode == 2)
                    {
                        // Mode 2 keeps Transfer.xml directly in TransferPath, without the
                        // V9FileStructure layout.
                        m_planFile = System.IO.Path.Combine(m_transferPath, "Transfer.xml");

                        if (!System.IO.File.Exists(m_planFile))
                        {
                            CreateTransfer(m_planFile);
                        }

                        ShowTransfer(m_planFile);
                    }
                }
                catch (Exception exp)
                {
                    // Any failure while creating or reading the plan is only shown as a message;
                    // the dialog still opens, with whatever controls were filled before the
                    // exception.
                    VXMessageBox.Show(exp.Message);
                }
            }

            return base.ShowDialog(owner);
        }

        /// <summary>
        /// Writes a plan with one default row: method 1, which ShowTransfer maps to FTP, sample
        /// hosts and folders, and empty passwords, which ShowTransfer leaves undecrypted because
        /// they are empty.
        /// </summary>
        private void CreateTransfer(string planFile)
        {
            TransferInfoFile transferInfo = new TransferInfoFile();

            System.Data.DataRow newRow = transferInfo.Tables["Transfer"].NewRow();
            newRow["T_Name"]           = "New plan...";
            newRow["T_Date"]           = System.DateTime.Today;
            newRow["T_Version"]        = "1.0.0.0";
            newRow["T_Description"]    = "VX merge plan transfer file";
            newRow["T_Method"]         = 1;

            newRow["T_FtpHostName"]    = "ftp://192.168.254.X";
            newRow["T_FtpUserName"]    = "FTP-User";
            newRow["T_FtpPassword"]    = "";
            newRow["T_FtpRemoteDir"]   = "/Downloads";

            newRow["T_NetHostName"]    = @"\\Server";
            newRow["T_NetUserName"]    = @"Domain\User";
            newRow["T_NetPassword"]    = "";
            newRow["T_NetRemoteDir"]   = @"\FTP-User\Downloads";

            newRow["T_FileHostName"]   = @"C:";
            newRow["T_FileUserName"]   = "";
            newRow["T_FilePassword"]   = "";
            newRow["T_FileRemoteDir"]  = @"\FTP-User\Downloads";

            // The row is added and committed before the whole set is written to planFile,
            // replacing any file of that name.
            transferInfo.Tables["Transfer"].Rows.Add(newRow);
            transferInfo.Tables["Transfer"].AcceptChanges();
            transferInfo.WriteXml(planFile);
        }

        /// <summary>
        /// Fills the controls from the first Transfer row only; further rows are ignored, and a
        /// file without rows throws, which ShowDialog catches and reports.
        /// </summary>
        private void ShowTransfer(string planFile)
        {
            TransferInfoFile transferInfo = new TransferInfoFile();
            // Read from a stream opened on the file: ReadXml(string) resolves the name as a URI, and Mono's resolver
            // drops the host of a UNC name (\\host\share\Transfer.xml was looked for at /share/Transfer.xml).
            using (System.IO.FileStream stream = System.IO.File.OpenRead(planFile))
            {
                transferInfo.ReadXml(stream);
            }
            comboTransferPlan.Text = transferInfo.Tables["Transfer"].Rows[0]["T_Name"]?.ToString() ?? "";

            // T_Method 1, 2 and 3 check FTP, network and file; any other value leaves the radios
            // as they were, which after construction is the FTP radio checked by the designer.
            switch (CoreLib.ToInt(transferInfo.Tables["Transfer"].Rows[0]["T_Method"], 0))
            {
                case 1:
                    radioFTP.Checked = true;
                    break;
                case 2:
                    radioNetwork.Checked = true;
                    break;
                case 3:
                    radioFile.Checked = true;
                    break;
            }

            textFtpHostName.Text = transferInfo.Tables["Transfer"].Rows[0]["T_FtpHostName"]?.ToString() ?? "";
            textFtpUserName.Text = transferInfo.Tables["Transfer"].Rows[0]["T_FtpUserName"]?.ToString() ?? "";

            // A stored password is decrypted only when non-empty, so an empty field stays empty
            // and never goes through DecryptString; the network password follows the same pattern,
            // and SaveTransfer encrypts under the same rule.
            string enctDatei = transferInfo.Tables["Transfer"].Rows[0]["T_FtpPassword"]?.ToString() ?? "";

            if (!string.IsNullOrEmpty(enctDatei))
            {
                enctDatei = TORLATIX.Core.Core.CryptoLib.DecryptString(enctDatei, null);
            }

            textFtpPassword.Text = enctDatei;
            textFtpRemoteDir.Text = transferInfo.Tables["Transfer"].Rows[0]["T_FtpRemoteDir"]?.ToString() ?? "";

            textNetHostName.Text = transferInfo.Tables["Transfer"].Rows[0]["T_NetHostName"]?.ToString() ?? "";
            textNetUserName.Text = transferInfo.Tables["Transfer"].Rows[0]["T_NetUserName"]?.ToString() ?? "";

            enctDatei = transferInfo.Tables["Transfer"].Rows[0]["T_NetPassword"]?.ToString() ?? "";

            if (!string.IsNullOrEmpty(enctDatei))
            {
                enctDatei = TORLATIX.Core.Core.CryptoLib.DecryptString(enctDatei, null);
            }

            textNetPassword.Text = enctDatei;
            textNetRemoteDir.Text = transferInfo.Tables["Transfer"].Rows[0]["T_NetRemoteDir"]?.ToString() ?? "";

            // File user name and password are not shown; SaveTransfer always writes them empty.
            textFileHostName.Text = transferInfo.Tables["Transfer"].Rows[0]["T_FileHostName"]?.ToString() ?? "";
            textFileRemoteDir.Text = transferInfo.Tables["Transfer"].Rows[0]["T_FileRemoteDir"]?.ToString() ?? "";
        }

        /// <summary>
        /// Builds a fresh single-row set from the controls and overwrites planFile with it, so
        /// nothing from the previous file survives; T_Date becomes today's date and T_Version and
        /// T_Description are fixed texts.
        /// </summary>
        private void SaveTransfer(string planFile)
        {
            TransferInfoFile transferInfo = new TransferInfoFile();

            System.Data.DataRow newRow = transferInfo.Tables["Transfer"].NewRow();
            newRow["T_Name"]           = comboTransferPlan.Text;
            newRow["T_Date"]           = System.DateTime.Today;
            newRow["T_Version"]        = "1.0.0.0";
            newRow["T_Description"]    = "VX merge plan transfer file";

            // Stays 1 (FTP) when no radio is checked; the 1, 2, 3 mapping must stay in step with
            // the switch in ShowTransfer.
            int method = 1;

            if (radioFTP.Checked)
            {
                method = 1;
            }
            else if (radioNetwork.Checked)
            {
                method = 2;
            }
            else if (radioFile.Checked)
            {
                method = 3;
            }

            newRow["T_Method"]         = method;

            newRow["T_FtpHostName"]    = textFtpHostName.Text;
            newRow["T_FtpUserName"]    = textFtpUserName.Text;
            // A non-empty password is encrypted before storing, an empty one is written as an
            // empty string, which ShowTransfer reads back as empty without decrypting.
            newRow["T_FtpPassword"]    = string.IsNullOrEmpty(textFtpPassword.Text)    ? ""  : TORLATIX.Core.Core.CryptoLib.EncryptString(textFtpPassword.Text, null);
            newRow["T_FtpRemoteDir"]   = textFtpRemoteDir.Text;

            newRow["T_NetHostName"]    = textNetHostName.Text;
            newRow["T_NetUserName"]    = textNetUserName.Text;
            newRow["T_NetPassword"]    = string.IsNullOrEmpty(textNetPassword.Text)    ? ""  : TORLATIX.Core.Core.CryptoLib.EncryptString(textNetPassword.Text, null);
            newRow["T_NetRemoteDir"]   = textNetRemoteDir.Text;

            newRow["T_FileHostName"]   = textFileHostName.Text;
            newRow["T_FileUserName"]   = "";
            newRow["T_FilePassword"]   = "";
            newRow["T_FileRemoteDir"]  = textFileRemoteDir.Text;

            transferInfo.Tables["Transfer"].Rows.Add(newRow);
            transferInfo.Tables["Transfer"].AcceptChanges();
            transferInfo.WriteXml(planFile);
        }

        /// <summary>
        /// Starts the service host listener once the form is visible; DoEvents first lets the form
        /// finish painting before the configuration read and the listener start.
        /// </summary>
        private void TransferInfo_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();

            // Takes the first value of the ServiceHostSubscriber setting; an empty value means no
            // listener, and the service host icon shows UnknownE instead.
            string hubService = TORLATIXCommon.Application.Configuration.GetSetting("ServiceHostSubscriber").Scalar<string>(0);

            if (!string.IsNullOrEmpty(hubService))
            {
                labelServiceHost.Text = hubService;
                m_subscriber = new ServiceHostSubscriber(new string[] { hubService });
                // The handler is attached before StartListener, so it is in place for the first
                // message the listener delivers.
                m_subscriber.MessageHandler += MessageReceiver;
                m_subscriber.StartListener();
            }
            else
            {
                picServiceHostStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("UnknownE");
            }
        }

        /// <summary>
        /// Stops the listener before detaching the handler and disposing it, then clears the field
        /// so nothing further is released on a later close.
        /// </summary>
        private void TransferInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!object.ReferenceEquals(m_subscriber, null))
            {
                m_subscriber.StopListener();

                m_subscriber.MessageHandler -= MessageReceiver;
                m_subscriber.Dispose();
            }

            m_subscriber = null;
        }

        private void textFtpHostName_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Trailing slashes and backslashes are removed, e.g. /Downloads/ becomes /Downloads; a
        /// value made only of separators becomes empty.
        /// </summary>
        private void textFtpRemoteDir_Validated(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textFtpRemoteDir.Text))
            {
                textFtpRemoteDir.Text = textFtpRemoteDir.Text.TrimEnd(new char[] { '/', '\\' });
            }
        }

        /// <summary>
        /// Makes the UNC name start with two backslashes and end without a separator, e.g. Server\
        /// becomes \\Server\ and then \\Server; a lone backslash becomes three and is then trimmed
        /// to empty.
        /// </summary>
        private void textNetHostName_Validated(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textNetHostName.Text))
            {
                if (!textNetHostName.Text.StartsWith(@"\\"))
                {
                    textNetHostName.Text = @"\\" + textNetHostName.Text;
                }

                textNetHostName.Text = textNetHostName.Text.TrimEnd(new char[] { '/', '\\' });
            }
        }

        /// <summary>
        /// Same trailing trim as the FTP folder, e.g. \FTP-User\Downloads\ becomes
        /// \FTP-User\Downloads.
        /// </summary>
        private void textNetRemoteDir_Validated(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textNetRemoteDir.Text))
            {
                textNetRemoteDir.Text = textNetRemoteDir.Text.TrimEnd(new char[] { '/', '\\' });
            }
        }

        /// <summary>
        /// Unlike the folder fields, separators are trimmed at both ends, e.g. \C:\ becomes C:.
        /// </summary>
        private void textFileHostName_Validated(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textFileHostName.Text))
            {
                textFileHostName.Text = textFileHostName.Text.Trim(new char[] { '/', '\\' });
            }
        }

        private void textFileRemoteDir_Validated(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textFileRemoteDir.Text))
            {
                textFileRemoteDir.Text = textFileRemoteDir.Text.TrimEnd(new char[] { '/', '\\' });
            }
        }

        /// <summary>
        /// Probes the FTP, network and file targets one after the other on the UI thread and sets
        /// each row's icons to OK, NotOK or UnknownE; the waiting label and cursor are set and
        /// DoEvents pumps messages so they appear before the blocking checks.
        /// </summary>
        private void btnCheckAllHosts_Click(object sender, EventArgs e)
        {
            labelCheckingHosts.Visible = true;
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();

            string ip;
            string port;

            // FTP is probed only when host, user and password are all filled; otherwise all three
            // FTP icons show UnknownE.
            if ((!string.IsNullOrEmpty(textFtpHostName.Text)) && (!string.IsNullOrEmpty(textFtpUserName.Text)) && (!string.IsNullOrEmpty(textFtpPassword.Text)))
            {
                // Each step runs only after the previous one succeeded: CheckHost with 3000 as
                // timeout, then Open with the credentials, then ExistsDirectory; when a step
                // fails, the icons of the later steps keep whatever image they had before.
                if (ServiceHostTransfer.CheckHost(textFtpHostName.Text, out ip, out port, 3000))
                {
                    picFtpHostStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("OK");

                    // The using block disposes the connection whether or not Open succeeds.
                    using (ServiceHostTransfer cn = new ServiceHostTransfer(ServiceHostTransferType.FTPTransfer, 0))
                    {
                        if (cn.Open(textFtpHostName.Text, textFtpUserName.Text, textFtpPassword.Text, 3000))
                        {
                            picFtpUserStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("OK");

                            // An empty remote folder is not checked and shows UnknownE, even when
                            // the login succeeded.
                            if (!string.IsNullOrEmpty(textFtpRemoteDir.Text))
                            {
                                if (cn.ExistsDirectory(textFtpRemoteDir.Text))
                                {
                                    picFtpDirStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("OK");
                                }
                                else
                                {
                                    picFtpDirStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("NotOK");
                                }
                            }
                            else
                            {
                                picFtpDirStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("UnknownE");
                            }
                        }
                        else
                        {
                            picFtpUserStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("NotOK");
                        }
                    }
                }
                else
                {
                    picFtpHostStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("NotOK");
                }
            }
            else
            {
                picFtpHostStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("UnknownE");
                picFtpUserStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("UnknownE");
                picFtpDirStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("UnknownE");
            }

            // Lets the FTP icons repaint before the network check starts.
            Application.DoEvents();

            // Same three-step probe for the network share, using the NetTransfer type.
            if ((!string.IsNullOrEmpty(textNetHostName.Text)) && (!string.IsNullOrEmpty(textNetUserName.Text)) && (!string.IsNullOrEmpty(textNetPassword.Text)))
            {
                if (ServiceHostTransfer.CheckHost(textNetHostName.Text, out ip, out port, 3000))
                {
                    picNetHostStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("OK");

                    using (ServiceHostTransfer cn = new ServiceHostTransfer(ServiceHostTransferType.NetTransfer, 0))
                    {
                        if (cn.Open(textNetHostName.Text, textNetUserName.Text, textNetPassword.Text, 3000))
                        {
                            picNetUserStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("OK");

                            if (!string.IsNullOrEmpty(textNetRemoteDir.Text))
                            {
                                if (cn.ExistsDirectory(textNetRemoteDir.Text))
                                {
                                    picNetDirStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("OK");
                                }
                                else
                                {
                                    picNetDirStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("NotOK");
                                }
                            }
                            else
                            {
                                picNetDirStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("UnknownE");
                            }
                        }
                        else
                        {
                            picNetUserStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("NotOK");
                        }
                    }
                }
                else
                {
                    picNetHostStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("NotOK");
                }
            }
            else
            {
                picNetHostStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("UnknownE");
                picNetUserStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("UnknownE");
                picNetDirStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("UnknownE");
            }

            Application.DoEvents();

            // The file target needs only the drive name: there is no CheckHost step, Open gets
            // anonymous and a null password, and ExistsDirectory runs even for an empty folder;
            // with an empty drive name only the host icon is reset to UnknownE and the folder icon
            // keeps its previous image.
            if (!string.IsNullOrEmpty(textFileHostName.Text))
            {
                using (ServiceHostTransfer cn = new ServiceHostTransfer(ServiceHostTransferType.FileTransfer, 0))
                {
                    if (cn.Open(textFileHostName.Text, "anonymous", null, 3000))
                    {
                        picFileHostStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("OK");

                        if (cn.ExistsDirectory(textFileRemoteDir.Text))
                        {
                            picFileDirStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("OK");
                        }
                        else
                        {
                            picFileDirStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("NotOK");
                        }
                    }
                    else
                    {
                        picFileHostStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("NotOK");
                    }
                }
            }
            else
            {
                picFileHostStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("UnknownE");
            }

            labelCheckingHosts.Visible = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Saves back to the m_planFile resolved in ShowDialog and closes with OK; in modes other
        /// than 1 and 2 nothing is written, but the result is still OK.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            if (m_mode == 1)
            {
                // An empty combo keeps the previous TransferPlanName, while the saved file still
                // gets the empty text as T_Name.
                if (!string.IsNullOrEmpty(comboTransferPlan.Text))
                {
                    m_transferPlanName = comboTransferPlan.Text;
                }

                SaveTransfer(m_planFile);
            }
            else if (m_mode == 2)
            {
                SaveTransfer(m_planFile);
            }

            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Acts on service host messages only while m_refreshSubscriber is set; PoolJobs is the
        /// only handled type, DoneJobs and FailedJobs are accepted and ignored.
        /// </summary>
        private void MessageReceiver(object sender, string status, string messageType, string[] messages)
        {
            if (m_refreshSubscriber)
            {
                switch (messageType)
                {
                    case "PoolJobs":
                        // Becomes true when a listed merger job has the same name as the current
                        // combo text; it decides the service host status icon.
                        bool isOk = false;

                        if (!object.ReferenceEquals(messages, null))
                        {
                            foreach (string message in messages)
                            {
                                // Each message is turned into a job; null results are skipped, and
                                // only jobs whose JobParams contain a MergerJobParams entry are
                                // listed.
                                ServiceHostJob job = (ServiceHostJob)ServiceHostHelper.SerialToJob(message);

                                if (!object.ReferenceEquals(job, null))
                                {
                                    if (job.JobParams?.Exists(p => p is MergerJobParams) == true)
                                    {
                                        // Names are appended in message order without a duplicate
                                        // check; the one-shot gate keeps a second batch from being
                                        // appended.
                                        comboTransferPlan.Items.Add(job.Name);

                                        if (comboTransferPlan.Text == job.Name)
                                        {
                                            isOk = true;
                                        }
                                    }
                                }
                            }
                        }

                        // A null message list or no matching name gives NotOK, e.g. combo text
                        // Plan A with pooled merger jobs Plan B and Plan C.
                        if (isOk)
                        {
                            picServiceHostStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("OK");
                        }
                        else
                        {
                            picServiceHostStatus.Image = global::ValvaRia.SharedResources.Resources.StatusIcon16x16("NotOK");
                        }

                        // Cleared after the first PoolJobs message, so later pool updates change
                        // neither the combo list nor the icon.
                        m_refreshSubscriber = false;
                        break;
                    case "DoneJobs":
                        break;
                    case "FailedJobs":
                        break;
                }
            }
        }

        #region Properties

        /// <summary>
        /// Set before ShowDialog; it appears in the window title.
        /// </summary>
        public string TransferName
        {
            get
            {
                return m_transferName;
            }
            set
            {
                m_transferName = value;
            }
        }

        /// <summary>
        /// Read only in ShowDialog, so it has to be set before that call; empty means no plan is
        /// loaded.
        /// </summary>
        public string TransferPath
        {
            get
            {
                return m_transferPath;
            }
            set
            {
                m_transferPath = value;
            }
        }

        /// <summary>
        /// In mode 1 the value set before ShowDialog becomes the combo text, and after OK it holds
        /// the combo text when that text was non-empty.
        /// </summary>
        public string TransferPlanName
        {
            get
            {
                return m_transferPlanName;
            }
            set
            {
                m_transferPlanName = value;
            }
        }

        #endregion

        /// <summary>
        /// Closes the modal form with Cancel; nothing is written to the plan file.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Bereinigt alle verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose, not on the finalizer
            // path where disposing is false.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponanten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.labelTransferPlan = new System.Windows.Forms.Label();
            this.groupTransferMethod = new System.Windows.Forms.GroupBox();
            this.labelCheckingHosts = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.picFileDirStatus = new System.Windows.Forms.PictureBox();
            this.textFileRemoteDir = new System.Windows.Forms.TextBox();
            this.labelFileRemoteDir = new System.Windows.Forms.Label();
            this.picFileHostStatus = new System.Windows.Forms.PictureBox();
            this.picNetDirStatus = new System.Windows.Forms.PictureBox();
            this.picNetUserStatus = new System.Windows.Forms.PictureBox();
            this.picNetHostStatus = new System.Windows.Forms.PictureBox();
            this.picFtpDirStatus = new System.Windows.Forms.PictureBox();
            this.picFtpUserStatus = new System.Windows.Forms.PictureBox();
            this.picFtpHostStatus = new System.Windows.Forms.PictureBox();
            this.textFileHostName = new System.Windows.Forms.TextBox();
            this.labelFileHostName = new System.Windows.Forms.Label();
            this.textNetRemoteDir = new System.Windows.Forms.TextBox();
            this.labelNetRemoteDir = new System.Windows.Forms.Label();
            this.textNetPassword = new System.Windows.Forms.TextBox();
            this.labelNetPassword = new System.Windows.Forms.Label();
            this.textNetUserName = new System.Windows.Forms.TextBox();
            this.labelNetUserName = new System.Windows.Forms.Label();
            this.textNetHostName = new System.Windows.Forms.TextBox();
            this.labelNetHostName = new System.Windows.Forms.Label();
            this.textFtpRemoteDir = new System.Windows.Forms.TextBox();
            this.labelFtpRemoteDir = new System.Windows.Forms.Label();
            this.textFtpPassword = new System.Windows.Forms.TextBox();
            this.labelFtpPassword = new System.Windows.Forms.Label();
            this.textFtpUserName = new System.Windows.Forms.TextBox();
            this.labelFtpUserName = new System.Windows.Forms.Label();
            this.textFtpHostName = new System.Windows.Forms.TextBox();
            this.labelFtpHostName = new System.Windows.Forms.Label();
            this.radioFile = new System.Windows.Forms.RadioButton();
            this.radioNetwork = new System.Windows.Forms.RadioButton();
            this.radioFTP = new System.Windows.Forms.RadioButton();
            this.comboTransferPlan = new System.Windows.Forms.ComboBox();
            this.labelServiceHost = new System.Windows.Forms.Label();
            this.picServiceHostStatus = new System.Windows.Forms.PictureBox();
            this.btnCheckAllHosts = new TORLATIX.Core.UI.ButtonBase();
            this.labelTransferInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.groupTransferMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFileDirStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileHostStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNetDirStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNetUserStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNetHostStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFtpDirStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFtpUserStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFtpHostStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picServiceHostStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(707, 4);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(503, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(605, 4);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnCheckAllHosts);
            this.panelBottom.Location = new System.Drawing.Point(0, 601);
            this.panelBottom.Size = new System.Drawing.Size(811, 50);
            this.panelBottom.Controls.SetChildIndex(this.cmdCancel, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOk, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdHelp, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdSave, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdDelete, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOpenFile, 0);
            this.panelBottom.Controls.SetChildIndex(this.btnCheckAllHosts, 0);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.labelTransferInfo);
            this.panelContent.Controls.Add(this.picServiceHostStatus);
            this.panelContent.Controls.Add(this.labelServiceHost);
            this.panelContent.Controls.Add(this.comboTransferPlan);
            this.panelContent.Controls.Add(this.groupTransferMethod);
            this.panelContent.Controls.Add(this.labelTransferPlan);
            this.panelContent.Size = new System.Drawing.Size(811, 565);
            // 
            // labelTransferPlan
            // 
            this.labelTransferPlan.AutoSize = true;
            this.labelTransferPlan.Location = new System.Drawing.Point(147, 21);
            this.labelTransferPlan.Name = "labelTransferPlan";
            this.labelTransferPlan.Size = new System.Drawing.Size(72, 13);
            this.labelTransferPlan.TabIndex = 0;
            this.labelTransferPlan.Text = "Transfer plan:";
            // 
            // groupTransferMethod
            // 
            this.groupTransferMethod.Controls.Add(this.labelCheckingHosts);
            this.groupTransferMethod.Controls.Add(this.label6);
            this.groupTransferMethod.Controls.Add(this.label5);
            this.groupTransferMethod.Controls.Add(this.label4);
            this.groupTransferMethod.Controls.Add(this.label3);
            this.groupTransferMethod.Controls.Add(this.label2);
            this.groupTransferMethod.Controls.Add(this.label1);
            this.groupTransferMethod.Controls.Add(this.picFileDirStatus);
            this.groupTransferMethod.Controls.Add(this.textFileRemoteDir);
            this.groupTransferMethod.Controls.Add(this.labelFileRemoteDir);
            this.groupTransferMethod.Controls.Add(this.picFileHostStatus);
            this.groupTransferMethod.Controls.Add(this.picNetDirStatus);
            this.groupTransferMethod.Controls.Add(this.picNetUserStatus);
            this.groupTransferMethod.Controls.Add(this.picNetHostStatus);
            this.groupTransferMethod.Controls.Add(this.picFtpDirStatus);
            this.groupTransferMethod.Controls.Add(this.picFtpUserStatus);
            this.groupTransferMethod.Controls.Add(this.picFtpHostStatus);
            this.groupTransferMethod.Controls.Add(this.textFileHostName);
            this.groupTransferMethod.Controls.Add(this.labelFileHostName);
            this.groupTransferMethod.Controls.Add(this.textNetRemoteDir);
            this.groupTransferMethod.Controls.Add(this.labelNetRemoteDir);
            this.groupTransferMethod.Controls.Add(this.textNetPassword);
            this.groupTransferMethod.Controls.Add(this.labelNetPassword);
            this.groupTransferMethod.Controls.Add(this.textNetUserName);
            this.groupTransferMethod.Controls.Add(this.labelNetUserName);
            this.groupTransferMethod.Controls.Add(this.textNetHostName);
            this.groupTransferMethod.Controls.Add(this.labelNetHostName);
            this.groupTransferMethod.Controls.Add(this.textFtpRemoteDir);
            this.groupTransferMethod.Controls.Add(this.labelFtpRemoteDir);
            this.groupTransferMethod.Controls.Add(this.textFtpPassword);
            this.groupTransferMethod.Controls.Add(this.labelFtpPassword);
            this.groupTransferMethod.Controls.Add(this.textFtpUserName);
            this.groupTransferMethod.Controls.Add(this.labelFtpUserName);
            this.groupTransferMethod.Controls.Add(this.textFtpHostName);
            this.groupTransferMethod.Controls.Add(this.labelFtpHostName);
            this.groupTransferMethod.Controls.Add(this.radioFile);
            this.groupTransferMethod.Controls.Add(this.radioNetwork);
            this.groupTransferMethod.Controls.Add(this.radioFTP);
            this.groupTransferMethod.Enabled = false;
            this.groupTransferMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupTransferMethod.Location = new System.Drawing.Point(12, 63);
            this.groupTransferMethod.Name = "groupTransferMethod";
            this.groupTransferMethod.Size = new System.Drawing.Size(781, 401);
            this.groupTransferMethod.TabIndex = 3;
            this.groupTransferMethod.TabStop = false;
            this.groupTransferMethod.Text = "Transfer method";
            // 
            // labelCheckingHosts
            // 
            this.labelCheckingHosts.BackColor = System.Drawing.SystemColors.Info;
            this.labelCheckingHosts.ForeColor = System.Drawing.Color.Red;
            this.labelCheckingHosts.Location = new System.Drawing.Point(258, 188);
            this.labelCheckingHosts.Name = "labelCheckingHosts";
            this.labelCheckingHosts.Size = new System.Drawing.Size(286, 69);
            this.labelCheckingHosts.TabIndex = 28;
            this.labelCheckingHosts.Text = "Checking hosts, please wait...";
            this.labelCheckingHosts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelCheckingHosts.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label6.Location = new System.Drawing.Point(576, 356);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(179, 13);
            this.label6.TabIndex = 38;
            this.label6.Text = "e.g. \\Uploads\\Projects, \\Downloads";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label5.Location = new System.Drawing.Point(576, 330);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "e.g. C:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label4.Location = new System.Drawing.Point(576, 263);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(131, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "e.g. Uploads, \\Downloads";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label3.Location = new System.Drawing.Point(576, 185);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 35;
            this.label3.Text = "e.g. \\\\Server";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label2.Location = new System.Drawing.Point(576, 122);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 13);
            this.label2.TabIndex = 34;
            this.label2.Text = "e.g. Uploads, /Downloads";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Location = new System.Drawing.Point(576, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 33;
            this.label1.Text = "e.g. ftp://x.x.x.x";
            // 
            // picFileDirStatus
            // 
            this.picFileDirStatus.Location = new System.Drawing.Point(550, 353);
            this.picFileDirStatus.Name = "picFileDirStatus";
            this.picFileDirStatus.Size = new System.Drawing.Size(20, 20);
            this.picFileDirStatus.TabIndex = 32;
            this.picFileDirStatus.TabStop = false;
            // 
            // textFileRemoteDir
            // 
            this.textFileRemoteDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textFileRemoteDir.Location = new System.Drawing.Point(269, 353);
            this.textFileRemoteDir.Name = "textFileRemoteDir";
            this.textFileRemoteDir.Size = new System.Drawing.Size(266, 20);
            this.textFileRemoteDir.TabIndex = 22;
            this.textFileRemoteDir.Validated += new System.EventHandler(this.textFileRemoteDir_Validated);
            // 
            // labelFileRemoteDir
            // 
            this.labelFileRemoteDir.AutoSize = true;
            this.labelFileRemoteDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFileRemoteDir.Location = new System.Drawing.Point(135, 356);
            this.labelFileRemoteDir.Name = "labelFileRemoteDir";
            this.labelFileRemoteDir.Size = new System.Drawing.Size(90, 13);
            this.labelFileRemoteDir.TabIndex = 21;
            this.labelFileRemoteDir.Text = "Remote directory:";
            // 
            // picFileHostStatus
            // 
            this.picFileHostStatus.Location = new System.Drawing.Point(550, 327);
            this.picFileHostStatus.Name = "picFileHostStatus";
            this.picFileHostStatus.Size = new System.Drawing.Size(20, 20);
            this.picFileHostStatus.TabIndex = 27;
            this.picFileHostStatus.TabStop = false;
            // 
            // picNetDirStatus
            // 
            this.picNetDirStatus.Location = new System.Drawing.Point(550, 260);
            this.picNetDirStatus.Name = "picNetDirStatus";
            this.picNetDirStatus.Size = new System.Drawing.Size(20, 20);
            this.picNetDirStatus.TabIndex = 26;
            this.picNetDirStatus.TabStop = false;
            // 
            // picNetUserStatus
            // 
            this.picNetUserStatus.Location = new System.Drawing.Point(550, 208);
            this.picNetUserStatus.Name = "picNetUserStatus";
            this.picNetUserStatus.Size = new System.Drawing.Size(20, 20);
            this.picNetUserStatus.TabIndex = 25;
            this.picNetUserStatus.TabStop = false;
            // 
            // picNetHostStatus
            // 
            this.picNetHostStatus.Location = new System.Drawing.Point(550, 182);
            this.picNetHostStatus.Name = "picNetHostStatus";
            this.picNetHostStatus.Size = new System.Drawing.Size(20, 20);
            this.picNetHostStatus.TabIndex = 24;
            this.picNetHostStatus.TabStop = false;
            // 
            // picFtpDirStatus
            // 
            this.picFtpDirStatus.Location = new System.Drawing.Point(550, 119);
            this.picFtpDirStatus.Name = "picFtpDirStatus";
            this.picFtpDirStatus.Size = new System.Drawing.Size(20, 20);
            this.picFtpDirStatus.TabIndex = 23;
            this.picFtpDirStatus.TabStop = false;
            // 
            // picFtpUserStatus
            // 
            this.picFtpUserStatus.Location = new System.Drawing.Point(550, 67);
            this.picFtpUserStatus.Name = "picFtpUserStatus";
            this.picFtpUserStatus.Size = new System.Drawing.Size(20, 20);
            this.picFtpUserStatus.TabIndex = 22;
            this.picFtpUserStatus.TabStop = false;
            // 
            // picFtpHostStatus
            // 
            this.picFtpHostStatus.Location = new System.Drawing.Point(550, 41);
            this.picFtpHostStatus.Name = "picFtpHostStatus";
            this.picFtpHostStatus.Size = new System.Drawing.Size(20, 20);
            this.picFtpHostStatus.TabIndex = 21;
            this.picFtpHostStatus.TabStop = false;
            // 
            // textFileHostName
            // 
            this.textFileHostName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textFileHostName.Location = new System.Drawing.Point(269, 327);
            this.textFileHostName.Name = "textFileHostName";
            this.textFileHostName.Size = new System.Drawing.Size(266, 20);
            this.textFileHostName.TabIndex = 20;
            this.textFileHostName.Validated += new System.EventHandler(this.textFileHostName_Validated);
            // 
            // labelFileHostName
            // 
            this.labelFileHostName.AutoSize = true;
            this.labelFileHostName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFileHostName.Location = new System.Drawing.Point(135, 330);
            this.labelFileHostName.Name = "labelFileHostName";
            this.labelFileHostName.Size = new System.Drawing.Size(70, 13);
            this.labelFileHostName.TabIndex = 19;
            this.labelFileHostName.Text = "Drive (name):";
            // 
            // textNetRemoteDir
            // 
            this.textNetRemoteDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textNetRemoteDir.Location = new System.Drawing.Point(269, 260);
            this.textNetRemoteDir.Name = "textNetRemoteDir";
            this.textNetRemoteDir.Size = new System.Drawing.Size(266, 20);
            this.textNetRemoteDir.TabIndex = 17;
            this.textNetRemoteDir.Validated += new System.EventHandler(this.textNetRemoteDir_Validated);
            // 
            // labelNetRemoteDir
            // 
            this.labelNetRemoteDir.AutoSize = true;
            this.labelNetRemoteDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNetRemoteDir.Location = new System.Drawing.Point(135, 263);
            this.labelNetRemoteDir.Name = "labelNetRemoteDir";
            this.labelNetRemoteDir.Size = new System.Drawing.Size(90, 13);
            this.labelNetRemoteDir.TabIndex = 16;
            this.labelNetRemoteDir.Text = "Remote directory:";
            // 
            // textNetPassword
            // 
            this.textNetPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textNetPassword.Location = new System.Drawing.Point(269, 234);
            this.textNetPassword.Name = "textNetPassword";
            this.textNetPassword.PasswordChar = '*';
            this.textNetPassword.Size = new System.Drawing.Size(266, 20);
            this.textNetPassword.TabIndex = 15;
            // 
            // labelNetPassword
            // 
            this.labelNetPassword.AutoSize = true;
            this.labelNetPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNetPassword.Location = new System.Drawing.Point(135, 237);
            this.labelNetPassword.Name = "labelNetPassword";
            this.labelNetPassword.Size = new System.Drawing.Size(56, 13);
            this.labelNetPassword.TabIndex = 14;
            this.labelNetPassword.Text = "Password:";
            // 
            // textNetUserName
            // 
            this.textNetUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textNetUserName.Location = new System.Drawing.Point(269, 208);
            this.textNetUserName.Name = "textNetUserName";
            this.textNetUserName.Size = new System.Drawing.Size(266, 20);
            this.textNetUserName.TabIndex = 13;
            // 
            // labelNetUserName
            // 
            this.labelNetUserName.AutoSize = true;
            this.labelNetUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNetUserName.Location = new System.Drawing.Point(135, 211);
            this.labelNetUserName.Name = "labelNetUserName";
            this.labelNetUserName.Size = new System.Drawing.Size(61, 13);
            this.labelNetUserName.TabIndex = 12;
            this.labelNetUserName.Text = "User name:";
            // 
            // textNetHostName
            // 
            this.textNetHostName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textNetHostName.Location = new System.Drawing.Point(269, 182);
            this.textNetHostName.Name = "textNetHostName";
            this.textNetHostName.Size = new System.Drawing.Size(266, 20);
            this.textNetHostName.TabIndex = 11;
            this.textNetHostName.Validated += new System.EventHandler(this.textNetHostName_Validated);
            // 
            // labelNetHostName
            // 
            this.labelNetHostName.AutoSize = true;
            this.labelNetHostName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNetHostName.Location = new System.Drawing.Point(135, 185);
            this.labelNetHostName.Name = "labelNetHostName";
            this.labelNetHostName.Size = new System.Drawing.Size(62, 13);
            this.labelNetHostName.TabIndex = 10;
            this.labelNetHostName.Text = "UNC name:";
            // 
            // textFtpRemoteDir
            // 
            this.textFtpRemoteDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textFtpRemoteDir.Location = new System.Drawing.Point(269, 119);
            this.textFtpRemoteDir.Name = "textFtpRemoteDir";
            this.textFtpRemoteDir.Size = new System.Drawing.Size(266, 20);
            this.textFtpRemoteDir.TabIndex = 8;
            this.textFtpRemoteDir.Validated += new System.EventHandler(this.textFtpRemoteDir_Validated);
            // 
            // labelFtpRemoteDir
            // 
            this.labelFtpRemoteDir.AutoSize = true;
            this.labelFtpRemoteDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFtpRemoteDir.Location = new System.Drawing.Point(135, 122);
            this.labelFtpRemoteDir.Name = "labelFtpRemoteDir";
            this.labelFtpRemoteDir.Size = new System.Drawing.Size(90, 13);
            this.labelFtpRemoteDir.TabIndex = 7;
            this.labelFtpRemoteDir.Text = "Remote directory:";
            // 
            // textFtpPassword
            // 
            this.textFtpPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textFtpPassword.Location = new System.Drawing.Point(269, 93);
            this.textFtpPassword.Name = "textFtpPassword";
            this.textFtpPassword.PasswordChar = '*';
            this.textFtpPassword.Size = new System.Drawing.Size(266, 20);
            this.textFtpPassword.TabIndex = 6;
            // 
            // labelFtpPassword
            // 
            this.labelFtpPassword.AutoSize = true;
            this.labelFtpPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFtpPassword.Location = new System.Drawing.Point(135, 96);
            this.labelFtpPassword.Name = "labelFtpPassword";
            this.labelFtpPassword.Size = new System.Drawing.Size(56, 13);
            this.labelFtpPassword.TabIndex = 5;
            this.labelFtpPassword.Text = "Password:";
            // 
            // textFtpUserName
            // 
            this.textFtpUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textFtpUserName.Location = new System.Drawing.Point(269, 67);
            this.textFtpUserName.Name = "textFtpUserName";
            this.textFtpUserName.Size = new System.Drawing.Size(266, 20);
            this.textFtpUserName.TabIndex = 4;
            // 
            // labelFtpUserName
            // 
            this.labelFtpUserName.AutoSize = true;
            this.labelFtpUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFtpUserName.Location = new System.Drawing.Point(135, 70);
            this.labelFtpUserName.Name = "labelFtpUserName";
            this.labelFtpUserName.Size = new System.Drawing.Size(61, 13);
            this.labelFtpUserName.TabIndex = 3;
            this.labelFtpUserName.Text = "User name:";
            // 
            // textFtpHostName
            // 
            this.textFtpHostName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textFtpHostName.Location = new System.Drawing.Point(269, 41);
            this.textFtpHostName.Name = "textFtpHostName";
            this.textFtpHostName.Size = new System.Drawing.Size(266, 20);
            this.textFtpHostName.TabIndex = 2;
            this.textFtpHostName.Validated += new System.EventHandler(this.textFtpHostName_Validated);
            // 
            // labelFtpHostName
            // 
            this.labelFtpHostName.AutoSize = true;
            this.labelFtpHostName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFtpHostName.Location = new System.Drawing.Point(135, 44);
            this.labelFtpHostName.Name = "labelFtpHostName";
            this.labelFtpHostName.Size = new System.Drawing.Size(61, 13);
            this.labelFtpHostName.TabIndex = 1;
            this.labelFtpHostName.Text = "Host name:";
            // 
            // radioFile
            // 
            this.radioFile.AutoSize = true;
            this.radioFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioFile.Location = new System.Drawing.Point(13, 328);
            this.radioFile.Name = "radioFile";
            this.radioFile.Size = new System.Drawing.Size(44, 17);
            this.radioFile.TabIndex = 18;
            this.radioFile.Text = "File:";
            this.radioFile.UseVisualStyleBackColor = true;
            // 
            // radioNetwork
            // 
            this.radioNetwork.AutoSize = true;
            this.radioNetwork.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioNetwork.Location = new System.Drawing.Point(13, 183);
            this.radioNetwork.Name = "radioNetwork";
            this.radioNetwork.Size = new System.Drawing.Size(68, 17);
            this.radioNetwork.TabIndex = 9;
            this.radioNetwork.Text = "Network:";
            this.radioNetwork.UseVisualStyleBackColor = true;
            // 
            // radioFTP
            // 
            this.radioFTP.AutoSize = true;
            this.radioFTP.Checked = true;
            this.radioFTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioFTP.Location = new System.Drawing.Point(13, 42);
            this.radioFTP.Name = "radioFTP";
            this.radioFTP.Size = new System.Drawing.Size(48, 17);
            this.radioFTP.TabIndex = 0;
            this.radioFTP.TabStop = true;
            this.radioFTP.Text = "FTP:";
            this.radioFTP.UseVisualStyleBackColor = true;
            // 
            // comboTransferPlan
            // 
            this.comboTransferPlan.FormattingEnabled = true;
            this.comboTransferPlan.Location = new System.Drawing.Point(281, 18);
            this.comboTransferPlan.Name = "comboTransferPlan";
            this.comboTransferPlan.Size = new System.Drawing.Size(266, 21);
            this.comboTransferPlan.TabIndex = 1;
            // 
            // labelServiceHost
            // 
            this.labelServiceHost.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelServiceHost.Location = new System.Drawing.Point(278, 42);
            this.labelServiceHost.Name = "labelServiceHost";
            this.labelServiceHost.Size = new System.Drawing.Size(202, 19);
            this.labelServiceHost.TabIndex = 2;
            // 
            // picServiceHostStatus
            // 
            this.picServiceHostStatus.Location = new System.Drawing.Point(562, 19);
            this.picServiceHostStatus.Name = "picServiceHostStatus";
            this.picServiceHostStatus.Size = new System.Drawing.Size(20, 20);
            this.picServiceHostStatus.TabIndex = 39;
            this.picServiceHostStatus.TabStop = false;
            // 
            // btnCheckAllHosts
            // 
            appearance1.Image = global::TORLATIX.ValvaRia.Properties.Resources.RefreshList;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnCheckAllHosts.Appearance = appearance1;
            this.btnCheckAllHosts.ImageSize = new System.Drawing.Size(32, 32);
            this.btnCheckAllHosts.Location = new System.Drawing.Point(312, 4);
            this.btnCheckAllHosts.Name = "btnCheckAllHosts";
            this.btnCheckAllHosts.Size = new System.Drawing.Size(100, 44);
            this.btnCheckAllHosts.TabIndex = 6;
            this.btnCheckAllHosts.TooltipText = "";
            this.btnCheckAllHosts.TooltipTitle = "";
            this.btnCheckAllHosts.Click += new System.EventHandler(this.btnCheckAllHosts_Click);
            // 
            // labelTransferInfo
            // 
            this.labelTransferInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTransferInfo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelTransferInfo.Location = new System.Drawing.Point(12, 480);
            this.labelTransferInfo.Name = "labelTransferInfo";
            this.labelTransferInfo.Size = new System.Drawing.Size(781, 73);
            this.labelTransferInfo.TabIndex = 40;
            this.labelTransferInfo.Text = "The transfer method per project is for future use only. For the current version " +
    "use the common transfer method configuration from the expert tab. ";
            // 
            // TransferInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 651);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransferInfo_FormClosing);
            this.Shown += new System.EventHandler(this.TransferInfo_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.groupTransferMethod.ResumeLayout(false);
            this.groupTransferMethod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFileDirStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileHostStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNetDirStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNetUserStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNetHostStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFtpDirStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFtpUserStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFtpHostStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picServiceHostStatus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
