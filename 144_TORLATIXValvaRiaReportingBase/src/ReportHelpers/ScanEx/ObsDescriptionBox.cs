namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.ScanEx
{
	/// <summary>
	/// In this rectangles we position observation descriptions
	/// </summary>
	public class ObsDescriptionBox
	{
		public int CenterX;
		public int Width;
		public string BoxText;
		public Observation Obs;
	}
}
