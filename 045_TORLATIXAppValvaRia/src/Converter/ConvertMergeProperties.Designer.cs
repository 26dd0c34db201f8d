using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.Converter
{
    public partial class ConvertMergeProperties
    {
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboLateralTpl;
        private System.Windows.Forms.ComboBox comboLateralCat;
        private System.Windows.Forms.Label labelLateral;
        private System.Windows.Forms.ComboBox comboNodeTpl;
        private System.Windows.Forms.ComboBox comboNodeCat;
        private System.Windows.Forms.Label labelNode;
        private System.Windows.Forms.ComboBox comboSectionTpl;
        private System.Windows.Forms.ComboBox comboSectionCat;
        private System.Windows.Forms.Label labelSection;
        private System.Windows.Forms.Label labelTemplate;
        private System.Windows.Forms.Label labelCatalog;
        private System.Windows.Forms.ComboBox comboMappingFile;
        private System.Windows.Forms.Label labelMappingFile;
        private System.Windows.Forms.Button buttonVXDataRoot;
        private System.Windows.Forms.TextBox textVXDataRoot;
        private System.Windows.Forms.Label labelVXDataRoot;
        private System.Windows.Forms.Button buttonV8DataRoot;
        private System.Windows.Forms.TextBox textV8DataRoot;
        private System.Windows.Forms.Label labelV8DataRoot;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkUseUpDownStream;
        private System.Windows.Forms.Button buttonTargetDB;
        private System.Windows.Forms.ComboBox comboBestStrategy;
        private System.Windows.Forms.Label labelBestStrategy;
        private System.Windows.Forms.TextBox textTargetDB;
        private System.Windows.Forms.Label labelTargetDB;
        private System.Windows.Forms.ComboBox comboLanguage;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboCountry;
        private System.Windows.Forms.Label labelCountry;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.CheckBox checkStopOnError;
        private System.Windows.Forms.CheckBox checkNoProjectSize;
        private System.Windows.Forms.CheckBox checkIgnoreConverter;
        private System.Windows.Forms.CheckBox checkDoMerge;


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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboLanguage = new System.Windows.Forms.ComboBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboCountry = new System.Windows.Forms.ComboBox();
            this.labelCountry = new System.Windows.Forms.Label();
            this.comboLateralTpl = new System.Windows.Forms.ComboBox();
            this.comboLateralCat = new System.Windows.Forms.ComboBox();
            this.labelLateral = new System.Windows.Forms.Label();
            this.comboNodeTpl = new System.Windows.Forms.ComboBox();
            this.comboNodeCat = new System.Windows.Forms.ComboBox();
            this.labelNode = new System.Windows.Forms.Label();
            this.comboSectionTpl = new System.Windows.Forms.ComboBox();
            this.comboSectionCat = new System.Windows.Forms.ComboBox();
            this.labelSection = new System.Windows.Forms.Label();
            this.labelTemplate = new System.Windows.Forms.Label();
            this.labelCatalog = new System.Windows.Forms.Label();
            this.comboMappingFile = new System.Windows.Forms.ComboBox();
            this.labelMappingFile = new System.Windows.Forms.Label();
            this.buttonVXDataRoot = new System.Windows.Forms.Button();
            this.textVXDataRoot = new System.Windows.Forms.TextBox();
            this.labelVXDataRoot = new System.Windows.Forms.Label();
            this.buttonV8DataRoot = new System.Windows.Forms.Button();
            this.textV8DataRoot = new System.Windows.Forms.TextBox();
            this.labelV8DataRoot = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkUseUpDownStream = new System.Windows.Forms.CheckBox();
            this.buttonTargetDB = new System.Windows.Forms.Button();
            this.comboBestStrategy = new System.Windows.Forms.ComboBox();
            this.labelBestStrategy = new System.Windows.Forms.Label();
            this.textTargetDB = new System.Windows.Forms.TextBox();
            this.labelTargetDB = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.checkStopOnError = new System.Windows.Forms.CheckBox();
            this.checkNoProjectSize = new System.Windows.Forms.CheckBox();
            this.checkIgnoreConverter = new System.Windows.Forms.CheckBox();
            this.checkDoMerge = new System.Windows.Forms.CheckBox();
            midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel 
            // 
            this.topPanel.Size = new System.Drawing.Size(872, 80);
            //
            // midPanel 
            //
            this.midPanel.Controls.Add(this.tabControl);
            this.midPanel.Size = new System.Drawing.Size(872, 425);
            //
            // bottomPanel 
            //
            this.bottomPanel.Location = new System.Drawing.Point(0, 505);
            this.bottomPanel.Size = new System.Drawing.Size(872, 80);
            // 
            // tabControl
            // 
            this.tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(872, 425);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.buttonVXDataRoot);
            this.tabPage1.Controls.Add(this.textVXDataRoot);
            this.tabPage1.Controls.Add(this.labelVXDataRoot);
            this.tabPage1.Controls.Add(this.buttonV8DataRoot);
            this.tabPage1.Controls.Add(this.textV8DataRoot);
            this.tabPage1.Controls.Add(this.labelV8DataRoot);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(864, 396);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Converter";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboLanguage);
            this.groupBox1.Controls.Add(this.labelLanguage);
            this.groupBox1.Controls.Add(this.comboCountry);
            this.groupBox1.Controls.Add(this.labelCountry);
            this.groupBox1.Controls.Add(this.comboLateralTpl);
            this.groupBox1.Controls.Add(this.comboLateralCat);
            this.groupBox1.Controls.Add(this.labelLateral);
            this.groupBox1.Controls.Add(this.comboNodeTpl);
            this.groupBox1.Controls.Add(this.comboNodeCat);
            this.groupBox1.Controls.Add(this.labelNode);
            this.groupBox1.Controls.Add(this.comboSectionTpl);
            this.groupBox1.Controls.Add(this.comboSectionCat);
            this.groupBox1.Controls.Add(this.labelSection);
            this.groupBox1.Controls.Add(this.labelTemplate);
            this.groupBox1.Controls.Add(this.labelCatalog);
            this.groupBox1.Controls.Add(this.comboMappingFile);
            this.groupBox1.Controls.Add(this.labelMappingFile);
            this.groupBox1.Location = new System.Drawing.Point(16, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(824, 272);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Defaults";
            // 
            // comboLanguage
            // 
            this.comboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLanguage.FormattingEnabled = true;
            this.comboLanguage.Location = new System.Drawing.Point(104, 96);
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.Size = new System.Drawing.Size(320, 21);
            this.comboLanguage.TabIndex = 5;
            this.comboLanguage.SelectedIndexChanged += new System.EventHandler(this.comboLanguage_SelectedIndexChanged);
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(16, 96);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(58, 13);
            this.labelLanguage.TabIndex = 4;
            this.labelLanguage.Text = "Language:";
            // 
            // comboCountry
            // 
            this.comboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCountry.FormattingEnabled = true;
            this.comboCountry.Location = new System.Drawing.Point(104, 64);
            this.comboCountry.Name = "comboCountry";
            this.comboCountry.Size = new System.Drawing.Size(320, 21);
            this.comboCountry.TabIndex = 3;
            this.comboCountry.SelectedIndexChanged += new System.EventHandler(this.comboCountry_SelectedIndexChanged);
            // 
            // labelCountry
            // 
            this.labelCountry.AutoSize = true;
            this.labelCountry.Location = new System.Drawing.Point(16, 64);
            this.labelCountry.Name = "labelCountry";
            this.labelCountry.Size = new System.Drawing.Size(46, 13);
            this.labelCountry.TabIndex = 2;
            this.labelCountry.Text = "Country:";
            // 
            // comboLateralTpl
            // 
            this.comboLateralTpl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLateralTpl.FormattingEnabled = true;
            this.comboLateralTpl.Location = new System.Drawing.Point(448, 232);
            this.comboLateralTpl.Name = "comboLateralTpl";
            this.comboLateralTpl.Size = new System.Drawing.Size(320, 21);
            this.comboLateralTpl.TabIndex = 16;
            // 
            // comboLateralCat
            // 
            this.comboLateralCat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLateralCat.FormattingEnabled = true;
            this.comboLateralCat.Location = new System.Drawing.Point(104, 232);
            this.comboLateralCat.Name = "comboLateralCat";
            this.comboLateralCat.Size = new System.Drawing.Size(320, 21);
            this.comboLateralCat.TabIndex = 15;
            // 
            // labelLateral
            // 
            this.labelLateral.AutoSize = true;
            this.labelLateral.Location = new System.Drawing.Point(16, 232);
            this.labelLateral.Name = "labelLateral";
            this.labelLateral.Size = new System.Drawing.Size(47, 13);
            this.labelLateral.TabIndex = 14;
            this.labelLateral.Text = "Laterals:";
            // 
            // comboNodeTpl
            // 
            this.comboNodeTpl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNodeTpl.FormattingEnabled = true;
            this.comboNodeTpl.Location = new System.Drawing.Point(448, 200);
            this.comboNodeTpl.Name = "comboNodeTpl";
            this.comboNodeTpl.Size = new System.Drawing.Size(320, 21);
            this.comboNodeTpl.TabIndex = 13;
            // 
            // comboNodeCat
            // 
            this.comboNodeCat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNodeCat.FormattingEnabled = true;
            this.comboNodeCat.Location = new System.Drawing.Point(104, 200);
            this.comboNodeCat.Name = "comboNodeCat";
            this.comboNodeCat.Size = new System.Drawing.Size(320, 21);
            this.comboNodeCat.TabIndex = 12;
            // 
            // labelNode
            // 
            this.labelNode.AutoSize = true;
            this.labelNode.Location = new System.Drawing.Point(16, 200);
            this.labelNode.Name = "labelNode";
            this.labelNode.Size = new System.Drawing.Size(41, 13);
            this.labelNode.TabIndex = 11;
            this.labelNode.Text = "Nodes:";
            // 
            // comboSectionTpl
            // 
            this.comboSectionTpl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSectionTpl.FormattingEnabled = true;
            this.comboSectionTpl.Location = new System.Drawing.Point(448, 168);
            this.comboSectionTpl.Name = "comboSectionTpl";
            this.comboSectionTpl.Size = new System.Drawing.Size(320, 21);
            this.comboSectionTpl.TabIndex = 10;
            // 
            // comboSectionCat
            // 
            this.comboSectionCat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSectionCat.FormattingEnabled = true;
            this.comboSectionCat.Location = new System.Drawing.Point(104, 168);
            this.comboSectionCat.Name = "comboSectionCat";
            this.comboSectionCat.Size = new System.Drawing.Size(320, 21);
            this.comboSectionCat.TabIndex = 9;
            // 
            // labelSection
            // 
            this.labelSection.AutoSize = true;
            this.labelSection.Location = new System.Drawing.Point(16, 168);
            this.labelSection.Name = "labelSection";
            this.labelSection.Size = new System.Drawing.Size(46, 13);
            this.labelSection.TabIndex = 8;
            this.labelSection.Text = "Section:";
            // 
            // labelTemplate
            // 
            this.labelTemplate.AutoSize = true;
            this.labelTemplate.Location = new System.Drawing.Point(448, 144);
            this.labelTemplate.Name = "labelTemplate";
            this.labelTemplate.Size = new System.Drawing.Size(54, 13);
            this.labelTemplate.TabIndex = 7;
            this.labelTemplate.Text = "Template:";
            // 
            // labelCatalog
            // 
            this.labelCatalog.AutoSize = true;
            this.labelCatalog.Location = new System.Drawing.Point(104, 144);
            this.labelCatalog.Name = "labelCatalog";
            this.labelCatalog.Size = new System.Drawing.Size(46, 13);
            this.labelCatalog.TabIndex = 6;
            this.labelCatalog.Text = "Catalog:";
            // 
            // comboMappingFile
            // 
            this.comboMappingFile.FormattingEnabled = true;
            this.comboMappingFile.Location = new System.Drawing.Point(104, 24);
            this.comboMappingFile.Name = "comboMappingFile";
            this.comboMappingFile.Size = new System.Drawing.Size(664, 21);
            this.comboMappingFile.TabIndex = 1;
            // 
            // labelMappingFile
            // 
            this.labelMappingFile.AutoSize = true;
            this.labelMappingFile.Location = new System.Drawing.Point(16, 32);
            this.labelMappingFile.Name = "labelMappingFile";
            this.labelMappingFile.Size = new System.Drawing.Size(70, 13);
            this.labelMappingFile.TabIndex = 0;
            this.labelMappingFile.Text = "Mapping File:";
            // 
            // buttonVXDataRoot
            // 
            this.buttonVXDataRoot.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.folder32x32;
            this.buttonVXDataRoot.Location = new System.Drawing.Point(800, 56);
            this.buttonVXDataRoot.Name = "buttonVXDataRoot";
            this.buttonVXDataRoot.Size = new System.Drawing.Size(40, 40);
            this.buttonVXDataRoot.TabIndex = 5;
            this.toolTip.SetToolTip(this.buttonVXDataRoot, "Browse for VX data root.");
            this.buttonVXDataRoot.UseVisualStyleBackColor = true;
            this.buttonVXDataRoot.Click += new System.EventHandler(this.buttonVXDataRoot_Click);
            // 
            // textVXDataRoot
            // 
            this.textVXDataRoot.Location = new System.Drawing.Point(120, 64);
            this.textVXDataRoot.Name = "textVXDataRoot";
            this.textVXDataRoot.Size = new System.Drawing.Size(664, 20);
            this.textVXDataRoot.TabIndex = 4;
            // 
            // labelVXDataRoot
            // 
            this.labelVXDataRoot.AutoSize = true;
            this.labelVXDataRoot.Location = new System.Drawing.Point(16, 64);
            this.labelVXDataRoot.Name = "labelVXDataRoot";
            this.labelVXDataRoot.Size = new System.Drawing.Size(76, 13);
            this.labelVXDataRoot.TabIndex = 3;
            this.labelVXDataRoot.Text = "VX Data Root:";
            // 
            // buttonV8DataRoot
            // 
            this.buttonV8DataRoot.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.folder32x32;
            this.buttonV8DataRoot.Location = new System.Drawing.Point(800, 8);
            this.buttonV8DataRoot.Name = "buttonV8DataRoot";
            this.buttonV8DataRoot.Size = new System.Drawing.Size(40, 40);
            this.buttonV8DataRoot.TabIndex = 2;
            this.toolTip.SetToolTip(this.buttonV8DataRoot, "Browse for V8 data root.");
            this.buttonV8DataRoot.UseVisualStyleBackColor = true;
            this.buttonV8DataRoot.Click += new System.EventHandler(this.buttonV8DataRoot_Click);
            // 
            // textV8DataRoot
            // 
            this.textV8DataRoot.Location = new System.Drawing.Point(120, 16);
            this.textV8DataRoot.Name = "textV8DataRoot";
            this.textV8DataRoot.Size = new System.Drawing.Size(664, 20);
            this.textV8DataRoot.TabIndex = 1;
            // 
            // labelV8DataRoot
            // 
            this.labelV8DataRoot.AutoSize = true;
            this.labelV8DataRoot.Location = new System.Drawing.Point(16, 16);
            this.labelV8DataRoot.Name = "labelV8DataRoot";
            this.labelV8DataRoot.Size = new System.Drawing.Size(75, 13);
            this.labelV8DataRoot.TabIndex = 0;
            this.labelV8DataRoot.Text = "V8 Data Root:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(864, 396);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Merger";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkDoMerge);
            this.groupBox2.Controls.Add(this.checkUseUpDownStream);
            this.groupBox2.Controls.Add(this.buttonTargetDB);
            this.groupBox2.Controls.Add(this.comboBestStrategy);
            this.groupBox2.Controls.Add(this.labelBestStrategy);
            this.groupBox2.Controls.Add(this.textTargetDB);
            this.groupBox2.Controls.Add(this.labelTargetDB);
            this.groupBox2.Location = new System.Drawing.Point(16, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(824, 352);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // checkUseUpDownStream
            // 
            this.checkUseUpDownStream.AutoSize = true;
            this.checkUseUpDownStream.Location = new System.Drawing.Point(104, 112);
            this.checkUseUpDownStream.Name = "checkUseUpDownStream";
            this.checkUseUpDownStream.Size = new System.Drawing.Size(277, 17);
            this.checkUseUpDownStream.TabIndex = 5;
            this.checkUseUpDownStream.Text = "Use Up/Down-Stream nodes for section identifiaction";
            this.checkUseUpDownStream.UseVisualStyleBackColor = true;
            // 
            // buttonTargetDB
            // 
            this.buttonTargetDB.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.folder32x32;
            this.buttonTargetDB.Location = new System.Drawing.Point(768, 24);
            this.buttonTargetDB.Name = "buttonTargetDB";
            this.buttonTargetDB.Size = new System.Drawing.Size(40, 40);
            this.buttonTargetDB.TabIndex = 2;
            this.toolTip.SetToolTip(this.buttonTargetDB, "Browse for VX merger target database.");
            this.buttonTargetDB.UseVisualStyleBackColor = true;
            this.buttonTargetDB.Click += new System.EventHandler(this.buttonTargetDB_Click);
            // 
            // comboBestStrategy
            // 
            this.comboBestStrategy.FormattingEnabled = true;
            this.comboBestStrategy.Location = new System.Drawing.Point(104, 72);
            this.comboBestStrategy.Name = "comboBestStrategy";
            this.comboBestStrategy.Size = new System.Drawing.Size(320, 21);
            this.comboBestStrategy.TabIndex = 4;
            // 
            // labelBestStrategy
            // 
            this.labelBestStrategy.AutoSize = true;
            this.labelBestStrategy.Location = new System.Drawing.Point(16, 72);
            this.labelBestStrategy.Name = "labelBestStrategy";
            this.labelBestStrategy.Size = new System.Drawing.Size(49, 13);
            this.labelBestStrategy.TabIndex = 3;
            this.labelBestStrategy.Text = "Strategy:";
            // 
            // textTargetDB
            // 
            this.textTargetDB.Location = new System.Drawing.Point(104, 32);
            this.textTargetDB.Name = "textTargetDB";
            this.textTargetDB.Size = new System.Drawing.Size(648, 20);
            this.textTargetDB.TabIndex = 1;
            // 
            // labelTargetDB
            // 
            this.labelTargetDB.AutoSize = true;
            this.labelTargetDB.Location = new System.Drawing.Point(16, 32);
            this.labelTargetDB.Name = "labelTargetDB";
            this.labelTargetDB.Size = new System.Drawing.Size(41, 13);
            this.labelTargetDB.TabIndex = 0;
            this.labelTargetDB.Text = "Target:";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.checkStopOnError);
            this.tabPage3.Controls.Add(this.checkNoProjectSize);
            this.tabPage3.Controls.Add(this.checkIgnoreConverter);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(626, 183);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Other";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // checkStopOnError
            // 
            this.checkStopOnError.AutoSize = true;
            this.checkStopOnError.Location = new System.Drawing.Point(32, 80);
            this.checkStopOnError.Name = "checkStopOnError";
            this.checkStopOnError.Size = new System.Drawing.Size(87, 17);
            this.checkStopOnError.TabIndex = 2;
            this.checkStopOnError.Text = "Stop on error";
            this.checkStopOnError.UseVisualStyleBackColor = true;
            // 
            // checkNoProjectSize
            // 
            this.checkNoProjectSize.AutoSize = true;
            this.checkNoProjectSize.Location = new System.Drawing.Point(32, 48);
            this.checkNoProjectSize.Name = "checkNoProjectSize";
            this.checkNoProjectSize.Size = new System.Drawing.Size(148, 17);
            this.checkNoProjectSize.TabIndex = 1;
            this.checkNoProjectSize.Text = "Do not schow project size";
            this.checkNoProjectSize.UseVisualStyleBackColor = true;
            // 
            // checkIgnoreConverter
            // 
            this.checkIgnoreConverter.AutoSize = true;
            this.checkIgnoreConverter.Checked = true;
            this.checkIgnoreConverter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkIgnoreConverter.Location = new System.Drawing.Point(32, 16);
            this.checkIgnoreConverter.Name = "checkIgnoreConverter";
            this.checkIgnoreConverter.Size = new System.Drawing.Size(133, 17);
            this.checkIgnoreConverter.TabIndex = 0;
            this.checkIgnoreConverter.Text = "Ignore converter errors";
            this.checkIgnoreConverter.UseVisualStyleBackColor = true;
            // 
            // checkDoMerge
            // 
            this.checkDoMerge.AutoSize = true;
            this.checkDoMerge.Location = new System.Drawing.Point(19, 0);
            this.checkDoMerge.Name = "checkDoMerge";
            this.checkDoMerge.Size = new System.Drawing.Size(65, 17);
            this.checkDoMerge.TabIndex = 0;
            this.checkDoMerge.Text = "Merge ?";
            this.checkDoMerge.UseVisualStyleBackColor = true;
            // 
            // ConvertMergeProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(872, 585);
            this.MidPanelVisible = true;
            this.Name = "ConvertMergeProperties";
            this.Text = "ConvertMergeProperties";
            this.TopPanelVisible = true;
            midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
