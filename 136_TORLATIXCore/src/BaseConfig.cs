/*
 * Keeps program settings as rows of a DataTable holding section, key, value, control flags,
 * optional program and user Guids and a timestamp, and loads them from and saves them to an XML
 * file. Create builds the table's columns, picks the file path, seeds a new file when none exists,
 * and then calls Load. Load parses the file's own wcconfig layout, falls back to DataTable XML,
 * and takes a copy from the newest zip backup when the file cannot be parsed. Get and its typed
 * shortcuts search three scopes in turn: program plus user, then program only, then any row. Set
 * writes one row per section and key, and Save writes back the rows whose control value has bit 1.
 * Values pass through Encode and Decode, which fix en-US number formatting, escape commas and
 * quotes, can encrypt, and pack several values into a {{...}} list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TORLATIX.Core.Extensible;
using System.IO.Compression;

namespace TORLATIX.Core
{
	/// <summary>
	/// Holds one configuration file in memory as the DataTable in m_table. Get, GetAllKeys, Set,
	/// Save and the two delete methods lock m_table, because they share its DefaultView and rows.
	/// </summary>
	public class BaseConfig : IDisposable
	{
		/// <summary>
		/// Used as the source name for translated messages and log entries written by LoadXml and
		/// Set.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.Core.BaseConfig";
		/// <summary>
		/// Section names keep their square brackets in the table. SaveAsWellStructuredXml strips
		/// the brackets for the XML element name and keeps the full name in a "name" attribute, so
		/// ReadWellFormedXml can restore it.
		/// </summary>
		public const string SEC_DESCRIPTION = @"[Description]";
		public const string SEC_COMMON = @"[Common]";
		public const string SEC_PROGRAM = @"[Program]";
		public const string SEC_FONT = @"[Font]";
		public const string SEC_STYLE = @"[Style]";
		public const string SEC_COLOR = @"[Color]";
		public const string SEC_LAYOUT = @"[Layout]";
		public const string SEC_FOLDER = @"[Folder]";
		public const string SEC_CONNECT = @"[Connection]";
		public const string SEC_PROFILE = @"[Profile]";
		public const string SEC_PROPERTY = @"[Property]";
		public const string SEC_LOGIN = @"[Login]";
		public const string SEC_WORKSTATION = @"[Workstation]";
		public const string SEC_DEFAULT = @"[Default]";
		public const string SEC_SETTING = @"[Setting]";
		public const string SEC_GEOMETRY = @"[Geometry]";
		public const string SEC_NAMING = @"[NamingConvention]";
		public const string SEC_VALIDATOR = @"[Validator]";

		
		/// <summary>
		/// Column names of the INI table. They also appear spelled out inside the RowFilter and
		/// Select expressions below, so renaming a constant means changing those strings too.
		/// </summary>
		protected const string INI_SECTION = @"INI_Section";
		protected const string INI_KEY = @"INI_Key";
		protected const string INI_VALUE = @"INI_Value";
		protected const string INI_PROGRAM = @"INI_Program_FK";
		protected const string INI_USER = @"INI_User_FK";
		protected const string INI_CONTROL = @"INI_Control";
		protected const string INI_TIMESTAMP = "INI_TimeStamp";
		/// <summary>
		/// A stored value that starts with "{{" and ends with "}}" is treated as a list by IsList
		/// and Expand.
		/// </summary>
		protected const string LIST_BEGIN = "{{";
		protected const string LIST_END = "}}";
		/// <summary>
		/// Escape tokens that Encode puts in place of a comma and a double quote, so that a comma
		/// can separate list items. Decode turns them back.
		/// </summary>
		protected const string LIST_COMMA = "%comma%";
		protected const string LIST_QUOTA = "%quota%";

		#region Private Members
		/// <summary>
		/// Set by Dispose. It makes Instance return null afterwards.
		/// </summary>
		private bool m_isDisposed = false;
		/// <summary>
		/// Shared instance behind the static Instance property. Nothing in this class assigns it,
		/// so it holds whatever a caller stored.
		/// </summary>
		private static BaseConfig m_instance = null;
		/// <summary>
		/// Fixed en-US culture without user overrides. Encode always writes numbers with "." as the
		/// decimal separator, whatever the machine's locale is.
		/// </summary>
		private static CultureInfo m_CultureToConvert = new System.Globalization.CultureInfo("en-US", false);
		/// <summary>
		/// Filled into INI_Program_FK for rows with control bit 16 on Load and for ProgramKey rows
		/// in Set. Get uses it to pick the program scope.
		/// </summary>
		protected Guid? m_programID = null;
		protected Guid? m_userID = null;
		/// <summary>
		/// Full path chosen in Create. Load and Save read and write only this file.
		/// </summary>
		private string m_configFileName;
		/// <summary>
		/// Static and shared by all instances. Create uses it as the folder when no fromPath is
		/// given.
		/// </summary>
		static string m_configResourcePath = null;
		#endregion

		#region Public Properties

		/// <summary>
		/// Exposes the live table, not a copy, so callers' edits bypass Set and the table lock.
		/// </summary>
		[ReadOnly(true)]
		public virtual DataTable DataSource
		{
			get { return m_table; }
		}
		protected DataTable m_table = new DataTable();

		public Guid? ProgramID
		{
			get { return m_programID; }
			set { m_programID = value; }
		}

		public Guid? UserID
		{
			get { return m_userID; }
			set { m_userID = value; }
		}

		public string ConfigFileName
		{
			get { return m_configFileName; }
		}

		public static string ConfigResourcePath
		{
			get { return m_configResourcePath; }
			set { m_configResourcePath = value; }
		}

		public static BaseConfig Instance
		{
			get
			{
				// A disposed instance is reported as null, so callers can test for null instead of
				// using a cleared table.
				if (m_instance == null || m_instance.m_isDisposed)
				{
					return null;
				}
				return m_instance;
			}
			set { m_instance = value; }
		}

		/// <summary>
		/// Hides object.GetType with new. Called through a BaseConfig reference it returns
		/// typeof(BaseConfig) even for a derived instance, while a call through an object reference
		/// still gets the real type.
		/// </summary>
		public new Type GetType()
		{
			return typeof(BaseConfig);
		}
		#endregion

		/// <summary>
		/// Konfigurationsklasse für allgemeine Programmeinstellungen.
		/// Die Daten sind auch ausserhalb der Klasse durch Zugriff auf die Klasse Instance veruwendbar.
		/// Zudem sind die Sections als Konstanten definiert.
		/// </summary>
		/// <param name="programID">Die Konfigurationsklasse enhält kontextlos keine Informationen über die Namen der Sektionen und Schlüssel. Die Auswertung dieser Daten muss
		/// die Anwendung selbst erledigen. Somit ist die Angabe der Anwendung, die der Konfigurationsklasse auf die Sprünge hilft erforderlich.</param>
		/// <param name="name"></param>
		public BaseConfig(Guid? programID, string name = "Base.config")
		{
			// Both constructors do all their work in Create. The file is read before the
			// constructor returns.
			Create(programID, name, null);
		}

		/// <summary>
		/// Konfigurationsklasse für allgemeine Programmkonfigurationseinstellungen.
		/// Gesucht wird in den folgenden Ebenen (absteigende Priorität):
		/// 1. Program-ID &amp; User-ID: Einstellungen für einen ganz bestimmten Profilbenutzer.
		/// 2. Program-ID:		Generell für das Programm gültige Einstellungen (das Programm wird dabei durch eine Guid eindeutig identifiziert).
		/// 3. Ohne Program-ID:	Allgemein gültige Einstellungen.
		///
		/// Die Daten sind auch anwendungküberegreifend über den Konstruktor oder den Property "Instance" verwendbar.
		/// Beispiele:
		/// object[] creatorTxt = BaseConfig.Instance.Get(BaseConfig.SEC_DESCRIPTION, "Creator");
		/// BaseConfig cfg = new BaseConfig(p_ProgID);
		/// object[] userFont = cfg.Get(BaseConfig.SEC_FONT, "MyFontFamilie");
		/// Löschen von Datenzeilen / Schlüsseln:
		/// cfg.DeleteAllKeys(BaseConfig.SEC_FONT, key);		 // Löscht diejenigen Datensätze die den Wert in "key" beinhalten. Werte '%' sind als Wildcards erlaubt 
		/// </summary>
		/// <param name="programID">Die Konfigurationsklasse enhält kontextlos keine Informationen über die Namen der 
		/// Sektionen und Schlüssel. Die Auswertung dieser Daten muss die Anwendung selbst erledigen. Somit ist die Angabe 
		/// der zugehörigen Anwendung, die der Konfigurationsklasse auf die Sprünge hilft erforderlich.
		/// </param>
		/// <param name="name">..ist der Name der Konfigurationsdatei inklusive der Dateinamenserweiterung (.config)</param>
		/// <param name="fromPath">...überbescreibt den für die Projektmappe als Vorbelegung definerten Konfigurations-Ressourceverzeichnispfad</param>
		public BaseConfig(Guid? programID, string name = "Base.config", string fromPath = null)
		{
			Create(programID, name, fromPath);
		}

		/// <summary>
		/// Must run once per instance: it adds the columns, and a second call would try to add
		/// columns that already exist. It can throw the error wrapped by Core.GenerateError when
		/// any step fails, including Load.
		/// </summary>
		public void Create(Guid? programID, string name, string fromPath)
		{
			string methodName = Core.AssemblyInfo[0] + ".BaseConfig";
			Logging.FunctionEntry(methodName, "Create");
			
			m_programID = programID;
			m_table.TableName = "INI";
			m_table.Namespace = "TORLATIX.App.Config";
			
			try
			{
				// Program and user columns allow null, and a null there marks a row as general
				// rather than program- or user-specific. Section and key must be set.
				m_table.Columns.Add(INI_PROGRAM, typeof(Guid)).AllowDBNull = true;
				m_table.Columns.Add(INI_USER, typeof(Guid)).AllowDBNull = true;
				m_table.Columns.Add(INI_SECTION, typeof(string)).AllowDBNull = false;
				m_table.Columns.Add(INI_KEY, typeof(string)).AllowDBNull = false;
				m_table.Columns.Add(INI_VALUE, typeof(string)).AllowDBNull = true;
				// Control defaults to 0 and cannot be null, so rows created elsewhere still get a
				// number that the bit tests in Load, Save and Get can read.
				DataColumn joker = m_table.Columns.Add(INI_CONTROL, typeof(int));
				joker.AllowDBNull = false;
				joker.DefaultValue = 0;
				m_table.Columns.Add(INI_TIMESTAMP, typeof(DateTime)).AllowDBNull = true;
				
				// Path priority is an explicit fromPath, then the static ConfigResourcePath, then
				// the bare name, which resolves against the current directory. Example: fromPath
				// "D:\Cfg" and name "Base.config" give "D:\Cfg\Base.config".
				if (!string.IsNullOrEmpty(fromPath)) {
					m_configFileName = Path.Combine(fromPath, name);
				}
				else if (!string.IsNullOrEmpty(m_configResourcePath)) {
					m_configFileName = Path.Combine(m_configResourcePath, name);
				}
				else {
					m_configFileName = name;
				}

				// A missing file gets a minimal table with two description rows, written to disk
				// unless the application is read-only. Load then reads it back.
				if (!File.Exists(m_configFileName))
				{
					DataRow row;
					
					// The Select checks guard against adding the same description key twice before
					// the rows are added.
					if (m_table.Select("INI_Section = '" + SEC_DESCRIPTION + "' AND INI_Key = 'Title'").Length == 0)
					{
						row = m_table.NewRow();
						row[INI_SECTION] = SEC_DESCRIPTION;
						row[INI_KEY] = "Title";
						row[INI_VALUE] = "Program configuration file for ValvaRia.NET";
						// Control 3 includes bit 1, so Save keeps these rows when it writes the
						// file.
						row[INI_CONTROL] = 3;
						row[INI_TIMESTAMP] = DateTime.Now;
						m_table.Rows.Add(row);
					}
					
					if (m_table.Select("INI_Section = '" + SEC_DESCRIPTION + "' AND INI_Key = 'Version'").Length == 0)
					{
						row = m_table.NewRow();
						row[INI_SECTION] = SEC_DESCRIPTION;
						row[INI_KEY] = "Version";
						row[INI_VALUE] = "1.0.0.1";
						row[INI_CONTROL] = 3;
						row[INI_TIMESTAMP] = DateTime.Now;
						m_table.Rows.Add(row);
					}

					// Marks the seeded rows as unchanged before they are saved.
					m_table.AcceptChanges();
					// In read-only mode nothing is written. Load then finds no file and returns
					// false, which leaves the table empty because Load clears it first.
					if (!Core.Application.ReadOnlyMode)
					{
						Save();
						m_table.WriteXmlSchema(m_configFileName + ".xsd");
					}
				}
				
				// Reloads from disk, so the table holds what the file contains. The seeded rows
				// count only if Save wrote them.
				Load();
			}
			catch(Exception ex)
			{
				// Any failure, whether in the schema, the path, the save or the load, surfaces as
				// one wrapped error from Core.GenerateError.
				throw Core.GenerateError("BaseConfig", "Create", 1, ex);
			}
			finally
			{
				Logging.FunctionExit(methodName, "Create");
			}
		}
		
		
		/// <summary>
		/// Replaces the table contents with the file's rows. It returns true when the file exists
		/// and was read, and false when there is no file, in which case the table stays empty.
		/// </summary>
		public virtual bool Load()
		{
			string methodName = Core.AssemblyInfo[0];
			Logging.FunctionEntry(methodName, "Load");

			try
			{
				// Clear empties the rows but keeps the columns added by Create.
				m_table.Clear();
				if (File.Exists(m_configFileName))
				{
					// Tries this class's own wcconfig layout first. Only when the root element is
					// something else, or the XML could not be loaded at all, does it fall back to
					// DataTable.ReadXml.
					if (!ReadWellFormedXml(m_configFileName))
					{
						m_table.ReadXml(m_configFileName);
					}

					// Without a program ID the program column stays as read. The file never holds
					// it, because Save removes INI_PROGRAM before writing.
					if (m_programID != null)
					{
						foreach (DataRow row in m_table.Rows)
						{
							int c = CoreLib.ToInt(row[INI_CONTROL], 0);
							
							row.BeginEdit();
							// Control bit 16 marks rows that belong to the running program.
							// Because the file has no program column, this is how such rows get
							// the current m_programID again after each load.
							if ((c & 16) != 0)
							{
								row[INI_PROGRAM] = m_programID;
							}
							row.EndEdit();
						}
						// Accepts the program IDs just filled in, so they do not show as edits.
						m_table.AcceptChanges();

						// Adds the timestamp column when a ReadXml-based table lacks it, and
						// rewrites the schema file next to the config.
						if (!m_table.Columns.Contains(INI_TIMESTAMP))
						{
							m_table.Columns.Add(INI_TIMESTAMP, typeof(DateTime)).AllowDBNull = true;
							m_table.WriteXmlSchema(m_configFileName + ".xsd");
						}
					}
					Logging.FunctionExit(methodName, "Load");
					return true;
				}
			}
			catch(Exception ex)
			{
				throw Core.GenerateError("BaseConfig", "Load", 1, ex);
			}

			Logging.FunctionExit(methodName, "Load");
			// Reached only when the config file does not exist.
			return false;
		}

		/// <summary>
		/// Fills m_table from a document whose root is "wcconfig". Each child element is a section,
		/// each child of a section is an "item" row, and one "__internal__timestamps__" element
		/// holds the timestamps. It returns false for a null document or another root, leaving Load
		/// to try ReadXml.
		/// </summary>
		private bool ReadWellFormedXml(string xmlFile)
		{
			bool success = false;
			// LoadXml may replace an unreadable file with its backup copy, or give null when
			// neither can be read.
			XmlDocument doc = LoadXml(xmlFile);
			if (doc == null) {
				return false;
			}

			XmlElement timestamps = null;

			if (doc.DocumentElement.LocalName == "wcconfig")
			{
				success = true;
				// Timestamps are kept apart from the items and linked to them by a number; only
				// the first such element is used.
				XmlNodeList tmps = doc.DocumentElement.GetElementsByTagName("__internal__timestamps__");
				if (tmps.Count > 0) {
					timestamps = (XmlElement)tmps[0];
                }

				// Rows are rebuilt from scratch so that a reload does not duplicate rows.
				m_table.Rows.Clear();
				foreach (XmlElement tableNode in doc.DocumentElement.ChildNodes)
				{
					if (tableNode.LocalName != "__internal__timestamps__")
					{
						// The "name" attribute holds the original section name, brackets included.
						// Without it the element name is used. Example: <Folder name="[Folder]">
						// gives "[Folder]", while a bare <Folder> gives "Folder".
						string section = tableNode.GetAttribute("name");
						if (section == "")
						{
							section = tableNode.LocalName;
						}
						
						foreach (XmlElement keyNode in tableNode.ChildNodes)
						{
							string user = keyNode.GetAttribute("user");
							DataRow row = m_table.NewRow();
							row.SetField(INI_SECTION, section);
							row.SetField(INI_KEY, keyNode.GetAttribute("key"));
							// An item without a Control attribute gets 65537, which sets both the
							// bit 1 that Save checks before writing a row and the 65536 bit that
							// Set adds.
							int control = 65537;
							if (keyNode.GetAttribute("Control").Trim() != "") {
								control = Convert.ToInt32(keyNode.GetAttribute("Control"));
							}
							row.SetField(INI_CONTROL, control);
							if (user != "")
							{
								// Guid.Parse throws on a malformed user attribute, which ends the
								// load through Load's catch.
								row.SetField(INI_USER, Guid.Parse(user));
							}
							// User-French setting: do not use Strings.Format(7.25, "0.0")	--> 7,25 
							string value = ToCurrentSeparator(keyNode.InnerText);
							row.SetField(INI_VALUE, value);

							// tsno N points at an element named tsnoN under the timestamps
							// element. Its ts value is applied only when that element's key
							// attribute equals this item's key.
							string tsno = keyNode.GetAttribute("tsno");
							if (tsno.Trim() != "") {
								XmlNodeList tss = timestamps.GetElementsByTagName(string.Format("tsno{0}", tsno));
								if (tss.Count > 0) {
									XmlElement ts = (XmlElement)tss[0];
									string tsv = ts.GetAttribute("ts");
									string key = ts.GetAttribute("key");
									if (keyNode.GetAttribute("key") == key && tsv != "") {
										row.SetField(INI_TIMESTAMP, DateTime.Parse(tsv));
                                    }
								}
							}

							m_table.Rows.Add(row);
						}
					}

				}
			}
			// True for any wcconfig document, even one without sections.
			return success;

		}

		/// <summary>
		/// Hier wird versucht die XML-Datei aus der Datei zu lesen. 
		/// Für den Fall, dass die Datei z.B. aus undefinierten Gründen fehlerhaft ist
		/// soll in der Backup Datei noch eine passende Version vorhanden sein, aus der die 
		/// Datei gelesen werden kann.
		/// </summary>
		/// <param name="xmlFile"></param>
		/// <returns></returns>
		private static XmlDocument LoadXml(string xmlFile)
        {
			// On any load error the catch replaces the document with the backup result, which is
			// null when the backup cannot be used either. A warning is logged in both cases.
			XmlDocument doc = new XmlDocument();
			try {
				doc.Load(xmlFile);
			}
			catch
            {
				// A successful backup load has already overwritten the damaged file on disk.
				doc = TryToLoadFormBackup(xmlFile);
				string msg;
				if (doc == null) {
					msg = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Failed to load data from file {0}", xmlFile);
				}
				else {
					msg = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Failed to load data from file {0}, backup version used", xmlFile);
				}
				Logging.WriteMsg(Logging.enmMsgTypes.Warn, CoreLib.enmClassTypes.System, CLASS_NAME, "LoadXml", msg);
			}
			return doc;
        }

		/// <summary>
		/// Finds the entry for this file in the newest .vxbac zip and extracts it over the file
		/// before parsing. The path must contain "TORLATIX" (case-insensitive). The entry name is the
		/// part after it with '/' separators. Example: "D:\TORLATIX\Cfg\Base.config" maps to the
		/// entry "/Cfg/Base.config", which must match FullName exactly. Every error returns null.
		/// </summary>
		private static XmlDocument TryToLoadFormBackup(string xmlFile)
        {
			try {
				int iTORLATIX = xmlFile.ToUpper().IndexOf("TORLATIX");
				if (iTORLATIX < 0) {
					return null;
				}
				// Uses the newest backup archive. Without one there is nothing to restore from.
				string latestBackup = GetLatestBackup();
				if (latestBackup == null) {
					return null;
				}
				string relPath = xmlFile.Substring(iTORLATIX+6).Replace('\\', '/');

				// The archive is opened read-only, and entries are compared by exact,
				// case-sensitive FullName.
				using (FileStream fileStream = new FileStream(latestBackup, FileMode.Open)) {
					using (ZipArchive archive = new ZipArchive(fileStream, ZipArchiveMode.Read)) {
						foreach (ZipArchiveEntry entry in archive.Entries) {
							if (entry.FullName == relPath) {
								// Overwrites the configuration file with the archived copy and
								// then parses that file, so the restore stays on disk even though
								// the caller only asked for a document.
								entry.ExtractToFile(xmlFile, true);
								XmlDocument rdoc = new XmlDocument();
								rdoc.Load(xmlFile);
								return rdoc;
							}
						}
					}
				}
			}
			catch
            {
            }
			// Every failure along the way, including exceptions swallowed by the empty catch, ends
			// here as null.
			return null;
		}

		/// <summary>
		/// Liefert den Namen der letzten Backup Datei.
		/// </summary>
		/// <returns></returns>
		static string GetLatestBackup()
		{
			// A fixed folder under the public documents directory. When the folder is missing
			// there is no backup.
			var backupPath = "C:\\Users\\Public\\Documents\\VXBackup";
			if (!Directory.Exists(backupPath)) {
				return null;
			}
			
			var directory = new DirectoryInfo(backupPath);
			// Takes the .vxbac file with the latest LastWriteTime, or null when the folder has
			// none.
			return (from f in directory.GetFiles("*.vxbac") orderby f.LastWriteTime descending select f.FullName).FirstOrDefault();
		}

		/// <summary>
		/// Writes the rows with control bit 1 to the config file. It returns true, also when it
		/// skips writing in read-only mode or because the file is marked read-only, and it throws a
		/// wrapped error on failure.
		/// </summary>
		public virtual bool Save()
		{
			// Holds the table lock so that no Set or Get changes rows while the copy is built.
			lock (m_table)
			{
				if (Core.Application.ReadOnlyMode)
				{
					return true;
				}
			
				string methodName = Core.AssemblyInfo[0];
				Logging.FunctionEntry(methodName, "Save");

				try
				{
					// Clone copies only the columns. The loop below imports the rows to be saved.
					DataTable table = m_table.Clone();
					foreach (DataRow column in m_table.Rows)
					{
						int num = CoreLib.ToInt(column[INI_CONTROL], 0);
						// Only rows whose control has bit 1 are persisted. Other rows live only
						// for this session and disappear on the next Load.
						if ((num & 1) != 0)
						{
							table.ImportRow(column);
							column.BeginEdit();
							// Clears the 65536 bit that Set adds to every row it writes, so saved
							// rows lose that bit in memory. Example: a control of 65537 becomes 1.
							column[INI_CONTROL] = (num & ~65536);
							column.EndEdit();
						}
						// Runs for every source row, leaving the export copy with no pending
						// changes.
						table.AcceptChanges();
					}
					// The program ID is never written. Load restores it from control bit 16.
					table.Columns.Remove(INI_PROGRAM);
				
					//save 
					FileInfo file = new FileInfo(m_configFileName);
					var attributes = file.Attributes;
					// A file with the ReadOnly attribute is left untouched and Save still reports
					// success.
					if (!file.Exists || (attributes & FileAttributes.ReadOnly) != FileAttributes.ReadOnly) {
						SaveAsWellStructuredXml(m_configFileName, table);
					}
					return true;
				}
				catch(Exception ex)
				{
					throw Core.GenerateError("BaseConfig", "Save", 1, ex);
				}
				finally
				{
					Logging.FunctionExit(methodName, "Save");
				}
			}
		}

		/// <summary>
		/// Builds the wcconfig document from the given table: sections sorted by name, items sorted
		/// by key, and one numbered timestamp entry per row with a timestamp. It retries the save
		/// for up to 60 seconds, then removes the .xsd file next to it. Save passes its filtered
		/// copy as configTable.
		/// </summary>
		private void SaveAsWellStructuredXml(string xmlFileName, DataTable configTable = null)
		{
			if (Core.Application.ReadOnlyMode)
			{
				return;
			}
			
			DataTable exportTable = null;
			
			if (configTable != null)
			{
				exportTable = configTable;
			}
			else
			{
				exportTable = m_table.Clone();
			}
			
			// Counts timestamped rows, giving 1, 2, 3 and so on in sorted order. The numbers are
			// the tsno links that ReadWellFormedXml resolves.
			int tsno = 0;
			Dictionary<string, XmlElement> sectionElements = new Dictionary<string, XmlElement>();

			
			XmlDocument doc = new XmlDocument();

			// XML declaration with version 1.0, UTF-8 encoding and standalone set to yes.
			XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", "yes");
			doc.AppendChild(dec);

			XmlElement wcconfig = doc.CreateElement("wcconfig");
			XmlElement timestamps = doc.CreateElement("__internal__timestamps__");
            // Sorting groups each section's rows together, so the dictionary below creates one
            // element per section. Sections are appended in order of first appearance, which is
            // alphabetical.
            foreach (DataRow row in exportTable.AsEnumerable().OrderBy(item => item.Field<string>(INI_SECTION)).ThenBy(item => item.Field<string>(INI_KEY)))
			{
				string section = row.Field<string>(INI_SECTION);
				XmlElement sectionElement;
				if (sectionElements.ContainsKey(section))
				{
					sectionElement = sectionElements[section];
				}
				else
				{
					// Brackets and spaces are stripped to form a valid element name. Example:
					// "[NamingConvention]" gives the element NamingConvention, and "My Section"
					// gives MySection.
					sectionElement = doc.CreateElement(String.Concat(section.Split(new char[] { '[', ']', ' ' }, StringSplitOptions.RemoveEmptyEntries)));
					// For names containing a whitespace
					if (sectionElement.LocalName != section) {
						sectionElement.SetAttribute("name", section);
                    }
					sectionElements.Add(section, sectionElement);
				}

				XmlElement keyElement = doc.CreateElement("item");
				keyElement.SetAttribute("key", row.Field<string>(INI_KEY));
				keyElement.SetAttribute("Control", row.Field<int>(INI_CONTROL).ToString());
				string value = row.Field<string>(INI_VALUE);
				// Empty or whitespace-only values get no text, and they read back as an empty
				// string.
				if (!string.IsNullOrWhiteSpace(value))
				{
					keyElement.InnerText = value;
				}
				// The user Guid is written in its default string form, which Guid.Parse reads back
				// on load.
				if (row[INI_USER] != DBNull.Value)
				{
					keyElement.SetAttribute("user", row[INI_USER].ToString());
				}

				// The timestamp is written in the sortable "s" format, and the key is repeated so
				// the reader can check the link.
				if (row[INI_TIMESTAMP] != DBNull.Value) {
					++tsno;
					keyElement.SetAttribute("tsno", tsno.ToString());
					XmlElement tsElement = doc.CreateElement(string.Format("tsno{0}", tsno));
					if (row[INI_TIMESTAMP] != DBNull.Value)
					{
						tsElement.SetAttribute("ts", row.Field<DateTime>(INI_TIMESTAMP).ToString("s"));
					}
					tsElement.SetAttribute("key", keyElement.GetAttribute("key"));
					timestamps.AppendChild(tsElement);
				}

				sectionElement.AppendChild(keyElement);
			}

			foreach (XmlElement el in sectionElements.Values)
			{
				wcconfig.AppendChild(el);
			}

			// The timestamp element is appended after all sections, so it is the last child of
			// wcconfig.
			wcconfig.AppendChild(timestamps);
			doc.AppendChild(wcconfig);



			// Retries the save in a loop for up to 60 seconds, for example while another process
			// holds the file. The last exception is kept for the throw below.
			DateTime to = DateTime.Now.AddSeconds(60);
			Exception _exc = null;
			bool ok = false;
			while (DateTime.Now < to) {
				try {
					doc.Save(xmlFileName);
					ok = true;
				}
				catch (Exception exc)  {
					_exc = exc;
					continue;
				}
				break;
			}

			// Reached only when every attempt within the 60 seconds failed.
			if (!ok) {
				throw _exc; // can be null; 
			}


			// Deletes the schema file that Create and Load may have written, retrying the same way
			// for up to 60 seconds. Failures past the deadline are ignored.
			if (File.Exists(xmlFileName + ".xsd"))
			{

				to = DateTime.Now.AddSeconds(60);
				while (DateTime.Now < to) {
					try {
						File.Delete(xmlFileName + ".xsd");
					}
					catch {
						continue;
					}
					break;
				}
			}
		}
		
		
		
		public bool ImportFromINI(string iniFile)
		{
			return true;
		}

		public bool ExportToINI(string iniFile)
		{
			return true;
		}

		/// <summary>
		/// Saves the stored values in Config Table and clears the Config Table
		/// </summary>
		public void Dispose()
		{
			// Saves before clearing, so pending rows with bit 1 reach the file. After this call
			// Instance returns null for this object.
			Save();
			m_table.Clear();
			m_table.Dispose();
			m_isDisposed = true;
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted filter literal. Example:
		/// "O'Neil" becomes "O''Neil", and null becomes "".
		/// </summary>
		private static string FilterValue(string value)
		{
			return (value ?? "").Replace("'", "''");
		}
		
		/// <summary>
		/// Removes every row of the section whose key matches the LIKE pattern, in all scopes, so
		/// "%" works as a wildcard. It returns false on any error without rethrowing.
		/// </summary>
		public virtual bool DeleteAllKeys(string section, string key)
		{
			lock (m_table)
			{
				try
				{
					// The filter stays on DefaultView after the call. Get and the other readers
					// set their own filter before reading.
					m_table.DefaultView.RowFilter = "(INI_Section = '" + FilterValue(section) + "') AND (INI_Key LIKE '" + FilterValue(key) + "')";
					// Deleting index 0 each time drops the row from the filtered view until the
					// view is empty.
					while (m_table.DefaultView.Count > 0)
					{
						m_table.DefaultView.Delete(0);
					}
					// AcceptChanges turns the deleted rows into actual removals from the table.
					// The file changes only when Save runs.
					m_table.AcceptChanges();
					return true;
				}
				catch(Exception)
				{}
				return false;
			}
		}

        /// <summary>
        /// Like DeleteAllKeys, but limited to the current program. It also limits to the current
        /// user when a user ID is set; without one, matching rows of any user of the program are
        /// removed.
        /// </summary>
        public virtual bool DeleteUserKeys(string section, string key)
        {
            lock (m_table)
            {
                try
                {
                    if(m_userID == null)
                    {
                        m_table.DefaultView.RowFilter = "(INI_Program_FK = '" + m_programID + "') AND (INI_Section = '" + FilterValue(section) + "') AND (INI_Key LIKE '" + FilterValue(key) + "')";
                    }
                    else
                    {
                        m_table.DefaultView.RowFilter = "(INI_Program_FK = '" + m_programID + "') AND (INI_User_FK = '" + m_userID + "') AND (INI_Section = '" + FilterValue(section) + "') AND (INI_Key LIKE '" + FilterValue(key) + "')";
                    }
                
                    while (m_table.DefaultView.Count > 0)
                    {
                        m_table.DefaultView.Delete(0);
                    }
                    m_table.AcceptChanges();
                    return true;
                }
                catch (Exception)
                { }
                return false;
            }
        }

		/// <summary>The values of the key in the section, as <see cref="Get"/> finds them with its defaults.</summary>
		public object[] this[string section, string key] => Get(section, key);

		/// <summary>
		/// Diese Methode sucht Sektion und Key Werte in der Konfigurationstabelle.
		/// Für den Schlüssel werden Wildcards wie % unterstützt!
		/// Die Reihenfolge bei der Suche ist wie folgt:
		/// 1. Für das Programm und den Benutzer gültige Einstellungen.
		/// 2. Für das Programm (Guid des Profils) gültige Einstellungen.
		/// 3. Allgemein gültige Einstellungen.
		/// </summary>
		/// <remarks>
		/// Wird genau ein Eintrag gefunden, der eine Liste enthält, werden bei autoExpand die Listenelemente zurückgegeben.
		/// </remarks>
		/// <param name="section">Abschnitt INI_Section</param>
		/// <param name="_default">Default Wert </param>
		/// <param name="tryConvertType">Soll in einen nativen Wert konvertiert werden, wenn die INI_Value im String Format abgelegt ist. (Liste ist dadurch nicht mehr erreichbar.)</param>
		/// <param name="autoExpand"></param>
		/// <param name="key">Schlüsselwert gefunden in Spalte INI_Key</param>
		/// <param name="rowMode"></param>
		/// <param name="controlMode"></param>
		/// <returns>out args array of fond objects</returns>
		public object[] Get(
			string section,
			string key,
			object _default = null,
			bool tryConvertType = true,
			bool autoExpand = true,
			bool rowMode = false,
			bool controlMode = false)
		{
			// the configuration is read on pool threads (the licence's set-up, the web connector) while the main thread
			// sets and saves it: the table and its view (whose filter Get changes) are used under the table's lock
			lock (m_table)
			{
				// With no matches the result is an empty array, or a one-element array holding
				// _default. The GetFirst shortcuts rely on this to detect "not found".
				object[] ret = _default == null ? new object[] { } : new object[] { _default };
				bool ok = false;
				// First scope: rows for both the current program and the current user, tried only
				// when both IDs are set.
				if (m_programID != null && m_userID != null) {
					m_table.DefaultView.RowFilter = "(INI_Program_FK = '" + m_programID + "') AND (INI_User_FK = '" + m_userID + "') AND (INI_Section = '" + FilterValue(section) + "') AND (INI_Key LIKE '" + FilterValue(key) + "')";
					ok = (m_table.DefaultView.Count > 0);
				}
				// Second scope: rows of the current program with any user or none, including user
				// rows when the first scope found nothing.
				if (!ok && m_programID != null) {
					m_table.DefaultView.RowFilter = "(INI_Program_FK = '" + m_programID + "') AND (INI_Section = '" + FilterValue(section) + "') AND (INI_Key LIKE '" + FilterValue(key) + "')";
					ok = (m_table.DefaultView.Count > 0);
				}
				// Last scope: rows of any program and user. It is used even when m_programID is
				// set but nothing more specific matched.
				if (!ok) {
					m_table.DefaultView.RowFilter = "(INI_Section = '" + FilterValue(section) + "') AND (INI_Key LIKE '" + FilterValue(key) + "')";
				}

				// Rows come in DefaultView order, since no sort is set.
				int n = m_table.DefaultView.Count;
				if (n > 0) {
					ret = new object[n];
					for (int i = 0; i < n; i++) {
						DataRow rec = m_table.DefaultView[i].Row;
						// rowMode returns "key=value" text, plus ",control" when controlMode is
						// set, without decoding or decrypting. Example: key "Size", value "12" and
						// control 65537 give "Size=12,65537".
						if (rowMode) {
							if (controlMode) {
								ret[i] = rec[INI_KEY]?.ToString() + "=" + rec[INI_VALUE]?.ToString() + "," + rec[INI_CONTROL]?.ToString();
	                        }
							else {
								ret[i] = rec[INI_KEY]?.ToString() + "=" + rec[INI_VALUE]?.ToString();
							}
						}
						else {
							// A DBNull value turns into an empty string through ToString.
							string value = (rec[INI_VALUE]?.ToString() ?? "");
							// Control bit 8 marks a value stored encrypted, matching the encrypt
							// flag in Set.
							bool dval = (8 & CoreLib.ToInt(rec[INI_CONTROL], 0)) != 0;
							bool isList = IsList(value);
							// Several matches, for example from a "%" key, are returned as raw
							// stored text with no decoding, decryption or type conversion.
							if (n > 1) {
								ret[i] = value;
							}
							else if (isList && autoExpand == true) {
								ret = Expand(value, dval, true);
							}
							else {
								// A single plain value is decrypted if flagged, unescaped, and
								// converted by TryType when tryConvertType is set.
								value = Decode(value, dval);
								if (tryConvertType) {
									ret[i] = TryType(value);
								}
								else {
									ret[i] = value;
								}
							}
						}
					}
				}

				return ret;
			}
		}

		/// <summary>
		/// Every key of the connection section, resolved by GetAllKeys.
		/// </summary>
		public List<KeyValuePair<string, object>> GetAllConnectionKeys(bool tryConvertType = true)
		{
			return GetAllKeys(SEC_CONNECT, tryConvertType);
	
		}

		/// <summary>
		/// Returns all key/value pairs of one section, using the same three-scope search as Get.
		/// Each value is decoded and decrypted when flagged, and typed when requested; list values
		/// are not expanded. It returns an empty list when the section has no rows.
		/// </summary>
		public List<KeyValuePair<string, object>> GetAllKeys(string section, bool tryConvertType = true)
        {
			lock (m_table)
			{
				var obj = new List<KeyValuePair<string, object>>();
				bool ok = false;
				// Only the first scope that has any rows is used. Keys found only in a broader
				// scope are not mixed in.
				if (m_programID != null && m_userID != null) {
					m_table.DefaultView.RowFilter = "(INI_Program_FK = '" + m_programID + "') AND (INI_User_FK = '" + m_userID + "') AND (INI_Section = '" + FilterValue(section) + "')";
					ok = (m_table.DefaultView.Count > 0);
				}
				if (!ok && m_programID != null) {
					m_table.DefaultView.RowFilter = "(INI_Program_FK = '" + m_programID + "') AND (INI_Section = '" + FilterValue(section) + "')";
					ok = (m_table.DefaultView.Count > 0);
				}
				if (!ok) {
					m_table.DefaultView.RowFilter = "(INI_Section = '" + FilterValue(section) + "')";
				}

				int n = m_table.DefaultView.Count;
				if (n > 0) {
					for (int i = 0; i < n; i++) {
						DataRow rec = m_table.DefaultView[i].Row;
						string value = (rec[INI_VALUE]?.ToString() ?? "");
						string key = (rec[INI_KEY]?.ToString() ?? "");
						// Decryption follows each row's own bit 8, so encrypted and plain keys can
						// sit in one section.
						bool dval = (8 & CoreLib.ToInt(rec[INI_CONTROL], 0)) != 0;
						value = Decode(value, dval);
						object setval;
						if (tryConvertType) {
							setval = TryType(value);
						}
						else {
							setval = value;
						}
						obj.Add(new KeyValuePair<string, object>(key, setval));
					}
				}

				return obj;
			}
		}


		/// <summary>
		///	Diese Methode setzt Sektion und Key Werte in der Konfigurationstabelle.
		///	Die Methode verarbeitet grundsätzlich einzelne Werte. Mehrwertige Daten können als Arrays übergeben werden.
		/// Es wird empfohlen die Typisierung der zu speichernden Daten vorher im Parameter Control abzuklären.
		///	Freigegebene Datentypen sind:
		///	- für Zeichenketten	: string
		///	- für Ganzzahlen	: int
		///	- für Dezimalzahlen	: double
		///	- für Boolean		: bool
		///	- für DateTime		: System.DateTime
		///	Datentypen die nicht verwendet werden dürfen:
		///	- kein Speicher/Bereich: IntPtr
		///	- Objekte			: Object
		///
		/// Grds. wird immer nur der letzte Setzvorgang gespeichert.
		/// Mit SetOnce wird nur eine Wertzuweisung vorgenommen, wenn der Schlüssel zuvor noch nicht in der 
		/// Kontrolldaten-Tabelle vorhanden war.
		/// </summary>
		/// <param name="section"></param>
		/// <param name="key"></param>
		/// <param name="control"></param>
		/// <param name="paramArray"></param>
		public void Set(string section, string key, ConfigControl control, params Object[] paramArray) {
		    // Set always replaces an existing value, while SetOnce writes only when no row exists
		    // for the section and key in the chosen scope.
		    Set(false, section, key, control, paramArray);
		}
		
		public void SetOnce(string section, string key, ConfigControl control, params Object[] paramArray) {
		    Set(true, section, key, control, paramArray);
		}
		
		/// <summary>
		/// Finds or creates the row for section and key in the scope chosen by the control flags,
		/// then stores the encoded value, marks the control with the 65536 bit and stamps the
		/// current time. Rule violations and any other error are thrown wrapped by
		/// Core.GenerateError. Nothing is written to disk until Save runs.
		/// </summary>
		private void Set(bool once, string section, string key, ConfigControl control, params Object[] paramArray)
		{
			lock (m_table)
			{
				string methodName = Core.AssemblyInfo[0];
				Logging.FunctionEntry(methodName, "Set");

				// Bit 8 of the control asks for encryption. It stays in the stored control, so Get
				// knows to decrypt.
				bool encrypt = (8 & (int)control) != 0;
				// Keeps only the low 17 bits of the control value (131071 = 2^17 - 1) before the
				// 65536 bit is added below.
				control = control & (ConfigControl)131071;
				// A missing key is stored under "Default".
				if (string.IsNullOrEmpty(key))
				{
					key = "Default";
				}
			
				string paramString = "";

				try
				{
					// Keys are matched with LIKE in Get and the delete methods, so a "*" in a key
					// is refused here.
					if (key.Contains("*"))
					{
						throw new Exception(TORLATIX.Core.Translation.Msg(CLASS_NAME, "MsgIllegalWildcard", "A config key must not contain a wildcard character [*]!"));
					}
				
					// Program and user scopes need the matching ID, and a user scope also needs
					// the program scope, so every user row carries both IDs.
					if (((control & ConfigControl.ProgramKey) != 0) && (m_programID == null))
					{
						throw new Exception(TORLATIX.Core.Translation.Msg(CLASS_NAME, "MsgIllegalProgramID", "Program-ID needed! (Program-ID must not be null)."));
					}

					if (((control & ConfigControl.UserKey) != 0) && (m_userID == null))
					{
						throw new Exception(TORLATIX.Core.Translation.Msg(CLASS_NAME, "MsgIllegalUserID", "User-ID needed! (User-ID must not be null)."));
					}

					if (((control & ConfigControl.UserKey) != 0) && ((control & ConfigControl.ProgramKey) == 0))
					{
						throw new Exception(TORLATIX.Core.Translation.Msg(CLASS_NAME, "MsgIllegalCombination", "The User-ID cannot be used without the Program-ID!"));
					}

					// Several values are packed into one list string, one value is encoded alone,
					// and no values give an empty string. Example: ("a,b", 7.25) gives
					// "{{a%comma%b,7.25}}".
					if (paramArray.Length > 1)
					{
						paramString = Collapse((object[])paramArray, encrypt);
					}
					else if (paramArray.Length == 1)
					{
						paramString = Encode(paramArray[0], encrypt);
					}
					else
					{
						paramString = "";
					}

					DataRow[] rowArray;
					// The lookup compares keys with "=", not LIKE, so "%" in a key here is an
					// ordinary character.
					if ((control & ConfigControl.BothKey) != 0)
					{
						rowArray = m_table.Select("(INI_Program_FK = '" + m_programID + "') AND (INI_User_FK = '" + m_userID + "') AND (INI_Section = '" + FilterValue(section) + "') AND (INI_Key = '" + FilterValue(key) + "')");
					}
					else if ((control & ConfigControl.ProgramKey) != 0)
					{
						rowArray = m_table.Select("(INI_Program_FK = '" + m_programID + "') AND (INI_Section = '" + FilterValue(section) + "') AND (INI_Key = '" + FilterValue(key) + "')");
					}
					else
					{
						// Without scope flags the match ignores program and user. It can update a
						// program- or user-specific row with the same section and key, if such a
						// row is found first.
						rowArray = m_table.Select("INI_Section = '" + FilterValue(section) + "' AND INI_Key = '" + FilterValue(key) + "'");
					}
				
					// Only the first match is updated when several rows qualify.
					if (rowArray.Length != 0)
					{
						// if once - already there is one. Leave it untouched.
						if (!once) {
							rowArray[0].BeginEdit();
							rowArray[0][INI_VALUE] = paramString;
							// The 65536 bit is added on every write and cleared again by Save.
							rowArray[0][INI_CONTROL] = (int)control | 65536;
							rowArray[0][INI_TIMESTAMP] = DateTime.Now;
							rowArray[0].EndEdit();
						}
					}
					else
					{
						// New rows get the IDs for the scope flags set; the other ID columns stay
						// null.
						DataRow dataRow = m_table.NewRow();
						if ((control & ConfigControl.ProgramKey) != 0)
						{
							dataRow[INI_PROGRAM] = m_programID;
						}
					
						if ((control & ConfigControl.UserKey) != 0)
						{
							dataRow[INI_USER] = m_userID;
						}
					
						dataRow[INI_SECTION] = section;
						dataRow[INI_KEY] = key;
						dataRow[INI_VALUE] = paramString;
						dataRow[INI_CONTROL] = (int)control | 65536;
						dataRow[INI_TIMESTAMP] = DateTime.Now;
						m_table.Rows.Add(dataRow);
					}
					// Accepting changes keeps the row states clean. Persistence depends only on
					// control bit 1 when Save runs.
					m_table.AcceptChanges();

				}
				catch(Exception ex)
				{
					throw Core.GenerateError("BaseConfig", "Set", 1, ex);
				}
				finally
				{
					Logging.FunctionExit(methodName, "Set");
				}
			}
		}

		#region section specific methods Get... / Set...
		/// <summary>
		/// Each section wrapper calls Get or Set with that section constant. The Get wrappers use
		/// no default, type conversion, list expansion and value mode.
		/// </summary>
		public object[] GetDescription(string key)
		{
            return Get(SEC_DESCRIPTION, key, null, true, true, false, false);
		}

		public void SetDescription(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_DESCRIPTION, key, control, paramArray);
		}

		public object[] GetProgram(string key)
		{
            return Get(SEC_PROGRAM, key, null, true, true, false, false);
		}

		public void SetProgram(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_PROGRAM, key, control, paramArray);
		}

		public object[] GetFont(string key)
		{
            return Get(SEC_FONT, key, null, true, true, false, false);
		}

		public void SetFont(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_FONT, key, control, paramArray);
		}

		public object[] GetStyle(string key)
		{
            return Get(SEC_STYLE, key, null, true, true, false, false);
		}

		public void SetStyle(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_STYLE, key, control, paramArray);
		}

		public object[] GetColor(string key)
		{
            return Get(SEC_COLOR, key, null, true, true, false, false);
		}

		public void SetColor(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_COLOR, key, control, paramArray);
		}

		public object[] GetLayout(string key)
		{
            return Get(SEC_LAYOUT, key, null, true, true, false, false);
		}

		public void SetLayout(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_LAYOUT, key, control, paramArray);
		}

		public object[] GetFolder(string key)
		{
            return Get(SEC_FOLDER, key, null, true, true, false, false);
		}

		public void SetFolder(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_FOLDER, key, control, paramArray);
		}

		public object[] GetConnection(string key)
		{
            return Get(SEC_CONNECT, key, null, true, true, false, false);
		}

		public void SetConnection(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_CONNECT, key, control, paramArray);
		}

		public object[] GetProfile(string key)
		{
            return Get(SEC_PROFILE, key, null, true, true, false, false);
		}

		public void SetProfile(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_PROFILE, key, control, paramArray);
		}

		public object[] GetProperty(string key)
		{
            return Get(SEC_PROPERTY, key, null, true, true, false, false);
		}

		public void SetProperty(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_PROPERTY, key, control, paramArray);
		}

		public object[] GetLogin(string key)
		{
            return Get(SEC_LOGIN, key, null, true, true, false, false);
		}

		public void SetLogin(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_LOGIN, key, control, paramArray);
		}

		public object[] GetCommon(string key)
		{
            return Get(SEC_COMMON, key, null, true, true, false, false);
		}

		public void SetCommon(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_COMMON, key, control, paramArray);
		}

		public object[] GetWorkstation(string key)
		{
            return Get(SEC_WORKSTATION, key, null, true, true, false, false);
		}

		public void SetWorkstation(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_WORKSTATION, key, control, paramArray);
		}

		public object[] GetDefault(string key)
		{
            return Get(SEC_DEFAULT, key, null, true, true, false, false);
		}

		public void SetDefault(string key, ConfigControl control, params object[] paramArray)
		{
            Set(SEC_DEFAULT, key, control, paramArray);
		}

		public object[] GetSetting(string key)
		{
            return Get(SEC_SETTING, key, null, true, true, false, false);
		}
		#endregion


		#region Shortcuts

        // Bool

        public bool GetFirstBool(string section, string key, bool def = false)
        {
            // Returns def when the key is missing or its text is neither a bool nor an integer.
            // Examples: "True" gives true, "1" or "-3" give true, "0" gives false, and "yes" gives
            // def.
            bool ret = def;
            bool rval;
            int ival;
            // Passing def as the default and turning off type conversion makes via[0] either def
            // itself or the stored text, which the cast below needs.
            object[] via = Get(section, key, def, false, true, false, false);
            if (via.Length > 0)
            {
                // Only the not-found case returns the boxed def itself. Stored text never equals a
                // bool, so found values go on to the parsing below.
                if (via[0].Equals(def))
                {
                    ret = def;
                }
                else if (Boolean.TryParse((string)via[0], out rval))
                {
                    ret = rval;
                }
                else if(Int32.TryParse((string)via[0], out ival))
                {
                    ret = true;
                    if (ival.Equals(0))
                    {
                        ret = false;
                    }
                }
            }
            return ret;
        }

        // Int

        public int GetFirstInt(string section, string key, int def = 0)
        {
            // Parses the stored text as Int32 in the current culture. Text like "7.25" or a value
            // out of Int32 range gives def.
            int ret = def;
            int rval;
            object[] via = Get(section, key, def, false, true, false, false);
            if (via.Length > 0)
            {
                if (via[0].Equals(def))
                {
                    ret = def;
                }
                else if (Int32.TryParse((string)via[0], out rval))
                {
                    ret = rval;
                }
            }
            return ret;
        }

        // Float

        public float GetFirstFloat(string section, string key, float def = 0f)
        {
            // The separator is switched to the current culture before parsing. Example: "7.25"
            // under a culture using "," becomes "7,25" and parses as 7.25.
            float ret = def;
            float rval;
            object[] via = Get(section, key, def, false, true, false, false);
            if (via.Length > 0)
            {
                if (via[0].Equals(def))
                {
                    ret = def;
                }
                else if (float.TryParse(ToCurrentSeparator((string)via[0]), out rval))
                {
                    ret = rval;
                }
            }
            return ret;
        }

        // String

        public string GetFirstString(string section, string key, string def = "")
        {
            // Returns the stored text as it is. A stored empty value gives "", and a missing key
            // gives def.
            string ret = def;
            object[] via = Get(section, key, def, false, true, false, false);
            if (via.Length > 0)
            {
                if (via[0].Equals(def))
                {
                    ret = def;
                }
                else
                {
                    ret = (string)via[0];
                }
            }
            return ret;
        }

        // DateTime 

        public DateTime? GetFirstDateTime(string section, string key, DateTime? def = null)
        {
            // With def null, Get gets a null default and returns an empty array, so the method
            // returns null. Unparsable text also gives def.
            DateTime? ret = def;
            DateTime rval;
            object[] via = Get(section, key, def, false, true, false, false);
            if (via.Length > 0)
            {
                if (via[0].Equals(def))
                {
                    ret = def;
                }
                else if (DateTime.TryParse((string)via[0], out rval))
                {
                    ret = rval;
                }
            }
            return ret;
        }

        /// <summary>
        /// The section shortcuts pass their section constant to the GetFirst method of the same
        /// type.
        /// </summary>
        public bool GetFirstSettingBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_SETTING, key, def);
        }

        public int GetFirstSettingInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_SETTING, key, def);
        }

        public float GetFirstSettingFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_SETTING, key, def);
        }

        public string GetFirstSettingString(string key, string def = "")
        {
            return GetFirstString(SEC_SETTING, key, def);
        }

        public DateTime? GetFirstSettingDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_SETTING, key, def);
        }

        public bool GetFirstColorBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_COLOR, key, def);
        }

        public int GetFirstColorInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_COLOR, key, def);
        }

        public float GetFirstColorFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_COLOR, key, def);
        }

        public string GetFirstColorString(string key, string def = "")
        {
            return GetFirstString(SEC_COLOR, key, def);
        }

        public DateTime? GetFirstColorDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_COLOR, key, def);
        }

        public bool GetFirstCommonBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_COMMON, key, def);
        }

        public int GetFirstCommonInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_COMMON, key, def);
        }

        public float GetFirstCommonFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_COMMON, key, def);
        }

        public string GetFirstCommonString(string key, string def = "")
        {
            return GetFirstString(SEC_COMMON, key, def);
        }

        public DateTime? GetFirstCommonDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_COMMON, key, def);
        }

        public bool GetFirstConnectionBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_CONNECT, key, def);
        }

        public int GetFirstConnectionInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_CONNECT, key, def);
        }

        public float GetFirstConnectionFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_CONNECT, key, def);
        }

        public string GetFirstConnectionString(string key, string def = "")
        {
            return GetFirstString(SEC_CONNECT, key, def);
        }

        public DateTime? GetFirstConnectionDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_CONNECT, key, def);
        }

        public bool GetFirstDefaultBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_DEFAULT, key, def);
        }

        public int GetFirstDefaultInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_DEFAULT, key, def);
        }

        public float GetFirstDefaultFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_DEFAULT, key, def);
        }

        public string GetFirstDefaultString(string key, string def = "")
        {
            return GetFirstString(SEC_DEFAULT, key, def);
        }

        public DateTime? GetFirstDefaultDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_DEFAULT, key, def);
        }

        public bool GetFirstDescriptionBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_DESCRIPTION, key, def);
        }

        public int GetFirstDescriptionInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_DESCRIPTION, key, def);
        }

        public float GetFirstDescriptionFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_DESCRIPTION, key, def);
        }

        public string GetFirstDescriptionString(string key, string def = "")
        {
            return GetFirstString(SEC_DESCRIPTION, key, def);
        }

        public DateTime? GetFirstDescriptionDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_DESCRIPTION, key, def);
        }

        public bool GetFirstFolderBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_FOLDER, key, def);
        }

        public int GetFirstFolderInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_FOLDER, key, def);
        }

        public float GetFirstFolderFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_FOLDER, key, def);
        }

        public string GetFirstFolderString(string key, string def = "")
        {
            return GetFirstString(SEC_FOLDER, key, def);
        }

        public DateTime? GetFirstFolderDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_FOLDER, key, def);
        }

        public bool GetFirstFontBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_FONT, key, def);
        }

        public int GetFirstFontInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_FONT, key, def);
        }

        public float GetFirstFontFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_FONT, key, def);
        }

        public string GetFirstFontString(string key, string def = "")
        {
            return GetFirstString(SEC_FONT, key, def);
        }

        public DateTime? GetFirstFontDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_FONT, key, def);
        }

        public bool GetFirstGeometryBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_GEOMETRY, key, def);
        }

        public int GetFirstGeometryInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_GEOMETRY, key, def);
        }

        public float GetFirstGeometryFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_GEOMETRY, key, def);
        }

        public string GetFirstGeometryString(string key, string def = "")
        {
            return GetFirstString(SEC_GEOMETRY, key, def);
        }

        public DateTime? GetFirstGeometryDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_GEOMETRY, key, def);
        }

        public bool GetFirstLayoutBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_LAYOUT, key, def);
        }

        public int GetFirstLayoutInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_LAYOUT, key, def);
        }

        public float GetFirstLayoutFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_LAYOUT, key, def);
        }

        public string GetFirstLayoutString(string key, string def = "")
        {
            return GetFirstString(SEC_LAYOUT, key, def);
        }

        public DateTime? GetFirstLayoutDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_LAYOUT, key, def);
        }

        public bool GetFirstLoginBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_LOGIN, key, def);
        }

        public int GetFirstLoginInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_LOGIN, key, def);
        }

        public float GetFirstLoginFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_LOGIN, key, def);
        }

        public string GetFirstLoginString(string key, string def = "")
        {
            return GetFirstString(SEC_LOGIN, key, def);
        }

        public DateTime? GetFirstLoginDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_LOGIN, key, def);
        }

        public bool GetFirstProfileBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_PROFILE, key, def);
        }

        public int GetFirstProfileInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_PROFILE, key, def);
        }

        public float GetFirstProfileFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_PROFILE, key, def);
        }

        public string GetFirstProfileString(string key, string def = "")
        {
            return GetFirstString(SEC_PROFILE, key, def);
        }

        public DateTime? GetFirstProfileDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_PROFILE, key, def);
        }

        public bool GetFirstProgramBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_PROGRAM, key, def);
        }

        public int GetFirstProgramInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_PROGRAM, key, def);
        }

        public float GetFirstProgramFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_PROGRAM, key, def);
        }

        public string GetFirstProgramString(string key, string def = "")
        {
            return GetFirstString(SEC_PROGRAM, key, def);
        }

        public DateTime? GetFirstProgramDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_PROGRAM, key, def);
        }

        public bool GetFirstPropertyBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_PROPERTY, key, def);
        }

        public int GetFirstPropertyInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_PROPERTY, key, def);
        }

        public float GetFirstPropertyFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_PROPERTY, key, def);
        }

        public string GetFirstPropertyString(string key, string def = "")
        {
            return GetFirstString(SEC_PROPERTY, key, def);
        }

        public DateTime? GetFirstPropertyDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_PROPERTY, key, def);
        }

        public bool GetFirstStyleBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_STYLE, key, def);
        }

        public int GetFirstStyleInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_STYLE, key, def);
        }

        public float GetFirstStyleFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_STYLE, key, def);
        }

        public string GetFirstStyleString(string key, string def = "")
        {
            return GetFirstString(SEC_STYLE, key, def);
        }

        public DateTime? GetFirstStyleDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_STYLE, key, def);
        }

        public bool GetFirstWorkstationBool(string key, bool def = false)
        {
            return GetFirstBool(SEC_WORKSTATION, key, def);
        }

        public int GetFirstWorkstationInt(string key, int def = 0)
        {
            return GetFirstInt(SEC_WORKSTATION, key, def);
        }

        public float GetFirstWorkstationFloat(string key, float def = 0f)
        {
            return GetFirstFloat(SEC_WORKSTATION, key, def);
        }

        public string GetFirstWorkstationString(string key, string def = "")
        {
            return GetFirstString(SEC_WORKSTATION, key, def);
        }

        public DateTime? GetFirstWorkstationDateTime(string key, DateTime? def = null)
        {
            return GetFirstDateTime(SEC_WORKSTATION, key, def);
        }

        public void SetSetting(string key, ConfigControl control, params Object[] paramArray)
        {
            Set(SEC_SETTING, key, control, paramArray);
        }

        public object[] GetGeometry(string key)
        {
            return Get(SEC_GEOMETRY, key, null, true, true, false, false);
        }

        public void SetGeometry(string key, ConfigControl control, params object[] paramArray)
        {
            Set(SEC_GEOMETRY, key, control, paramArray);
        }

        #endregion


        #region Object support methods

        /// <summary>
        /// Converts the element at position to T by parsing its text for the listed types, or
        /// casting for others. A null array, a short array or a failed conversion gives default(T).
        /// Example: Scalar&lt;int&gt;(new object[] { "12" }) gives 12, and Scalar&lt;int&gt;(new
        /// object[] { "x" }) gives 0.
        /// </summary>
        public static T Scalar<T>(object[] config, int position = 0)
		{
			object newValue = null;
			if (config != null && config.Length > position)
			{
				try
				{
					// A null element is parsed as "". That fails for the numeric, Guid, DateTime
					// and bool branches and falls into the catch.
					if (typeof(T).Equals(typeof(Boolean)))
					{
						newValue = Boolean.Parse((config[position] ?? "").ToString());
					}
					else if (typeof(T).Equals(typeof(Int32)))
					{
						newValue = Int32.Parse((config[position] ?? "").ToString());
					}
					else if (typeof(T).Equals(typeof(Int64)))
					{
						newValue = Int64.Parse((config[position] ?? "").ToString());
					}
					else if (typeof(T).Equals(typeof(Double)))
					{
						newValue = Double.Parse((config[position] ?? "").ToString());
					}
					else if (typeof(T).Equals(typeof(Decimal)))
					{
						newValue = Decimal.Parse((config[position] ?? "").ToString());
					}
					else if (typeof(T).Equals(typeof(Guid)))
					{
						newValue = Guid.Parse((config[position] ?? "").ToString());
					}
					else if (typeof(T).Equals(typeof(DateTime)))
					{
						newValue = DateTime.Parse((config[position] ?? "").ToString());
					}
					else if (typeof(T).Equals(typeof(String)))
					{
						newValue = (config[position] ?? "").ToString();
					}
					else
					{
						// Any other T needs the element to already be that type. An invalid cast
						// is caught and gives default(T).
						newValue = (T)config[position];
					}
				}
				catch
				{
					// Every catch branch leads to false, default(T) or null, and null turns into
					// default(T) below.
					if (typeof(T).Equals(typeof(Boolean)))
					{
						newValue = false;
					}
					else if (typeof(T).Equals(typeof(Int32)) || typeof(T).Equals(typeof(Double)))
					{
						newValue = default(T);
					}
					else if (typeof(T).Equals(typeof(Guid)))
					{
						newValue = null;
					}
					else if (typeof(T).Equals(typeof(DateTime)))
					{
						newValue = null;
					}
					else
					{
						newValue = null;
					}
				}
			}
			if (newValue == null)
			{
				return default(T);
			}
			else
			{
				return (T)newValue;
			}
		}

		/// <summary>
		/// Tests only the "{{" prefix and the "}}" suffix, so the text between them is not checked.
		/// </summary>
		public static bool IsList(object item)
		{
			if ((item ?? "").ToString().StartsWith(LIST_BEGIN) && (item ?? "").ToString().EndsWith(LIST_END))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Strips the two-character markers, splits on commas, and decodes and decrypts each item,
		/// typing it when tryType is set. Null or empty input gives an empty array. Example: "{{}}"
		/// gives one empty string, or the original text "" after TryType.
		/// </summary>
		public static object[] Expand(object listItem, bool decrypt, bool tryType = true)
		{
			object[] ret = new object[] { };
			if (!string.IsNullOrEmpty((listItem ?? "").ToString()))
			{
				// Splitting on a plain comma is safe because Encode turned every comma inside an
				// item into %comma%.
				string[] stringSplit = (listItem ?? "").ToString().Substring(2, (listItem ?? "").ToString().Length - 4).Split(',');
				ret = new object[stringSplit.Length];
				for(int i = 0; i < stringSplit.Length; i++)
				{
					//Dekodieren der Elemente der Liste
					string daten = Decode(stringSplit[i], decrypt);

					if (tryType)
					{
						ret[i] = TryType(daten); 
					}
					else
					{
						ret[i] = daten;
					}
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Joins the encoded items with commas inside "{{" and "}}", encrypting each item on its
		/// own when requested. Set calls it only with two or more items. Example: (1, "x") gives
		/// "{{1,x}}".
		/// </summary>
		public static string Collapse(object[] arrayOfItems, bool encrypt)
		{
			string stringList = LIST_BEGIN; // "{{";
			for(int i = 0; i < arrayOfItems.Length; i++)
			{
				// Einkodieren der Elemente der zu speichernden Liste
				stringList += Encode(arrayOfItems[i], encrypt) + ",";
			}
			// Removes the trailing comma added after the last item.
			return stringList.Substring(0, stringList.Length - 1) + LIST_END; // "}}";
		}

		/// <summary>
		/// Reverses Encode for one value: it decrypts first, then restores commas and quotes.
		/// Decrypting first matters because Encode escaped the text before encrypting it.
		/// </summary>
		public static string Decode(object value, bool decrypt)
		{
			string r = ((value ?? "").ToString());
			if (decrypt)
			{
				// The key argument is an empty string, the same one Encode uses.
				r = Core.CryptoLib.DecryptString(r, "");
			}
			return r.Replace(LIST_COMMA, ",").Replace(LIST_QUOTA, "\"");
		}
		
		/// <summary>
		/// Turns one value into stored text: DateTime in the sortable "s" format, everything else
		/// via Convert.ToString with en-US, so 7.25 is written as "7.25" on any machine. Null gives
		/// "" and is never encrypted.
		/// </summary>
		public static string Encode(object value, bool encrypt)
		{
			string s = "";
			if (value == null)
			{
				return s;
			}
			
			Type type = value.GetType();
			
			if ((type == typeof(DateTime)) || (type == typeof(DateTime?)))
			{
				s = ((DateTime)value).ToString("s");
			}
			else
			{
				s = Convert.ToString(value, m_CultureToConvert);
			}
			
			// Escapes commas and quotes before any encryption, so list splitting never sees a
			// comma from inside a value.
			s = s.Replace(",", LIST_COMMA).Replace("\"", LIST_QUOTA);
			return encrypt ? Core.CryptoLib.EncryptString(s, "") : s;
		}

        /// <summary>
        /// Guesses a native type for stored text, trying int, long, decimal, double, bool, DateTime
        /// and Guid in that order, and returns the text itself when none fits. Examples: "42" gives
        /// int 42, "3000000000" gives long, "7.25" gives decimal, and "true" gives bool.
        /// </summary>
        private static object TryType(string item)
        {
            // Numbers are adapted to the current separator first, because the TryParse calls below
            // use the current culture.
            item = ToCurrentSeparator(item);

            int i;
            if (int.TryParse(item, out i))
            {
                return i;
            }

            long l;
            if (long.TryParse(item, out l))
            {
                return l;
            }

            decimal dec;
            // Decimal comes before double, so most fractional text is returned as decimal; double
            // takes only values outside decimal's range or in exponent form.
            if (decimal.TryParse(item, out dec))
            {
                return dec;
            }


            double d;
            if (double.TryParse(item, out d))
            {
                return d;
            }

            bool b;
            if (bool.TryParse(item, out b))
            {
                return b;
            }

            DateTime t;
            // DateTime is tried before Guid and after all numeric types, so plain numbers never
            // become dates.
            if (DateTime.TryParse(item, out t))
            {
                return t;
            }

            Guid g;
            if (Guid.TryParse(item, out g))
            {
                return g;
            }
            return item;
        }

        /// <summary>
        /// Values encoded in en-US get the current decimal separator: file values in Load, and values set in this session.
        /// </summary>
        private static string ToCurrentSeparator(string item)
        {
            // Replaces "." only when the text contains one, the current CurrencyDecimalSeparator
            // differs from ".", and Core.IsNumeric accepts the text. Other text is returned
            // unchanged.
            if (item.IndexOf(".") >= 0 && CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator != "." && Core.IsNumeric(item))
            {
                item = item.Replace(".", CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
            }
            return item;
        }

		

		#endregion
	}
}
