// Stand-in for Spire.PDF (a PDF renderer, not served by NuGet here): the pages and their sizes are read by the
// PdfiumViewer stand-in; rendering is not rebuilt, so a page image is blank white in the page's size at 96 dpi.
using System;
using System.Drawing;

namespace Spire.Pdf
{
    public class PdfPageCollection
    {
        private readonly PdfiumViewer.PdfDocument m_document;

        internal PdfPageCollection(PdfiumViewer.PdfDocument document)
        {
            m_document = document;
        }

        public int Count => m_document?.PageCount ?? 0;
    }

    public class PdfDocument : IDisposable
    {
        private PdfiumViewer.PdfDocument m_document;

        public PdfPageCollection Pages => new PdfPageCollection(m_document);

        public void LoadFromFile(string fileName)
        {
            m_document = PdfiumViewer.PdfDocument.Load(fileName);
        }

        /// <summary>The page as an image at 96 dpi.</summary>
        public Image SaveAsImage(int pageIndex)
        {
            return m_document.Render(pageIndex, 96, 96, PdfiumViewer.PdfRenderFlags.None);
        }

        public void Dispose()
        {
            m_document?.Dispose();
        }
    }
}
