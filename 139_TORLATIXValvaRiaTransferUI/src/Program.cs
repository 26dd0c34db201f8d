using System;
using System.Windows.Forms;


namespace TORLATIX.ValvaRia.Transfer.UI
{
	internal static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			// These must be set before the first window is created.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new TransferUI(true));
		}
	}
}
