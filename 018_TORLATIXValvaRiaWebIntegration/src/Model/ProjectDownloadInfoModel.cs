/*
 * Holds one flag telling whether a project can be downloaded.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class ProjectDownloadInfoModel
    {
        public bool IsReadyToDownload { get; set; }
    }
}
