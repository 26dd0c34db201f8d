using System;
using System.Drawing.Imaging;
using ValvaRia.VideoInterfaces;
using System.Runtime.InteropServices;
using Classes;

namespace TORLATIX.Tech.Multimedia
{
    /// <summary>
    /// Contains the Platform-Invoked Methods and Callback functions for interaction with Magewell Capture library.
    /// </summary>
    class MagewellDSIf
    {

        #region Platform-Invoked Methods

        #region Define
        internal const Int32 MW_SERIAL_NO_LEN = 16;
        internal const Int32 MW_FAMILY_NAME_LEN = 64;
        internal const Int32 MW_PRODUCT_NAME_LEN = 64;
        internal const Int32 MW_FIRMWARE_NAME_LEN = 64;
        internal const Int32 MW_FIRMWARE_SECTION_NAME_LEN = 16;
        internal const Int32 MW_MAX_NUM_FIRMWARE_SECTIONS = 16;
        #endregion

        #region Structs
        /// <summary>
        /// Pack=1 removes padding so the field offsets match the native structure byte for byte.
        /// Reordering or retyping a field shifts every later field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1)]
        internal class MWCAP_CHANNEL_INFO
        {
            public ushort wFamilyID;                                                //!< See ProductInfo.h. For example, PRODUCT_FAMILY_HDMI_VALUE, PRODUCT_FAMILY_NTSC_VALUE
            public ushort wProductID;                                               //!< See ProductInfo.h. For example, PRODUCT_NAME_PRO_CAPTURE_HDMI, PRODUCT_NAME_PCIeNTSCHD
            public byte chHardwareVersion;                                          //!< Hardware revision
            public byte byFirmwareID;                                               //!< See firmware ID definitions in ProductInfo.h. For example, FIRMWARE_ID_NTSC_DEFAULT, FIRMWARE_ID_HDMI_DEFAULT
            /// <summary>
            /// Example from the vendor header: 0x00090001 decodes to v9.1, major in the high 16
            /// bits and minor in the low 16.
            /// </summary>
            public UInt32 dwFirmwareVersion;                                        //!< Use MWDecodeVersion to decode. For example, 0x00090001 -> v9.1
            public UInt32 dwDriverVersion;                                          //!< Reported by driver, looks like 0.2664.0.0
            /// <summary>
            /// ByValTStr embeds a fixed inline buffer of SizeConst characters, not a pointer, so
            /// the constants above set the structure size.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MW_FAMILY_NAME_LEN)]    //!< DISPLAY_NAME of this product in ProductInfo.h. For examples, PRODUCT_FAMILY_HDMI_DISPLAY_NAME, PRODUCT_FAMILY_NTSC_DISPLAY_NAME
            public string szFamilyName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MW_PRODUCT_NAME_LEN)]   //!< DISPLAY_NAME of this product in ProductInfo.h. For examples, PRODUCT_PCIeNTSCHD_DISPLAY_NAME, PRODUCT_PRO_CAPTURE_HDMI_DISPLAY_NAME
            public string szProductName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MW_FIRMWARE_NAME_LEN)]  //!< DISPLAY_NAME of firmware ID in ProductInfo.h. For example, FIRMWARE_ID_NTSC_DISPLAY_NAME
            public string szFirmwareName;
            /// <summary>
            /// The 16 slots include the null terminator, so at most 15 visible characters come
            /// through.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MW_SERIAL_NO_LEN)]      //!< Serial number including the null terminator
            public string szBoardSerialNo;
            public byte byBoardIndex;                                                //!< Zero-based index
            public byte byChannelIndex;                                             //!< Zero-based index
        }

        /// <summary>
        /// Also packed to 1 byte. The four 16-bit sizes follow the 32-bit flags directly, 12 bytes
        /// in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal class MWCAP_VIDEO_CAPS
        {
            public UInt32 dwCaps;                                                   //!< Combination of MWCAP_VIDEO_CAP_FLAG_*
            /// <summary>
            /// A zero here means the dimension is unsupported, so check for it before dividing or
            /// sizing buffers.
            /// </summary>
            public UInt16 wMaxInputWidth;                                           //!< 0 if not supported
            public UInt16 wMaxInputHeight;                                          //!< 0 if not supported
            public UInt16 wMaxOutputWidth;                                          //!< 0 if not supported
            public UInt16 wMaxOutputHeight;                                         //!< 0 if not supported
        }
        #endregion

        #endregion
    }
}
