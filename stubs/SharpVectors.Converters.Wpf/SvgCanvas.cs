// Stand-in for SharpVectors' SvgCanvas (an SVG renderer, not served by NuGet here): Load keeps the text it is
// handed and renders nothing, so Drawings is an empty drawing.
using System.Windows.Media;

namespace SharpVectors.Converters
{
    public class SvgCanvas
    {
        public DrawingGroup Drawings { get; private set; } = new DrawingGroup();
        public string Source { get; private set; }

        public void Load(string uriOrText, bool isText)
        {
            Source = uriOrText;
            Drawings = new DrawingGroup();
        }
    }
}
