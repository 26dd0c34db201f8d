// TORLATIX.MiraRio: names the device drivers use that their files do not hold, written from their uses in each
// driver: receive states, telegram ids, conversion constants, log class types and colour values.
using System;
using TORLATIX.Core;

namespace TORLATIX.MiraRio
{
    partial class Device_VisatecWKI
    {
        /// <summary>States of the receive state machine: frame start, command byte, data bytes, checksum.</summary>
        enum RecStates { WaitForFrame = 0, ReadDataCMD, ReadDataData, ReadDataXSUM }
    }

    partial class Device_TrioVisionTVS2000
    {
        static class GlobalVars
        {
            /// <summary>The value of an invalid reading (the COMM's error value).</summary>
            public const double Error = ValvaRiaCOMM.ERR_RETVALUE;
            public const double cDegToRad = Math.PI / 180.0;
        }
    }

    internal partial class Device_IpekDE08
    {
        /// <summary>Log class type of this driver's messages.</summary>
        const clsCore.enmClassTypes Category = clsCore.enmClassTypes.Device;
    }

    partial class Device_JtSGKST
    {
        /// <summary>
        /// Text colours of the SGKST overlay: the foreground in the high nibble, the background in the low one
        /// (the driver's default 0x10 is white on black).
        /// </summary>
        enum TvPalette { BlackOnBg = 0x01, WhiteOnBg = 0x10 }
    }

    partial class Device_Sibort_REMIERE_PRO_3
    {
        /// <summary>Log class type of this driver's messages.</summary>
        static class Los2CS
        {
            public const clsCore.enmClassTypes cpSML_Tech = clsCore.enmClassTypes.Device;
        }
    }

    partial class Device_PipeTrekkerDT340v2
    {
        /// <summary>Answers to QueryFunctionConfigurable.</summary>
        enum QueryFunctionConfigurableReturnCodes { NotConfigurable = 0, MayBeConfigured = 1 }
    }

    partial class Device_KWWCU100
    {
        static class ValueConstants
        {
            /// <summary>The function that clears the screen and shows the device's identification.</summary>
            public const int idShowIDText = (int)global::ValvaRia.VideoInterfaces.Functions.ClrScrShowIDText;
        }
    }

    public partial class ValvaRiaCOMM
    {
        /// <summary>Telegram ids of the EIP08 distance/inclination unit (queued and answered under these ids).</summary>
        public enum Telegrams { TxRxVersion = 1, TxRxDistMain, TxRxDistSatelite, TxRxInclination }

        /// <summary>Interface ids the drivers answer feature queries with.</summary>
        public static class EnumItf
        {
            /// <summary>Answer to FtPanTiltRotateMode: whether the camera has a pan/tilt/rotate head mounted.</summary>
            public enum enmPanTiltRotateMode { none = 0, mountedPanTiltRotate = 1 }
        }

        /// <summary>Colour mixes of OSD text (foreground &lt;&lt; 8 | background).</summary>
        public enum TextColorMix { tmText1 = (int)global::ValvaRia.VideoInterfaces.Colors.White << 8 | (int)global::ValvaRia.VideoInterfaces.Colors.Black }
    }
}
