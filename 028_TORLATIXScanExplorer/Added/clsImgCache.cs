using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using TORLATIX.ScanEx.Base.VB;

namespace TORLATIX.ScanExplorer
{
    /// <summary>
    /// The side scan strips the main window draws, kept in memory (at most size of them, those nearest the strip in
    /// view): read from the scan's AVI/IPF stream 2 (ValvaRia and IPF scans), from the packed strip stream where the
    /// strip has a place in it, or from its file; brightness and contrast applied. A change of brightness or contrast
    /// empties the cache.
    /// </summary>
    internal class clsImgCache : IDisposable
    {
        private readonly int m_size;
        private readonly enmScanApp m_scanApp;
        private readonly clsIPF m_ipf;
        private readonly clsSS[] m_ss;
        private readonly clsGammaCorrector m_gamma;
        private readonly FileStream m_stream;
        private readonly Dictionary<int, Image> m_images = new Dictionary<int, Image>();
        private float m_gammaExp = 1f;
        private float m_contrast = 1f;

        internal clsImgCache(int size, enmScanApp scanApp, ref clsIPF ipf, clsSS[] ss, ref clsGammaCorrector gamma, ref FileStream stream)
        {
            m_size = size;
            m_scanApp = scanApp;
            m_ipf = ipf;
            m_ss = ss;
            m_gamma = gamma;
            m_stream = stream;
        }

        /// <summary>Strip curI with brightness and contrast; strips outside minI..maxI go first when the cache is full.</summary>
        internal Image GetImg(int minI, int maxI, int curI, float gammaExp, float contrast)
        {
            if (gammaExp != m_gammaExp || contrast != m_contrast)
            {
                Clear();
                m_gammaExp = gammaExp;
                m_contrast = contrast;
            }
            if (!m_images.TryGetValue(curI, out Image image))
            {
                image = GetSSImage(curI);
                if (image is Bitmap bmp && (gammaExp != 1f || contrast != 1f))
                    m_gamma.CorrectGammaAndContrast(ref bmp, gammaExp, contrast);
                int lo = Math.Min(minI, maxI), hi = Math.Max(minI, maxI);
                while (m_images.Count >= m_size)
                {
                    int far = m_images.Keys.OrderByDescending(k => k < lo ? lo - k : k > hi ? k - hi : 0).ThenByDescending(k => Math.Abs(k - curI)).First();
                    m_images[far].Dispose();
                    m_images.Remove(far);
                }
                m_images[curI] = image;
            }
            return image;
        }

        /// <summary>Strip index as read, without brightness and contrast.</summary>
        internal Image GetSSImage(int index)
        {
            if (m_ipf != null && (m_scanApp == enmScanApp.ValvaRia || m_scanApp == enmScanApp.IPF))
                return m_ipf.GetStreamImage(2, index);
            clsSS ss = m_ss[index];
            if (m_stream != null && ss.iStreamLen > 0)
            {
                var bytes = new byte[ss.iStreamLen];
                m_stream.Seek(ss.iStreamPos, SeekOrigin.Begin);
                int read = 0;
                while (read < bytes.Length)
                {
                    int n = m_stream.Read(bytes, read, bytes.Length - read);
                    if (n == 0) break;
                    read += n;
                }
                using (var ms = new MemoryStream(bytes, 0, read))
                using (var img = Image.FromStream(ms))
                    return new Bitmap(img);
            }
            return clsBMP.LoadFromFile(ss.oImgSSFile.FullName);
        }

        internal void Clear()
        {
            foreach (Image image in m_images.Values)
                image.Dispose();
            m_images.Clear();
        }

        public void Dispose() => Clear();
    }
}
