// Stand-in for AvalonEdit's line colorizers (the editor's renderer is not rebuilt): a colorizer is
// asked for each line and records the parts it colours with their text run properties.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Rendering
{
    public interface ITextRunConstructionContext
    {
        TextDocument Document { get; }
    }

    public class VisualLineElementTextRunProperties
    {
        public Typeface Typeface { get; private set; } = new Typeface("Consolas");
        public Brush ForegroundBrush { get; private set; }

        public void SetTypeface(Typeface typeface) => Typeface = typeface;

        public void SetForegroundBrush(Brush brush) => ForegroundBrush = brush;
    }

    public class VisualLineElement
    {
        public VisualLineElement(int startOffset, int endOffset)
        {
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public int StartOffset { get; }
        public int EndOffset { get; }
        public VisualLineElementTextRunProperties TextRunProperties { get; } = new VisualLineElementTextRunProperties();
    }

    public abstract class DocumentColorizingTransformer
    {
        private class Context : ITextRunConstructionContext
        {
            public TextDocument Document { get; set; }
        }

        private List<VisualLineElement> _elements;

        protected ITextRunConstructionContext CurrentContext { get; private set; }

        /// <summary>
        /// Colours one line of the document and returns the coloured parts.
        /// </summary>
        public IReadOnlyList<VisualLineElement> Colorize(TextDocument document, DocumentLine line)
        {
            _elements = new List<VisualLineElement>();
            CurrentContext = new Context { Document = document };
            ColorizeLine(line);
            return _elements;
        }

        protected abstract void ColorizeLine(DocumentLine line);

        protected void ChangeLinePart(int startOffset, int endOffset, Action<VisualLineElement> action)
        {
            var element = new VisualLineElement(startOffset, endOffset);
            action(element);
            _elements.Add(element);
        }
    }
}
