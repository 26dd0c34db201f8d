using System;
using System.Reflection;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// This assembly's numbered errors and the sign-in connections of the system database, kept
    /// each as a list under their name in a configuration's [Connection] section (engine, server or
    /// folder, database, user, encrypted password, integrated security, encrypted, options, service:
    /// the form the rule set editor (133) reads); the program configuration's LastDirectory names
    /// the one used last. (Callers name
    /// them TORLATIX.ValvaRia.ValvaRia.*; a class of that name would hide the namespace
    /// TORLATIX.ValvaRia from every file that reaches it as ValvaRia.Data, ValvaRia.LOGIC, ...)
    /// </summary>
    public partial class ValvaRiaLib
    {
        private const string LOGIN_CLASS_NAME = "TORLATIX.ValvaRia.ValvaRiaLib";

        /// <summary>
        /// Error number 1 is the general exception of the assembly; any other number keeps the
        /// text "#UNSPECIFIED".
        /// </summary>
        public static TORLATIXGeneralException GenerateError(string className, string functionName, int number, Exception inner = null, params object[] textParams)
        {
            string text = "#UNSPECIFIED";
            ExceptionSeverity severity = ExceptionSeverity.VeryLow;
            if (number == 1)
            {
                text = Translation.Msg(LOGIN_CLASS_NAME, "ErrGeneralException", "General exception in assembly:method!");
                severity = ExceptionSeverity.Low;
            }
            var ex = ExceptionHandling.CreateException(Assembly.GetExecutingAssembly().GetName().Name + "." + className, functionName, number, text, inner);
            ex.TextParams = textParams;
            ex.Severity = (int)severity;
            return ex;
        }

        /// <summary>
        /// The connection kept under the name in the configuration (the program configuration when
        /// none is given); an empty connection when there is none under that name.
        /// </summary>
        public static ConnectionInfo GetLoginConnectionInfo(string connectionName, BaseConfig config = null)
        {
            BaseConfig configuration = config ?? TORLATIXCommon.Application.Configuration;
            object[] values = configuration?.GetConnection(connectionName ?? "") ?? new object[0];
            var info = new ConnectionInfo();
            if (values.Length > 7)
            {
                info.DatabaseTypeText = Convert.ToString(values[0]);
                info.DataSource = Convert.ToString(values[1]);
                info.DatabaseName = Convert.ToString(values[2]);
                info.UserName = Convert.ToString(values[3]);
                info.Password = Core.Core.CryptoLib.DecryptString(Convert.ToString(values[4]));
                info.IntegratedSecurity = Convert.ToBoolean(values[5]);
                info.Encrypted = Convert.ToBoolean(values[6]);
                info.Options = Convert.ToString(values[7]);
                if (values.Length > 8) info.Service = Convert.ToString(values[8]);
            }
            return info;
        }

        /// <summary>
        /// Keeps the connection under the name in the configuration (the program configuration when
        /// none is given); its password only when savePassword is set. The caller saves the
        /// configuration.
        /// </summary>
        public static void SaveLoginConnectionInfo(ConnectionInfo connectionInfo, string connectionName, bool savePassword, BaseConfig config = null)
        {
            BaseConfig configuration = config ?? TORLATIXCommon.Application.Configuration;
            configuration.SetConnection(connectionName, ConfigControl.None, connectionInfo.DatabaseTypeText, connectionInfo.DataSource,
                connectionInfo.DatabaseName, connectionInfo.UserName, savePassword ? Core.Core.CryptoLib.EncryptString(connectionInfo.Password) : "",
                connectionInfo.IntegratedSecurity, connectionInfo.Encrypted, connectionInfo.Options, connectionInfo.Service);
        }
    }
}
