/*
 * Takes messages that arrive from Cleverscan and routes each one by its type to a handler. The
 * handlers update the project's user database, open the observation dialog, copy photo files into
 * the project, and send reply messages back through CleverScanMessageSender. The constructor
 * stores the services and then registers every handler on an IncomingMessageRouter. After that,
 * HandleMessageFromCleverscan passes each message and its CleverScanContext to the router. The
 * create, update and delete handlers answer failures with a RejectObservationMessage. Attach,
 * close and protocol outcomes are published through the three events. CleverScanObservationInfo
 * carries the rounded depth and validated clock positions into the observation dialog.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.MessageRouter;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using static TORLATIX.App.ValvaRia.VX.Super;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using static TORLATIX.Core.Translation;
using TORLATIX.Core.Units;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.Settings;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal class CleverScanMessageHandler
    {
        /// <summary>
        /// Scope string passed to Msg, so the overwrite-photo question is looked up under this
        /// class's translation key.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.CleverScanMessageHandler";
        private readonly ILogger _logger = Logger.Get<CleverScanMessageHandler>();
        private readonly LoadScanService _loadScanService;
        private readonly CleverScanMessageSender _messageSender;
        private readonly AttachScanService _attachScanService;
        private readonly CleverScanRunnerService _cleverScanRunner;
        private readonly NodePartsService _nodePartsService;
        private readonly NotificationService _notificationService;
        private readonly ObservationListObserver _observationListObserver;

        /// <summary>
        /// Maps a message type to its handler. It is filled once by SetupMessageHandlerMethods in
        /// the constructor, before any message can be routed.
        /// </summary>
        private IncomingMessageRouter<ICleverScanMessage> _messageRouter = new();

        /// <summary>
        /// Raised only when AttachScan reports success, with the context from that attach result.
        /// </summary>
        public event EventHandler<CleverScanContext> ProjectAttached;
        public event EventHandler CleverScanClosed;
        /// <summary>
        /// Carries the protocol chosen in Cleverscan. Subscribers receive it before the runner
        /// service is told about the selection.
        /// </summary>
        public event EventHandler<Messages.ToCleverscan.CleverScanProtocol> ProtocolChanged;


        public CleverScanMessageHandler(LoadScanService loadScanService,
                                        CleverScanMessageSender messageSender,
                                        AttachScanService attachScanService,
                                        CleverScanRunnerService cleverScanRunner,
                                        NodePartsService nodePartsService,
                                        NotificationService notificationService,
                                        ObservationListObserver observationListObserver)
        {
            _loadScanService = loadScanService;
            _messageSender = messageSender;
            _attachScanService = attachScanService;
            _cleverScanRunner = cleverScanRunner;
            _nodePartsService = nodePartsService;
            _notificationService = notificationService;
            _observationListObserver = observationListObserver;

            // Runs last because several registrations bind method groups of the injected services,
            // so those fields must already be assigned.
            SetupMessageHandlerMethods();
        }

        /// <summary>
        /// Does no filtering of its own. What happens to a message type with no registration is up
        /// to the router.
        /// </summary>
        public void HandleMessageFromCleverscan(ICleverScanMessage message, CleverScanContext context)
        {
            _messageRouter.RouteMessage(message, context);
        }

        private void SetupMessageHandlerMethods()
        {
            // Each On<T> returns the router for chaining. Both handler shapes are registered: some
            // take only the message, others also take the context.
            _messageRouter
                .On<HelloMessage>(OnHello)
                .On<AttachScanMessage>(OnAttachScan)
                .On<OpenedMessage>(_cleverScanRunner.OnOpened)
                .On<InitializedMessage>(_cleverScanRunner.OnInitialized)
                .On<ProjectLoadedMessage>(_loadScanService.NotifyScanLoaded)
                .On<ClosedMessage>(OnClosed)
                .On<UpdateCoordinatesMessage>(OnUpdateCoordinates)
                .On<ObservationCreateInCleverscanMessage>(OnObservationCreated)
                .On<ObservationUpdateInCleverscanMessage>(OnObservationUpdated)
                .On<ObservationDeleteInCleverscanMessage>(OnObservationDeleted)
                .On<ObservationSelectInCleverscanMessage>(OnObservationSelected)
                .On<ObservationChangedMessage>(OnObservationChanged)
                .On<ObservationAddPhotosMessage>(OnAddPhotos)
                .On<PartCreateInCleverscanMessage>(_nodePartsService.HandleCreatePart)
                .On<PartUpdateInCleverscanMessage>(_nodePartsService.HandleUpdatePart)
                .On<PartDeleteInCleverscanMessage>(_nodePartsService.HandleDeletePart)
                .On<SetMainPhotoMessage>(OnSetMainPhoto)
                .On<ObservationListRefreshMessage>(OnRefreshObservationList)
                .On<UpdateDepthMessage>(OnUpdateDepth)
                .On<ProtocolSelectedMessage>(OnProtocolSelected);
        }

        private void OnProtocolSelected(ProtocolSelectedMessage message)
        {
            ProtocolChanged?.Invoke(this, message.Protocol);
            _cleverScanRunner.OnProtocolSelected();
        }

        private void OnObservationSelected(ObservationSelectInCleverscanMessage message, CleverScanContext context)
        {
            // The cast requires the node form's model to implement IObservationObjectModel,
            // otherwise it throws InvalidCastException. Setting ObservationId mirrors Cleverscan's
            // selection in the form.
            var observationObjectModel = (IObservationObjectModel)CleverScanHelpers.GetNodeForm(WCProject.CurrentProject).Model;
            observationObjectModel.ObservationId = message.ObsPk;
        }

        private void OnClosed(ClosedMessage closedMessage)
        {
            _notificationService.Show(CsTranslations.CsClosed);
            // Listeners are told after the user notification is shown.
            CleverScanClosed?.Invoke(this, EventArgs.Empty);
        }

        private void OnHello(HelloMessage helloMessage)
        {
            // Answers the greeting with a response message. No context is passed to Send here.
            _messageSender.Send(new HelloResponseMessage());
        }

        private void OnAddPhotos(ObservationAddPhotosMessage message, CleverScanContext context)
        {
            // Every step runs inside the user database action. The final SaveChanges is reached
            // only when none of the early returns below is taken.
            WCProject.CurrentProject.UserDatabase.ExecuteAction((WCUSEREntities dbContext) =>
            {
                var obs = dbContext.NODOBS.FirstOrDefault(o => o.OBS_PK == message.ObsPk && o.OBS_Deleted == null);

                // Check if observation is existing and currently has picture --> prompt the user for asking what to do
                if (obs is NODOBS part && ((part.V_OBS_Picture1 && message.Photo1Path != null) ||
                                                          (part.V_OBS_Picture2 && message.Photo2Path != null)))
                {
                    // The default button is No. Any answer other than Yes returns before any file
                    // is copied or any change is saved.
                    if (VXMessageBox.Show(Msg(CLASS_NAME, "OverwritePhoto_question", "Do you want to overwrite the existing photo?"),
                        TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        return;
                }
                // A missing or soft-deleted observation (OBS_Deleted set) is ignored. The check
                // above cannot fail on null, because the pattern match is false for null.
                if (obs == null)
                {
                    return;
                }
                // When the setting is off, photos for start or end observations are dropped and
                // only logged.
                if (!UISettings.Current.GeneralSettings_AutoAddCsPhotosForStartEndObservations && CleverScanHelpers.IsStartOrEndObservation(obs))
                {
                    _logger.Info("Skipped adding photos for observation '{0}' as it has start or end flag set", obs.OBS_OpCode);
                    return;
                }

                // Resets the main video container before photo files are copied.
                Super.MainVideoContainer.Reset();

                // The two slots are independent. For example, a message with only Photo2Path is
                // copied once, under the PI2 suffix.
                if (message.Photo1Path != null)
                {
                    AddPicture(context, obs, message.Photo1Path, "PI1");
                }

                if (message.Photo2Path != null)
                {
                    AddPicture(context, obs, message.Photo2Path, "PI2");
                }
                // Pushes the changed observation through the helper before the database save.
                CleverScanHelpers.UpdateObservation(context, obs);

                dbContext.SaveChanges();
            });

        }

        private void OnAttachScan(AttachScanMessage attachScanMessage)
        {
            if (WCProject.CurrentProject == null)
            {
                _logger.Error("Cannot handle AttachScanMessage, project is null");
                return;
            }

            // Only reached when a current project exists. The result supplies the UI text, the
            // scan path and, on success, the context.
            var result = _attachScanService.AttachScan(attachScanMessage);
            // For example, it yields "<result text>: <FullScanPath>", built from the helper's
            // wording for this result.
            var uiMessage = $"{CleverScanHelpers.GetUiMessageFromAttachScanResult(result)}: {result.FullScanPath}";
            
            _notificationService.Show(uiMessage);
            AttachScanHelpers.RefreshUiAfterAttachScan(result);

            if (result.IsSuccess())
            {
                ProjectAttached?.Invoke(this, result.Context);
            }
            
            // Sent whether or not the attach succeeded, so Cleverscan always gets the resulting
            // scan path back.
            _messageSender.Send(new ScanAttachedMessage { FullScanPath = result.FullScanPath });
        }

        private void OnObservationCreated(ObservationCreateInCleverscanMessage message, CleverScanContext context)
        {
            try
            {
                // Opens the dialog in blocking fashion. A result other than Success, such as a
                // cancelled dialog, is answered with a rejection for the message's session.
                var result = OpenEditObservation(context, message);
                if (result.Type != ObservationResultType.Success)
                {
                    _messageSender.Send(new RejectObservationMessage(), message.Context);
                    return;
                }

                var observationCreatedMessage = new ObservationCreateMessage();
                // The helper fills the reply from the dialog result, so Cleverscan receives the
                // values the user confirmed.
                CleverScanHelpers.UpdateFromObservationDialogResult(observationCreatedMessage, context, result);

                // The reply is addressed to the session id carried in the incoming message.
                _messageSender.Send(observationCreatedMessage, message.Context);
            }
            catch (Exception e)
            {
                _logger.Exception(e, "Failed to process create observation");
                // Failures, including the missing-field exception from
                // OpenEditObservationInternal, end in a rejection rather than silence.
                _messageSender.Send(new RejectObservationMessage(), message.Context);
            }
        }

        private void OnObservationUpdated(ObservationUpdateInCleverscanMessage message, CleverScanContext context)
        {
            try
            {
                var result = OpenEditObservation(context, message);
                if (result.Type != ObservationResultType.Success)
                {
                    _messageSender.Send(new RejectObservationMessage(), message.Context);
                    return;
                }
                // On success only the helper's update runs. No confirmation message is sent back.
                CleverScanHelpers.UpdateObservation(context, (NODOBS)result.Observation);
            }
            catch (Exception e)
            {
                _logger.Exception(e, "Failed to process update observation");
                _messageSender.Send(new RejectObservationMessage(), message.Context);
            }
        }

        private void OnObservationDeleted(ObservationDeleteInCleverscanMessage message, CleverScanContext context)
        {
            var obsPk = message.ObsPk;
            try
            {
                MainVideoContainer.Reset();
                // Uses the project's Entity context directly instead of ExecuteAction. The lookup
                // does not check OBS_Deleted.
                var db = WCProject.CurrentProject.UserDatabase.Entity;
                var obsToDelete = db.NODOBS.FirstOrDefault(obs => obs.OBS_PK == obsPk);
                if (obsToDelete != null)
                {
                    db.NODOBS.DeleteObject(obsToDelete);
                    // Saves only when a matching row was found.
                    db.SaveChanges(false);
                }

                // Confirms deletion even when no row existed. The helper then removes the
                // observation for this context, and a window-closed message follows without a
                // session context.
                _messageSender.Send(new ObservationDeleteMessage { ObservationPk = obsPk }, message.Context);
                CleverScanHelpers.DeleteObservation(context, obsPk);
                _messageSender.Send(new ObservationWindowClosedMessage());
            }
            catch (Exception e)
            {
                _logger.Exception(e, "Exception when handling observation delete message");
                _messageSender.Send(new RejectObservationMessage(), message.Context);
            }

        }

        private void OnObservationChanged(ObservationChangedMessage message, CleverScanContext context)
        {
            // A default catalog node is needed to regenerate the observation text below. Without
            // one, only a notice is shown.
            if (WCProject.CurrentProject.DefaultCatalogNode == null)
            {
                _notificationService.Show(CsTranslations.NoCatalogHelperFound);
                return;
            }

            WCProject.CurrentProject.UserDatabase.ExecuteAction((WCUSEREntities dbContext) =>
            {
                var obs = dbContext.NODOBS.FirstOrDefault(obs => obs.OBS_PK == message.ObsPk && obs.OBS_Deleted == null);
                // Unknown or soft-deleted observations are skipped without a reply.
                if (obs == null) return;
                var dataProvider = new ObservationTextDataProvider(WCProject.CurrentProject.UserDatabase.Entity);

                if (message.DepthInMeters.HasValue)
                {                                       // round depth here (like in ObservationRowModel)
                    // For example, 1.23456 m with 2 decimal places becomes 1.23 m, which is then
                    // converted from meters to the context's depth unit.
                    var depth = (decimal)Math.Round((decimal)message.DepthInMeters, UISettings.Current.AnnotationSettings_Depth_DecimalPlaces);
                    obs.OBS_Depth = UnitConverter.Convert(depth, LengthUnit.Meter, context.ObsDepthUnit);
                } 
                // Each clock position is passed through the helper's validation and is written
                // only when present in the message.
                if (message.ClockPositionFrom.HasValue)
                    obs.OBS_ClockPos1 = CleverScanHelpers.ValidateClockPosition(message.ClockPositionFrom.Value);
                if (message.ClockPositionTo.HasValue)
                    obs.OBS_ClockPos2 = CleverScanHelpers.ValidateClockPosition(message.ClockPositionTo.Value);
                // An empty or whitespace-only time leaves the stored time unchanged.
                if (!string.IsNullOrWhiteSpace(message.ObservationTime))
                    obs.OBS_TimeCtr = message.ObservationTime;

                // The text is regenerated from the op code and the fields updated above, so it
                // matches the new depth and clock values.
                obs.OBS_Observation = WCProject.CurrentProject.DefaultCatalogNode.Catalog.GenerateObservationText(obs.OBS_OpCode,
                    obs,
                    dataProvider);

                // The project database is committed and the context saved without accepting
                // changes. Only then is Cleverscan sent the new code and text.
                WCProject.CurrentProject.UserDatabase.Commit();
                dbContext.SaveChanges(false);

                _messageSender.Send(new ObservationUpdateMessage
                {
                    ObsPk = obs.OBS_PK,
                    ObservationCode = obs.OBS_OpCode,
                    ObservationDescription = obs.OBS_Observation,
                });
            });
        }

        private void OnUpdateCoordinates(UpdateCoordinatesMessage message, CleverScanContext context)
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction((WCUSEREntities dbContext) =>
            {
                var node = context.Node;
                // The context's node is attached to this database context so that changes made to
                // it get saved.
                dbContext.Attach(node);
                
                // The coordinates are cast to double. Save and notification happen only when the
                // update method returns true.
                if (AttachScanService.UpdateCoordinatesMessage(new Point3D((double)message.X, (double)message.Y, (double)message.Z), node))
                {
                    dbContext.SaveAndSendMessages();
                    _notificationService.Show(CsTranslations.UpdateCoordiantesReceived(message.ToString()));
                }
                
            });

        }


        private void OnSetMainPhoto(SetMainPhotoMessage message, CleverScanContext context)
        {
            var sourcePath = message.MainPhotoPath;
            // A message without a path is ignored.
            if (sourcePath == null) return;
            // The file is named after the inspection key and keeps the source extension. For
            // example, "a.jpg" becomes "<ProjectPath>\Picture\Nod\<INS_PK>.jpg", and an existing
            // file is overwritten.
            var destPath = WCProject.CurrentProject.ProjectPath + "\\Picture\\Nod\\" +
                           context.Inspection.INS_PK.ToString() + Path.GetExtension(sourcePath);
            File.Copy(sourcePath, destPath, true);
            _logger.Info("Main picture saved as: {0}", destPath);
        }

        private void OnRefreshObservationList(ObservationListRefreshMessage observationListRefresh, CleverScanContext context)
        {
                var pipeForm = CleverScanHelpers.GetNodeForm(WCProject.CurrentProject);
                // Reloads the observation list of the node form.
                pipeForm.Model.GetObservations();
        }

        private void OnUpdateDepth(UpdateDepthMessage message, CleverScanContext csContext)
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction((WCUSEREntities dbContext) =>
            {
                // The node is attached before UpdateNodeDepth changes it, so SaveAndSendMessages
                // persists the change.
                dbContext.Attach(csContext.Node);
                _attachScanService.UpdateNodeDepth(csContext, message.DepthInMeters);
                dbContext.SaveAndSendMessages();
            });
        }

        private void AddPicture(CleverScanContext context, NODOBS observation, string sourcePicturePath, string picNum)
        {
            var observationPk = observation.OBS_PK;
            // For example, scan directory "S1", key K, slot "PI1" and source "x.jpg" give
            // "S1_K_PI1.jpg" under Picture\Nod.
            var destPicturePath = WCProject.CurrentProject.ProjectPath + "\\Picture\\Nod\\" +
                                  context.ScanDirectoryName + "_" + observationPk + "_" + picNum +
                                  Path.GetExtension(sourcePicturePath);

            // Checked before the copy, because the copy creates the file. Only a file that did not
            // exist before gets a new photo record, and an overwrite reuses the existing one.
            var alreadyExists = File.Exists(destPicturePath);

            File.Copy(sourcePicturePath, destPicturePath, true);

            if (!alreadyExists)
            {
                WCProject.CurrentProject.SaveNewPhoto(observation, destPicturePath, picNum);
            }

            _logger.Info("{0} saved as '{1}'", picNum, destPicturePath);
        }


        /// <summary>
        /// Wraps the dialog in the observer's adding/editing notifications.
        /// </summary>
        private ObservationDialogResult OpenEditObservation(CleverScanContext context,
                                                            IMessageWithObservation message)
        {
            try
            {
                _logger.Info("Opening observation dialog...");
                _observationListObserver.NotifiyAddingOrEditing();
                var result = OpenEditObservationInternal(context, message);
                _logger.Info("Observation dialog result: {0}", result.Type);
                return result;
            }
            finally
            {
                // In finally, so the observer is always told that editing finished, even when the
                // dialog or validation throws.
                _observationListObserver.NotifiyAddingOrEditingFinished();
            }
        }

        private ObservationDialogResult OpenEditObservationInternal(CleverScanContext context, IMessageWithObservation message)
        {
            var insp = context.Inspection;
            // Depth and both clock positions are required. The exception is caught by the calling
            // handler, which rejects the observation.
            if (message.DepthInMeters == null || message.ClockPositionFrom == null || message.ClockPositionTo == null)
                throw new InvalidOperationException("Message is missing depth or clock1/2");

            // round value from cs
            var decimalPlaces = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingInt("GeneralSettings_RoundMeasurementValues", 3);
            // The places come from the configuration setting, defaulting to 3, not from the
            // annotation setting used in OnObservationChanged. For example, 2.34567 m becomes
            // 2.346 m with the default.
            var depth = (decimal)Math.Round((decimal)message.DepthInMeters, decimalPlaces);
            var obsDepth = UnitConverter.Convert(depth, LengthUnit.Meter, context.ObsDepthUnit);
            var validClockPositionFrom = CleverScanHelpers.ValidateClockPosition((int)message.ClockPositionFrom);
            var validClockPositionTo = CleverScanHelpers.ValidateClockPosition((int)message.ClockPositionTo);
            var scanInfo = new CleverScanObservationInfo(
                message.ObsPk,
                message.Context,
                obsDepth,
                validClockPositionFrom,
                validClockPositionTo,
                message.ObservationTime);

            // The observation is looked up in the list of the node form by key. If the
            // key is not there, a new observation is created under the context inspection instead
            // of editing one.
            var observationRowModels =
                ((IObservationObjectModel)CleverScanHelpers.GetNodeForm(WCProject.CurrentProject).Model).Observations;

            // A row whose DataObject is not a NODOBS is treated like a missing key.
            var obs = observationRowModels.FirstOrDefault(rowModel => rowModel.Id == message.ObsPk)?.DataObject as NODOBS;

            if (obs == null)
                return ObservationWindowService.Instance.NewObservation(insp, null, false, scanInfo);

            return ObservationWindowService.Instance.EditObservation(obs, false, scanInfo);
        }
    }


    /// <summary>
    /// Values handed from a Cleverscan message to the observation dialog. Context holds the session
    /// id. Only Context and ObservationTime can be changed after construction.
    /// </summary>
    public class CleverScanObservationInfo
    {
        public CleverScanObservationInfo(Guid pk,
                                         string sessionId,
                                         decimal depthInProjectUnit,
                                         int? clockPositionFrom,
                                         int? clockPositionTo,
                                         string observationTime)
        {
            Pk = pk;
            Context = sessionId;
            DepthInProjectUnit = depthInProjectUnit;
            ClockPositionFrom = clockPositionFrom;
            ClockPositionTo = clockPositionTo;
            ObservationTime = observationTime;
        }

        public string Context { get; set; }
        public Guid Pk { get; }
        public decimal DepthInProjectUnit { get; }
        public int? ClockPositionFrom { get; }
        public int? ClockPositionTo { get; }
        public string ObservationTime { get; set; }
    }
}
