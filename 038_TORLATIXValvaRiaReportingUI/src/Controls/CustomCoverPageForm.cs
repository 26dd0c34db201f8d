/*
 * Lets the user view, replace or remove the single custom cover page logo, kept as a fixed-name
 * JPG under the application's logo folder. CheckIfImageExists is what brings the dialog in line
 * with the disk. It runs at construction and again after each copy or delete, toggling the
 * preview, the None label and the delete button.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using Translation = TORLATIX.Core.Translation;

namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    /// <summary>
    /// Dialog to change/delete the custom cover page logo.
    /// </summary>
    public partial class CustomCoverPageForm : Form
    {
        public static string CoverPageLogoName = "CoverPageLogo.jpg";

        /// <summary>
        /// Recomputed on each read, so a change to CoverPageLogoName takes effect immediately.
        /// </summary>
        public static string CoverPageLogoPath
        {
            get { return Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.LogoPath, CoverPageLogoName); }
        }

        public CustomCoverPageForm()
        {
            InitializeComponent();
            CheckIfImageExists();
            InitializeTranslations();
        }

        private void InitializeTranslations()
        {
            this.Text = Translation.Txt(CLASS_NAME, "customCoverPageFormName", "Custom cover page logo");
            this.lblNone.Text = Translation.Txt(CLASS_NAME, "lblNone", "None");
            this.lblLogo.Text = Translation.Txt(CLASS_NAME, "lblLogo" ,"Current custom cover page logo:");
            this.btnChooseImage.Text = Translation.Txt(CLASS_NAME, "btnChooseImage", "Choose image");
            this.btnDeleteImage.Text = Translation.Txt(CLASS_NAME, "btnDeleteImage", "Delete custom cover page logo");
        }

        private void CheckIfImageExists()
        {
            // Delete stays enabled only while the file exists, so the delete handler normally runs
            // against an existing file.
            if(File.Exists(CoverPageLogoPath))
            {
                this.lblNone.Visible = false;
                this.btnDeleteImage.Enabled = true;
                this.picBox.ImageLocation = CoverPageLogoPath;
                this.picBox.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
                this.lblNone.Visible = true;
                this.btnDeleteImage.Enabled = false;
                this.picBox.ImageLocation = null;
            }
        }

        private void btnChooseImage_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fd = new OpenFileDialog())
            {
                    fd.Multiselect = false;
                    // Only .jpg files are listed, and whatever the source name, the copy is saved
                    // under CoverPageLogoName.
                    fd.Filter = "*.jpg|*.jpg";
                    fd.Title = Translation.Txt(CLASS_NAME, "dialogTitle", "Choose file for custom cover page image");

                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        // Overwrite is true, so a new choice replaces the current logo, and the
                        // refresh afterwards points the preview at the new file.
                        File.Copy(fd.FileName, CoverPageLogoPath, true);
                        CheckIfImageExists();
                    }
            }
        }

        private void btnDeleteImage_Click(object sender, EventArgs e)
        {
            File.Delete(CoverPageLogoPath);
            CheckIfImageExists();
        }
    }
}
