using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// The program's own log beside the process log file: a logger handed in with SetExternalLogger
	/// gets every line written through WriteTextLine as Info.
	/// </summary>
	public partial class ProcessLogger
	{
		private ILogger m_externalLogger;

		public void SetExternalLogger(ILogger logger)
		{
			m_externalLogger = logger;
		}

		public new void WriteTextLine(string text)
		{
			base.WriteTextLine(text);
			m_externalLogger?.Info(text);
		}
	}
}
