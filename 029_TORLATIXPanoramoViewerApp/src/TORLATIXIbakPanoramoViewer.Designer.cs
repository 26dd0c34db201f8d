namespace TORLATIX.PanoramoViewerApp
{
    partial class TORLATIXIbakPanoramoViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TORLATIXIbakPanoramoViewer));
            this.trkBrightness = new System.Windows.Forms.TrackBar();
            this.trkZoom = new System.Windows.Forms.TrackBar();
            this.grpControls = new System.Windows.Forms.GroupBox();
            this.btnEditObservations = new System.Windows.Forms.Button();
            this.btnCreateVXObservation = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.picFontView = new System.Windows.Forms.PictureBox();
            this.btnOpenPointCloudViewer = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnLookRight45Back = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.btnLookLeft45Back = new System.Windows.Forms.Button();
            this.btnRotateCCW = new System.Windows.Forms.Button();
            this.btnLookBack = new System.Windows.Forms.Button();
            this.btnLookAhead = new System.Windows.Forms.Button();
            this.btnLookRight45 = new System.Windows.Forms.Button();
            this.btnLookLeft = new System.Windows.Forms.Button();
            this.btnLookLeft45 = new System.Windows.Forms.Button();
            this.btnLookRight = new System.Windows.Forms.Button();
            this.btnRotateCW = new System.Windows.Forms.Button();
            this.picSideScan = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.trkBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkZoom)).BeginInit();
            this.grpControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFontView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSideScan)).BeginInit();
            this.SuspendLayout();
            // 
            // trkBrightness
            // 
            this.trkBrightness.AutoSize = false;
            this.trkBrightness.Location = new System.Drawing.Point(48, 24);
            this.trkBrightness.Maximum = 100;
            this.trkBrightness.Minimum = 10;
            this.trkBrightness.Name = "trkBrightness";
            this.trkBrightness.Size = new System.Drawing.Size(288, 24);
            this.trkBrightness.TabIndex = 48;
            this.trkBrightness.Value = 10;
            this.trkBrightness.Scroll += new System.EventHandler(this.trkBrightness_Scroll);
            // 
            // trkZoom
            // 
            this.trkZoom.AutoSize = false;
            this.trkZoom.Location = new System.Drawing.Point(48, 56);
            this.trkZoom.Maximum = 150;
            this.trkZoom.Minimum = 10;
            this.trkZoom.Name = "trkZoom";
            this.trkZoom.Size = new System.Drawing.Size(288, 24);
            this.trkZoom.TabIndex = 50;
            this.trkZoom.Value = 70;
            this.trkZoom.Scroll += new System.EventHandler(this.trkZoom_Scroll);
            // 
            // grpControls
            // 
            this.grpControls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpControls.Controls.Add(this.btnEditObservations);
            this.grpControls.Controls.Add(this.btnCreateVXObservation);
            this.grpControls.Controls.Add(this.btnOpenPointCloudViewer);
            this.grpControls.Controls.Add(this.btnSettings);
            this.grpControls.Controls.Add(this.label3);
            this.grpControls.Controls.Add(this.btnLookRight45Back);
            this.grpControls.Controls.Add(this.label2);
            this.grpControls.Controls.Add(this.trkZoom);
            this.grpControls.Controls.Add(this.trkBrightness);
            this.grpControls.Controls.Add(this.btnMeasure);
            this.grpControls.Controls.Add(this.btnLookLeft45Back);
            this.grpControls.Controls.Add(this.btnRotateCCW);
            this.grpControls.Controls.Add(this.btnLookBack);
            this.grpControls.Controls.Add(this.btnLookAhead);
            this.grpControls.Controls.Add(this.btnLookRight45);
            this.grpControls.Controls.Add(this.btnLookLeft);
            this.grpControls.Controls.Add(this.btnLookLeft45);
            this.grpControls.Controls.Add(this.btnLookRight);
            this.grpControls.Controls.Add(this.btnRotateCW);
            this.grpControls.Location = new System.Drawing.Point(3, 283);
            this.grpControls.Name = "grpControls";
            this.grpControls.Size = new System.Drawing.Size(344, 212);
            this.grpControls.TabIndex = 77;
            this.grpControls.TabStop = false;
            // 
            // btnEditObservations
            // 
            this.btnEditObservations.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.general_edit_24x24;
            this.btnEditObservations.Location = new System.Drawing.Point(304, 128);
            this.btnEditObservations.Name = "btnEditObservations";
            this.btnEditObservations.Size = new System.Drawing.Size(40, 32);
            this.btnEditObservations.TabIndex = 79;
            this.btnEditObservations.UseVisualStyleBackColor = true;
            this.btnEditObservations.Click += new System.EventHandler(this.btnEditObservations_Click);
            // 
            // btnCreateVXObservation
            // 
            this.btnCreateVXObservation.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.general_add_24x24;
            this.btnCreateVXObservation.Location = new System.Drawing.Point(304, 88);
            this.btnCreateVXObservation.Name = "btnCreateVXObservation";
            this.btnCreateVXObservation.Size = new System.Drawing.Size(40, 32);
            this.btnCreateVXObservation.TabIndex = 78;
            this.btnCreateVXObservation.UseVisualStyleBackColor = true;
            this.btnCreateVXObservation.Click += new System.EventHandler(this.btnCreateVXObservation_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.picFontView);
            this.splitContainer1.Panel1.Controls.Add(this.grpControls);
            this.splitContainer1.Panel1MinSize = 350;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.picSideScan);
            this.splitContainer1.Panel2MinSize = 350;
            this.splitContainer1.Size = new System.Drawing.Size(1056, 500);
            this.splitContainer1.SplitterDistance = 404;
            this.splitContainer1.TabIndex = 78;
            // 
            // picFontView
            // 
            this.picFontView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picFontView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFontView.Location = new System.Drawing.Point(0, 0);
            this.picFontView.Name = "picFontView";
            this.picFontView.Size = new System.Drawing.Size(397, 283);
            this.picFontView.TabIndex = 37;
            this.picFontView.TabStop = false;
            // 
            // btnOpenPointCloudViewer
            // 
            this.btnOpenPointCloudViewer.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.Panoramo_Point_Cloud_Button;
            this.btnOpenPointCloudViewer.Location = new System.Drawing.Point(8, 176);
            this.btnOpenPointCloudViewer.Name = "btnOpenPointCloudViewer";
            this.btnOpenPointCloudViewer.Size = new System.Drawing.Size(40, 32);
            this.btnOpenPointCloudViewer.TabIndex = 77;
            this.btnOpenPointCloudViewer.UseVisualStyleBackColor = true;
            this.btnOpenPointCloudViewer.Click += new System.EventHandler(this.btnOpenPointCloudViewer_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.icon_21_einstellungen;
            this.btnSettings.Location = new System.Drawing.Point(8, 96);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(40, 32);
            this.btnSettings.TabIndex = 75;
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // label3
            // 
            this.label3.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.icon_10_zoom;
            this.label3.Location = new System.Drawing.Point(8, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 32);
            this.label3.TabIndex = 51;
            // 
            // btnLookRight45Back
            // 
            this.btnLookRight45Back.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.Green_Arrow_SE_24_h_p;
            this.btnLookRight45Back.Location = new System.Drawing.Point(184, 152);
            this.btnLookRight45Back.Name = "btnLookRight45Back";
            this.btnLookRight45Back.Size = new System.Drawing.Size(32, 32);
            this.btnLookRight45Back.TabIndex = 74;
            this.btnLookRight45Back.UseVisualStyleBackColor = true;
            this.btnLookRight45Back.Click += new System.EventHandler(this.btnLookRight45Back_Click);
            // 
            // label2
            // 
            this.label2.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.icon_30_brightness;
            this.label2.Location = new System.Drawing.Point(8, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 24);
            this.label2.TabIndex = 49;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.icon_31_messen_tool;
            this.btnMeasure.Location = new System.Drawing.Point(8, 136);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(40, 32);
            this.btnMeasure.TabIndex = 76;
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // btnLookLeft45Back
            // 
            this.btnLookLeft45Back.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.Green_Arrow_SW_24_h_p;
            this.btnLookLeft45Back.Location = new System.Drawing.Point(120, 152);
            this.btnLookLeft45Back.Name = "btnLookLeft45Back";
            this.btnLookLeft45Back.Size = new System.Drawing.Size(32, 32);
            this.btnLookLeft45Back.TabIndex = 73;
            this.btnLookLeft45Back.UseVisualStyleBackColor = true;
            this.btnLookLeft45Back.Click += new System.EventHandler(this.btnLookLeft45Back_Click);
            // 
            // btnRotateCCW
            // 
            this.btnRotateCCW.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.icon_85_rotate_ccw;
            this.btnRotateCCW.Location = new System.Drawing.Point(136, 88);
            this.btnRotateCCW.Name = "btnRotateCCW";
            this.btnRotateCCW.Size = new System.Drawing.Size(32, 32);
            this.btnRotateCCW.TabIndex = 69;
            this.btnRotateCCW.UseVisualStyleBackColor = true;
            this.btnRotateCCW.Click += new System.EventHandler(this.btnRotateCCW_Click);
            // 
            // btnLookBack
            // 
            this.btnLookBack.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.Green_Arrow_Down_24_h_p;
            this.btnLookBack.Location = new System.Drawing.Point(152, 152);
            this.btnLookBack.Name = "btnLookBack";
            this.btnLookBack.Size = new System.Drawing.Size(32, 32);
            this.btnLookBack.TabIndex = 72;
            this.btnLookBack.UseVisualStyleBackColor = true;
            this.btnLookBack.Click += new System.EventHandler(this.btnLookBack_Click);
            // 
            // btnLookAhead
            // 
            this.btnLookAhead.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.Green_Arrow_Up_24_h_p;
            this.btnLookAhead.Location = new System.Drawing.Point(152, 120);
            this.btnLookAhead.Name = "btnLookAhead";
            this.btnLookAhead.Size = new System.Drawing.Size(32, 32);
            this.btnLookAhead.TabIndex = 65;
            this.btnLookAhead.UseVisualStyleBackColor = true;
            this.btnLookAhead.Click += new System.EventHandler(this.btnLookAhead_Click);
            // 
            // btnLookRight45
            // 
            this.btnLookRight45.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.Green_Arrow_NE_24_h_p;
            this.btnLookRight45.Location = new System.Drawing.Point(184, 120);
            this.btnLookRight45.Name = "btnLookRight45";
            this.btnLookRight45.Size = new System.Drawing.Size(32, 32);
            this.btnLookRight45.TabIndex = 71;
            this.btnLookRight45.UseVisualStyleBackColor = true;
            this.btnLookRight45.Click += new System.EventHandler(this.btnLookRight45_Click);
            // 
            // btnLookLeft
            // 
            this.btnLookLeft.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.Green_Arrow_Left_24_h_p;
            this.btnLookLeft.Location = new System.Drawing.Point(88, 136);
            this.btnLookLeft.Name = "btnLookLeft";
            this.btnLookLeft.Size = new System.Drawing.Size(32, 32);
            this.btnLookLeft.TabIndex = 66;
            this.btnLookLeft.UseVisualStyleBackColor = true;
            this.btnLookLeft.Click += new System.EventHandler(this.btnLookLeft_Click);
            // 
            // btnLookLeft45
            // 
            this.btnLookLeft45.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.Green_Arrow_NW_24_h_p;
            this.btnLookLeft45.Location = new System.Drawing.Point(120, 120);
            this.btnLookLeft45.Name = "btnLookLeft45";
            this.btnLookLeft45.Size = new System.Drawing.Size(32, 32);
            this.btnLookLeft45.TabIndex = 70;
            this.btnLookLeft45.UseVisualStyleBackColor = true;
            this.btnLookLeft45.Click += new System.EventHandler(this.btnLookLeft45_Click);
            // 
            // btnLookRight
            // 
            this.btnLookRight.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.Green_Arrow_Right_24_h_p;
            this.btnLookRight.Location = new System.Drawing.Point(216, 136);
            this.btnLookRight.Name = "btnLookRight";
            this.btnLookRight.Size = new System.Drawing.Size(32, 32);
            this.btnLookRight.TabIndex = 67;
            this.btnLookRight.UseVisualStyleBackColor = true;
            this.btnLookRight.Click += new System.EventHandler(this.btnLookRight_Click);
            // 
            // btnRotateCW
            // 
            this.btnRotateCW.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.icon_85_rotate;
            this.btnRotateCW.Location = new System.Drawing.Point(168, 88);
            this.btnRotateCW.Name = "btnRotateCW";
            this.btnRotateCW.Size = new System.Drawing.Size(32, 32);
            this.btnRotateCW.TabIndex = 68;
            this.btnRotateCW.UseVisualStyleBackColor = true;
            this.btnRotateCW.Click += new System.EventHandler(this.btnRotateCW_Click);
            // 
            // picSideScan
            // 
            this.picSideScan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picSideScan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picSideScan.Location = new System.Drawing.Point(4, 0);
            this.picSideScan.Name = "picSideScan";
            this.picSideScan.Size = new System.Drawing.Size(639, 494);
            this.picSideScan.TabIndex = 35;
            this.picSideScan.TabStop = false;
            this.picSideScan.Resize += new System.EventHandler(this.picSideScan_Resize);
            // 
            // TORLATIXIbakPanoramoViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1056, 500);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(720, 500);
            this.Name = "TORLATIXIbakPanoramoViewer";
            this.Text = "TORLATIX Panoramo Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TORLATIXIbakPanoramoViewer_FormClosing);
            this.Load += new System.EventHandler(this.TORLATIXIbakPanoramoViewer_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TORLATIXIbakPanoramoViewer_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.trkBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkZoom)).EndInit();
            this.grpControls.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picFontView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSideScan)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picSideScan;
        private System.Windows.Forms.PictureBox picFontView;
        private System.Windows.Forms.TrackBar trkBrightness;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar trkZoom;
        private System.Windows.Forms.Button btnRotateCCW;
        private System.Windows.Forms.Button btnRotateCW;
        private System.Windows.Forms.Button btnLookRight;
        private System.Windows.Forms.Button btnLookLeft;
        private System.Windows.Forms.Button btnLookAhead;
        private System.Windows.Forms.Button btnLookLeft45;
        private System.Windows.Forms.Button btnLookRight45;
        private System.Windows.Forms.Button btnLookBack;
        private System.Windows.Forms.Button btnLookLeft45Back;
        private System.Windows.Forms.Button btnLookRight45Back;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnMeasure;
        private System.Windows.Forms.GroupBox grpControls;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnOpenPointCloudViewer;
        private System.Windows.Forms.Button btnCreateVXObservation;
        private System.Windows.Forms.Button btnEditObservations;
    }
}
