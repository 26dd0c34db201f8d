namespace TORLATIX.App.AlnoLor.VX
{
    partial class AutocadVersionDialog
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutocadVersionDialog));
            this.OKbutton = new System.Windows.Forms.Button();
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.cbVersion = new System.Windows.Forms.ComboBox();
            this.gb3dLayers = new System.Windows.Forms.GroupBox();
            this.cbExportNodeLayer = new System.Windows.Forms.CheckBox();
            this.layerVisibilityBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cbExportSectionLayer = new System.Windows.Forms.CheckBox();
            this.cbExportGroundLines = new System.Windows.Forms.CheckBox();
            this.cbExportFlowArrows = new System.Windows.Forms.CheckBox();
            this.cbExportGroundSectionLabels = new System.Windows.Forms.CheckBox();
            this.cbExportGroundNodeLabels = new System.Windows.Forms.CheckBox();
            this.gbGroundLayers = new System.Windows.Forms.GroupBox();
            this.gb3dLayers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layerVisibilityBindingSource)).BeginInit();
            this.gbGroundLayers.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKbutton.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnOK;
            this.OKbutton.Location = new System.Drawing.Point(197, 182);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(75, 36);
            this.OKbutton.TabIndex = 0;
            this.OKbutton.UseVisualStyleBackColor = true;
            // 
            // Cancelbutton
            // 
            this.Cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancelbutton.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnCancel;
            this.Cancelbutton.Location = new System.Drawing.Point(278, 182);
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size(75, 36);
            this.Cancelbutton.TabIndex = 1;
            this.Cancelbutton.UseVisualStyleBackColor = true;
            // 
            // cbVersion
            // 
            this.cbVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVersion.FormattingEnabled = true;
            this.cbVersion.Items.AddRange(new object[] {
            "Acad2000",
            "Acad2004",
            "Acad2007",
            "Acad2010",
            "Acad2013",
            "Acad2018",
            "Release12",
            "Release13",
            "Release14"});
            this.cbVersion.Location = new System.Drawing.Point(13, 13);
            this.cbVersion.Name = "cbVersion";
            this.cbVersion.Size = new System.Drawing.Size(340, 21);
            this.cbVersion.TabIndex = 2;
            // 
            // gb3dLayers
            // 
            this.gb3dLayers.Controls.Add(this.cbExportNodeLayer);
            this.gb3dLayers.Controls.Add(this.cbExportSectionLayer);
            this.gb3dLayers.Location = new System.Drawing.Point(13, 44);
            this.gb3dLayers.Name = "gb3dLayers";
            this.gb3dLayers.Size = new System.Drawing.Size(340, 46);
            this.gb3dLayers.TabIndex = 3;
            this.gb3dLayers.TabStop = false;
            this.gb3dLayers.Text = "Visible Export 3D Layers";
            // 
            // cbExportNodeLayer
            // 
            this.cbExportNodeLayer.AutoSize = true;
            this.cbExportNodeLayer.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "Node", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbExportNodeLayer.Location = new System.Drawing.Point(162, 20);
            this.cbExportNodeLayer.Name = "cbExportNodeLayer";
            this.cbExportNodeLayer.Size = new System.Drawing.Size(52, 17);
            this.cbExportNodeLayer.TabIndex = 1;
            this.cbExportNodeLayer.Text = "Node";
            this.cbExportNodeLayer.UseVisualStyleBackColor = true;
            // 
            // layerVisibilityBindingSource
            // 
            this.layerVisibilityBindingSource.DataSource = typeof(TORLATIX.App.AlnoLor.VX.Features.Scene.LayersVisibility);
            // 
            // cbExportSectionLayer
            // 
            this.cbExportSectionLayer.AutoSize = true;
            this.cbExportSectionLayer.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "Section", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbExportSectionLayer.Location = new System.Drawing.Point(6, 20);
            this.cbExportSectionLayer.Name = "cbExportSectionLayer";
            this.cbExportSectionLayer.Size = new System.Drawing.Size(62, 17);
            this.cbExportSectionLayer.TabIndex = 0;
            this.cbExportSectionLayer.Text = "Section";
            this.cbExportSectionLayer.UseVisualStyleBackColor = true;
            // 
            // cbExportGroundLines
            // 
            this.cbExportGroundLines.AutoSize = true;
            this.cbExportGroundLines.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "GroundLines", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbExportGroundLines.Location = new System.Drawing.Point(6, 19);
            this.cbExportGroundLines.Name = "cbExportGroundLines";
            this.cbExportGroundLines.Size = new System.Drawing.Size(89, 17);
            this.cbExportGroundLines.TabIndex = 4;
            this.cbExportGroundLines.Text = "Ground Lines";
            this.cbExportGroundLines.UseVisualStyleBackColor = true;
            // 
            // cbExportFlowArrows
            // 
            this.cbExportFlowArrows.AutoSize = true;
            this.cbExportFlowArrows.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "FlowArrows", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbExportFlowArrows.Location = new System.Drawing.Point(6, 42);
            this.cbExportFlowArrows.Name = "cbExportFlowArrows";
            this.cbExportFlowArrows.Size = new System.Drawing.Size(83, 17);
            this.cbExportFlowArrows.TabIndex = 5;
            this.cbExportFlowArrows.Text = "Flow Arrows";
            this.cbExportFlowArrows.UseVisualStyleBackColor = true;
            // 
            // cbExportGroundSectionLabels
            // 
            this.cbExportGroundSectionLabels.AutoSize = true;
            this.cbExportGroundSectionLabels.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "Section2dLabels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbExportGroundSectionLabels.Location = new System.Drawing.Point(162, 19);
            this.cbExportGroundSectionLabels.Name = "cbExportGroundSectionLabels";
            this.cbExportGroundSectionLabels.Size = new System.Drawing.Size(96, 17);
            this.cbExportGroundSectionLabels.TabIndex = 6;
            this.cbExportGroundSectionLabels.Text = "Section Labels";
            this.cbExportGroundSectionLabels.UseVisualStyleBackColor = true;
            // 
            // cbExportGroundNodeLabels
            // 
            this.cbExportGroundNodeLabels.AutoSize = true;
            this.cbExportGroundNodeLabels.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "Node2dLabels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbExportGroundNodeLabels.Location = new System.Drawing.Point(162, 42);
            this.cbExportGroundNodeLabels.Name = "cbExportGroundNodeLabels";
            this.cbExportGroundNodeLabels.Size = new System.Drawing.Size(86, 17);
            this.cbExportGroundNodeLabels.TabIndex = 7;
            this.cbExportGroundNodeLabels.Text = "Node Labels";
            this.cbExportGroundNodeLabels.UseVisualStyleBackColor = true;
            // 
            // gbGroundLayers
            // 
            this.gbGroundLayers.Controls.Add(this.cbExportGroundNodeLabels);
            this.gbGroundLayers.Controls.Add(this.cbExportGroundLines);
            this.gbGroundLayers.Controls.Add(this.cbExportGroundSectionLabels);
            this.gbGroundLayers.Controls.Add(this.cbExportFlowArrows);
            this.gbGroundLayers.Location = new System.Drawing.Point(13, 100);
            this.gbGroundLayers.Name = "gbGroundLayers";
            this.gbGroundLayers.Size = new System.Drawing.Size(340, 70);
            this.gbGroundLayers.TabIndex = 4;
            this.gbGroundLayers.TabStop = false;
            this.gbGroundLayers.Text = "Visible Export 2D layers";
            // 
            // AutocadVersionDialog
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancelbutton;
            this.ClientSize = new System.Drawing.Size(364, 226);
            this.ControlBox = false;
            this.Controls.Add(this.gbGroundLayers);
            this.Controls.Add(this.gb3dLayers);
            this.Controls.Add(this.cbVersion);
            this.Controls.Add(this.Cancelbutton);
            this.Controls.Add(this.OKbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutocadVersionDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AutoCad Version";
            this.gb3dLayers.ResumeLayout(false);
            this.gb3dLayers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layerVisibilityBindingSource)).EndInit();
            this.gbGroundLayers.ResumeLayout(false);
            this.gbGroundLayers.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button OKbutton;
        private System.Windows.Forms.Button Cancelbutton;
        private System.Windows.Forms.ComboBox cbVersion;
        private System.Windows.Forms.GroupBox gb3dLayers;
        private System.Windows.Forms.CheckBox cbExportNodeLayer;
        private System.Windows.Forms.CheckBox cbExportSectionLayer;
        private System.Windows.Forms.CheckBox cbExportGroundLines;
        private System.Windows.Forms.CheckBox cbExportFlowArrows;
        private System.Windows.Forms.CheckBox cbExportGroundSectionLabels;
        private System.Windows.Forms.CheckBox cbExportGroundNodeLabels;
        private System.Windows.Forms.GroupBox gbGroundLayers;
        private System.Windows.Forms.BindingSource layerVisibilityBindingSource;
    }
}
