namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    partial class InclinationClassDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InclinationClassDialog));
            this.valClassA = new System.Windows.Forms.NumericUpDown();
            this.valClassB = new System.Windows.Forms.NumericUpDown();
            this.valClassC = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonCancel = new TORLATIX.Core.UI.ButtonCancel();
            this.buttonOK = new TORLATIX.Core.UI.ButtonOK();
            this.lblUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.valClassA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valClassB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valClassC)).BeginInit();
            this.SuspendLayout();
            // 
            // valClassA
            // 
            this.valClassA.BackColor = System.Drawing.Color.Green;
            this.valClassA.DecimalPlaces = 1;
            this.valClassA.ForeColor = System.Drawing.Color.White;
            this.valClassA.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.valClassA.Location = new System.Drawing.Point(74, 32);
            this.valClassA.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.valClassA.Name = "valClassA";
            this.valClassA.Size = new System.Drawing.Size(132, 20);
            this.valClassA.TabIndex = 0;
            this.valClassA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // valClassB
            // 
            this.valClassB.BackColor = System.Drawing.Color.DarkOrange;
            this.valClassB.DecimalPlaces = 1;
            this.valClassB.ForeColor = System.Drawing.Color.White;
            this.valClassB.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.valClassB.Location = new System.Drawing.Point(74, 60);
            this.valClassB.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.valClassB.Name = "valClassB";
            this.valClassB.Size = new System.Drawing.Size(132, 20);
            this.valClassB.TabIndex = 1;
            this.valClassB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // valClassC
            // 
            this.valClassC.BackColor = System.Drawing.Color.Red;
            this.valClassC.DecimalPlaces = 1;
            this.valClassC.ForeColor = System.Drawing.Color.White;
            this.valClassC.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.valClassC.Location = new System.Drawing.Point(74, 88);
            this.valClassC.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.valClassC.Name = "valClassC";
            this.valClassC.Size = new System.Drawing.Size(132, 20);
            this.valClassC.TabIndex = 2;
            this.valClassC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "A";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "B";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(30, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "C";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.Location = new System.Drawing.Point(124, 131);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(78, 36);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.Location = new System.Drawing.Point(46, 131);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 36);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(12, 9);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(48, 13);
            this.lblUnit.TabIndex = 6;
            this.lblUnit.Text = "Unit: mm";
            // 
            // InclinationClassDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(242, 197);
            this.ControlBox = false;
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.valClassC);
            this.Controls.Add(this.valClassB);
            this.Controls.Add(this.valClassA);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InclinationClassDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "InclinationClassDialog";
            ((System.ComponentModel.ISupportInitialize)(this.valClassA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valClassB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valClassC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.NumericUpDown valClassA;
        private System.Windows.Forms.NumericUpDown valClassB;
        private System.Windows.Forms.NumericUpDown valClassC;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private TORLATIX.Core.UI.ButtonCancel buttonCancel;
        private TORLATIX.Core.UI.ButtonOK buttonOK;
        private System.Windows.Forms.Label lblUnit;
    }
}
