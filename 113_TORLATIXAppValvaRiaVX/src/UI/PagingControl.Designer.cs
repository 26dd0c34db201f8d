using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    partial class PagingControl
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PagingControl));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.btnFirst = new Infragistics.Win.Misc.UltraButton();
            this.btnPrevious = new Infragistics.Win.Misc.UltraButton();
            this.btnLast = new Infragistics.Win.Misc.UltraButton();
            this.btnNext = new Infragistics.Win.Misc.UltraButton();
            this.pages = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnFirst
            // 
            this.btnFirst.AcceptsFocus = false;
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            this.btnFirst.Appearance = appearance1;
            this.btnFirst.Location = new System.Drawing.Point(5, 3);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(24, 24);
            this.btnFirst.TabIndex = 0;
            this.btnFirst.Click += new System.EventHandler(this.BtnFirst_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.AcceptsFocus = false;
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            this.btnPrevious.Appearance = appearance2;
            this.btnPrevious.Location = new System.Drawing.Point(35, 3);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(24, 24);
            this.btnPrevious.TabIndex = 1;
            this.btnPrevious.Click += new System.EventHandler(this.BtnPrevious_Click);
            // 
            // btnLast
            // 
            this.btnLast.AcceptsFocus = false;
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            this.btnLast.Appearance = appearance3;
            this.btnLast.Location = new System.Drawing.Point(201, 3);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(24, 24);
            this.btnLast.TabIndex = 3;
            this.btnLast.Click += new System.EventHandler(this.BtnLast_Click);
            // 
            // btnNext
            // 
            this.btnNext.AcceptsFocus = false;
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            this.btnNext.Appearance = appearance4;
            this.btnNext.Location = new System.Drawing.Point(171, 3);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(24, 24);
            this.btnNext.TabIndex = 2;
            this.btnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // pages
            // 
            this.pages.Location = new System.Drawing.Point(65, 5);
            this.pages.Name = "pages";
            this.pages.ReadOnly = false;
            this.pages.Size = new System.Drawing.Size(100, 20);
            this.pages.TabIndex = 4;
            this.pages.Text = "1 of 500";
            this.pages.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PagingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pages);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnFirst);
            this.Name = "PagingControl";
            this.Size = new System.Drawing.Size(233, 30);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btnFirst;
        private Infragistics.Win.Misc.UltraButton btnPrevious;
        private Infragistics.Win.Misc.UltraButton btnLast;
        private Infragistics.Win.Misc.UltraButton btnNext;
        private System.Windows.Forms.TextBox pages;

    }
}
