/*
 * Supplies the inspection field keys that the base Gemini export handler reads through
 * InspectionFieldKeys when writing the 2018 layout. The constructor only passes the successor,
 * file stream provider and INI helper to the base class.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers
{
	public class Gemini2018ExportDataToFileHandler : GeminiExportDataToFileHandler
	{
		/// <summary>
		/// Several of these keys, such as InspectionMethod, FromPointID and LiningMaterial, are
		/// among the fields GeminiHelpers treats as marking a 2018 file.
		/// </summary>
		private static string[] ExportInspectionFieldKeys = new[]
		{
			"Employer", "EmployerComment", "Workorder", "Purpose",
			"InspectionMethod", "CodeSystem", "PipeID", "FromPointID", "ToPointID", "OrderID",
			"PipeSlopeMeasuring", "Street", "InspectedDate", "OperatorName", "InspectionCompany",
			"OperatorWorkorder", "Precipitation", "Temperature", "FlowControlAction",
			"PipeStatus", "PreWashed", "ArchiveRef", "PipeFeature", "Material",
			"RenovateMethod", "LiningMaterial", "Dimension", "PipeForm", "VerticalDim",
			"PipeLength", "Comment", "DamageScore"
		};

		protected override string[] InspectionFieldKeys => ExportInspectionFieldKeys;

		public Gemini2018ExportDataToFileHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider, GeminiIniHelper iniHelper) : base(successor, fileStreamProvider, iniHelper)
		{
		}
	}
}
