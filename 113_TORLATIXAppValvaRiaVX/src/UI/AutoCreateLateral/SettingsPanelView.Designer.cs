namespace TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral
{
    partial class SettingsPanelView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            Closing?.Invoke();
            RemoveHandlers();
            editTooltip.Dispose();
            buttonsTooltip.Dispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPanelView));
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.groupBoxAutoCreateConnectionsSettings = new System.Windows.Forms.GroupBox();
            this.groupBoxNamingPattern = new System.Windows.Forms.GroupBox();
            this.panelConditions = new System.Windows.Forms.FlowLayoutPanel();
            this.panelPatternsHandling = new System.Windows.Forms.Panel();
            this.cbxNamingPattern = new System.Windows.Forms.ComboBox();
            this.buttonSave = new Infragistics.Win.Misc.UltraButton();
            this.buttonRemovePattern = new Infragistics.Win.Misc.UltraButton();
            this.buttonCancelEdit = new Infragistics.Win.Misc.UltraButton();
            this.buttonEdit = new Infragistics.Win.Misc.UltraButton();
            this.buttonAddPattern = new Infragistics.Win.Misc.UltraButton();
            this.buttonAddCondition = new Infragistics.Win.Misc.UltraButton();
            this.chkExecuteAfterLateralAutoCreation = new System.Windows.Forms.CheckBox();
            this.radioBtnUseNodeType = new System.Windows.Forms.RadioButton();
            this.radioBtnUseConnType = new System.Windows.Forms.RadioButton();
            this.groupBoxDefaultLateralInspectionDirection = new System.Windows.Forms.GroupBox();
            this.radioBtnDownstream = new System.Windows.Forms.RadioButton();
            this.radioBtnUpstream = new System.Windows.Forms.RadioButton();
            this.radioBtnNotSetIns = new System.Windows.Forms.RadioButton();
            this.groupBoxLateralLength = new System.Windows.Forms.GroupBox();
            this.radioBtn2d = new System.Windows.Forms.RadioButton();
            this.radioBtn3d = new System.Windows.Forms.RadioButton();
            this.radioBtnNotSetLength = new System.Windows.Forms.RadioButton();
            this.groupBoxAutoCreateConnectionsSettings.SuspendLayout();
            this.groupBoxNamingPattern.SuspendLayout();
            this.panelPatternsHandling.SuspendLayout();
            this.groupBoxDefaultLateralInspectionDirection.SuspendLayout();
            this.groupBoxLateralLength.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAutoCreateConnectionsSettings
            // 
            this.groupBoxAutoCreateConnectionsSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxAutoCreateConnectionsSettings.Controls.Add(this.groupBoxNamingPattern);
            this.groupBoxAutoCreateConnectionsSettings.Controls.Add(this.chkExecuteAfterLateralAutoCreation);
            this.groupBoxAutoCreateConnectionsSettings.Controls.Add(this.radioBtnUseNodeType);
            this.groupBoxAutoCreateConnectionsSettings.Controls.Add(this.radioBtnUseConnType);
            this.groupBoxAutoCreateConnectionsSettings.Location = new System.Drawing.Point(3, 3);
            this.groupBoxAutoCreateConnectionsSettings.Name = "groupBoxAutoCreateConnectionsSettings";
            this.groupBoxAutoCreateConnectionsSettings.Size = new System.Drawing.Size(476, 194);
            this.groupBoxAutoCreateConnectionsSettings.TabIndex = 0;
            this.groupBoxAutoCreateConnectionsSettings.TabStop = false;
            this.groupBoxAutoCreateConnectionsSettings.Text = "Auto create connections settings";
            this.groupBoxAutoCreateConnectionsSettings.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SettingsPanelView_MouseMove);
            this.groupBoxAutoCreateConnectionsSettings.MouseLeave += new System.EventHandler(this.GroupBoxAutoCreateConnectionsSettings_MouseLeave);
            // 
            // groupBoxNamingPattern
            // 
            this.groupBoxNamingPattern.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxNamingPattern.Controls.Add(this.panelConditions);
            this.groupBoxNamingPattern.Controls.Add(this.panelPatternsHandling);
            this.groupBoxNamingPattern.Location = new System.Drawing.Point(3, 16);
            this.groupBoxNamingPattern.Name = "groupBoxNamingPattern";
            this.groupBoxNamingPattern.Size = new System.Drawing.Size(470, 94);
            this.groupBoxNamingPattern.TabIndex = 1;
            this.groupBoxNamingPattern.TabStop = false;
            this.groupBoxNamingPattern.Text = "Naming pattern";
            // 
            // panelConditions
            // 
            this.panelConditions.AutoScroll = true;
            this.panelConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConditions.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelConditions.Location = new System.Drawing.Point(3, 45);
            this.panelConditions.Name = "panelConditions";
            this.panelConditions.Size = new System.Drawing.Size(464, 46);
            this.panelConditions.TabIndex = 0;
            this.panelConditions.WrapContents = false;
            // 
            // panelPatternsHandling
            // 
            this.panelPatternsHandling.AutoSize = true;
            this.panelPatternsHandling.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPatternsHandling.Controls.Add(this.cbxNamingPattern);
            this.panelPatternsHandling.Controls.Add(this.buttonSave);
            this.panelPatternsHandling.Controls.Add(this.buttonRemovePattern);
            this.panelPatternsHandling.Controls.Add(this.buttonCancelEdit);
            this.panelPatternsHandling.Controls.Add(this.buttonEdit);
            this.panelPatternsHandling.Controls.Add(this.buttonAddPattern);
            this.panelPatternsHandling.Controls.Add(this.buttonAddCondition);
            this.panelPatternsHandling.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPatternsHandling.Location = new System.Drawing.Point(3, 16);
            this.panelPatternsHandling.Name = "panelPatternsHandling";
            this.panelPatternsHandling.Size = new System.Drawing.Size(464, 29);
            this.panelPatternsHandling.TabIndex = 5;
            // 
            // cbxNamingPattern
            // 
            this.cbxNamingPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxNamingPattern.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbxNamingPattern.FormattingEnabled = true;
            this.cbxNamingPattern.Location = new System.Drawing.Point(3, 3);
            this.cbxNamingPattern.Name = "cbxNamingPattern";
            this.cbxNamingPattern.Size = new System.Drawing.Size(368, 21);
            this.cbxNamingPattern.TabIndex = 0;
            // 
            // buttonSave
            // 
            this.buttonSave.AcceptsFocus = false;
            appearance7.Image = resources.GetObject("appearance7.Image");
            appearance7.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.buttonSave.Appearance = appearance7;
            this.buttonSave.Location = new System.Drawing.Point(377, 2);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(24, 24);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Visible = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonRemovePattern
            // 
            this.buttonRemovePattern.AcceptsFocus = false;
            appearance8.Image = resources.GetObject("appearance8.Image");
            appearance8.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.buttonRemovePattern.Appearance = appearance8;
            this.buttonRemovePattern.Location = new System.Drawing.Point(433, 2);
            this.buttonRemovePattern.Name = "buttonRemovePattern";
            this.buttonRemovePattern.Size = new System.Drawing.Size(24, 24);
            this.buttonRemovePattern.TabIndex = 4;
            this.buttonRemovePattern.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonCancelEdit
            // 
            this.buttonCancelEdit.AcceptsFocus = false;
            appearance9.Image = resources.GetObject("appearance9.Image");
            appearance9.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.buttonCancelEdit.Appearance = appearance9;
            this.buttonCancelEdit.Location = new System.Drawing.Point(433, 2);
            this.buttonCancelEdit.Name = "buttonCancelEdit";
            this.buttonCancelEdit.Size = new System.Drawing.Size(24, 24);
            this.buttonCancelEdit.TabIndex = 4;
            this.buttonCancelEdit.Visible = false;
            this.buttonCancelEdit.Click += new System.EventHandler(this.buttonCancelEdit_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.AcceptsFocus = false;
            appearance10.Image = resources.GetObject("appearance10.Image");
            appearance10.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.buttonEdit.Appearance = appearance10;
            this.buttonEdit.Location = new System.Drawing.Point(377, 2);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(24, 24);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAddPattern
            // 
            this.buttonAddPattern.AcceptsFocus = false;
            appearance11.Image = resources.GetObject("appearance11.Image");
            appearance11.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.buttonAddPattern.Appearance = appearance11;
            this.buttonAddPattern.Location = new System.Drawing.Point(405, 2);
            this.buttonAddPattern.Name = "buttonAddPattern";
            this.buttonAddPattern.Size = new System.Drawing.Size(24, 24);
            this.buttonAddPattern.TabIndex = 2;
            this.buttonAddPattern.Click += new System.EventHandler(this.buttonAddPattern_Click);
            // 
            // buttonAddCondition
            // 
            this.buttonAddCondition.AcceptsFocus = false;
            appearance12.Image = resources.GetObject("appearance12.Image");
            appearance12.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.buttonAddCondition.Appearance = appearance12;
            this.buttonAddCondition.Location = new System.Drawing.Point(405, 2);
            this.buttonAddCondition.Name = "buttonAddCondition";
            this.buttonAddCondition.Size = new System.Drawing.Size(24, 24);
            this.buttonAddCondition.TabIndex = 2;
            this.buttonAddCondition.Click += new System.EventHandler(this.buttonAddCondition_Click);
            // 
            // chkExecuteAfterLateralAutoCreation
            // 
            this.chkExecuteAfterLateralAutoCreation.AutoSize = true;
            this.chkExecuteAfterLateralAutoCreation.Location = new System.Drawing.Point(3, 110);
            this.chkExecuteAfterLateralAutoCreation.Name = "chkExecuteAfterLateralAutoCreation";
            this.chkExecuteAfterLateralAutoCreation.Size = new System.Drawing.Size(185, 17);
            this.chkExecuteAfterLateralAutoCreation.TabIndex = 0;
            this.chkExecuteAfterLateralAutoCreation.Text = "Execute after lateral auto creation";
            this.chkExecuteAfterLateralAutoCreation.UseVisualStyleBackColor = true;
            // 
            // radioBtnUseNodeType
            // 
            this.radioBtnUseNodeType.AutoSize = true;
            this.radioBtnUseNodeType.Location = new System.Drawing.Point(3, 139);
            this.radioBtnUseNodeType.Name = "radioBtnUseNodeType";
            this.radioBtnUseNodeType.Size = new System.Drawing.Size(94, 17);
            this.radioBtnUseNodeType.TabIndex = 2;
            this.radioBtnUseNodeType.TabStop = true;
            this.radioBtnUseNodeType.Text = "Use node type";
            this.radioBtnUseNodeType.UseVisualStyleBackColor = true;
            // 
            // radioBtnUseConnType
            // 
            this.radioBtnUseConnType.AutoSize = true;
            this.radioBtnUseConnType.Location = new System.Drawing.Point(3, 159);
            this.radioBtnUseConnType.Name = "radioBtnUseConnType";
            this.radioBtnUseConnType.Size = new System.Drawing.Size(123, 17);
            this.radioBtnUseConnType.TabIndex = 3;
            this.radioBtnUseConnType.TabStop = true;
            this.radioBtnUseConnType.Text = "Use connection type";
            this.radioBtnUseConnType.UseVisualStyleBackColor = true;
            // 
            // groupBoxDefaultLateralInspectionDirection
            // 
            this.groupBoxDefaultLateralInspectionDirection.Controls.Add(this.radioBtnDownstream);
            this.groupBoxDefaultLateralInspectionDirection.Controls.Add(this.radioBtnUpstream);
            this.groupBoxDefaultLateralInspectionDirection.Controls.Add(this.radioBtnNotSetIns);
            this.groupBoxDefaultLateralInspectionDirection.Location = new System.Drawing.Point(3, 202);
            this.groupBoxDefaultLateralInspectionDirection.Name = "groupBoxDefaultLateralInspectionDirection";
            this.groupBoxDefaultLateralInspectionDirection.Size = new System.Drawing.Size(476, 92);
            this.groupBoxDefaultLateralInspectionDirection.TabIndex = 0;
            this.groupBoxDefaultLateralInspectionDirection.TabStop = false;
            this.groupBoxDefaultLateralInspectionDirection.Text = "Default lateral inspection direction";
            // 
            // radioBtnDownstream
            // 
            this.radioBtnDownstream.AutoSize = true;
            this.radioBtnDownstream.Location = new System.Drawing.Point(3, 17);
            this.radioBtnDownstream.Name = "radioBtnDownstream";
            this.radioBtnDownstream.Size = new System.Drawing.Size(84, 17);
            this.radioBtnDownstream.TabIndex = 0;
            this.radioBtnDownstream.Text = "Downstream";
            this.radioBtnDownstream.UseVisualStyleBackColor = true;
            // 
            // radioBtnUpstream
            // 
            this.radioBtnUpstream.AutoSize = true;
            this.radioBtnUpstream.Location = new System.Drawing.Point(3, 37);
            this.radioBtnUpstream.Name = "radioBtnUpstream";
            this.radioBtnUpstream.Size = new System.Drawing.Size(70, 17);
            this.radioBtnUpstream.TabIndex = 0;
            this.radioBtnUpstream.Text = "Upstream";
            this.radioBtnUpstream.UseVisualStyleBackColor = true;
            // 
            // radioBtnNotSetIns
            // 
            this.radioBtnNotSetIns.AutoSize = true;
            this.radioBtnNotSetIns.Location = new System.Drawing.Point(3, 57);
            this.radioBtnNotSetIns.Name = "radioBtnNotSetIns";
            this.radioBtnNotSetIns.Size = new System.Drawing.Size(59, 17);
            this.radioBtnNotSetIns.TabIndex = 0;
            this.radioBtnNotSetIns.Text = "Not set";
            this.radioBtnNotSetIns.UseVisualStyleBackColor = true;
            // 
            // groupBoxLateralLength
            // 
            this.groupBoxLateralLength.Controls.Add(this.radioBtn2d);
            this.groupBoxLateralLength.Controls.Add(this.radioBtn3d);
            this.groupBoxLateralLength.Controls.Add(this.radioBtnNotSetLength);
            this.groupBoxLateralLength.Location = new System.Drawing.Point(3, 299);
            this.groupBoxLateralLength.Name = "groupBoxLateralLength";
            this.groupBoxLateralLength.Size = new System.Drawing.Size(476, 92);
            this.groupBoxLateralLength.TabIndex = 0;
            this.groupBoxLateralLength.TabStop = false;
            this.groupBoxLateralLength.Text = "Set the lateral length";
            // 
            // radioBtn2d
            // 
            this.radioBtn2d.AutoSize = true;
            this.radioBtn2d.Location = new System.Drawing.Point(3, 17);
            this.radioBtn2d.Name = "radioBtn2d";
            this.radioBtn2d.Size = new System.Drawing.Size(73, 17);
            this.radioBtn2d.TabIndex = 0;
            this.radioBtn2d.Text = "2d Length";
            // 
            // radioBtn3d
            // 
            this.radioBtn3d.AutoSize = true;
            this.radioBtn3d.Location = new System.Drawing.Point(3, 37);
            this.radioBtn3d.Name = "radioBtn3d";
            this.radioBtn3d.Size = new System.Drawing.Size(73, 17);
            this.radioBtn3d.TabIndex = 1;
            this.radioBtn3d.Text = "3d Length";
            // 
            // radioBtnNotSetLength
            // 
            this.radioBtnNotSetLength.AutoSize = true;
            this.radioBtnNotSetLength.Location = new System.Drawing.Point(3, 57);
            this.radioBtnNotSetLength.Name = "radioBtnNotSetLength";
            this.radioBtnNotSetLength.Size = new System.Drawing.Size(59, 17);
            this.radioBtnNotSetLength.TabIndex = 2;
            this.radioBtnNotSetLength.Text = "Not set";
            // 
            // SettingsPanelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBoxAutoCreateConnectionsSettings);
            this.Controls.Add(this.groupBoxDefaultLateralInspectionDirection);
            this.Controls.Add(this.groupBoxLateralLength);
            this.Name = "SettingsPanelView";
            this.Size = new System.Drawing.Size(482, 394);
            this.groupBoxAutoCreateConnectionsSettings.ResumeLayout(false);
            this.groupBoxAutoCreateConnectionsSettings.PerformLayout();
            this.groupBoxNamingPattern.ResumeLayout(false);
            this.groupBoxNamingPattern.PerformLayout();
            this.panelPatternsHandling.ResumeLayout(false);
            this.groupBoxDefaultLateralInspectionDirection.ResumeLayout(false);
            this.groupBoxDefaultLateralInspectionDirection.PerformLayout();
            this.groupBoxLateralLength.ResumeLayout(false);
            this.groupBoxLateralLength.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxAutoCreateConnectionsSettings;
        private System.Windows.Forms.CheckBox chkExecuteAfterLateralAutoCreation;
        private System.Windows.Forms.GroupBox groupBoxNamingPattern;
        private System.Windows.Forms.FlowLayoutPanel panelConditions;
        private System.Windows.Forms.Panel panelPatternsHandling;
        private System.Windows.Forms.ComboBox cbxNamingPattern;
        private Infragistics.Win.Misc.UltraButton buttonSave;
        private Infragistics.Win.Misc.UltraButton buttonRemovePattern;
        private Infragistics.Win.Misc.UltraButton buttonCancelEdit;
        private Infragistics.Win.Misc.UltraButton buttonEdit;
        private Infragistics.Win.Misc.UltraButton buttonAddPattern;
        private Infragistics.Win.Misc.UltraButton buttonAddCondition;
        private System.Windows.Forms.RadioButton radioBtnUseNodeType;
        private System.Windows.Forms.RadioButton radioBtnUseConnType;
        private System.Windows.Forms.GroupBox groupBoxDefaultLateralInspectionDirection;
        private System.Windows.Forms.RadioButton radioBtnDownstream;
        private System.Windows.Forms.RadioButton radioBtnUpstream;
        private System.Windows.Forms.RadioButton radioBtnNotSetIns;
        private System.Windows.Forms.GroupBox groupBoxLateralLength;
        private System.Windows.Forms.RadioButton radioBtn2d;
        private System.Windows.Forms.RadioButton radioBtn3d;
        private System.Windows.Forms.RadioButton radioBtnNotSetLength;
    }
}
