// Stand-in for Infragistics.Documents.Reports (not served by any registry): a report of
// sections; a section has repeated page headers, page numbering in the footer and a table of
// rows (what a grid export puts in it). Publish lays the rows out on pages and writes the PDF
// with PdfSharpCore.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Text;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace Infragistics.Documents.Reports.Report
{
    public enum FileFormat { PDF, XPS }

    public enum PageOrientation { Portrait, Landscape }

    public enum PageNumberAlignment { Left, Center, Right }

    public enum Alignment { Left, Center, Right, Top, Middle, Bottom, Justify }

    /// <summary>A page size in points.</summary>
    public partial struct PageSize
    {
        public PageSize(float width, float height) { Width = width; Height = height; }
        public float Width { get; }
        public float Height { get; }
    }

    public static partial class PageSizes
    {
        public static readonly PageSize A4 = new PageSize(595.28f, 841.89f);
        public static readonly PageSize A3 = new PageSize(841.89f, 1190.55f);
        public static readonly PageSize Letter = new PageSize(612f, 792f);
    }

    public partial class TextAlignment
    {
        public TextAlignment(Alignment horizontal, Alignment vertical) { Horizontal = horizontal; Vertical = vertical; }
        public Alignment Horizontal { get; }
        public Alignment Vertical { get; }
    }

    public partial class Paddings
    {
        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }
        public float All { set { Left = Right = Top = Bottom = value; } }
    }

    public abstract partial class Height { }

    public partial class RelativeHeight : Height
    {
        public RelativeHeight(float percent) { Percent = percent; }
        public float Percent { get; }
    }

    public partial class FixedHeight : Height
    {
        public FixedHeight(float value) { Value = value; }
        public float Value { get; }
    }

    public partial class Report
    {
        public List<ISection> Sections { get; } = new List<ISection>();

        public ISection AddSection()
        {
            var section = new GridSection(this);
            Sections.Add(section);
            return section;
        }

        public void Publish(string fileName, FileFormat format)
        {
            if (format != FileFormat.PDF)
                throw new NotSupportedException("Only PDF is written.");
            using (var stream = File.Create(fileName))
                Publish(stream, format);
        }

        /// <summary>
        /// The format is not checked on this path, so XPS to a stream still gives a PDF, while the
        /// file overload throws. Infragistics writes XPS in both cases.
        /// </summary>
        public void Publish(Stream stream, FileFormat format)
        {
            var document = new PdfDocument();
            foreach (var section in Sections.OfType<GridSection>())
                section.Render(document);
            if (document.PageCount == 0) document.AddPage();
            document.Save(stream, false);
        }
    }
}

namespace Infragistics.Documents.Reports.Graphics
{
    public partial struct Color
    {
        public Color(byte r, byte g, byte b) { R = r; G = g; B = b; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
    }

    public static partial class Colors
    {
        public static readonly Color Black = new Color(0, 0, 0);
        public static readonly Color White = new Color(255, 255, 255);
        public static readonly Color Gray = new Color(128, 128, 128);
        public static readonly Color LightGray = new Color(211, 211, 211);
    }

    public abstract partial class Brush { }

    public partial class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; }
    }

    public partial class Font
    {
        public Font(string name, float size) { Name = name; Size = size; }
        public string Name { get; }
        public float Size { get; }
        public bool Bold { get; set; }
    }

    public partial class Style
    {
        public Style(Font font, Brush brush) { Font = font; Brush = brush; }
        public Font Font { get; }
        public Brush Brush { get; }
    }
}

namespace Infragistics.Documents.Reports.Report.Text
{
    public partial interface IText
    {
        Style Style { get; set; }
        Paddings Paddings { get; }
        TextAlignment Alignment { get; set; }
        Height Height { get; set; }
        void AddContent(string text);
    }

    internal sealed class TextElement : IText
    {
        public Style Style { get; set; }
        public Paddings Paddings { get; } = new Paddings();
        public TextAlignment Alignment { get; set; } = new TextAlignment(Infragistics.Documents.Reports.Report.Alignment.Left, Infragistics.Documents.Reports.Report.Alignment.Top);
        public Height Height { get; set; }
        public string Content { get; private set; } = string.Empty;
        public void AddContent(string text) => Content += text;
    }
}

namespace Infragistics.Documents.Reports.Report.Section
{
    public partial interface ISectionHeader
    {
        bool Repeat { get; set; }
        float Height { get; set; }
        IText AddText(float x, float y);
    }

    public partial class PageNumbering
    {
        public Style Style { get; set; }
        public string Template { get; set; } = "[Page #]";
        public bool Continue { get; set; }
        public bool SkipFirst { get; set; }
        public PageNumberAlignment Alignment { get; set; }
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
    }

    public partial interface ISection
    {
        Report Parent { get; }
        PageNumbering PageNumbering { get; set; }
        PageSize PageSize { get; set; }
        PageOrientation PageOrientation { get; set; }
        ISectionHeader AddHeader();
        /// <summary>Adds a row of cell texts to the section's table; the first row is the column header.</summary>
        void AddRow(string[] cells);
    }

    internal sealed class SectionHeader : ISectionHeader
    {
        public bool Repeat { get; set; }
        public float Height { get; set; } = 30f;
        public List<(float x, float y, TextElement text)> Texts { get; } = new List<(float, float, TextElement)>();

