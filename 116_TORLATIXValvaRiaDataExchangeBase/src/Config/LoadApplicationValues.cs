/*
 * Copies application-wide values into the exchange settings, both changed in place: the project
 * root and UTF-8 encoding into ConfigInfo, and the system database name, server, credentials,
 * type, authentication and options into DbConnectionProperties. Environment resolves through the
 * static import of Application, since System is not imported here.
 */
using System.Text;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;
using TORLATIX.ValvaRia.Database.Model;


namespace TORLATIX.ValvaRia.DataExchange.Base.Config
{
	public class LoadApplicationValues
	{
		public void LoadApplicationSettings(ConfigInfo configInfo, DbConnectionProperties dbConProp)
		{
			configInfo.ProjectPathSuperior = Environment.ProjectRoot;

			configInfo.Encode = Encoding.UTF8;

			dbConProp.WcsysDatabase = Environment.SystemConnector.InformationEx.DatabaseName;

			dbConProp.WcsysServer = Environment.SystemConnector.InformationEx.DataSource;
			dbConProp.WcsysUsername = Environment.SystemConnector.InformationEx.UserName;
			dbConProp.WcsysPassword = Environment.SystemConnector.InformationEx.Password;
			dbConProp.WcsysDbType = Environment.SystemConnector.InformationEx.DatabaseType;
			dbConProp.WcsysAutentication = Environment.SystemConnector.InformationEx.Authentication;
			dbConProp.WcsysOptions = Environment.SystemConnector.InformationEx.Options;
		}
	}
}
