namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    partial class GridExport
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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridExport));
            this.ultraTabSection = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabLateral = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ugvLateral = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabNode = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ugvNode = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabController = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnExcelExport = new System.Windows.Forms.Button();
            this.chbObservation = new System.Windows.Forms.CheckBox();
            this.ultraGridExcelExporter = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.llbPath = new System.Windows.Forms.LinkLabel();
            this.btnPdfExport = new System.Windows.Forms.Button();
            this.ultraGridDocumentExporter1 = new Infragistics.Win.UltraWinGrid.DocumentExport.UltraGridDocumentExporter(this.components);
            this.ugvSection = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabSection.SuspendLayout();
            this.ultraTabLateral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugvLateral)).BeginInit();
            this.ultraTabNode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugvNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabController)).BeginInit();
            this.ultraTabController.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugvSection)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabSection
            // 
            this.ultraTabSection.Controls.Add(this.ugvSection);
            this.ultraTabSection.Location = new System.Drawing.Point(1, 23);
            this.ultraTabSection.Name = "ultraTabSection";
            this.ultraTabSection.Size = new System.Drawing.Size(1096, 464);
            // 
            // ultraTabLateral
            // 
            this.ultraTabLateral.Controls.Add(this.ugvLateral);
            this.ultraTabLateral.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabLateral.Name = "ultraTabLateral";
            this.ultraTabLateral.Size = new System.Drawing.Size(1096, 464);
            // 
            // ugvLateral
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugvLateral.DisplayLayout.Appearance = appearance1;
            this.ugvLateral.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugvLateral.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugvLateral.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugvLateral.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ugvLateral.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugvLateral.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ugvLateral.DisplayLayout.MaxColScrollRegions = 1;
            this.ugvLateral.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugvLateral.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugvLateral.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ugvLateral.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugvLateral.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.True;
            this.ugvLateral.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugvLateral.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ugvLateral.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugvLateral.DisplayLayout.Override.CellAppearance = appearance8;
            this.ugvLateral.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugvLateral.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ugvLateral.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ugvLateral.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ugvLateral.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugvLateral.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ugvLateral.DisplayLayout.Override.RowAppearance = appearance11;
            this.ugvLateral.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugvLateral.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ugvLateral.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugvLateral.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugvLateral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugvLateral.Location = new System.Drawing.Point(0, 0);
            this.ugvLateral.Name = "ugvLateral";
            this.ugvLateral.Size = new System.Drawing.Size(1096, 464);
            this.ugvLateral.TabIndex = 0;
            this.ugvLateral.Text = "ultraGrid1";
            // 
            // ultraTabNode
            // 
            this.ultraTabNode.Controls.Add(this.ugvNode);
            this.ultraTabNode.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabNode.Name = "ultraTabNode";
            this.ultraTabNode.Size = new System.Drawing.Size(1096, 464);
            // 
            // ugvNode
            // 
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugvNode.DisplayLayout.Appearance = appearance13;
            this.ugvNode.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugvNode.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.ugvNode.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugvNode.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.ugvNode.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugvNode.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.ugvNode.DisplayLayout.MaxColScrollRegions = 1;
            this.ugvNode.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugvNode.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugvNode.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.ugvNode.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugvNode.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.True;
            this.ugvNode.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugvNode.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.ugvNode.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugvNode.DisplayLayout.Override.CellAppearance = appearance20;
            this.ugvNode.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugvNode.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.ugvNode.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.ugvNode.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ugvNode.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugvNode.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.ugvNode.DisplayLayout.Override.RowAppearance = appearance23;
            this.ugvNode.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugvNode.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.ugvNode.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugvNode.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugvNode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugvNode.Location = new System.Drawing.Point(0, 0);
            this.ugvNode.Name = "ugvNode";
            this.ugvNode.Size = new System.Drawing.Size(1096, 464);
            this.ugvNode.TabIndex = 0;
            this.ugvNode.Text = "ultraGrid2";
            // 
            // ultraTabController
            // 
            this.ultraTabController.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraTabController.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabController.Controls.Add(this.ultraTabSection);
            this.ultraTabController.Controls.Add(this.ultraTabLateral);
            this.ultraTabController.Controls.Add(this.ultraTabNode);
            this.ultraTabController.Location = new System.Drawing.Point(13, 13);
            this.ultraTabController.Name = "ultraTabController";
            this.ultraTabController.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabController.Size = new System.Drawing.Size(1100, 490);
            this.ultraTabController.TabIndex = 0;
            ultraTab1.TabPage = this.ultraTabSection;
            ultraTab1.Text = "Section";
            ultraTab2.TabPage = this.ultraTabLateral;
            ultraTab2.Text = "Lateral";
            ultraTab3.TabPage = this.ultraTabNode;
            ultraTab3.Text = "Node";
            this.ultraTabController.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1096, 464);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(1038, 509);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 39);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnExcelExport
            // 
            this.btnExcelExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcelExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExcelExport.Image")));
            this.btnExcelExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExcelExport.Location = new System.Drawing.Point(957, 509);
            this.btnExcelExport.Name = "btnExcelExport";
            this.btnExcelExport.Size = new System.Drawing.Size(75, 39);
            this.btnExcelExport.TabIndex = 2;
            this.btnExcelExport.Text = "Excel";
            this.btnExcelExport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExcelExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExcelExport.UseVisualStyleBackColor = true;
            this.btnExcelExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // chbObservation
            // 
            this.chbObservation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chbObservation.AutoSize = true;
            this.chbObservation.Location = new System.Drawing.Point(12, 509);
            this.chbObservation.Name = "chbObservation";
            this.chbObservation.Size = new System.Drawing.Size(81, 17);
            this.chbObservation.TabIndex = 3;
            this.chbObservation.Text = "checkBox1";
            this.chbObservation.UseVisualStyleBackColor = true;
            this.chbObservation.CheckedChanged += new System.EventHandler(this.chbObservation_CheckedChanged);
            // 
            // llbPath
            // 
            this.llbPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.llbPath.AutoSize = true;
            this.llbPath.Location = new System.Drawing.Point(12, 533);
            this.llbPath.Name = "llbPath";
            this.llbPath.Size = new System.Drawing.Size(55, 13);
            this.llbPath.TabIndex = 4;
            this.llbPath.TabStop = true;
            this.llbPath.Text = "linkLabel1";
            // 
            // btnPdfExport
            // 
            this.btnPdfExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPdfExport.Image = ((System.Drawing.Image)(resources.GetObject("btnPdfExport.Image")));
            this.btnPdfExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPdfExport.Location = new System.Drawing.Point(876, 509);
            this.btnPdfExport.Name = "btnPdfExport";
            this.btnPdfExport.Size = new System.Drawing.Size(75, 39);
            this.btnPdfExport.TabIndex = 5;
            this.btnPdfExport.Text = "PDF";
            this.btnPdfExport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPdfExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPdfExport.UseVisualStyleBackColor = true;
            this.btnPdfExport.Click += new System.EventHandler(this.btnPdfExport_Click);
            // 
            // ugvSection
            // 
            this.ugvSection.DisplayLayout.MaxColScrollRegions = 1;
            this.ugvSection.DisplayLayout.MaxRowScrollRegions = 1;
            this.ugvSection.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugvSection.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.True;
            this.ugvSection.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugvSection.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugvSection.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugvSection.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugvSection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugvSection.Location = new System.Drawing.Point(0, 0);
            this.ugvSection.Name = "ugvSection";
            this.ugvSection.Size = new System.Drawing.Size(1096, 464);
            this.ugvSection.TabIndex = 0;
            // 
            // GridExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1125, 560);
            this.Controls.Add(this.btnPdfExport);
            this.Controls.Add(this.llbPath);
            this.Controls.Add(this.chbObservation);
            this.Controls.Add(this.btnExcelExport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ultraTabController);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GridExport";
            this.Text = "GridExport";
            this.ultraTabSection.ResumeLayout(false);
            this.ultraTabLateral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugvLateral)).EndInit();
            this.ultraTabNode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugvNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabController)).EndInit();
            this.ultraTabController.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugvSection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabController;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabSection;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabLateral;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabNode;
        private System.Windows.Forms.Button btnExcelExport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chbObservation;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter;
        private System.Windows.Forms.LinkLabel llbPath;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugvLateral;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugvNode;
        private System.Windows.Forms.Button btnPdfExport;
        private Infragistics.Win.UltraWinGrid.DocumentExport.UltraGridDocumentExporter ultraGridDocumentExporter1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugvSection;
    }
}
