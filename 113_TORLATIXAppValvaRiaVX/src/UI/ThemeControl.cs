/*
 * Lets the user pick, preview and clear two theme images: the background of the main form's
 * "pnlBackGround" panel and the background of the "picPhotoVideo" box inside the main video
 * container. The constructor builds the controls, translates the texts, then loads the saved theme
 * from ThemeService through LoadData. A picked file goes through the shared ofdPhoto dialog to
 * UploadPhoto, which stores it with the service and passes the stored path to SetPhoto. SetPhoto
 * paints both the preview here and the live control elsewhere in the application. Clearing a slot
 * restores a default image and asks the service to delete the previously stored images.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraMessageBox;

using TORLATIX.App.ValvaRia.VX.LOGIC.Theme;
using TORLATIX.App.ValvaRia.VX.Properties;

using TORLATIX.Core;
using static TORLATIX.Core.CoreLib;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.WebIntegration.UI.Extensions;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    public class ThemeControl : UserControl
    {
        /// <summary>
        /// Scope key passed to every Translation call in this class, so texts are looked up under
        /// this control's name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ThemeControl";
        /// <summary>
        /// Created once in the constructor and used to load the saved theme, upload new files and
        /// remove replaced ones.
        /// </summary>
        private readonly ThemeService m_service;

        private readonly ILogger _logger = Logger.Get<ThemeControl>();

        private System.ComponentModel.IContainer components;
        private Label lblBackgroundImage;
        private PictureBox pbBackgroundImage;
        private Button btnSelectBackgroundImageFile;
        private Button btnClearBackgroundImage;
        private Label lbVideoControlImage;
        private PictureBox pbVideoControlImage;
        private Button btnSelectVideoImageControl;
        private Button btnClearVideoControlImage;
        private OpenFileDialog ofdPhoto;

        public ThemeControl()
        {
            // The controls must exist before the translations and LoadData write to them, so this
            // runs first.
            InitializeComponent();
            InitializeTranslations();

            // The default images read by LoadData are field initializers, which C# runs before
            // this constructor body, so they are already set when LoadData runs.
            m_service = new ThemeService();
            LoadData();
        }

        private void InitializeTranslations()
        {
            this.lblBackgroundImage.Text = Translation.Txt(CLASS_NAME, "LabelBackgroundImage", "Background image");
            this.lbVideoControlImage.Text = Translation.Txt(CLASS_NAME, "lbVideoControlImage", "Video control image");

            this.btnClearBackgroundImage.Text = Translation.Txt(CLASS_NAME, "btnClearBackgroundImage", "Clear");
            this.btnClearVideoControlImage.Text = Translation.Txt(CLASS_NAME, "btnClearVideoControlImage", "Clear");
        }

        /// <summary>
        /// A cancelled dialog or a vanished file ends the handler without calling the service;
        /// otherwise the short file name and the full path go to UploadPhoto.
        /// </summary>
        private void btnSelectBackgroundImageFile_Click(object sender, EventArgs e)
        {
            ofdPhoto.Title = Translation.Txt(CLASS_NAME, "BackgroundImage_OpenFileDialogTitle", "Select Background Image");
            ofdPhoto.Multiselect = false;
            ofdPhoto.CheckFileExists = true;
            // Alt fills the {0} and {1} placeholders of the default text with the readable
            // extension list and the semicolon pattern list that the dialog filter expects.
            ofdPhoto.Filter = Translation.Alt(CLASS_NAME, "BackgroundImage_OpenFileDialogFilter", "Image files ({0})|{1}", "*.gif, *.jpg, *.jpeg, *.png", "*.gif;*.jpg;*.jpeg;*.png");
            ofdPhoto.FilterIndex = 0;

            // Cleared so the shared dialog does not preselect the file picked in an earlier call
            // from either button.
            ofdPhoto.FileName = "";
            
            DialogResult dialogResult = ofdPhoto.ShowDialog(this);

            if (dialogResult == DialogResult.OK)
            {
                // CheckFileExists already asks the dialog to verify the file; this check covers a
                // file removed between the dialog closing and this line.
                if (!File.Exists(ofdPhoto.FileName))
                {
                    ShowFileNotExistsMessage();
                    return;
                }
            }
            else
            {
                return;
            }

            UploadPhoto(ofdPhoto.SafeFileName, ofdPhoto.FileName, ThemeImageType.BackgroundImage);
        }

        /// <summary>
        /// Same flow as the background picker but for the video control image; both buttons share
        /// one dialog instance, so every dialog property is set again here.
        /// </summary>
        private void btnSelectVideoImageControl_Click(object sender, EventArgs e)
        {
            ofdPhoto.Title = Translation.Txt(CLASS_NAME, "VideoControlImage_OpenFileDialogTitle", "Select Video Control Image");
            ofdPhoto.Multiselect = false;
            ofdPhoto.CheckFileExists = true;
            ofdPhoto.Filter = Translation.Alt(CLASS_NAME, "VideoControlImage_OpenFileDialogFilter", "Image files ({0})|{1}", "*.gif, *.jpg, *.jpeg, *.png", "*.gif;*.jpg;*.jpeg;*.png");
            ofdPhoto.FilterIndex = 0;

            ofdPhoto.FileName = "";

            DialogResult dialogResult = ofdPhoto.ShowDialog(this);

            if (dialogResult == DialogResult.OK)
            {
                if (!File.Exists(ofdPhoto.FileName))
                {
                    ShowFileNotExistsMessage();
                    return;
                }
            }
            else
            {
                return;
            }

            ofdPhoto.Dispose();

            UploadPhoto(ofdPhoto.SafeFileName, ofdPhoto.FileName, ThemeImageType.VideoImageControl);
        }

        private void ShowFileNotExistsMessage()
        {
            UltraMessageBoxInfo m_info = new UltraMessageBoxInfo();
            m_info.Caption = Translation.Txt(CLASS_NAME, "BackgroundImageFileNotExists_Caption", "Background image file does not exist");
            m_info.Buttons = MessageBoxButtons.OK;
            m_info.Text = Translation.Txt(CLASS_NAME, "BackgroundImageFileNotExists_Message", "The selected Background image file does not exist.");
            UltraMessageBoxManager.Show(m_info);
        }

        /// <summary>
        /// Public so the owner can refresh the previews. A null model shows both defaults;
        /// otherwise each slot is handled on its own, so an empty path for one slot does not stop
        /// the other from loading through SetPhoto.
        /// </summary>
        public void LoadData()
        {
            var themeModel = m_service.Load();

            if (themeModel == null)
            {
                pbBackgroundImage.Image = _defaultBackgroundImage;
                pbVideoControlImage.Image = _defaultVideoControlImage;

                return;
            }

            if (string.IsNullOrEmpty(themeModel.BackgroudImageFilePath))
            {
                pbBackgroundImage.Image = _defaultBackgroundImage;
            }
            else
            {
                SetPhoto(themeModel.BackgroudImageFilePath, ThemeImageType.BackgroundImage);
            }

            if (string.IsNullOrEmpty(themeModel.VideoControlImageFilePath))
            {
                pbVideoControlImage.Image = _defaultVideoControlImage;
            }
            else
            {
                SetPhoto(themeModel.VideoControlImageFilePath, ThemeImageType.VideoImageControl);
            }
        }

        /// <summary>
        /// Reads the images stored for this type before uploading, so that list cannot include the
        /// new file. It then shows the stored copy from dbPicture.Path and deletes the old images
        /// only after the display has switched. All of it runs inside LongAction with a translated
        /// progress text.
        /// </summary>
        private void UploadPhoto(string fileName, string filePath, ThemeImageType type)
        {
            this.LongAction(() =>
            {
               var oldImages = m_service.GetOldImages(type);

               var dbPicture = m_service.UploadPhoto(fileName, filePath, type);

               SetPhoto(dbPicture.Path, type);

               m_service.DeleteOldImages(oldImages);
            }, Translation.Txt(CLASS_NAME, "Upload_InProgressMessage", "Uploading file"));
        }

        /// <summary>
        /// Shows the image at url in this control's preview and in the live target control. An
        /// empty url does nothing. If the target control is not found, the method returns before
        /// the preview changes. Any exception, such as a missing or unreadable file, is logged and
        /// the images already shown stay in place.
        /// </summary>
        private void SetPhoto(string url, ThemeImageType type)
        {
            if (string.IsNullOrEmpty(url)) return;

            try
            {
                switch (type)
                {
                    case ThemeImageType.BackgroundImage:
                        // Searched recursively through the main form's controls by name; the cast
                        // yields null when the found control is not a Panel.
                        var mainForm = Super.TheMainForm.Controls.Find("pnlBackGround", true).FirstOrDefault() as Panel;
                        if (mainForm == null) return;

                        Image image;
                        // The bitmap is copied while the stream is open; the using blocks then
                        // close the stream and dispose the temporary bitmap, and later code works
                        // only with the copy.
                        using (var fs = new FileStream(url, FileMode.Open))
                        {
                            using (Bitmap bmp = new Bitmap(fs))
                            {
                                image = (Bitmap)bmp.Clone();
                            }
                        }

                        // The preview and the panel each get their own clone, so disposing the
                        // working copy below leaves both displayed images intact.
                        pbBackgroundImage.Image = (Image)image.Clone();
                        pbBackgroundImage.Refresh();
                        pbBackgroundImage.Update();

                        mainForm.BackgroundImage = (Image)image.Clone();
                        image.Dispose();
                        mainForm.Refresh();
                        mainForm.Update();

                        break;

                    case ThemeImageType.VideoImageControl:
                        // Same pattern as the background case, but the target is the picPhotoVideo
                        // box found inside the main video container.
                        var picPhotoVideo = Super.MainVideoContainer.Controls.Find("picPhotoVideo", true).FirstOrDefault() as PictureBox;
                        if (picPhotoVideo == null) return;

                        Image imageBitmap;
                        using (var fs = new FileStream(url, FileMode.Open))
                        {
                            using (Bitmap bmp = new Bitmap(fs))
                            {
                                imageBitmap = (Bitmap)bmp.Clone();
                            }
                        }
                        pbVideoControlImage.Image = (Image)imageBitmap.Clone();
                        pbVideoControlImage.Refresh();
                        pbVideoControlImage.Update();

                        picPhotoVideo.BackgroundImage = (Image)imageBitmap.Clone();
                        imageBitmap.Dispose();
                        picPhotoVideo.Refresh();
                        picPhotoVideo.Update();

                        break;
                }
            }
            catch (Exception exception)
            {
                _logger.Exception(exception, "Exception during loading photo");
            }
        }

        /// <summary>
        /// Old images are read before anything changes. If the panel is not found, the method
        /// returns and nothing is deleted. Otherwise the preview and the panel both get the same
        /// default wallpaper instance, and the stored files are removed last.
        /// </summary>
        private void btnClearBackgroundImage_Click(object sender, EventArgs e)
        {
            var oldImages = m_service.GetOldImages(ThemeImageType.BackgroundImage);

            var mainForm = Super.TheMainForm.Controls.Find("pnlBackGround", true).FirstOrDefault() as Panel;
            if (mainForm == null) return;

            pbBackgroundImage.Image = _defaultBackgroundImage;
            pbBackgroundImage.Refresh();
            pbBackgroundImage.Update();

            mainForm.BackgroundImage = _defaultBackgroundImage;
            mainForm.Refresh();
            mainForm.Update();

            m_service.DeleteOldImages(oldImages);
        }

        /// <summary>
        /// Unlike the background case, the live box gets no default image: it is set to null, the
        /// old images are deleted, and then the video container's SetBackgroundPicture runs. The
        /// preview receives a clone of the default image.
        /// </summary>
        private void btnClearVideoControlImage_Click(object sender, EventArgs e)
        {
            var oldImages = m_service.GetOldImages(ThemeImageType.VideoImageControl);

            var picPhotoVideo = Super.MainVideoContainer.Controls.Find("picPhotoVideo", true).FirstOrDefault() as PictureBox;
            if (picPhotoVideo == null) return;

            pbVideoControlImage.Image = (Image)_defaultVideoControlImage.Clone();
            pbVideoControlImage.Refresh();
            pbVideoControlImage.Update();

            picPhotoVideo.BackgroundImage = null;
            picPhotoVideo.Refresh();
            picPhotoVideo.Update();

            m_service.DeleteOldImages(oldImages);

            Super.MainVideoContainer.SetBackgroundPicture();
        }

        /// <summary>
        /// Disposes the component container only on an explicit Dispose (disposing is true) and
        /// only when one exists, then lets UserControl release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each image row gets a label, a stretched preview, a Clear button and a "..." button that
        /// opens the file dialog; the Click handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblBackgroundImage = new Label();
            this.pbBackgroundImage = new PictureBox();
            this.btnSelectBackgroundImageFile = new Button();
            this.ofdPhoto = new OpenFileDialog();
            this.lbVideoControlImage = new Label();
            this.pbVideoControlImage = new PictureBox();
            this.btnSelectVideoImageControl = new Button();
            this.btnClearBackgroundImage = new Button();
            this.btnClearVideoControlImage = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbBackgroundImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVideoControlImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBackgroundImage
            // 
            this.lblBackgroundImage.AutoSize = true;
            this.lblBackgroundImage.Location = new Point(3, 9);
            this.lblBackgroundImage.Name = "lblBackgroundImage";
            this.lblBackgroundImage.Size = new Size(96, 13);
            this.lblBackgroundImage.TabIndex = 72;
            this.lblBackgroundImage.Text = "Background image";
            // 
            // pbBackgroundImage
            // 
            this.pbBackgroundImage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pbBackgroundImage.Location = new Point(233, 9);
            this.pbBackgroundImage.Name = "pbBackgroundImage";
            this.pbBackgroundImage.Size = new Size(293, 108);
            this.pbBackgroundImage.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbBackgroundImage.TabIndex = 73;
            this.pbBackgroundImage.TabStop = false;
            // 
            // btnSelectBackgroundImageFile
            // 
            this.btnSelectBackgroundImageFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSelectBackgroundImageFile.Location = new Point(480, 120);
            this.btnSelectBackgroundImageFile.Margin = new Padding(4);
            this.btnSelectBackgroundImageFile.Name = "btnSelectBackgroundImageFile";
            this.btnSelectBackgroundImageFile.Size = new Size(46, 23);
            this.btnSelectBackgroundImageFile.TabIndex = 74;
            this.btnSelectBackgroundImageFile.Text = "...";
            this.btnSelectBackgroundImageFile.UseVisualStyleBackColor = true;
            this.btnSelectBackgroundImageFile.Click += new EventHandler(this.btnSelectBackgroundImageFile_Click);
            // 
            // lbVideoControlImage
            // 
            this.lbVideoControlImage.AutoSize = true;
            this.lbVideoControlImage.Location = new Point(3, 177);
            this.lbVideoControlImage.Name = "lbVideoControlImage";
            this.lbVideoControlImage.Size = new Size(100, 13);
            this.lbVideoControlImage.TabIndex = 77;
            this.lbVideoControlImage.Text = "Video control image";
            // 
            // pbVideoControlImage
            // 
            this.pbVideoControlImage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pbVideoControlImage.Location = new Point(233, 177);
            this.pbVideoControlImage.Name = "pbVideoControlImage";
            this.pbVideoControlImage.Size = new Size(293, 108);
            this.pbVideoControlImage.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbVideoControlImage.TabIndex = 78;
            this.pbVideoControlImage.TabStop = false;
            // 
            // btnSelectVideoImageControl
            // 
            this.btnSelectVideoImageControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSelectVideoImageControl.Location = new Point(480, 288);
            this.btnSelectVideoImageControl.Margin = new Padding(4);
            this.btnSelectVideoImageControl.Name = "btnSelectVideoImageControl";
            this.btnSelectVideoImageControl.Size = new Size(46, 23);
            this.btnSelectVideoImageControl.TabIndex = 80;
            this.btnSelectVideoImageControl.Text = "...";
            this.btnSelectVideoImageControl.UseVisualStyleBackColor = true;
            this.btnSelectVideoImageControl.Click += new EventHandler(this.btnSelectVideoImageControl_Click);
            // 
            // btnClearBackgroundImage
            // 
            this.btnClearBackgroundImage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClearBackgroundImage.Location = new Point(233, 120);
            this.btnClearBackgroundImage.Name = "btnClearBackgroundImage";
            this.btnClearBackgroundImage.Size = new Size(75, 23);
            this.btnClearBackgroundImage.TabIndex = 82;
            this.btnClearBackgroundImage.Text = "Clear";
            this.btnClearBackgroundImage.UseVisualStyleBackColor = true;
            this.btnClearBackgroundImage.Click += new EventHandler(this.btnClearBackgroundImage_Click);
            // 
            // btnClearVideoControlImage
            // 
            this.btnClearVideoControlImage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClearVideoControlImage.Location = new Point(233, 288);
            this.btnClearVideoControlImage.Name = "btnClearVideoControlImage";
            this.btnClearVideoControlImage.Size = new Size(75, 23);
            this.btnClearVideoControlImage.TabIndex = 83;
            this.btnClearVideoControlImage.Text = "Clear";
            this.btnClearVideoControlImage.UseVisualStyleBackColor = true;
            this.btnClearVideoControlImage.Click += new EventHandler(this.btnClearVideoControlImage_Click);
            // 
            // ThemeControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnClearVideoControlImage);
            this.Controls.Add(this.btnClearBackgroundImage);
            this.Controls.Add(this.btnSelectVideoImageControl);
            this.Controls.Add(this.pbVideoControlImage);
            this.Controls.Add(this.lbVideoControlImage);
            this.Controls.Add(this.lblBackgroundImage);
            this.Controls.Add(this.pbBackgroundImage);
            this.Controls.Add(this.btnSelectBackgroundImageFile);
            this.Dock = DockStyle.Fill;
            this.Name = "ThemeControl";
            this.Size = new Size(529, 483);
            ((System.ComponentModel.ISupportInitialize)(this.pbBackgroundImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVideoControlImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region UI setup

        /// <summary>
        /// Fallback shown by LoadData and by the background Clear button; the same instance is
        /// given to both the preview and the main panel.
        /// </summary>
        private readonly Image _defaultBackgroundImage = Resources.Wallpaper;

        /// <summary>
        /// Fallback for the video preview, loaded from the shared resources by name; LoadData
        /// assigns it directly and the video Clear button assigns a clone.
        /// </summary>
        private readonly Image _defaultVideoControlImage = global::ValvaRia.SharedResources.Resources.TryToLoadFromResources("VideoPanel_ValvaRiaVXDemo");
    #endregion
    }
}
