using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    public partial class PicturePreview : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.PicturePreview";

        /// <summary>
        /// An empty or null path leaves the preview blank instead of failing.
        /// </summary>
        public PicturePreview(string filePath)
        {
            InitializeComponent();
            InitializeTranslations();

            m_filePath = filePath;
            if(!string.IsNullOrEmpty(m_filePath))
            {
				// Reading the bytes into memory first means the file is not held open by the
				// image; GDI+ would otherwise keep a file-based image's file locked for the
				// image's lifetime.
				// The stream must stay open for the image's lifetime, so it is not disposed here.
				MemoryStream ms = new MemoryStream(File.ReadAllBytes(m_filePath));
				currentPhotoPictureBox.Image = Image.FromStream(ms);
			}
        }

        private void InitializeTranslations()
        {
			Text                 = Translation.Txt(CLASS_NAME, "PicturePreview_Text", "Picture preview");
			btnSave.Text         = Translation.Txt(CLASS_NAME, "PicturePreview_Save_Text", "Save");
			btnCancel.Text       = Translation.Txt(CLASS_NAME, "PicturePreview_Cancel_Text", "Cancel");
			previewGroupBox.Text = Translation.Txt(CLASS_NAME, "PicturePreview_previewGroupBox_Text", "Preview");
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            Image image = currentPhotoPictureBox.Image;
            if (image != null)
            {
                currentPhotoPictureBox.Image = null;
                image.Dispose();
            }
        }
	}
}
