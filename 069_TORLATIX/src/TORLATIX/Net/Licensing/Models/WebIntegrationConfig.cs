/*
 * Groups web service URLs and a retry count for web integration.
 */
namespace TORLATIX.Net.Licensing.Models
{
	public class WebIntegrationConfig
	{
		private int iMaxRetries;

		public string LicensingServerUrl { get; set; }

		public string ImageUploadServerUrl { get; set; }

		public string MonitoringServerUrl { get; set; }

		public string AIWebScannerServerUrl { get; set; }

		public int MaxRetries
		{
			// Zero or negative stored values read as 10; the setter keeps the raw value, so -3
			// reads back as 10.
			get
			{
				//DefaultValue
				return iMaxRetries <= 0 ? 10 : iMaxRetries;
			}

			set
			{
				iMaxRetries = value;
			}
		}

		public string ValvaRiaWebPath { get; set; }
	}
}
