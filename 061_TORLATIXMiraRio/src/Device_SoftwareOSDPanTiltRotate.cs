/*
 * Keeps the movement parameters queried by UpdatePanTiltGraphicsWPF and turns a pan-or-tilt angle
 * plus a rotation angle into a view direction and a pipe-bottom angle, which it writes to the
 * status log. SetParameters must be called before SetValues, because SetValues uses the stored
 * directions, offsets and mode offset.
 */
using TORLATIX.Core;
using TORLATIX.Tech.Multimedia;
using TORLATIX.Tech.WPF;
using ValvaRia.VideoInterfaces;
namespace TORLATIX.MiraRio
{
    internal partial class Device_SoftwareOSD : DeviceBase
    {
        /// <summary>
        /// Stores the movement mode, the direction signs and offsets, the last angles and the two
        /// results computed by SetValues.
        /// </summary>
        private class PanTiltRotate
        {
            private int m_PanTiltRotateMode;
            private int m_PanTiltDirection;
            private int m_RotateDirection;
            private int m_PanTiltOffset;
            private int m_RotateOffset;
            private double m_PanTiltAngle;
            private double m_RotateAngle;
            private double m_ViewDirectionOffset;
            private double m_ViewDirection;
            private double m_BottomOfPipe;
            /// <summary>
            /// Stores the parameters; the tilt/rotate mode gets a view-direction offset of -90 and
            /// every other mode 0.
            /// </summary>
            public void SetParameters(int PanTiltRotateMode, int PanTiltDirection, int RotateDirection, int PanTiltOffset, int RotateOffset)
            {
                this.m_PanTiltRotateMode = PanTiltRotateMode;
                switch (this.m_PanTiltRotateMode)
                {
                    case (int)enmMovementModes.mi_PanRotate:
                    case (int)enmMovementModes.mi_PanTilt:
                    default:
                        this.m_ViewDirectionOffset = 0;
                        break;
                    case (int)enmMovementModes.mi_TiltRotate:
                        this.m_ViewDirectionOffset = -90;
                        break;
                }
                this.m_PanTiltDirection = PanTiltDirection;
                this.m_RotateDirection = RotateDirection;
                this.m_PanTiltOffset = PanTiltOffset;
                this.m_RotateOffset = RotateOffset;
            }
            /// <summary>
            /// Computes the view direction from the sign of the corrected pan/tilt angle: +90 plus
            /// the raw rotation when positive, -90 plus the rotation when negative, and 0 when it
            /// is zero. A non-zero rotation offset subtracts 90 more. For example, with pan/tilt
            /// 10, rotation 20, direction 1 and no offsets, the view direction is 110 and the pipe
            /// bottom is 160.
            /// </summary>
            public void SetValues(double PanTilt, double Rotate)
            {
                this.m_PanTiltAngle = PanTilt;
                this.m_RotateAngle = Rotate;
                double valuePT = PanTilt * this.m_PanTiltDirection + this.m_PanTiltOffset;
                double valueRotate = Rotate * this.m_RotateDirection + this.m_RotateOffset;
                this.m_ViewDirection = 0;
                if (valuePT > 0)
                {
                    this.m_ViewDirection = 90 + this.m_RotateAngle;
                }
                else
                if (valuePT < 0)
                {
                    this.m_ViewDirection = -90 + this.m_RotateAngle;
                }
                if (this.m_RotateOffset != 0)
                {
                    this.m_ViewDirection -= 90;
                }
                // Wraps the result into the range above -180 up to 180, for example 270 becomes
                // -90. The mode offset is added after wrapping, so tilt/rotate results can fall
                // outside that range.
                if (this.m_ViewDirection <= -180)
                {
                    this.m_ViewDirection += 360;
                }
                if (this.m_ViewDirection > 180)
                {
                    this.m_ViewDirection -= 360;
                }
                this.m_ViewDirection += this.m_ViewDirectionOffset;
                // The pipe bottom is 180 minus the raw rotation, for example 20 gives 160.
                this.m_BottomOfPipe = -this.m_RotateAngle + 180;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mi_Status, clsCore.enmClassTypes.CanStream, CLASS_NAME, "SetValues", string.Format("pan/tilt: {0}, rotate: {1}, view direction: {2}, pipe bottom: {3}", valuePT, valueRotate, this.m_ViewDirection, this.m_BottomOfPipe));
            }
        }
    }
}
