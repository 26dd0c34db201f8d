using TORLATIX.Core;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.AI.UI
{
    partial class Calibration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;
        private Button button1;
        private OpenFileDialog openFileDialog1;

        private Button btnClose;
        private Button btnReset;
        private Button btnLoadPicture;
        private Label label3;
        private PictureBox outputDistancePattern;
        private Panel pnlFractionalPart;
        private Button btnAddIntegerDigit;
        private Button btnRemoveIntergerDigit;
        private Button btnRemoveFractionalDigit;
        private Button btnAddFractionalDigit;
        private Panel pnlIntegerPart;
        private Label label1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Calibration));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnLoadPicture = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.outputDistancePattern = new System.Windows.Forms.PictureBox();
            this.pnlFractionalPart = new System.Windows.Forms.Panel();
            this.btnAddIntegerDigit = new System.Windows.Forms.Button();
            this.btnRemoveIntergerDigit = new System.Windows.Forms.Button();
            this.btnRemoveFractionalDigit = new System.Windows.Forms.Button();
            this.btnAddFractionalDigit = new System.Windows.Forms.Button();
            this.pnlIntegerPart = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputDistancePattern)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(29, 56);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(466, 192);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseUp);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(348, 410);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(98, 39);
            this.button1.TabIndex = 3;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(452, 410);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(98, 39);
            this.btnClose.TabIndex = 6;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // btnReset
            // 
            this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
            this.btnReset.Location = new System.Drawing.Point(452, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(43, 40);
            this.btnReset.TabIndex = 8;
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.BtnReset_Click);
            // 
            // btnLoadPicture
            // 
            this.btnLoadPicture.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadPicture.Image")));
            this.btnLoadPicture.Location = new System.Drawing.Point(29, 12);
            this.btnLoadPicture.Name = "btnLoadPicture";
            this.btnLoadPicture.Size = new System.Drawing.Size(83, 38);
            this.btnLoadPicture.TabIndex = 10;
            this.btnLoadPicture.UseVisualStyleBackColor = true;
            this.btnLoadPicture.Visible = false;
            this.btnLoadPicture.Click += new System.EventHandler(this.BtnLoadPicture_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 265);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Select area output:";
            // 
            // outputDistancePattern
            // 
            this.outputDistancePattern.Location = new System.Drawing.Point(29, 281);
            this.outputDistancePattern.Name = "outputDistancePattern";
            this.outputDistancePattern.Size = new System.Drawing.Size(466, 97);
            this.outputDistancePattern.TabIndex = 12;
            this.outputDistancePattern.TabStop = false;
            this.outputDistancePattern.MouseDown += new System.Windows.Forms.MouseEventHandler(this.outputDistancePattern_MouseDown);
            this.outputDistancePattern.MouseMove += new System.Windows.Forms.MouseEventHandler(this.outputDistancePattern_MouseMove);
            this.outputDistancePattern.MouseUp += new System.Windows.Forms.MouseEventHandler(this.outputDistancePattern_MouseUp);
            // 
            // pnlFractionalPart
            // 
            this.pnlFractionalPart.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.pnlFractionalPart.Location = new System.Drawing.Point(195, 410);
            this.pnlFractionalPart.Name = "pnlFractionalPart";
            this.pnlFractionalPart.Size = new System.Drawing.Size(121, 20);
            this.pnlFractionalPart.TabIndex = 13;
            // 
            // btnAddIntegerDigit
            // 
            this.btnAddIntegerDigit.Location = new System.Drawing.Point(29, 437);
            this.btnAddIntegerDigit.Name = "btnAddIntegerDigit";
            this.btnAddIntegerDigit.Size = new System.Drawing.Size(31, 23);
            this.btnAddIntegerDigit.TabIndex = 14;
            this.btnAddIntegerDigit.Text = "+";
            this.btnAddIntegerDigit.UseVisualStyleBackColor = true;
            this.btnAddIntegerDigit.Click += new System.EventHandler(this.btnAddIntegerDigit_Click);
            // 
            // btnRemoveIntergerDigit
            // 
            this.btnRemoveIntergerDigit.Location = new System.Drawing.Point(66, 437);
            this.btnRemoveIntergerDigit.Name = "btnRemoveIntergerDigit";
            this.btnRemoveIntergerDigit.Size = new System.Drawing.Size(31, 23);
            this.btnRemoveIntergerDigit.TabIndex = 15;
            this.btnRemoveIntergerDigit.Text = "-";
            this.btnRemoveIntergerDigit.UseVisualStyleBackColor = true;
            this.btnRemoveIntergerDigit.Click += new System.EventHandler(this.btnRemoveIntergerDigit_Click);
            // 
            // btnRemoveFractionalDigit
            // 
            this.btnRemoveFractionalDigit.Location = new System.Drawing.Point(248, 436);
            this.btnRemoveFractionalDigit.Name = "btnRemoveFractionalDigit";
            this.btnRemoveFractionalDigit.Size = new System.Drawing.Size(31, 23);
            this.btnRemoveFractionalDigit.TabIndex = 16;
            this.btnRemoveFractionalDigit.Text = "-";
            this.btnRemoveFractionalDigit.UseVisualStyleBackColor = true;
            this.btnRemoveFractionalDigit.Click += new System.EventHandler(this.btnRemoveFractionalDigit_Click);
            // 
            // btnAddFractionalDigit
            // 
            this.btnAddFractionalDigit.Location = new System.Drawing.Point(285, 436);
            this.btnAddFractionalDigit.Name = "btnAddFractionalDigit";
            this.btnAddFractionalDigit.Size = new System.Drawing.Size(31, 23);
            this.btnAddFractionalDigit.TabIndex = 17;
            this.btnAddFractionalDigit.Text = "+";
            this.btnAddFractionalDigit.UseVisualStyleBackColor = true;
            this.btnAddFractionalDigit.Click += new System.EventHandler(this.btnAddFractionalDigit_Click);
            // 
            // pnlIntegerPart
            // 
            this.pnlIntegerPart.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.pnlIntegerPart.Location = new System.Drawing.Point(29, 410);
            this.pnlIntegerPart.Name = "pnlIntegerPart";
            this.pnlIntegerPart.Size = new System.Drawing.Size(136, 20);
            this.pnlIntegerPart.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(171, 415);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 15);
            this.label1.TabIndex = 18;
            this.label1.Text = ",";
            // 
            // Calibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 467);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlIntegerPart);
            this.Controls.Add(this.btnAddFractionalDigit);
            this.Controls.Add(this.btnRemoveFractionalDigit);
            this.Controls.Add(this.btnRemoveIntergerDigit);
            this.Controls.Add(this.btnAddIntegerDigit);
            this.Controls.Add(this.pnlFractionalPart);
            this.Controls.Add(this.outputDistancePattern);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnLoadPicture);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Calibration";
            this.Text = "Distance Detection Calibration";
            this.Load += new System.EventHandler(this.Calibration_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputDistancePattern)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
