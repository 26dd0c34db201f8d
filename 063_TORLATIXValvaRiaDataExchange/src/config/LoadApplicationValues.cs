/*
 * Copies application environment settings into the caller's ConfigInfo and DbConnectionProperties:
 * the projects root path, a text encoding and the system database connection details. Both
 * arguments are changed in place and are dereferenced directly, so neither may be null.
 */
using System;
using System.Text;

using TORLATIX.ValvaRia.DataExchange.Model;

namespace TORLATIX.ValvaRia.DataExchange.config
{
    using System.Runtime.CompilerServices;

    using Common = TORLATIX.ValvaRia.Database.TORLATIXCommon;

    /// <summary>
    /// Loads the configuration values to the application.
    /// </summary>
    public class LoadApplicationValues
    {
        /// <summary>
        /// Load configuration values to application.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadApplicationSettings(ConfigInfo configInfo, DbConnectionProperties dbConProp)
        {
            // A non-empty Presets_ProjectsRoot preset takes priority, and an empty preset falls
            // back to the environment's ProjectRoot.
            configInfo.ProjectPathSuperior = !UISettings.Current.Presets_ProjectsRoot.Equals("") ? UISettings.Current.Presets_ProjectsRoot : Common.Application.Environment.ProjectRoot;

            configInfo.Encode = Encoding.GetEncoding(28591);

            // wcsys info
            dbConProp.WcsysDatabase = Common.Application.Environment.SystemConnector.InformationEx.DatabaseName;
            // All connection fields come from the same system connector InformationEx, so the
            // server, user, password, type and authentication describe one database.
            dbConProp.WcsysServer = Common.Application.Environment.SystemConnector.InformationEx.DataSource;
            dbConProp.WcsysUsername = Common.Application.Environment.SystemConnector.InformationEx.UserName;
            dbConProp.WcsysPassword = Common.Application.Environment.SystemConnector.InformationEx.Password;
            dbConProp.WcsysDbType = Common.Application.Environment.SystemConnector.InformationEx.DatabaseType;
            dbConProp.WcsysAutentication = Common.Application.Environment.SystemConnector.InformationEx.Authentication;
        }
    }
}
