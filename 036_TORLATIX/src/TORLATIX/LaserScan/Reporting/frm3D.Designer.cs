using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.LaserScan.Reporting;

partial class frm3D
{
    private IContainer components;
    private StatusStrip statusStrip1;
    internal Button btnViewPersp;
    internal Button btnViewOrthoFront;
    internal Button btnViewOrthoTop;
    internal Button btnViewOrthoSide;
    internal GroupBox grpT;
    internal Label ttViewOrthoSide;
    internal Label ttViewOrthoFront;
    internal Label ttViewOrthoTop;
    internal Label ttViewPersp;
    internal Label InstallDXF;
    internal Label HowToControlEyeshot;
    internal ToolStrip ToolStrip1;
    internal ToolStripButton btnExport;
    internal ToolStripButton btnPhoto;
    private ToolStripStatusLabel statusBar;
    private ToolStripButton btnGrid;
    internal Label toggleGrid;
    private ToolStripButton btnColorMap;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(frm3D));
        this.statusStrip1 = new StatusStrip();
        this.statusBar = new ToolStripStatusLabel();
        this.btnViewPersp = new Button();
        this.btnViewOrthoFront = new Button();
        this.btnViewOrthoTop = new Button();
        this.btnViewOrthoSide = new Button();
        this.grpT = new GroupBox();
        this.toggleGrid = new Label();
        this.ttViewOrthoSide = new Label();
        this.ttViewOrthoFront = new Label();
        this.ttViewOrthoTop = new Label();
        this.ttViewPersp = new Label();
        this.InstallDXF = new Label();
        this.HowToControlEyeshot = new Label();
        this.ToolStrip1 = new ToolStrip();
        this.btnExport = new ToolStripButton();
        this.btnPhoto = new ToolStripButton();
        this.btnGrid = new ToolStripButton();
        this.btnColorMap = new ToolStripButton();
        this.statusStrip1.SuspendLayout();
        this.grpT.SuspendLayout();
        this.ToolStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.statusBar });
        this.statusStrip1.Location = new Point(0, 373);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new Size(706, 22);
        this.statusStrip1.TabIndex = 1;
        this.statusStrip1.Text = "statusStrip1";
        // 
        // statusBar
        // 
        this.statusBar.Name = "statusBar";
        this.statusBar.Size = new Size(691, 17);
        this.statusBar.Spring = true;
        this.statusBar.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // btnViewPersp
        // 
        this.btnViewPersp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnViewPersp.BackColor = SystemColors.ControlLight;
        this.btnViewPersp.BackgroundImageLayout = ImageLayout.Stretch;
        this.btnViewPersp.FlatStyle = FlatStyle.Flat;
        this.btnViewPersp.Image = (Image)resources.GetObject("btnViewPersp.Image");
        this.btnViewPersp.Location = new Point(658, 325);
        this.btnViewPersp.Name = "btnViewPersp";
        this.btnViewPersp.Size = new Size(40, 40);
        this.btnViewPersp.TabIndex = 29;
        this.btnViewPersp.TabStop = false;
        this.btnViewPersp.TextImageRelation = TextImageRelation.ImageAboveText;
        this.btnViewPersp.UseVisualStyleBackColor = false;
        this.btnViewPersp.Click += this.btnViewPersp_Click;
        // 
        // btnViewOrthoFront
        // 
        this.btnViewOrthoFront.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnViewOrthoFront.BackColor = SystemColors.ControlLight;
        this.btnViewOrthoFront.BackgroundImageLayout = ImageLayout.Stretch;
        this.btnViewOrthoFront.FlatStyle = FlatStyle.Flat;
        this.btnViewOrthoFront.Image = (Image)resources.GetObject("btnViewOrthoFront.Image");
        this.btnViewOrthoFront.Location = new Point(612, 279);
        this.btnViewOrthoFront.Name = "btnViewOrthoFront";
        this.btnViewOrthoFront.Size = new Size(40, 40);
        this.btnViewOrthoFront.TabIndex = 31;
        this.btnViewOrthoFront.TabStop = false;
        this.btnViewOrthoFront.UseVisualStyleBackColor = false;
        this.btnViewOrthoFront.Click += this.btnViewOrthoFront_Click;
        // 
        // btnViewOrthoTop
        // 
        this.btnViewOrthoTop.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnViewOrthoTop.BackColor = SystemColors.ControlLight;
        this.btnViewOrthoTop.BackgroundImageLayout = ImageLayout.Stretch;
        this.btnViewOrthoTop.FlatStyle = FlatStyle.Flat;
        this.btnViewOrthoTop.Image = (Image)resources.GetObject("btnViewOrthoTop.Image");
        this.btnViewOrthoTop.Location = new Point(612, 325);
        this.btnViewOrthoTop.Name = "btnViewOrthoTop";
        this.btnViewOrthoTop.Size = new Size(40, 40);
        this.btnViewOrthoTop.TabIndex = 30;
        this.btnViewOrthoTop.TabStop = false;
        this.btnViewOrthoTop.UseVisualStyleBackColor = false;
        this.btnViewOrthoTop.Click += this.btnViewOrthoTop_Click;
        // 
        // btnViewOrthoSide
        // 
        this.btnViewOrthoSide.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnViewOrthoSide.BackColor = SystemColors.ControlLight;
        this.btnViewOrthoSide.BackgroundImageLayout = ImageLayout.Stretch;
        this.btnViewOrthoSide.FlatStyle = FlatStyle.Flat;
        this.btnViewOrthoSide.Image = (Image)resources.GetObject("btnViewOrthoSide.Image");
        this.btnViewOrthoSide.Location = new Point(658, 279);
        this.btnViewOrthoSide.Name = "btnViewOrthoSide";
        this.btnViewOrthoSide.Size = new Size(40, 40);
        this.btnViewOrthoSide.TabIndex = 28;
        this.btnViewOrthoSide.TabStop = false;
        this.btnViewOrthoSide.UseVisualStyleBackColor = false;
        this.btnViewOrthoSide.Click += this.btnViewOrthoSide_Click;
        // 
        // grpT
        // 
        this.grpT.Controls.Add(this.toggleGrid);
        this.grpT.Controls.Add(this.ttViewOrthoSide);
        this.grpT.Controls.Add(this.ttViewOrthoFront);
        this.grpT.Controls.Add(this.ttViewOrthoTop);
        this.grpT.Controls.Add(this.ttViewPersp);
        this.grpT.Controls.Add(this.InstallDXF);
        this.grpT.Controls.Add(this.HowToControlEyeshot);
        this.grpT.Location = new Point(12, 44);
        this.grpT.Name = "grpT";
        this.grpT.Size = new Size(511, 163);
        this.grpT.TabIndex = 42;
        this.grpT.TabStop = false;
        this.grpT.Text = "Strings that are translated";
        this.grpT.Visible = false;
        // 
        // toggleGrid
        // 
        this.toggleGrid.AutoSize = true;
        this.toggleGrid.Location = new Point(7, 39);
        this.toggleGrid.Name = "toggleGrid";
        this.toggleGrid.Size = new Size(0, 13);
        this.toggleGrid.TabIndex = 25;
        // 
        // ttViewOrthoSide
        // 
        this.ttViewOrthoSide.AutoSize = true;
        this.ttViewOrthoSide.Location = new Point(7, 124);
        this.ttViewOrthoSide.Name = "ttViewOrthoSide";
        this.ttViewOrthoSide.Size = new Size(118, 13);
        this.ttViewOrthoSide.TabIndex = 24;
        this.ttViewOrthoSide.Text = "Orthographic Side View";
        // 
        // ttViewOrthoFront
        // 
        this.ttViewOrthoFront.AutoSize = true;
        this.ttViewOrthoFront.Location = new Point(7, 111);
        this.ttViewOrthoFront.Name = "ttViewOrthoFront";
        this.ttViewOrthoFront.Size = new Size(121, 13);
        this.ttViewOrthoFront.TabIndex = 23;
        this.ttViewOrthoFront.Text = "Orthographic Front View";
        // 
        // ttViewOrthoTop
        // 
        this.ttViewOrthoTop.AutoSize = true;
        this.ttViewOrthoTop.Location = new Point(7, 98);
        this.ttViewOrthoTop.Name = "ttViewOrthoTop";
        this.ttViewOrthoTop.Size = new Size(116, 13);
        this.ttViewOrthoTop.TabIndex = 22;
        this.ttViewOrthoTop.Text = "Orthographic Top View";
        // 
        // ttViewPersp
        // 
        this.ttViewPersp.AutoSize = true;
        this.ttViewPersp.Location = new Point(7, 85);
        this.ttViewPersp.Name = "ttViewPersp";
        this.ttViewPersp.Size = new Size(132, 13);
        this.ttViewPersp.TabIndex = 21;
        this.ttViewPersp.Text = "Set Perspective Projection";
        // 
        // InstallDXF
        // 
        this.InstallDXF.AutoSize = true;
        this.InstallDXF.Location = new Point(7, 26);
        this.InstallDXF.Name = "InstallDXF";
        this.InstallDXF.Size = new Size(485, 13);
        this.InstallDXF.TabIndex = 11;
        this.InstallDXF.Text = "For loading a DXF-file you have to install a component with administrator privileges. Do you want that?";
        // 
        // HowToControlEyeshot
        // 
        this.HowToControlEyeshot.AutoSize = true;
        this.HowToControlEyeshot.Location = new Point(7, 13);
        this.HowToControlEyeshot.Name = "HowToControlEyeshot";
        this.HowToControlEyeshot.Size = new Size(483, 13);
        this.HowToControlEyeshot.TabIndex = 0;
        this.HowToControlEyeshot.Text = "Middle Mouse Button = Rotate, Ctrl + Middle = Pan, Shift + Middle = Zoom, Mouse Wheel = Zoom +/-";
        // 
        // ToolStrip1
        // 
        this.ToolStrip1.GripStyle = ToolStripGripStyle.Hidden;
        this.ToolStrip1.Items.AddRange(new ToolStripItem[] { this.btnExport, this.btnPhoto, this.btnGrid, this.btnColorMap });
        this.ToolStrip1.Location = new Point(0, 0);
        this.ToolStrip1.Name = "ToolStrip1";
        this.ToolStrip1.Size = new Size(706, 31);
        this.ToolStrip1.TabIndex = 43;
        this.ToolStrip1.Text = "ToolStrip1";
        // 
        // btnExport
        // 
        this.btnExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnExport.Image = (Image)resources.GetObject("btnExport.Image");
        this.btnExport.ImageScaling = ToolStripItemImageScaling.None;
        this.btnExport.ImageTransparentColor = Color.Magenta;
        this.btnExport.Name = "btnExport";
        this.btnExport.Size = new Size(28, 28);
        this.btnExport.Text = "&Save";
        this.btnExport.Click += this.btnExport_Click;
        // 
        // btnPhoto
        // 
        this.btnPhoto.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnPhoto.Image = (Image)resources.GetObject("btnPhoto.Image");
        this.btnPhoto.ImageScaling = ToolStripItemImageScaling.None;
        this.btnPhoto.ImageTransparentColor = Color.Magenta;
        this.btnPhoto.Name = "btnPhoto";
        this.btnPhoto.Size = new Size(28, 28);
        this.btnPhoto.Text = "&Photo";
        this.btnPhoto.Click += this.btnPhoto_Click;
        // 
        // btnGrid
        // 
        this.btnGrid.CheckOnClick = true;
        this.btnGrid.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnGrid.Image = (Image)resources.GetObject("btnGrid.Image");
        this.btnGrid.ImageScaling = ToolStripItemImageScaling.None;
        this.btnGrid.ImageTransparentColor = Color.Magenta;
        this.btnGrid.Name = "btnGrid";
        this.btnGrid.Size = new Size(28, 28);
        this.btnGrid.Text = "Shows or hides the grid above and the shadow below the pipe.";
        this.btnGrid.ToolTipText = "Shows or hides the grid above and the shadow below the pipe.";
        this.btnGrid.Click += this.btnGrid_Click;
        // 
        // btnColorMap
        // 
        this.btnColorMap.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnColorMap.Image = (Image)resources.GetObject("btnColorMap.Image");
        this.btnColorMap.ImageScaling = ToolStripItemImageScaling.None;
        this.btnColorMap.ImageTransparentColor = Color.Magenta;
        this.btnColorMap.Name = "btnColorMap";
        this.btnColorMap.Size = new Size(28, 28);
        this.btnColorMap.Text = "Color Palette";
        this.btnColorMap.Click += this.btnColorMap_Click;
        // 
        // frm3D
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(706, 395);
        this.Controls.Add(this.ToolStrip1);
        this.Controls.Add(this.grpT);
        this.Controls.Add(this.btnViewPersp);
        this.Controls.Add(this.btnViewOrthoFront);
        this.Controls.Add(this.btnViewOrthoTop);
        this.Controls.Add(this.btnViewOrthoSide);
        this.Controls.Add(this.statusStrip1);
        this.Name = "frm3D";
        this.Text = "LaserScan 3D-View";
        this.FormClosing += this.frm3D_FormClosing;
        this.FormClosed += this.frm3D_FormClosed;
        this.Load += this.frm3D_Load;
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.grpT.ResumeLayout(false);
        this.grpT.PerformLayout();
        this.ToolStrip1.ResumeLayout(false);
        this.ToolStrip1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
