/*
 * Specializes DataLogger for error logs: '*' bars 80 wide, a content header that names an error
 * log, and sections for exceptions, object and commit states, and database state. Bare file names
 * are resolved against a static LoggerPath shared by all ErrorLogger instances, and generated file
 * names carry a timestamp. Options decide whether stack traces, connector details and
 * duplicate-key states are written.
 */
using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using System.IO;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// Description of ErrorLogger.
	/// </summary>
	public class ErrorLogger : DataLogger
	{
		#region fields
		static private String m_loggerPath;
		bool m_logStackTrace;
		bool m_logDataConnector;
		bool m_logDuplicates = true;
		#endregion

		public ErrorLogger() : base(FormatType.Text)
		{
			LineLength = 80;
			LineCharacter = '*';
		}

		#region static

		public override bool OpenWriter(string filePath, bool append = true)
		{
			// path
			if (!string.IsNullOrEmpty(m_loggerPath)) {
				// Only a name without a directory part goes under LoggerPath; for example,
				// "run.log" is joined to LoggerPath, while a path that includes a folder is kept.
				if (Path.GetFileName(filePath) == filePath) {
					filePath = Path.Combine(m_loggerPath, filePath);
				}
			}
			// creat base
			return base.OpenWriter(filePath, append);
		}

		#endregion

		#region contentInfo
		public void WriteContentInfo()
		{
			base.WriteContentInfo("Error log file");
		}
		#endregion

		#region errorInfo

		// Pays only attention if an exception occures.
		public bool WriteError(Exception err, params object[] paramArray)
		{
			bool error = false;

			// Returns true exactly when an exception is given. Only one level of inner exception
			// is written, and stack traces appear only when LogStackTrace is set.
			if (err != null) {
				// main exception Message
				WriteLine("Exception");
				WriteTextLine(err.Message);

				// StackTrace
				if (m_logStackTrace) {
					WriteLine("StackTrace");
					WriteTextLine(err.StackTrace);
				}

				WriteLine();
				// Internal exception
				if (err.InnerException != null) {
					WriteLine("InnerException");
					WriteTextLine(err.InnerException.Message);

					// StackTrace
					if (m_logStackTrace) {
						WriteLine("StackTrace");
						WriteTextLine(err.InnerException.StackTrace);
					}

					WriteLine();
				}

				// params
				// hier alle Parameter auflisten, die Informatinen für die stack trace enthalten.
				if (paramArray.Length > 0) {
					// Extra parameters are listed by index, each shown as its string text.
					WriteLine("Params:");
					for (int i = 0; i < paramArray.Length; i++) {
						WriteTextLine("Parameter " + i +  ": " + paramArray[i]);
					}
					WriteLine();
				}
				//
				error = true;
			}
			//
			return error;
		}

		/// <summary>
		/// Returns true when an exception is passed or when either state exists and has not
		/// executed; an error adds a trailing blank line.
		/// </summary>
		public bool WriteObjectState(BaseObjects obj, ObjectState commitState, Exception err = null)
        {
			//
			bool error = false;
			// error
			error = WriteError(err);
			// object state
			if (obj != null && obj.ObjectState != null && !obj.ObjectState.Executed) {
				// Duplicate-key states are written only when LogDuplicates is on, but they count
				// as errors either way.
				if (!obj.ObjectState.DuplicateException || (m_logDuplicates && obj.ObjectState.DuplicateException)) {
					//
					// object state
					WriteLine("ObjectState");
					WriteTextLine(obj.ObjectState.Dump("\r\n"));
					//
					WriteLine();
				}
				//
				error = true;
			}
			// commit state
			if (commitState != null && !commitState.Executed) {
				if (!commitState.DuplicateException || (m_logDuplicates && commitState.DuplicateException)) {
					//
					// commit state
					WriteLine("CommitState");
					WriteText(commitState.Dump("\r\n"));
					//
					WriteLine();
				}
				//
				error = true;
			}
			//
			if (error) { WriteNewLine(); }
			// result
			return error;
		}
		
		public void WriteDatabaseState(Database database)
		{
			//
			if (database.CurrentState != null) {
				WriteLine("Database.CurrentState");
				WriteText(database.CurrentState.Dump("\r\n"));
				WriteLine();
			}
			//
			if (database.PriorState != null) {
				WriteLine("Database.PriorState");
				WriteText(database.PriorState.Dump("\r\n"));
				WriteLine();
			}
			//
			if (m_logDataConnector) { 
				// Connector details are written only when LogDataConnector is set.
				WriteLine("Server Connector");
				WriteText(database.Connector.Information.Dump("\r\n"));
				WriteLine();
			}
		}

		#endregion
		#region static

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
			// Builds the project part through AddWithoutNull, then the module, an _error_ marker,
			// a timestamp to the second and .log, so two calls within one second give the same
			// name.
			return TORLATIX.Core.BaseExtensions.AddWithoutNull("", projectName, "_") + moduleAndOrProcess + "_error_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log";
		}

		public static new Type GetType()
		{
			return typeof(ErrorLogger);
		}
		#endregion

		#region Properties
		public bool LogDuplicates
		{
			get { return m_logDuplicates; }
			set { m_logDuplicates = value; }
		}

		public bool LogStackTrace
		{
			get { return m_logStackTrace; }
			set { m_logStackTrace = value; }
		}

		public bool LogDataConnector
		{
			get { return m_logDataConnector; }
			set { m_logDataConnector = value; }
		}
		#endregion
	}
}
