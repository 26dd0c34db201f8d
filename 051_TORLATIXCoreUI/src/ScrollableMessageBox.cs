/*
 * Defines a fixed-size modal dialog that shows read-only formatted text in a resizable editor
 * above a right-aligned OK button and an optional Cancel button. ScrollableMessageBox.Show builds
 * the dialog, runs it modally, disposes it and returns the DialogResult of the button that closed
 * it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    public class ScrollableMessageForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ScrollableMessageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the body text and the title. OK hides Cancel and OKCancel shows it. Any other
        /// MessageBoxButtons value leaves Cancel at its designer default, which is hidden.
        /// </summary>
        public ScrollableMessageForm(string title, string description, MessageBoxButtons buttons)
        {
            InitializeComponent();
            txtBody.Text = description;
            this.Text = title;
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    this.btnCancel.Visible = false;
                    break;
                case MessageBoxButtons.OKCancel:                    
                    this.btnCancel.Visible = true;
                    break;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.txtBody = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.btnOK = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBody
            // 
            this.txtBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.FontData.SizeInPoints = 10F;
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.txtBody.Appearance = appearance1;
            this.txtBody.Location = new System.Drawing.Point(12, 12);
            this.txtBody.Name = "txtBody";
            this.txtBody.ReadOnly = true;
            this.txtBody.Size = new System.Drawing.Size(643, 393);
            this.txtBody.TabIndex = 1;
            this.txtBody.TreatValueAs = Infragistics.Win.FormattedLinkLabel.TreatValueAs.FormattedText;
            this.txtBody.Value = "";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(407, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 42);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 412);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(667, 50);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(535, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(122, 42);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            // 
            // ScrollableMessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(667, 462);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.txtBody);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScrollableMessageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Message";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion


        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor txtBody;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnCancel;        
    }

    public static class ScrollableMessageBox
    {
        /// <summary>
        /// The using block disposes the form after ShowDialog returns, so the caller receives only
        /// the DialogResult, for example OK when the OK button was pressed.
        /// </summary>
        public static DialogResult Show(string title, string description, MessageBoxButtons buttons)
        {
            using (var form = new ScrollableMessageForm(title, description, buttons))
            {
                return form.ShowDialog();
            }
        }
    }
}
