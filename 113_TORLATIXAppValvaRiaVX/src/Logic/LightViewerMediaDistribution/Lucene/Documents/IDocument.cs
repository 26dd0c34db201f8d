/*
 * Document contract with a settable integer Id and a ContentType string.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Documents
{
  public interface IDocument
  {
    int Id { get; set; }
    string ContentType { get; set; }
  }
}
