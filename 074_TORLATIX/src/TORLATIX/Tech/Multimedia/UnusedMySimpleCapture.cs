/*
 * Holds filter references for a capture graph and drives a text-overlay filter through COM.
 * test_OverlayFilter wraps m_overlayFilter's IUnknown as ITextAdditor, so that field must be set
 * before the method runs.
 */
using TORLATIX.Core;
using TORLATIX.Pictures.Acquisition;
using TORLATIX.Recording.IMG;
using TORLATIX.Shapes.Editor;
using TORLATIX.Tools;

using Elecard.Devices;
using Elecard.Processors;
using Elecard.Services;
using Elecard.Storages;
using Elecard.Utilities;

using MiveZa;

using Ionic.Zip;

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Forms;

namespace TORLATIX.Tech.Multimedia
{
    public partial class UnusedMySimpleCapture
    {
        private Filter videoRendererFilter;
        private Filter videoEncoderFilter;
        public Filter captureFilter;
        public Filter crossbarFilter;
        private Device currentVideoDevice;
        private DirectShowLib.DsROTEntry m_rotPreview;
        private Filter m_overlayFilter;

        [DllImport("Kernel32.dll", EntryPoint = "CopyMemory")]
        private static extern void CopyMemory(
            IntPtr dest,
            IntPtr src,
            uint length);
        internal struct Rect
        {
            public int x;
            public int y;
            public int width;
            public int height;
        }

        /// <summary>
        /// Red goes in the low byte, green in the next and blue in the third, and alpha is dropped;
        /// shifts bind tighter than |, so Color.Red gives 0x0000FF and Color.Blue 0xFF0000.
        /// </summary>
        public int ToCOLORREF(System.Drawing.Color c)
        {
            return c.R | (c.G) << 8 | (c.B) << 16;
        }


        public void test()
        {
            test_FilterProperties();
        }

        private unsafe void test_OverlayFilter()
        {
            IntPtr i = m_overlayFilter.GetIUnknown;
            ITextAdditor ta = null;

            // The cast to ITextAdditor goes through QueryInterface and throws InvalidCastException
            // if the filter lacks that interface.
            ta = (ITextAdditor)Marshal.GetUniqueObjectForIUnknown(i);
            ta.Clear();

            // Each overlay is 200 by 30 and sits 30 pixels further down and right than the one
            // before, so col 9 lands at (270, 270); even indices are red and odd ones blue.
            for (int col = 0; col < 10; col++)
            {
                ta.AddTextOverlay(col.ToString() + " Hallo", col, new System.Drawing.Rectangle(col * 30, col * 30, 200, 30), (col % 2 == 0) ? ToCOLORREF(Color.Red) : ToCOLORREF(Color.Blue), 24.0f);
            }

            IntPtr ip = Marshal.StringToBSTR("Hallo");
            void* pp = ip.ToPointer();
            StringBuilder sb = new StringBuilder("Hallo");

            Rect r = new Rect();
            r.x = 100;
            r.y = 100;
            r.width = 200;
            r.height = 30;
            // These overwrite the first pair, so r ends at (200, 200).
            r.x = 200;
            r.y = 200;

            // pp points into this BSTR and is invalid after this call.
            Marshal.FreeBSTR(ip);
        }


        Guid clsidMemBufAdr = new Guid("5547780C-6391-11D4-9326-00D0B78E0A6F");
        Guid clsidMemBufLen = new Guid("5547780D-6391-11D4-9326-00D0B78E0A6F");
        Guid clsidFilename = new Guid("55477803-6391-11D4-9326-00D0B78E0A6F");

    }
}
