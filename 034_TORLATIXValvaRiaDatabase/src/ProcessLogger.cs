/*
 * Specializes DataLogger for process logs, with '_' bars 80 wide and a content header that names a
 * process log. It resolves bare file names against its own static LoggerPath, separate from
 * ErrorLogger's, and builds timestamped file names with a _process_ marker.
 */
using System;
using TORLATIX.Core;
using System.IO;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// Description of ProcessLogger.
	/// </summary>
	public partial class ProcessLogger : DataLogger
	{
		#region fields
		static private String m_loggerPath;
		#endregion

		public ProcessLogger() : base(FormatType.Text)
		{
			LineLength = 80;
			LineCharacter = '_';
		}

		// static

		public override bool OpenWriter(string filePath, bool append = true)
		{
			// path
			if (!string.IsNullOrEmpty(m_loggerPath)) {
				if (Path.GetFileName(filePath) == filePath) {
					filePath = Path.Combine(m_loggerPath, filePath);
				}
			}
			// creat base
			return base.OpenWriter(filePath, append);
		}

		#region contentInfo
		public void WriteContentInfo()
		{
			base.WriteContentInfo("Process log file");
		}
		#endregion

		public override bool OpenReader(string filePath)
		{
			// path
			if (!string.IsNullOrEmpty(m_loggerPath)) {
				if (Path.GetFileName(filePath) == filePath) {
					filePath = Path.Combine(m_loggerPath, filePath);
				}
			}
			// open
			return base.OpenReader(filePath);
		}

		public static string LoggerPath
		{
			get { return m_loggerPath; }
			set { m_loggerPath = value; }
		}

		//
		public static string CreateFileName(string projectName, string moduleAndOrProcess)
		{
			// Same naming scheme as ErrorLogger.CreateFileName, so an error log and a process log
			// created in the same second differ only by their marker.
			return TORLATIX.Core.BaseExtensions.AddWithoutNull("", projectName, "_") + moduleAndOrProcess + "_process_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log";
		}

		public static new Type GetType()
		{
			return typeof(ProcessLogger);
		}
	}
}
