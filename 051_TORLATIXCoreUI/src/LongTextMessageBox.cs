/*
 * A modal dialog derived from DialogBase that shows long read-only rich text under an optional
 * header. The constructor translates the default caption and hides the delete, help, open-file and
 * save buttons. The static Show method creates, configures, shows and disposes one instance and
 * returns its result. Links clicked in the text are handed to Process.Start.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace TORLATIX.Core.UI
{
    public class LongTextMessageBox : DialogBase
    {
        #region FIELDS
        /// <summary>
        /// Scope key passed to Translation.Txt.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.Core.UI.LongTextMessageBox";

        private IContainer components;
        private RichTextBox textBox;
        private Label headerLabel;
        private FlowLayoutPanel flowLayoutPanel1;
        #endregion

        #region INIT
        public LongTextMessageBox()
        {
            InitializeComponent();
            InitializeTranslations();
            HideButtons();
        }

        private void HideButtons()
        {
            cmdDelete.Visible = false;
            cmdHelp.Visible = false;
            cmdOpenFile.Visible = false;
            cmdSave.Visible = false;
        }

        #endregion

        #region METHODS

        private void InitializeTranslations ()
        {
            this.Text = Translation.Txt(CLASS_NAME, "DefaultCaption", "Information");
        }

        /// <summary>
        /// Caption and header are compared with string.Empty, so only an empty string keeps the
        /// translated caption or hides the header. Only OKCancel keeps Cancel visible; every other
        /// buttons value shows OK alone.
        /// </summary>
        public static DialogResult Show(string text, string caption = "", string header = "", MessageBoxButtons buttons = MessageBoxButtons.OK, Form parent = null, bool topMost = false)
        {
            using(var dlg = new LongTextMessageBox())
            {
                dlg.Owner = parent;
                dlg.textBox.Text = text;
                // Puts the caret at the start with nothing selected.
                dlg.textBox.Select(0, 0);

                if (caption != string.Empty)
                {
                    dlg.Text = caption;
                }

                if (header != string.Empty)
                {
                    dlg.headerLabel.Text = header;
                }
                else
                {
                    dlg.headerLabel.Visible = false;
                    // Without a header the text box moves up into the header's place and grows by
                    // its height, e.g. 258 + 13 = 271.
                    dlg.textBox.Location = dlg.headerLabel.Location;
                    dlg.textBox.Size = new System.Drawing.Size(dlg.textBox.Size.Width, dlg.textBox.Size.Height + dlg.headerLabel.Size.Height);
                }

                if (buttons != MessageBoxButtons.OKCancel)
                {
                    dlg.cmdCancel.Visible = false;
                }

                if (topMost)
                {
                    dlg.TopMost = true;
                }

                // The owner was set above; a null parent leaves the dialog unowned.
                var result = dlg.ShowDialog();
                return result;
            }
        }
        #endregion

        #region EVENT HANDLERS
        /// <summary>
        /// Closes explicitly, while OK relies on setting DialogResult to close the modal form.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region CLEAN UP
        private void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The clicked link text is passed to Process.Start as it is.
            System.Diagnostics.Process.Start(e.LinkText);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region DESIGNER CODE
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	this.textBox = new System.Windows.Forms.RichTextBox();
        	this.headerLabel = new System.Windows.Forms.Label();
        	this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
        	this.panelBottom.SuspendLayout();
        	this.panelContent.SuspendLayout();
        	this.flowLayoutPanel1.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// cmdCancel
        	// 
        	this.cmdCancel.Location = new System.Drawing.Point(465, 4);
        	this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        	// 
        	// cmdDelete
        	// 
        	this.cmdDelete.Location = new System.Drawing.Point(206, 4);
        	// 
        	// cmdHelp
        	// 
        	this.cmdHelp.Location = new System.Drawing.Point(261, 4);
        	// 
        	// cmdOk
        	// 
        	this.cmdOk.Location = new System.Drawing.Point(363, 4);
        	this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
        	// 
        	// cmdOpenFile
        	// 
        	this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
        	// 
        	// panelBottom
        	// 
        	this.panelBottom.Location = new System.Drawing.Point(0, 304);
        	this.panelBottom.Size = new System.Drawing.Size(569, 50);
        	// 
        	// panelContent
        	// 
        	this.panelContent.Controls.Add(this.flowLayoutPanel1);
        	this.panelContent.Size = new System.Drawing.Size(569, 304);
        	// 
        	// textBox
        	// 
        	this.textBox.Location = new System.Drawing.Point(13, 26);
        	this.textBox.Name = "textBox";
        	this.textBox.ReadOnly = true;
        	this.textBox.Size = new System.Drawing.Size(544, 258);
        	this.textBox.TabIndex = 0;
        	this.textBox.Text = "";
        	this.textBox.LinkClicked += new LinkClickedEventHandler(this.OnLinkClicked);
        	// 
        	// headerLabel
        	// 
        	this.headerLabel.AutoSize = true;
        	this.headerLabel.Dock = System.Windows.Forms.DockStyle.Top;
        	this.headerLabel.Location = new System.Drawing.Point(13, 10);
        	this.headerLabel.Name = "headerLabel";
        	this.headerLabel.Size = new System.Drawing.Size(544, 13);
        	this.headerLabel.TabIndex = 3;
        	this.headerLabel.Text = "Header";
        	// 
        	// flowLayoutPanel1
        	// 
        	this.flowLayoutPanel1.Controls.Add(this.headerLabel);
        	this.flowLayoutPanel1.Controls.Add(this.textBox);
        	this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
        	this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        	this.flowLayoutPanel1.Name = "flowLayoutPanel1";
        	this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
        	this.flowLayoutPanel1.Size = new System.Drawing.Size(569, 304);
        	this.flowLayoutPanel1.TabIndex = 4;
        	// 
        	// LongTextMessageBox
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.ClientSize = new System.Drawing.Size(569, 354);
        	this.MinimumSize = new System.Drawing.Size(300, 198);
        	this.Name = "LongTextMessageBox";
        	this.ShowInTaskbar = false;
        	this.Text = "LongTextMessageBox";
        	this.Title = "LongTextMessageBox";
        	this.panelBottom.ResumeLayout(false);
        	this.panelContent.ResumeLayout(false);
        	this.flowLayoutPanel1.ResumeLayout(false);
        	this.flowLayoutPanel1.PerformLayout();
        	this.ResumeLayout(false);
        }
        #endregion
    }
}
