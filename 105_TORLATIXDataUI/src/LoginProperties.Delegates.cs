/*
 * Declares the callbacks for reporting a database type change and for letting a handler rewrite an
 * entered server name or path.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.Data.UI
{
	public delegate void LoginProperties_OnDatabaseTypeChanged(object sender, DatabaseType dbType);
	public delegate void LoginProperties_OnServerOrPathChanged(object sender, string pathIn, out string pathOut);
}
