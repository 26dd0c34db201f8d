/*
 * Declares the COM and interop contracts for the multimedia code. There are two sequential-layout
 * structs holding H.264 encoder values, a probe interface for locating modules, two imported COM
 * interfaces called through their native vtables, and COM-visible interfaces that let COM clients
 * reach overlay, aspect-ratio and media-analysis objects. It also declares an event interface for
 * analysis callbacks. Nothing here runs on its own. For the IUnknown-based interfaces the
 * declaration order fixes each method's vtable slot, so members must not be reordered or inserted.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;

namespace TORLATIX.Tech.Multimedia {
    /// <summary>
    /// Sequential layout keeps the fields in declaration order, so if this struct is copied to or
    /// from native memory the order and types must match the native side exactly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct H264EncoderProperties {
        public int filterState;
        public int encodedFrames;
        public double frameRate;
        public double bitRate;
        public double frameRateOriginal;
    }

    /// <summary>
    /// Most settings are paired with a string field that holds a readable form of the same setting.
    /// Under default struct marshaling, a string field becomes a character pointer and a bool
    /// becomes a 4-byte value, so this layout is not blittable.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct H264EncoderStaticProperties {
        public int EMC_FILTER_STATE_value;
        public int preset;
        public string presetName;
        public int profile;
        public string profileName;
        public int level;
        public string levelName;
        public int bitRateAVG;
        public int bitRateMAX;
        public int bitRateMode;
        public string bitRateModeName;
        public int bitRatePass;
        public string bitRatePassName;
        public int gopMaxLength;
        public int gopMinLength;
        public int gopMaxBCount;
        public ElecardSettingValues.E_B_Frames_Mode gopBFramesMode;
        public string gopBFramesModeName;
        public int idrFrequency;
        public ElecardSettingValues.E_Transform_Mode transformMode;
        public string transformModeName;
        public int bufferSize;
        public bool gopAdaptive;
        public string gopAdaptiveStr;
        public ElecardSettingValues.E_Rd_Metric rdMetric;
        public string rdMetricStr;
        public bool useI8x8InPslice;
        public string useI8x8InPsliceStr;
        public bool useI8x8InBslice;
        public string useI8x8InBsliceStr;
        public bool useI8x8InIslice;
        public string useI8x8InIsliceStr;
        public ElecardSettingValues.E_Mc_Min_Subpel_Size minSubpelSize;
        public string minSubpelSizeStr;
        public int numberReferenceFrames;
        public int initialDelay;
        public int quantMax;
        public int quantMin;
        public ElecardSettingValues.E_Adaptive_Quant_Mode adaptiveQuantMode;
        public string adaptiveQuantModeStr;
        public int adaptiveQuantStrength;
    }

    /// <summary>
    /// TryLocate follows the Try pattern: it reports success in its return value and hands back the
    /// directory through the out parameter.
    /// </summary>
    internal interface IElecardModuleProbe {
        bool TryLocate(string fileName, out string directory);
        bool CanResolveNativeDependencies(string modulePath);
    }

    /// <summary>
    /// ComImport with InterfaceIsIUnknown binds each method to a vtable slot by declaration order,
    /// so reordering these members would call the wrong native function.
    /// SuppressUnmanagedCodeSecurity skips the security stack walk on each call.
    /// </summary>
    [ComImport,
    SuppressUnmanagedCodeSecurity,
    Guid("3A45B930-FF5C-42AA-A5A2-43771B93EBEF"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IMWCaptureExtension {
        /// <summary>
        /// PreserveSig returns the raw HRESULT instead of throwing, so callers must treat negative
        /// values as failure. The IntPtr must point to caller-owned memory large enough for the
        /// native structure.
        /// </summary>
        [PreserveSig]
        int GetChannelInfo(
            [In] IntPtr pChannelInfo
        );
        [PreserveSig]
        int GetVideoCaps(
            [In] IntPtr pVideoCaps
        );
        [PreserveSig]
        int GetVideoInputSourceCount(
            out uint pcInputSources
        );
        /// <summary>
        /// uint[] is blittable, so the marshaler pins the caller's array and native writes land in
        /// it directly. pcBufferItems comes back separately from the array.
        /// </summary>
        [PreserveSig]
        int GetVideoInputSourceArray(
            uint[] pdwInputSources,
            out uint pcBufferItems
        );
        [PreserveSig]
        int GetVideoInputSource(
            out Int32 pdwInputSource
        );
    }

    /// <summary>
    /// These methods lack PreserveSig, so a failing HRESULT is thrown as a COMException. Each int
    /// return value maps to a trailing out/retval parameter in the native signature. The bool
    /// argument marshals as VARIANT_BOOL by default in COM calls.
    /// </summary>
    [ComImport,
    Guid("5C68B4AF-BB78-4A5D-8D71-1C6E4B0308E6"),
    SuppressUnmanagedCodeSecurity,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface ICDLABDeinterlacer {
        int DeinterlaceOnOff(bool onoff);
        int DeinterlaceMethod(int method);
    }

    /// <summary>
    /// ComVisible exposes this interface to COM clients. Because it is IUnknown-based, clients call
    /// it by vtable slot, and each property becomes get_/put_ slots in declaration order. The
    /// DispId values are not used for those calls.
    /// </summary>
    [ComVisible(true),
    Guid("D72DD8E1-D0CB-47B6-A274-482BBB2D257E"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IclsGDI_Overlay {
        [DispId(0x00000001)]
        int ovlBitmapWidth { get; set; }
        [DispId(0x00000002)]
        int ovlBitmapHeight { get; set; }
        [DispId(0x00000003)]
        bool ovlEnable { get; set; }
        [DispId(0x00000004)]
        int ovlCols { get; }
        [DispId(0x00000005)]
        int ovlRows { get; }
        [DispId(0x00000006)]
        string ovlBitmapFilename { get; }
        [DispId(0x00000007)]
        void ovlPrepare();
        [DispId(0x00000008)]
        bool ovlApplyChanges();
        [DispId(0x00000009)]
        void ovlCls();
        [DispId(0x0000000A)]
        void ovlWriteText(int col, int row, string Text);
        [DispId(0x0000000B)]
        void ovlWriteTextPx(int x, int y, string Text);
        [DispId(0x0000000C)]
        void ovlSetDefaultColor(Color textColor, Color textBackColor);
        [DispId(0x0000000D)]
        void ovlWriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string Text);
        [DispId(0x0000000E)]
        void ovlWriteTextWithColorPx(Color textColor, Color textBackColor, int x, int y, string Text);
        [DispId(0x0000000F)]
        void ovlSetDefaultColorInt(int textColor, int textBackColor);
        [DispId(0x00000010)]
        int ovlGetTextWidth(string Text);
        [DispId(0x00000011)]
        int ovlGetTextHeight(string Text);
        [DispId(0x00000012)]
        void ovlSetDefaultForeColorInt(int color);
        [DispId(0x00000013)]
        void ovlSetDefaultBackColorInt(int color);
    }

    [ComVisible(true),
    Guid("DD56E292-8E0E-4f41-A9D0-45494B7DD3A2"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IclsAspectRatio {
        /// <summary>
        /// GetAspectRatioCOM, GetDefaultRatioCOM, SetAspectRatioCOM and ResetAspectRatioCOM share
        /// the same leading arguments: device type, device name, compressor, norm, resolution and
        /// video format. Keep that sequence identical across them when editing.
        /// </summary>
        [DispId(0x00000001)]
        float GetAspectRatioCOM(enmCaptureDevices deviceType,
            string deviceName,
            string compressor,
            string norm,
            int hRes,
            int vRes,
            string videoFormat,
            clsAspectRatio.enmRatioTypes ratioType);
        [DispId(0x00000002)]
        float GetDefaultRatioCOM(enmCaptureDevices deviceType,
            string deviceName,
            string compressor,
            string norm,
            int hRes,
            int vRes,
            string videoFormat,
            clsAspectRatio.enmRatioTypes ratioType);
        [DispId(0x00000003)]
        bool SetAspectRatioCOM(enmCaptureDevices deviceType,
            string deviceName,
            string compressor,
            string norm,
            int hRes,
            int vRes,
            string videoFormat,
            clsAspectRatio.enmRatioTypes ratioType,
            float newRatio);
        /// <summary>
        /// The four cut values and the JPEG quality are plain ints. The border colour is passed as
        /// a System.Drawing.Color, unlike the int colour variants on the overlay interface.
        /// </summary>
        [DispId(0x00000004)]
        bool ResizeFileCOM(string fileNameSrc,
            string fileNameDst,
            float scaleFactor,
            int destHSize,
            int destVSize,
            bool clipDestImage,
            Color borderColor,
            int cutLeft,
            int cutTop,
            int cutRight,
            int cutBottom,
            int JPEGQuality);
        [DispId(0x00000005)]
        float GetClipAspectRatioCOM(string clipFileName);
        [DispId(0x00000006)]
        float GetPictureAspectRatioCOM(string clipFileName);
        [DispId(0x00000007)]
        bool WriteClipInfoCOM(string clipFileName,
            enmCaptureDevices deviceType,
            string deviceName,
            string compressor,
            string norm,
            int hRes,
            int vRes,
            string videoFormat);
        [DispId(0x00000008)]
        bool ResetAspectRatioCOM(enmCaptureDevices deviceType,
            string deviceName,
            string compressor,
            string norm,
            int hRes,
            int vRes,
            string videoFormat);
    }

    [ComVisible(true),
    Guid("E79CD090-8CCB-48e9-9AB9-44242A53121D"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IclsMediaAnalyze {
        [DispId(0x00000001)]
        string FileName { get; set; }
        [DispId(0x00000002)]
        bool Analyze(bool quiet, bool verbose, bool quick, bool noPicInfo, bool noExtensionCodes);
        [DispId(0x00000003)]
        void ResetOptions();
        [DispId(0x00000004)]
        int NewBitrate { get; set; }
        [DispId(0x00000005)]
        bool AdjustTimeCode { get; set; }
        [DispId(0x00000006)]
        bool WriteModifiedStruct { get; set; }
        [DispId(0x00000007)]
        bool AutoAdjustBitrate { get; set; }
        [DispId(0x00000008)]
        bool NoSystemStartCodes { get; set; }
    }

    /// <summary>
    /// InterfaceIsIDispatch makes this an event sink that COM clients implement. Calls reach it by
    /// DispId rather than by declaration order, so the DispId values must stay stable. NewProgress
    /// returns a bool to the caller.
    /// </summary>
    [ComVisible(true),
    Guid("A323FB96-45BA-4873-AEB9-1D23C055BFB4"),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IclsMediaAnalyzeEvents {
        [DispId(0x00000001)]
        void WriteText(string s);
        [DispId(0x00000002)]
        void WriteTextLine(string s);
        [DispId(0x00000003)]
        bool NewProgress(double progressPercent);
    }
}
