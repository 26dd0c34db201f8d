/*
 * A dialog for changing the stored login of the current project directory and the meta login of
 * the project found through it. The caller sets CurrentProjectDir and then calls ShowDialog, which
 * fills in the user names and decrypted passwords. It also opens a UserDatabase on the directory's
 * connection to find the current project. On OK, each checked group copies its non-empty fields
 * back, encrypting passwords, and commits to the system database or the user database. A failed
 * commit shows its state dump, and the success message appears only when no commit failed.
 */
#region --- Using directives ---
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
#endregion

namespace TORLATIX.ValvaRia.UI
{
    public class ProjectPropertiesUserPW : DialogBase
    {
        #region --- Constants ---
        /// <summary>
        /// Key under which every caption and message of this dialog is looked up in Translation;
        /// the last argument is the fallback text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.ProjectPropertiesUserPW";
        #endregion

        #region --- Members ---
        /// <summary>
        /// Set on the first Dispose so that later calls return at once.
        /// </summary>
        private bool m_disposed;
        private SystemDatabase m_systemDatabase;
        /// <summary>
        /// Opened in ShowDialog and reused by cmdOk_Click to update and commit the project; it
        /// stays null when no valid project directory was set.
        /// </summary>
        private UserDatabase m_userDatabase;
        /// <summary>
        /// Current project read from m_userDatabase; the meta group is saved only when this is
        /// valid.
        /// </summary>
        private Project m_project;
        private ProjectDir m_currentProjectDir;
        #endregion

        #region --- Init ---
        private void InitializeResources()
        {
            SuspendLayout();

            this.checkChangeProject.Text = Translation.Txt(CLASS_NAME, "checkChangeProject", "Change project user/password and path");
            this.checkChangeMeta.Text = Translation.Txt(CLASS_NAME, "checkChangeMeta", "Change meta user/password and path");
            this.labelProjectUserName.Text = Translation.Txt(CLASS_NAME, "labelProjectUserName", "User name:");
            this.labelProjectPassword.Text = Translation.Txt(CLASS_NAME, "labelProjectPassword", "Password:");
            this.labelMetaUserName.Text = Translation.Txt(CLASS_NAME, "labelMetaUserName", "User name:");
            this.labelMetaPassword.Text = Translation.Txt(CLASS_NAME, "labelMetaPassword", "Password:");

            // Because cmdOk carries DialogResult.OK, the dialog closes with OK once cmdOk_Click
            // returns, even after an error message.
            this.cmdOk.DialogResult = DialogResult.OK;
            this.cmdOk.Enabled = true;
            this.cmdCancel.DialogResult = DialogResult.Cancel;

            HideFunctionButtons(true);

            ResumeLayout(false);
        }
        #endregion

        #region --- Constructors, Destructor ---
        /// <summary>
        /// Constructor
        /// </summary>
        public ProjectPropertiesUserPW()
        {
            InitializeComponent();
            InitializeResources();

            this.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtTitleNew", "Change login properties, ({0})", new object[] { TORLATIXCommon.Application.Version });

        }
        #endregion

        #region --- Functions ---
        /// <summary>
        /// Declared with new rather than override, so the fields are filled only when the call goes
        /// through a ProjectPropertiesUserPW reference. If CurrentProjectDir is not valid, all four
        /// boxes stay blank.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            m_systemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;

            if (BaseObjects.IsValid(CurrentProjectDir))
            {
                textProjectUserName.Text = CurrentProjectDir.Data.PDIR_User;
                if (!string.IsNullOrEmpty(CurrentProjectDir.Data.PDIR_Password))
                {
                    // Passwords are stored encrypted; an empty stored value leaves the box empty
                    // instead of being decrypted.
                    textProjectPassword.Text = TORLATIX.Core.Core.CryptoLib.DecryptString(CurrentProjectDir.Data.PDIR_Password, null);
                }

                // The directory's connection is wrapped in a connector, which is wrapped again
                // with the WCUSER argument. The UserDatabase built on the result supplies the
                // current project.
                TORLATIX.Data.DataConnector c = new TORLATIX.Data.DataConnector(CurrentProjectDir.GetConnection());
                m_userDatabase = new UserDatabase(new TORLATIX.Data.DataConnector(c, "WCUSER", true), false);
                m_project = m_userDatabase.CurrentProject();
                if (BaseObjects.IsValid(m_project))
                {
                    textMetaUserName.Text = m_project.Data.PRJ_MetaUser;
                    if (!string.IsNullOrEmpty(m_project.Data.PRJ_MetaPassword))
                    {
                        textMetaPassword.Text = TORLATIX.Core.Core.CryptoLib.DecryptString(m_project.Data.PRJ_MetaPassword, null);
                    }
                }

            }
            return base.ShowDialog();
        }

