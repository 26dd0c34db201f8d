/*
 * Writes plain-text log files made of titled sections. Each section is a horizontal bar of
 * LineCharacter carrying the section title, then label and value lines, then a blank line. Each
 * section's labels sit in an array whose first entry is the title and whose other entries are
 * prefixes printed before the values. The array properties let callers reword these labels, and
 * the actual writing is inherited from BaseReaderWriter.
 */
using System;
using TORLATIX.Core;
using System.IO;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// Description of Logger.
	/// </summary>
	public class DataLogger : BaseReaderWriter
	{
		#region fields
		//
		#region Loginformation
		//
		private string[] m_contentInfo = {
			"Content information",
			"Content type       = ",
			"Content format     = ",
			"Content date       = "
		};

		//
		private string[] m_programInfo = {
			"Program information"
		};

		private string[] m_processInfo = {
			"Process information",
			"Process namespace  = ",
			"Module/Assembly    = ",
			"Module version     = ",
			"Entry class/method = "
		};

		private string[] m_sourceInfo = {
			"Source information",
			"Project/File name  = ",
			"Project-ID         = ",
			"Project path       = ",
			"User database      = ",
			"Meta database      = "
		};

		private string[] m_destinationInfo =
		{
			"Destination information",
			"Project/File name  = ",
			"Project-ID         = ",
			"Project path       = ",
			"User database      = ",
			"Meta database      = "
		};

		#endregion

		/// <summary>
		/// Target width of a bar written by WriteLine; the bar is wider only for long titles.
		/// </summary>
		protected int m_lineLength = 80;
		protected char m_lineCharacter = '_';
		#endregion

		public DataLogger(FormatType formatType) : base(formatType)
		{
		}

		public void WriteLine(string text = null)
		{
			// compute length
			string line = null;
			// Example with width 80 and the title "Exception" (9 characters): rest is 80 - 10 =
			// 70, giving one bar character, the title and 70 more, 80 in all. Without a title the
			// line is 80 bar characters; a title of 80 characters gives rest 1 and a line of 82.
			int restLength = m_lineLength;
			if (!string.IsNullOrEmpty(text)) {
				restLength -= text.Length + 1;
				if (restLength <= 0) { restLength = 1; }
				line = m_lineCharacter.ToString() + text;
			}
			// pad right port
			line += new String(m_lineCharacter, restLength);
			//
			WriteTextLine(line);
		}

		#region contentInfo
		public string[] ContentInfo
		{
			get { return m_contentInfo; }
			set 
			{
				// Only arrays at least as long as the current one are accepted, and null or empty
				// entries keep the existing label. For example, { "", "Kind = ", null, null }
				// changes only the second label. Shorter arrays are ignored without notice.
				if (value.Length >= m_contentInfo.Length) {
					for (int i = 0; i < m_contentInfo.Length; i++) {
						if (!string.IsNullOrEmpty(value[i])) { 
							m_contentInfo[i] = value[i];
						}
					}
				}
			}
		}

		public void WriteContentInfo(String content)
		{
			WriteLine(m_contentInfo[0]);
			WriteTextLine(m_contentInfo[1] + content);
			// The format line is fixed text, and the date is today's date in the current culture's
			// short form.
			WriteTextLine(m_contentInfo[2] + "Text(UTF-8)");
			WriteTextLine(m_contentInfo[3] + DateTime.Today.ToShortDateString());
			WriteNewLine();
		}
		#endregion

		#region programInfo
		public string[] ProgramInfo
		{
			get { return m_programInfo; }
			set 
			{
				// Same replacement rule as ContentInfo, applied to the single title entry.
				if (value.Length >= m_programInfo.Length) {
					for (int i = 0; i < m_programInfo.Length; i++) {
						if (!string.IsNullOrEmpty(value[i])) { 
							m_programInfo[i] = value[i];
						}
					}
				}
			}
		}

		public void WriteProgramInfo(String otherFormatted = null)
		{
			WriteLine(m_programInfo[0]);
			// Writes the application dump with CRLF passed to Dump, then any preformatted text
			// exactly as given.
			WriteText(Core.Core.Application.Dump("\r\n"));
			//
			if (!string.IsNullOrEmpty(otherFormatted)) { 
				WriteText(otherFormatted);
			}
			//
			WriteNewLine();
		}
		#endregion

		#region processInfo
		public string[] ProcessInfo
		{
			get { return m_processInfo; }
			set 
			{
				if (value.Length >= m_processInfo.Length) {
					for (int i = 0; i < m_processInfo.Length; i++) {
						if (!string.IsNullOrEmpty(value[i])) { 
							m_processInfo[i] = value[i];
						}
					}
				}
			}
		}

		public void WriteProcessInfo(string _namespace, string assembly, string version, string classAndOrMethod, String otherFormatted = null)
		{
			WriteLine(m_processInfo[0]);
			// Each value line is written only when its value is non-empty, so a missing item
			// leaves no bare label behind.
			if (!string.IsNullOrEmpty(_namespace)) {
				WriteTextLine(m_processInfo[1] + _namespace);
			}
			if (!string.IsNullOrEmpty(assembly)) {
				WriteTextLine(m_processInfo[2] + assembly);
			}
			if (!string.IsNullOrEmpty(version)) {
				WriteTextLine(m_processInfo[3] + version);
			}
			if (!string.IsNullOrEmpty(classAndOrMethod)) {
				WriteTextLine(m_processInfo[4] + classAndOrMethod);
			}
			//
			if (!string.IsNullOrEmpty(otherFormatted)) { 
				WriteText(otherFormatted);
			}
			//
			WriteNewLine();
		}
		#endregion

		#region sourceInfo
		public string[] SourceInfo
		{
			get { return m_sourceInfo; }
			set 
			{
				if (value.Length >= m_sourceInfo.Length) {
					for (int i = 0; i < m_sourceInfo.Length; i++) {
						if (!string.IsNullOrEmpty(value[i])) { 
							m_sourceInfo[i] = value[i];
						}
					}
				}
			}
		}

		public void WriteSourceInfo(String sourceName, String projectId, String projectPath, String userDb = null, String metaDb = null, String otherFormatted = null)
		{
			// Source and destination sections share the same label layout, and both skip empty
			// values line by line.
			WriteLine(m_sourceInfo[0]);
			if (!string.IsNullOrEmpty(sourceName)) { 
				WriteTextLine(m_sourceInfo[1] + sourceName);
			}
			if (!string.IsNullOrEmpty(projectId)) { 
				WriteTextLine(m_sourceInfo[2] + projectId);
			}
			if (!string.IsNullOrEmpty(projectPath)) { 
				WriteTextLine(m_sourceInfo[3] + projectPath);
			}
			if (!string.IsNullOrEmpty(userDb)) { 
				WriteTextLine(m_sourceInfo[4] + userDb);
			}
			if (!string.IsNullOrEmpty(metaDb)) { 
				WriteTextLine(m_sourceInfo[5] + metaDb);
			}
			//
			if (!string.IsNullOrEmpty(otherFormatted)) { 
				WriteText(otherFormatted);
			}
			//
			WriteNewLine();
		}
		#endregion

		#region destinationInfo
		public string[] DestinationInfo
		{
			get { return m_destinationInfo; }
			set 
			{
				if (value.Length >= m_destinationInfo.Length) {
					for (int i = 0; i < m_destinationInfo.Length; i++) {
						if (!string.IsNullOrEmpty(value[i])) { 
							m_destinationInfo[i] = value[i];
						}
					}
				}
			}
		}

		public void WriteDestinationInfo(String destinationName, String projectId = null, String projectPath = null, String userDb = null, String metaDb = null, String otherFormatted = null)
		{
			WriteLine(m_destinationInfo[0]);
			if (!string.IsNullOrEmpty(destinationName)) { 
				WriteTextLine(m_destinationInfo[1] + destinationName);
			}
			if (!string.IsNullOrEmpty(projectId)) { 
				WriteTextLine(m_destinationInfo[2] + projectId);
			}
			if (!string.IsNullOrEmpty(projectPath)) { 
				WriteTextLine(m_destinationInfo[3] + projectPath);
			}
			if (!string.IsNullOrEmpty(userDb)) { 
				WriteTextLine(m_destinationInfo[4] + userDb);
			}
			if (!string.IsNullOrEmpty(metaDb)) { 
				WriteTextLine(m_destinationInfo[5] + metaDb);
			}
			//
			if (!string.IsNullOrEmpty(otherFormatted)) { 
				WriteText(otherFormatted);
			}
			//
			WriteNewLine();
		}
		#endregion

		public void WriteLabel(String label)
		{
			WriteTextLine(label);
		}

		#region Properties
		public int LineLength
		{
			get { return m_lineLength; }
			// With no title the width is used as is, so a negative value makes new String throw;
			// with a title, any shortfall is raised to one bar character.
			set { m_lineLength = value; }
		}

		public char LineCharacter
		{
			get { return m_lineCharacter; }
			set { m_lineCharacter = value; }
		}
		#endregion
	}
}
