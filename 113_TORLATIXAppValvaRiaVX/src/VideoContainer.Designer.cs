using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.Database.EFWrapper;
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using TORLATIX.Infrastructure.Multimedia.VideoPlayback;
using TORLATIX.ValvaRia.DataExchange.Db;
using TORLATIX.ValvaRia.DataExchange.Factories;
using TORLATIX.ValvaRia.WebIntegration.UI;
using TORLATIX.ValvaRia.Database.Providers;
using TORLATIX.Core.UI.Geometry;
using TORLATIX.ValvaRia.DataExchange.Core;
using TORLATIX.ValvaRia.VX.AdditionalProperties;
using TORLATIX.Infrastructure.Multimedia.VideoPlayback.Player;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.Infrastructure.Multimedia.VideoPlayback.MediaPorts;
using TORLATIX.Tech.Multimedia;
using System.Windows.Interop;
using System.Drawing.Drawing2D;
using System.Windows.Media.Animation;
using System.Data.Entity.Core.Objects.DataClasses;


namespace TORLATIX.App.ValvaRia.VX
{
    public partial class VideoContainer : UserControl
    {
        #region Photo

        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs args)
        {
            var doc = (System.Drawing.Printing.PrintDocument)sender;

            var graphics = args.Graphics;
            using (var image = photoControl1.GetImage())
            {
                // Calculate the print area
                var marginBounds = args.MarginBounds;

                // Adjust the size to maintain aspect ratio
                if ((double)image.Width / image.Height > (double)marginBounds.Width / marginBounds.Height)
                {
                    marginBounds.Height = (int)((double)image.Height / image.Width * marginBounds.Width);
                }
                else
                {
                    marginBounds.Width = (int)((double)image.Width / image.Height * marginBounds.Height);
                }

                // Set the printing landscape and alignment
                doc.DefaultPageSettings.Landscape = true;
                var printableArea = args.PageSettings.PrintableArea;
                float pageWidth = args.PageSettings.Landscape ? printableArea.Height : printableArea.Width;
                float pageHeight = args.PageSettings.Landscape ? printableArea.Width : printableArea.Height;
                marginBounds.Y = (int)(pageHeight - marginBounds.Height) / 2;
                marginBounds.X = (int)(pageWidth - marginBounds.Width) / 2;

                // Draw the image with the calculated dimensions
                graphics.DrawImage(image, marginBounds);
            }
        }

        private void cmdNoneRotateLeftPhoto_Click(object sender, EventArgs e)
        {
            var path = m_PhotoList[m_PhotoListCurrentIndex].PhotoPath;
            using (var image = photoControl1.GetImage())
            {
                image.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                image.Save(path);
            }
            PlayPhotofile(path, null);
        }

        #endregion Photo

        #region Buttons events

        private void cmdPlayerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ChangingPlayerType || _player == null || String.IsNullOrWhiteSpace(m_CurrentPlaybackVideofile))
                return;
            m_ChangingPlayerType = true;

            _player.ApplicationPlayerType = cmdPlayerType.SelectedValue as clsVideoPlayback.enmVPPlayerType?;

            if (LoadVideofile(m_CurrentPlaybackVideofile, m_CurrentEntityObject))
            {
                Play();
            }
            m_ChangingPlayerType = false;
        }

        private void cmdSwitchPlayerType_Click(object sender, EventArgs e)
        {
            cmdPlayerType.SelectedIndex = (cmdPlayerType.SelectedIndex + 1) % cmdPlayerType.Items.Count;
        }

        private void checkEnableSynchronization_Changed(object sender, EventArgs e)
        {
            if (checkEnableSynchronization.Checked)
            {
                checkEnableSynchronization.Image = global::ValvaRia.SharedResources.Resources.MultimediaIcon16x16("SynchronizeBlue");
            }
            else
            {
                checkEnableSynchronization.Image = global::ValvaRia.SharedResources.Resources.MultimediaIcon16x16("SynchronizeRed");
            }

            TORLATIXCommon.Application.Configuration.SetSetting("VideoObservationsSynchronization", ConfigControl.UserSetting, checkEnableSynchronization.Checked);
            TORLATIXCommon.Application.Configuration.Save();
        }

        #endregion Buttons events

        #region Dynamic splitter moving

        private void FlowLayoutCmdPanel_VisibleChanged(object sender, EventArgs e)
        {
            MoveSpitter();
        }

        private void MoveSpitter()
        {
            if (flowLayoutCmdPanel.Visible)
            {
                int maxWidthControls = 0;
                for (int i = (flowLayoutCmdPanel.Controls.Count - 1); i > -1; i--)
                {
                    maxWidthControls += flowLayoutCmdPanel.Controls[i].Width + flowLayoutCmdPanel.Controls[i].Margin.Left + flowLayoutCmdPanel.Controls[i].Margin.Right;
                    if (maxWidthControls > flowLayoutCmdPanel.Bounds.Width)
                    {
                        break;
                    }
                }

                int spitterDistance = maxWidthControls > flowLayoutCmdPanel.Width ?
                    splitMain.Height - GetHeightWithMargins(flowLayoutCmdPanel) - GetHeightWithMargins(progressBarTablePanel) - splitMain.SplitterWidth :
                    splitMain.Height - GetMaxHeightOfControl(flowLayoutCmdPanel.Controls, flowLayoutCmdPanel.Controls.Count) - GetHeightWithMargins(progressBarTablePanel) - splitMain.SplitterWidth;

                splitMain.SplitterDistance = spitterDistance;
            }
        }

        private int GetMaxHeightOfControl(Control.ControlCollection controls, int count, int startIndex = 0)
        {
            int maxHeight = 0;
            int controlHeight = 0;
            for (int i = startIndex; i < count; i++)
            {
                controlHeight = GetHeightWithMargins(controls[i]);
                if (controlHeight > maxHeight)
                {
                    maxHeight = controlHeight;
                }
            }
            return maxHeight;
        }

        private int GetHeightWithMargins(Control control)
        {
            return control.Height + control.Margin.Top + control.Margin.Bottom;
        }

        #endregion Dynamic splitter moving

    }
}
