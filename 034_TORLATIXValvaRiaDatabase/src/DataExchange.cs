/*
 * Copies values between database entity objects and DataTable rows by reflection and records every
 * failure in a text error log. The table prefix for an object's type comes from the system
 * database's table directory, and only properties whose names start with that prefix are copied.
 * EnumerateProperties caches that property list and must run before either CopyRecord, which
 * otherwise does nothing. The constructor opens the log and writes its header, and each logged
 * exception sets m_errorHappens. Dispose uses that flag to write the closing summary, so the
 * instance is meant to be disposed when the exchange ends.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// Description of DataExchange.
	/// </summary>
	public class DataExchange : IDisposable
	{
		#region fields
		private PropertyInfo[] m_properties;
		//
		protected ErrorLogger m_errorLogger;
		protected String m_errorLoggerFile;
		/// <summary>
		/// Set once any write reports an exception or an unexecuted state; it chooses the closing
		/// message in Dispose.
		/// </summary>
		protected bool m_errorHappens;
		protected DateTime m_startTime;
		protected DateTime m_endTime;
		//
		protected bool m_simulationMode;
		protected bool m_copyMode;    //Copy_Flagge(True: Daten sollen kopiert werden in eine Zieldatei, False: Bei Kopieren der Daten bleibt die Quelldatei nicht bestehen=Daten werden exportiert)
		protected bool m_logDuplicates;
		//
		protected SystemDatabase m_systemDatabase;
		protected CatalogDatabase m_catalogDatabase;
		protected UserDatabase m_userDatabase;
		protected MetaDatabase m_metaDatabase;
		//
		protected Project m_currentProject = null;
		#endregion

		public DataExchange()
		{
		}

		/// <summary>
		/// The log goes next to filePath with a fixed suffix, and it lands under
		/// ErrorLogger.LoggerPath when filePath has no directory part.
		/// </summary>
		public DataExchange(SystemDatabase systemDatabase, string filePath, string source, string destination)
		{
			//
			m_systemDatabase = systemDatabase;
			//
			m_startTime = DateTime.Now;
			//
			OpenErrorLogger(filePath + ".dataexchange.errorlog.txt");
			// first header
			WriteErrorLine("Process information");
			WriteErrorText("***");
			WriteErrorLine("Source information");
			WriteErrorText("***");
			WriteErrorLine("Destination information");
			WriteErrorText("***");
			WriteErrorText("");
			// second header
			WriteErrorLine("Process starts at " + m_startTime.ToString());
			WriteErrorText("");
		}

		public void Dispose()
		{
			// error message
			m_endTime = DateTime.Now;
			if (m_errorHappens) {
				WriteErrorText("Data exported with errors!");
			}
			else {
				WriteErrorText("Data successfully exchanged!");
			}
			WriteErrorText("");
			WriteErrorText("");
			WriteErrorLine("Process ends at " + m_endTime.ToString());
			WriteErrorText("");
			CloseErrorLogger();
			// dispose
			CloseErrorLogger();
		}

		/// <summary>
		/// The target prefix wins when set, otherwise the original prefix is used; null comes back
		/// when no directory row has the type name as its key.
		/// </summary>
		string FindPrefix(object src) {
			//
			if (src != null) { 
				// object -> table
				string table = src.GetType().Name;
				// table -> prefix
				return m_systemDatabase.TABLEDIRSBySchema().Where(r => r.TDIR_Key == table).Select(r => string.IsNullOrEmpty(r.TDIR_TargetPrefix) ? r.TDIR_OriginalPrefix : r.TDIR_TargetPrefix).FirstOrDefault();
			}
			//
			return null;
		}

		/// <summary>
		/// The list is cleared first so that a type without a prefix does not keep the previous
		/// type's property list.
		/// </summary>
		public void EnumerateProperties(object src) {
			//
			m_properties = null;
			//
			if (src != null) { 
				// object -> table -> prefix
				string prefix = FindPrefix(src);
				// only when prefix != null (that means table exist)
				if (!string.IsNullOrEmpty(prefix)) { 
					// retrieve properties with appropriate prefix
					m_properties = src.GetType().GetProperties().Where(p => p.Name.StartsWith(prefix)).ToArray();
				}
			}
		}

		public DataRow CopyRecord(object src, DataTable dst, string[] exclude) {
			//
			DataRow dr = null;
			// source
			if (src != null && m_properties != null) {
				// first create the container
				dr = dst.NewRow();
				// loop over expected properties
				String propName = null;
				Object propValue = null;
				foreach (var p in m_properties) {
					// get property 
					propName = p.Name;
					if (!propName.In(exclude)) {
						try {
							// get value
							propValue = p.GetValue(src, null);
							// suppress blank text
							string strval = propValue?.ToString();
							strval = (strval == null) ? "" : strval;
							// Values that are null or have empty text are not assigned, so the
							// column keeps its default value in the new row.
							if (strval != "") {
								dr[propName] = propValue;
							}
						}
						catch (Exception e) {
							// A missing column or an incompatible value is logged, and the
							// remaining properties are still copied.
							WriteErrorText("CopyRecord~1()", null, null, e);
						}
					}
				}
				// add the row
				try {
					dst.Rows.Add(dr);
				}
				catch (Exception e) {
					// If the row cannot be added, for example because of a table constraint, it is
					// still returned but is not in dst.
					WriteErrorText("CopyRecord~2()", null, null, e);
				}
			}
			//
			return dr;
		}

		public void CopyRecord(DataRow src, object dst, string[] exclude) {
			// destination
			if (src != null && m_properties != null) {
				// loop over expected properties
				String propName = null;
				Object propValue = null;
				foreach (var p in m_properties) {
					// get property 
					propName = p.Name;

					if (!propName.In(exclude)) {
						try {
							// get value
							if (src.IsNull(propName)) {
								// DBNull, and further below blank text, clear the property to null
								// instead of leaving its old value.
								p.SetValue(dst, null, null);
							}
							else {
								//
								propValue = src[propName];
								// first suppress blank text
								string strval = propValue?.ToString();
								strval = (strval == null) ? "" : strval;

								if (strval != "") {
									p.SetValue(dst, propValue, null);
								}
								else {
									//
									p.SetValue(dst, null, null);
								}

							}

						}
						catch (Exception e) {
							WriteErrorText("CopyRecord~3()", null, null, e);
						}
					}
				}
			}
		}

		/// <summary>
		/// The property list is taken from the first element's type and applied to every element,
		/// so all elements are expected to share that type. A mismatch throws once per property,
		/// and each failure is logged.
		/// </summary>
		public void Copy(Array src, DataTable dst, string[] exclude) {
			//
			if (src.IsValid()) {
				//
				var instance = src.GetValue(0);
				// object -> table -> prefix
				var prefix = FindPrefix(instance);
				// only when prefix != null (that means table exist)
				if (!string.IsNullOrEmpty(prefix)) {
					// retrieve properties with appropriate prefix
					var properties = instance.GetType().GetProperties().Where(p => p.Name.StartsWith(prefix));
					// all rows of re
					foreach (var o in src) {
						// first create the container
						DataRow dstRow = dst.NewRow();
						// loop over expected properties
						string propName = null;
						Object propValue = null;
						// The properties sequence is not materialized, so the prefix filter runs
						// again for each row.
						foreach (var p in properties) {
							// get property
							propName = p.Name;
							if (!propName.In(exclude)) {
								try {
									// get value
									propValue = p.GetValue(o, null);
									// first suppress blank text
									string strval = propValue?.ToString();
									strval = (strval == null) ? "" : strval;
									if (strval != "") {
										dstRow[propName] = propValue;
									}
								}
								catch (Exception e) {
									WriteErrorText("CopyRecord~4()", null, null, e);
								}
							}
						}
						//
						try {
							dst.Rows.Add(dstRow);
						}
						catch (Exception e) {
							WriteErrorText("CopyRecord~5()", null, null, e);
						}
					}
				}
				//
			}
		}

		public void Copy(DataRow[] src, BaseObjects dst, string[] exclude) {
		}

		public string ErrorLogFile
		{
			get { return m_errorLoggerFile; }
		}

		/// <summary>
		/// Any earlier log is closed first. ErrorLogFile changes only when opening and both headers
		/// succeed; failures are swallowed, so later writes fail silently.
		/// </summary>
		protected void OpenErrorLogger(string filePath)
		{
			//
			CloseErrorLogger();
			//
			try {
				m_errorLogger = new ErrorLogger();
				m_errorLogger.OpenWriter(filePath);
				//
				m_errorLogger.WriteContentInfo();
				m_errorLogger.WriteProgramInfo(null);
				//
				m_errorLoggerFile = filePath;
			}
			catch {}
		}

		protected void WriteErrorLine(string header = null)
		{
			// write
			try {
				m_errorLogger.WriteLine(header);
				m_errorLogger.WriteNewLine();
			}
			catch {}
		}

		/// <summary>
		/// Marks an error only when an exception is passed; plain text does not, and each call
		/// flushes the log.
		/// </summary>
		protected void WriteErrorText(string text, Exception err = null)
		{
			// write
			try {
				// text
				if (text != null) {
					m_errorLogger.WriteText(text);
					m_errorLogger.WriteNewLine();
				}
				// exception
				if (err != null) {
					m_errorLogger.WriteError(err);
					m_errorLogger.WriteNewLine();
					//
					m_errorHappens = true;
				}
				//
				m_errorLogger.Flush();
			}
			catch {}
		}

		/// <summary>
		/// Writes the exception and the object or commit state through WriteObjectState; when that
		/// reports an error, the log is flushed, the given database is rolled back and the error
		/// flag is set.
		/// </summary>
		public void WriteErrorText(string text, BaseObjects obj, ObjectState os, Exception err = null, Database database = null)
		{
			// write
			try {
				if (m_errorLogger.WriteObjectState(obj, os, err)) {
					//
					m_errorLogger.Flush();
					//
					if (database != null) { database.Rollback(); }
					//
					m_errorHappens = true;
				}
			}
			catch {}
		}

		protected void CloseErrorLogger()
		{
			// dispose
			if (m_errorLogger != null) {
                    m_errorLogger.Dispose();
			}
			m_errorLogger = null;
		}

		[Browsable(false)]
		public SystemDatabase SystemDatabase
		{
			get { return m_systemDatabase; }
			set { m_systemDatabase = value; }
		}
		
		[Browsable(false)]
		public CatalogDatabase CatalogDatabase
		{
			get { return m_catalogDatabase; }
			set { m_catalogDatabase = value; }
		}
		
		[Browsable(false)]
		public UserDatabase UserDatabase
		{
			get { return m_userDatabase; }
			set { m_userDatabase = value; }
		}
		
		[Browsable(false)]
		public MetaDatabase MetaDatabase
		{
			get {
				// Falls back once to the user database and caches the result, so a later change of
				// UserDatabase does not refresh it.
				if (m_metaDatabase == null && m_userDatabase != null) {
					m_metaDatabase = m_userDatabase.MetaDatabase;
				}
				return m_metaDatabase;
			}
			set { m_metaDatabase = value; }
		}
		
		[Browsable(false)]
		public Project CurrentProject
		{
			get {
				if (m_currentProject == null && m_userDatabase != null) {
					// Same lazy fallback as MetaDatabase; the lookup is retried while the cached
					// project is still null.
					m_currentProject = m_userDatabase.CurrentProject();
				}
				return m_currentProject;
			}
			set { m_currentProject = value; }
		}

		public static new Type GetType()
		{
			// Called on the class name, this returns DataExchange itself without needing an
			// instance.
			return typeof(DataExchange);
		}
	}
}