        protected void cmdOk_Click(object sender, EventArgs e)
        {
            // Without a valid project directory nothing is saved and no message is shown.
            if (BaseObjects.IsValid(m_currentProjectDir))
            {
                bool execFailed = false;
                // Blank boxes keep the stored values, so a user name or password can be left
                // unchanged but never cleared here.
                if (checkChangeProject.Checked)
                {
                    if (!string.IsNullOrEmpty(textProjectUserName.Text))
                    {
                        m_currentProjectDir.Data.PDIR_User = textProjectUserName.Text;
                    }

                    if (!string.IsNullOrEmpty(textProjectPassword.Text))
                    {
                        m_currentProjectDir.Data.PDIR_Password = TORLATIX.Core.Core.CryptoLib.EncryptString(textProjectPassword.Text, null);
                    }

                    // The directory record is committed through the application's shared system
                    // database. CurrentState.Executed reports whether the commit went through, and
                    // Dump supplies the reason shown to the user.
                    TORLATIXCommon.Application.Environment.SystemDatabase.Commit(true, false);
                    if (!TORLATIXCommon.Application.Environment.SystemDatabase.CurrentState.Executed)
                    {
                        execFailed = true;
                        TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgCannotUpdateSystem", "Cannot update system directory!") + "\n\nReason:\n" + TORLATIXCommon.Application.Environment.SystemDatabase.CurrentState.Dump("\r\n")
                                                                        , this.Title
                                                                        , MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                    }
                }

                // Needs the project found in ShowDialog. The record goes through Update before
                // Commit, and a failure is reported separately from a system database failure, so
                // both error messages can appear.
                if (checkChangeMeta.Checked && BaseObjects.IsValid(m_project))
                {
                    if (!string.IsNullOrEmpty(textMetaUserName.Text))
                    {
                        m_project.Data.PRJ_MetaUser = textMetaUserName.Text;
                    }
                    if (!string.IsNullOrEmpty(textMetaPassword.Text))
                    {
                        m_project.Data.PRJ_MetaPassword = TORLATIX.Core.Core.CryptoLib.EncryptString(textMetaPassword.Text, null);
                    }
                    m_userDatabase.Update(m_project, 1);

                    m_userDatabase.Commit(true, false);
                    if (!m_userDatabase.CurrentState.Executed)
                    {
                        execFailed = true;
                        TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgCannotUpdateProject", "Cannot update project database!") + "\n\nReason:\n" + m_userDatabase.CurrentState.Dump("\r\n")
                                                                       , this.Title
                                                                       , MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                    }

                }

                // execFailed collects failures from both groups; if neither box is checked,
                // nothing is written but the success message still shows.
                if (!execFailed)
                {
                    TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgUpdateSuccessfully", "User name and/or password sucessfully changed.")
                                                                        , this.Title
                                                                        , MessageBoxButtons.OK, MessageBoxIcon.Information, null);
                }

            }

        }
        #endregion


        #region --- Properties ---
        /// <summary>
        /// Hidden from the designer's property grid; it must be set before ShowDialog.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ProjectDir CurrentProjectDir
        {
            get { return m_currentProjectDir; }
            set { m_currentProjectDir = value; }
        }

        #endregion

        #region --- Dispose ---

        /// <summary>
        /// Managed cleanup runs only when disposing is true; base.Dispose still runs on the first
        /// call either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_disposed)
            {
                return;
            }
            m_disposed = true;

            // Free other state (managed objects)
            if (disposing)
            {
                // Detaches the Click handler that InitializeComponent attached.
                cmdOk.Click -= new System.EventHandler(this.cmdOk_Click);
                
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region --- Components ---
        private System.ComponentModel.IContainer components;

        #region --- InitializeComponent ---

        /// <summary>
        /// Both check boxes start checked, so OK saves both groups unless the user unchecks one.
        /// Both password boxes mask input with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupChangeProject = new System.Windows.Forms.GroupBox();
            this.textProjectPassword = new System.Windows.Forms.TextBox();
            this.labelProjectPassword = new System.Windows.Forms.Label();
            this.textProjectUserName = new System.Windows.Forms.TextBox();
            this.labelProjectUserName = new System.Windows.Forms.Label();
            this.checkChangeProject = new System.Windows.Forms.CheckBox();
            this.groupChangeMeta = new System.Windows.Forms.GroupBox();
            this.textMetaPassword = new System.Windows.Forms.TextBox();
            this.labelMetaPassword = new System.Windows.Forms.Label();
            this.textMetaUserName = new System.Windows.Forms.TextBox();
            this.labelMetaUserName = new System.Windows.Forms.Label();
            this.checkChangeMeta = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.groupChangeProject.SuspendLayout();
            this.groupChangeMeta.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(470, 4);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(266, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(368, 4);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 344);
            this.panelBottom.Size = new System.Drawing.Size(574, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.groupChangeProject);
            this.panelContent.Controls.Add(this.groupChangeMeta);
            this.panelContent.Size = new System.Drawing.Size(574, 308);
            // 
            // groupChangeProject
            // 
            this.groupChangeProject.Controls.Add(this.textProjectPassword);
            this.groupChangeProject.Controls.Add(this.labelProjectPassword);
            this.groupChangeProject.Controls.Add(this.textProjectUserName);
            this.groupChangeProject.Controls.Add(this.labelProjectUserName);
            this.groupChangeProject.Controls.Add(this.checkChangeProject);
            this.groupChangeProject.Location = new System.Drawing.Point(24, 20);
            this.groupChangeProject.Name = "groupChangeProject";
            this.groupChangeProject.Size = new System.Drawing.Size(525, 117);
            this.groupChangeProject.TabIndex = 0;
            this.groupChangeProject.TabStop = false;
            // 
            // textProjectPassword
            // 
            this.textProjectPassword.Location = new System.Drawing.Point(132, 70);
            this.textProjectPassword.Name = "textProjectPassword";
            this.textProjectPassword.PasswordChar = '*';
            this.textProjectPassword.Size = new System.Drawing.Size(367, 20);
            this.textProjectPassword.TabIndex = 4;
            // 
            // labelProjectPassword
            // 
            this.labelProjectPassword.AutoSize = true;
            this.labelProjectPassword.Location = new System.Drawing.Point(21, 73);
            this.labelProjectPassword.Name = "labelProjectPassword";
            this.labelProjectPassword.Size = new System.Drawing.Size(56, 13);
            this.labelProjectPassword.TabIndex = 3;
            this.labelProjectPassword.Text = "Password:";
            // 
            // textProjectUserName
            // 
            this.textProjectUserName.Location = new System.Drawing.Point(132, 33);
            this.textProjectUserName.Name = "textProjectUserName";
            this.textProjectUserName.Size = new System.Drawing.Size(367, 20);
            this.textProjectUserName.TabIndex = 2;
            // 
            // labelProjectUserName
            // 
            this.labelProjectUserName.AutoSize = true;
            this.labelProjectUserName.Location = new System.Drawing.Point(21, 36);
            this.labelProjectUserName.Name = "labelProjectUserName";
            this.labelProjectUserName.Size = new System.Drawing.Size(61, 13);
            this.labelProjectUserName.TabIndex = 1;
            this.labelProjectUserName.Text = "User name:";
            // 
            // checkChangeProject
            // 
            this.checkChangeProject.AutoSize = true;
            this.checkChangeProject.Checked = true;
            this.checkChangeProject.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkChangeProject.Location = new System.Drawing.Point(6, 0);
            this.checkChangeProject.Name = "checkChangeProject";
            this.checkChangeProject.Size = new System.Drawing.Size(216, 17);
            this.checkChangeProject.TabIndex = 0;
            this.checkChangeProject.Text = "Change project user/password and path";
            this.checkChangeProject.UseVisualStyleBackColor = true;
            // 
            // groupChangeMeta
            // 
            this.groupChangeMeta.Controls.Add(this.textMetaPassword);
            this.groupChangeMeta.Controls.Add(this.labelMetaPassword);
            this.groupChangeMeta.Controls.Add(this.textMetaUserName);
            this.groupChangeMeta.Controls.Add(this.labelMetaUserName);
            this.groupChangeMeta.Controls.Add(this.checkChangeMeta);
            this.groupChangeMeta.Location = new System.Drawing.Point(24, 154);
            this.groupChangeMeta.Name = "groupChangeMeta";
            this.groupChangeMeta.Size = new System.Drawing.Size(525, 124);
            this.groupChangeMeta.TabIndex = 1;
            this.groupChangeMeta.TabStop = false;
            // 
            // textMetaPassword
            // 
            this.textMetaPassword.Location = new System.Drawing.Point(132, 70);
            this.textMetaPassword.Name = "textMetaPassword";
            this.textMetaPassword.PasswordChar = '*';
            this.textMetaPassword.Size = new System.Drawing.Size(367, 20);
            this.textMetaPassword.TabIndex = 4;
            // 
            // labelMetaPassword
            // 
            this.labelMetaPassword.AutoSize = true;
            this.labelMetaPassword.Location = new System.Drawing.Point(21, 73);
            this.labelMetaPassword.Name = "labelMetaPassword";
            this.labelMetaPassword.Size = new System.Drawing.Size(56, 13);
            this.labelMetaPassword.TabIndex = 3;
            this.labelMetaPassword.Text = "Password:";
            // 
            // textMetaUserName
            // 
            this.textMetaUserName.Location = new System.Drawing.Point(132, 33);
            this.textMetaUserName.Name = "textMetaUserName";
            this.textMetaUserName.Size = new System.Drawing.Size(367, 20);
            this.textMetaUserName.TabIndex = 2;
            // 
            // labelMetaUserName
            // 
            this.labelMetaUserName.AutoSize = true;
            this.labelMetaUserName.Location = new System.Drawing.Point(21, 36);
            this.labelMetaUserName.Name = "labelMetaUserName";
            this.labelMetaUserName.Size = new System.Drawing.Size(61, 13);
            this.labelMetaUserName.TabIndex = 1;
            this.labelMetaUserName.Text = "User name:";
            // 
            // checkChangeMeta
            // 
            this.checkChangeMeta.AutoSize = true;
            this.checkChangeMeta.Checked = true;
            this.checkChangeMeta.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkChangeMeta.Location = new System.Drawing.Point(6, 0);
            this.checkChangeMeta.Name = "checkChangeMeta";
            this.checkChangeMeta.Size = new System.Drawing.Size(207, 17);
            this.checkChangeMeta.TabIndex = 0;
            this.checkChangeMeta.Text = "Change meta user/password and path";
            this.checkChangeMeta.UseVisualStyleBackColor = true;
            // 
            // ProjectPropertiesUserPW
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 394);
            this.Name = "ProjectPropertiesUserPW";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.groupChangeProject.ResumeLayout(false);
            this.groupChangeProject.PerformLayout();
            this.groupChangeMeta.ResumeLayout(false);
            this.groupChangeMeta.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox groupChangeMeta;
        private System.Windows.Forms.Label labelMetaPassword;
        private System.Windows.Forms.Label labelMetaUserName;
        private System.Windows.Forms.GroupBox groupChangeProject;
        private System.Windows.Forms.Label labelProjectPassword;
        private System.Windows.Forms.Label labelProjectUserName;
        private System.Windows.Forms.TextBox textMetaPassword;
        private System.Windows.Forms.TextBox textMetaUserName;
        private System.Windows.Forms.CheckBox checkChangeMeta;
        private System.Windows.Forms.TextBox textProjectPassword;
        private System.Windows.Forms.TextBox textProjectUserName;
        private System.Windows.Forms.CheckBox checkChangeProject;


        #endregion

    }
}
