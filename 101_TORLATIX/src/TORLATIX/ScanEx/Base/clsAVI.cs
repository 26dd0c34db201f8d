/*
 * Opens an AVI-format IPF file through the Windows AVIFile API, optionally rewrites fixed header
 * bytes on disk first, and decodes single frames of its first three video streams into
 * System.Drawing images. Initialize must run after m_oFileInfo is set. It patches the file unless
 * read-only, opens it, reads file and per-stream info into m_arrStream, and decodes frame 0 of
 * each stream to learn the real image size. GetStreamImage and ReadIB01Chunk then use the file and
 * stream handles stored by Initialize, and Dispose releases them and calls AVIFileExit.
 * IsIPFPatchedC and PatchIPFC work on a path directly and need no open file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using TORLATIX.Core;
using Microsoft.VisualBasic;

namespace TORLATIX.ScanEx.Base
{
    /// <summary>
    /// Owns the AVIFile handles for one file; handles are held as 32-bit ints, matching the
    /// int-typed pointer parameters of every import below, so the pointers must fit in 32 bits.
    /// </summary>
    public class clsAVI : IDisposable
    {
        #region Structs

        /// <summary>
        /// Per-stream state filled by Initialize: the handle from AVIFileGetStream, the stream
        /// info, and the format header whose width and height are then replaced by the decoded
        /// first frame's size.
        /// </summary>
        public struct sAVISTREAM
        {
            public int iAVIPtr;
            public sAVISTREAMINFO oSTREAMINFO;
            public sBITMAPINFOHEADER oBMPHEADER;
        }

        /// <summary>
        /// Managed mirror of the native stream-info record; field order and the 64-character ANSI
        /// name must match the native layout, because Marshal.SizeOf of this struct is passed to
        /// AVIStreamInfo as the size it may fill.
        /// </summary>
        public struct sAVISTREAMINFO
        {
            public int fccType;
            public int fccHandler;
            public int dwFlags;
            public int dwCaps;
            public short wPriority;
            public short wLanguage;
            public int dwScale;
            public int dwRate;
            public int dwStart;
            /// <summary>
            /// Frame count; GetStreamImage accepts frames 0 to dwLength-1, and Initialize rejects a
            /// stream whose value is 0 or less.
            /// </summary>
            public int dwLength;
            public int dwInitialFrames;
            /// <summary>
            /// Bytes allocated per frame read by GetStreamImage; a value of 0 makes it ask
            /// AVIStreamRead for the size first.
            /// </summary>
            public int dwSuggestedBufferSize;
            public int dwQuality;
            public int dwSampleSize;
            public sAVIRECT rcFrame;
            public int dwEditCount;
            public int dwFormatChangeCount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string szName;
        }

        /// <summary>
        /// Mirror of the native RECT layout: four 4-byte edges.
        /// </summary>
        public struct sAVIRECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// Mirror of the 40-byte bitmap info header (nine 4-byte and two 2-byte fields); its
        /// marshaled size is the buffer length given to AVIStreamReadFormat.
        /// </summary>
        public struct sBITMAPINFOHEADER
        {
            public int biSize;
            public int biWidth;
            public int biHeight;
            public short biPlanes;
            public short biBitCount;
            public int biCompression;
            public int biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public int biClrUsed;
            public int biClrImportant;
        }

        /// <summary>
        /// Mirror of the native file-info record, filled by AVIFileInfo using its marshaled size.
        /// </summary>
        private struct sAVIFILEINFO
        {
            public int dwMaxBytesPerSecond;
            public int dwFlags;
            public int dwCaps;
            /// <summary>
            /// Sizes m_arrStream in Initialize; a value below 3 makes Initialize fail.
            /// </summary>
            public int dwStreams;
            public int dwSuggestedBufferSize;
            public int dwWidth;
            public int dwHeight;
            public int dwScale;
            public int dwRate;
            public int dwLength;
            public int dwEditCount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string szFileType;
        }

        #endregion

        #region Members

        /// <summary>
        /// Path of the file that Initialize patches and opens; it must be set before Initialize,
        /// and Dispose clears it.
        /// </summary>
        protected FileInfo m_oFileInfo;
        /// <summary>
        /// File handle written by AVIFileOpen; 0 means not open, and Dispose then skips the stream
        /// and file release and AVIFileExit.
        /// </summary>
        private int m_iAVIFile;
        private sAVIFILEINFO m_oAVIFILEINFO;
        protected sAVISTREAM[] m_arrStream;
        private int m_iFileHandle;

        /// <summary>
        /// Success result of the AVIFile calls; any other value is treated as failure, except the
        /// one tolerated code after AVIStreamReadFormat.
        /// </summary>
        private const int AVI_OK = 0;
        private const int OF_READ = 0;
        /// <summary>
        /// OF_READ is 0, so passing this alone as the open mode means read access with no sharing
        /// restriction: 0 | 0x40 = 0x40.
        /// </summary>
        private const int OF_SHARE_DENY_NONE = 0x40;
        /// <summary>
        /// HRESULT codes of the AVIFile functions, turned into names by AVIErrMsg;
        /// AVIERR_BUFFERTOOSMALL is also accepted by Initialize after AVIStreamReadFormat.
        /// </summary>
        private const uint AVIERR_UNSUPPORTED = 0x80044065u;
        private const uint AVIERR_BADFORMAT = 0x80044066u;
        private const uint AVIERR_MEMORY = 0x80044067u;

        private const uint AVIERR_INTERNAL = 0x80044068u;
        private const uint AVIERR_BADFLAGS = 0x80044069u;
        private const uint AVIERR_BADPARAM = 0x8004406Au;

        private const uint AVIERR_BADSIZE = 0x8004406Bu;

        private const uint AVIERR_BADHANDLE = 0x8004406Cu;

        private const uint AVIERR_FILEREAD = 0x8004406Du;

        private const uint AVIERR_FILEWRITE = 0x8004406Eu;

        private const uint AVIERR_FILEOPEN = 0x8004406Fu;

        private const uint AVIERR_COMPRESSOR = 0x80044070u;

        private const uint AVIERR_NOCOMPRESSOR = 0x80044071u;

        private const uint AVIERR_READONLY = 0x80044072u;

        private const uint AVIERR_NODATA = 0x80044073u;

        private const uint AVIERR_BUFFERTOOSMALL = 0x80044074u;
        private const uint AVIERR_CANTCOMPRESS = 0x80044075u;
        private const uint AVIERR_USERABORT = 0x800440C6u;

        private const uint AVIERR_ERROR = 0x800440C7u;

        /// <summary>
        /// Stream-type code given to AVIFileGetStream as fccType for each of the three streams
        /// Initialize opens.
        /// </summary>
        private const int FOURCC_VIDS = 1935960438;

        private const int FOURCC_AUDS = 1935963489;

        private const int FOURCC_MIDS = 1935960429;

        private const int FOURCC_TEXS = 1937012852;

        // Definitions for composite object access
        [DllImport("avifil32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "AVIFileInit")]
        private static extern void AVIFileInit();


        /// <summary>
        /// Writes the new file handle into ppfile; a nonzero result is an HRESULT that Initialize
        /// passes to AVIErrMsg.
        /// </summary>
        [DllImport("avifil32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "AVIFileOpen")]
        private static extern int AVIFileOpen(ref int ppfile, string szFile, int uMode, int pclsidHandler);


        /// <summary>
        /// Reads a file-level chunk named by ckid into the struct; lpcbData carries the buffer size
        /// in and the byte count out.
        /// </summary>
        [DllImport("avifil32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "AVIFileReadData")]
        private static extern int AVIFileReadData(int pAVIFile, int ckid, ref sIB01Chunk lpData, ref int lpcbData);

        [DllImport("avifil32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "AVIFileInfo")]
        private static extern int AVIFileInfo(int pfile, ref sAVIFILEINFO pfi, int lSize);

        [DllImport("avifil32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "AVIFileRelease")]
        private static extern int AVIFileRelease(int pfile);

        [DllImport("avifil32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "AVIFileGetStream")]
        private static extern int AVIFileGetStream(int pfile, ref int ppaviStream, int fccType, int lParam);

        [DllImport("avifil32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "AVIFileExit")]
        private static extern void AVIFileExit();


        [DllImport("avifil32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "AVIStreamInfo")]
        private static extern int AVIStreamInfo(int pAVIStream, ref sAVISTREAMINFO psi, int lSize);

        /// <summary>
        /// sizeBuf carries the header size in; AVIERR_BUFFERTOOSMALL comes back when the stream's
        /// format block is larger than this struct.
        /// </summary>
        [DllImport("avifil32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "AVIStreamReadFormat")]
        private static extern int AVIStreamReadFormat(int pAVIStream, int lPos, ref sBITMAPINFOHEADER bmi, ref int sizeBuf);

        /// <summary>
        /// Overload taking the buffer by value: GetStreamImage passes 0 here, so no data is read
        /// and only the needed byte count is reported in pBytesWritten.
        /// </summary>
        [DllImport("avifil32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "AVIStreamRead")]
        private static extern int AVIStreamRead(int pAVIStream, int lStart, int lSamples, byte lpBuffer, int cbBuffer, ref int pBytesWritten, ref int pSamplesWritten);

        /// <summary>
        /// Overload taking the buffer by reference: passing the first element of a byte array hands
        /// the native code the array's address.
        /// </summary>
        [DllImport("avifil32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "AVIStreamRead")]
        private static extern int AVIStreamRead(int pAVIStream, int lStart, int lSamples, ref byte lpBuffer, int cbBuffer, ref int pBytesWritten, ref int pSamplesWritten);

        [DllImport("avifil32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "AVIStreamRelease")]
        private static extern int AVIStreamRelease(int pAVIStream);


        /// <summary>
        /// Converts a four-character string to the chunk id that AVIFileReadData looks for;
        /// ReadIB01Chunk uses it for the IB01 chunk.
        /// </summary>
        [DllImport("winmm.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "mmioStringToFOURCCA")]
        private static extern int mmioStringToFOURCC(string sz, int uFlags);

        [DllImport("msvfw32.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "VideoForWindowsVersion")]
        private static extern int VideoForWindowsVersion();

        #endregion

        #region Constructor

        public clsAVI()
        {
            // clsAVI is derived from IDisposable
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// For correctly freeing all unmanaged resources
        /// </summary>
        public void Dispose()
        {
            // Close IPF file
            if (m_iAVIFile != 0)
            {
                // Streams 0 to 2 are released before the file, and AVIFileExit balances the
                // AVIFileInit in Initialize. This runs only when AVIFileOpen set a handle, and
                // only streams that were actually obtained are released.
                if (m_arrStream != null)
                    for (int i = 0; i < m_arrStream.Length && i <= 2; i++)
                        if (m_arrStream[i].iAVIPtr != 0)
                            AVIStreamRelease(m_arrStream[i].iAVIPtr);
                AVIFileRelease(m_iAVIFile);
                AVIFileExit();
            }

            // Release the file info object
            m_oFileInfo = null;
        }

        /// <summary>
        ///     Tries to open the IPF. Possibly patches the init file.
        /// </summary>
        /// <returns></returns>
        public bool Initialize(bool isReadOnly)
        {
            // Patching happens before AVIFileInit, so an exception thrown by PatchIPF, for example
            // on a read-only or locked file, leaves nothing to undo; such exceptions are not
            // caught here and leave Initialize.
            int iErr;
            int iStreamNr;

            // Patch the ipf init
            if (isReadOnly == false)
                PatchIPF(m_oFileInfo.FullName);

            // Set the ipf
            AVIFileInit();

            // Opening the IPF
            iErr = AVIFileOpen(ref m_iAVIFile, m_oFileInfo.FullName, OF_SHARE_DENY_NONE, 0);

            // Handling opening errors first
            if (iErr != AVI_OK)
            {
                // The HRESULT is cast to uint so negative values match the unsigned constants in
                // AVIErrMsg; for example -2147205005 is 0x80044073 and yields AVIERR_NODATA.
                clsMB.ErrMsg(null, "AVIFileOpen failed:" + AVIErrMsg((uint) iErr));
                // m_iAVIFile is still 0 after a failed open, so Dispose would skip AVIFileExit; it
                // is called here to balance AVIFileInit.
                AVIFileExit();
                return false;
            }

            // Getting the info about the IPF
            if (m_oAVIFILEINFO.dwHeight == 0)
                m_oAVIFILEINFO.dwHeight = 1040;
            if (m_oAVIFILEINFO.dwWidth == 0)
                m_oAVIFILEINFO.dwWidth = 1040;
            // Marshal.SizeOf of the managed mirror tells the API how many bytes it may write into
            // m_oAVIFILEINFO.
            iErr = AVIFileInfo(m_iAVIFile, ref m_oAVIFILEINFO, Marshal.SizeOf(m_oAVIFILEINFO));
            if (iErr != AVI_OK)
            {
                // From here on m_iAVIFile is nonzero, so each early return leaves releasing the
                // file, any streams already obtained and the AVIFileExit call to Dispose.
                clsMB.ErrMsg(null, "AVIFileInfo failed.");
                return false;
            }

            // Getting the streams with their info
            m_arrStream = new sAVISTREAM[m_oAVIFILEINFO.dwStreams];
            if (m_arrStream.Length < 3)
            {
                clsMB.ErrMsg(null, "Invalid IBAK IPF file: fewer than 3 streams");
                return false;
            }
            // The array is sized from dwStreams, and this loop always touches indexes 0 to 2, so
            // a file reporting fewer than three streams is rejected above.
            for (iStreamNr = 0; iStreamNr <= 2; iStreamNr++)
            {
                // lParam selects the n-th stream of the requested type, so indexes 0, 1 and 2 are
                // the first three such streams; the handle lands directly in the array element
                // that Dispose later releases.
                if (AVIFileGetStream(m_iAVIFile, ref m_arrStream[iStreamNr].iAVIPtr, FOURCC_VIDS, iStreamNr) != AVI_OK)
                {
                    clsMB.ErrMsg(null, "AVIFileGetStream failed.");
                    return false;
                }

                int iTemp;
                // The size is taken from the struct itself so the call is told exactly how much
                // room the managed mirror has.
                iTemp = Marshal.SizeOf(m_arrStream[iStreamNr].oSTREAMINFO);
                if (AVIStreamInfo(m_arrStream[iStreamNr].iAVIPtr, ref m_arrStream[iStreamNr].oSTREAMINFO, iTemp) != AVI_OK)
                {
                    clsMB.ErrMsg(null, "AVIStreamInfo failed.");
                    return false;
                }

                iTemp = Marshal.SizeOf(m_arrStream[iStreamNr].oBMPHEADER);
                // iTemp goes in as the header size and may be updated by the call; the header is
                // filled directly inside the array element.
                int iFmtErr = AVIStreamReadFormat(m_arrStream[iStreamNr].iAVIPtr, iStreamNr, ref m_arrStream[iStreamNr].oBMPHEADER, ref iTemp);
                // A format block larger than the header yields AVIERR_BUFFERTOOSMALL, which is
                // accepted; width and height are overwritten below from a decoded frame in any
                // case.
                if (iFmtErr != AVI_OK && (uint) iFmtErr != AVIERR_BUFFERTOOSMALL)
                {
                    clsMB.ErrMsg(null, "AVIStreamReadFormat failed.");
                    return false;
                }

                // GetStreamImage rejects every frame when dwLength is 0 or less, so such a stream
                // is refused here before frame 0 is decoded.
                if (m_arrStream[iStreamNr].oSTREAMINFO.dwLength <= 0)
                {
                    // Stream 2 gets its own message because an empty third stream means the file
                    // lacks the unfolded images.
                    if (iStreamNr == 2)
                        clsMB.ErrMsg(null, "The IPF file contains no unfolded images (sidescans). Please restart the\r\nscanner application and recreate the IPF file with the unfolded view.");
                    else
                        clsMB.ErrMsg(null, "Invalid IBAK IPF file: Stream length is 0");
                    return false;
                }

                // Decoding frame 0 proves the frame data is readable and gives the true image
                // size; on failure GetStreamImage has already reported the reason.
                Image bild = GetStreamImage(iStreamNr, 0);
                if (bild is null)
                    return false;
                // The decoded size replaces whatever the format header held, so biWidth and
                // biHeight match the frames GetStreamImage returns.
                m_arrStream[iStreamNr].oBMPHEADER.biWidth = bild.Width;
                m_arrStream[iStreamNr].oBMPHEADER.biHeight = bild.Height;

                // Only the size was needed, so the image is disposed at once.
                bild.Dispose();
            }
            // Reached only when all three streams passed every check.
            return true;
        }

        // Liefert sichtbares Bild

        /// <summary>
        ///     Read information from a certain frame of a certain stream
        /// </summary>
        /// <param name="iStream">The number of the stream</param>
        /// <param name="iFrame">The number of the frame</param>
        /// <returns>A bitmap. null, if the IPF doesn't include an image for the stream/frame</returns>
        public Image GetStreamImage(int iStream, int iFrame)
        {
            // Parameter checking
            if (iStream < 0 | iStream >= m_arrStream.Length)
            {
                clsMB.ErrMsg(null, "Invalid stream number: " + iStream);
                return null;
            }

            // Frames run from 0 to dwLength-1; for a stream index of 3 or more Initialize fills no
            // info, so dwLength is 0 and every frame is rejected here.
            if (iFrame < 0 | iFrame >= m_arrStream[iStream].oSTREAMINFO.dwLength)
            {
                clsMB.ErrMsg(null, "Invalid frame number: " + iFrame);
                return null;
            }

            int iWritten = 0;
            int iUnknown = 0;

            // Example: a suggested size of 65536 gives a 64 KiB buffer for one frame; 0 triggers
            // the size query below.
            int iBufSize = m_arrStream[iStream].oSTREAMINFO.dwSuggestedBufferSize;

            // In some cases AVIStreamRead() doesn't return the proper buffer size. In this case it is needed to setup a lpBuffer array with the proper size.
            if (iBufSize == 0)
            {
                int iCheckErrors;

                // One sample is requested with a zero buffer, so the call only reports in iWritten
                // how many bytes frame iFrame needs.
                iCheckErrors = AVIStreamRead(m_arrStream[iStream].iAVIPtr, iFrame, 1, 0, 0, ref iWritten, ref iUnknown);
                if (iCheckErrors != AVI_OK)
                {
                    clsMB.ErrMsg("Error during AVIStreamRead: Stream=" + iStream + ", Frame=" + iFrame);
                    return null;
                }

                // The queried size serves this call only; dwSuggestedBufferSize stays 0, so each
                // later read of this stream repeats the query.
                iBufSize = iWritten;
            }

            // Setup the lpBuffer array
            byte[] iStreamBuffer = new byte[iBufSize];

            // int32_tSTDCALL AVIStreamRead(void*, int32_t, int32_t, void*, int32_t, int32_t*, int32_t*);
            int iErr = AVIStreamRead(m_arrStream[iStream].iAVIPtr, iFrame, 1, ref iStreamBuffer[0], iBufSize, ref iWritten, ref iUnknown);
            if (iErr != AVI_OK)
            {
                clsMB.ErrMsg("Error during AVIStreamRead: Stream=" + iStream + ", Frame=" + iFrame);
                return null;
            }

            // The MemoryStream covers the whole buffer, not only the iWritten bytes, and is not
            // disposed here because GDI+ needs the source stream open for the lifetime of an Image
            // made by Image.FromStream.
            var iStreamMemory = new MemoryStream(iStreamBuffer);
            // Each frame sample must hold a complete encoded image that Image.FromStream
            // recognises, or it throws an ArgumentException that this method does not catch; the
            // caller owns and must dispose the returned Image.
            Image bild = Image.FromStream(iStreamMemory);
            return bild;
        }

        /// <summary>
        /// Reads the file-level IB01 chunk of the open file into sChunkdata and returns true when
        /// AVIFileReadData succeeds; it needs a successful Initialize so that m_iAVIFile holds a
        /// handle.
        /// </summary>
        public bool ReadIB01Chunk(ref sIB01Chunk sChunkdata)
        {
            // The struct's marshaled size is passed in as the buffer size, so at most that many
            // bytes are copied from the chunk.
            int cbIB01Struct = Marshal.SizeOf(sChunkdata);
            try
            {
                // The six fields are cleared first so a read that writes nothing does not leave
                // values from an earlier call in place.
                sChunkdata.iAngle12RAD1000 = 0;
                sChunkdata.iMHDepthMM = 0;
                sChunkdata.iAvgOffsetXMM = 0;
                sChunkdata.iAvgOffsetYMM = 0;
                sChunkdata.iCoverOffsetMM = 0;
                sChunkdata.iBildNr1Cloud = 0;

                // mmioStringToFOURCC turns the chunk name into the id AVIFileReadData searches the
                // file for.
                return AVIFileReadData(m_iAVIFile, mmioStringToFOURCC("IB01", 0), ref sChunkdata, ref cbIB01Struct) == AVI_OK;
            }
            catch (Exception ex)
            {
                // Exceptions, such as a failure to load the native libraries, are written to the
                // console and reported as false.
                Console.WriteLine("Exception in cAVI.ReadIB01Chunk: " + ex.Message);
                return false;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Maps an AVIFile HRESULT, taken as unsigned, to the name of its constant; Initialize uses
        /// it for AVIFileOpen failures.
        /// </summary>
        private string AVIErrMsg(uint errNum)
        {
            uint iErrNum = errNum;
            switch (iErrNum)
            {
                case AVIERR_UNSUPPORTED:
                    {
                        return "AVIERR_UNSUPPORTED";
                    }

                case AVIERR_BADFORMAT:
                    {
                        return "AVIERR_BADFORMAT";
                    }

                case AVIERR_MEMORY:
                    {
                        return "AVIERR_MEMORY";
                    }

                case AVIERR_INTERNAL:
                    {
                        return "AVIERR_INTERNAL";
                    }

                case AVIERR_BADFLAGS:
                    {
                        return "AVIERR_BADFLAGS";
                    }

                case AVIERR_BADPARAM:
                    {
                        return "AVIERR_BADPARAM";
                    }

                case AVIERR_BADSIZE:
                    {
                        return "AVIERR_BADSIZE";
                    }

                case AVIERR_BADHANDLE:
                    {
                        return "AVIERR_BADHANDLE";
                    }

                case AVIERR_FILEREAD:
                    {
                        return "AVIERR_FILEREAD";
                    }

                case AVIERR_FILEWRITE:
                    {
                        return "AVIERR_FILEWRITE";
                    }

                case AVIERR_FILEOPEN:
                    {
                        return "AVIERR_FILEOPEN";
                    }

                case AVIERR_COMPRESSOR:
                    {
                        return "AVIERR_COMPRESSOR";
                    }

                case AVIERR_NOCOMPRESSOR:
                    {
                        return "AVIERR_NOCOMPRESSOR";
                    }

                case AVIERR_READONLY:
                    {
                        return "AVIERR_READONLY";
                    }

                case AVIERR_NODATA:
                    {
                        return "AVIERR_NODATA";
                    }

                case AVIERR_BUFFERTOOSMALL:
                    {
                        return "AVIERR_BUFFERTOOSMALL";
                    }

                case AVIERR_CANTCOMPRESS:
                    {
                        return "AVIERR_CANTCOMPRESS";
                    }

                case AVIERR_USERABORT:
                    {
                        return "AVIERR_USERABORT";
                    }

                case AVIERR_ERROR:
                    {
                        return "AVIERR_ERROR";
                    }

                // Covers success (0) and every HRESULT not listed above.
                default:
                    {
                        return "Unknown AVI error";
                    }
            }
        }

        /// <summary>
        /// This rewrites fixed header fields of the file on disk so the AVIFile reader accepts it.
        /// Initialize calls it on every open that is not read-only, so the same bytes are written
        /// again each time.
        /// </summary>
        /// <summary>
        /// Whether the IPF file can be patched (it exists and may be written; the return value) and whether it is
        /// patched already (isPatched: its first stream's size fields hold the 1040 x 1040 that PatchIPF writes).
        /// </summary>
        public bool IsIPFPatchedC(string FileName, ref bool isPatched)
        {
            try
            {
                // FileInfo is created only to read the ReadOnly attribute for the return value.
                var fi = new FileInfo(FileName);
                // FileShare.ReadWrite lets this read-only check open the file while another handle
                // has it open for writing.
                using (var fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var r = new BinaryReader(fs))
                {
                    // Offset 64 is where PatchIPF's first pair of values lands: its 1-based Seek
                    // to 65 is zero-based offset 64.
                    fs.Seek(64, SeekOrigin.Begin);
                    // && stops after the first int when it is not 1040; a file shorter than 72
                    // bytes throws EndOfStreamException and ends in the catch.
                    isPatched = r.ReadInt32() == 1040 && r.ReadInt32() == 1040;
                }
                // Writability is judged only by the ReadOnly attribute, and it is returned whether
                // or not the file is already patched.
                return (fi.Attributes & FileAttributes.ReadOnly) == 0;
            }
            catch (Exception)
            {
                // Any failure, such as a missing file, reports the file as neither writable nor
                // patched.
                isPatched = false;
                return false;
            }
        }

        /// <summary>Patches the IPF file's header (PatchIPF); false if it can't be written.</summary>
        public bool PatchIPFC(string FileName)
        {
            // Exceptions from PatchIPF, for example on a read-only or locked file, become false
            // here instead of propagating as they do from Initialize.
            try
            {
                PatchIPF(FileName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes fixed 32-bit values at fixed header positions through the Visual Basic FileSystem
        /// API, whose positions are 1-based; the extra block for a fourth stream is written only
        /// when the int at position 527 equals the value compared below.
        /// </summary>
        private void PatchIPF(string FileName)
        {
            int iExistBodenKanal = 0;
            // FreeFile returns an unused file number, which names the file in every later
            // FileSystem call until FileClose.
            int iFF = FileSystem.FreeFile();
            // Binary mode with OpenShare.LockWrite keeps other processes from writing while the
            // header is being changed.
            FileSystem.FileOpen(iFF, FileName, OpenMode.Binary, OpenAccess.ReadWrite, OpenShare.LockWrite, 1);

            // Patch in the number of images for stream 0, 1 and 2
            FileSystem.Seek(iFF, 65);
            // Seek 65 is zero-based offset 64; each FilePut of an int writes 4 bytes and moves on,
            // so this pair fills offsets 64 to 71, the bytes IsIPFPatchedC compares with 1040.
            FileSystem.FilePut(iFF, 1040, (long) -1);
            FileSystem.FilePut(iFF, 1040, (long) -1);
            // The same pair is then written at 1-based positions 177, 323 and 469, that is offsets
            // 176, 322 and 468.
            FileSystem.Seek(iFF, 177);
            FileSystem.FilePut(iFF, 1040, (long) -1);
            FileSystem.FilePut(iFF, 1040, (long) -1);
            FileSystem.Seek(iFF, 323);
            FileSystem.FilePut(iFF, 1040, (long) -1);
            FileSystem.FilePut(iFF, 1040, (long) -1);
            FileSystem.Seek(iFF, 469);
            FileSystem.FilePut(iFF, 1040, (long) -1);
            FileSystem.FilePut(iFF, 1040, (long) -1);

            // Handling of the 4th stream
            FileSystem.Seek(iFF, 527);
            // Reads 4 bytes at offset 526 into iExistBodenKanal; the comparison below decides
            // whether the fourth-stream block is written.
            FileSystem.FileGet(iFF, ref iExistBodenKanal);
            if (iExistBodenKanal == 0x5453494C)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Base, "clsAVI.cs", "PatchIPF", "4 streams in " + FileName); // spammy if done once/second
                // Only in this branch are bytes at positions 611 to 634 written; with three
                // streams the file past the first four pairs is left unchanged.
                FileSystem.Seek(iFF, 611);
                FileSystem.FilePut(iFF, 40, (long) -1);
                FileSystem.Seek(iFF, 615);
                FileSystem.FilePut(iFF, 1040, (long) -1);
                FileSystem.FilePut(iFF, 1040, (long) -1);
                FileSystem.Seek(iFF, 621);
                FileSystem.FilePut(iFF, 65536, (long) -1);
                FileSystem.Seek(iFF, 625);
                FileSystem.FilePut(iFF, 24, (long) -1);
                FileSystem.Seek(iFF, 627);
                FileSystem.FilePut(iFF, 0x31305049, (long) -1);
                FileSystem.FilePut(iFF, 1980000, (long) -1);

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Base, "clsAVI.cs", "PatchIPF", "Stream 4 patched");  // spammy if done once/second
            }
            else
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Base, "clsAVI.cs", "PatchIPF", "only 3 streams in " + FileName);     // spammy if done once/second
            // The file is closed after either branch, which ends the write lock.
            FileSystem.FileClose(iFF);
        }
        #endregion
    }
}
