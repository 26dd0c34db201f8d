/*
 * Acts as the single entry point the host application drives. The constructor creates the working
 * folders under the module path, builds the shared AIContext and creates the MQ controller, broker
 * interface, live detector, uploader, monitoring and web-scanner services around it. Startup must
 * run first: it checks that the broker is installed, optionally starts it, reads the upload
 * authorization and then starts the services in a fixed order. Shutdown stops them again, but only
 * while the context reports itself active. Frames and configuration go out through the MQ
 * controller and pictures through the uploader, while the Use* and Log* methods queue usage logs
 * for monitoring only when upload is authorized.
 */
using TORLATIX.ValvaRia.AI.SDK.Context;
using TORLATIX.ValvaRia.AI.SDK.Filter;
using TORLATIX.ValvaRia.AI.SDK.Helpers;
using TORLATIX.ValvaRia.AI.SDK.Interfaces;
using TORLATIX.ValvaRia.AI.SDK.Live;
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.AI.SDK.Monitoring;
using TORLATIX.ValvaRia.AI.SDK.Monitoring.Messages;
using TORLATIX.ValvaRia.AI.SDK.Uploader;
using TORLATIX.ValvaRia.AI.SDK.WebScanner.ValvaRia;
using TORLATIX.ValvaRia.AI.SDK.Controller;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using TORLATIX.ValvaRia.AI.SDK.Broker;
using TORLATIX.ValvaRia.AI.SDK.Commands;
using TORLATIX.ValvaRia.AI.SDK.MetaCatalog;
using TORLATIX.ValvaRia.AI.SDK.WebScanner;
using TORLATIX.ValvaRia.AI.SDK.WebScanner.Events;

namespace TORLATIX.ValvaRia.AI.SDK
{
    public class AIConnector
    {
        /// <summary>
        /// Created with this connector so it can call back into it; the same instance is handed to
        /// the broker interface and carries configuration and frames.
        /// </summary>
        private MQController _mqCtrl;
        private LiveDetector _liveDetector;
        private readonly AIBrokerInterface _broker;
        private UploaderService _uploader;
        private string _modulePath;
        private MonitoringService _monitoringService;
        /// <summary>
        /// False until Startup runs CheckAuthorization or SavePolicyResponse is called; it gates
        /// AddPicture and every usage log below.
        /// </summary>
        private bool _isUploadAuthorized;
        private WebScannerService _webScanner;

        public AIContext Context { get; }
        public bool IsUploadAuthorized
        {
            get { return _isUploadAuthorized; }
        }

        /// <summary>
        /// Returns the scanner's event service, or null when no scanner exists.
        /// </summary>
        public WebScanEventService WebScanEvents
        {
            get
            {
                if (_webScanner != null)
                    return _webScanner.Events;
                else
                    return null;
            }
        }

        /// <summary>
        /// Selects which jobs_&lt;id&gt;.json file the scanner saves to and Sync reads from, so set
        /// it before SyncWebJobs.
        /// </summary>
        public Guid CurrentProjectID
        {
            get { return _webScanner.CurrentProjectID; }
            set
            {
                _webScanner.CurrentProjectID = value;
            }
        }

        /// <summary>
        /// Creates the Config, Logs, ImageRepo, MonitoringRepo and webJobs folders under modulePath
        /// (CreateDirectory leaves existing ones alone), points ConfigSaver at Config and builds
        /// every service; nothing is started until Startup.
        /// </summary>
        public AIConnector(BrokerContext bContext, string modulePath, string uploaderUrl, string monitoringUrl, string webScannerUrl, string certificateFilePath, ILiveRecorder liveRecorder = null, string aiBrokerIpAddress = "localhost", int pushPort = 5555, int pullPort = 5556)
        {
            _modulePath = modulePath;
            var configPath = Path.Combine(modulePath, "Config");
            var logsPath = Path.Combine(modulePath, "Logs");
            var imageRepoPath = Path.Combine(modulePath, "ImageRepo");
            var monitoringPath = Path.Combine(modulePath, "MonitoringRepo");
            var webJobsPath = Path.Combine(modulePath, "webJobs");

            Directory.CreateDirectory(configPath);
            Directory.CreateDirectory(logsPath);
            Directory.CreateDirectory(imageRepoPath);
            Directory.CreateDirectory(monitoringPath);
            Directory.CreateDirectory(webJobsPath);

            // ConfigSaver is used through its type name, so this path is shared process-wide, and
            // SaveConfig writes there.
            ConfigSaver.ConfigPath = configPath;

            this.Context = new AIContext(logsPath);

            this.Context.PullPort = pullPort;
            this.Context.PushPort = pushPort;
            this.Context.PushIPAddress = aiBrokerIpAddress;

            // The controller is built before the broker interface because the broker receives it.
            _mqCtrl = new MQController(this);
            _broker = new AIBrokerInterface(bContext, this.Context, _mqCtrl);
            _liveDetector = new LiveDetector(this, liveRecorder);
            _uploader = new UploaderService(imageRepoPath, uploaderUrl);
            _monitoringService = new MonitoringService(monitoringPath, certificateFilePath, monitoringUrl);
            _webScanner = new WebScannerService(webJobsPath, this, webScannerUrl);

            // Only the broker-started subscription is made here; the event service itself is
            // started later, in Startup.
            RegisterIntervalEvents();
        }

