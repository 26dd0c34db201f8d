/*
 * Adds Cityworks import settings to DataExchangeImportConfig: the selected work orders, the
 * MappingItem list in the form GisMappingHelper.ReadMappingFile returns, and the Cityworks and GIS
 * services to use.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks
{
	public class CityworksImportConfig : DataExchangeImportConfig
	{
		public List<WorkOrderBase> SelectedWorkOrders { get; set; }
		public List<MappingItem> Mappings { get; set; }
		public CityworksService CityworksService { get; set; }
		public IGISService GISService { get; set; }
	}
}