        public IText AddText(float x, float y)
        {
            var text = new TextElement();
            Texts.Add((x, y, text));
            return text;
        }
    }

    internal sealed class GridSection : ISection
    {
        private const double Margin = 36;
        private readonly List<SectionHeader> _headers = new List<SectionHeader>();
        private readonly List<string[]> _rows = new List<string[]>();

        public GridSection(Report parent) { Parent = parent; }

        public Report Parent { get; }
        public PageNumbering PageNumbering { get; set; }
        public PageSize PageSize { get; set; } = PageSizes.A4;
        public PageOrientation PageOrientation { get; set; }

        public ISectionHeader AddHeader()
        {
            var header = new SectionHeader();
            _headers.Add(header);
            return header;
        }

        public void AddRow(string[] cells) => _rows.Add(cells);

        private static XFont MakeFont(Graphics.Font font, double fallbackSize, bool bold = false)
        {
            var style = bold || (font?.Bold ?? false) ? XFontStyle.Bold : XFontStyle.Regular;
            double size = font?.Size > 0 ? font.Size : fallbackSize;
            try { return new XFont(font?.Name ?? "DejaVu Sans", size, style); }
            catch (Exception) { return new XFont("DejaVu Sans", size, style); }
        }

        private static XBrush MakeBrush(Graphics.Style style) =>
            style?.Brush is SolidColorBrush b ? new XSolidBrush(XColor.FromArgb(b.Color.R, b.Color.G, b.Color.B)) : XBrushes.Black;

        /// <summary>Lays the table out over as many pages as it needs, with headers and page numbers.</summary>
        public void Render(PdfDocument document)
        {
            bool landscape = PageOrientation == PageOrientation.Landscape;
            double pageW = landscape ? PageSize.Height : PageSize.Width, pageH = landscape ? PageSize.Width : PageSize.Height;
            var cellFont = MakeFont(null, 8);
            var headFont = MakeFont(null, 8, true);
            int columns = _rows.Count == 0 ? 0 : _rows.Max(r => r.Length);
            double tableW = pageW - 2 * Margin;
            double colW = columns == 0 ? tableW : tableW / columns;
            double lineH = 12;
            int rowIndex = 1, pageNo = 0;
            do
            {
                var page = document.AddPage();
                page.Width = pageW;
                page.Height = pageH;
                pageNo++;
                using (var g = XGraphics.FromPdfPage(page))
                {
                    double y = Margin;
                    foreach (var header in _headers.Where(h => h.Repeat || pageNo == 1))
                    {
                        // A text's Alignment, Paddings and Height are not read. It is drawn
                        // centred vertically at the left of a box one header high and as wide as
                        // the table, where Infragistics lays it out by those settings.
                        foreach (var (x, ty, text) in header.Texts)
                            g.DrawString(text.Content, MakeFont(text.Style?.Font, 10), MakeBrush(text.Style),
                                new XRect(Margin + x, y + ty, tableW, header.Height), XStringFormats.CenterLeft);
                        y += header.Height;
                    }
                    if (_rows.Count > 0)
                    {
                        y = DrawRow(g, _rows[0], headFont, y, colW, lineH);
                        while (rowIndex < _rows.Count && y + lineH < pageH - Margin - 20)
                            y = DrawRow(g, _rows[rowIndex++], cellFont, y, colW, lineH);
                    }
                    if (PageNumbering != null && !(PageNumbering.SkipFirst && pageNo == 1))
                    {
                        // Only [Page #] is filled in. Other placeholders such as [TotalPages],
                        // which Infragistics also fills, stay as typed, and Continue is not read,
                        // so each section counts from 1.
                        var text = (PageNumbering.Template ?? string.Empty).Replace("[Page #]", pageNo.ToString());
                        var format = PageNumbering.Alignment == PageNumberAlignment.Left ? XStringFormats.BottomLeft
                            : PageNumbering.Alignment == PageNumberAlignment.Right ? XStringFormats.BottomRight : XStringFormats.BottomCenter;
                        g.DrawString(text, MakeFont(PageNumbering.Style?.Font, 9), MakeBrush(PageNumbering.Style),
                            new XRect(Margin + PageNumbering.OffsetX, 0, tableW, pageH - Margin / 2 + PageNumbering.OffsetY), format);
                    }
                }
            }
            while (rowIndex < _rows.Count);
        }

        private static double DrawRow(XGraphics g, string[] cells, XFont font, double y, double colW, double lineH)
        {
            for (int i = 0; i < cells.Length; i++)
            {
                var rect = new XRect(Margin + i * colW, y, colW, lineH);
                g.DrawRectangle(XPens.LightGray, rect);
                g.DrawString(cells[i] ?? string.Empty, font, XBrushes.Black, new XRect(rect.X + 2, rect.Y, rect.Width - 4, rect.Height), XStringFormats.CenterLeft);
            }
            return y + lineH;
        }
    }
}

// Namespaces of an older version of the library that callers still import.
namespace Infragistics.Documents.Report { internal static class NamespaceMarker { } }
namespace Infragistics.Documents.Report.Section { internal static class NamespaceMarker { } }
namespace Infragistics.Documents.Report.Document { internal static class NamespaceMarker { } }
