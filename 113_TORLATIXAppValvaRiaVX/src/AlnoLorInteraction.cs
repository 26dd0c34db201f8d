/*
 * Starts the external 3D application for the current project, or brings an instance that is
 * already running to the front. A call that comes less than 5000 ms after the last accepted call
 * is ignored. If the executable is missing, the loading box is closed and a message is shown.
 * Otherwise the project's stored alive state is cleared, "alive3D" is published on the project's
 * topic, and a request callback is registered. That callback publishes "show3D" once the 3D
 * application is reported alive; on timeout it starts a new process instead.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Abstraction.LoadingService;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.MQ.Abstraction;
using TORLATIX.ValvaRia.SplashScreen;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace TORLATIX.App.ValvaRia.VX
{
	public static class AlnoLorInteraction
	{
		/// <summary>
		/// Time of the last accepted call. Starting at MinValue lets the first call pass the 5000
		/// ms check.
		/// </summary>
		static DateTime m_lastStartCall = DateTime.MinValue;
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.AlnoLorInteraction";

		public static void StartInterface()
		{
            DateTime now = DateTime.Now;
            // Example: calls at 10:00:00.000 and 10:00:03.000 are 3000 ms apart, so the second
            // returns at once. The stamp is set before the path check, so even a call that then
            // fails on a missing file counts.
            if ((now - m_lastStartCall).TotalMilliseconds < 5000)
                return; // 3DInteraction received twice in < 5000 ms

            m_lastStartCall = now;

			string fileExe = TORLATIXCommon.Application.Environment.AlnoLorFullPath;
			if (!File.Exists(fileExe))
			{
				LoadingBoxGateway.Close(false);
				VXMessageBox.Show(Translation.Txt(CLASS_NAME, "Error3DPathIsInvalid", "Can't find ValvaRia 3D application"), TORLATIXCommon.Application.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				return;
			}

			// The project key serves both as the message topic (as a string) and as the key of the
			// alive state.
			Guid projectPK = WCProject.CurrentProject.ThisProject.PRJ_PK;
			// Sending a "alive3d" message should understand if any AlnoLor instance is running, in that case show and bring it to front.
			// Otherwise, start a new process and do it after waiting few seconds.
			MQHandler.GetInstance().RemoveApplicationAlive(projectPK, ApplicationEnum.VX3D);
			// The alive state was cleared just before, so an earlier record cannot make
			// IsResultReceived treat the application as already running.
			MQHandler.GetInstance().Publish(projectPK.ToString(), "alive3D");

			var argsList = new List<string>
									{
										"/key:" + TORLATIX.Net.Net.VXKeyId,
										"/port:" + MQHandler.MQPort.ToString(),
										"/showCurrent:" + TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_ShowOnlyCurrentObjectsIn3D").ToString()
									};
			// Gives e.g. "/key:… /port:… /showCurrent:True", since bool.ToString yields "True" or
			// "False".
			string argumentsStr = string.Join(" ", argsList);

			var foundAlive = new MQRequestCallback();
			// Timeout value of 500 for the alive check; when it runs out, onTimeOut starts a new
			// process.
			foundAlive.TimeOutValue(500);
			foundAlive.onTimeOut = () =>
			{
				LoadingBoxGateway.Show(WCProject.MainForm, Translation.Txt(CLASS_NAME, "msgConnectingAlnoLor", "Starting ValvaRia 3d"));
				// The using block only releases the Process handle; the started program keeps
				// running.
				using (Process.Start(fileExe, argumentsStr)) { }
				// Blocks the calling thread for two seconds while the loading box stays shown.
				Thread.Sleep(2000);
				LoadingBoxGateway.Close(false);
			};
			foundAlive.IsResultReceived = () =>
			{
				// Check if ValvaRia 3D was found as alive
				if (MQHandler.GetInstance().IsApplicationAlive(projectPK, ApplicationEnum.VX3D))
				{
					MQHandler.GetInstance().Publish(projectPK.ToString(), "show3D");
					return true;
				}
				return false;
			};
			MQHandler.GetInstance().AddRequestCallback(foundAlive);
		}
	}
}
