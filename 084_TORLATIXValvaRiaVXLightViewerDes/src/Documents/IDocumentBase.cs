/*
 * Minimal document shape: a settable integer id and a content type string.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Documents
{
    public interface IDocumentBase
    {
        int Id { get; set; }
        string ContentType { get; set; }
    }
}