        private void RegisterIntervalEvents()
        {
            this.Context.Events.AIBrokerStarted += Events_AIBrokerStarted;
        }

        /// <summary>
        /// Pushes the current configuration each time the broker reports it has started, without
        /// saving it; SendConfig does nothing while the context is inactive.
        /// </summary>
        private void Events_AIBrokerStarted(object sender, Events.AIBrokerStartedEventArgs e)
        {
            SendConfig();
        }

        public AIBrokerInterface Broker => _broker;

        public void SyncWebJobs()
        {
            _webScanner.Sync();
        }

        public void ClearAllWebJobs()
        {
            _webScanner.Clear();
        }

        public List<WebScanJobContext> GetWebScanJobList()
        {
            return _webScanner.GetJobList();
        }

        /// <summary>
        /// Returns AIBROKER_NOT_INSTALLED before starting anything if the broker is missing, and
        /// with skipBrokerStartup the broker is not started here. An exception from _broker.Startup
        /// is outside the try and reaches the caller. Any exception inside the try is logged and
        /// yields STARTUP_ERROR, and services started before it are not stopped.
        /// </summary>
        public StartupStatus Startup(bool debug = false, bool skipBrokerStartup = false)
        {
            if (!_broker.IsInstalled)
            {
                return StartupStatus.AIBROKER_NOT_INSTALLED;
            }

            if (!skipBrokerStartup)
                _broker.Startup(debug);

            try
            {
                // Runs before any service starts so _isUploadAuthorized is settled first; an
                // exception while reading the file aborts startup with STARTUP_ERROR.
                CheckAuthorization();

                _webScanner.Start();
                _uploader.Start();
                _monitoringService.Start();
                this.Context.StartLogger();
                this.Context.Events.Start();
                _liveDetector.Start();
                _mqCtrl.Start();
                // Announced only after every service and the MQ controller have started.
                this.Context.Events.PublishStartingUp();

                return StartupStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                this.Context.CreateLog(Models.Log.LogType.ERROR, "AIConnector", $"{ex.Message}, {ex.InnerException}");
            }

            return StartupStatus.STARTUP_ERROR;
        }

        public void SaveConfig()
        {
            ConfigSaver.Save(Context);
        }

        public bool IsActive
        {
            get { return Context.IsActive; }
        }

        public void SetPipeDiameter(int diameter)
        {
            this.Context.CurrentConfig.PipeDiameter = diameter;
        }

        public void ResetCalibration()
        {
            this.Context.CurrentConfig.ResetCalibration();
        }

        public ConfigurationContext CurrentConfig
        {
            get
            {
                return this.Context.CurrentConfig;
            }
        }

        public void ResetFilter()
        {
            WaterLevelFilter.Reset();
        }

        /// <summary>
        /// With saveConfig the configuration is written to disk first. It is sent over MQ only
        /// while the context is active; otherwise the save, if requested, is the only effect.
        /// </summary>
        public void SendConfig(bool saveConfig = false)
        {
            if (saveConfig)
            {
                SaveConfig();
            }

            if (Context.IsActive)
            {
                _mqCtrl.SendConfiguration();
            }
        }

