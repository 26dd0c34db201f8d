/*
 * Polls a device every 300 ms for its pan/tilt mode and its actual pan, tilt and rotate angles,
 * shows them in labels, and redraws a view-direction graphic when any of them changes. Load
 * restores the saved window position, reads the scaling direction and offset features, builds the
 * GDIViewDirection drawer and only then starts the timer. The timer caches the angles in the
 * m_Last fields, and Paint turns those cached angles into drawing values. FormClosing saves the
 * position if it changed and drops the device reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;
using TORLATIX.Core;
using TORLATIX.MiraRio;

namespace TORLATIX.MiraRio.DevUI
{
    internal partial class UIPanTiltRotate : Form
    {
        private const string CLASS_NAME = "UIPanTiltRotate";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.clsUINodeSettings;

        DeviceBase m_BaseDevice;
        bool m_IsPanMode = true;
        /// <summary>
        /// Large negative starting values make the first successful read count as a change, so the
        /// first reading always triggers a repaint; any Paint before that draws from these values.
        /// </summary>
        double m_LastPanPos = -9999999;
        double m_LastTiltPos = -999999;
        double m_LastRotatePos = -999999;
        /// <summary>
        /// Each direction is +1 or -1 and multiplies the raw angle before its offset is added; pan
        /// and tilt share one direction and one offset.
        /// </summary>
        int m_PanTiltDirection = 1;
        int m_RotateDirection = 1;
        int m_PanTiltOffset;
        int m_RotateOffset;
        GDIViewDirection m_ViewGraphics;
        private int m_x;
        private int m_y;

        public UIPanTiltRotate(DeviceBase dev)
        {
            this.InitializeComponent(); // Required for Windows Form Designer support
            m_BaseDevice = dev;
        }
        private void UIPanTiltRotate_Load(object sender, EventArgs e)
        {
            m_x = Settings.GetDeviceSettingInt(Settings.DevSettings.UIPosX, m_BaseDevice.m_DeviceInfo.InternalName, 0);
            m_y = Settings.GetDeviceSettingInt(Settings.DevSettings.UIPosY, m_BaseDevice.m_DeviceInfo.InternalName, 0);
            // A stored -1 in either coordinate leaves the form at its default placement.
            if ((m_x != -1) && (m_y != -1))
            {
                clsMaWin.MoveFormToPosition(this, clsMaW.enmPositions.TopLeft, clsMaW.enmPositions.TopLeft, new Rectangle(m_x, m_y, 0, 0), 0, 0);
            }
            // A non-negative feature value maps to +1 and a negative one to -1.
            m_PanTiltDirection = m_BaseDevice.QueryFeature(Functions.ChangePanTiltAngleScalingDirection) >= 0 ? 1 : -1;
            m_RotateDirection = m_BaseDevice.QueryFeature(Functions.ChangeRotateAngleScalingDirection) >= 0 ? 1 : -1;
            m_PanTiltOffset = m_BaseDevice.QueryFeature(Functions.ChangePanTiltAngleScalingOffset);
            m_RotateOffset = m_BaseDevice.QueryFeature(Functions.ChangeRotateAngleScalingOffset);
            m_ViewGraphics = new GDIViewDirection(picViewGraphics.Width / 2, picViewGraphics.Width / 2, Color.Blue, picViewGraphics.BackColor, picViewGraphics.BackColor);
            Graphics g = picViewGraphics.CreateGraphics();
            m_ViewGraphics.SetValue(g, GDIViewDirection.Feature.PanMode, m_IsPanMode ? 1 : 0);
            m_ViewGraphics.SymbolType = 1;
            // The symbol is 80% of the picture's client width, so a 200-pixel width gives 160.
            m_ViewGraphics.Size = (int)(picViewGraphics.ClientSize.Width * 0.8);
            m_ViewGraphics.FontSize = 8;
            m_ViewGraphics.Outline = false;
            m_ViewGraphics.ShowVideoBottom = true;
            // The Graphics from CreateGraphics belongs to this method, so it is released here once
            // the initial pan mode is set.
            g.Dispose();
            timer1.Interval = 300;
            timer1.Enabled = true;
        }
        private void UIPanTiltRotate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are written only if the form moved since Load; a failed write is ignored so
            // closing still goes ahead.
            if ((m_x != this.Left) || (m_y != this.Top))
            {
                try
                {
                    Settings.SetDeviceSetting(Settings.DevSettings.UIPosX, this.Left, m_BaseDevice.m_DeviceInfo.InternalName);
                    Settings.SetDeviceSetting(Settings.DevSettings.UIPosY, this.Top, m_BaseDevice.m_DeviceInfo.InternalName);
                }
                catch { }
            }
            m_BaseDevice = null;
        }
        #region Graphics
        private void picViewGraphics_Paint(object sender, PaintEventArgs e)
        {
            double viewDirectionAngle, panAngle, rotationAngle;
            // Example: raw pan 30 with direction -1 and offset 10 gives -20, and raw rotate 15
            // with direction 1 and offset 0 gives 15.
            double panAngleConverted = m_LastPanPos * m_PanTiltDirection + m_PanTiltOffset;
            double tiltAngleConverted = m_LastTiltPos * m_PanTiltDirection + m_PanTiltOffset;
            double rotateAngleConverted = m_LastRotatePos * m_RotateDirection + m_RotateOffset;

            if (m_IsPanMode)
            {
                // With that -20 pan, the view direction becomes 180 + 15 = 195, then 285 after the
                // 90 added below; a pan of 0 or more would leave 15, then 105.
                if (panAngleConverted >= 0)
                {
                    viewDirectionAngle = rotateAngleConverted;
                }
                else
                {
                    viewDirectionAngle = 180 + rotateAngleConverted;
                }
                viewDirectionAngle += 90;

                // In pan mode the drawer's PanAngle gets the rotate angle and its RotationAngle
                // gets the pan angle.
                panAngle = rotateAngleConverted;
                rotationAngle = panAngleConverted;
            }
            else
            {
                // Tilt mode applies the same 180 flip on a negative tilt angle but does not add
                // 90.
                if (tiltAngleConverted >= 0)
                {
                    viewDirectionAngle = rotateAngleConverted;
                }
                else
                {
                    viewDirectionAngle = 180 + rotateAngleConverted;
                }

                panAngle = rotateAngleConverted;
                rotationAngle = tiltAngleConverted;
            }
            Graphics g = e.Graphics;
            // The old drawing is removed before the new values are set and drawn.
            m_ViewGraphics.Remove(g);
            m_ViewGraphics.SetValue(g, GDIViewDirection.Feature.PanMode, m_IsPanMode ? 1 : 0);
            m_ViewGraphics.SetValue(g, GDIViewDirection.Feature.ViewDirectionAngle, (float)viewDirectionAngle);
            m_ViewGraphics.SetValue(g, GDIViewDirection.Feature.PanAngle, (float)panAngle);
            m_ViewGraphics.SetValue(g, GDIViewDirection.Feature.RotationAngle, (float)rotationAngle);
            m_ViewGraphics.Draw(g);
        }
        #endregion
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                bool ok;
                double value;
                bool newValue = false;
                //pan/tilt
                bool lastPanMode = m_IsPanMode;
                // Mode 1 is pan and 2 is tilt; any other value is shown as its number and leaves
                // m_IsPanMode as it was.
                int mode = m_BaseDevice.QueryFeature(Functions.ChangePanTiltMode);
                switch (mode)
                {
                    case 1: lblPanTiltMode.Text = "Pan"; m_IsPanMode = true; break;
                    case 2: lblPanTiltMode.Text = "Tilt"; m_IsPanMode = false; break;
                    default: lblPanTiltMode.Text = mode.ToString(); break;
                }
                // A change of mode alone is enough to force a repaint.
                newValue = (lastPanMode != m_IsPanMode);

                // A failed read shows n.a. and keeps the previously cached angle, so the graphic
                // stays at the last good value.
                value = m_BaseDevice.GetValue(Values.PanActual, out ok);
                lblPan.Text = ok ? value.ToString("0.00") : "n.a.";
                if ((m_LastPanPos != value) && ok)
                {
                    newValue = true;
                    m_LastPanPos = value;
                }

                value = m_BaseDevice.GetValue(Values.TiltActual, out ok);
                lblTilt.Text = ok ? value.ToString("0.00") : "n.a.";
                if ((m_LastTiltPos != value) && ok)
                {
                    newValue = true;
                    m_LastTiltPos = value;
                }

                value = m_BaseDevice.GetValue(Values.RotateActual, out ok);
                lblRotation.Text = ok ? value.ToString("0.00") : "n.a.";
                if ((m_LastRotatePos != value) && ok)
                {
                    newValue = true;
                    m_LastRotatePos = value;
                }
                // Repaint only when the mode or at least one successfully read angle changed, so
                // steady readings cause no redraw every 300 ms.
                if (newValue)
                {
                    picViewGraphics.Invalidate();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the timer keeps running, so the next tick tries
                // again.
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "timer1_Tick", "", ex);
            }
        }
    }
}
