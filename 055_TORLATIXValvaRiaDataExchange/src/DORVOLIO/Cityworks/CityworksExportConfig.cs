/*
 * Adds Cityworks export settings to DataExchangeExportConfig: the media path, the Cityworks and
 * GIS services, and a default entity type and work order template.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks
{
	public class CityworksExportConfig : DataExchangeExportConfig
	{
		public string PathToMedia { get; set; }
		public CityworksService CityworksService { get; set; }
		public string DefaultEntityType { get; set; }
		public string DefaultWorkOrderTemplate { get; set; }
		public IGISService GISService { get; set; }
	}
}
