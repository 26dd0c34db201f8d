namespace TORLATIX.App.AlnoLor.VX
{
    partial class EntityErrorDialog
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
            this.dataGridErrors = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridErrors)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridErrors
            // 
            this.dataGridErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridErrors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridErrors.Location = new System.Drawing.Point(12, 12);
            this.dataGridErrors.Name = "dataGridErrors";
            this.dataGridErrors.Size = new System.Drawing.Size(686, 414);
            this.dataGridErrors.TabIndex = 0;
            this.dataGridErrors.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridErrors_CellContentClick);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnOK;
            this.btnOK.Location = new System.Drawing.Point(86, 440);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 36);
            this.btnOK.TabIndex = 3;
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // EntityErrorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 485);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dataGridErrors);
            this.Name = "EntityErrorDialog";
            this.Text = "Entity Error";
            this.Load += new System.EventHandler(this.EntityErrorDialog_Load);
            this.Shown += new System.EventHandler(this.EntityErrorDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridErrors)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridErrors;
        private System.Windows.Forms.Button btnOK;
    }
}
