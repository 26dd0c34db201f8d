/*
 * Coordinates one sonar recorder window and one sonar viewer window for the active section,
 * lateral or manhole of the current project. StartRecorder finds the active inspection and its
 * observation, asks before adding to existing sonar data, creates a uniquely named folder under
 * the module sonar path and opens a recording frmSonar. The recorder's close handler either
 * deletes the empty folder or registers the folder name as a new sonar scan, and its snapshot
 * handler stores waterfall images as observation photos. StartViewer gets a data folder from
 * GetViewerDataPath and opens a viewing frmSonar, which the video form drives through
 * SetViewerPositionTime and SetSyncVideo and which closes on project-close or selection-change
 * messages. Both windows share the static entity context, which must be assigned before any
 * observation search runs and which the cleanup helpers clear.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Tech.Multimedia;

using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using InspectionObject = TORLATIX.MiraRio.ValvaRiaCOMM.InspectionObjects;

namespace TORLATIX.ValvaRia.Unfolding
{
  public static class Sonar
  {
    /// <summary>
    /// Used as the translation scope for the overwrite prompt and as the class name in the
    /// observation search logs; the other log calls use CLASSNAME_LOG.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Unfolding.Sonar";
    private const string CLASSNAME_LOG = "Sonar";
    private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.UC;

    /// <summary>
    /// Non-null while the recorder window is open: StartRecorder sets it and only the form's closed
    /// handler resets it. IsRecorderRunning and the duplicate-start check test it.
    /// </summary>
    private static frmSonar m_SonarRecorder;
    /// <summary>
    /// Non-null while the viewer window is open: StartViewer sets it and only the viewer's closed
    /// handler resets it. Position and sync calls are ignored while it is null.
    /// </summary>
    private static frmSonar m_SonarViewer;
    /// <summary>
    /// Absolute recording folder, ModuleSonarPath joined with m_RelDataPathRecorder; the close
    /// handler inspects it and deletes it when it is empty.
    /// </summary>
    private static string m_DataPathRecorder;
    /// <summary>
    /// Folder name alone (sanitized object key plus a new GUID), passed to SaveNewSonarScan so the
    /// scan is registered relative to the module sonar path.
    /// </summary>
    private static string m_RelDataPathRecorder;
    /// <summary>
    /// Shared by recorder and viewer. The observation searches and the manhole lookup query it, so
    /// StartRecorder or StartViewer must assign it first. CleanUpRecorder clears it
    /// unconditionally; CleanUpViewer clears it only when no recorder is open.
    /// </summary>
    private static WCUSEREntities _context;

    /// <summary>
    /// the observation where the recorder shall save data
    /// </summary>
    private static SECOBS m_secobsRecorder;
    /// <summary>
    /// the observation where the recorder shall save data
    /// </summary>
    private static NODOBS m_nodobsRecorder;
    /// <summary>
    /// Kind of object being recorded, fixed in StartRecorder from ActiveSecLatNod. The snapshot and
    /// close handlers switch on it to choose the SEC or NOD tables, and CleanUpRecorder does not
    /// reset it.
    /// </summary>
    private static InspectionObject m_InspObjectRecorder;

    /// <summary>
    /// sonar recorder is running?
    /// </summary>
    public static bool IsRecorderRunning
    {
      get { return m_SonarRecorder != null; }
    }

    /// <summary>
    /// sonar viewer is running?
    /// </summary>
    public static bool IsViewerRunning
    {
      get { return m_SonarViewer != null; }
    }

    /// <summary>
    /// Checks, if there is sonar data of the current inspection
    /// </summary>
    public static bool ViewerDataAvailable
    {
      // The context is checked first because GetViewerDataPath searches observations through it
      // and would otherwise dereference a null context.
      get { return _context != null && GetViewerDataPath() != null; }
    }

    /// <summary>
    /// to be called from the Backscan base form when positions change in video (currently not required, due polling)
    /// </summary>
    /// <param name="videoTime"></param>
    /// <param name="observationID"></param>
    public static void SetRecorderData(TimeSpan videoTime, Guid observationID)
    {
    }

    /// <summary>
    /// to be called from the ValvaRia video form when positions change in video
    /// </summary>
    /// <param name="videoTimeSec">current video time in sec</param>
    public static void SetViewerPositionTime(double videoTimeSec)
    {
      // Position updates also arrive while no viewer is open, and they are dropped.
      if(m_SonarViewer == null)
        return;

      m_SonarViewer.ctlSonar1.SetViewerPosition(videoTimeSec, 0);
    }

    /// <summary>
    /// Sets the video file with all index data to synchronizes the sonar timeline with touch positions on the ui
    /// </summary>
    /// <param name="clipFileName"></param>
    public static void SetSyncVideo(string clipFileName)
    {
      if(m_SonarViewer == null)
        return;

      // set sync data
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "SetSyncVideo", "Video file: " + clipFileName);

      // Index data is read in metres with distances made continuous. A false result returns before
      // SetViewerSyncData, so the viewer keeps whatever sync data it had.
      var videoClip = new clsClipIndexData(clipFileName);
      if (videoClip.ReadDataAndMakeContinuousDistances(clsUC.enmMeasureUnit.m) == false)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "SetSyncVideo", "Video index file missing or invalid");
        return;
      }
      
      // Only "ft" and "m" are recognised, in any letter case. Any other unit is logged and treated
      // as metres, so the viewer still receives sync data.
      var unit = WCProject.CurrentProject.ProjectUnit().ToLowerInvariant();
      clsUC.enmMeasureUnit uc;
      if (unit == "ft")
      {
        uc = clsUC.enmMeasureUnit.ft;
      }
      else if (unit == "m")
      {
        uc = clsUC.enmMeasureUnit.m;
      }
      else
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "SetSyncVideo", "unknown project unit: " + unit);
        uc = clsUC.enmMeasureUnit.m;
      }
      m_SonarViewer.ctlSonar1.SetViewerSyncData(videoClip, uc);
        
    }

    /// <summary>
    /// Starts the recorder window and data recording
    /// </summary>
    public static void StartRecorder(IWin32Window owner, WCUSEREntities context, MiraRio.ValvaRiaCOMM wcc)
    {
      var dataStored = false;
      // The context is stored before the running check, so even a rejected second start replaces
      // the shared context.
      _context = context;

      // don't start a new sonar recorder if it is already running
      if (m_SonarRecorder != null)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartRecorder", "The sonar recorder is already running.");
        TORLATIX.Core.ProgressNotification.ProgressSimple(null, 0, "The sonar recorder is already running.");
        return;
      }

      if (WCProject.CurrentProject == null)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartRecorder", "CurrentProject == null");
        return;
      }

      // SEC, LAT and NOD map to Section, Lateral and Manhole. Any other value sets the kind to
      // none and returns without opening a window.
      var dir = WCProject.CurrentProject.ActiveSecLatNod.ToUpperInvariant();
      switch (dir)
      {
        case "SEC":
          m_InspObjectRecorder = InspectionObject.Section;
          break;
        case "LAT":
          m_InspObjectRecorder = InspectionObject.Lateral;
          break;
        case "NOD":
          m_InspObjectRecorder = InspectionObject.Manhole;
          break;
        default:
          m_InspObjectRecorder = InspectionObject.none;
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartRecorder", "Unknown: " + dir);
          return;
      }

      SECINSP secinsp = null;
      NODINSP nodinsp = null;
      string OBJ_Key = string.Empty;

      TORLATIX.ValvaRia.Data.EFModelCreation.ICurrentData cp = WCProject.CurrentProject.ProjectModel;

      // Sections and laterals both use the SECINSP/SECOBS tables; only the inspection getter
      // differs.
      if (m_InspObjectRecorder == InspectionObject.Section)
        secinsp = cp.GetSectionInspection();
      else if (m_InspObjectRecorder == InspectionObject.Lateral)
        secinsp = cp.GetLateralInspection();
      else if (m_InspObjectRecorder == InspectionObject.Manhole)
        nodinsp = WCProject.CurrentProject.ProjectModel.GetNodeInspection();

      // Every failure in this switch jumps to default, which leaves dataStored false so the common
      // cleanup below runs. Reaching break with dataStored true means an observation and an object
      // key were found.
      switch (m_InspObjectRecorder)
      {
        case InspectionObject.Lateral:
        case InspectionObject.Section:
          if (secinsp == null)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartRecorder", "secInspObject == null");
            goto default;
          }

          // The chosen observation will own the new scan, and it is kept for the close handler.
          m_secobsRecorder = FindSonarSecObs(secinsp);
          if (m_secobsRecorder == null)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartRecorder", "m_secobsRecorder == null");
            TORLATIX.Core.ProgressNotification.ProgressSimple(null, 0, "There are no observations");
            CleanUpRecorder();
            return;
          }

          // Any non-deleted SON media on the observation brings up a prompt that defaults to No.
          // Declining cleans up and opens nothing.
          if (FindExistingScan(m_secobsRecorder) > 0)
          {
            if (TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(TORLATIX.Core.Translation.Txt(CLASS_NAME, "Ask_OverwriteSonarData", "Do you want to overwrite existing sonar data?"),
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
              CleanUpRecorder();
              return;
            }
          }

          if (secinsp == null)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartRecorder", "secinsp == null");
            goto default;
          }
          else
          {
            // The key comes from the section or lateral itself, not from the inspection, and names
            // the recording folder.
            SECTION sec = m_InspObjectRecorder == InspectionObject.Section ? cp.GetSection() : cp.GetLateral();
            if (sec == null)
            {
              clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartRecorder", "BaseObjects.IsValid(sec) == false");
              goto default;
            }
            else
            {
              OBJ_Key = sec.OBJ_Key;
              dataStored = true;
            }
          }
          break;

        case InspectionObject.Manhole:
          if (nodinsp == null)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartRecorder", "nodInspObject == null");
            goto default;
          }

          m_nodobsRecorder = FindSonarNodObs(nodinsp);
          if (m_nodobsRecorder == null)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartRecorder", "m_nodobsRecorder == null");
            TORLATIX.Core.ProgressNotification.ProgressSimple(null, 0, "There are no observations");
            CleanUpRecorder();
            return;
          }

          if (FindExistingScan(m_nodobsRecorder) > 0)
          {
            if (TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(TORLATIX.Core.Translation.Txt(CLASS_NAME, "Ask_OverwriteSonarData", "Do you want to overwrite existing sonar data?"),
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
              CleanUpRecorder();
              return;
            }
          }

          // A manhole is resolved through the context by the inspection's node foreign key, rather
          // than through the project model.
          NODE node = _context.NODE.FirstOrDefault(n => n.OBJ_PK == nodinsp.INS_Node_FK);
          if (node == null)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartRecorder", "BaseObjects.IsValid(nod) == false");
            goto default;
          }
          else
          {
            OBJ_Key = node.OBJ_Key;
            dataStored = true;
          }
          break;

        default:
          break;
      }

      if(!dataStored)
      {
        CleanUpRecorder();
        return;
      }

      // A found object can still carry a null key. No folder can be named without it, so recording
      // is refused.
      if (OBJ_Key == null)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartRecorder", "OBJ_Key == null");
        TORLATIX.Core.ProgressNotification.ProgressSimple(null, 0, "The current section/node has no name");
        CleanUpRecorder();
        return;
      }

      // to find data later
      m_DataPathRecorder = WCProject.CurrentProject.Directory.ModuleSonarPath;

      // Characters that are invalid in file names become split points and are rejoined with
      // underscores; for example, on Windows the key "A/B" gives "A_B". The GUID suffix then makes
      // each recording folder unique, so recording the same object again never reuses an earlier
      // folder.
      m_RelDataPathRecorder = String.Join("_", OBJ_Key.Split(Path.GetInvalidFileNameChars()));

      m_RelDataPathRecorder = m_RelDataPathRecorder + "_" + Guid.NewGuid().ToString();
      m_DataPathRecorder = Path.Combine(m_DataPathRecorder, m_RelDataPathRecorder);

      // The folder is created up front so the close handler can tell from its contents whether the
      // recorder produced anything.
      Directory.CreateDirectory(m_DataPathRecorder);

      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartRecorder", "Sonar recording to folder: " + m_DataPathRecorder);

      //start the recorder
      m_SonarRecorder = new frmSonar(wcc, false, m_DataPathRecorder);
      // The closed handler resets m_SonarRecorder and registers the data, so it is attached before
      // Show.
      m_SonarRecorder.EvFormClosed += m_SonarRecorder_EvFormClosed;
      m_SonarRecorder.EvTakeSnapshot += m_SonarRecorder_EvTakeSnapshot;

      m_SonarRecorder.Show(owner);
    }

    /// <summary>
    /// Starts the viewer window and data loading
    /// </summary>
    public static void StartViewer(IWin32Window owner, WCUSEREntities context)
    {
      _context = context;

      // don't start a new sonar viewer if it is already running
      if (m_SonarViewer != null)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "StartViewer", "The sonar viewer is already running.");
        TORLATIX.Core.ProgressNotification.ProgressSimple(null, 0, "The sonar viewer is already running.");
        return;
      }

      // The lookup runs against the context just assigned; a null result cleans up and opens no
      // window.
      string path2Data = GetViewerDataPath();
      if (path2Data == null)
      {
        TORLATIX.Core.ProgressNotification.ProgressSimple(null, 0, "No sonar data found");
        CleanUpViewer();
        return;
      }

      TORLATIX.Core.ProgressNotification.ProgressSimple(null, 0, "Loading sonar viewer");

      //start the viewer
      m_SonarViewer = new frmSonar(null, true, path2Data);
      m_SonarViewer.EvFormClosed += m_SonarViewer_EvFormClosed;

      m_SonarViewer.Show(owner);

      // Subscribed only after the viewer opens, and removed again in the viewer's closed handler.
      TORLATIX.Core.Messaging.NewMessage += Messaging_NewMessage_forViewer;
    }

    /// <summary>
    /// to enable auto close the form
    /// </summary>
    private static void Messaging_NewMessage_forViewer(object sender, TORLATIX.Core.Messages message, params object[] args)
    {
      // The object type is the first argument's runtime type or, when that argument is null, the
      // second argument taken as a Type.
      Type objType = null;
      if (args.Length > 0)
      {
        if (args[0] != null)
          objType = args[0].GetType();
        else
          objType = (Type)args[1];
      }
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "Messaging_NewMessage_forViewer",
        "Message: " + message.ToString() + ", " + (objType != null ? objType.ToString() : "objType == null"));

      switch (message)
      {
        // Close raises the viewer's closed handler, which unsubscribes from messages and releases
        // the form.
        case TORLATIX.Core.Messages.CloseAllProjects:
          if (m_SonarViewer != null)
            m_SonarViewer.Close();
          break;

        // Selecting another section, section inspection, node or node inspection closes the
        // viewer, whose data was loaded for the earlier selection.
        case TORLATIX.Core.Messages.DataLoadRequest: // active item changed (rClickMgr)
          if (args[0] != null)
            objType = args[0].GetType();
          else
            objType = (Type)args[1];

          if ((objType == typeof(TORLATIX.ValvaRia.Data.EF.SECTION) || objType == typeof(TORLATIX.ValvaRia.Data.EF.SECINSP) ||
            objType == typeof(TORLATIX.ValvaRia.Data.EF.NODE) || objType == typeof(TORLATIX.ValvaRia.Data.EF.NODINSP))
            && m_SonarViewer != null)
          {
            m_SonarViewer.Close();
          }
          break;
      }
    }

    /// <summary>
    /// The event handler for sonar data snapshots
    /// </summary>
    /// <param name="sonarImage">waterfall image</param>
    private static void m_SonarRecorder_EvTakeSnapshot(System.Drawing.Image sonarImage)
    {
      // A snapshot targets the observation currently selected in the project model, not
      // m_secobsRecorder or m_nodobsRecorder chosen at start; only the kind comes from
      // m_InspObjectRecorder.
      SECOBS secobs = null;
      NODOBS nodobs = null;
      string folder = "";
      string OBJ_Key_Self = "";
      string ommType = "SP";
      bool takeSnapshot = false;

      TORLATIX.ValvaRia.Data.EFModelCreation.ICurrentData cp = WCProject.CurrentProject.ProjectModel;

      switch (m_InspObjectRecorder)
      {
        case InspectionObject.Section:
          secobs = cp.GetSectionObservation();
          folder = "Sec";
          // A missing section leaves an empty key, and the file name then begins with the
          // underscore.
          OBJ_Key_Self = cp.GetSection()?.OBJ_Key ?? string.Empty;
          break;
        case InspectionObject.Lateral:
          secobs = cp.GetLateralObservation();
          folder = "Sec";
          OBJ_Key_Self = cp.GetLateral()?.OBJ_Key ?? string.Empty;
          break;
        case InspectionObject.Manhole:
          nodobs = WCProject.CurrentProject.ProjectModel.GetNodeObservation();
          folder = "Nod";
          OBJ_Key_Self = WCProject.CurrentProject.ProjectModel.GetNode()?.OBJ_Key ?? string.Empty;
          break;
      }

      // Without a current observation the image is discarded and nothing is written.
      if (secobs == null && nodobs == null)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "m_SonarRecorder_EvTakeSnapshot", "observation == null");
        return;
      }

      switch (m_InspObjectRecorder)
      {
        case InspectionObject.Lateral:
        case InspectionObject.Section:
          List<SECOBSMM> secobsMM = _context.SECOBSMM.Where(media => media.OMM_Observation_FK == secobs.OBS_PK && media.OMM_Type == ommType).ToList();
          if (secobsMM != null && secobsMM.Count > 0)
            takeSnapshot = true;
          break;
        case InspectionObject.Manhole:
          List<NODOBSMM> nodobsMM = _context.NODOBSMM.Where(media => media.OMM_Observation_FK == nodobs.OBS_PK && media.OMM_Type == ommType).ToList();
          if (nodobsMM != null && nodobsMM.Count > 0)
            takeSnapshot = true;
          break;
      }

      // Laterals share the Sec picture folder with sections.
      string picPath = Path.Combine(WCProject.CurrentProject.Directory.PicturePath, folder);
      // The name is the sanitized key plus the local time down to milliseconds
      // (yyyyMMdd_HHmmss_fff), so snapshots taken in quick succession get distinct names.
      string fileName = String.Join("_", OBJ_Key_Self.Split(Path.GetInvalidFileNameChars())) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
      string fullName = Path.Combine(picPath, fileName + ".jpg");
      sonarImage.Save(fullName, System.Drawing.Imaging.ImageFormat.Jpeg);

      switch (m_InspObjectRecorder)
      {
        case InspectionObject.Lateral:
        case InspectionObject.Section:
          // The saved JPEG is attached to the observation with media type SP.
          WCProject.CurrentProject.SaveNewPhoto(secobs, fullName, ommType);
          break;
        case InspectionObject.Manhole:
          WCProject.CurrentProject.SaveNewPhoto(nodobs, fullName, ommType);
          break;
      }
    }

    /// <summary>
    /// The event handler for sonar recorder form closing
    /// </summary>
    private static void m_SonarRecorder_EvFormClosed(object sender, EventArgs e)
    {
      // Clearing the reference makes IsRecorderRunning false, so a new recording can start.
      m_SonarRecorder.Dispose();
      m_SonarRecorder = null;

      // A folder with neither files nor subfolders means nothing was recorded, so the folder is
      // deleted and no scan is registered.
      if (Directory.GetFiles(m_DataPathRecorder).Length == 0 && Directory.GetDirectories(m_DataPathRecorder).Length == 0)
      {
        Directory.Delete(m_DataPathRecorder);

        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "m_SonarRecorder_EvFormClosed", "The sonar recorder did not create any data");
        TORLATIX.Core.ProgressNotification.ProgressSimple(null, 0, "The sonar recorder did not create any data");
      }
      else
      {
        int scanCounter = Directory.GetFiles(m_DataPathRecorder, "*.scnb").Length;

        switch (m_InspObjectRecorder)
        {
          case InspectionObject.Lateral:
          case InspectionObject.Section:
            // Registers the relative folder name as a new sonar scan on the observation that
            // StartRecorder chose.
            WCProject.CurrentProject.SaveNewSonarScan(m_secobsRecorder, m_RelDataPathRecorder);
            break;
          case InspectionObject.Manhole:
            WCProject.CurrentProject.SaveNewSonarScan(m_nodobsRecorder, m_RelDataPathRecorder);
            break;
        }

      }

      // Runs on both branches and drops the context and the stored observations.
      CleanUpRecorder();
    }

    /// <summary>
    /// The event handler for sonar viewer form closing
    /// </summary>
    private static void m_SonarViewer_EvFormClosed(object sender, EventArgs e)
    {
      // Unsubscribed before disposal so that later messages no longer reach a viewer that is gone.
      TORLATIX.Core.Messaging.NewMessage -= Messaging_NewMessage_forViewer;

      m_SonarViewer.Dispose();
      m_SonarViewer = null;

      CleanUpViewer();
    }

    /// <summary>
    /// Returns the first non-deleted observation of the inspection, in query order, that has any
    /// non-deleted SON media row. If none has one, it returns the observation with the earliest
    /// OBS_TimeStamp: for example, A at 10:05 and B at 09:30, neither with SON media, gives B. A
    /// null timestamp makes the comparison false and never wins, so the result is null when no
    /// observation has sonar data or a timestamp.
    /// </summary>
    private static SECOBS FindSonarSecObs(SECINSP secinsp)
    {
      System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
      // find last sonar data
      List<SECOBS> secobsDesc = _context.SECOBS.Where(secobs => secobs.OBS_Inspection_FK == secinsp.INS_PK && secobs.OBS_Deleted == null).ToList();
      // All non-deleted SON media rows in the context are loaded once, across every observation,
      // and matched to the observations in memory by key.
      List<SECOBSMM> secobsMM = _context.SECOBSMM.Where(obsMM => obsMM.OMM_Deleted == null && obsMM.OMM_Type == "SON").ToList();

      DateTime timestamp = DateTime.MaxValue;
      SECOBS obsFirst = null;
      foreach (var obs in secobsDesc)
      {
        foreach (var obsMM in secobsMM)
        {
          if (obsMM.OMM_Observation_FK == obs.OBS_PK)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UC, CLASS_NAME, "FindSonarSecObs",
              string.Format("Sonar data found in obs: {0}; obs timestamp: {1}; data timestamp: {2}", obs, obs.OBS_TimeStamp, obsMM.OMM_TimeStamp));
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UC, CLASS_NAME, "FindSonarSecObs",
              string.Format("Time for searching [ms]: {0}", sw.ElapsedMilliseconds));
            return obs; // there may be multiple sonar instances in one observation
          }
        }
        // may happen that a user do not maintain the timestamp so fake one if needed
        if (obs.OBS_TimeStamp < timestamp)
        {
          // The cast holds because the comparison above is true only for a non-null timestamp.
          timestamp = (DateTime)obs.OBS_TimeStamp;
          obsFirst = obs;
        }
      }

      if (obsFirst != null)
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UC, CLASS_NAME, "FindSonarSecObs",
          string.Format("Using obs with lowest timestamp: {0}; obs timestamp: {1}", obsFirst, obsFirst.OBS_TimeStamp));

      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UC, CLASS_NAME, "FindSonarSecObs",
        string.Format("Time for searching [ms]: {0}", sw.ElapsedMilliseconds));
      return obsFirst; // no sonar observation exists yet, create one
    }

    /// <summary>
    /// Uses the same selection rule as FindSonarSecObs on the node tables, without the timing logs.
    /// </summary>
    private static NODOBS FindSonarNodObs(NODINSP nodinsp)
    {
      // find last sonar data
      List<NODOBS> secobsDesc = _context.NODOBS.Where(secobs => secobs.OBS_Inspection_FK == nodinsp.INS_PK && secobs.OBS_Deleted == null).ToList();
      List<NODOBSMM> nodobsMM = _context.NODOBSMM.Where(obsMM => obsMM.OMM_Deleted == null && obsMM.OMM_Type == "SON").ToList();

      DateTime timestamp = DateTime.MaxValue;
      NODOBS obsFirst = null;
      foreach (var obs in secobsDesc)
      {
        foreach (var obsMM in nodobsMM)
        {
          if (obsMM.OMM_Observation_FK == obs.OBS_PK)
            return obs; // there may be multiple sonar instances in one observation
        }
        // may happen that a user do not maintain the timestamp so fake one if needed
        if (obs.OBS_TimeStamp < timestamp)
        {
          timestamp = (DateTime)obs.OBS_TimeStamp;
          obsFirst = obs;
        }
      }
      return obsFirst; // no sonar observation exists yet, create one
    }

    /// <summary>
    /// checks, whether data of a sonar (i.e. sonar observations) already exist
    /// </summary>
    /// <param name="observation">either a SECOBS or NODOBS observation</param>
    /// <returns>number of scans</returns>
    private static int FindExistingScan(EntityObject observation)
    {
      int counter = 0;
      // Dispatch is on the exact runtime type; anything other than SECOBS or NODOBS returns 0.
      Type type = observation.GetType();
      if (type.Equals(typeof(TORLATIX.ValvaRia.Data.EF.SECOBS)))
      {
        Guid obsId = ((TORLATIX.ValvaRia.Data.EF.SECOBS)observation).OBS_PK;
        List<SECOBSMM> sonarObsMMs = _context.SECOBSMM.Where(media => media.OMM_Observation_FK == obsId && media.OMM_Type == "SON").ToList();
        if (sonarObsMMs != null && sonarObsMMs.Count > 0)
        {
          foreach (var obsMM in sonarObsMMs)
          {
            // Rows marked deleted are fetched by the query but are not counted here.
            if (!obsMM.OMM_Deleted.HasValue)
            {
              clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "FindExistingScan", "Existing scan found: " + obsMM.OMM_FilePath);
              counter++;
            }
          }
        }
      }
      else if (type.Equals(typeof(TORLATIX.ValvaRia.Data.EF.NODOBS)))
      {
        Guid obsId = ((TORLATIX.ValvaRia.Data.EF.NODOBS)observation).OBS_PK;
        List<NODOBSMM> sonarObsMMs = _context.NODOBSMM.Where(media => media.OMM_Observation_FK == obsId && media.OMM_Type == "SON").ToList();
        if (sonarObsMMs != null && sonarObsMMs.Count > 0)
        {
          foreach (var obsMM in sonarObsMMs)
          {
            if (!obsMM.OMM_Deleted.HasValue)
            {
              clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "FindExistingScan", "Existing scan found: " + obsMM.OMM_FilePath);
              counter++;
            }
          }
        }
      }
      return counter;
    }

    /// <summary>
    /// Get the data folder for current inspection
    /// </summary>
    /// <returns>data path, null if no data was found</returns>
    public static string GetViewerDataPath()
    {
      // Each failed step returns null: no project, an unknown kind, a missing base folder, no
      // observation, no SON media row, or a scan folder missing on disk.
      var inspObject = InspectionObject.none;
      string dataPath;
      bool dataAvailable = false;

      // Media rows come from the user database client here, while the observation itself is found
      // through the shared context.
      var client = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase;

      var proj = WCProject.CurrentProject;
      if (proj == null)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "GetViewerDataPath", "CurrentProject == null");
        return null;
      }

      var dir = proj.ActiveSecLatNod.ToUpperInvariant();
      switch (dir)
      {
        case "SEC":
          inspObject = InspectionObject.Section;
          break;
        case "LAT":
          inspObject = InspectionObject.Lateral;
          break;
        case "NOD":
          inspObject = InspectionObject.Manhole;
          break;
        default:
          inspObject = InspectionObject.none;
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "GetViewerDataPath", "Unknown: " + dir);
          return null;
      }

      SECINSP secInspObject = null;
      NODINSP nodInspObject = null;

      TORLATIX.ValvaRia.Data.EFModelCreation.ICurrentData cp = WCProject.CurrentProject.ProjectModel;

      switch (inspObject)
      {
        case InspectionObject.Section:
          secInspObject = cp.GetSectionInspection();
          break;
        case InspectionObject.Lateral:
          secInspObject = cp.GetLateralInspection();
          break;
        case InspectionObject.Manhole:
          nodInspObject = cp.GetNodeInspection();
          break;
      }

      // find data
      dataPath = proj.Directory.ModuleSonarPath;
      // The base sonar folder is checked before the database is queried, so a project without that
      // folder reports no data.
      if (!Directory.Exists(dataPath))
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "GetViewerDataPath", "data path does not exist: " + dataPath);
        return null;
      }

      switch (inspObject)
      {
        case InspectionObject.Lateral:
        case InspectionObject.Section:
          if (secInspObject != null)
          {
            SECOBS observation = FindSonarSecObs(secInspObject);
            if (observation == null)
            {
              clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "GetViewerDataPath", "secobs == null");
              return null;
            }

            // Only the first SON row returned by this filtered query is used, so with several
            // scans the viewer opens whichever comes first. Its OMM_FilePath is joined to the base
            // folder.
            SECOBSMM[] obsMMs = client.FindSecObservationByPK(observation.OBS_PK).SECOBSMMS(@"T0.OMM_Type = 'SON'", null, 0, 0);
            if (obsMMs != null && obsMMs.Length > 0)
            {
              dataPath = Path.Combine(dataPath, obsMMs[0].OMM_FilePath);
              dataAvailable = true;
            }
            else
            {
              clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "GetViewerDataPath", "No sonar data found");
            }
          }
          else
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "GetViewerDataPath", "secInspObject == null");
          }
          break;

        case InspectionObject.Manhole:
          if (nodInspObject != null)
          {
            NODOBS observation = FindSonarNodObs(nodInspObject);
            if (observation == null)
            {
              clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "GetViewerDataPath", "nodobs == null");
              return null;
            }

            NODOBSMM[] obsMMs = client.FindNodeObservationByPK(observation.OBS_PK).NODOBSMMS(@"T0.OMM_Type = 'SON'", null, 0, 0);
            if (obsMMs != null && obsMMs.Length > 0)
            {
              dataPath = Path.Combine(dataPath, obsMMs[0].OMM_FilePath);
              dataAvailable = true;
            }
            else
            {
              clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "GetViewerDataPath", "No sonar data found");
            }
          }
          else
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "GetViewerDataPath", "nodInspObject == null");
          }
          break;

        default:
          break;
      }

      // dataAvailable is still false when the inspection or the SON row was missing; those cases
      // were only logged above.
      if (!dataAvailable)
        return null;

      // A registered scan whose folder is no longer on disk counts as no data.
      if (!Directory.Exists(dataPath))
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UC, CLASSNAME_LOG, "GetViewerDataPath", "data path does not exist: " + dataPath);
        return null;
      }

      return dataPath;
    }


    #region helper

    /// <summary>
    /// Drops the context and the stored observations. The kind and the folder paths stay as they
    /// are until the next StartRecorder overwrites them.
    /// </summary>
    private static void CleanUpRecorder()
    {
      _context = null;
      m_secobsRecorder = null;
      m_nodobsRecorder = null;
    }

    /// <summary>
    /// Only the context is cleared, unless the recorder still uses it. The form reference is reset in the closed handler.
    /// </summary>
    private static void CleanUpViewer()
    {
      if (m_SonarRecorder == null)
        _context = null;
    }

    #endregion

  }
}
