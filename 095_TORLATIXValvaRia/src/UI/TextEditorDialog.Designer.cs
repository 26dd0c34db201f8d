namespace TORLATIX.ValvaRia.UI
{
    partial class TextEditorDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextEditorDialog));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.cmdOk = new TORLATIX.Core.UI.ButtonBase();
            this.cmdCancel = new TORLATIX.Core.UI.ButtonBase();
            this.panelContent = new System.Windows.Forms.Panel();
            this.TextEditor = new MemoEditor();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.cmdOk);
            this.panelBottom.Controls.Add(this.cmdCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 220);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(508, 50);
            this.panelBottom.TabIndex = 0;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance1.Image = resources.GetObject("appearance1.Image");
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdOk.Appearance = appearance1;
            this.cmdOk.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.OkButton;
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdOk.Location = new System.Drawing.Point(302, 4);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 44);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.TooltipText = "";
            this.cmdOk.TooltipTitle = "";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance2.Image = resources.GetObject("appearance2.Image");
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdCancel.Appearance = appearance2;
            this.cmdCancel.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.CancelButton;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdCancel.Location = new System.Drawing.Point(402, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 44);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.TooltipText = "";
            this.cmdCancel.TooltipTitle = "";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.TextEditor);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(508, 220);
            this.panelContent.TabIndex = 1;
            // 
            // TextEditor
            // 
            this.TextEditor.AdvancedList_SelectedIndexChanged = null;
            this.TextEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextEditor.Location = new System.Drawing.Point(0, 0);
            this.TextEditor.Margin = new System.Windows.Forms.Padding(0);
            this.TextEditor.MaxLength = 2147483647;
            this.TextEditor.Name = "TextEditor";
            this.TextEditor.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TextEditor.ReadOnly = false;
            this.TextEditor.RichText = "{\\rtf1\\ansi\\ansicpg1250\\deff0\\deflang1045{\\fonttbl{\\f0\\fnil\\fcharset238 Micros" +
    "oft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs17\\par\r\n}\r\n";
            this.TextEditor.SelectionStart = 0;
            this.TextEditor.Size = new System.Drawing.Size(508, 220);
            this.TextEditor.TabIndex = 0;
            this.TextEditor.ToolsVisible = true;
            // 
            // TextEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 270);
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelBottom);
            this.Name = "TextEditorDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TextEditorDialog_FormClosed);
            this.Shown += new System.EventHandler(this.TextEditorDialog_Shown);
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelBottom;
        public TORLATIX.Core.UI.ButtonBase cmdCancel;
        public TORLATIX.Core.UI.ButtonBase cmdOk;
        private System.Windows.Forms.Panel panelContent;
        private MemoEditor TextEditor;
    }
}
