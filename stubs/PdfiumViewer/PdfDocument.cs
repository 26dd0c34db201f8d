// Stand-in for PdfiumViewer (a PDF renderer, not served by NuGet here): it finds the pages of a PDF file and their
// media boxes; rendering is not rebuilt, so a page renders as a blank white image of its size.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PdfiumViewer
{
    [Flags]
    public enum PdfRenderFlags { None = 0, Annotations = 1, Transparent = 0x1000 }

    public class PdfDocument : IDisposable
    {
        private static readonly SizeF A4 = new SizeF(595, 842);

        private PdfDocument(IList<SizeF> pageSizes)
        {
            PageSizes = pageSizes;
        }

        /// <summary>Page sizes in points (1/72 inch).</summary>
        public IList<SizeF> PageSizes { get; }

        public int PageCount => PageSizes.Count;

        /// <summary>Reads the page objects (/Type /Page) and each one's /MediaBox; a page without one is A4.</summary>
        public static PdfDocument Load(string path)
        {
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(path));
            if (!text.StartsWith("%PDF", StringComparison.Ordinal))
                throw new InvalidDataException(path + " is no PDF file.");

            var sizes = new List<SizeF>();
            foreach (Match page in Regex.Matches(text, @"/Type\s*/Page(?!s)(.*?)endobj", RegexOptions.Singleline))
            {
                Match box = Regex.Match(page.Value, @"/MediaBox\s*\[\s*([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s*\]");
                if (!box.Success)
                {
                    sizes.Add(A4);
                    continue;
                }
                float[] v = new float[4];
                for (int i = 0; i < 4; i++)
                    v[i] = float.Parse(box.Groups[i + 1].Value, CultureInfo.InvariantCulture);
                sizes.Add(new SizeF(Math.Abs(v[2] - v[0]), Math.Abs(v[3] - v[1])));
            }
            return new PdfDocument(sizes);
        }

        /// <summary>The page as a blank white bitmap of its size at the given resolution.</summary>
        public Image Render(int page, float dpiX, float dpiY, PdfRenderFlags flags)
        {
            SizeF size = PageSizes[page];
            var bitmap = new Bitmap(Math.Max(1, (int)Math.Round(size.Width * dpiX / 72)), Math.Max(1, (int)Math.Round(size.Height * dpiY / 72)));
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.White);
            return bitmap;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The viewer control: keeps the document and the zoom it is handed (steps of 1.2).</summary>
    public class PdfRenderer : Control
    {
        public PdfDocument Document { get; private set; }
        public double Zoom { get; set; } = 1;

        public void Load(PdfDocument document)
        {
            Document = document;
            Zoom = 1;
            Invalidate();
        }

        public void ZoomIn() => Zoom *= 1.2;
        public void ZoomOut() => Zoom /= 1.2;
    }
}
