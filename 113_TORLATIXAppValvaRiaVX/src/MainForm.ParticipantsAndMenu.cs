/*
 * Part of the main window that deals with the opened project and the ribbon: it converts node
 * observation depths to the job's zero point, makes sure the selected job has a contractor
 * participant, tests a database connection, refreshes report templates, and builds the ribbon menu
 * and macro gallery. The participant methods all work on WCProject.CurrentProject and the job it
 * reports as selected or default. CheckParticipants can hand a participant to
 * CopyDefaultParticipantToProject, and both end in SaveSelectedParticipant, which writes the job
 * link. The menu methods share tlbrManager and the m_macros router.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.Macro;
using TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.RibbonBar;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.GraphDrawing;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.SDK.GIS.ACCAW;
using TORLATIX.ValvaRia.SplashScreen;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.App.ValvaRia.VX
{
  public partial class MainForm : Form, IMainForm
  {
    /// <summary>
    /// Gives a direction to each live node inspection that has none, and rewrites its observation
    /// depths to match. Jobs are cached by id, including null for a missing job and Guid.Empty for
    /// a null foreign key. The same JOB instance is therefore reused, so a zero point set to 3
    /// below is what later inspections of that job see. Node depths and live observations are each
    /// read only once, on first need.
    /// </summary>
    private void UpdateNodeInspectionsFromJob (WCUSEREntities ent)
    {
      Dictionary<Guid, decimal?> depthsByNode = null;
      Dictionary<Guid, JOB> jobsById = new Dictionary<Guid, JOB>();
      List<NODOBS> observations = null;
      foreach (NODINSP inspection in ent.NODINSP.Where<NODINSP> (i => i.INS_Deleted == null && i.INS_InspectionDir == null))
      {
        Guid jobId = inspection.INS_Job_FK ?? Guid.Empty;
        JOB job;
        if (!jobsById.TryGetValue(jobId, out job))
        {
          job = ent.JOB.FirstOrDefault<JOB> (x => x.JOB_PK == jobId);
          jobsById.Add(jobId, job);
        }
        // Inspections whose job is missing or whose zero point is not valid keep a null direction.
        if (job != null && ManholeDraw.ZeroPointBottom_Valid(job.JOB_NodeObsZeroPoint))
        {
          if (depthsByNode == null)
            depthsByNode = ent.NODE.Select(t => new
            {
              OBJ_PK = t.OBJ_PK,
              OBJ_DepthToInvert = t.OBJ_DepthToInvert
            }).ToDictionary(t => t.OBJ_PK, t => t.OBJ_DepthToInvert);
          // If the node is not in the dictionary, this stays null. The direction is still set, but
          // no observation of that inspection is converted.
          decimal? depthToInvert;
          depthsByNode.TryGetValue(inspection.INS_Node_FK, out depthToInvert);
          inspection.INS_InspectionDir = new int?(ManholeDraw.ZeroPointBottom_Default(job.JOB_NodeObsZeroPoint) ? 1 : 2);
          if (observations == null)
            observations = ent.NODOBS.Where<NODOBS> (t => t.OBS_Deleted == null).ToList<NODOBS>();
          foreach (NODOBS observation in observations.Where<NODOBS> (t => t.OBS_Inspection_FK == inspection.INS_PK).ToList<NODOBS>())
          {
            if (observation.OBS_Depth.HasValue && depthToInvert.HasValue)
            {
              // Direction 1: the stored depth moves to OBS_DepthToGo and is replaced by its
              // distance from the invert. For example, with depth to invert 3.5 and OBS_Depth 1.2,
              // this gives OBS_DepthToGo 1.2 and OBS_Depth 2.3.
              if (inspection.INS_InspectionDir.GetValueOrDefault() == 1)
              {
                observation.OBS_DepthToGo = observation.OBS_Depth;
                observation.OBS_Depth = new decimal?(depthToInvert.Value - (observation.OBS_DepthToGo ?? 0.0M));
              }
              else
              {
                // Direction 2 keeps OBS_Depth. With depth to invert 3.5 and OBS_Depth 1.2,
                // OBS_DepthToGo becomes 2.3.
                observation.OBS_DepthToGo = depthToInvert - observation.OBS_Depth;
              }
              job.JOB_NodeObsZeroPoint = new int?(3);
            }
          }
        }
      }
    }

    /// <summary>
    /// Looks for a contractor ("C") link on the selected job and stops when its participant is in
    /// the project's meta database. If the linked participant is missing there, it is copied from
    /// the global meta database. If there is no link at all, the first participant of the project's
    /// meta database is used. When none of this assigns a contractor, the user is asked to choose
    /// one.
    /// </summary>
    private void CheckParticipants ()
    {
      bool contractorAssigned = false;
      WCProject.CurrentProject.UserDatabase.ExecuteAction(dc =>
      {
        JOB job = WCProject.CurrentProject.GetSelectedOrDefaultJob();
        JOBPX jobpx1 = job.JOBPX.FirstOrDefault<JOBPX> (t => t.JPX_Type == "C" && t.JPX_Job_FK == job.JOB_PK);
        if (jobpx1 != null && jobpx1.JPX_Participant_REF.HasValue && !(jobpx1.JPX_Participant_REF.Value == Guid.Empty))
        {
          JOBPX jobpx2 = job.JOBPX.FirstOrDefault<JOBPX> (t => t.JPX_Type == "C" && t.JPX_Job_FK == job.JOB_PK);
          // The reference counts only if the participant already exists in the project's meta
          // database (where this version keeps the project's participants).
          if (WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.PARTICIPANT.Any<PARTICIPANT> (t => t.P_PK == jobpx2.JPX_Participant_REF))
            contractorAssigned = true;
          // Anything past this point means the referenced participant is not yet in the project,
          // so it is looked up globally.
          if (contractorAssigned)
            return;
          try
          {
            // The default contractor is read from the global meta database.
            TORLATIX.ValvaRia.Database.MetaDatabase metaDatabase = new TORLATIX.ValvaRia.Database.MetaDatabase(LOGIC.DataConnectorProvider.GetGlobalMetaConnector(), false);
            PARTICIPANT participant = metaDatabase.Entity.PARTICIPANT.FirstOrDefault<PARTICIPANT> (t => t.P_PK == jobpx2.JPX_Participant_REF.Value);
            if (participant == null)
              return;
            this.CopyDefaultParticipantToProject (participant, metaDatabase);
            contractorAssigned = true;
          }
          catch (Exception ex)
          {
            this._logger.Error ("Failed to copy the Contractor from MetaDB to Project.", ex);
          }
        }
        else
        {
          // No usable contractor link exists, so the first participant of the project's meta
          // database is linked, whatever its type. SaveSelectedParticipant files it under its own
          // P_Type.
          this._logger.Info ("Default participant PK isn't defined");
          PARTICIPANT participant = WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.PARTICIPANT.FirstOrDefault<PARTICIPANT>();
          if (participant == null)
            return;
          this.SaveSelectedParticipant (participant);
          contractorAssigned = true;
          this._logger.Info ("A default participant is assigned to the project");
        }
      });
      if (contractorAssigned)
        return;
      this._logger.Info ("Project doesn't contain assigned contractors");
      // The task returns true only when the user confirmed and the contractor chooser was shown.
      Task.Run(() =>{
        if (!(WCProject.CurrentProject.ProjectForm is ProjectForm currentProject))
          return false;
        var choice = currentProject.ShowMessageUserShouldAssignContractorsManually();
        if (choice == DialogResult.OK)
        {
          currentProject.ShowChooseContractorForm();
          return true;
        }
        return false;
      }).ContinueWith(ancestor =>
      {
        // The continuation runs on the context captured here. It refreshes the project's
        // participant links only after a choice was offered.
        if (!ancestor.Result)
          return;
        ((ProjectForm) WCProject.CurrentProject.ProjectForm)?.RefreshJOBPX();
      }, TaskScheduler.FromCurrentSynchronizationContext());
    }

    /// <summary>
    /// Copies the global record into the project's meta database, using the "P_" column prefix, and
    /// copies its logo into the project's logo folder. Only then is it linked to the job, so the
    /// next CheckParticipants finds it in the project and stops early.
    /// </summary>
    private void CopyDefaultParticipantToProject (PARTICIPANT globalParticipant, TORLATIX.ValvaRia.Database.MetaDatabase globalMetaDatabase)
    {
      this._logger.Info ("Global metaDB contains default contractor, trying to copy contractor to project");
      TORLATIX.ValvaRia.Database.MetaDatabase metaDatabase = WCProject.CurrentProject.UserDatabase.MetaDatabase;
      MetaSynchronizer.SynchronizeSingleRecord<TORLATIX.ValvaRia.Business.Participant> (globalParticipant, "P_", globalMetaDatabase, metaDatabase);
      new ParticipantLogo (globalMetaDatabase).CopyLocalSingleParticipantLogoToMiscLogoFolder (globalParticipant, WCProject.CurrentProject.Directory.MiscLogoPath);
      this.SaveSelectedParticipant (globalParticipant);
      this._logger.Info ("Default contractor was copied from global metaDB and assigned to project");
    }

    /// <summary>
    /// Links the participant to the selected or default job under the participant's own P_Type. The
    /// existing JOBPX row of that type is reused, and a new one is only created and added when none
    /// exists and the participant key is not Guid.Empty.
    /// </summary>
    private void SaveSelectedParticipant (PARTICIPANT selectedParticipant)
    {
      JOB currentJob = WCProject.CurrentProject.GetSelectedOrDefaultJob();
      WCProject.CurrentProject.UserDatabase.ExecuteAction (context =>
      {
        string participantType = selectedParticipant.P_Type;
        JOBPX jobpx = currentJob.JOBPX.FirstOrDefault<JOBPX> (t => t.JPX_Type == participantType && t.JPX_Job_FK == currentJob.JOB_PK);
        if (jobpx == null && selectedParticipant.P_PK != Guid.Empty)
        {
          jobpx = WCProject.CurrentProject.ObjectCreator.NewJobPx (currentJob, selectedParticipant, participantType);
          context.JOBPX.AddObject (jobpx);
        }
        jobpx.JPX_Participant_REF = new Guid?(selectedParticipant.P_PK);
        // On an Entity Framework ObjectContext, false skips accepting the changes after the save.
        context.SaveChanges(false);
      });
    }

    /// <summary>
    /// Shows or hides the welcome tab together with the pipe background control. Only when showing
    /// does it also make the tab active and selected.
    /// </summary>
    private void SetWelcomeTabVisibility (bool visible)
    {
      this.tabDocument.Tabs["WELCOME"].Visible = visible;
      this.pipeBackgroundControl.Visible = visible;
      if (!visible)
        return;
      this.tabDocument.ActiveTab = this.tabDocument.Tabs["WELCOME"];
      this.tabDocument.Tabs["WELCOME"].Selected = true;
    }

    /// <summary>
    /// Returns whether the connector can be opened. On failure it reports the error through the
    /// progress notification and gives the UI back: the modules toolbar is enabled and collapsed,
    /// and the cursor is reset.
    /// </summary>
    private bool EnsureThatConnectionWorking (DataConnector dataCon)
    {
      if (dataCon.State != ConnectionState.Open)
      {
        try
        {
          dataCon.Open();
        }
        catch (Exception ex)
        {
          ProgressNotification.ProgressException ((object) this, ExceptionHandling.CreateException ("TORLATIX.App.ValvaRia.VX.MainForm", "ValvaRia_OpenProject", 0, Core.Translation.Msg ("TORLATIX.App.ValvaRia.VX.MainForm", "ValvaRia_OpenProject_CantOpenDatabase", "Can't open database connection."), ex));
          this.tlbrModules.Enabled = true;
          this.tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Collapsed;
          Cursor.Current = Cursors.Default;
          return false;
        }
      }
      // Reached both when the connector was just opened and when it was already open, so the
      // caller always gets it back closed.
      dataCon.Close();
      return true;
    }

    /// <summary>
    /// Opens the meta and user schemas on one Oracle host and copies the current meta database into
    /// the meta schema. It then opens a user database linked to that meta schema, creates its first
    /// project, and registers both connections in the system database under "ValvaRia".
    /// </summary>
    private void xxxOracle()
    {
      ConnectionInfo con1 = new ConnectionInfo(DatabaseType.Oracle);
      con1.DataSource = "oracle-host.example";
      con1.Authentication = AuthenticationType.Provider;
      con1.UserName = "ORA_SAMPLE_META";
      con1.Password = "<META_DB_PASSWORD>";
      DataConnector dataCon1 = new DataConnector(con1);
      dataCon1.Open();
      DataConnector dataCon2 = new DataConnector(dataCon1, "WCMETA", true);
      TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.MetaDatabase.CopyTo (dataCon2, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase);
      TORLATIX.ValvaRia.Database.MetaDatabase metaDatabase = new TORLATIX.ValvaRia.Database.MetaDatabase(dataCon2, false);
      ConnectionInfo con2 = new ConnectionInfo(DatabaseType.Oracle);
      con2.DataSource = "oracle-host.example";
      con2.Authentication = AuthenticationType.Provider;
      con2.UserName = "ORA_SAMPLE";
      con2.Password = "<USER_DB_PASSWORD>";
      DataConnector dataCon3 = new DataConnector(con2);
      dataCon3.Open();
      TORLATIX.ValvaRia.Database.UserDatabase userDatabase = new TORLATIX.ValvaRia.Database.UserDatabase(new DataConnector(dataCon3, "WCUSER", true), false);
      userDatabase.SetMetaDbInfo (dataCon2);
      userDatabase.FirstProject();
      TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.RegisterMetaDb (con1, "ValvaRia");
      TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.RegisterUserDb (con2, "ValvaRia");
    }

    private void CheckOSVersion()
    {
      OperatingSystem osVersion = Environment.OSVersion;
      if (osVersion.Version.Major < 6 || osVersion.Version.Major == 6 && osVersion.Version.Minor < 3)
        return;
      VXMessageBox.Show ("The operation system installed on this computer is currently not supported.\nPlease contact your vendor for a maintanence subscription.", "ValvaRia VX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    /// <summary>
    /// Refreshes the project's report templates for every catalog and template pair in use, then
    /// writes a version fingerprint of the report folder. The dictionary holds "catalog|template"
    /// keys already handled, so each pair is updated at most once.
    /// </summary>
    private void CopyReportTemplates (WCProject wcProject)
    {
      Dictionary<string, bool> dictionary = new Dictionary<string, bool>();
      string miscReportPath = wcProject.Directory.MiscReportPath;
      string pCountry = wcProject.ThisProject.PRJ_Country;
      string pLanguage = wcProject.ThisProject.PRJ_Language;
      TORLATIX.ValvaRia.Reporting.Base.ReportVersioning reportVersioning = new TORLATIX.ValvaRia.Reporting.Base.ReportVersioning();
      // Distinct sets of job default catalogs and templates. Only jobs with a section catalog and
      // a non-empty section template count.
      var source = wcProject.UserDatabase.ExecuteFunc (dc => dc.JOB.Where<JOB> (t => t.JOB_DefSectionCat_REF.HasValue && t.JOB_DefSectionTpl_REF.HasValue && t.JOB_DefSectionTpl_REF != Guid.Empty).Select (t => new
      {
        JOB_DefSectionCat_REF = t.JOB_DefSectionCat_REF,
        JOB_DefSectionTpl_REF = t.JOB_DefSectionTpl_REF,
        JOB_DefNodeCat_REF = t.JOB_DefNodeCat_REF,
        JOB_DefNodeTpl_REF = t.JOB_DefNodeTpl_REF,
        JOB_DefLateralCat_REF = t.JOB_DefLateralCat_REF,
        JOB_DefLateralTpl_REF = t.JOB_DefLateralTpl_REF
      }).Distinct().ToList());
      if (source.Any())
      {
        // The loading box is hidden while templates update, and shown again afterwards only if it
        // was open.
        bool loadingBoxHideNow = LoadingBoxGateway.Close (false);
        // True when the jobs use more than one section catalog and template pair. For example, two
        // jobs sharing one pair give a count of 1, so this is false.
        bool forceForegroundWindow = source.DistinctBy (x => string.Format ("{0}|{1}", (object) x.JOB_DefSectionCat_REF, (object) x.JOB_DefSectionTpl_REF)).Count() != 1;
        foreach (var jobDefaults in source)
        {
          reportVersioning.BackupPath = wcProject.Directory.MiscBackupPath;
          reportVersioning.UpdateReportTemplates (miscReportPath, pCountry, pLanguage, jobDefaults.JOB_DefSectionCat_REF, jobDefaults.JOB_DefSectionTpl_REF, jobDefaults.JOB_DefNodeCat_REF, jobDefaults.JOB_DefNodeTpl_REF, jobDefaults.JOB_DefLateralCat_REF, jobDefaults.JOB_DefLateralTpl_REF, forceForegroundWindow);
          // Only the section pair of the job defaults is recorded. The node and lateral pairs
          // passed above are not marked as handled.
          dictionary[string.Format ("{0}|{1}", (object) jobDefaults.JOB_DefSectionCat_REF, (object) jobDefaults.JOB_DefSectionTpl_REF)] = true;
        }
        if (loadingBoxHideNow)
          LoadingBoxGateway.Show (this, (string) null);
      }
      // The catalog and template pairs the project's section and node inspections use.
      foreach (var sectionFlag in wcProject.UserDatabase.ExecuteFunc (dc => dc.SECINSP.Where (t => t.INS_Catalog_REF != null && t.INS_Template_REF != null).Select (t => new
      {
        TheObjectType = "SEC",
        CatalogPk = t.INS_Catalog_REF.Value,
        TemplatePk = t.INS_Template_REF.Value
      }).Distinct().ToArray().Concat (dc.NODINSP.Where (t => t.INS_Catalog_REF != null && t.INS_Template_REF != null).Select (t => new
      {
        TheObjectType = "NOD",
        CatalogPk = t.INS_Catalog_REF.Value,
        TemplatePk = t.INS_Template_REF.Value
      }).Distinct().ToArray()).ToArray()))
      {
        // Section rows come before node rows, so a pair used by both is updated only with the
        // "SEC" object type.
        string key = string.Format ("{0}|{1}", (object) sectionFlag.CatalogPk, (object) sectionFlag.TemplatePk);
        if (!dictionary.ContainsKey (key))
        {
          reportVersioning.UpdateReportTemplates (miscReportPath, pCountry, pLanguage, new Guid?(sectionFlag.CatalogPk), new Guid?(sectionFlag.TemplatePk), sectionFlag.TheObjectType);
          dictionary.Add (key, true);
        }
      }
      reportVersioning.CreateVersionFingerprint (miscReportPath);
    }

    /// <summary>
    /// Builds the ribbon and then fills its dynamic parts. StoreInitialStatus runs last, so the
    /// stored state includes the program info, filters, coding services, macros, profiles and
    /// custom tools.
    /// </summary>
    private void InitializeMainMenu()
    {
      RibbonInitialization.InitializeRibbon(this.tlbrManager);

      this.InitializeMenuProgramInfo();
      this.InitializeFilterEvents();
      this.UpdateCodingServicesTab();
      this.LoadMacrosToGalleryTool();
      this.UpdateProfileList();
      this.RunInitializeCustomTools();
      
      RibbonBarModel.StoreInitialStatus(tlbrManager);
    }

    private void InitializeMenuProgramInfo()
    {
      // The call does nothing when the tool is missing or already has a control, so repeated calls
      // do not add the dropdown handler twice.
      PopupControlContainerTool tool = tlbrManager.GetTool<PopupControlContainerTool>("MAIN_INFO");
      if (tool == null || tool.Control != null)
        return;
      m_ProgramInfoControl = m_ProgramInfoControl ?? new ProgramInfoControl();
      m_ProgramInfoControl.Dock = DockStyle.Fill;
      m_ProgramInfoControl.Padding = new Padding(20);
      tool.Control = m_ProgramInfoControl;
      m_ProgramInfoControl.Visible = true;
      tool.AfterToolDropdown += new ToolDropdownEventHandler(popup_AfterToolDropdown);
    }

    /// <summary>
    /// Rebuilds the macro gallery from the default macro file. The ribbon's MACROS_LIST gallery is
    /// used when none is passed. A missing file is read as an empty document, and the gallery is
    /// cleared either way. m_macros is replaced with a router over the same macro list the items
    /// are built from.
    /// </summary>
    private void LoadMacrosToGalleryTool(PopupGalleryTool gallery = null)
    {
      gallery = gallery ?? tlbrManager.Tools["MACROS_LIST"] as PopupGalleryTool;
      string defaultMacroFile =  MacroManagerDataService.GetDefaultMacroFile();
      XDocument document = !File.Exists(defaultMacroFile) ? new XDocument() : XDocument.Load(defaultMacroFile);
      gallery.Items.Clear();
      gallery.Groups.Clear();
      var macroManagerDataService = new MacroManagerDataService();
      var list = macroManagerDataService.GetProperViewModel(document).Macros;
      m_macros = new MacroActionHandlerRouter(this, list);
      List<GalleryToolItem> items = new List<GalleryToolItem>();
      foreach (var macroViewModel in list)
      {
        // The item key is the macro id as text, and the Tag keeps the id itself. The single group
        // added below lists these keys.
        GalleryToolItem galleryToolItem = new GalleryToolItem(macroViewModel.Id.ToString(), macroViewModel.Name)
        {
          ToolTipText = macroViewModel.ToolTip,
          ToolTipTitle = macroViewModel.Name
        };
        galleryToolItem.Tag = macroViewModel.Id;
        GalleryToolItem tool = galleryToolItem;
        if (macroViewModel.Icon != null)
          tool.Settings.Appearance.Image = macroViewModel.Icon;
        tool.Description = macroViewModel.Shortcut;
        items.Add(tool);
      }
      gallery.Items.AddRange(items.ToArray());
      string[] array = items.Select(f => f.Key).ToArray();
      gallery.Groups.Add(new GalleryToolItemGroup("Macro list", "Macro list", array));
    }
    
    /// <summary>
    /// Enables or disables the first ribbon tool with the given key through its shared properties.
    /// An unknown key does nothing.
    /// </summary>
    public void EnableDisableRibbonMenuItem(string menuItemKey, bool enable)
    {
      ToolBase toolBase = this.tlbrManager.Tools.All.Cast<ToolBase>().Where(t => t.Key == menuItemKey).FirstOrDefault();
      if (toolBase != null)
        toolBase.SharedProps.Enabled = enable;
    }
  }
}
