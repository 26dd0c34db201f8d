/*
 * Adds measurement snapshot pictures from the video interface to the live video as photos. Start
 * subscribes to the interface's MeasurementResult event and Stop unsubscribes, so both must
 * receive the same ValvaRiaCOMM instance. Only the result type and picture path are read from each
 * event.
 */
using System;
using System.Drawing;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Core.Extensions;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Analysis;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Define;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.Extensions;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.MiraRio;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.App.ValvaRia.VX.SpecialModules
{

/// <summary>
/// Retrieves measurement snapshot files from miveZa
/// </summary>
public class miveZaMeasurement {

	/// <summary>
	/// Register for intercepting of measurements and measurements snapshots
	/// </summary>
	public static void Start(ValvaRiaCOMM valvariaComm)
		=> valvariaComm.MeasurementResult += OnMeasurementResult;

	public static void Stop(ValvaRiaCOMM valvariaComm) 
		=> valvariaComm.MeasurementResult -= OnMeasurementResult;

	#region private members

	static ILogger _logger = Logger.Get<miveZaMeasurement>(Core.Logs.VXComponent.INSPECTION);

	/// <summary>
	/// An empty path is ignored, and a missing file is only logged. The bitmap is disposed when the
	/// using block exits, after InvokeIf returns. Exceptions from loading the picture or taking the
	/// photo are logged and not rethrown.
	/// </summary>
	private static void OnMeasurementResult(MeasurementCompleted type, double value1, double value2, double value3, double value4, string picName, object reserved)
	{
		if (!string.IsNullOrEmpty(picName))
		{
			if (File.Exists(picName))
			{
				try
				{
					using (var bitmap = new Bitmap(picName))
					{
						Super.MainVideoContainer.InvokeIf(()
							=> Super.MainVideoContainer.PhotoFromLiveVideo(false, bitmap));
					}
				}
				catch (Exception ex)
				{
					_logger.Exception(ex);
				}
			}
			else
			{
				_logger.Error($"Received a measurement of type \"{type}\", with a reference to picture file \"{picName}\" but file doesn't exists");
			}
		}
	}

	#endregion
}
}
