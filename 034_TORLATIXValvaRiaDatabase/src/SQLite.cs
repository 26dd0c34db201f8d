/*
 * Exports a source database into a new SQLite file named after the source plus a timestamp. For
 * the Meta or User schema it creates the matching schema there and copies the data across with
 * DatabaseTransfer.
 */
using System;
using System.IO;

using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Database
{
	public class SQLite
	{
		#region Class attributes

		private SystemDatabase m_systemDatabase;
		public SystemDatabase SystemDatabase {
			get {
				return m_systemDatabase;
			}
			set {
				m_systemDatabase = value;
			}
		}

		#endregion

		#region Constructors

		public SQLite(SystemDatabase systemDatabase) {
			m_systemDatabase = systemDatabase;
		}

		#endregion

		/// <summary>
		/// Returns the new file path, or null when there is no SystemDatabase or the source fails
		/// to connect. It also returns null when an exception occurs, and that exception is passed
		/// back through error. Example: a source named C:\Data\proj gives C:\Data\proj.&lt;14-digit
		/// local time&gt;.db3. For Unmanaged nothing is created, but the path is still returned.
		/// </summary>
		public string Update(DataConnector sourceConn, WCSchemaType schemaType, out Exception error) {
			string DBPath = null;

			error = null;

			if (m_systemDatabase != null) {
				if (sourceConn.TryConnect() == CheckStateType.Success) {
					try {
						DBPath = sourceConn.InformationEx.FullName + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".db3";

						ConnectionInfo destInfo = new ConnectionInfo();
						destInfo.DatabaseType = DatabaseType.Sqlite;
						destInfo.DataSource = Path.GetDirectoryName(DBPath);
						destInfo.DatabaseName = Path.GetFileName(DBPath);
						destInfo.IntegratedSecurity = true;

						switch (schemaType) {
							case WCSchemaType.Unmanaged:
								break;
							case WCSchemaType.Meta:
								// Data is copied only when Create returns null.
								if (MetaDatabase.Create(0x1000, destInfo, "") == null) {
									DatabaseTransfer transfer = new DatabaseTransfer(m_systemDatabase, schemaType.ToModelName()) {
										SrcConnector = sourceConn,
										DstConnector = new DataConnector(destInfo)
									};
									transfer.Copy();
								}
								break;
							case WCSchemaType.User:
								if (UserDatabase.Create(0x1000, destInfo, "") == null) {
									DatabaseTransfer transfer = new DatabaseTransfer(m_systemDatabase, schemaType.ToModelName()) {
										SrcConnector = sourceConn,
										DstConnector = new DataConnector(destInfo)
									};
									transfer.Copy();
								}
								break;
						}
					} catch (Exception caughtEx) {
						error = caughtEx;
						DBPath = null;
					}
				}
			}

			return DBPath;
		}
	}
}
