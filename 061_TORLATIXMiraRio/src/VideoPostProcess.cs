/*
 * Runs an external post-processing program on a recorded video and relays its reports as
 * PostProcessMessage events. StartOSDPostProcess opens a mailslot pair whose names share a fresh
 * Guid and writes clip and observation data into a configuration document. It then launches the
 * program with that document's path and the Guid as arguments. Incoming mailslot text is parsed
 * into events, and process exit raises ProcessExit. GetVPPSetting and SetVPPSetting map the
 * overlay settings enum onto stored settings.
 */
using TORLATIX.Core;
using TORLATIX.Core.Comm;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
   /// <summary>
   /// Input for StartOSDPostProcess. Observations must be non-null, because its Count is logged and
   /// it is enumerated there.
   /// </summary>
   public class PostOSDData
   {
      public string SectionName { get; set; }
      public string SectionData { get; set; }
      public string ProjectBar { get; set; }
      public string SourceVideoPath { get; set; }
      public string DestinationVideoPath { get; set; }
      public List<PostOsdObservation> Observations { get; set; }
   }

   public class PostOsdObservation
   {
      /// <summary>
      /// Written to the configuration as total seconds.
      /// </summary>
      public TimeSpan Time { get; set; }
      public string Text { get; set; }
   }

   /// <summary>
   /// This calss is a client for VideoPostProcess application.
   /// VideoPostProcess application is started to process the video after recording.
   /// </summary>
   public class VideoPostProcess
   {
      private const string CLASS_NAME = "VideoPostProcess";
      private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.VIDEO;
      private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.INF1;
      private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.WRN1;
      private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.ERR1;

      private const string CONFIG_SECTION = "VideoPostProcess";

      /// <summary>
      /// Created anew by each StartOSDPostProcess call. CancelPostProcess and Close send through
      /// whichever instance was created last.
      /// </summary>
      private clsMailslotComm m_MailsSlot;
      /// <summary>
      /// Fresh per start. It suffixes both mailslot names and is passed as the second command-line
      /// argument.
      /// </summary>
      private Guid m_MailslotGuid;
      private Encoding m_Encoding;

      /// <summary>
      /// Set per start, then disposed and cleared by P_Exited when the process ends.
      /// </summary>
      private Process m_p;
      private clsConfiguration m_cfg;
      /// <summary>
      /// Name of the configuration document handed to the program. It is either fixed or carries a
      /// timestamp, depending on UniqueConfigFiles.
      /// </summary>
      private string m_cfgPostProcessName;


      public enum enmVPPSettings
      { 
         ObservationDisplayTime, 
         ObservationDisplayLine,
         ObservationLeftBorder,
         ObservationRightBorder,
         ProjectBarDisplayLine,
         SecDataDisplayLine,
         ProjectBarWithSecData,
         DescWithSecData,
         SectionDataAtStart,
         PermanentProjectBar,
         SecDataDisplayTime
      };

      public enum enmErrorCodes
      {
         none = 0,
         ConfigFileNotFound = 1,
         ClipNotFound = 2,
         ClipFormatNotSupported = 3
      }

      /// <summary>
      /// Values 1 to 4 are parsed from incoming messages, and 1000 and above are sent out. Both
      /// directions use the decimal number as text.
      /// </summary>
      public enum enmMailslotCommands
      {
         ProcessProgress = 1,
         ProcessFinished = 2,
         ProcessCancelled = 3,
         ProcessError = 4,
         CloseApp = 1000,
         CancelProcess = 1001
      }

      /// <summary>
      /// Event-side counterparts of the mailslot commands. ProcessExit has no mailslot value; it
      /// comes from the process Exited event.
      /// </summary>
      public enum enmVideoPostProcessMessages
      {
         none,
         ProcessProgress,
         ProcessFinished,
         ProcessCancelled,
         ProcessError,
         ProcessExit
      }

      /// <summary>
      /// value carries the number from the message's second field for progress and error, and 0
      /// otherwise. o is null in every call shown.
      /// </summary>
      public delegate void PostProcessMessageEvent(enmVideoPostProcessMessages msg, int value, object o);
      public event PostProcessMessageEvent PostProcessMessage;

      /// <summary>
      /// Full mailslot names are "&lt;prefix&gt;_&lt;guid&gt;", built with the per-run Guid in
      /// StartOSDPostProcess.
      /// </summary>
      public static string PrefixMailslotToPostProcess { get { return "AppToVideoPostProcess"; } }
      public static string PrefixMailslotFromPostProcess { get { return "VideoPostProcessToApp"; } }

      public VideoPostProcess()
      {
      }

      public ReturnCodes StartOSDPostProcess(PostOSDData data, bool configMode)
      {
         m_cfg = new clsConfiguration(clsCore.RunningAppName);

         int ret;
         // When false, every run reuses the same configuration name, which is why the sections are
         // deleted before writing below.
         bool uniqueConfig = m_cfg.GetBool(CONFIG_SECTION, "UniqueConfigFiles", false);

         m_MailsSlot = new clsMailslotComm();
         m_Encoding = Encoding.UTF8;
         m_MailslotGuid = Guid.NewGuid();

         m_MailsSlot.DataEncoding = m_Encoding;
         m_MailsSlot.DataTransferMode = clsMailslotComm.enmDataTransferMode.text;

         // Handlers are attached before Init, so they are already in place once the mailslots
         // exist.
         m_MailsSlot.evDataArrived += new clsMailslotComm.DataArrivedEvent(MailsSlot_evDataArrived);
         m_MailsSlot.evTelegramSent += new clsMailslotComm.TelegramSentEvent(MailsSlot_evTelegramSent);

         // The first name is the outgoing slot and the second the incoming one. Any nonzero result
         // aborts the start before anything is written or launched.
         ret = m_MailsSlot.Init(CONFIG_SECTION, string.Format("{0}_{1}", PrefixMailslotToPostProcess, m_MailslotGuid),
                                                         string.Format("{0}_{1}", PrefixMailslotFromPostProcess, m_MailslotGuid) );
         if(ret != 0)
         {
            clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "Can't initialize the mailslot communication");
            return ReturnCodes.VideoPostProcess;
         }

         // An empty setting falls back to a relative development path. File.Exists resolves
         // relative paths against the current working directory.
         string PostProcessApp = ((string)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.VideoPostProcessApp)).Trim();
         if(PostProcessApp.Length == 0)
         {
            PostProcessApp = @"..\..\..\VideoPostProcess\bin\Debug\VideoPostProcess.exe";
         }
         if(!File.Exists(PostProcessApp))
         {
            clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "App does not exist: " + PostProcessApp);
            return ReturnCodes.VideoPostProcess;
         }

         clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "Section name: " + data.SectionName);
         clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "Source video: " + data.SourceVideoPath);
         clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "Destination video: " + data.DestinationVideoPath);
         clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, string.Format("Number of observations: {0}", data.Observations.Count));


         // Example: "VideoPostProcess" when uniqueConfig is false, otherwise "VideoPostProcess_"
         // followed by clsDT.NowStrExact().
         m_cfgPostProcessName = "VideoPostProcess" + (uniqueConfig ? "_" + clsDT.NowStrExact() : "");

         clsConfiguration VPPConfig = new clsConfiguration(m_cfgPostProcessName);
         // Clearing both sections keeps stale keys from a reused document from surviving, such as
         // ObservationText5 left over from a longer earlier list.
         VPPConfig.DeleteSection("Common");
         VPPConfig.DeleteSection("Clip1");
         VPPConfig.Set("Common", "ConfigMode", configMode);
         VPPConfig.Set("Common", "cfgName", m_cfgPostProcessName);
         VPPConfig.Set("Clip1", "SectionName", data.SectionName);
         VPPConfig.Set("Clip1", "SectionData", data.SectionData);
         VPPConfig.Set("Clip1", "ProjectBar", data.ProjectBar);
         VPPConfig.Set("Clip1", "ClipNameSrc", data.SourceVideoPath);
         VPPConfig.Set("Clip1", "ClipNameDst", data.DestinationVideoPath);

         // Keys are numbered from 1: ObservationText1/ObservationTime1, then 2, and so on. A time
         // of 1 min 30.5 s is stored as 90.5.
         int i = 1;
         foreach (PostOsdObservation postObs in data.Observations)
         {
            VPPConfig.Set("Clip1", "ObservationText" + i.ToString(), postObs.Text);
            VPPConfig.Set("Clip1", "ObservationTime" + i.ToString(), postObs.Time.TotalSeconds);
            i++;
         }

         m_p = new Process();
         try
         {
            m_p.StartInfo.FileName = PostProcessApp;
            // The configuration path is quoted so spaces in it stay one argument; the Guid follows
            // as the second argument.
            m_p.StartInfo.Arguments = string.Format("\"{0}\" {1}", VPPConfig.DocumentFullName, m_MailslotGuid );
            // Without this, Process does not raise Exited and P_Exited would never run.
            m_p.EnableRaisingEvents = true;
            m_p.Exited += P_Exited;
            m_p.Start();
         }
         catch(Exception ex)
         {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "Can't start video post process:" + PostProcessApp, ex);
            // The mailslot initialized above stays open on this failure path.
            return ReturnCodes.Exception;
         }

         return ReturnCodes.OK;
      }

      /// <summary>
      /// Process raises Exited on a thread-pool thread unless SynchronizingObject is set, so
      /// PostProcessMessage handlers may run off the UI thread here.
      /// </summary>
      private void P_Exited(object sender, EventArgs e)
      {
         m_p.Exited -= P_Exited;
         clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "Post process exited");


         // Raised before the process object is disposed, so ProcessExit is reported even if no
         // finished or cancelled message arrived.
         PostProcessMessage?.Invoke(enmVideoPostProcessMessages.ProcessExit, 0, null);

         m_p.Dispose();
         m_p = null;
      }

      /// <summary>
      /// Queued like every telegram (the mailslot link has no priorities), with the command as its
      /// telegram id. Requires a prior successful StartOSDPostProcess, because the mailslot is created there.
      /// </summary>
      public void CancelPostProcess()
      {
         // The telegram body is only the command number as text, e.g. "1001".
         string telegramToSend = string.Format("{0}", (int)enmMailslotCommands.CancelProcess);
         m_MailsSlot.AddTelegramToQueue(telegramToSend, 0, 0, (int)enmMailslotCommands.CancelProcess, 0);
      }

      public void Close()
      {
         string telegramToSend = string.Format("{0}", (int)enmMailslotCommands.CloseApp);
         m_MailsSlot.AddTelegramToQueue(telegramToSend, 0, 0, (int)enmMailslotCommands.CloseApp, 0);
      }

      private void MailsSlot_evTelegramSent(int TelegramID, int UniqueID)
      {
      }

      /// <summary>
      /// Expected text is "command;value". For example, "1;42" raises ProcessProgress with 42, and
      /// "2" raises ProcessFinished.
      /// </summary>
      private void MailsSlot_evDataArrived(byte[] data)
      {
         enmMailslotCommands command;
         int value;

         string message = m_Encoding.GetString(data);
         clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "Message from ProstProcess: " + message);

         try
         {
            string[] fields = message.Split(';');
            command = (enmMailslotCommands)int.Parse(fields[0]);
            // Command numbers without a case here, including the outgoing 1000 and 1001, are
            // ignored without logging.
            switch (command)
            {
               case enmMailslotCommands.ProcessProgress:
                  value = int.Parse(fields[1]);
                  PostProcessMessage?.Invoke(enmVideoPostProcessMessages.ProcessProgress, value, null);
                  break;

               case enmMailslotCommands.ProcessFinished:
                  PostProcessMessage?.Invoke(enmVideoPostProcessMessages.ProcessFinished, 0, null);
                  break;

               case enmMailslotCommands.ProcessCancelled:
                  PostProcessMessage?.Invoke(enmVideoPostProcessMessages.ProcessCancelled, 0, null);
                  break;

               case enmMailslotCommands.ProcessError:
                  // A missing or non-numeric second field throws here; the catch logs it and no
                  // event is raised.
                  value = int.Parse(fields[1]);
                  PostProcessMessage?.Invoke(enmVideoPostProcessMessages.ProcessError, value, null);
                  break;
            }
         }
         catch (Exception ex)
         {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "", ex);
         }

      }

      /// <summary>
      /// Returns a boxed int or bool depending on the key. Every enum member has a case, so null
      /// comes back only for an integer cast to this enum outside its defined values.
      /// </summary>
      public static object GetVPPSetting(enmVPPSettings setting)
      {
         switch (setting)
         {
            case enmVPPSettings.ObservationDisplayTime: return (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationDisplayTime);
            case enmVPPSettings.ObservationDisplayLine: return (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationDisplayLine);
            case enmVPPSettings.ObservationLeftBorder: return (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationLeftBorder);
            case enmVPPSettings.ObservationRightBorder: return (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationRightBorder);
            case enmVPPSettings.ProjectBarDisplayLine: return (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarDisplayLine);
            case enmVPPSettings.SecDataDisplayLine: return (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.SecDataDisplayLine);
            case enmVPPSettings.ProjectBarWithSecData: return (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarWithSecData);
            case enmVPPSettings.DescWithSecData: return (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DescWithSecData);
            case enmVPPSettings.SecDataDisplayTime: return (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.SecDataDisplayTime);
					case enmVPPSettings.SectionDataAtStart: return (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.SectionDataAtStart);
					case enmVPPSettings.PermanentProjectBar: return (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PermanentProjectBar);
			}
         return null;
      }

      /// <summary>
      /// value goes to Settings unchecked and uncast, and the third argument is always an empty
      /// string. Unknown enum values do nothing.
      /// </summary>
      public static void SetVPPSetting(enmVPPSettings setting, object value)
      {
         switch (setting)
         {
            case enmVPPSettings.ObservationDisplayTime: Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationDisplayTime, value, ""); break;
            case enmVPPSettings.ObservationDisplayLine: Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationDisplayLine, value, ""); break;
            case enmVPPSettings.ObservationLeftBorder: Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationLeftBorder, value, ""); break;
            case enmVPPSettings.ObservationRightBorder: Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationRightBorder, value, ""); break;
            case enmVPPSettings.ProjectBarDisplayLine: Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarDisplayLine, value, ""); break;
            case enmVPPSettings.SecDataDisplayLine: Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.SecDataDisplayLine, value, ""); break;
            case enmVPPSettings.ProjectBarWithSecData: Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarWithSecData, value, ""); break;
            case enmVPPSettings.DescWithSecData: Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DescWithSecData, value, ""); break;
            case enmVPPSettings.SecDataDisplayTime: Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.SecDataDisplayTime, value, ""); break;
				case enmVPPSettings.SectionDataAtStart: Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.SectionDataAtStart, value, ""); break;
				case enmVPPSettings.PermanentProjectBar: Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PermanentProjectBar, value, ""); break;
			}
		}
	}
}
