/*
 * Holds settings shared across the process for database setup: the folders for protocols, master
 * files, scripts, schemas, resources and updates, plus the system database and a progress handler.
 * Each property wraps a static field whose default its setter may replace. Every later reader then
 * sees the changed value.
 */
using System.Drawing;
using System.Data.Common;

using TORLATIX.Data;
using TORLATIX.Data.MSAccess;
using TORLATIX.Data.SQLServer;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.MSAccess;
using TORLATIX.ValvaRia.Data.SQLite;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
	public static class DatabaseInitializer
	{
		static private string m_protocolRoot = @"C:\Users\Public\Documents\TORLATIX\Common\Protocols";
		static public string ProtocolPath
		{
			get { return m_protocolRoot; }
			set { m_protocolRoot = value; }
		}

		static private string m_masterPath = @"C:\Users\Public\Documents\TORLATIX\Common\Master";
		static public string MasterPath
		{
			get { return m_masterPath; }
			set { m_masterPath = value; }
		}

		static private string m_scriptPath = @"C:\Users\Public\Documents\TORLATIX\Common\Scripts";
		static public string ScriptPath
		{
			get { return m_scriptPath; }
			set { m_scriptPath = value; }
		}

		static private string m_schemaPath = @"C:\Users\Public\Documents\TORLATIX\Common\Schemas";
		static public string SchemaPath
		{
			get { return m_schemaPath; }
			set { m_schemaPath = value; }
		}

		/// <summary>
		/// Separate from CheckForUpdate.ResourcesPath; setting one leaves the other at its own
		/// value.
		/// </summary>
		static private string m_resourcesPath = @"C:\Users\Public\Documents\TORLATIX\Common\Resources";
		static public string ResourcesPath
		{
			get { return m_resourcesPath; }
			set { m_resourcesPath = value; }
		}

		static private string m_updatePath = @"C:\Users\Public\Documents\TORLATIX\Common\Updates";
		static public string UpdatePath
		{
			get { return m_updatePath; }
			set { m_updatePath = value; }
		}

		/// <summary>
		/// Separate from CheckForUpdate.SystemDatabase; both start as null until a caller assigns
		/// them.
		/// </summary>
		static private SystemDatabase m_systemDatabase = null;
		static public SystemDatabase SystemDatabase
		{
			get { return m_systemDatabase; }
			set { m_systemDatabase = value; }
		}

		/// <summary>
		/// Stays null until a caller assigns a handler.
		/// </summary>
		static private Core_ShowProgress m_showProgressHandler = null;
		static public Core_ShowProgress ShowProgressHandler
		{
			get { return m_showProgressHandler; }
			set { m_showProgressHandler = value; }
		}

		private static void ShowProgress(object sender, string text, Color foreColor, FontStyle style, int option)
		{
		}
	}
}
