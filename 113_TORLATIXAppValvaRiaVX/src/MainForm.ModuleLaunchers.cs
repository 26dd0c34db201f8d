/*
 * Launches the main form's add-on modules from menu commands: media distribution, CleverScan,
 * inclination, drawing, export, inspection cleaning, rehab, Miraculix and catalog editors, project
 * import, the report center and designer, laser scan and scan explorer. Most launchers check for a
 * current project and the active MDI child. They read ids, templates or settings from it, open a
 * dialog or wizard and then refresh the project view. Media distribution may first export a
 * filtered copy of the project, and during that export Transfer_OnCallBack adds media sizes into
 * the shared m_omm fields that the wizard is then given. License-gated editors log into a module
 * session and log out again once the editor has been shown or closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.NativeServices;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.Services.ExternalTools;
using ValvaRiaV9.Updating;
using ValvaRiaV9.UI;
using ValvaRia.Core.Core.Locator;
using ValvaRia.Core.UI.Shared.Ribbon;
using TORLATIX.Core;
using TORLATIX.Core.clsHandlers;
using TORLATIX.Core.Globals;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.SharedResources;
using TORLATIX.Core.Translations;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Net;
using TORLATIX.Tech.CSharp.Connected;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.APPS.Converter;
using TORLATIX.ValvaRia.APPS.MediaDistribution;
using TORLATIX.ValvaRia.APPS.UpdateDBVX1;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.DataExchange.Common;
using TORLATIX.ValvaRia.DataExchange.Common.Enums;
using TORLATIX.ValvaRia.DataExchange.MQMessaging;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using TORLATIX.ValvaRia.DataExchange.UI.Forms.EXPORT;
using TORLATIX.ValvaRia.DataValidator;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.Monitoring.LOGIC;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.DataSources;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SewerPipeInspection;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using Miracliron.V3.UI.AppGui;
using TORLATIX.ValvaRia.WebIntegration;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using static TORLATIX.Core.LOGIC.V9FileStructure;
using static TORLATIX.ValvaRia.WCProject;
using Application = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;
using ValvaRiaApplication = TORLATIX.ValvaRia.ValvaRiaCommon.Application;

namespace TORLATIX.App.ValvaRia.VX
{
  /*
    Main ValvaRia form which is used as a container for all other forms (MDI forms)
    and contains a main menu and a status bar.
    For each project under VX a new instance of this form is used.
   */
  public partial class MainForm
  {

    #region MediaDistribution

    /// <summary>
    /// Prepares and opens the media distribution wizard. With a valid user connection and a valid
    /// current project, it decides whether to export a filtered copy first. Local SQL CE and SQLite
    /// databases always take that path; other database types take it only when the active tab
    /// filter yields a section, lateral or node type. The wizard then gets the precomputed media
    /// size, the filter flag and, when the connection is valid, the default project, origin and
    /// current templates.
    /// </summary>
    public void RunFunction_MediaDistribution()
    {
      // Reset because Transfer_OnCallBack adds to these fields during the export below; without
      // it, sizes and paths from an earlier distribution would carry over.
      m_ommSize = 0;
      m_ommFileList = new List<string>();

      ConnectionInfo conFilteredJob = null;

      var tempFolder = (string)null;
      var origin = (string)null;
      var isFiltered = false;

      // Zero means no item type; it stays zero unless the active tab filter is on and the active
      // tab is SEC, LAT or NOD.
      SewerItemType type = 0;

      if (ConnectionInfo.IsValid(m_currUserInfo))
      {
        if (CurrentProject != null && CurrentProject.ThisProject != null)
        {
          var project = new Project(CurrentProject.ThisProject);

          if (project.IsValid())
          {
            var data = VxFilterProvider.VxFilter;
            // Ids of the main objects shown in the active form, falling back to the section form
            // and then to an empty list; only their count is used, for the large-export warning.
            var ids = (CurrentProject.GetActiveForm() as FormBase)?.CurrentMainObjectIds() ??
                      CurrentProject.SectionForm?.CurrentMainObjectIds() ?? new List<Guid>();

            if (data.IsActiveTabFilterActive)
            {
              switch (CurrentProject.ActiveSecLatNod)
              {
                case "SEC":
                  type = SewerItemType.Section;
                  break;
                case "LAT":
                  type = SewerItemType.Lateral;
                  break;
                case "NOD":
                  type = SewerItemType.Node;
                  break;
                default:
                  type = 0;
                  break;
              }
            }

            conFilteredJob = new ConnectionInfo(m_currUserInfo);
            // The origin defaults to the database file name without extension; for SQLite with no
            // such name, the user name is used instead.
            origin = Path.GetFileNameWithoutExtension(m_currUserInfo.DatabaseName);

            if ((string.IsNullOrEmpty(origin)) &&
                conFilteredJob.DatabaseType == DatabaseType.SQLite)
              origin = m_currUserInfo.UserName;
            // Example: a SQL CE database sets isFiltered whatever the tab. A server database with
            // the filter on and tab "LAT" gives type Lateral and also sets it. With the filter
            // off, type stays 0, no export runs, and the wizard gets a copy of the user's own
            // connection.
            if ((m_currUserInfo.DatabaseType == DatabaseType.sqlce) ||
                (m_currUserInfo.DatabaseType == DatabaseType.SQLite))
              isFiltered = true;
            else if (type != 0) //have filter
              isFiltered = true;

            if (isFiltered)
            {
              // 1000 or more ids triggers the warning; Cancel leaves the method before any export
              // or wizard, OK continues.
              if (ids.Count() >= 1000)
              {
                if (VXMessageBox.Show(
                  Txt("txtMemOverflowWarning",
                    "You want to distribute a not filtered or very large database. This can take a long time, it is therefore recommended to use a filter for the distribution of such projects. Press <OK> to continue or <Cancel> to abort the process."),
                  Text,
                  MessageBoxButtons.OKCancel,
                  MessageBoxIcon.Warning) ==
                    DialogResult.Cancel)
                  return;
              }

              // Factory passed to ExportFilteredProject. From source and target connection
              // properties and a project name, it builds a copy config that places the database
              // under the project's DB folder and copies media and inspection data limited to
              // filtered records. Each SECOBSMM and NODOBSMM record is routed to
              // Transfer_OnCallBack, which fills m_ommSize before the wizard opens.
              Func<DbConnectionProperties, DbConnectionProperties, string, DataExchangeCopyProjectConfig>
                getResultExport =
                  (sourceProp, destProp, _userFile) =>
                    new DataExchangeCopyProjectConfig()
                    {
                      ProjectName = _userFile,
                      ProjectRootCatalog =
                        Path.Combine(project.Data.PRJ_Path, "DB"),

                      OriginalDatabaseConnection = sourceProp,
                      TargetDatabaseConnection = destProp,

                      CopyMediaFiles = true,
                      CopyInspectionData = true,
                      LimitExportedData = LimitExportedData.onlyFilteredDataChecked,
                      ExportQueriesDefinition =
                        ExportQueriesDefinitionProviderBase.Instance.PrepareExportQueries(
                          FilterToApply.FilterProject),

                      AttachToProjectList = false,
                      CreateDatabaseFileOnly = false,

                      AfterRecordContextChangedList =
                        new HashSet<string>()
                        {
                          nameof(SECOBSMM),
                          nameof(NODOBSMM)
                        },
                      AfterRecordContextChanged = Transfer_OnCallBack
                    };


              // Replaces the connection with the exported copy and sets origin and tempFolder
              // through out parameters; tempFolder is what later decides whether the copy is
              // deleted.
              conFilteredJob = ExportFilteredProject(conFilteredJob, out origin, out tempFolder, project,
                getResultExport);
            }
          }
        }
      }

      using (var frmMediaDist = new MediaDistributionWizard())
      {
        // Stays zero when no export ran, since only the export callback adds to it.
        frmMediaDist.PreCalcMediaSize = m_ommSize;
        frmMediaDist.FilteredJob = isFiltered;

        // conFilteredJob is still null when there was no valid user connection or project, so the
        // wizard then opens without project defaults.
        if (ConnectionInfo.IsValid(conFilteredJob))
        {
          frmMediaDist.DefaultProject = conFilteredJob.FullName;
          frmMediaDist.DefaultOrigin = origin;
          frmMediaDist.CurrentTemplateSEC = CurrentProject.CurrentTemplateSection.Id();
          frmMediaDist.CurrentTemplateLAT = CurrentProject.CurrentTemplateLateral.Id();
          frmMediaDist.CurrentTemplateNOD = CurrentProject.CurrentTemplateNode.Id();
        }

        frmMediaDist.ShowDialog();
      }


      //remove the temp folder if required
      if (ConnectionInfo.IsValid(conFilteredJob) && !string.IsNullOrEmpty(tempFolder))
      {
        // Deletes the directory one level above the copy's ServerOrPath. This runs only when the
        // export set tempFolder, so an unfiltered run, whose connection is the user's own, skips
        // it.
        CoreLib.DeleteDirectory(Path.Combine(conFilteredJob.ServerOrPath, ".."));
      }
    }

    #endregion

    #region CleverScan

    /// <summary>
    /// Without a project it does nothing. If the active node form has an observation flagged
    /// V_OBS_CleverScan, CleverScan is launched for the first such observation inside a user
    /// database task. In every other case the scanning mode is opened instead.
    /// </summary>
    private async void RunFunction_CleverScan()
    {
      if (CurrentProject == null)
      {
        return;
      }

      if (FormBase.ActiveForm is NodeForm nodeForm)
      {
        var cleverScanObservation =
          nodeForm.Model.Observations
            .FirstOrDefault(obs => ((NODOBS)obs.DataObject).V_OBS_CleverScan)?.DataObject as NODOBS;

        if (cleverScanObservation != null)
        {
          await CurrentProject.UserDatabase.ExecuteTask(async context =>
          {
            // The observation comes from the form's model, so it is attached to this task's
            // context before the launch code uses it there.
            context.AttachIfDetached(cleverScanObservation);
            await ValvaRia.VX.LOGIC.Cleverscan.CleverscanInteraction.LaunchCleverscanFromObservation(CurrentProject, cleverScanObservation);
          });

          // Returning here keeps the scanning mode from opening as well.
          return;
        }
      }

      ValvaRia.VX.LOGIC.Cleverscan.CleverscanInteraction.LaunchCSScanningMode();
    }

    #endregion

    #region Inclination

    /// <summary>
    /// Works only when the active form's model is a SectionModel with a current inspection; a
    /// missing inspection is logged as info and any other model does nothing.
    /// </summary>
    private void RunFunction_Inclination()
    {
      if (CurrentProject != null)
      {
        var model = FormBase.ActiveForm.Model;

        if (model is UI.ProjectView.Model.SectionModel sectionModel)
        {
          if (sectionModel.CurrentSecInsp == null)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO, clsCore.enmClassTypes.COMPONENT,
              typeof(MainForm).FullName, nameof(RunFunction_Inclination));
            return;
          }

          // The inclination form is built inside the database action so it works on this context
          // with the section's inspection id.
          CurrentProject.UserDatabase.ExecuteAction((context) =>
          {
            using (var frmInclination = new global::TORLATIX.ValvaRia.Inclination.UI.MainForm(sectionModel.InspectionId, context, this))
            {
              // Setting keys used both to load the form's options before showing and to write them
              // back after it closes, so the user's choices persist; missing settings default to
              // false and 0.
              var displayInclinationCurveConfig = "Inclination_DisplayInclinationCurve";
              var smoothInclinationConfig = "Inclination_SmoothInclination";
              var showGridLinesConfig = "Inclination_ShowGridLines";
              var calculationMethodVAVConfig = "Inclination_CalculationMethodVAV";
              var fitToAltitudesConfig = "Inclination_FitToAltitudes";
              var fitToTestLengthConfig = "Inclination_FitToTestLength";
              var vavClassesConfig = "Inclination_CalculationMethodVAVClasses";

              var configuration = Application.Configuration;

              frmInclination.DisplayInclinationCurve =
                configuration.GetFirstSettingBool(displayInclinationCurveConfig, false);
              frmInclination.SmoothInclination = configuration.GetFirstSettingBool(smoothInclinationConfig, false);
              frmInclination.ShowGridLines = configuration.GetFirstSettingBool(showGridLinesConfig, false);
              frmInclination.CalculationMethodVAV = configuration.GetFirstSettingBool(calculationMethodVAVConfig, false);
              frmInclination.FitToAltitudes = configuration.GetFirstSettingBool(fitToAltitudesConfig, false);
              frmInclination.FitToTestLength = configuration.GetFirstSettingBool(fitToTestLengthConfig, false);
              frmInclination.VAVClasses = configuration.GetFirstSettingInt(vavClassesConfig, 0);

              frmInclination.ShowDialog();

              // Values are written under the [Setting] section whatever way the dialog was closed,
              // then Save persists them all at once.
              configuration.Set("[Setting]", displayInclinationCurveConfig, ConfigControl.UpdateIfExist,
                frmInclination.DisplayInclinationCurve);
              configuration.Set("[Setting]", smoothInclinationConfig, ConfigControl.UpdateIfExist,
                frmInclination.SmoothInclination);
              configuration.Set("[Setting]", showGridLinesConfig, ConfigControl.UpdateIfExist,
                frmInclination.ShowGridLines);
              configuration.Set("[Setting]", calculationMethodVAVConfig, ConfigControl.UpdateIfExist,
                frmInclination.CalculationMethodVAV);
              configuration.Set("[Setting]", fitToAltitudesConfig, ConfigControl.UpdateIfExist,
                frmInclination.FitToAltitudes);
              configuration.Set("[Setting]", fitToTestLengthConfig, ConfigControl.UpdateIfExist,
                frmInclination.FitToTestLength);
              configuration.Set("[Setting]", vavClassesConfig, ConfigControl.UpdateIfExist, frmInclination.VAVClasses);

              configuration.Save();
            }
          });
        }
      }
    }

    #endregion

    #region ValvariaDraw

    private void RunFunction_Draw(bool openForProjectDrawing)
    {
      // Delegates to the draw runner service; the flag selects opening for project drawing.
      _valvariaDrawRunnerService.OpenValvariaDraw(CurrentProject, openForProjectDrawing);
    }

    #endregion

    #region Export

    private void RunFunction_Export()
    {
      // Stays null unless the active form has a validation panel, in which case its pre-export
      // validation is handed to the wizard.
      Func<bool, TORLATIX.ValvaRia.DataValidator.BelleRen.DatasetResult> validationForExport = null;

      if (FormBase.ActiveForm.CurrentValidationPanel != null)
      {
        validationForExport = FormBase.ActiveForm.CurrentValidationPanel.RunValidationBeforeExport;
      }

      using (var wzdExport =
        new Wizard("Export", true, StartedFrom.VM, null, validationForExport))
      {
        wzdExport.ShowDialog();

        // Reloads the project when the export changed the active project.
        if (wzdExport.ActiveProjectModified)
        {
          this.RunFunction_ProjectRefresh();
        }

        // When the wizard returns validation results, they are shown on the validation panel, but
        // only if the active form is a section form. The method then returns without calling
        // ShowProjects.
        if (wzdExport.ValidationResults != null)
        {
          LoadingBoxGateway.Show(this);
          (FormBase.ActiveForm as SectionForm)?.ShowResultsOnValidationPanel(wzdExport.ValidationResults);
          LoadingBoxGateway.Close();
          return;
        }
      }
      // Reached only when the wizard returned no validation results.
      this.ShowProjects();
    }

    #endregion

    #region Clean Inspection

    private void RunFunction_CleanInspections()
    {
      // Does nothing without a project or active form, or when the project form itself is active.
      if (CurrentProject == null || FormBase.ActiveForm == null ||
          FormBase.ActiveForm.Equals(CurrentProject.ProjectForm))
        return;


      using (var clean = new LOGIC.CleanInspectionsHandler())
      {
        // The project is refreshed only when cleaning was confirmed with OK.
        if (clean.Show() == DialogResult.OK)
        {
          RunFunction_ProjectRefresh();
        }
      }
    }

    #endregion

    #region MEDIA OP COPY METHODS

    /// <summary>
    /// Calback for media config
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="table">table that contains the linked key</param>
    /// <param name="obj"></param>
    private void Transfer_OnCallBack(object sender, string table, EntityObject obj)
    {
      // Copies type, path and file name from the SECOBSMM or NODOBSMM record into the shared
      // fields; records of other tables are ignored. The type then picks which project folder or
      // file is measured, and m_ommFileList makes sure each path is counted once, even when
      // several records point to it.
      if (table == nameof(SECOBSMM))
      {
        m_ommType = (obj as SECOBSMM).OMM_Type;
        m_ommPath = (obj as SECOBSMM).OMM_FilePath;
        m_ommFile = (obj as SECOBSMM).OMM_FileName;
      }
      else if (table == nameof(NODOBSMM))
      {
        m_ommType = (obj as NODOBSMM).OMM_Type;
        m_ommPath = (obj as NODOBSMM).OMM_FilePath;
        m_ommFile = (obj as NODOBSMM).OMM_FileName;
      }
      else
      {
        return;
      }

      // "SCA" media are whole ScanEx folders, measured recursively, e.g.
      // PRJ_Path\Module\ScanEx\<OMM_FilePath>.
      if (m_ommType == "SCA")
      {
        var currentProject = new Project(CurrentProject.ThisProject);
        var scanExPath = Path.Combine(currentProject.Data.PRJ_Path, @"Module\ScanEx", m_ommPath);

        // A path already in the list was already added to m_ommSize, so it is skipped.
        if (!m_ommFileList.Contains(scanExPath))
        {
          m_ommSize += CoreLib.DirectorySize(scanExPath, "*", true);
          m_ommFileList.Add(scanExPath);
        }
      }
      else if (m_ommType == "CSC")
      {
        // "CSC" media are measured the same way under the CleverScan module folder.
        var currentProject = new Project(CurrentProject.ThisProject);
        var cscpath = Path.Combine(currentProject.Data.PRJ_Path, @"Module\CleverScan", m_ommPath);

        if (!m_ommFileList.Contains(cscpath))
        {
          m_ommSize += CoreLib.DirectorySize(cscpath, "*", true);
          m_ommFileList.Add(cscpath);
        }
      }
      else if (m_ommType == "CLI")
      {
        var currentProject = new Project(CurrentProject.ThisProject);

        // table.Substring(0, 3) gives "SEC" or "NOD" from the table name, so clips lie under
        // Video\SEC or Video\NOD.
        var clip = Path.Combine(currentProject.Data.PRJ_Path, "Video",
          table.Substring(0, 3), m_ommFile);

        if (!m_ommFileList.Contains(clip))
        {
          m_ommSize += CoreLib.FileSize(clip);
          m_ommFileList.Add(clip);
        }
      }
      else if (m_ommType.StartsWith("PI"))
      {
        // Any type starting with "PI" counts as a picture file under Picture\SEC or Picture\NOD.
        var currentProject = new Project(CurrentProject.ThisProject);

        var pict = Path.Combine(currentProject.Data.PRJ_Path, "Picture",
          table.Substring(0, 3), m_ommFile);

        if (!m_ommFileList.Contains(pict))
        {
          m_ommSize += CoreLib.FileSize(pict);
          m_ommFileList.Add(pict);
        }
      }
      else if (m_ommType == "LSC")
      {
        var currentProject = new Project(CurrentProject.ThisProject);

        // For "LSC" both a folder and an .mpg file share the media file's base name. Example:
        // OMM_FileName "run1.dat" in SECOBSMM gives the folder Video\SEC\run1 and the file
        // Video\SEC\run1.mpg, each counted once.
        var lostreamposition = Path.Combine(currentProject.Data.PRJ_Path, "Video",
          table.Substring(0, 3), Path.GetFileNameWithoutExtension(m_ommFile));

        if (!m_ommFileList.Contains(lostreamposition))
        {
          m_ommSize += CoreLib.DirectorySize(lostreamposition, "*", true);
          m_ommFileList.Add(lostreamposition);
        }

        if (!m_ommFileList.Contains(lostreamposition + ".mpg"))
        {
          m_ommSize += CoreLib.FileSize(lostreamposition + ".mpg");
          m_ommFileList.Add(lostreamposition + ".mpg");
        }
      }
    }


    #endregion

    #region RehabCatalogEditor

    public void RunFunction_RehabCatalogEditor()
    {
      using (var rehabCatalogEditor = new NewRehabEditor())
      {
        // After the editor closes, the rehab catalogs in the active form's work order planning
        // panel are reloaded so edits appear there.
        rehabCatalogEditor.ShowDialog();
        FormBase.ActiveForm?.CurrentWorkOrderPlanningPanel?.RefreshRehabCatalogs();
      }
    }
    
    #endregion

    #region MiraculixEditor

    public void RunFunction_MiraculixEditor()
    {
      // Opened modeless; the closed handler only detaches itself so the event no longer holds the
      // editor.
      var editor = new MiraculixEditorView();
      editor.FormClosed += MiraculixEditor_FormClosed;
      editor.Show();
    }
    
    void MiraculixEditor_FormClosed(object sender, EventArgs args)
    {
      var editor = sender as MiraculixEditorView;
      if (editor != null)
      {
        editor.FormClosed -= MiraculixEditor_FormClosed;
      }
    }

    #endregion


    #region CatalogEditor

    public void RunFunction_CatalogEditor()
    {
      // Only in NET license mode; other modes do nothing and show no message. The module must
      // check as valid, otherwise a message is shown, and the login id must be positive.
      if (ValvaRiaApplication.Environment.CurrentLicense.KeyMode == Net.Enums.LicMode.NET)
      {
        if (ValvaRiaApplication.Environment.CurrentLicense.CheckModule(Net.Enums.Modules.CATALOGPLUS).Value == Net.Enums.LicResult.Valid)
        {
          int id = ValvaRiaApplication.Environment.CurrentLicense.LoginModule(Net.Enums.Modules.CATALOGPLUS);
          if (id > 0)
          {
            // A single editor instance is kept: an open one is brought to the front instead of
            // creating another.
            if (m_catalogEditor != null)
            {
              m_catalogEditor.Activate();
            }
            else
            {
              Cursor.Current = Cursors.AppStarting;
              LoadingBoxGateway.Show(this, "Loading editor...");
              m_catalogEditor = new NewCatalogEditor();
              m_catalogEditor.Closed += new EventHandler(CatalogEditor_Closed);
              m_catalogEditor.Show();
            }
            // Show is modeless and returns at once, so the session is logged out right after the
            // editor appears.
            ValvaRiaApplication.Environment.CurrentLicense.LogoutSession(id);
          }
        }
        else
        {
          VXMessageBox.Show("Catalog editor not licensed!");
        }
      }
    }

    void CatalogEditor_Closed(object sender, EventArgs args)
    {
      // Clearing the field lets the next call create a fresh editor.
      m_catalogEditor.Closed -= new EventHandler(CatalogEditor_Closed);
      m_catalogEditor = null;
    }

    #endregion


    #region IMPORT OF Prior 9 AND PRIOR 9 SQL Projects

    public void RunFunction_OpenProjectMDBV8(string mdbFileName)
    {
      using (var wiz = new ConverterWizard())
      {
        // The V8 MDB file is set as the converter's source before the wizard opens.
        wiz.SetSourceProject(mdbFileName);
        wiz.ShowDialog();
      }
    }

    public void RunFunction_OpenProjectSQLCEVX(string ceFileName, Guid? projectPk = null)
    {
      // After the project is checked, updated and registered, the callback gets its key, shows the
      // project list, then opens the project.
      this.RunFunction_CheckAndUpdateAndRegisterProjectSQLCEVX(ceFileName,
        pk =>
        {
          this.ShowProjects();
          this.ValvaRia_OpenProject(pk);
        }, true, projectPk);
    }

    public void RunFunction_OpenProjectSQLITE(string ceFileName, Guid? projectPk = null)
    {
      // Same flow for SQLite, but the project is opened before the list is shown.
      this.RunFunction_CheckAndUpdateAndRegisterProjectSQLITE(ceFileName,
        pk =>
        {
          this.ValvaRia_OpenProject(pk);
          this.ShowProjects();
        }, true, projectPk);
    }


    #endregion

    #region Document Center

    public void RunFunction_DocCenter(bool isStatistics = false)
    {
      if (CurrentProject == null)
      {
        return;
      }

      // Units for the current node and section templates and the project unit are loaded before
      // reports are produced.
      TemplateUnit.LoadUnits(CurrentProject.CurrentTemplateNode.Id(), CurrentProject.CurrentTemplateSection.Id(),
        CurrentProject.ProjectUnit());

      #region SETUP MQ SHAPES (INIT UID ON NODE PARTS AND ENTRIES)

      // Shape translations for node parts and entries are set up before the report center uses
      // them.
      MQHandler.setupNodePartShapeTranslation(CurrentProject);
      MQHandler.setupNodeEntryShapeTranslation(CurrentProject);

      #endregion

      // The report type comes from the active MDI child: the section form gives "SECTION", the LS
      // form "LATERAL", anything else "NODE".
      var reporting = Super.TheMainForm.ActiveMdiChild.Equals(CurrentProject.SectionForm)
        ? "SECTION"
        : (Super.TheMainForm.ActiveMdiChild.Equals(CurrentProject.LSForm) ? "LATERAL" : "NODE");

      using (var dlgDocs =
             new ReportCenter(reporting))
      {
        dlgDocs.IgnoreReadOnlyAssets =
          Application.Configuration.GetFirstSettingBool("GeneralSettings_IgnoreReadOnlyAssets", true);

        dlgDocs.UseRowNumberNotSortOrder =
          Application.Configuration.GetFirstSettingBool("GeneralSettings_GridShowRowNumbers", false);

        dlgDocs.isStatistics = isStatistics;

        // A work order id is passed only when the work order control's tag holds a JOBVAR;
        // otherwise null.
        dlgDocs.CurrentWorkOrderId = this.WorkOrderCurrentJob.Tag is JOBVAR jobvar ? (Guid?)jobvar.JV_PK : null;

        // The MQ lock is held for the whole modal dialog and released when disposed after it
        // closes.
        using (var frommq = new MQLock(MQHandler.GetInstance()))
        {
          dlgDocs.ShowDialog();
        }
      }

      
    }

    #endregion

    #region ReportDesigner

    public void RunFunction_ReportDesigner()
    {
      if (CurrentProject == null)
      {
        return;
      }

      // Same license gating as the catalog editor, but here the session is logged out only after
      // the modal designer closes; it opens with no objects and an empty string.
      if (ValvaRiaApplication.Environment.CurrentLicense.KeyMode == Net.Enums.LicMode.NET)
      {
        if (ValvaRiaApplication.Environment.CurrentLicense.CheckModule(Net.Enums.Modules.DocumentManagement).Value == Net.Enums.LicResult.Valid)
        {
          int id = ValvaRiaApplication.Environment.CurrentLicense.LoginModule(Net.Enums.Modules.DocumentManagement);
          if (id > 0)
          {
            using (var dlgDocs = new ReportDesign(new List<MainObjectID>(), string.Empty))
            {
              dlgDocs.ShowDialog();
            }
            ValvaRiaApplication.Environment.CurrentLicense.LogoutSession(id);
          }
        }
      }
    }

    #endregion

    #region LaserScan

    public void RunFunction_LaserScan()
    {
      LaserScanInteraction.StartInterface();
    }

    #endregion


    #region ScanEXP

    public void RunFunction_ScanEx()
    {
      // Works only when a lateral (LSForm), section or node form is active.
      if (this.ActiveMdiChild is LSForm || this.ActiveMdiChild is SectionForm || this.ActiveMdiChild is NodeForm)
      {
        var dsExplorer = new DirectoryInfo(CurrentProject.Directory.ModuleScanExPath);

        //Check if it already contains a header.txt with an inspection ID
        var inspection = FormBase.ActiveForm.CurrentInspection;
        var currentMainObject = FormBase.ActiveForm.CurrentMainObject;

        // A missing inspection ends the method quietly.
        if (inspection == null) //this must not happen, but it happens...
          return;

        Guid inspectionId = inspection.INS_PK;
        // OBJ_Key is read by reflection from the main object; Convert.ToString turns a null value
        // into an empty string.
        var key = Convert.ToString(currentMainObject.GetType().GetProperty("OBJ_Key").GetValue(currentMainObject, null));

        // A folder whose name contains the inspection id means scan data is already linked, so the
        // interface starts directly. Otherwise the user picks a header file, and its whole
        // directory is copied into the ScanEx folder first.
        if (dsExplorer.GetDirectories("*" + inspectionId.ToString() + "*").Length > 0)
        {
          ScanExInteraction.StartInterface();
        }
        else
        {
          using (var scanOpen = new OpenFileDialog())
          {
            scanOpen.Filter = "Scan Explorer Files|header*.txt|All files (*.*)|*.*";
            scanOpen.Multiselect = false;
            scanOpen.CheckFileExists = true;

            if (scanOpen.ShowDialog() == DialogResult.OK)
            {
              var fi = new FileInfo(scanOpen.FileName);
              var headerPath = fi.Directory;

              // A non-empty key, made folder-safe by GetValidFolderAndFilename, becomes a prefix
              // with an underscore, so the target folder is "<key>_<inspectionId>" or just the id;
              // either way the later id search finds it.
              if (key != "")
              {
                key = GetValidFolderAndFilename(key) + "_";
              }

              Super.DirectoryCopy(headerPath.FullName, Path.Combine(dsExplorer.FullName, $"{key}{inspectionId.ToString()}"),
                true, false, null);

              ScanExInteraction.StartInterface();
            }
          }
        }
      }
    }

    #endregion

  }
}
