namespace TORLATIX.ValvaRia.AI.UI
{
    partial class AIWarningPopup
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AIWarningPopup ) );
            this.btnAgree = new System.Windows.Forms.Button();
            this.btnRefuse = new System.Windows.Forms.Button();
            this.txtPolicy = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnAgree
            // 
            this.btnAgree.Image = ( (System.Drawing.Image)( resources.GetObject( "btnAgree.Image" ) ) );
            this.btnAgree.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAgree.Location = new System.Drawing.Point( 103, 162 );
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Size = new System.Drawing.Size( 135, 40 );
            this.btnAgree.TabIndex = 1;
            this.btnAgree.Text = "agree";
            this.btnAgree.UseVisualStyleBackColor = true;
            this.btnAgree.Click += new System.EventHandler( this.btnAgree_Click );
            // 
            // btnRefuse
            // 
            this.btnRefuse.Image = ( (System.Drawing.Image)( resources.GetObject( "btnRefuse.Image" ) ) );
            this.btnRefuse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefuse.Location = new System.Drawing.Point( 276, 162 );
            this.btnRefuse.Name = "btnRefuse";
            this.btnRefuse.Size = new System.Drawing.Size( 135, 40 );
            this.btnRefuse.TabIndex = 2;
            this.btnRefuse.Text = "refuse";
            this.btnRefuse.UseVisualStyleBackColor = true;
            this.btnRefuse.Click += new System.EventHandler( this.btnRefuse_Click );
            // 
            // txtPolicy
            // 
            this.txtPolicy.Location = new System.Drawing.Point( 90, 32 );
            this.txtPolicy.Multiline = true;
            this.txtPolicy.Name = "txtPolicy";
            this.txtPolicy.ReadOnly = true;
            this.txtPolicy.Size = new System.Drawing.Size( 330, 104 );
            this.txtPolicy.TabIndex = 3;
            // 
            // AIWarningPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 524, 229 );
            this.ControlBox = false;
            this.Controls.Add( this.txtPolicy );
            this.Controls.Add( this.btnRefuse );
            this.Controls.Add( this.btnAgree );
            this.Name = "AIWarningPopup";
            this.Text = "ValvaRia AI Upload policy ";
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnAgree;
        private System.Windows.Forms.Button btnRefuse;
        private System.Windows.Forms.TextBox txtPolicy;
    }
}
