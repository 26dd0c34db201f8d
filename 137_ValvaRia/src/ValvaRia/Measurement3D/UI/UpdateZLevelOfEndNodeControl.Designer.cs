namespace ValvaRia.Measurement3D.UI
{
    partial class UpdateZLevelOfEndNodeControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelOptions;
        private System.Windows.Forms.RadioButton radioButtonNone;
        private System.Windows.Forms.RadioButton radioButtonAdjustZ;
        private System.Windows.Forms.RadioButton radioButtonAdjustDepth;
        private System.Windows.Forms.Panel panelPicturesAfter;
        private System.Windows.Forms.Panel panelPicturesBefore;
        private System.Windows.Forms.Label labelExpectedResult;
        private System.Windows.Forms.Label labelCurrentResult;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.flowLayoutPanelOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.radioButtonAdjustZ = new System.Windows.Forms.RadioButton();
            this.radioButtonAdjustDepth = new System.Windows.Forms.RadioButton();
            this.panelPicturesAfter = new System.Windows.Forms.Panel();
            this.panelPicturesBefore = new System.Windows.Forms.Panel();
            this.labelExpectedResult = new System.Windows.Forms.Label();
            this.labelCurrentResult = new System.Windows.Forms.Label();
            this.flowLayoutPanelOptions.SuspendLayout();
            this.SuspendLayout();
            this.flowLayoutPanelOptions.Controls.Add(this.radioButtonNone);
            this.flowLayoutPanelOptions.Controls.Add(this.radioButtonAdjustZ);
            this.flowLayoutPanelOptions.Controls.Add(this.radioButtonAdjustDepth);
            this.flowLayoutPanelOptions.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelOptions.Location = new System.Drawing.Point(0, 183);
            this.flowLayoutPanelOptions.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelOptions.Name = "flowLayoutPanelOptions";
            this.flowLayoutPanelOptions.Size = new System.Drawing.Size(300, 140);
            this.flowLayoutPanelOptions.TabIndex = 11;
            this.radioButtonNone.Location = new System.Drawing.Point(3, 3);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.radioButtonNone.Size = new System.Drawing.Size(290, 40);
            this.radioButtonNone.TabIndex = 2;
            this.radioButtonNone.TabStop = true;
            this.radioButtonNone.Text = "Adjust the measured altitude yy m[or ft] to expected pipe altitude xx m[or ft]";
            this.radioButtonNone.UseVisualStyleBackColor = true;
            this.radioButtonAdjustZ.Location = new System.Drawing.Point(3, 49);
            this.radioButtonAdjustZ.Name = "radioButtonAdjustZ";
            this.radioButtonAdjustZ.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.radioButtonAdjustZ.Size = new System.Drawing.Size(290, 40);
            this.radioButtonAdjustZ.TabIndex = 7;
            this.radioButtonAdjustZ.TabStop = true;
            this.radioButtonAdjustZ.Text = "Adjust the node altitude from xx m[or ft] to measured altitude yy m[or ft]";
            this.radioButtonAdjustZ.UseVisualStyleBackColor = true;
            this.radioButtonAdjustDepth.Location = new System.Drawing.Point(3, 95);
            this.radioButtonAdjustDepth.Name = "radioButtonAdjustDepth";
            this.radioButtonAdjustDepth.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.radioButtonAdjustDepth.Size = new System.Drawing.Size(290, 40);
            this.radioButtonAdjustDepth.TabIndex = 8;
            this.radioButtonAdjustDepth.TabStop = true;
            this.radioButtonAdjustDepth.Text = "Adjust the pipe (and manhole if needed) depth to the measured altitude uu m[or ft]";
            this.radioButtonAdjustDepth.UseVisualStyleBackColor = true;
            this.panelPicturesAfter.BackColor = System.Drawing.Color.Transparent;
            this.panelPicturesAfter.Location = new System.Drawing.Point(0, 343);
            this.panelPicturesAfter.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panelPicturesAfter.Name = "panel_pictures_after";
            this.panelPicturesAfter.Size = new System.Drawing.Size(300, 160);
            this.panelPicturesAfter.TabIndex = 21;
            this.panelPicturesBefore.BackColor = System.Drawing.Color.Transparent;
            this.panelPicturesBefore.Location = new System.Drawing.Point(0, 22);
            this.panelPicturesBefore.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panelPicturesBefore.Name = "panel_pictures_before";
            this.panelPicturesBefore.Size = new System.Drawing.Size(300, 160);
            this.panelPicturesBefore.TabIndex = 20;
            this.labelExpectedResult.AutoSize = true;
            this.labelExpectedResult.Location = new System.Drawing.Point(0, 330);
            this.labelExpectedResult.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.labelExpectedResult.Name = "labelExpectedResult";
            this.labelExpectedResult.Size = new System.Drawing.Size(83, 13);
            this.labelExpectedResult.TabIndex = 22;
            this.labelExpectedResult.Text = "Expected result:";
            this.labelCurrentResult.AutoSize = true;
            this.labelCurrentResult.Location = new System.Drawing.Point(0, 9);
            this.labelCurrentResult.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.labelCurrentResult.Name = "labelCurrentResult";
            this.labelCurrentResult.Size = new System.Drawing.Size(72, 13);
            this.labelCurrentResult.TabIndex = 23;
            this.labelCurrentResult.Text = "Current result:";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelCurrentResult);
            this.Controls.Add(this.labelExpectedResult);
            this.Controls.Add(this.panelPicturesAfter);
            this.Controls.Add(this.panelPicturesBefore);
            this.Controls.Add(this.flowLayoutPanelOptions);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UpdateZLevelOfEndNodeControl";
            this.Size = new System.Drawing.Size(300, 504);
            this.flowLayoutPanelOptions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
