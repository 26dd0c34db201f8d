/*
 * Edits one plain-text back page stored as <name>.txt in the print settings' disclaimer directory.
 * The constructor's file name sets the mode. Null or empty starts a new template with an editable
 * name box. Any other name loads that file, if it exists, and locks the name. On OK the name is
 * validated and the memo text is written to the file; a rejected name or an IOException keeps the
 * dialog open with an error message.
 */
using System;
using System.IO;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using MessageDialogs = TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.Helpers;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class DisclaimerDialog : DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.DisclaimerDialog";
        #region Controls
        private System.Windows.Forms.GroupBox groupBoxDisclaimerFileName;
        private System.Windows.Forms.TextBox tbxDisclaimerFile;
        private System.Windows.Forms.OpenFileDialog openDisclaimerFileDialog;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxDisclaimerContent;
        private System.Windows.Forms.TextBox memoEditorDisclaimerContent;
        #endregion
        public static string DisclaimerDirectory { get { return PrintSettings.DisclaimerDirectory; } }
        /// <summary>
        /// This is the name without the .txt extension, taken straight from the text box; after an
        /// OK result it has passed ValidateTemplateName and its file has been written.
        /// </summary>
        public string DisclaimerTemplateName { get { return tbxDisclaimerFile.Text; } }

        private readonly string m_disclaimerFileName;
        /// <summary>
        /// Fixed at construction: true when no file name was passed, which keeps the name box
        /// enabled and makes validation reject names whose file already exists.
        /// </summary>
        private readonly bool IsNewTemplate;

        #region ctor
        public DisclaimerDialog(string disclaimerFileName)
        {
            m_disclaimerFileName = disclaimerFileName;
            IsNewTemplate = string.IsNullOrEmpty(disclaimerFileName);
            InitializeComponent();
            Initialize();
            InitializeTranslations();
        }
        #endregion
        private void InitializeTranslations()
        {
            groupBoxDisclaimerFileName.Text = Translation.Txt(CLASS_NAME, "groupBoxDisclaimerFileName.Text", "Back page name");
            groupBoxDisclaimerContent.Text = Translation.Txt(CLASS_NAME, "groupBoxDisclaimerContent.Text", "Content");
            Title = Translation.Txt(CLASS_NAME, "DisclaimerDialog.Text", "Back page editor");
        }

        private void Initialize()
        {
            cmdOpenFile.Visible = false;
            cmdSave.Visible = false;
            cmdDelete.Visible = false;
            cmdHelp.Visible = false;
            // With these results set, clicking OK closes the dialog unless cmdOk_Click resets
            // DialogResult to None.
            cmdOk.DialogResult = DialogResult.OK;
            cmdCancel.DialogResult = DialogResult.Cancel;
            if (!string.IsNullOrEmpty(m_disclaimerFileName))
            {
                tbxDisclaimerFile.Text = m_disclaimerFileName;
                // Always false here, since this branch only runs for an existing template, so an
                // edited template can't be renamed.
                tbxDisclaimerFile.Enabled = IsNewTemplate;
                // cmdOk_Click and ValidateTemplateName use the same path rule: name "Standard"
                // maps to Standard.txt inside DisclaimerDirectory. A missing file leaves the
                // editor empty.
                var disclaimerPath = Path.Combine(DisclaimerDirectory, string.Format("{0}.txt", m_disclaimerFileName));
                if (File.Exists(disclaimerPath))
                {
                    memoEditorDisclaimerContent.Text = File.ReadAllText(disclaimerPath);
                }
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            if (ValidateTemplateName())
            {
                var disclaimerPath = Path.Combine(DisclaimerDirectory, string.Format("{0}.txt", tbxDisclaimerFile.Text));
                try
                {
                    File.WriteAllText(disclaimerPath, memoEditorDisclaimerContent.Text);
                }
                catch (IOException)
                {
                    MessageDialogs.VXMessageBox.Show(Translation.Txt(CLASS_NAME, "ValidateTemplateNameErrorMessage", "Given name is incorrect or disclaimer already exist"));
                    // None cancels the close that the button's OK result would trigger, so the
                    // user can correct the name.
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                MessageDialogs.VXMessageBox.Show(Translation.Txt(CLASS_NAME, "ValidateTemplateNameErrorMessage", "Given name is incorrect or disclaimer already exist"));
                DialogResult = DialogResult.None;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Private methods
        private bool ValidateTemplateName()
        {
            // The empty name and names with characters that are invalid in a file name are
            // rejected.
            var valid = !string.IsNullOrEmpty(tbxDisclaimerFile.Text) && tbxDisclaimerFile.Text.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
            // The clash check runs only for new templates; when editing, OK overwrites the loaded
            // file. Example: creating "Terms" while Terms.txt exists returns false.
            if (valid && IsNewTemplate)
            {
                valid = !File.Exists(Path.Combine(DisclaimerDirectory, string.Format("{0}.txt", tbxDisclaimerFile.Text)));
            }
            return valid;
        }
        #endregion
        #region dispose & designer code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this hooks cmdOk_Click and cmdCancel_Click to the base dialog's buttons;
        /// without the OK hook the button would close with OK and write nothing.
        /// </summary>
        private void InitializeComponent()
        {
            groupBoxDisclaimerFileName = new System.Windows.Forms.GroupBox();
            tbxDisclaimerFile = new System.Windows.Forms.TextBox();
            openDisclaimerFileDialog = new System.Windows.Forms.OpenFileDialog();
            groupBoxDisclaimerContent = new System.Windows.Forms.GroupBox();
            memoEditorDisclaimerContent = new System.Windows.Forms.TextBox();
            panelBottom.SuspendLayout();
            panelContent.SuspendLayout();
            groupBoxDisclaimerFileName.SuspendLayout();
            groupBoxDisclaimerContent.SuspendLayout();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Location = new System.Drawing.Point(680, 4);
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdDelete
            // 
            cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            cmdHelp.Location = new System.Drawing.Point(476, 4);
            // 
            // cmdOk
            // 
            cmdOk.Location = new System.Drawing.Point(578, 4);
            cmdOk.Click += cmdOk_Click;
            // 
            // cmdOpenFile
            // 
            cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            panelBottom.Location = new System.Drawing.Point(0, 511);
            panelBottom.Size = new System.Drawing.Size(784, 50);
            // 
            // panelContent
            // 
            panelContent.Controls.Add(groupBoxDisclaimerFileName);
            panelContent.Controls.Add(groupBoxDisclaimerContent);
            panelContent.Size = new System.Drawing.Size(784, 475);
            // 
            // groupBoxDisclaimerFileName
            // 
            groupBoxDisclaimerFileName.Controls.Add(tbxDisclaimerFile);
            groupBoxDisclaimerFileName.Location = new System.Drawing.Point(12, 6);
            groupBoxDisclaimerFileName.Name = "groupBoxDisclaimerFileName";
            groupBoxDisclaimerFileName.Size = new System.Drawing.Size(760, 58);
            groupBoxDisclaimerFileName.TabIndex = 0;
            groupBoxDisclaimerFileName.TabStop = false;
            groupBoxDisclaimerFileName.Text = "Back page name";
            // 
            // tbxDisclaimerFile
            // 
            tbxDisclaimerFile.Location = new System.Drawing.Point(6, 23);
            tbxDisclaimerFile.Name = "tbxDisclaimerFile";
            tbxDisclaimerFile.Size = new System.Drawing.Size(748, 20);
            tbxDisclaimerFile.TabIndex = 0;
            // 
            // openDisclaimerFileDialog
            // 
            openDisclaimerFileDialog.FileName = "openFileDialog1";
            // 
            // groupBoxDisclaimerContent
            // 
            groupBoxDisclaimerContent.Controls.Add(memoEditorDisclaimerContent);
            groupBoxDisclaimerContent.Location = new System.Drawing.Point(12, 70);
            groupBoxDisclaimerContent.Name = "groupBoxDisclaimerContent";
            groupBoxDisclaimerContent.Size = new System.Drawing.Size(760, 399);
            groupBoxDisclaimerContent.TabIndex = 1;
            groupBoxDisclaimerContent.TabStop = false;
            groupBoxDisclaimerContent.Text = "Content";
            // 
            // memoEditorDisclaimerContent
            // 
            memoEditorDisclaimerContent.Dock = System.Windows.Forms.DockStyle.Fill;
            memoEditorDisclaimerContent.Location = new System.Drawing.Point(3, 16);
            memoEditorDisclaimerContent.Multiline = true;
            memoEditorDisclaimerContent.Name = "memoEditorDisclaimerContent";
            memoEditorDisclaimerContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            memoEditorDisclaimerContent.Size = new System.Drawing.Size(754, 380);
            memoEditorDisclaimerContent.TabIndex = 0;
            // 
            // DisclaimerDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 561);
            Name = "DisclaimerDialog";
            panelBottom.ResumeLayout(false);
            panelContent.ResumeLayout(false);
            groupBoxDisclaimerFileName.ResumeLayout(false);
            groupBoxDisclaimerFileName.PerformLayout();
            groupBoxDisclaimerContent.ResumeLayout(false);
            groupBoxDisclaimerContent.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
