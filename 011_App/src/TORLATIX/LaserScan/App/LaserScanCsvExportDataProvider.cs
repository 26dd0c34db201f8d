/*
 * Collects one laser scan's measurements, the video file's name and creation time, and contractor
 * and printing-cell settings from configuration into an ICsvExportDataProvider. All work happens
 * in the constructor, and the get-only properties then expose the stored values.
 */
using LaserScan.Reporting.Engine.Contracts;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;

using TORLATIX.Core;

namespace TORLATIX.LaserScan.App
{
	public class LaserScanCsvExportDataProvider : ICsvExportDataProvider
	{
		/// <summary>
		/// Every measurement array must hold at least numScans entries, because index c runs from 0
		/// to numScans-1 across all of them; zero scans gives an empty ScanData.
		/// </summary>
		public LaserScanCsvExportDataProvider(clsConfiguration appConfig, System.IO.FileInfo videoFileInfo, string timeDistanceFileName, int[] distMM, float[] ovalityPC, float[] avgRadiusMM, float[] medDiamMM, float[] areaMM2, float[][] radiusMM, int numScans)
		{
			VideoFileName = videoFileInfo.Name;
			VideoFileDate = videoFileInfo.CreationTime;
			TimeDistanceFileName = timeDistanceFileName;

			ContractorCompanyName = appConfig.GetString("Contractor", "CompanyName", "");
			ContractorStreet = appConfig.GetString("Contractor", "StreetAndNO", "");
			ContractorCity = appConfig.GetString("Contractor", "PLZ_City", "");
			ContractorTelephone = appConfig.GetString("Contractor", "TelNumber", "");
			ContractorFax = appConfig.GetString("Contractor", "FaxNumber", "");
			ContractorHomepage = appConfig.GetString("Contractor", "HomePage", "");

			List<(string Label, string Value)> cells = new();
			for (int cx = 1; cx <= 12; cx++)
			{
				// Two-digit padding builds keys such as Cell03Label and Cell03Value for cx = 3,
				// and each lookup requests an empty-string default.
				string sCX = cx.ToString("00");
				string label = appConfig.GetString("Printing", "Cell" + sCX + "Label", "");
				string value = appConfig.GetString("Printing", "Cell" + sCX + "Value", "");
				cells.Add((label, value));
			}
			CustomCells = cells;

			ReportDataPoint[] scanData = new ReportDataPoint[numScans];
			for (int c = 0; c < numScans; c++)
			{
				// Median diameter is passed before average radius, the reverse of the
				// constructor's parameter order, and the fifth argument is always 0f.
				scanData[c] = new ReportDataPoint(
					distMM[c],
					ovalityPC[c],
					medDiamMM[c],
					avgRadiusMM[c],
					0f,
					areaMM2[c],
					radiusMM[c]);
			}
			ScanData = scanData;
		}
		public string VideoFileName { get; }
		public DateTime VideoFileDate { get; }
		public string TimeDistanceFileName { get; }
		public string ContractorCompanyName { get; }
		public string ContractorStreet { get; }
		public string ContractorCity { get; }
		public string ContractorTelephone { get; }
		public string ContractorFax { get; }
		public string ContractorHomepage { get; }
		public IReadOnlyList<(string Label, string Value)> CustomCells { get; }
		public ReportDataPoint[] ScanData { get; }
	}
}
