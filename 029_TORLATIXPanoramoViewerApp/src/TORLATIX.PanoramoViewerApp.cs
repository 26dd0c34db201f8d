/*
 * Test form that opens at most one viewer window on demand and forwards button clicks to it. Every
 * viewer action returns silently while no viewer is open. Closing the viewer disposes it and
 * clears the field, so Start can create a fresh one later. The configuration object is created in
 * Load and remembers the last folder used for loading. Photo has the viewer save a bitmap file,
 * then shows an in-memory copy so the file itself is not kept open by the picture box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using System.Drawing;

namespace TORLATIX.PanoramoViewerApp
{
    public class TORLATIXPanoramoViewerApp : System.Windows.Forms.Form
    {
        // TORLATIXIbakPanoramoViewer
        private TORLATIXIbakPanoramoViewer m_PanoramoViewer;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnStartViewer;
        private System.Windows.Forms.Button btnOpenConfigFolder;

        public TORLATIXPanoramoViewerApp()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The form takes the same icon as the running executable.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Button btnOpenAppFolder;
        private System.Windows.Forms.Button btnInitViewer;
        private System.Windows.Forms.Button btnLoadIPF;
        private System.Windows.Forms.Button btnPhoto;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.Button btnMenu;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.PictureBox picPhoto;
        private System.Windows.Forms.Button setUnitMeter;
        private System.Windows.Forms.Button setUnitFeet;
        private System.Windows.Forms.Button btnSetLanguage;
        private System.Windows.Forms.TextBox txtLanguage;
        private System.Windows.Forms.Button btnSettings;

        /// <summary>
        /// Stays null until Load runs; btnLoadIPF_Click reads and writes the last used folder
        /// through it.
        /// </summary>
        private clsConfiguration m_cfg = null;
        #endregion

        #region Controls events

        private void TORLATIXPanoramoViewerApp_Load(object sender, System.EventArgs e)
        {
            // Settings are keyed by the running application's name.
            m_cfg = new clsConfiguration(clsCore.RunningAppName);
        }

        private void btnStartViewer_Click(object sender, System.EventArgs e)
        {
            // Only one viewer exists at a time; further clicks while it is open do nothing.
            if (m_PanoramoViewer == null)
            {
                m_PanoramoViewer = new TORLATIXIbakPanoramoViewer();
                // The handler is attached before Show so the cleanup in
                // M_PanoramoViewer_FormClosed runs however the viewer gets closed.
                m_PanoramoViewer.FormClosed += M_PanoramoViewer_FormClosed;
                // Passing this as owner makes the viewer an owned window of this form.
                m_PanoramoViewer.Show(this);
            }
        }

        private void M_PanoramoViewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing and nulling the field returns every other button to its "no viewer" early
            // exit and lets Start create a new instance.
            m_PanoramoViewer.Dispose();
            m_PanoramoViewer = null;
        }

        private void TORLATIXPanoramoViewerApp_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closing the viewer raises its FormClosed event, which disposes it and clears the
            // field before this form goes away.
            if (m_PanoramoViewer != null) m_PanoramoViewer.Close();
        }

        private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnInitViewer_Click(object sender, System.EventArgs e)
        {
            if (m_PanoramoViewer == null) return;
            // InitViewer reports failure by returning false.
            if (!m_PanoramoViewer.InitViewer())
            {
                MessageBox.Show("Can't init Panoramo Viewer");
            }
        }

        private void btnLoadIPF_Click(object sender, System.EventArgs e)
        {
            if (m_PanoramoViewer == null) return;

            // Load
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.RestoreDirectory = true;
            // On the first run the stored value defaults to an empty string, so the dialog picks
            // its own starting folder.
            dlg.InitialDirectory = m_cfg.GetString("Common", "LastIPFPath", "");
            dlg.Filter = "Panoramo files (*.ipf;*.ips)|*.ipf;*.ips|All files (*.*)|*.*";

            if (dlg.ShowDialog(this) != DialogResult.OK) return;

            // The folder is saved before the load is attempted, so it is remembered even when
            // loading fails.
            m_cfg.Set("Common", "LastIPFPath", System.IO.Path.GetDirectoryName(dlg.FileName));

            // The out flag telling whether loading was suspended is ignored here; every failure
            // shows the same message.
            if (!m_PanoramoViewer.LoadIPFFile(dlg.FileName, out var b))
            {
                MessageBox.Show("Can't init Panoramo Viewer");
            }
        }

        private void btnPhoto_Click(object sender, System.EventArgs e)
        {
            if (m_PanoramoViewer == null) return;

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.RestoreDirectory = true;
            dlg.Title = "Save image";
            dlg.ShowHelp = false;
            dlg.DefaultExt = "bmp";
            dlg.Filter = "Bitmap files (*.bmp)|*.bmp";

            if (dlg.ShowDialog() != DialogResult.OK) return;

            var sFilePath = dlg.FileName;

            // PhotoFront writes the image to the chosen path and returns false on failure.
            if (!m_PanoramoViewer.PhotoFront(sFilePath))
            {
                MessageBox.Show("Can't make photo");
                return;
            }

            if (File.Exists(sFilePath))
            {

                // A Bitmap built from a file keeps that file open until disposed, so the image is
                // drawn into a new bitmap of the same size and pixel format and the original is
                // released.
                Bitmap bmp = new Bitmap(sFilePath);
                Bitmap bmp1 = new Bitmap(bmp.Width, bmp.Height, bmp.PixelFormat);
                Graphics g = Graphics.FromImage(bmp1);

                g.DrawImage(bmp, 0, 0);

                g.Dispose();
                // The previous image assigned here is disposed once it has been replaced.
                Image oldImage = picPhoto.Image;
                picPhoto.Image = bmp1;
                if (oldImage != null) oldImage.Dispose();
                // Disposing the source after the copy releases the file on disk.
                bmp.Dispose();
            }
        }

        private void btnOpenConfigFolder_Click(object sender, System.EventArgs e)
        {
            clsCore.OpenRunningAppConfigFolder();
        }

        private void btnOpenAppFolder_Click(object sender, System.EventArgs e)
        {
            clsCore.OpenRunningAppFolder();
        }

        private void btnMenu_Click(object sender, System.EventArgs e)
        {
            if (m_PanoramoViewer == null) return;
            m_PanoramoViewer.InsertMenu();
        }

        private void setUnitMeter_Click(object sender, System.EventArgs e)
        {
            if (m_PanoramoViewer == null) return;
            m_PanoramoViewer.SetDistanceUnit(clsUC.enmMeasureUnit.Meter);
        }

        private void setUnitFeet_Click(object sender, System.EventArgs e)
        {
            if (m_PanoramoViewer == null) return;
            m_PanoramoViewer.SetDistanceUnit(clsUC.enmMeasureUnit.Feet);
        }

        private void btnSetLanguage_Click(object sender, System.EventArgs e)
        {
            if (m_PanoramoViewer == null) return;
            // The box starts as "ENG"; surrounding spaces are trimmed before the code is passed
            // on.
            m_PanoramoViewer.SetLanguage(txtLanguage.Text.Trim());
        }
        private void btnSettings_Click(object sender, System.EventArgs e)
        {
            // The settings dialog is shown modally and works whether or not a viewer is open.
            dlgSettings dlg = new dlgSettings();
            dlg.ShowDialog(this);
        }
        #endregion
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.btnStartViewer = new System.Windows.Forms.Button();
            this.btnOpenConfigFolder = new System.Windows.Forms.Button();
            this.btnOpenAppFolder = new System.Windows.Forms.Button();
            this.btnInitViewer = new System.Windows.Forms.Button();
            this.btnLoadIPF = new System.Windows.Forms.Button();
            this.btnPhoto = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMenu = new System.Windows.Forms.Button();
            this.picPhoto = new System.Windows.Forms.PictureBox();
            this.setUnitMeter = new System.Windows.Forms.Button();
            this.setUnitFeet = new System.Windows.Forms.Button();
            this.btnSetLanguage = new System.Windows.Forms.Button();
            this.txtLanguage = new System.Windows.Forms.TextBox();
            this.btnSettings = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // btnStartViewer
            // 
            this.btnStartViewer.Location = new System.Drawing.Point(8, 40);
            this.btnStartViewer.Name = "btnStartViewer";
            this.btnStartViewer.Size = new System.Drawing.Size(75, 23);
            this.btnStartViewer.TabIndex = 0;
            this.btnStartViewer.Text = "Start viewer";
            this.btnStartViewer.UseVisualStyleBackColor = true;
            this.btnStartViewer.Click += new System.EventHandler(this.btnStartViewer_Click);
            // 
            // btnOpenConfigFolder
            // 
            this.btnOpenConfigFolder.Location = new System.Drawing.Point(8, 264);
            this.btnOpenConfigFolder.Name = "btnOpenConfigFolder";
            this.btnOpenConfigFolder.Size = new System.Drawing.Size(126, 23);
            this.btnOpenConfigFolder.TabIndex = 29;
            this.btnOpenConfigFolder.Text = "Open Config Folder";
            this.btnOpenConfigFolder.UseVisualStyleBackColor = true;
            this.btnOpenConfigFolder.Click += new System.EventHandler(this.btnOpenConfigFolder_Click);
            // 
            // btnOpenAppFolder
            // 
            this.btnOpenAppFolder.Location = new System.Drawing.Point(8, 288);
            this.btnOpenAppFolder.Name = "btnOpenAppFolder";
            this.btnOpenAppFolder.Size = new System.Drawing.Size(126, 23);
            this.btnOpenAppFolder.TabIndex = 30;
            this.btnOpenAppFolder.Text = "Open App Folder";
            this.btnOpenAppFolder.UseVisualStyleBackColor = true;
            this.btnOpenAppFolder.Click += new System.EventHandler(this.btnOpenAppFolder_Click);
            // 
            // btnInitViewer
            // 
            this.btnInitViewer.Location = new System.Drawing.Point(8, 88);
            this.btnInitViewer.Name = "btnInitViewer";
            this.btnInitViewer.Size = new System.Drawing.Size(75, 23);
            this.btnInitViewer.TabIndex = 31;
            this.btnInitViewer.Text = "Init viewer";
            this.btnInitViewer.UseVisualStyleBackColor = true;
            this.btnInitViewer.Click += new System.EventHandler(this.btnInitViewer_Click);
            // 
            // btnLoadIPF
            // 
            this.btnLoadIPF.Location = new System.Drawing.Point(8, 144);
            this.btnLoadIPF.Name = "btnLoadIPF";
            this.btnLoadIPF.Size = new System.Drawing.Size(75, 23);
            this.btnLoadIPF.TabIndex = 32;
            this.btnLoadIPF.Text = "Load IPF";
            this.btnLoadIPF.UseVisualStyleBackColor = true;
            this.btnLoadIPF.Click += new System.EventHandler(this.btnLoadIPF_Click);
            // 
            // btnPhoto
            // 
            this.btnPhoto.Location = new System.Drawing.Point(8, 184);
            this.btnPhoto.Name = "btnPhoto";
            this.btnPhoto.Size = new System.Drawing.Size(75, 23);
            this.btnPhoto.TabIndex = 33;
            this.btnPhoto.Text = "Photo";
            this.btnPhoto.UseVisualStyleBackColor = true;
            this.btnPhoto.Click += new System.EventHandler(this.btnPhoto_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(517, 24);
            this.menuStrip1.TabIndex = 34;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(93, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // btnMenu
            // 
            this.btnMenu.Location = new System.Drawing.Point(8, 208);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(75, 23);
            this.btnMenu.TabIndex = 35;
            this.btnMenu.Text = "Menu";
            this.btnMenu.UseVisualStyleBackColor = true;
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // picPhoto
            // 
            this.picPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPhoto.Location = new System.Drawing.Point(200, 32);
            this.picPhoto.Name = "picPhoto";
            this.picPhoto.Size = new System.Drawing.Size(280, 264);
            this.picPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPhoto.TabIndex = 36;
            this.picPhoto.TabStop = false;
            // 
            // setUnitMeter
            // 
            this.setUnitMeter.Location = new System.Drawing.Point(8, 64);
            this.setUnitMeter.Name = "setUnitMeter";
            this.setUnitMeter.Size = new System.Drawing.Size(32, 23);
            this.setUnitMeter.TabIndex = 37;
            this.setUnitMeter.Text = "m";
            this.setUnitMeter.UseVisualStyleBackColor = true;
            this.setUnitMeter.Click += new System.EventHandler(this.setUnitMeter_Click);
            // 
            // setUnitFeet
            // 
            this.setUnitFeet.Location = new System.Drawing.Point(48, 64);
            this.setUnitFeet.Name = "setUnitFeet";
            this.setUnitFeet.Size = new System.Drawing.Size(32, 23);
            this.setUnitFeet.TabIndex = 38;
            this.setUnitFeet.Text = "ft";
            this.setUnitFeet.UseVisualStyleBackColor = true;
            this.setUnitFeet.Click += new System.EventHandler(this.setUnitFeet_Click);
            // 
            // btnSetLanguage
            // 
            this.btnSetLanguage.Location = new System.Drawing.Point(8, 112);
            this.btnSetLanguage.Name = "btnSetLanguage";
            this.btnSetLanguage.Size = new System.Drawing.Size(75, 23);
            this.btnSetLanguage.TabIndex = 39;
            this.btnSetLanguage.Text = "Language";
            this.btnSetLanguage.UseVisualStyleBackColor = true;
            this.btnSetLanguage.Click += new System.EventHandler(this.btnSetLanguage_Click);
            // 
            // txtLanguage
            // 
            this.txtLanguage.Location = new System.Drawing.Point(88, 112);
            this.txtLanguage.Name = "txtLanguage";
            this.txtLanguage.Size = new System.Drawing.Size(64, 20);
            this.txtLanguage.TabIndex = 40;
            this.txtLanguage.Text = "ENG";
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(8, 240);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(128, 23);
            this.btnSettings.TabIndex = 41;
            this.btnSettings.Text = "Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // TORLATIXPanoramoViewerApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 316);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.txtLanguage);
            this.Controls.Add(this.btnSetLanguage);
            this.Controls.Add(this.setUnitFeet);
            this.Controls.Add(this.setUnitMeter);
            this.Controls.Add(this.picPhoto);
            this.Controls.Add(this.btnMenu);
            this.Controls.Add(this.btnPhoto);
            this.Controls.Add(this.btnLoadIPF);
            this.Controls.Add(this.btnInitViewer);
            this.Controls.Add(this.btnOpenConfigFolder);
            this.Controls.Add(this.btnOpenAppFolder);
            this.Controls.Add(this.btnStartViewer);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "TORLATIXPanoramoViewerApp";
            this.Text = "TORLATIX.PanoramoViewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TORLATIXPanoramoViewerApp_FormClosing);
            this.Load += new System.EventHandler(this.TORLATIXPanoramoViewerApp_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
