// Stand-in for CodeReason.Reports (a WPF report renderer, not served by NuGet here). The report template
// (XamlData) is kept but not laid out: the document has a title page and one page per data row, each with an image
// the caller fills through ImageProcessing and the row's values as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Xps.Packaging;

namespace CodeReason.Reports
{
    public class ImageEventArgs : EventArgs
    {
        public ImageEventArgs(ReportDocument reportDocument, Image image)
        {
            ReportDocument = reportDocument;
            Image = image;
        }

        public ReportDocument ReportDocument { get; }
        public Image Image { get; }
    }

    public class ReportData
    {
        public Dictionary<string, object> ReportDocumentValues { get; } = new Dictionary<string, object>();
    }

    public class ReportDocument
    {
        private const double PageWidth = 793.7;
        private const double PageHeight = 1122.5;

        public event EventHandler<ImageEventArgs> ImageProcessing;

        public string XamlData { get; set; }
        public string XamlImagePath { get; set; }
        public string ReportTitle { get; set; }
        public string ReportName { get; set; }

        /// <summary>Writes the pages to a temporary XPS file and returns it open.</summary>
        public XpsDocument CreateXpsDocument(IEnumerable<ReportData> data)
        {
            string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xps");
            var xps = new XpsDocument(fileName, FileAccess.ReadWrite);
            var document = new FixedDocument();

            document.Pages.Add(CreatePage(new Image { Name = "header" }, ReportTitle));
            foreach (ReportData row in data)
            {
                string text = string.Join(Environment.NewLine, row.ReportDocumentValues.Select(v => v.Value?.ToString()));
                document.Pages.Add(CreatePage(new Image { Name = "image" }, text));
            }

            XpsDocument.CreateXpsDocumentWriter(xps).Write(document);
            return xps;
        }

        private PageContent CreatePage(Image image, string text)
        {
            ImageProcessing?.Invoke(this, new ImageEventArgs(this, image));
            image.Width = PageWidth - 96;
            image.Height = PageHeight - 192;

            var page = new FixedPage { Width = PageWidth, Height = PageHeight };
            var label = new TextBlock { Text = text ?? string.Empty, FontSize = 14 };
            FixedPage.SetLeft(label, 48);
            FixedPage.SetTop(label, 48);
            FixedPage.SetLeft(image, 48);
            FixedPage.SetTop(image, 96);
            page.Children.Add(label);
            page.Children.Add(image);

            var content = new PageContent();
            ((IAddChild)content).AddChild(page);
            return content;
        }
    }
}
