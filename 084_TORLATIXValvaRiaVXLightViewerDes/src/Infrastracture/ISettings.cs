/*
 * Read-only paths for Lucene data, reports and user reports, plus the settable UseLuceneDBForce
 * flag.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture
{
    public interface ISettings
    {
        string LuceneDataPath { get; }
        string ReportsDataPath { get; }
        string UserReportsDataPath { get; }

        bool UseLuceneDBForce { get; set; }
    }
}
