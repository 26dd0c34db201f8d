/*
 * Open writes the headers with zeros in the count and size fields and remembers where those fields
 * are. AddFrame appends one chunk per picture and records its place, and Close writes the index
 * and overwrites the zeros. The order must therefore be Open, any number of AddFrame calls, then
 * Close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace TORLATIX.ScanEx.Base.VB
{
    /// <summary>
    /// Writes pictures as a Motion-JPEG AVI (RIFF: header list, one video stream, 'movi' with a JPEG chunk per frame,
    /// 'idx1' index), the form of the scans' front view videos, whose frames the AVI reader decodes as JPEG. Open takes
    /// the frame rate and a picture of the video's size; AddFrame adds a picture; Close completes the headers.
    /// </summary>
    public class cAviWriter
    {
        private FileStream m_file;
        private BinaryWriter m_w;
        private int m_width, m_height, m_fps;
        /// <summary>
        /// File positions of header fields written as 0 in Open and filled in by Close.
        /// </summary>
        private long m_moviStart, m_totalFramesPos, m_streamLengthPos, m_maxBytesPos, m_bufferSizePos;
        /// <summary>
        /// Each frame chunk's offset from the 'movi' fourcc and its JPEG size, as idx1 stores them.
        /// </summary>
        private readonly List<(long Offset, int Size)> m_index = new List<(long, int)>();
        private int m_maxFrame;

        public void Open(string fileName, int fps, Image first)
        {
            m_width = first.Width;
            m_height = first.Height;
            m_fps = fps;
            m_file = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
            m_w = new BinaryWriter(m_file);
            Fourcc("RIFF"); m_w.Write(0); Fourcc("AVI ");
            // 'hdrl' (4) + avih (8+56) + strl list (12+8+56+8+40) = 192 bytes.
            Fourcc("LIST"); m_w.Write(4 + 8 + 56 + 12 + 8 + 56 + 8 + 40); Fourcc("hdrl");
            Fourcc("avih"); m_w.Write(56);
            // Integer division: 25 fps gives 40000 µs; fps 0 throws DivideByZeroException.
            m_w.Write(1000000 / fps);           // microseconds per frame
            m_maxBytesPos = m_file.Position; m_w.Write(0);
            m_w.Write(0);                       // padding granularity
            m_w.Write(0x10);                    // AVIF_HASINDEX
            m_totalFramesPos = m_file.Position; m_w.Write(0);
            m_w.Write(0);                       // initial frames
            m_w.Write(1);                       // streams
            m_bufferSizePos = m_file.Position; m_w.Write(0);
            m_w.Write(m_width); m_w.Write(m_height);
            m_w.Write(0); m_w.Write(0); m_w.Write(0); m_w.Write(0);
            // 'strl' (4) + strh (8+56) + strf (8+40) = 116 bytes.
            Fourcc("LIST"); m_w.Write(4 + 8 + 56 + 8 + 40); Fourcc("strl");
            Fourcc("strh"); m_w.Write(56);
            Fourcc("vids"); Fourcc("MJPG");
            m_w.Write(0); m_w.Write((short)0); m_w.Write((short)0); m_w.Write(0);
            m_w.Write(1); m_w.Write(fps);       // scale, rate: fps frames per second
            m_w.Write(0);                       // start
            m_streamLengthPos = m_file.Position; m_w.Write(0);
            m_w.Write(0);                       // suggested buffer size
            m_w.Write(-1);                      // quality
            m_w.Write(0);                       // sample size
            m_w.Write((short)0); m_w.Write((short)0); m_w.Write((short)m_width); m_w.Write((short)m_height);
            Fourcc("strf"); m_w.Write(40);
            m_w.Write(40); m_w.Write(m_width); m_w.Write(m_height); m_w.Write((short)1); m_w.Write((short)24);
            Fourcc("MJPG"); m_w.Write(m_width * m_height * 3); m_w.Write(0); m_w.Write(0); m_w.Write(0); m_w.Write(0);
            // The 'movi' list size is left 0; Close writes it at m_moviStart - 4.
            Fourcc("LIST"); m_w.Write(0); m_moviStart = m_file.Position; Fourcc("movi");
        }

        public void AddFrame(Image image)
        {
            byte[] jpeg;
            using (var ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Jpeg);
                jpeg = ms.ToArray();
            }
            // Taken before the chunk header, so the offset points at '00dc', counted from 'movi'.
            m_index.Add((m_file.Position - m_moviStart, jpeg.Length));
            Fourcc("00dc"); m_w.Write(jpeg.Length); m_w.Write(jpeg);
            // Chunks must start on even offsets; the pad byte is not counted in the chunk's size
            // field.
            if (jpeg.Length % 2 == 1) m_w.Write((byte)0);
            m_maxFrame = Math.Max(m_maxFrame, jpeg.Length);
        }

        public void Close()
        {
            long moviEnd = m_file.Position;
            // Each idx1 entry is 16 bytes: fourcc, flags, offset, size.
            Fourcc("idx1"); m_w.Write(m_index.Count * 16);
            foreach (var (offset, size) in m_index)
            {
                Fourcc("00dc"); m_w.Write(0x10); m_w.Write((int)offset); m_w.Write(size);   // AVIIF_KEYFRAME
            }
            long end = m_file.Position;
            // The RIFF size leaves out the 8 bytes of 'RIFF' and the size field itself.
            Patch(4, (int)(end - 8));
            Patch(m_moviStart - 4, (int)(moviEnd - m_moviStart));
            Patch(m_totalFramesPos, m_index.Count);
            Patch(m_streamLengthPos, m_index.Count);
            // Estimated as the largest frame times fps, e.g. 50000 bytes × 25 = 1250000 bytes/s.
            Patch(m_maxBytesPos, m_maxFrame * m_fps);
            // The largest frame plus its 8-byte chunk header.
            Patch(m_bufferSizePos, m_maxFrame + 8);
            m_w.Flush();
            m_file.Dispose();
            m_file = null;
        }

        private void Fourcc(string code) => m_w.Write(Encoding.ASCII.GetBytes(code));

        private void Patch(long position, int value)
        {
            m_file.Position = position;
            m_w.Write(value);
            // Returns to the end so that later writes append.
            m_file.Seek(0, SeekOrigin.End);
        }
    }
}
