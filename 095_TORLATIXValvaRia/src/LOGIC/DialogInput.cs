/*
 * A modal single-line text prompt built on DialogBase. ShowDialog fills the title, the prompt
 * caption and the default text before showing the form, and the typed value is read back through
 * Input after it returns. Only OK and Cancel are visible, and an extra function button stays
 * hidden unless HasSpecialButton is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using Infragistics.Win;

namespace TORLATIX.ValvaRia.LOGIC
{
    public class DialogInput : DialogBase
    {
        private GroupBox groupBoxPrompt;
        private TORLATIX.Core.UI.ButtonBase buttonSpecial;
        private TextBox textInput;
        private bool m_disposed;

        public bool HasSpecialButton
        {
            get { return buttonSpecial.Visible; }
            set { buttonSpecial.Visible = value;}
        }

        public DialogInput()
        {
            InitializeComponent();

            // Hidden by default; callers set HasSpecialButton after construction to show it.
            HasSpecialButton = false;
            AddFunctionButton(buttonSpecial);
        }

        public DialogResult ShowDialog(string prompt, string title, string _default)
        {
            Title = title;
            groupBoxPrompt.Text = prompt;
            textInput.Text = _default;
            // The OK and Cancel handlers set DialogResult, which closes the modal form and becomes
            // this return value.
            return base.ShowDialog();
        }

        public string Input
        {
            get { return textInput.Text; }
            set { textInput.Text = value; }
        }

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogInput));
            this.textInput = new System.Windows.Forms.TextBox();
            this.groupBoxPrompt = new System.Windows.Forms.GroupBox();
            this.buttonSpecial = new TORLATIX.Core.UI.ButtonBase();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.groupBoxPrompt.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(510, 4);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            this.cmdDelete.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(306, 4);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(408, 4);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonSpecial);
            this.panelBottom.Location = new System.Drawing.Point(0, 127);
            this.panelBottom.Size = new System.Drawing.Size(614, 50);
            this.panelBottom.Controls.SetChildIndex(this.cmdCancel, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOk, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdHelp, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdSave, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdDelete, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOpenFile, 0);
            this.panelBottom.Controls.SetChildIndex(this.buttonSpecial, 0);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.groupBoxPrompt);
            this.panelContent.Size = new System.Drawing.Size(614, 91);
            // 
            // textInput
            // 
            this.textInput.Location = new System.Drawing.Point(6, 27);
            this.textInput.Name = "textInput";
            this.textInput.Size = new System.Drawing.Size(580, 20);
            this.textInput.TabIndex = 0;
            // 
            // groupBoxPrompt
            // 
            this.groupBoxPrompt.Controls.Add(this.textInput);
            this.groupBoxPrompt.Location = new System.Drawing.Point(12, 6);
            this.groupBoxPrompt.Name = "groupBoxPrompt";
            this.groupBoxPrompt.Size = new System.Drawing.Size(592, 71);
            this.groupBoxPrompt.TabIndex = 1;
            this.groupBoxPrompt.TabStop = false;
            this.groupBoxPrompt.Text = "groupBoxPrompt";
            // 
            // buttonSpecial
            // 
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.buttonSpecial.Appearance = appearance1;
            this.buttonSpecial.ImageSize = new System.Drawing.Size(32, 32);
            this.buttonSpecial.Location = new System.Drawing.Point(57, 4);
            this.buttonSpecial.Name = "buttonSpecial";
            this.buttonSpecial.Size = new System.Drawing.Size(100, 44);
            this.buttonSpecial.TabIndex = 6;
            this.buttonSpecial.TooltipText = "";
            this.buttonSpecial.TooltipTitle = "";
            // 
            // DialogInput
            // 
            this.ClientSize = new System.Drawing.Size(614, 177);
            this.Name = "DialogInput";
            this.AcceptButton = this.cmdOk;
            this.CancelButton = this.cmdCancel;
            this.Shown += new System.EventHandler(this.OnDialogInputShown);
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.groupBoxPrompt.ResumeLayout(false);
            this.groupBoxPrompt.PerformLayout();
            this.ResumeLayout(false);
        }

        private void OnDialogInputShown(object sender, EventArgs e)
        {
            // Focus is set on Shown, once the form is visible, so typing goes straight into the
            // text box.
            textInput.Focus();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls return early, skipping base.Dispose as well.
            if (m_disposed)
            {
                return;
            }
            m_disposed = true;

            if (disposing)
            {
                cmdCancel.Click -= cmdCancel_Click;
                cmdOk.Click -= cmdOk_Click;
                textInput.Dispose();
                buttonSpecial.Dispose();
                groupBoxPrompt.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