        /// <summary>
        /// Admits one frame at a time: Processing is set here and nothing in this method clears it,
        /// so later frames return false and are dropped until it is cleared. An inactive context
        /// also returns false.
        /// </summary>
        public bool ProcessFrame(VideoFrame frame)
        {
            if (Context.IsActive && !Context.Processing)
            {
                Context.Processing = true;
                _mqCtrl.SendFrame(frame);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Ignored unless upload is authorized. Otherwise the picture's source is stamped with the
        /// license key, its meta class is resolved from the catalog name and its code, and the
        /// uploader stores it.
        /// </summary>
        public void AddPicture(string catalog, UploadPictureContext pictureCtx)
        {
            if (_isUploadAuthorized)
            {
                pictureCtx.Source.License = Context.LicenseKey;

                pictureCtx.MetaClass = MetaCatalogGateway.GetMetaClass(catalog, pictureCtx.Code);

                _uploader.SavePicture(pictureCtx);
            }
        }

        /// <summary>
        /// Checks only that the file exists, not whether it records acceptance; IsUploadAuthorized
        /// reflects the stored answer.
        /// </summary>
        public bool AuthorizationFileExists()
        {
            if (File.Exists(Path.Combine(_modulePath, "Authorization", "ai_upload.auth")))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the distance-detection payload from the job's distance settings plus the current
        /// ROI configuration and the pipe payload from the job's diameter, then queues the job; the
        /// scanner's background loop does the upload.
        /// </summary>
        public void SubmitScanJob(WebScanJobContext ctx)
        {
            CommandFactory factory = new CommandFactory();

            ctx.DistanceDection = factory.GetDistanceDetectionPayload(ctx.DistanceFilter, ctx.DistanceDetection, ctx.AutomaticDistanceDetection, this.Context.CurrentConfig.FractionalROI, this.Context.CurrentConfig.IntegerROI);
            ctx.PipeShape = factory.GetPipePayload(ctx.JobData.PipeDiameter);

            _webScanner.AddToQueue(ctx);
        }

        /// <summary>
        /// The file holds encrypted JSON of a PolicyAuthorization and only its Accepted flag is
        /// used. A missing file means not authorized.
        /// </summary>
        private void CheckAuthorization()
        {
            var path = Path.Combine(_modulePath, "Authorization", "ai_upload.auth");

            if (File.Exists(path))
            {
                var content = EncryptionHelper.Decrypt(File.ReadAllText(path));
                var authorization = JsonConvert.DeserializeObject<PolicyAuthorization>(content);

                _isUploadAuthorized = authorization.Accepted;

                return;
            }

            _isUploadAuthorized = false;
        }

        /// <summary>
        /// Writes the choice in the same encrypted form CheckAuthorization reads, replacing any
        /// earlier file, and applies it at once without a restart.
        /// </summary>
        public void SavePolicyResponse(bool accept, string licenseKey)
        {
            var path = Path.Combine(_modulePath, "Authorization");

            Directory.CreateDirectory(path);

            var obj = new PolicyAuthorization
            {
                Accepted = accept,
                License = licenseKey
            };

            File.WriteAllText(Path.Combine(path, "ai_upload.auth"), EncryptionHelper.Encrypt(JsonConvert.SerializeObject(obj)));

            _isUploadAuthorized = accept;
        }

        /// <summary>
        /// Each Use* method records one usage event of its own type, tagged with the license key,
        /// and records nothing when upload is not authorized.
        /// </summary>
        public void UseWaterLevelManualCreation()
        {
            if (_isUploadAuthorized)
            {
                var log = new UsageLog(UsageLog.UsageType.WATER_LEVEL_MANUAL_CREATION);

                log.SetLicenseKeyProperty(Context.LicenseKey);

                _monitoringService.AddLog(log);
            }
        }

        public void UseDeactivatePolygons()
        {
            if (_isUploadAuthorized)
            {
                var log = new UsageLog(UsageLog.UsageType.DEACTIVATE_POLYGONS);

                log.SetLicenseKeyProperty(Context.LicenseKey);

                _monitoringService.AddLog(log);
            }
        }

        public void UseActivatePolygons()
        {
            if (_isUploadAuthorized)
            {
                var log = new UsageLog(UsageLog.UsageType.ACTIVATE_POLYGONS);

                log.SetLicenseKeyProperty(Context.LicenseKey);

                _monitoringService.AddLog(log);
            }
        }

        public void UseKeyboardSelection()
        {
            if (_isUploadAuthorized)
            {
                var log = new UsageLog(UsageLog.UsageType.KEYBOARD_DEFECT_SELECTION);
                log.SetLicenseKeyProperty(Context.LicenseKey);

                _monitoringService.AddLog(log);
            }
        }

        public void UseMouseSelection()
        {
            if (_isUploadAuthorized)
            {
                var log = new UsageLog(UsageLog.UsageType.MOUSE_DEFECT_SELECTION);
                log.SetLicenseKeyProperty(Context.LicenseKey);

                _monitoringService.AddLog(log);
            }
        }

        public void UseCreationNewObservation()
        {
            if (_isUploadAuthorized)
            {
                var log = new UsageLog(UsageLog.UsageType.OBSERVATION_CREATION);
                log.SetLicenseKeyProperty(Context.LicenseKey);

                _monitoringService.AddLog(log);
            }
        }

        /// <summary>
        /// Records the catalog in use with the detected code and the selected code, under the same
        /// authorization rule as the Use* methods.
        /// </summary>
        public void LogObservationCodeMismatch(string detectedCode, string selectedCode)
        {
            if (_isUploadAuthorized)
            {
                var log = new ObservationCreationLog();
                log.SetCatalogProperty(Context.CurrentConfig.CatalogName);
                log.SetDetectedCode(detectedCode);
                log.SetSelectedCode(selectedCode);
                log.SetLicenseKeyProperty(Context.LicenseKey);

                _monitoringService.AddLog(log);
            }
        }

        /// <summary>
        /// Does nothing while the context is inactive. Otherwise it stops the services in a fixed
        /// order, ending with the MQ controller and then the logger; force is passed only to the
        /// broker.
        /// </summary>
        public void Shutdown(bool force = false)
        {
            if (IsActive)
            {
                _webScanner.Stop();
                _uploader.Stop();
                _monitoringService.Stop();
                this.Context.Events.Stop();
                _liveDetector.Stop();
                _broker.Shutdown(force);
                _mqCtrl.Stop();
                this.Context.StopLogger();
            }
        }

        /// <summary>
        /// Result of Startup; SUCCESS means no exception was thrown by any start step inside the
        /// try.
        /// </summary>
        public enum StartupStatus
        {
            AIBROKER_NOT_INSTALLED,
            STARTUP_ERROR,
            SUCCESS
        }
    }
}
