using System;
using System.Reflection;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// This assembly's numbered errors and the sign-in connections of the system database, kept
    /// one line each (ConnectionInfo.Serialize) under their name in a configuration's [Connection]
    /// section; the program configuration's LastDirectory names the one used last. (Callers name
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
            string line = configuration?.GetFirstConnectionString(connectionName ?? "", "");
            return ConnectionInfo.DeSerialize(line) ?? new ConnectionInfo();
        }

        /// <summary>
        /// Keeps the connection under the name in the configuration (the program configuration when
        /// none is given); its password only when savePassword is set. The caller saves the
        /// configuration.
        /// </summary>
        public static void SaveLoginConnectionInfo(ConnectionInfo connectionInfo, string connectionName, bool savePassword, BaseConfig config = null)
        {
            BaseConfig configuration = config ?? TORLATIXCommon.Application.Configuration;
            var kept = new ConnectionInfo(connectionInfo);
            if (!savePassword)
                kept.Password = null;
            configuration.SetConnection(connectionName, ConfigControl.None, ConnectionInfo.Serialize(kept));
        }
    }
}
