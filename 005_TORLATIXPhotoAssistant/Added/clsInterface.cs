using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.PhotoAssistant
{
    /// <summary>
    /// The photo assistant's interface to VX (113 PhotoAssistantInteraction): VX sends "SHOWDIALOG" with the request
    /// "VALVARIA;language;request;photo file;diameter mm;unit;clock angle;inspection direction;camera file", the
    /// assistant shows the photo, and reports "MEASUREMENT" (with its values) and "CLOSED" back. The assistant's
    /// measuring window (frmMain's code, calibration, XML I/O) is not in the sources: the photo is shown in a plain
    /// window, and closing it reports CLOSED.
    /// </summary>
    public class clsInterface
    {
        private const string CLASS_NAME = "TORLATIX.PhotoAssistant.clsInterface";

        public delegate void MsgEvent(string msg, string parameters);

        public event MsgEvent MsgFromPhotoAssistant;

        private Form m_Window;

        /// <summary>The fields of the last SHOWDIALOG request, by position.</summary>
        public string[] Request { get; private set; } = new string[0];

        public void MsgFromValvaRia(string msg, string parameters)
        {
            switch (msg)
            {
                case "SHOWDIALOG":
                    Request = (parameters ?? "").Split(';');
                    ShowPhoto(Request.Length > 3 ? Request[3] : null);
                    break;
                case "CLOSE":
                    m_Window?.Close();
                    break;
                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DLL, CLASS_NAME, "MsgFromValvaRia", "unknown message: " + msg);
                    break;
            }
        }

        private void ShowPhoto(string photoFile)
        {
            if (string.IsNullOrEmpty(photoFile) || !File.Exists(photoFile))
            {
                MsgFromPhotoAssistant?.Invoke("CLOSED", "");
                return;
            }
            if (m_Window == null || m_Window.IsDisposed)
            {
                m_Window = new Form { Text = IFaceVXTranslation.Txt(CLASS_NAME, "Title", "Photo assistant"), Width = 800, Height = 600, StartPosition = FormStartPosition.CenterScreen };
                m_Window.Controls.Add(new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom });
                m_Window.FormClosed += (s, e) => { m_Window = null; MsgFromPhotoAssistant?.Invoke("CLOSED", ""); };
            }
            using (Image img = Image.FromFile(photoFile))
                ((PictureBox)m_Window.Controls[0]).Image = new Bitmap(img);
            m_Window.Text = IFaceVXTranslation.Txt(CLASS_NAME, "Title", "Photo assistant") + " - " + Path.GetFileName(photoFile);
            m_Window.Show();
            m_Window.BringToFront();
        }
    }
}
