/*
 * Acts as a static front for MonitoringConnector, passing on module, standard, policy decision and
 * device usage. Startup builds paths under the data root, reads the service settings and sets up
 * the license. It starts the connector only when a monitoring server URL is configured. After a
 * successful start it listens for errors, reports whether the policy has been accepted and sends
 * Logger output to the connector's remote logger. TearDown passes shutdown on.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Net.Licensing.Utils;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.Monitoring.Events;
using static TORLATIX.ValvaRia.Monitoring.Model.VXStatistics;
using static TORLATIX.ValvaRia.ValvaRiaCommon.Application;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring
{
    public static class VXMonitoringGateway
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring.VXMonitoringGateway";
        public static bool Active => MonitoringConnector.Active;
        public static bool IsAuth => MonitoringConnector.IsAuthorized;

        public static void UseModule(Module mod)
        {
            MonitoringConnector.UseModule(mod);
        }

        public static void UseStandard(string standard)
        {
            MonitoringConnector.UseStandard(standard);
        }

        public static void SaveDecision(bool accept)
        {
            MonitoringConnector.SavePolicyDecision(accept);
        }

        public static void LogDevices(string[] devices)
        {
            if (devices == null) return;
            foreach(var d in devices)
            {
                // Entries equal to "---" are skipped and not logged.
                if (d != "---")
                    MonitoringConnector.LogDevice(d);
            }
        }

        public static void Startup(string dataRoot)
        {
            // Gives <dataRoot>\ValvaRiaVX\Monitoring for local data and
            // <dataRoot>\Common\Config\Monitoring\ca.cert for the root certificate.
            var monFolder = Path.Combine(dataRoot, @"ValvaRiaVX\Monitoring");
            var rootCertPath = Path.Combine(dataRoot, @"Common\Config\Monitoring", @"ca.cert");
            var serviceConfig = TORLATIX.Net.Licensing.Utils.WebIntegrationConfigProvider.GetConfig(dataRoot);

            // The license must be set up first, because its KeyId is passed to the connector
            // below.
            TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.InitializeLicense();
            TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckKey("");

            // Without a URL, only a notice is shown, and no error handler or remote logger is
            // registered.
            if (string.IsNullOrEmpty(serviceConfig.MonitoringServerUrl))
            {
                ProgressNotification.ProgressSimple(null, 1, Translation.Txt(CLASS_NAME, "VXMonitoringNoServiceUrl", "VX Monitoring not started - missing service url"));
                return;
            }

            var sth = MonitoringConnector.Startup(monFolder, rootCertPath, serviceConfig.MonitoringServerUrl, TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.KeyId, System.Windows.Forms.Application.ProductVersion, "VX");
            // When the connector fails to start, nothing is subscribed, shown or redirected.
            if (sth)
            {
                MonitoringConnector.Events.MonitoringErrorOccured += Events_MonitoringErrorOccured;

                if (!MonitoringConnector.IsAuthorized)
                {
                    ProgressNotification.ProgressSimple(null, 1, Translation.Txt(CLASS_NAME, "VXMonitoringBlocked", "VX Monitoring blocked - please accept the monitoring policy to activate this functionality"));
                }
                else
                {
                    ProgressNotification.ProgressSimple(null, 1, Translation.Txt(CLASS_NAME, "VXMonitoringStarted", "VX Monitoring started"));
                }
                // The remote logger is set whether or not the policy has been accepted.
                Logger.SetRemoteLogger(MonitoringConnector.RemoteLogger);
            }
        }

        private static void Events_MonitoringErrorOccured(object sender, MonitoringErrorEventArgs e)
        {
            // Only ServiceUnavailable errors reach the user; other error types are ignored here.
            if (e.Error == ErrorType.ServiceUnavailable)
            {
                ProgressNotification.ProgressSimple(null, 1, "Monitoring error:" + ReadExceptionMsg(e.Exception));
            }
        }

        /// <summary>
        /// Joins the messages of the exception and all its inner exceptions, each with a space
        /// before it. Example: outer "A" with inner "B" gives " A B", and null gives an empty
        /// string.
        /// </summary>
        private static string ReadExceptionMsg(Exception ex)
        {
            var b = new StringBuilder();
            while (ex != null)
            {
                b.Append(' ');
                b.Append(ex.Message);
                ex = ex.InnerException;
            }
            return b.ToString();
        }

        public static void TearDown()
        {
            MonitoringConnector.TearDown();
        }
    }
}
