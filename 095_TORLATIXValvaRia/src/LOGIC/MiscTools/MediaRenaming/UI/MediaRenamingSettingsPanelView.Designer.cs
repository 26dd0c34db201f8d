namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
	partial class MediaRenamingSettingsPanelView
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MediaRenamingSettingsPanelView));
			this.grpCustomSettings = new System.Windows.Forms.GroupBox();
			this.btnWizardLateralPicturePattern = new System.Windows.Forms.Button();
			this.btnWizardLateralVideoPattern = new System.Windows.Forms.Button();
			this.txtCustomLateralPicture = new System.Windows.Forms.TextBox();
			this.txtCustomLateralVideo = new System.Windows.Forms.TextBox();
			this.lblLateralPicturePattern = new System.Windows.Forms.Label();
			this.lblLateralVideoPattern = new System.Windows.Forms.Label();
			this.txtNewPresetName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnDeletePreset = new System.Windows.Forms.Button();
			this.btnAddPreset = new System.Windows.Forms.Button();
			this.btnWizardNodePicturePattern = new System.Windows.Forms.Button();
			this.btnWizardNodeVideoPattern = new System.Windows.Forms.Button();
			this.btnWizardSectionPicturePattern = new System.Windows.Forms.Button();
			this.btnWizardSectionVideoPattern = new System.Windows.Forms.Button();
			this.txtCustomNodePicture = new System.Windows.Forms.TextBox();
			this.txtCustomNodeVideo = new System.Windows.Forms.TextBox();
			this.txtCustomSectionPicture = new System.Windows.Forms.TextBox();
			this.lblNodePicturePattern = new System.Windows.Forms.Label();
			this.lblNodeVideoPattern = new System.Windows.Forms.Label();
			this.lblSectionPicturePattern = new System.Windows.Forms.Label();
			this.lblSectionVideoPattern = new System.Windows.Forms.Label();
			this.txtCustomSectionVideo = new System.Windows.Forms.TextBox();
			this.groupBoxChooseNamingPattern = new System.Windows.Forms.GroupBox();
			this.cbxRenamingPattern = new System.Windows.Forms.ComboBox();
			this.cbxAutoExecute = new System.Windows.Forms.CheckBox();
			this.grpCustomSettings.SuspendLayout();
			this.groupBoxChooseNamingPattern.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpCustomSettings
			// 
			this.grpCustomSettings.Controls.Add(this.btnWizardLateralPicturePattern);
			this.grpCustomSettings.Controls.Add(this.btnWizardLateralVideoPattern);
			this.grpCustomSettings.Controls.Add(this.txtCustomLateralPicture);
			this.grpCustomSettings.Controls.Add(this.txtCustomLateralVideo);
			this.grpCustomSettings.Controls.Add(this.lblLateralPicturePattern);
			this.grpCustomSettings.Controls.Add(this.lblLateralVideoPattern);
			this.grpCustomSettings.Controls.Add(this.txtNewPresetName);
			this.grpCustomSettings.Controls.Add(this.label1);
			this.grpCustomSettings.Controls.Add(this.listBox1);
			this.grpCustomSettings.Controls.Add(this.label2);
			this.grpCustomSettings.Controls.Add(this.btnDeletePreset);
			this.grpCustomSettings.Controls.Add(this.btnAddPreset);
			this.grpCustomSettings.Controls.Add(this.btnWizardNodePicturePattern);
			this.grpCustomSettings.Controls.Add(this.btnWizardNodeVideoPattern);
			this.grpCustomSettings.Controls.Add(this.btnWizardSectionPicturePattern);
			this.grpCustomSettings.Controls.Add(this.btnWizardSectionVideoPattern);
			this.grpCustomSettings.Controls.Add(this.txtCustomNodePicture);
			this.grpCustomSettings.Controls.Add(this.txtCustomNodeVideo);
			this.grpCustomSettings.Controls.Add(this.txtCustomSectionPicture);
			this.grpCustomSettings.Controls.Add(this.lblNodePicturePattern);
			this.grpCustomSettings.Controls.Add(this.lblNodeVideoPattern);
			this.grpCustomSettings.Controls.Add(this.lblSectionPicturePattern);
			this.grpCustomSettings.Controls.Add(this.lblSectionVideoPattern);
			this.grpCustomSettings.Controls.Add(this.txtCustomSectionVideo);
			this.grpCustomSettings.Location = new System.Drawing.Point(13, 116);
			this.grpCustomSettings.Margin = new System.Windows.Forms.Padding(2);
			this.grpCustomSettings.Name = "grpCustomSettings";
			this.grpCustomSettings.Padding = new System.Windows.Forms.Padding(2);
			this.grpCustomSettings.Size = new System.Drawing.Size(428, 313);
			this.grpCustomSettings.TabIndex = 5;
			this.grpCustomSettings.TabStop = false;
			this.grpCustomSettings.Text = "Custom settings";
			this.grpCustomSettings.Enter += new System.EventHandler(this.grpCustomSettings_Enter);
			// 
			// btnWizardLateralPicturePattern
			// 
			this.btnWizardLateralPicturePattern.Image = ((System.Drawing.Image)(resources.GetObject("btnWizardLateralPicturePattern.Image")));
			this.btnWizardLateralPicturePattern.Location = new System.Drawing.Point(397, 82);
			this.btnWizardLateralPicturePattern.Margin = new System.Windows.Forms.Padding(2);
			this.btnWizardLateralPicturePattern.Name = "btnWizardLateralPicturePattern";
			this.btnWizardLateralPicturePattern.Size = new System.Drawing.Size(26, 19);
			this.btnWizardLateralPicturePattern.TabIndex = 25;
			this.btnWizardLateralPicturePattern.UseVisualStyleBackColor = true;
			this.btnWizardLateralPicturePattern.Click += new System.EventHandler(this.btnLateralPicturePatternWizard_Click);
			// 
			// btnWizardLateralVideoPattern
			// 
			this.btnWizardLateralVideoPattern.Image = ((System.Drawing.Image)(resources.GetObject("btnWizardLateralVideoPattern.Image")));
			this.btnWizardLateralVideoPattern.Location = new System.Drawing.Point(397, 64);
			this.btnWizardLateralVideoPattern.Margin = new System.Windows.Forms.Padding(2);
			this.btnWizardLateralVideoPattern.Name = "btnWizardLateralVideoPattern";
			this.btnWizardLateralVideoPattern.Size = new System.Drawing.Size(26, 19);
			this.btnWizardLateralVideoPattern.TabIndex = 24;
			this.btnWizardLateralVideoPattern.UseVisualStyleBackColor = true;
			this.btnWizardLateralVideoPattern.Click += new System.EventHandler(this.btnLateralVideoPatternWizard_Click);
			// 
			// txtCustomLateralPicture
			// 
			this.txtCustomLateralPicture.BackColor = System.Drawing.Color.DodgerBlue;
			this.txtCustomLateralPicture.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCustomLateralPicture.ForeColor = System.Drawing.SystemColors.Window;
			this.txtCustomLateralPicture.Location = new System.Drawing.Point(117, 82);
			this.txtCustomLateralPicture.Margin = new System.Windows.Forms.Padding(2);
			this.txtCustomLateralPicture.Name = "txtCustomLateralPicture";
			this.txtCustomLateralPicture.ReadOnly = true;
			this.txtCustomLateralPicture.Size = new System.Drawing.Size(276, 19);
			this.txtCustomLateralPicture.TabIndex = 23;
			// 
			// txtCustomLateralVideo
			// 
			this.txtCustomLateralVideo.BackColor = System.Drawing.Color.DodgerBlue;
			this.txtCustomLateralVideo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCustomLateralVideo.ForeColor = System.Drawing.SystemColors.Window;
			this.txtCustomLateralVideo.Location = new System.Drawing.Point(117, 64);
			this.txtCustomLateralVideo.Margin = new System.Windows.Forms.Padding(2);
			this.txtCustomLateralVideo.Name = "txtCustomLateralVideo";
			this.txtCustomLateralVideo.ReadOnly = true;
			this.txtCustomLateralVideo.Size = new System.Drawing.Size(276, 19);
			this.txtCustomLateralVideo.TabIndex = 22;
			// 
			// lblLateralPicturePattern
			// 
			this.lblLateralPicturePattern.AutoSize = true;
			this.lblLateralPicturePattern.Location = new System.Drawing.Point(8, 82);
			this.lblLateralPicturePattern.Name = "lblLateralPicturePattern";
			this.lblLateralPicturePattern.Size = new System.Drawing.Size(74, 13);
			this.lblLateralPicturePattern.TabIndex = 21;
			this.lblLateralPicturePattern.Text = "Lateral picture";
			// 
			// lblLateralVideoPattern
			// 
			this.lblLateralVideoPattern.AutoSize = true;
			this.lblLateralVideoPattern.Location = new System.Drawing.Point(8, 64);
			this.lblLateralVideoPattern.Name = "lblLateralVideoPattern";
			this.lblLateralVideoPattern.Size = new System.Drawing.Size(68, 13);
			this.lblLateralVideoPattern.TabIndex = 20;
			this.lblLateralVideoPattern.Text = "Lateral video";
			// 
			// txtNewPresetName
			// 
			this.txtNewPresetName.Location = new System.Drawing.Point(185, 282);
			this.txtNewPresetName.Margin = new System.Windows.Forms.Padding(2);
			this.txtNewPresetName.Name = "txtNewPresetName";
			this.txtNewPresetName.Size = new System.Drawing.Size(158, 20);
			this.txtNewPresetName.TabIndex = 19;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(183, 266);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 13);
			this.label1.TabIndex = 18;
			this.label1.Text = "New preset name:";
			// 
			// listBox1
			// 
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(185, 170);
			this.listBox1.Margin = new System.Windows.Forms.Padding(2);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(198, 95);
			this.listBox1.TabIndex = 17;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(183, 153);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 13);
			this.label2.TabIndex = 16;
			this.label2.Text = "Presets:";
			// 
			// btnDeletePreset
			// 
			this.btnDeletePreset.Image = ((System.Drawing.Image)(resources.GetObject("btnDeletePreset.Image")));
			this.btnDeletePreset.Location = new System.Drawing.Point(387, 170);
			this.btnDeletePreset.Margin = new System.Windows.Forms.Padding(2);
			this.btnDeletePreset.Name = "btnDeletePreset";
			this.btnDeletePreset.Size = new System.Drawing.Size(34, 41);
			this.btnDeletePreset.TabIndex = 15;
			this.btnDeletePreset.UseVisualStyleBackColor = true;
			this.btnDeletePreset.Click += new System.EventHandler(this.btnDeletePreset_Click);
			// 
			// btnAddPreset
			// 
			this.btnAddPreset.Image = ((System.Drawing.Image)(resources.GetObject("btnAddPreset.Image")));
			this.btnAddPreset.Location = new System.Drawing.Point(344, 277);
			this.btnAddPreset.Margin = new System.Windows.Forms.Padding(2);
			this.btnAddPreset.Name = "btnAddPreset";
			this.btnAddPreset.Size = new System.Drawing.Size(39, 28);
			this.btnAddPreset.TabIndex = 14;
			this.btnAddPreset.UseVisualStyleBackColor = true;
			this.btnAddPreset.Click += new System.EventHandler(this.btnAddPreset_Click);
			// 
			// btnWizardNodePicturePattern
			// 
			this.btnWizardNodePicturePattern.Image = ((System.Drawing.Image)(resources.GetObject("btnWizardNodePicturePattern.Image")));
			this.btnWizardNodePicturePattern.Location = new System.Drawing.Point(397, 118);
			this.btnWizardNodePicturePattern.Margin = new System.Windows.Forms.Padding(2);
			this.btnWizardNodePicturePattern.Name = "btnWizardNodePicturePattern";
			this.btnWizardNodePicturePattern.Size = new System.Drawing.Size(26, 19);
			this.btnWizardNodePicturePattern.TabIndex = 11;
			this.btnWizardNodePicturePattern.UseVisualStyleBackColor = true;
			this.btnWizardNodePicturePattern.Click += new System.EventHandler(this.btnNodePicturePatternWizard_Click);
			// 
			// btnWizardNodeVideoPattern
			// 
			this.btnWizardNodeVideoPattern.Image = ((System.Drawing.Image)(resources.GetObject("btnWizardNodeVideoPattern.Image")));
			this.btnWizardNodeVideoPattern.Location = new System.Drawing.Point(397, 100);
			this.btnWizardNodeVideoPattern.Margin = new System.Windows.Forms.Padding(2);
			this.btnWizardNodeVideoPattern.Name = "btnWizardNodeVideoPattern";
			this.btnWizardNodeVideoPattern.Size = new System.Drawing.Size(26, 19);
			this.btnWizardNodeVideoPattern.TabIndex = 10;
			this.btnWizardNodeVideoPattern.UseVisualStyleBackColor = true;
			this.btnWizardNodeVideoPattern.Click += new System.EventHandler(this.btnNodeVideoPatternWizard_Click);
			// 
			// btnWizardSectionPicturePattern
			// 
			this.btnWizardSectionPicturePattern.Image = ((System.Drawing.Image)(resources.GetObject("btnWizardSectionPicturePattern.Image")));
			this.btnWizardSectionPicturePattern.Location = new System.Drawing.Point(397, 46);
			this.btnWizardSectionPicturePattern.Margin = new System.Windows.Forms.Padding(2);
			this.btnWizardSectionPicturePattern.Name = "btnWizardSectionPicturePattern";
			this.btnWizardSectionPicturePattern.Size = new System.Drawing.Size(26, 19);
			this.btnWizardSectionPicturePattern.TabIndex = 9;
			this.btnWizardSectionPicturePattern.UseVisualStyleBackColor = true;
			this.btnWizardSectionPicturePattern.Click += new System.EventHandler(this.btnSectionPicturePatternWizard_Click);
			// 
			// btnWizardSectionVideoPattern
			// 
			this.btnWizardSectionVideoPattern.Image = ((System.Drawing.Image)(resources.GetObject("btnWizardSectionVideoPattern.Image")));
			this.btnWizardSectionVideoPattern.Location = new System.Drawing.Point(397, 27);
			this.btnWizardSectionVideoPattern.Margin = new System.Windows.Forms.Padding(2);
			this.btnWizardSectionVideoPattern.Name = "btnWizardSectionVideoPattern";
			this.btnWizardSectionVideoPattern.Size = new System.Drawing.Size(26, 19);
			this.btnWizardSectionVideoPattern.TabIndex = 8;
			this.btnWizardSectionVideoPattern.UseVisualStyleBackColor = true;
			this.btnWizardSectionVideoPattern.Click += new System.EventHandler(this.btnSectionVideoPatternWizard_Click);
			// 
			// txtCustomNodePicture
			// 
			this.txtCustomNodePicture.BackColor = System.Drawing.Color.DodgerBlue;
			this.txtCustomNodePicture.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCustomNodePicture.ForeColor = System.Drawing.SystemColors.Window;
			this.txtCustomNodePicture.Location = new System.Drawing.Point(117, 118);
			this.txtCustomNodePicture.Margin = new System.Windows.Forms.Padding(2);
			this.txtCustomNodePicture.Name = "txtCustomNodePicture";
			this.txtCustomNodePicture.ReadOnly = true;
			this.txtCustomNodePicture.Size = new System.Drawing.Size(276, 19);
			this.txtCustomNodePicture.TabIndex = 7;
			// 
			// txtCustomNodeVideo
			// 
			this.txtCustomNodeVideo.BackColor = System.Drawing.Color.DodgerBlue;
			this.txtCustomNodeVideo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCustomNodeVideo.ForeColor = System.Drawing.SystemColors.Window;
			this.txtCustomNodeVideo.Location = new System.Drawing.Point(117, 100);
			this.txtCustomNodeVideo.Margin = new System.Windows.Forms.Padding(2);
			this.txtCustomNodeVideo.Name = "txtCustomNodeVideo";
			this.txtCustomNodeVideo.ReadOnly = true;
			this.txtCustomNodeVideo.Size = new System.Drawing.Size(276, 19);
			this.txtCustomNodeVideo.TabIndex = 6;
			// 
			// txtCustomSectionPicture
			// 
			this.txtCustomSectionPicture.BackColor = System.Drawing.Color.DodgerBlue;
			this.txtCustomSectionPicture.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCustomSectionPicture.ForeColor = System.Drawing.SystemColors.Window;
			this.txtCustomSectionPicture.Location = new System.Drawing.Point(117, 46);
			this.txtCustomSectionPicture.Margin = new System.Windows.Forms.Padding(2);
			this.txtCustomSectionPicture.Name = "txtCustomSectionPicture";
			this.txtCustomSectionPicture.ReadOnly = true;
			this.txtCustomSectionPicture.Size = new System.Drawing.Size(276, 19);
			this.txtCustomSectionPicture.TabIndex = 5;
			// 
			// lblNodePicturePattern
			// 
			this.lblNodePicturePattern.AutoSize = true;
			this.lblNodePicturePattern.Location = new System.Drawing.Point(8, 118);
			this.lblNodePicturePattern.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblNodePicturePattern.Name = "lblNodePicturePattern";
			this.lblNodePicturePattern.Size = new System.Drawing.Size(68, 13);
			this.lblNodePicturePattern.TabIndex = 3;
			this.lblNodePicturePattern.Text = "Node picture";
			// 
			// lblNodeVideoPattern
			// 
			this.lblNodeVideoPattern.AutoSize = true;
			this.lblNodeVideoPattern.Location = new System.Drawing.Point(8, 100);
			this.lblNodeVideoPattern.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblNodeVideoPattern.Name = "lblNodeVideoPattern";
			this.lblNodeVideoPattern.Size = new System.Drawing.Size(62, 13);
			this.lblNodeVideoPattern.TabIndex = 3;
			this.lblNodeVideoPattern.Text = "Node video";
			// 
			// lblSectionPicturePattern
			// 
			this.lblSectionPicturePattern.AutoSize = true;
			this.lblSectionPicturePattern.Location = new System.Drawing.Point(8, 46);
			this.lblSectionPicturePattern.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblSectionPicturePattern.Name = "lblSectionPicturePattern";
			this.lblSectionPicturePattern.Size = new System.Drawing.Size(78, 13);
			this.lblSectionPicturePattern.TabIndex = 3;
			this.lblSectionPicturePattern.Text = "Section picture";
			// 
			// lblSectionVideoPattern
			// 
			this.lblSectionVideoPattern.AutoSize = true;
			this.lblSectionVideoPattern.Location = new System.Drawing.Point(8, 28);
			this.lblSectionVideoPattern.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblSectionVideoPattern.Name = "lblSectionVideoPattern";
			this.lblSectionVideoPattern.Size = new System.Drawing.Size(72, 13);
			this.lblSectionVideoPattern.TabIndex = 3;
			this.lblSectionVideoPattern.Text = "Section video";
			// 
			// txtCustomSectionVideo
			// 
			this.txtCustomSectionVideo.BackColor = System.Drawing.Color.DodgerBlue;
			this.txtCustomSectionVideo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCustomSectionVideo.ForeColor = System.Drawing.SystemColors.Window;
			this.txtCustomSectionVideo.Location = new System.Drawing.Point(117, 28);
			this.txtCustomSectionVideo.Margin = new System.Windows.Forms.Padding(2);
			this.txtCustomSectionVideo.Name = "txtCustomSectionVideo";
			this.txtCustomSectionVideo.ReadOnly = true;
			this.txtCustomSectionVideo.Size = new System.Drawing.Size(276, 19);
			this.txtCustomSectionVideo.TabIndex = 2;
			// 
			// groupBoxChooseNamingPattern
			// 
			this.groupBoxChooseNamingPattern.Controls.Add(this.cbxRenamingPattern);
			this.groupBoxChooseNamingPattern.Location = new System.Drawing.Point(13, 12);
			this.groupBoxChooseNamingPattern.Name = "groupBoxChooseNamingPattern";
			this.groupBoxChooseNamingPattern.Size = new System.Drawing.Size(288, 58);
			this.groupBoxChooseNamingPattern.TabIndex = 1;
			this.groupBoxChooseNamingPattern.TabStop = false;
			this.groupBoxChooseNamingPattern.Text = "Choose renaming pattern";
			// 
			// cbxRenamingPattern
			// 
			this.cbxRenamingPattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cbxRenamingPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxRenamingPattern.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbxRenamingPattern.FormattingEnabled = true;
			this.cbxRenamingPattern.Location = new System.Drawing.Point(6, 19);
			this.cbxRenamingPattern.Name = "cbxRenamingPattern";
			this.cbxRenamingPattern.Size = new System.Drawing.Size(276, 21);
			this.cbxRenamingPattern.TabIndex = 0;
			this.cbxRenamingPattern.DataSourceChanged += new System.EventHandler(this.cbxRenamingPattern_DataSourceChanged);
			// 
			// cbxAutoExecute
			// 
			this.cbxAutoExecute.AutoSize = true;
			this.cbxAutoExecute.Location = new System.Drawing.Point(19, 84);
			this.cbxAutoExecute.Name = "cbxAutoExecute";
			this.cbxAutoExecute.Size = new System.Drawing.Size(239, 17);
			this.cbxAutoExecute.TabIndex = 0;
			this.cbxAutoExecute.Text = "Always trigger when new media file is created";
			this.cbxAutoExecute.UseVisualStyleBackColor = true;
			// 
			// MediaRenamingSettingsPanelView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.grpCustomSettings);
			this.Controls.Add(this.groupBoxChooseNamingPattern);
			this.Controls.Add(this.cbxAutoExecute);
			this.Name = "MediaRenamingSettingsPanelView";
			this.Size = new System.Drawing.Size(457, 435);
			this.grpCustomSettings.ResumeLayout(false);
			this.grpCustomSettings.PerformLayout();
			this.groupBoxChooseNamingPattern.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.CheckBox cbxAutoExecute;
		private System.Windows.Forms.GroupBox groupBoxChooseNamingPattern;
		private System.Windows.Forms.ComboBox cbxRenamingPattern;
		private System.Windows.Forms.Label lblSectionVideoPattern;
		private System.Windows.Forms.TextBox txtCustomSectionVideo;
		private System.Windows.Forms.GroupBox grpCustomSettings;
		private System.Windows.Forms.TextBox txtCustomNodePicture;
		private System.Windows.Forms.TextBox txtCustomNodeVideo;
		private System.Windows.Forms.TextBox txtCustomSectionPicture;
		private System.Windows.Forms.Label lblNodePicturePattern;
		private System.Windows.Forms.Label lblNodeVideoPattern;
		private System.Windows.Forms.Label lblSectionPicturePattern;
		private System.Windows.Forms.Button btnWizardNodePicturePattern;
		private System.Windows.Forms.Button btnWizardNodeVideoPattern;
		private System.Windows.Forms.Button btnWizardSectionPicturePattern;
		private System.Windows.Forms.Button btnWizardSectionVideoPattern;
		private System.Windows.Forms.Button btnDeletePreset;
		private System.Windows.Forms.Button btnAddPreset;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtNewPresetName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnWizardLateralPicturePattern;
		private System.Windows.Forms.Button btnWizardLateralVideoPattern;
		private System.Windows.Forms.TextBox txtCustomLateralPicture;
		private System.Windows.Forms.TextBox txtCustomLateralVideo;
		private System.Windows.Forms.Label lblLateralPicturePattern;
		private System.Windows.Forms.Label lblLateralVideoPattern;
	}
}
