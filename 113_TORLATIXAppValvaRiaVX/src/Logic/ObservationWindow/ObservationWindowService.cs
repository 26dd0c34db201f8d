/*
 * Runs the modal observation entry dialog for creating or editing an observation on an inspection
 * inside a user-database context, and reacts to what that dialog reports. NewObservation and
 * EditObservation open a context, attach in-memory observations and related entities to it, then
 * call ObservationDialogNewAndEdit, which checks inspection and catalog, shows the dialog and, in
 * its finally block, resets shared state and sends Unlock. While the dialog is open, its
 * ObservationCreated and ObservationEdited events reach handlers that move media off a placeholder
 * (dummy) observation, attach photos queued by AddObservationPhoto, run catalog- or flag-specific
 * follow-up updates and raise this service's own events. The single static Instance holds the open
 * dialog, the photo queue and a recording flag kept current from Messaging.
 */
using System.Data.Entity.Core.Objects.DataClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Synchronization;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Mpeg7ViewEntry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Mpeg7ViewEntry.Mpeg7Entry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow
{
  public class ObservationWindowService : IDisposable
  {
    /// <summary>
    /// Passed as the first argument of every Translation call in this class.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.FormBase";

    private ILogger _logger = Logger.Get<ObservationWindowService>(VXComponent.ObservationWindow);

    /// <summary>
    /// Private, so the static Instance is the only object; the subscription keeps _isVideoRecording
    /// in step with recording messages until Dispose removes it.
    /// </summary>
    private ObservationWindowService()
        : base()
    {
      Messaging.NewMessage += MessagingOnNewMessage;
    }

    /// <summary>
    /// True from just before ObservationWindowOpening is raised until the finally block of
    /// ObservationDialogNewAndEdit resets it.
    /// </summary>
    public bool IsDialogShown { get; private set; }
    /// <summary>
    /// Set together with IsDialogShown, but AddPendingPhotos holds it false while photos are being
    /// added and then restores it.
    /// </summary>
    public bool IsAddingOrEditingObservation { get; private set; }

    public event EventHandler ObservationWindowOpening;
    public event EventHandler ObservationWindowClosed;
    public event EventHandler<IObservation> ObservationCreated;
    public event EventHandler<ObservationEditedArgs> ObservationEdited;

    /// <summary>
    /// The dialog currently open; non-null only inside the using block of
    /// ObservationDialogNewAndEdit. While it is set, a call carrying update parameters forwards
    /// them here instead of opening a second dialog.
    /// </summary>
    private ObservationEntryDialog _currentObservationDialog;

    /// <summary>
    /// Set by VideoRecordStarting and cleared by VideoRecordFinished; while true, a newly created
    /// ending observation sends a synchronisation message.
    /// </summary>
    private bool _isVideoRecording;

    /// <summary>
    /// Photo paths waiting to be attached to the next observation created or edited;
    /// AddObservationPhoto keeps at most two, and the list is emptied after attaching and again
    /// when the dialog closes.
    /// </summary>
    private List<string> _observationPhotos = new List<string>();
    /// <summary>
    /// Shortcut for a plain new observation at a known distance, without scan context.
    /// </summary>
    public ObservationDialogResult NewObservation(IObjectInspection inspection, decimal distance, List<Tuple<ParamTypeFlag, string>> parameters = null, string obsCode = null)
    {
      return NewObservation(inspection, distance, false, null, parameters, obsCode);
    }
    
    /// <summary>
    /// Returns Error when the inspection is null or its database row is missing. The context is
    /// saved only on Success; both finished messages are sent afterwards whatever the result,
    /// including Cancelled and Error.
    /// </summary>
    public ObservationDialogResult NewObservation(IObjectInspection inspection, decimal? distance = null, bool isScanExObservation = false, CleverScanObservationInfo cleverScanObservationInfo = null, List<Tuple<ParamTypeFlag, string>> parameters = null, string obsCode = null)
    {
      var toReturn = WCProject.CurrentProject.UserDatabase.ExecuteFunc(dbContext =>
      {
        if (inspection == null)
          return ObservationDialogResult.Error;

        // SectionOrLateral inspections are looked up in SECINSP by key, every other type in
        // NODINSP.
        var dbInspection =
          (inspection.Type != ObjectType.SectionOrLateral)
            ? dbContext.NODINSP.FirstOrDefault(ins => ins.INS_PK == inspection.INS_PK)
            : (IObjectInspection) dbContext.SECINSP.FirstOrDefault(ins => ins.INS_PK == inspection.INS_PK);
        if (dbInspection == null)
          return ObservationDialogResult.Error;

        // The active form's model must implement IObservationObjectModel, otherwise this cast
        // throws.
        var observationObjectModel = (IObservationObjectModel)FormBase.ActiveForm.Model;

        // Attach observations that are already in memory
        observationObjectModel.Observations.ForEach(rowModel =>
        {
          // Attaching makes this context track the rows already held by the model, so changes made
          // through the dialog are included in SaveChanges below.
          dbContext.Attach((IEntityWithKey)rowModel.DataObject);
        });

        // The base object is attached only for pipes.
        if (observationObjectModel.IsPipe)
        {
          dbContext.Attach((IEntityWithKey)observationObjectModel.BaseObject);
        }
        
        ObservationDialogResult result = ObservationDialogNewAndEdit(dbContext, observationObjectModel, dbInspection, null, isScanExObservation, cleverScanObservationInfo, parameters, obsCode, distance);
        if (result.Type == ObservationResultType.Success)
        {
          // Cancelled or Error results are not saved here.
          dbContext.SaveChanges(false);
        }
        return result;
      });
      Messaging.SpreadMessage(this, Messages.ObservationCreationFinished);
      Messaging.SpreadMessage(this, Messages.ObservationDialogFinished);
      return toReturn;
    }

    /// <summary>
    /// Edits an existing observation. Unlike NewObservation it takes the inspection from the
    /// model's CurrentInspection instead of the database and does not save the context itself; on
    /// Success it raises ObservationEdited with the result and the scan context, then sends
    /// ObservationDialogFinished.
    /// </summary>
    public ObservationDialogResult EditObservation(IObservation observationToEdit,
      bool isScanExObservation = false,
      CleverScanObservationInfo cleverScanObservationInfo = null,
      List<Tuple<ParamTypeFlag, string>> updateParameters = null
      )
    {
      var toReturn = WCProject.CurrentProject.UserDatabase.ExecuteFunc(dbContext =>
      {
        var observationObjectModel = (IObservationObjectModel)FormBase.ActiveForm.Model;

        // Attach observations that are already in memory
        observationObjectModel.Observations.Where(rowModel => rowModel.Id != observationToEdit.OBS_PK).ForEach(rowModel =>
        {
          dbContext.Attach((IEntityWithKey)rowModel.DataObject);
        });

        //Attach the observation, its base object and the inspection
        dbContext.Attach((IEntityWithKey)observationToEdit);
        // Base object and current inspection are attached unconditionally here, whereas
        // NewObservation attaches the base object only for pipes.
        dbContext.Attach((IEntityWithKey)observationObjectModel.BaseObject);
        dbContext.Attach((IEntityWithKey)observationObjectModel.CurrentInspection);

        // Scan information overwrites depth, both clock positions and time on the observation
        // before the dialog is created; depth is set by property name through SetValue.
        if (cleverScanObservationInfo != null)
        {
          ((EntityObject)observationToEdit).SetValue("OBS_Depth", cleverScanObservationInfo.DepthInProjectUnit);
          observationToEdit.OBS_ClockPos1 = cleverScanObservationInfo.ClockPositionFrom;
          observationToEdit.OBS_ClockPos2 = cleverScanObservationInfo.ClockPositionTo;
          observationToEdit.OBS_TimeCtr = cleverScanObservationInfo.ObservationTime;
        }

        // obsCode and distance are null, so no code is opened and the dialog keeps its own
        // Distance.
        ObservationDialogResult result = ObservationDialogNewAndEdit(dbContext, observationObjectModel, observationObjectModel.CurrentInspection, observationToEdit, isScanExObservation, cleverScanObservationInfo, updateParameters, obsCode: null, distance: null);
        if (result.Type == ObservationResultType.Success)
        {
          ObservationEdited?.Invoke(this, new ObservationEditedArgs(observationToEdit, result, cleverScanObservationInfo?.Context));
        }
        return result;
      });

      Messaging.SpreadMessage(this, Messages.ObservationDialogFinished);

      return toReturn;
    }
    /// <summary>
    /// Runs the checks, shows the entry dialog modally and returns its Result. Early exits: null
    /// inspection gives Error, an old inspection (V_INS_Old) gives Cancelled, a missing catalog or
    /// a failed ValidateLACP gives Error. Any exception inside the try is logged and returns Error.
    /// </summary>
    private ObservationDialogResult ObservationDialogNewAndEdit(WCUSEREntities userDbContext, IObservationObjectModel observationObjectModel, IObjectInspection inspection, IObservation observationToEdit, bool isScanExObservation, CleverScanObservationInfo cleverScanObservationInfo,
      List<Tuple<ParamTypeFlag, string>> updateParameters, string obsCode, decimal? distance)
    {
      // True only between subscribing to the dialog's events and unsubscribing after ShowDialog;
      // the finally block uses it to unsubscribe when the method leaves early, through the
      // UpdateAndSaveObservation return or an exception.
      var isEntryFinishedAndEventsUnsubscribed = false;
      _logger.Debug("Enter method");
      if (inspection == null)
      {
        _logger.Debug("Exit (inspection is null)");
        return ObservationDialogResult.Error;
      }

      if (inspection.V_INS_Old)
      {
        _logger.Debug("Exit (inspection.V_INS_Old)");
        return ObservationDialogResult.Cancelled;
      }

      CatalogHelper catalog = CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty);
      if (catalog == null)
      {
        _logger.Debug("Exit (catalog is null)");
        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "CatalogXMLNotFound", @"Catalog XML file not found."), @"Error",
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
        return ObservationDialogResult.Error;
      }

      if (!ValidateLACP(catalog, inspection))
      {
        _logger.Debug("Exit (ValidateLACP returns false)");
        return ObservationDialogResult.Error;
      }

      var mainForm = Super.TheMainForm;

      // Restore and bring to front
      if (isScanExObservation || cleverScanObservationInfo != null)
      {
        // Only scan-driven entries bring the main window forward, restoring it first when
        // minimized.
        if (mainForm.WindowState == FormWindowState.Minimized)
          mainForm.WindowState = FormWindowState.Normal;
        mainForm.Activate();
      }

      // For edits that do not come from the scan source, the scan interaction is locked and given
      // the observation; Unlock is sent in the finally block below.
      if (observationToEdit != null && !isScanExObservation)
      {
        _logger.Debug("Send Lock and CheckObservation to ScanExInteraction");
        // lock observation entry
        ScanExInteraction.Lock(Guid.Empty);
        ScanExInteraction.CheckObservation(observationToEdit);
      }

      // The cursor is set back to Default in the finally block.
      Cursor.Current = Cursors.WaitCursor;
      // While a dialog is open and parameters arrive, they are pushed into that dialog and this
      // call returns Error without opening another.
      if (_currentObservationDialog != null && updateParameters != null)
      {
        _logger.Debug("Update parameters on current observation dialog");
        UpdateParameters(updateParameters);
        return ObservationDialogResult.Error;
      }

      ObservationEntryDialog observationEntryDialog = null;

      try
      {
        _logger.Debug("Start preparing ObservationEntryDialog");
        // Both flags are set before ObservationWindowOpening is raised, so its handlers already
        // see the dialog as shown.
        IsDialogShown = true;
        IsAddingOrEditingObservation = true;
        ObservationWindowOpening?.Invoke(this, EventArgs.Empty);
        _logger.Debug("ObservationWindowOpening proceeded");

        // For a new entry, an existing placeholder observation of the inspection is opened for
        // editing instead.
        if ((inspection.Observations?.Any(o => o.V_IsDummyObservation) ?? false) && observationToEdit == null)
        {
          observationToEdit = inspection.Observations.FirstOrDefault(t => t.V_IsDummyObservation);
        }

        // With PauseRecObsEntry on, video pauses for new entries and for edits while a placeholder
        // exists. Trace: new entry with a placeholder sets observationToEdit just above, so it is
        // non-null, the placeholder check is true, and video pauses.
        if ((observationToEdit == null || observationToEdit != null && (inspection.Observations?.Any(o => o.V_IsDummyObservation) ?? false)) && TORLATIX.ValvaRia.UISettings.Current.GeneralSettings_PauseRecObsEntry)
        {
          _logger.Debug("Pausing video");
          Super.MainVideoContainer.Pause();
        }

        // Tells the dialog it was created with update parameters.
        bool alreadyInUnUpdating = updateParameters != null;
        _logger.Debug("Instantiating ObservationEntryDialog");
        // The using block disposes the dialog on every exit, including the early return after
        // UpdateAndSaveObservation.
        using (observationEntryDialog = new ObservationEntryDialog(userDbContext, observationObjectModel, catalog, alreadyInUnUpdating, cleverScanObservationInfo, inspection, observationToEdit))
        {
          _logger.Debug("Successfully instantiated");
          // Published so UpdateParameters and calls made while the dialog is open reach it;
          // cleared in the finally block.
          _currentObservationDialog = observationEntryDialog;
          observationEntryDialog.StartPosition = FormStartPosition.Manual;
          observationEntryDialog.ObservationCreated += OnObservationCreated;
          observationEntryDialog.ObservationEdited += OnObservationEdited;
          isEntryFinishedAndEventsUnsubscribed = true;
          
          if (!string.IsNullOrEmpty(obsCode))
          {
            _logger.Debug("Calling ObservationEntryDialog.OpenCode");
            observationEntryDialog.OpenCode(obsCode);
          }

          // A null distance keeps the dialog's own value: NewObservation(inspection, 12.5m) sets
          // 12.5, EditObservation passes null and changes nothing.
          observationEntryDialog.Distance = distance ?? observationEntryDialog.Distance;
          
          // Edit with parameters: the dialog updates and saves without being shown and its result
          // is returned directly; the finally block then removes the event handlers.
          if (observationToEdit != null && updateParameters != null)
          {
            _logger.Debug("Calling ObservationEntryDialog.UpdateAndSaveObservation");
            observationEntryDialog.UpdateAndSaveObservation(updateParameters);
            return observationEntryDialog.Result;
          }

          // New entry with parameters: they are applied before the dialog is shown.
          if (updateParameters != null)
          {
            _logger.Debug("Calling ObservationEntryDialog.UpdateParameters");
            observationEntryDialog.UpdateParameters(updateParameters);
          }

          _logger.Debug("Calling ObservationEntryDialog.ShowDialog");
          observationEntryDialog.ShowDialog(Super.TheMainForm);
          _logger.Debug("Finished ObservationEntryDialog.ShowDialog");
          // Handlers are removed as soon as the modal dialog closes, and the flag is cleared so
          // the finally block does not remove them again.
          observationEntryDialog.ObservationCreated -= OnObservationCreated;
          observationEntryDialog.ObservationEdited -= OnObservationEdited;
          isEntryFinishedAndEventsUnsubscribed = false;

          _logger.Debug(String.Format("Finished method with {0}", observationEntryDialog.Result.Type));
          return observationEntryDialog.Result;
        }
      }
      catch (Exception ex)
      {
        _logger.Exception(ex);
        return ObservationDialogResult.Error;
      }
      finally
      {
        _logger.Debug("Start Finalizing");
        // Runs on every exit from the try: clears both flags, drops queued photos not yet
        // attached, raises ObservationWindowClosed, forgets the dialog, sends Unlock and restores
        // the cursor.
        if (isEntryFinishedAndEventsUnsubscribed && observationEntryDialog != null)
        {
          _logger.Debug("Unsubscribe from events");
          observationEntryDialog.ObservationCreated -= OnObservationCreated;
          observationEntryDialog.ObservationEdited -= OnObservationEdited;
        }
        IsDialogShown = false;
        IsAddingOrEditingObservation = false;
        _observationPhotos.Clear();
        _logger.Debug("Notify ObservationWindowClosed");
        ObservationWindowClosed?.Invoke(this, EventArgs.Empty);
        _logger.Debug("ObservationWindowClosed proceeded");
        _currentObservationDialog = null;
        _logger.Debug("Send Unlock to ScanExIntegration");
        ScanExInteraction.Unlock();
        _logger.Debug("Finished Unlock to ScanExIntegration");
        Cursor.Current = Cursors.Default;
        _logger.Debug("Finished finalizing");
      }
    }


    /// <summary>
    /// Forwards parameters to the open dialog; does nothing when none is open.
    /// </summary>
    public void UpdateParameters(List<Tuple<ParamTypeFlag, string>> updateParameters)
    {
      _currentObservationDialog?.UpdateParameters(updateParameters);
    }

    /// <summary>
    /// Attaches queued photos first, then runs type-specific follow-ups in the dialog's context,
    /// and also raises ObservationCreated when the change data marks the observation as new.
    /// </summary>
    private void OnObservationEdited(object sender, ObservationChangedData observationChangedData)
    {
      var userDbContext = ((ObservationEntryDialog) sender).UserDbContext;
      AddPendingPhotos(userDbContext, observationChangedData.Observation);

      // Both type checks run independently; an observation of neither type only receives the
      // photos.
      if (observationChangedData.Observation is SECOBS)
      {
        OnEditSectionObservation(userDbContext, observationChangedData);
      }

      if (observationChangedData.Observation is NODOBS)
      {
        OnEditNodeObservation(userDbContext, observationChangedData);
      }

      if (observationChangedData.IsNewObservation)
      {
        ObservationCreated?.Invoke(this, observationChangedData.Observation);
      }
    }

    /// <summary>
    /// IsAddingOrEditingObservation reads false during AddObservationPhotoFromLiveVideo and is
    /// restored afterwards. The queue is cleared every time, so each photo is attached at most
    /// once.
    /// </summary>
    private void AddPendingPhotos(WCUSEREntities userDbContext, IObservation observation)
    {
      bool isAddingOrEditingObservation = IsAddingOrEditingObservation;
      IsAddingOrEditingObservation = false;
      if (_observationPhotos.Count > 0)
      {
        _observationPhotos.ForEach(photoFile =>
        {
          FormBase.ActiveForm.AddObservationPhotoFromLiveVideo(photoFile, userDbContext, observation);
        });
      }
      _observationPhotos.Clear();
      IsAddingOrEditingObservation = isAddingOrEditingObservation;
    }

    /// <summary>
    /// For NORVAR catalogs whose custom type contains "145" or "234", recomputes water levels of
    /// the parent inspection and reloads the model's observations; other catalogs do nothing, and a
    /// missing catalog shows an error box and stops.
    /// </summary>
    private void OnEditSectionObservation(WCUSEREntities userDbContext, ObservationChangedData observationChangedData)
    {
      SECOBS efSectionObservation = (SECOBS)observationChangedData.Observation;
      CatalogHelper catalog = CatalogHelper.GetCatalogHelper(efSectionObservation.ParentInspection.INS_Catalog_REF ?? Guid.Empty);
      if (catalog == null)
      {
        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "CatalogXMLNotFound", @"Catalog XML file not found."), @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      if (catalog.Catalog.BaseType == "NORVAR")
      {
        if (catalog.Catalog.CustomType.Contains("145") || catalog.Catalog.CustomType.Contains("234"))
        {
          IObservationObjectModel observationObjectModel = (IObservationObjectModel)FormBase.ActiveForm.Model;

          ObservationWindowHelpers.UpdateWaterLevels(userDbContext, efSectionObservation.ParentInspection);
          observationObjectModel.GetObservations();
        }
      }
    }

    /// <summary>
    /// If the inspection holds a placeholder with non-deleted "CLI" or "CSC" media, that media
    /// moves to the new observation, the matching flag is set and the placeholder is removed from
    /// model and database. Then it sends the sync message for ending observations during recording,
    /// runs type-specific updates, attaches queued photos and raises ObservationCreated.
    /// </summary>
    private void OnObservationCreated(object sender, ObservationChangedData observationChangedData)
    {
      var observation = observationChangedData.Observation;
      var dummyObservation = observation.ParentInspection.Observations.FirstOrDefault(o => o.V_IsDummyObservation);
      
      var observationEntryDialog = (ObservationEntryDialog) sender;
      var userDbContext = observationEntryDialog.UserDbContext;
      bool isDummyObservationRemoved = false;
      if (dummyObservation != null)
      {
        var clipMedia = dummyObservation.AssociatedMedia.FirstOrDefault(m => m.OMM_Type == "CLI" && m.OMM_Deleted == null);
        if (clipMedia != null)
        {
          clipMedia.ParentObservation = observation;
          observation.V_OBS_Clip = true;
          isDummyObservationRemoved = true;
        }
        
        var cleverScanMedia = dummyObservation.AssociatedMedia.FirstOrDefault(m => m.OMM_Type == "CSC" && m.OMM_Deleted == null);
        if (cleverScanMedia != null)
        {
          cleverScanMedia.ParentObservation = observation;
          observation.V_OBS_CleverScan = true;
          isDummyObservationRemoved = true;
        }

        // The placeholder is removed only when at least one media entry was moved; one without
        // such media stays.
        if (isDummyObservationRemoved)
        {
          observationEntryDialog.ObservationsModel.Observations.Remove(dummyObservation.OBS_PK);
          RemoveDummyObservation(dummyObservation);
        }
      }
      
      // Needs recording, an ending observation and more than one observation in the inspection; an
      // ending observation that is the only one sends nothing.
      if (_isVideoRecording
          && ObservationWindowHelpers.IsEndingObservation(observation)
          && observation.ParentInspection.Observations.Count() > 1)
      {
        Messaging.SpreadMessage(this, Messages.DuringPipeInspectionSyncObservationsToAdd, ObservationWindowHelpers.IsAbandonedObservation(observation), userDbContext);
      }

      if (observation is NODOBS efNodeObservation)
      {
        OnNewNodeObservation(userDbContext, efNodeObservation);
      }

      if (observation is SECOBS efSectionObservation)
      {
        OnNewSectionObservation(userDbContext, efSectionObservation);
      }

      AddPendingPhotos(userDbContext, observation);

      ObservationCreated?.Invoke(this, observation);
    }

    /// <summary>
    /// Anything that is not SECOBS goes to the node path.
    /// </summary>
    private void RemoveDummyObservation(IObservation dummyObservation)
    {
      if (dummyObservation is SECOBS dummySectionObservation)
      {
        RemoveDummySectionObservation(dummySectionObservation);
      }
      else
      {
        RemoveDummyNodeObservation(dummyObservation as NODOBS);
      }
    }

    /// <summary>
    /// Works in its own context: the row is reloaded with StoreWins so database values replace
    /// cached ones, its media rows are deleted before the row itself, and both deletions are saved
    /// together.
    /// </summary>
    private void RemoveDummySectionObservation(SECOBS dummyObservation)
    {
      WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
      {
        var dummySecObs = context.SECOBS.FirstOrDefault(o => o.OBS_PK == dummyObservation.OBS_PK);
        context.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, dummySecObs);
        context.Attach(dummySecObs);
        context.SECOBSMM.Where(t => t.OMM_Observation_FK == dummySecObs.OBS_PK).ForEach(t => context.SECOBSMM.DeleteObject(t));
        context.SECOBS.DeleteObject(dummySecObs);
        context.SaveChanges(false);
      });
    }

    /// <summary>
    /// Same steps as the section version, on the node tables.
    /// </summary>
    private void RemoveDummyNodeObservation(NODOBS dummyObservation)
    {
      WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
      {
        var dummyNodObs = context.NODOBS.FirstOrDefault(o => o.OBS_PK == dummyObservation.OBS_PK);
        context.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, dummyNodObs);
        context.Attach(dummyNodObs);
        context.NODOBSMM.Where(t => t.OMM_Observation_FK == dummyNodObs.OBS_PK).ForEach(t => context.NODOBSMM.DeleteObject(t));
        context.NODOBS.DeleteObject(dummyNodObs);
        context.SaveChanges(false);
      });
    }

    private void OnNewSectionObservation(WCUSEREntities userDbContext, SECOBS observation)
    {
      // Same catalog rule as OnEditSectionObservation, applied to new section observations.
      CatalogHelper catalog = CatalogHelper.GetCatalogHelper(observation.ParentInspection.INS_Catalog_REF ?? Guid.Empty);
      if (catalog == null)
      {
        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "CatalogXMLNotFound", @"Catalog XML file not found."), @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      if (catalog.Catalog.BaseType == "NORVAR")
      {
        if (catalog.Catalog.CustomType.Contains("145") || catalog.Catalog.CustomType.Contains("234"))
        {
          IObservationObjectModel observationObjectModel = (IObservationObjectModel)FormBase.ActiveForm.Model;
          ObservationWindowHelpers.UpdateWaterLevels(userDbContext, observation.ParentInspection);
          observationObjectModel.GetObservations();
        }
      }
    }

    private void OnNewNodeObservation(WCUSEREntities userDbContext, NODOBS efObservation)
    {
      // Runs only when the bit with value 16 is set in the code type flags: flags 18 (16 + 2)
      // pass, flags 2 do not. The true argument marks the observation as new.
      if (CoreLib.BitMaskTest(CoreLib.DataField(efObservation.OBS_CodeTypeFlags), 16L))
      {
        NodeEntrySynchronizer.UpdateNodeEntryAndSection(userDbContext, efObservation, true);
      }
    }

    private void OnEditNodeObservation(WCUSEREntities userDbContext, ObservationChangedData observationChangedData)
    {
      NODOBS efNodeObservation = (NODOBS)observationChangedData.Observation;

      // Same flag test; newness comes from the change data instead of being fixed to true.
      if (CoreLib.BitMaskTest(CoreLib.DataField(efNodeObservation.OBS_CodeTypeFlags), 16L))
      {
        NodeEntrySynchronizer.UpdateNodeEntryAndSection(userDbContext, efNodeObservation, observationChangedData.IsNewObservation);
      }
    }

    /// <summary>
    /// Fails, after a warning box, only for a section or lateral inspection whose status is
    /// non-empty and not "CI" in any case; node inspections always pass because their status stays
    /// empty.
    /// </summary>
    private bool ValidateLACP(CatalogHelper catalog, IObjectInspection inspection)
    {
      // The status rule applies only to BRAREZA catalogs whose custom type contains "LACP-7",
      // compared without regard to case. All other catalogs pass.
      if (catalog.Catalog?.BaseType != "BRAREZA" || !(catalog.Catalog?.CustomType ?? "").ContainsCaseLess("LACP-7"))
        return true;

      string status = string.Empty;
      if (inspection.Type == ObjectType.SectionOrLateral)
        status = inspection.INS_State;

      if (string.IsNullOrEmpty(status) || status.EqualsCaseLess("CI"))
        return true;

      // The status display text comes from the value list of the INS_State column in the
      // "detail_s_inspection" view of the lateral template; a status not in the list leaves
      // statusText null.
      var statusValueList = WCProject.CurrentProject.CurrentTemplateLateral.Views
          .FirstOrDefault(view => view.Name == "detail_s_inspection")
          .Columns.FirstOrDefault(x => ((global::ValvaRia.Core.Models.Conditions.BoundProperty)x.BoundProperty).PropertyName.Equals("INS_State") && x.ValueListName != null).GetValueList(WCProject.CurrentProject.CurrentTemplateLateral, true);
      string statusText = null;

      foreach (var valueListItem in statusValueList.ValueListItems)
      {
        if (status.Equals(valueListItem.DataValue))
        {
          statusText = valueListItem.DisplayText;
          break;
        }
      }

      VXMessageBox.Show(Translation.Txt(CLASS_NAME, "BRAREZAInspectionStatus_ErrorMessage", @"Observations and/or defect codes are not permitted by BRAREZA when the Inspection status is set to ""{0}""", statusText), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

      return false;
    }

    #region IDisposable Support
    /// <summary>
    /// Built once by the static initializer; the private constructor subscribes it to Messaging.
    /// </summary>
    public static ObservationWindowService Instance { get; } = new ObservationWindowService();

    /// <summary>
    /// Only the two recording messages change state; all others are ignored.
    /// </summary>
    private void MessagingOnNewMessage(object sender, Messages messageType, params object[] args)
    {
      switch (messageType)
      {
        case Messages.VideoRecordStarting:
          _isVideoRecording = true;
          break;

        case Messages.VideoRecordFinished:
          _isVideoRecording = false;
          break;
      }
    }
    
    /// <summary>
    /// Disposes an open dialog and stops listening for messages; Instance itself stays the same
    /// object.
    /// </summary>
    public void Dispose()
    {
      _currentObservationDialog?.Dispose();

      Messaging.NewMessage -= MessagingOnNewMessage;
    }
    #endregion

    /// <summary>
    /// Keeps only the two newest paths: adding a third deletes the oldest file from disk when it
    /// exists and drops it from the queue. With [a, b] queued, adding c deletes a and leaves [b,
    /// c].
    /// </summary>
    internal void AddObservationPhoto(string photoFile)
    {
      _observationPhotos.Add(photoFile);
      if (_observationPhotos.Count > 2)
      {
        if (System.IO.File.Exists(_observationPhotos[0]))
        {
          System.IO.File.Delete(_observationPhotos[0]);
        }
        _observationPhotos.RemoveAt(0);
      }
    }
  }
}
