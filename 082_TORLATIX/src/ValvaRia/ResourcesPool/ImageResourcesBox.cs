using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.ResourcesPool
{
    /// <summary>
    /// ImageResources keeps a single instance of this control and reads only the image of its
    /// picture box.
    /// </summary>
    public class ImageResourcesBox : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Public so that ImageResources.ValvaRiaDesktop_1024x768 can read its Image property
        /// directly.
        /// </summary>
        public PictureBox pictureValvaRiaDesktop_1024x768;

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

        public ImageResourcesBox()
        {
            InitializeComponent();
        }

            #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pictureValvaRiaDesktop_1024x768 = new PictureBox();
            ((ISupportInitialize)pictureValvaRiaDesktop_1024x768).BeginInit();
            SuspendLayout();
            // 
            // pictureValvaRiaDesktop_1024x768
            // 
            pictureValvaRiaDesktop_1024x768.Dock = DockStyle.Fill;
            pictureValvaRiaDesktop_1024x768.InitialImage = null;
            pictureValvaRiaDesktop_1024x768.Location = new System.Drawing.Point(0, 0);
            pictureValvaRiaDesktop_1024x768.Margin = new Padding(4, 3, 4, 3);
            pictureValvaRiaDesktop_1024x768.Name = "pictureValvaRiaDesktop_1024x768";
            pictureValvaRiaDesktop_1024x768.Size = new System.Drawing.Size(135, 108);
            pictureValvaRiaDesktop_1024x768.SizeMode = PictureBoxSizeMode.Zoom;
            pictureValvaRiaDesktop_1024x768.TabIndex = 0;
            pictureValvaRiaDesktop_1024x768.TabStop = false;
            // 
            // ImageResourcesBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pictureValvaRiaDesktop_1024x768);
            Margin = new Padding(4, 3, 4, 3);
            Name = "ImageResourcesBox";
            Size = new System.Drawing.Size(135, 108);
            ((ISupportInitialize)pictureValvaRiaDesktop_1024x768).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
