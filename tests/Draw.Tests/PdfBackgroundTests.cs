/*
 * Tests PdfToImageConverter with tiny hand-written PDFs in a per-test temporary folder. The first
 * test checks that a two-page file renders only its first page, to an image named after the PDF.
 * The second checks that a missing file and a file without pages throw.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using ValvaRia.Draw.ViewModel;
using Xunit;

namespace Draw.Tests
{
    /// <summary>A PDF chosen as a page background is turned into an image of its first page.</summary>
    public class PdfBackgroundTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder, and
        /// Dispose deletes it.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "DrawTests-" + Guid.NewGuid().ToString("N"));

        public PdfBackgroundTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        private string WritePdf(string name, string pages)
        {
            string path = Path.Combine(m_folder, name);
            // The catalog is object 1 and points at the page tree as object 2, which the caller
            // must supply in pages.
            File.WriteAllText(path, "%PDF-1.4\n1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n" + pages + "trailer << /Root 1 0 R >>\n%%EOF\n", Encoding.ASCII);
            return path;
        }

        [Fact]
        public void FirstPageBecomesAnImageNamedAfterThePdf()
        {
            // The first page is portrait letter (612 × 792 points) and the second is landscape, so
            // the image size shows which page was rendered.
            string pdf = WritePdf("plan.pdf",
                "2 0 obj << /Type /Pages /Kids [3 0 R 4 0 R] /Count 2 >> endobj\n" +
                "3 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] >> endobj\n" +
                "4 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 792 612] >> endobj\n");

            string image = new PdfToImageConverter().Convert(pdf, Path.Combine(m_folder, "out"), ImageFormat.Png);

            Assert.EndsWith("plan.png", image);
            // Read through a managed stream: the returned path has the code's backslash, which only Mono's IO maps.
            using (var stream = File.OpenRead(image))
            using (var bitmap = new Bitmap(stream))
            {
                // The first page, upright letter size, at 96 dpi.
                Assert.Equal(816, bitmap.Width);
                // 612 points / 72 × 96 = 816 pixels, and 792 / 72 × 96 = 1056 pixels.
                Assert.Equal(1056, bitmap.Height);
            }
        }

        [Fact]
        public void MissingFileAndPdfWithoutPagesAreRefused()
        {
            var converter = new PdfToImageConverter();
            Assert.Throws<FileNotFoundException>(() => converter.Convert(Path.Combine(m_folder, "none.pdf"), m_folder, ImageFormat.Png));

            string empty = WritePdf("empty.pdf", "2 0 obj << /Type /Pages /Kids [] /Count 0 >> endobj\n");
            // A page tree with Count 0 and no kids has nothing to render.
            Assert.Throws<NotSupportedException>(() => converter.Convert(empty, m_folder, ImageFormat.Png));
        }
    }
}
