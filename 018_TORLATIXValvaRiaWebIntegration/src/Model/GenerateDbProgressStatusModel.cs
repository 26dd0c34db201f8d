/*
 * Holds a job's progress value plus flags for whether it is running and ready to download.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
	public class GenerateDbProgressStatusModel
	{
		public int Progress { get; set; }
		public bool IsReadyToDownload { get; set; }
		public bool IsJobRunning { get; set; }
	}
}
