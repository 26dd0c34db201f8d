/*
 * Records drawing into an EMF+ dual metafile written to the given stream. The base gets no
 * Graphics, so DrawStart must run before any drawing call, and DrawEnd closes the recording.
 */
namespace TORLATIX.ValvaRia.GraphDrawing;

using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

public class WCGraphicsMeta : WCGraphicsWinForms
{
    protected Stream stream;

    public Metafile metafile;

    public WCGraphicsMeta(Stream stream)
		: base(null)
	{
        this.stream = stream;
    }

    public override void DrawStart()
    {
        // The 1x1 bitmap only supplies a reference device context for the metafile.
        using (var img = new Bitmap(1, 1))
        {
            using (var graphics = Graphics.FromImage(img))
            {
                var hdc = graphics.GetHdc();
                metafile = new Metafile(stream, hdc, EmfType.EmfPlusDual);
                graphics.ReleaseHdc(hdc);
            }
        }

        _graphics = Graphics.FromImage(metafile);
    }

    public override void DrawEnd()
    {
        _graphics.Dispose();
    }

    public override void FillClientRectangle(Brush brush)
    {
        // Ignore this
    }

    public override void Dispose()
    {
        stream?.Dispose();
        base.Dispose();
    }
}
