// Stand-in for Spire.PDF (a PDF renderer, not served by NuGet here): it finds the pages of a PDF file and their
// media boxes; rendering is not rebuilt, so a page image is blank white in the page's size at 96 dpi.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Spire.Pdf
{
    public class PdfPageCollection
    {
        private readonly List<SizeF> m_sizes;

        internal PdfPageCollection(List<SizeF> sizes)
        {
            m_sizes = sizes;
        }

        public int Count => m_sizes.Count;

        internal SizeF SizeOf(int index) => m_sizes[index];
    }

    public class PdfDocument : IDisposable
    {
        private static readonly SizeF A4 = new SizeF(595, 842);

        public PdfPageCollection Pages { get; private set; } = new PdfPageCollection(new List<SizeF>());

        /// <summary>Reads the page objects (/Type /Page) and each one's /MediaBox in points; without one a page is A4.</summary>
        public void LoadFromFile(string fileName)
        {
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(fileName));
            if (!text.StartsWith("%PDF", StringComparison.Ordinal))
                throw new InvalidDataException(fileName + " is no PDF file.");

            var sizes = new List<SizeF>();
            foreach (Match page in Regex.Matches(text, @"/Type\s*/Page(?!s)(.*?)endobj", RegexOptions.Singleline))
            {
                Match box = Regex.Match(page.Value, @"/MediaBox\s*\[\s*([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s*\]");
                if (box.Success)
                {
                    float[] v = new float[4];
                    for (int i = 0; i < 4; i++)
                        v[i] = float.Parse(box.Groups[i + 1].Value, CultureInfo.InvariantCulture);
                    sizes.Add(new SizeF(Math.Abs(v[2] - v[0]), Math.Abs(v[3] - v[1])));
                }
                else
                {
                    sizes.Add(A4);
                }
            }
            Pages = new PdfPageCollection(sizes);
        }

        /// <summary>The page as a blank white bitmap of its size at 96 dpi (72 points per inch).</summary>
        public Image SaveAsImage(int pageIndex)
        {
            SizeF size = Pages.SizeOf(pageIndex);
            var bitmap = new Bitmap(Math.Max(1, (int)Math.Round(size.Width * 96 / 72)), Math.Max(1, (int)Math.Round(size.Height * 96 / 72)));
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.White);
            return bitmap;
        }

        public void Dispose()
        {
        }
    }
}
