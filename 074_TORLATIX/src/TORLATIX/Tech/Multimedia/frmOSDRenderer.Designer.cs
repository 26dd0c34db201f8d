namespace TORLATIX.Tech.Multimedia
{
    partial class frmOSDRenderer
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
            this.picImage = new System.Windows.Forms.PictureBox();
            this.chkStayOnTop = new System.Windows.Forms.CheckBox();
            this.btnSetBackColor = new System.Windows.Forms.Button();
            this.lblMousePos1 = new System.Windows.Forms.Label();
            this.picZoom = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numZoom = new System.Windows.Forms.NumericUpDown();
            this.lblZoomLocked = new System.Windows.Forms.Label();
            this.btnSaveZoomImage = new System.Windows.Forms.Button();
            this.chkDrawZoomGrid = new System.Windows.Forms.CheckBox();
            this.lblImageSize = new System.Windows.Forms.Label();
            this.lblOSDSize = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chk1pixelgrid = new System.Windows.Forms.CheckBox();
            this.btnLoadImage = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numZoom)).BeginInit();
            this.SuspendLayout();
            // 
            // picImage
            // 
            this.picImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.picImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picImage.Location = new System.Drawing.Point(0, 0);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(800, 600);
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            this.picImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseClick);
            this.picImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseMove);
            // 
            // chkStayOnTop
            // 
            this.chkStayOnTop.AutoSize = true;
            this.chkStayOnTop.Location = new System.Drawing.Point(8, 608);
            this.chkStayOnTop.Name = "chkStayOnTop";
            this.chkStayOnTop.Size = new System.Drawing.Size(78, 17);
            this.chkStayOnTop.TabIndex = 1;
            this.chkStayOnTop.Text = "stay on top";
            this.chkStayOnTop.UseVisualStyleBackColor = true;
            this.chkStayOnTop.CheckedChanged += new System.EventHandler(this.chkStayOnTop_CheckedChanged);
            // 
            // btnSetBackColor
            // 
            this.btnSetBackColor.Location = new System.Drawing.Point(96, 608);
            this.btnSetBackColor.Name = "btnSetBackColor";
            this.btnSetBackColor.Size = new System.Drawing.Size(80, 24);
            this.btnSetBackColor.TabIndex = 2;
            this.btnSetBackColor.Text = "Back color";
            this.btnSetBackColor.UseVisualStyleBackColor = true;
            this.btnSetBackColor.Click += new System.EventHandler(this.btnSetBackColor_Click);
            // 
            // lblMousePos1
            // 
            this.lblMousePos1.AutoSize = true;
            this.lblMousePos1.Location = new System.Drawing.Point(208, 624);
            this.lblMousePos1.Name = "lblMousePos1";
            this.lblMousePos1.Size = new System.Drawing.Size(28, 13);
            this.lblMousePos1.TabIndex = 3;
            this.lblMousePos1.Text = "-------";
            // 
            // picZoom
            // 
            this.picZoom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picZoom.Location = new System.Drawing.Point(808, 0);
            this.picZoom.Name = "picZoom";
            this.picZoom.Size = new System.Drawing.Size(400, 560);
            this.picZoom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picZoom.TabIndex = 4;
            this.picZoom.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(808, 568);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Zoom";
            // 
            // numZoom
            // 
            this.numZoom.Location = new System.Drawing.Point(856, 568);
            this.numZoom.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numZoom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numZoom.Name = "numZoom";
            this.numZoom.Size = new System.Drawing.Size(48, 20);
            this.numZoom.TabIndex = 6;
            this.numZoom.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // lblZoomLocked
            // 
            this.lblZoomLocked.AutoSize = true;
            this.lblZoomLocked.Location = new System.Drawing.Point(912, 568);
            this.lblZoomLocked.Name = "lblZoomLocked";
            this.lblZoomLocked.Size = new System.Drawing.Size(39, 13);
            this.lblZoomLocked.TabIndex = 7;
            this.lblZoomLocked.Text = "locked";
            this.lblZoomLocked.Visible = false;
            // 
            // btnSaveZoomImage
            // 
            this.btnSaveZoomImage.Enabled = false;
            this.btnSaveZoomImage.Location = new System.Drawing.Point(960, 568);
            this.btnSaveZoomImage.Name = "btnSaveZoomImage";
            this.btnSaveZoomImage.Size = new System.Drawing.Size(80, 24);
            this.btnSaveZoomImage.TabIndex = 8;
            this.btnSaveZoomImage.Text = "Save image";
            this.btnSaveZoomImage.UseVisualStyleBackColor = true;
            this.btnSaveZoomImage.Click += new System.EventHandler(this.btnSaveZoomImage_Click);
            // 
            // chkDrawZoomGrid
            // 
            this.chkDrawZoomGrid.AutoSize = true;
            this.chkDrawZoomGrid.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDrawZoomGrid.Checked = true;
            this.chkDrawZoomGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDrawZoomGrid.Location = new System.Drawing.Point(816, 592);
            this.chkDrawZoomGrid.Name = "chkDrawZoomGrid";
            this.chkDrawZoomGrid.Size = new System.Drawing.Size(69, 17);
            this.chkDrawZoomGrid.TabIndex = 9;
            this.chkDrawZoomGrid.Text = "draw grid";
            this.chkDrawZoomGrid.UseVisualStyleBackColor = true;
            // 
            // lblImageSize
            // 
            this.lblImageSize.AutoSize = true;
            this.lblImageSize.Location = new System.Drawing.Point(296, 624);
            this.lblImageSize.Name = "lblImageSize";
            this.lblImageSize.Size = new System.Drawing.Size(28, 13);
            this.lblImageSize.TabIndex = 10;
            this.lblImageSize.Text = "-------";
            // 
            // lblOSDSize
            // 
            this.lblOSDSize.AutoSize = true;
            this.lblOSDSize.Location = new System.Drawing.Point(368, 624);
            this.lblOSDSize.Name = "lblOSDSize";
            this.lblOSDSize.Size = new System.Drawing.Size(28, 13);
            this.lblOSDSize.TabIndex = 11;
            this.lblOSDSize.Text = "-------";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(200, 608);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Mouse pos";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(288, 608);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Image size";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(360, 608);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "OSD size";
            // 
            // chk1pixelgrid
            // 
            this.chk1pixelgrid.AutoSize = true;
            this.chk1pixelgrid.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk1pixelgrid.Location = new System.Drawing.Point(896, 592);
            this.chk1pixelgrid.Name = "chk1pixelgrid";
            this.chk1pixelgrid.Size = new System.Drawing.Size(76, 17);
            this.chk1pixelgrid.TabIndex = 15;
            this.chk1pixelgrid.Text = "1 pixel grid";
            this.chk1pixelgrid.UseVisualStyleBackColor = true;
            // 
            // btnLoadImage
            // 
            this.btnLoadImage.Location = new System.Drawing.Point(424, 608);
            this.btnLoadImage.Name = "btnLoadImage";
            this.btnLoadImage.Size = new System.Drawing.Size(80, 24);
            this.btnLoadImage.TabIndex = 16;
            this.btnLoadImage.Text = "Load image";
            this.btnLoadImage.UseVisualStyleBackColor = true;
            this.btnLoadImage.Click += new System.EventHandler(this.btnLoadImage_Click);
            // 
            // frmOSDRenderer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1211, 641);
            this.Controls.Add(this.btnLoadImage);
            this.Controls.Add(this.chk1pixelgrid);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblOSDSize);
            this.Controls.Add(this.lblImageSize);
            this.Controls.Add(this.chkDrawZoomGrid);
            this.Controls.Add(this.btnSaveZoomImage);
            this.Controls.Add(this.lblZoomLocked);
            this.Controls.Add(this.numZoom);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picZoom);
            this.Controls.Add(this.lblMousePos1);
            this.Controls.Add(this.btnSetBackColor);
            this.Controls.Add(this.chkStayOnTop);
            this.Controls.Add(this.picImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmOSDRenderer";
            this.Text = "OSD Renderer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOSDRenderer_FormClosing);
            this.Load += new System.EventHandler(this.frmOSDRenderer_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmOSDRenderer_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numZoom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.CheckBox chkStayOnTop;
        private System.Windows.Forms.Button btnSetBackColor;
        private System.Windows.Forms.Label lblMousePos1;
        private System.Windows.Forms.PictureBox picZoom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numZoom;
        private System.Windows.Forms.Label lblZoomLocked;
        private System.Windows.Forms.Button btnSaveZoomImage;
        private System.Windows.Forms.CheckBox chkDrawZoomGrid;
        private System.Windows.Forms.Label lblImageSize;
        private System.Windows.Forms.Label lblOSDSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chk1pixelgrid;
        private System.Windows.Forms.Button btnLoadImage;
    }
}
