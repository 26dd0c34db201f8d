using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.MiraRio.DevUI
{
    internal partial class UIPanTiltRotate : Form
    {
        private IContainer components;
        private PictureBox picViewGraphics;
        private Timer timer1;
        private Label lblPanTiltMode;
        private Label lblPan;
        private Label lblTilt;
        private Label lblRotation;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picViewGraphics = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblPanTiltMode = new System.Windows.Forms.Label();
            this.lblPan = new System.Windows.Forms.Label();
            this.lblTilt = new System.Windows.Forms.Label();
            this.lblRotation = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picViewGraphics)).BeginInit();
            this.SuspendLayout();
            //
            //picViewGraphics
            //
            this.picViewGraphics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picViewGraphics.Location = new System.Drawing.Point(8, 8);
            this.picViewGraphics.Name = "picViewGraphics";
            this.picViewGraphics.Size = new System.Drawing.Size(208, 224);
            this.picViewGraphics.TabIndex = 117;
            this.picViewGraphics.TabStop = false;
            this.picViewGraphics.Paint += new System.Windows.Forms.PaintEventHandler(this.picViewGraphics_Paint);
            //
            //timer1
            //
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            //lblPanTiltMode
            //
            this.lblPanTiltMode.AutoSize = true;
            this.lblPanTiltMode.Location = new System.Drawing.Point(304, 8);
            this.lblPanTiltMode.Name = "lblPanTiltMode";
            this.lblPanTiltMode.Size = new System.Drawing.Size(19, 13);
            this.lblPanTiltMode.TabIndex = 118;
            this.lblPanTiltMode.Text = "----";
            //
            //lblPan
            //
            this.lblPan.AutoSize = true;
            this.lblPan.Location = new System.Drawing.Point(304, 24);
            this.lblPan.Name = "lblPan";
            this.lblPan.Size = new System.Drawing.Size(19, 13);
            this.lblPan.TabIndex = 119;
            this.lblPan.Text = "----";
            //
            //lblTilt
            //
            this.lblTilt.AutoSize = true;
            this.lblTilt.Location = new System.Drawing.Point(304, 40);
            this.lblTilt.Name = "lblTilt";
            this.lblTilt.Size = new System.Drawing.Size(19, 13);
            this.lblTilt.TabIndex = 120;
            this.lblTilt.Text = "----";
            //
            //lblRotation
            //
            this.lblRotation.AutoSize = true;
            this.lblRotation.Location = new System.Drawing.Point(304, 56);
            this.lblRotation.Name = "lblRotation";
            this.lblRotation.Size = new System.Drawing.Size(19, 13);
            this.lblRotation.TabIndex = 121;
            this.lblRotation.Text = "----";
            //
            //label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(224, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 122;
            this.label1.Text = "Pan/Tilt mode:";
            //
            //label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(224, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 123;
            this.label2.Text = "Pan angle:";
            //
            //label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(224, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 124;
            this.label3.Text = "Tilt angle:";
            //
            //label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(224, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 125;
            this.label4.Text = "Rotate angle:";
            //
            //UIPanTiltRotate
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 244);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblRotation);
            this.Controls.Add(this.lblTilt);
            this.Controls.Add(this.lblPan);
            this.Controls.Add(this.lblPanTiltMode);
            this.Controls.Add(this.picViewGraphics);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CLASS_NAME;
            this.ShowInTaskbar = false;
            this.Text = CLASS_NAME;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UIPanTiltRotate_FormClosing);
            this.Load += new System.EventHandler(this.UIPanTiltRotate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picViewGraphics)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
