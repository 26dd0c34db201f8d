/*
 * Holds the settings a Cityworks exchange run shares on top of DORVOLIOConfig: the Cityworks and
 * GIS service objects, the work orders chosen for the run, and the media folder path.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks
{
	public class CityworksConfig : DORVOLIOConfig
	{
		public CityworksService CityworksService { get; set; }
		public List<WorkOrderBase> SelectedWorkOrders { get; set; }
		public string PathToMedia { get; set; }
		public IGISService GISService { get; set; }
	}
} 
