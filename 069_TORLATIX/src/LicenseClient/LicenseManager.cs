/*
 * Keeps the application's license state for two licensing paths: a distributed license server
 * reached through the API client, and a per-machine license fetched from the license service. The
 * check methods (CheckKey, SyncDistributedLicense, ApplyLicense) set the key properties, refill
 * the feature, product-feature and product-name tables, and copy the key values into static Net
 * fields. They then broadcast plugged-in, unplugged or updated messages through Net.SpreadMessage.
 * A scheduler given to or created in the constructor drives RunMaintenanceAsync, which either
 * revalidates the distributed session or rechecks the local license. The resolver wraps the same
 * feature dictionary instance, so every Check* query reflects whatever the last fill or clear left
 * behind.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using App.Resources;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.Net.Licensing.Models;
using TORLATIX.Net.Utils;
using TORLATIX.Net.ValvariaLicensingAPI.Utils;

namespace LicenseClient
{
    /// <summary>
    /// Also reaches shared state through static Net members, so two instances change the same
    /// exported key id, mode and flags.
    /// </summary>
    internal class LicenseManager : INet, IDisposable
    {
        /// <summary>
        /// A fill that leaves this module unlicensed counts as missing maintenance, and the manager
        /// drops to viewer mode and sends an unplugged message.
        /// </summary>
        private const Modules SubscriptionModule = Modules.Subscription2026;
        /// <summary>
        /// Any product that carries a feature with this id makes ContainsDemoProduct return true,
        /// which sets IsDemo.
        /// </summary>
        private const int DemoFeatureId = 1501;
        /// <summary>
        /// Resolved once when the type initializes; FillFeatures uses it when a product's name is
        /// null, empty or whitespace.
        /// </summary>
        private static readonly string UnknownProductName = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString822(), StringTable.LookupString823(), Array.Empty<object>());
        private readonly bool showNotifications;
        /// <summary>
        /// True after construction and after each non-distributed CheckKey. The next maintenance
        /// run then takes the CheckLicenseInBackground path, which clears the flag, so later runs
        /// take the lighter online refresh.
        /// </summary>
        private bool fullCheckPending = true;
        /// <summary>
        /// Created once in the constructor; when creation failed, ActivateLicense returns
        /// FingerPrintCreationFailed without contacting the service.
        /// </summary>
        private FingerPrintInformation fingerprintInfo;
        private bool disposed;
        /// <summary>
        /// Set by every failed distributed validation and cleared by a successful one; while it is
        /// set, further failures neither notify again nor restart the session timer.
        /// </summary>
        private bool sessionCheckFailed;
        /// <summary>
        /// Guid.Empty means no session: LoginModule returns 0, CreateSessionId makes a new id, and
        /// the viewer and invalid resets put it back to empty.
        /// </summary>
        private Guid sessionId;
        /// <summary>
        /// Receives the key id in effect when the license is reset to invalid or handled as
        /// expired.
        /// </summary>
        private string lastKeyId;
        private readonly ILicenseService licenseService;
        private readonly IValvariaApiClient apiClient;
        private readonly ILicenseState licenseState;
        private readonly IActionScheduler scheduler;
        private readonly LicenseResolver resolver;
        /// <summary>
        /// Passed to the resolver by reference in the constructor, so it must be cleared and
        /// refilled in place; replacing the instance would leave the resolver reading stale data.
        /// </summary>
        private readonly Dictionary<int, Net.Feature> features = new Dictionary<int, Net.Feature>();
        /// <summary>
        /// Maps product id to display name for CheckProductName and GetProductName; ClearFeatures
        /// empties it, but ClearFeatureLists does not.
        /// </summary>
        private readonly Dictionary<int, string> productNames;
        private readonly string name;
        /// <summary>
        /// Static, so it is shared by all instances: the maintenance notice appears once per
        /// process until ResetMaintenanceNotification or an InsufficientMaintenance activation
        /// result clears it.
        /// </summary>
        private static volatile bool maintenanceNotified;
        /// <summary>
        /// Started after the first failed distributed validation; its handler stops it, so each
        /// start gives one recheck about a minute later.
        /// </summary>
        private System.Timers.Timer sessionTimer = new System.Timers.Timer();

        /// <summary>
        /// Raised after the background check accepts a license status, and after a maintenance run
        /// finds the licensing server reachable.
        /// </summary>
        public event EventHandler<EventArgs> VxKeyConnectionUpdated;

        /// <summary>
        /// Converts one service product's features to Net.Feature values and records them together
        /// with the product's id and name.
        /// </summary>
        private void AddProductFeatures(Product e)
        {
            this.FillFeatures(e, this.ToNetFeatures(e.Features));
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the id is already present, so two products
        /// in one fill that share a feature id make the fill throw.
        /// </summary>
        private void AddFeature(Net.Feature e)
        {
            this.FeatureList.Add(e.Id, e);
        }

        /// <summary>
        /// Any collaborator left null gets a default implementation. The manager starts as invalid
        /// and disconnected with empty tables, and only a later check or trial activation fills
        /// them.
        /// </summary>
        public LicenseManager(bool showNotifications = true, ILicenseService licenseService = null, IValvariaApiClient apiClient = null, ILicenseState licenseState = null, IActionScheduler scheduler = null, string name = "", WebIntegrationConfig webIntegrationConfig = null)
        {
            LogHelper.Info("Trying to create licencing object", null);
            this.KeyId = string.Empty;
            this.KeyMode = LicMode.Invalid;
            this.KeyHost = string.Empty;
            this.KeyHostName = string.Empty;
            this.KeyType = string.Empty;
            this.KeyKeyType = null;
            this.Disconnected = true;
            this.IsDemo = false;
            this.TrialLicense = false;
            this.ProductFeatureList = new Dictionary<int, List<int>>();
            // The resolver gets the live dictionary returned by FeatureList, not a snapshot.
            this.resolver = new LicenseResolver(this.FeatureList);
            this.productNames = new Dictionary<int, string>();
            // licenseState and scheduler are assigned before OnScheduledAction is registered,
            // because the registration goes through the scheduler and the action reaches
            // licenseState.
            this.licenseState = (licenseState ?? new LicenseNotifier());
            this.scheduler = (scheduler ?? new ActionScheduler());
            this.scheduler.ScheduleAction(new Action(this.OnScheduledAction));
            this.showNotifications = showNotifications;
            // The fingerprint must exist before the default license service is built, since that
            // service receives it.
            this.fingerprintInfo = FingerPrintGenerator.CreateFingerPrint();
            this.name = name;
            if (this.fingerprintInfo.FingerPrintCreationFailed)
            {
                // The notifier's SaveState runs only when fingerprint creation reported failure;
                // the service below is still created with the failed fingerprint.
                this.licenseState.SaveState();
            }
            this.licenseService = (licenseService ?? new LicenseManager2(Net.ValvaRiaLastAlias, name, this.fingerprintInfo, webIntegrationConfig));
            this.apiClient = (apiClient ?? new ApiClient());
        }

        /// <summary>
        /// Runs the full constructor and then checks the given key immediately, with forceLogin
        /// false and the subscription check enabled.
        /// </summary>
        public LicenseManager(string licenseKey, bool showNotifications = true, ILicenseService licenseService = null, IValvariaApiClient apiClient = null, ILicenseState licenseState = null, IActionScheduler scheduler = null, string name = "") : this(showNotifications, licenseService, apiClient, licenseState, scheduler, name, null)
        {
            // MaskKey hides all but the last four characters, so the log never holds the full key.
            LogHelper.Info("License checking for license '{0}'", MaskKey(licenseKey));
            this.CheckKey(licenseKey, false, true);
        }

        public string KeyId { get; private set; }

        public LicMode KeyMode { get; private set; }

        public string KeyHost { get; private set; }

        public string KeyHostName { get; private set; }

        public string KeyType { get; private set; }

        public DateTimeOffset ExpirationDate { get; private set; }

        public int? NumberOfDaysOfflineLeft { get; private set; }

        public bool AllowDeactivationFromVX { get; private set; }

        public string LicenseKey { get; private set; }

        public string KeyKeyType { get; private set; }

        public bool Disconnected { get; private set; }

        public bool IsDemo { get; private set; }

        /// <summary>
        /// Returns the live dictionary, not a copy; a caller that adds or removes entries changes
        /// what every resolver check returns.
        /// </summary>
        public Dictionary<int, Net.Feature> FeatureList
        {
            get
            {
                return this.features;
            }
        }

        public Dictionary<int, List<int>> ProductFeatureList { get; private set; }

        public bool TrialLicense { get; private set; }

        /// <summary>
        /// Null when no fingerprint object exists; otherwise its current value.
        /// </summary>
        public string FingerPrintValue
        {
            get
            {
                FingerPrintInformation fingerPrintInformation = this.fingerprintInfo;
                return (fingerPrintInformation != null) ? fingerPrintInformation.Value : null;
            }
        }

        /// <summary>
        /// Records the status of the last license that ApplyLicense accepted for processing.
        /// CheckLicenseInBackground reads it to apply the license again once a revalidation or
        /// expired state is seen while online.
        /// </summary>
        private LicenseStatus CurrentLicenseStatus { get; set; }

        /// <summary>
        /// Acts only once and only on the managed path (disposing true): it clears the session id,
        /// passes OnScheduledAction to the scheduler's repeating method, and marks the instance
        /// disposed.
        /// </summary>
        protected virtual void Dispose2(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }
            if (!disposing)
            {
                return;
            }
            if (this.sessionId != Guid.Empty)
            {
                this.sessionId = Guid.Empty;
            }
            this.scheduler.ScheduleRepeatingAction(new Action(this.OnScheduledAction));
            this.disposed = true;
        }

        public void Dispose()
        {
            this.Dispose2(true);
        }

        /// <summary>
        /// Asks the license service for an update key built from the stored fingerprint value and
        /// the Net alias.
        /// </summary>
        public string CreateFingerprint(string newActKey = "")
        {
            return this.licenseService.CreateUpdateKey(this.fingerprintInfo.Value, Net.ValvaRiaLastAlias);
        }

        /// <summary>
        /// Checks the editions in a fixed order, and each valid one overwrites the text, so the
        /// last valid one wins; with Lite and Expert both valid, the Expert name is returned. A
        /// valid demo module is prepended with a comma separator, for example "demo, expert".
        /// Returns an empty string when no edition is valid.
        /// </summary>
        public string GetEditionName()
        {
            string text = string.Empty;
            if (this.CheckModule(Modules.EntryEdition).Value == LicResult.Valid)
            {
                text = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString789(), StringTable.LookupString790(), Array.Empty<object>());
            }
            if (this.CheckModule(Modules.LiteEdition).Value == LicResult.Valid)
            {
                text = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString791(), StringTable.LookupString792(), Array.Empty<object>());
            }
            if (this.CheckModule(Modules.AdvancedEdition).Value == LicResult.Valid)
            {
                text = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString793(), StringTable.LookupString794(), Array.Empty<object>());
            }
            if (this.CheckModule(Modules.ExpertEdition).Value == LicResult.Valid)
            {
                text = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString795(), StringTable.LookupString796(), Array.Empty<object>());
            }
            if (this.CheckModule(Modules.OfficeEdition).Value == LicResult.Valid)
            {
                text = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString797(), StringTable.LookupString798(), Array.Empty<object>());
            }
            if (this.CheckModule(Modules.AnalystEdition).Value == LicResult.Valid)
            {
                text = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString799(), StringTable.LookupString800(), Array.Empty<object>());
            }
            if (this.CheckModule(Modules.DEMO).Value == LicResult.Valid)
            {
                text = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString801(), StringTable.LookupString802(), Array.Empty<object>()) + ((text != string.Empty) ? ", " : string.Empty) + text;
            }
            return text;
        }

        /// <summary>
        /// Matches when any stored product name contains productName as an ordinal, case-sensitive
        /// substring; a null or empty argument always gives false.
        /// </summary>
        public bool CheckProductName(string productName)
        {
            return !string.IsNullOrEmpty(this.productNames.Values.FirstOrDefault((string x) => !string.IsNullOrEmpty(productName) && x.Contains(productName)));
        }

        /// <summary>
        /// Forwards to CreateFingerprint; the ref argument is not reassigned.
        /// </summary>
        public string CreateUpdateC2V(ref string licence)
        {
            return this.CreateFingerprint(licence);
        }

        /// <summary>
        /// Clears the feature, product-feature and product-name tables but leaves KeyMode and the
        /// exported Net values as they were.
        /// </summary>
        public void DeactivateTrialLicense()
        {
            this.TrialLicense = false;
            this.ClearFeatures();
        }

        /// <summary>
        /// Precondition: call DeactivateTrialLicense first when a trial is already active. Only
        /// FeatureList is cleared here, so product id 1 stays in ProductFeatureList and
        /// productNames, and Dictionary.Add throws on the second fill.
        /// </summary>
        public void ActivateTrialLicense()
        {
            this.TrialLicense = true;
            this.KeyMode = LicMode.Valid;
            Net.VXKeyMode = LicMode.Valid;
            Net.VXKeyId = StringTable.LookupString803();
            this.FeatureList.Clear();
            Product availableFeatures = new Product(1, string.Empty);
            // Grants every feature in FeatureRegistry.List under one synthetic product with id 1
            // and an empty name, which FillFeatures then stores as the unknown-product name.
            this.FillFeatures(availableFeatures, FeatureRegistry.List);
        }

        /// <summary>
        /// Always throws; this manager offers no ticket-based update.
        /// </summary>
        public void Update(string ticket, ref string key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws; this manager offers no local key removal.
        /// </summary>
        public void RemoveLocalKey()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Two probes run in order. The server must return a version, and the DisconnectSession
        /// call for the current key must succeed. With the zero key, both probe results are ignored
        /// and the method returns true. With retry true and no earlier failure, a failure notifies
        /// the user and starts the one-minute timer.
        /// </summary>
        public bool ValidateDistributedLicense(bool retry = true)
        {
            if (this.apiClient.GetLatestVersion(Net.DistributedLicenseServerUrl) == null && this.KeyId != "0123456789")
            {
                if (retry && !this.sessionCheckFailed)
                {
                    this.NotifyServerNotFound(Net.DistributedLicenseServerUrl, true);
                    this.StartSessionTimer();
                }
                // Set even when nothing was notified, so the timer's own call (retry false) cannot
                // start another timer or repeat the notification.
                this.sessionCheckFailed = true;
                return false;
            }
            if (!this.apiClient.DisconnectSession(Net.DistributedLicenseServerUrl, this.KeyId, Net.DistributedLicenseId) && this.KeyId != "0123456789")
            {
                if (retry && !this.sessionCheckFailed)
                {
                    this.NotifySessionFailed(true);
                    this.StartSessionTimer();
                }
                this.sessionCheckFailed = true;
                return false;
            }
            // A success re-enables notification and the timer for the next failure.
            this.sessionCheckFailed = false;
            return true;
        }

        /// <summary>
        /// Releases a real session on the server and then sets the zero key, so a repeated call
        /// does nothing and the zero-key checks elsewhere treat the manager as released.
        /// </summary>
        public void Disconnect()
        {
            if (!string.IsNullOrEmpty(this.KeyId) && this.KeyId != "0123456789")
            {
                this.apiClient.RefreshSession(Net.DistributedLicenseServerUrl, this.KeyId, Net.DistributedLicenseId);
                this.KeyId = "0123456789";
            }
        }

        private void StartSessionTimer()
        {
            // 60000 ms is one minute. The handler is added again on every start, so every start
            // registers another handler.
            this.sessionTimer.Interval = 60000.0;
            this.sessionTimer.Elapsed += this.OnSessionTimerElapsed;
            this.sessionTimer.Start();
        }

        /// <summary>
        /// Stops the timer first so the recheck runs once, then does a non-retrying validation. On
        /// failure it drops to the zero-key viewer and broadcasts unplugged.
        /// </summary>
        private void OnSessionTimerElapsed(object sender, ElapsedEventArgs e)
        {
            this.sessionTimer.Stop();
            if (this.ValidateDistributedLicense(false))
            {
                return;
            }
            this.SetViewerWithZeroKey();
            Net.SpreadMessage(this, NetMessages.LicenseUnplugged, new object[0]);
        }

        /// <summary>
        /// Each notify helper does nothing when the manager was created with notifications turned
        /// off.
        /// </summary>
        private void NotifyServerNotFound(string url, bool retry)
        {
            if (!this.showNotifications)
            {
                return;
            }
            this.licenseState.SetAliasFlag(url, retry);
        }

        private void NotifyUnsupportedServer(string url, bool retry)
        {
            if (!this.showNotifications)
            {
                return;
            }
            this.licenseState.ShowUnsupportedServerVersion(url, retry);
        }

        private void NotifySessionFailed(bool retry)
        {
            if (!this.showNotifications)
            {
                return;
            }
            this.licenseState.SetAliasMode(retry);
        }

        /// <summary>
        /// Connects to the distributed server and applies its session. Every failure exit sets the
        /// zero-key viewer and sends an unplugged message. The steps are: find a reachable server
        /// (falling back to a located or local address), reject versions below 1.1, choose a
        /// session from 1.2 on, then connect and fill features. The only exception is an empty
        /// server URL, which sets the viewer without sending a message.
        /// </summary>
        public void SyncDistributedLicense(string key = "", bool selectSession = false, bool chooseFeatures = false)
        {
            if (string.IsNullOrEmpty(Net.DistributedLicenseServerUrl))
            {
                this.SetViewerWithZeroKey();
                return;
            }
            Version version = this.apiClient.GetLatestVersion(Net.DistributedLicenseServerUrl);
            SessionModel session;
            // The configured server did not answer, so the address comes from the server locator,
            // or else is built from the local IP and the configured port.
            if (version == null)
            {
                string address = DistributedLicensingServerLocator.GetAddressFromLicensingServer();
                if (address == null)
                {
                    string[] parts = Net.DistributedLicenseServerUrl.Split(new char[] { ':' });
                    string port = parts.Length < 3 ? StringTable.LookupString805() : parts[2];
                    address = StringTable.GetCachedString556() + LocalAddressResolver.GetLocalIPAddress()?.ToString() + StringTable.GetCachedString700() + port;
                }
                version = this.apiClient.GetLatestVersion(address);
                if (version != null)
                {
                    // The new address is saved and the license id is cleared, because a stored id
                    // refers to a session list on the old server.
                    Net.DistributedLicenseServerUrl = address;
                    Net.DistributedLicenseId = null;
                    Net.SaveDistributedLicenseSettings();
                }
                else
                {
                    this.NotifyServerNotFound(Net.DistributedLicenseServerUrl, false);
                    this.SetViewerWithZeroKey();
                    Net.SpreadMessage(this, NetMessages.LicenseUnplugged, new object[0]);
                    return;
                }
            }
            // Servers older than 1.1 are rejected after a reachable address is found, including
            // one that was just saved.
            if (version < new Version(1, 1))
            {
                this.NotifyUnsupportedServer(Net.DistributedLicenseServerUrl, false);
                this.SetViewerWithZeroKey();
                Net.SpreadMessage(this, NetMessages.LicenseUnplugged, new object[0]);
                return;
            }
            // An explicit key becomes KeyId and is connected with the stored quantity features; no
            // session selection or feature prompt runs.
            if (!string.IsNullOrEmpty(key))
            {
                this.KeyId = key;
                session = this.ConnectSession(Net.DistributedLicenseQuantityFeatures);
            }
            else
            {
                // Session selection exists only on 1.1-or-newer servers reporting at least 1.2; on
                // a 1.1 server the stored license id is used as it is.
                if (version >= new Version(1, 2))
                {
                    this.SelectDistributedSession(selectSession);
                    if (Net.DistributedLicenseId == null)
                    {
                        this.ResetNotifications();
                        this.SetViewerWithZeroKey();
                        Net.SpreadMessage(this, NetMessages.LicenseUnplugged, new object[0]);
                        return;
                    }
                }
                session = this.ConnectWithQuantityFeatures(chooseFeatures);
            }
            // A null session means the server refused or failed the connection, and the manager
            // drops to the zero-key viewer.
            if (session == null)
            {
                this.NotifySessionFailed(false);
                this.SetViewerWithZeroKey();
                Net.SpreadMessage(this, NetMessages.LicenseUnplugged, new object[0]);
                return;
            }
            // The session id becomes KeyId, and a session guid is made only when none exists yet.
            this.KeyId = session.Id;
            this.KeyMode = LicMode.Valid;
            this.CreateSessionId(session.Id);
            this.Disconnected = false;
            this.IsDemo = this.ContainsDemoProduct(session.Products);
            this.FillFeatures(session.Products);
            this.SetExportVariables();
            // Features are filled before this check, so the subscription module can be tested;
            // when it is missing, the fill is discarded by the viewer reset that follows.
            if (this.IsModuleMissing(SubscriptionModule))
            {
                this.InformUserOfMaintenance(StringTable.GetString195());
                this.SetViewerWithZeroKey();
                Net.SpreadMessage(this, NetMessages.LicenseUnplugged, new object[0]);
                return;
            }
            Net.SpreadMessage(this, NetMessages.LicensePluggedIn, new object[0]);
        }

        /// <summary>
        /// True only when the server answers with version 1.1 or newer; an unreachable server gives
        /// false.
        /// </summary>
        public async Task<bool> CheckDistributedVersionAsync(CancellationToken cancellationToken)
        {
            Version version = await this.apiClient.GetLatestVersionAsync(Net.DistributedLicenseServerUrl, cancellationToken);
            return version != null && version >= new Version(1, 1);
        }

        /// <summary>
        /// With no sessions, the license id becomes null, which makes the caller drop to viewer.
        /// With selection allowed and more than one session, the user's choice runs through the
        /// scheduler and the id is changed only inside that delegate. Otherwise the current id is
        /// kept if the server still lists it, else the first session is taken.
        /// </summary>
        private void SelectDistributedSession(bool allowSelection)
        {
            string currentLicenseId = Net.DistributedLicenseId;
            IReadOnlyList<AvailableSessionModel> sessions = this.GetAvailableSessions();
            Net.AnyDistributedLicenseSessions = sessions != null && sessions.Any();
            if (!Net.AnyDistributedLicenseSessions)
            {
                Net.DistributedLicenseId = null;
                return;
            }
            if (allowSelection && sessions.Count > 1)
            {
                this.RunScheduled(delegate
                {
                    string selectedLicenseId = this.licenseState.FormatSessionList(currentLicenseId, sessions);
                    if (selectedLicenseId != currentLicenseId)
                    {
                        // A different choice first releases the current session, then stores the
                        // new id with an empty quantity-feature selection and saves both.
                        this.Disconnect();
                        Net.DistributedLicenseId = selectedLicenseId;
                        Net.DistributedLicenseQuantityFeatures = Array.Empty<int>();
                        Net.SaveDistributedLicenseSettings();
                    }
                });
                return;
            }
            // With sessions A and B: a current id of "B" stays "B", while a current id of "C", or
            // none, becomes "A".
            Net.DistributedLicenseId = (string.IsNullOrEmpty(currentLicenseId) || !sessions.Any((AvailableSessionModel x) => x.LicenseId == currentLicenseId)) ? sessions.First().LicenseId : currentLicenseId;
        }

        /// <summary>
        /// Prompts for quantity features when asked to, or when a stored selection is no longer
        /// offered with a positive quantity. For example, stored [3] while the server lists feature
        /// 3 with quantity 0 prompts. It then connects with whatever selection Net holds after the
        /// scheduled prompt.
        /// </summary>
        private SessionModel ConnectWithQuantityFeatures(bool chooseFeatures)
        {
            IReadOnlyList<QuantityFeature> quantityFeatures = this.GetQuantityFeatures();
            Net.AnyDistributedLicenseQuantityFeatures = quantityFeatures.Any();
            IReadOnlyList<int> selectedFeatureIds = Net.DistributedLicenseQuantityFeatures;
            if (chooseFeatures || (quantityFeatures.Any() && selectedFeatureIds.Any((int id) => !quantityFeatures.Any((QuantityFeature q) => q.Id == id && q.Quantity > 0))))
            {
                this.RunScheduled(delegate
                {
                    Net.DistributedLicenseQuantityFeatures = this.licenseState.ResolveFeatureIds(new Func<IReadOnlyList<QuantityFeature>>(this.GetQuantityFeatures), selectedFeatureIds);
                    Net.SaveDistributedLicenseSettings();
                });
            }
            return this.ConnectSession(Net.DistributedLicenseQuantityFeatures);
        }

        private IReadOnlyList<AvailableSessionModel> GetAvailableSessions()
        {
            return this.apiClient.GetAvailableSessions(Net.DistributedLicenseServerUrl);
        }

        private IReadOnlyList<QuantityFeature> GetQuantityFeatures()
        {
            return this.apiClient.GetQuantityFeatures(Net.DistributedLicenseServerUrl, Net.DistributedLicenseLastAlias, Net.DistributedLicenseId);
        }

        private SessionModel ConnectSession(IReadOnlyList<int> quantityFeatureIds = null)
        {
            return this.apiClient.ConnectSession(Net.DistributedLicenseServerUrl, Net.DistributedLicenseLastAlias, Net.DistributedLicenseId, quantityFeatureIds);
        }

        /// <summary>
        /// True when any feature of any product has the demo feature id; an empty product list
        /// gives false.
        /// </summary>
        private bool ContainsDemoProduct(IEnumerable<Product> products)
        {
            return products.Any((Product p) => p.Features.Any((Feature x) => x.Id == DemoFeatureId));
        }

        /// <summary>
        /// Returns true for an accepted license, and also for InvalidExpired and
        /// RequiresRevalidation after they are handled. It returns false for a missing license or
        /// key, other invalid statuses, a failed session, or missing maintenance when forceLogin is
        /// set.
        /// </summary>
        private bool ApplyLicense(License license, bool forceLogin = true)
        {
            // A missing license or key is not an invalid status: the manager goes to viewer with
            // the stored fingerprint key, and no message is sent.
            if (license == null || license.Key == null)
            {
                this.SetViewerWithStoredKey();
                return false;
            }
            this.CurrentLicenseStatus = license.LicenseStatus;
            if (!license.Valid)
            {
                this.HandleInvalidLicense(license.LicenseStatus, license.NotificationLink);
                // Of all invalid statuses, only expired counts as handled for the caller.
                return license.LicenseStatus == LicenseStatus.InvalidExpired;
            }
            if (license.LicenseStatus == LicenseStatus.RequiresRevalidation)
            {
                this.HandleInvalidLicense(license.LicenseStatus, license.NotificationLink);
                return true;
            }
            // A license without an expiry date stores DateTimeOffset.MinValue.
            if (license.ExpirationDate.HasValue)
            {
                this.ExpirationDate = license.ExpirationDate.Value;
            }
            else
            {
                this.ExpirationDate = DateTimeOffset.MinValue;
            }
            this.NumberOfDaysOfflineLeft = license.NumberOfDaysOfflineLeft;
            this.AllowDeactivationFromVX = license.AllowDeactivationFromVX;
            if (!this.CreateSessionId(license.Key))
            {
                this.SetInvalidDistributedKey(license.Key);
                return false;
            }
            // Key values are set and exported before the features are filled, so the plugged-in
            // message at the end goes out with a complete state.
            this.SetValidLicenseValues(license.Key, license);
            this.SetExportVariables();
            this.FillFeatures(license.Products);
            // With forceLogin false, a missing subscription module is tolerated and the license
            // stays valid.
            if (forceLogin && this.IsModuleMissing(SubscriptionModule))
            {
                this.InformUserOfMaintenance(license.NotificationLink);
                this.ResetToInvalidLicense();
                this.SetViewerWithStoredKey();
                this.SendUnpluggedMessage();
                return false;
            }
            this.SendPluggedInMessage();
            return true;
        }

        /// <summary>
        /// Holds the scheduler off for one minute, then queues one maintenance run.
        /// </summary>
        public void ScheduleMaintenanceCheck(string key)
        {
            this.SetDelay(TimeSpan.FromMinutes(1.0));
            this.RunScheduled(new Action(this.RunMaintenanceAsync));
        }

        public void ResetMaintenanceNotification()
        {
            LicenseManager.maintenanceNotified = false;
        }

        private bool IsModuleMissing(Modules module)
        {
            return !(this.CheckModule(module).Value == LicResult.Valid);
        }

        /// <summary>
        /// A null key throws. Special keys return early. The distributed path syncs and delays the
        /// scheduler one minute. Otherwise the local license is fetched with the first argument
        /// true, applied with enableLicenseCheckThread as forceLogin, and a full background check
        /// is marked pending.
        /// </summary>
        public void CheckKey(string key = "", bool forceLogin = false, bool enableLicenseCheckThread = true)
        {
            if (key == null)
            {
                throw new ArgumentNullException("Key");
            }
            LogHelper.Info(StringTable.LookupString807() + MaskKey(key), null);
            LogHelper.Info(StringTable.LookupString808() + Net.CurrentLicensingSystem.ToString(), null);
            if (this.HandleSpecialKey(key))
            {
                return;
            }
            if (Net.CurrentLicensingSystem == LicensingSystem.DistributedLicense)
            {
                this.SyncDistributedLicense(key, forceLogin, false);
                this.SetDelay(TimeSpan.FromMinutes(1.0));
                return;
            }
            License license = this.licenseService.GetLicense(true, null);
            if (!this.ApplyLicense(license, enableLicenseCheckThread))
            {
                LogHelper.Info("License check failed.", null);
            }
            this.fullCheckPending = true;
            // Runs on a thread-pool task so the caller does not wait on the scheduler's delay or
            // queueing.
            Task.Run(() => this.ScheduleMaintenanceCheck(key));
        }

        public void RemoveLicenseAlias(string alias)
        {
            this.licenseService.ApplyUpdate(alias);
        }

        /// <summary>
        /// The pending flag is cleared before the fetch, so even a failed check leaves later runs
        /// on the online refresh path. A missing license or key sets the stored-key viewer.
        /// </summary>
        private void CheckLicenseInBackground()
        {
            this.fullCheckPending = false;
            License license = this.licenseService.GetLicense(false, null);
            if (license != null && license.Key != null)
            {
                // A license that disallows virtual machines is marked invalid on a detected VM,
                // and the license is released.
                if (!license.AllowVirtualMachines && EnvironmentDetector.DetectVirtualMachine())
                {
                    this.HandleInvalidLicense(LicenseStatus.InvalidNotAllowedOnVirtualMaschines, null);
                    this.licenseService.ReleaseLicense(StringTable.GetString195());
                    return;
                }
                // Only these five statuses get past this point. All other statuses are handled as
                // invalid, and no VxKeyConnectionUpdated event is raised for them.
                if (license.LicenseStatus != LicenseStatus.Valid && license.LicenseStatus != LicenseStatus.ValidOffline && license.LicenseStatus != LicenseStatus.ValidOutdated && license.LicenseStatus != LicenseStatus.InvalidExpired && license.LicenseStatus != LicenseStatus.RequiresRevalidation)
                {
                    this.HandleInvalidLicense(license.LicenseStatus, license.NotificationLink);
                    return;
                }
                // Any status other than Valid counts as disconnected, so ValidOffline,
                // ValidOutdated, InvalidExpired and RequiresRevalidation all set the exported
                // flag.
                Net.VXKeyDisconnected = (license.LicenseStatus != LicenseStatus.Valid);
                EventHandler<EventArgs> eventHandler = this.VxKeyConnectionUpdated;
                if (eventHandler != null)
                {
                    eventHandler(this, EventArgs.Empty);
                }
                // Warns while zero to seven offline days remain, for example 5; a null count fails
                // both lifted comparisons and skips the warning.
                if (Net.VXKeyDisconnected && this.NumberOfDaysOfflineLeft <= 7 && this.NumberOfDaysOfflineLeft >= 0)
                {
                    this.licenseState.SetSessionCount(this.NumberOfDaysOfflineLeft.Value);
                }
                // Applies the license again when the service marks it modified, or when the last
                // applied status was revalidation or expired and the license now reports Valid.
                if (license.Modified || ((this.CurrentLicenseStatus == LicenseStatus.RequiresRevalidation || this.CurrentLicenseStatus == LicenseStatus.InvalidExpired) && !Net.VXKeyDisconnected))
                {
                    if (!this.ApplyLicense(license, true))
                    {
                        LogHelper.Info("License check failed.", null);
                        return;
                    }
                    Net.SpreadMessage(this, NetMessages.LicenseUpdated, new object[0]);
                    return;
                }
            }
            else
            {
                this.SetViewerWithStoredKey();
            }
        }

        /// <summary>
        /// Compares after upper-casing the key, so case does not matter. The zero key or the table
        /// key gives the zero-key viewer. A key containing the table marker is taken as a
        /// distributed URL and set invalid. Returns false for an ordinary key.
        /// </summary>
        private bool HandleSpecialKey(string key)
        {
            bool result = false;
            if (key.ToUpperInvariant().Equals("0123456789") || key.ToUpperInvariant().Equals(StringTable.LookupString803()))
            {
                result = true;
                this.SetViewerWithZeroKey();
                LogHelper.Info("CheckKey with zero Key. License will be set to invalid ({0}).", key);
            }
            else if (key.ToUpperInvariant().IndexOf(StringTable.LookupString809(), StringComparison.Ordinal) >= 0)
            {
                result = true;
                this.SetInvalidDistributedKey(key);
                LogHelper.Info("Distributed licensing url was detected ({0}).", key);
            }
            return result;
        }

        /// <summary>
        /// Builds six-value descriptors. A dated feature replaces the first two values with a table
        /// string and the seconds from 1970-01-01 to the expiry date at midnight, so 2 January 1970
        /// gives "86400" in invariant format. The sequence is lazy, so each pass over it builds new
        /// Feature objects.
        /// </summary>
        private IEnumerable<Net.Feature> ToNetFeatures(IEnumerable<Feature> features)
        {
            return features.Select(delegate(Feature f)
            {
                string[] values = new string[]
                {
                    StringTable.GetString194(),
                    StringTable.GetString195(),
                    StringTable.GetString195(),
                    StringTable.GetString195(),
                    StringTable.GetString195(),
                    StringTable.GetString195()
                };
                if (f.ExpirationDate.HasValue)
                {
                    TimeSpan sinceEpoch = f.ExpirationDate.Value.Date - new DateTime(1970, 1, 1);
                    values = new string[]
                    {
                        StringTable.LookupString995(),
                        sinceEpoch.TotalSeconds.ToString(CultureInfo.InvariantCulture),
                        StringTable.GetString195(),
                        StringTable.GetString195(),
                        StringTable.GetString195(),
                        StringTable.GetString195()
                    };
                }
                return new Net.Feature(f.Id, f.Name, f.Expired, !f.Expired, values);
            });
        }

        private void SendPluggedInMessage()
        {
            Net.SpreadMessage(this, NetMessages.LicensePluggedIn, new object[0]);
        }

        /// <summary>
        /// Clears all three tables before adding, so a fill replaces the previous license
        /// completely; an empty product list leaves everything empty.
        /// </summary>
        private void FillFeatures(IEnumerable<Product> products)
        {
            this.ClearFeatures();
            products.ForEach(new Action<Product>(this.AddProductFeatures));
        }

        private void ClearFeatures()
        {
            this.FeatureList.Clear();
            this.ProductFeatureList.Clear();
            this.productNames.Clear();
        }

        /// <summary>
        /// Enumerates productFeatures twice, once to store the features and once to collect their
        /// ids. A product id that is already present makes Dictionary.Add throw.
        /// </summary>
        private void FillFeatures(Product product, IEnumerable<Net.Feature> productFeatures)
        {
            productFeatures.ForEach(new Action<Net.Feature>(this.AddFeature));
            List<int> value = (from f in productFeatures
            select f.Id).ToList<int>();
            this.ProductFeatureList.Add(product.Id, value);
            string text = product.Name;
            if (string.IsNullOrWhiteSpace(text))
            {
                text = LicenseManager.UnknownProductName;
            }
            this.productNames.Add(product.Id, text);
        }

        /// <summary>
        /// Keeps an existing session guid, so a key change does not renew it; the key is used only
        /// for logging.
        /// </summary>
        private bool CreateSessionId(string key)
        {
            LogHelper.Info("Creating session for key {0}", MaskKey(key));
            if (this.sessionId != Guid.Empty)
            {
                LogHelper.Info("Session already exists, won't create new one ({0}).", this.sessionId);
                return true;
            }
            this.sessionId = Guid.NewGuid();
            LogHelper.Info("New Session created ({0}).", this.sessionId);
            return true;
        }

        /// <summary>
        /// "ABCDEFGH" gives "****EFGH". Null, empty or keys of up to four characters all give
        /// "****", so short keys are not shown at all.
        /// </summary>
        private static string MaskKey(string key)
        {
            if (string.IsNullOrEmpty(key) || key.Length <= 4)
            {
                return "****";
            }
            return new string('*', key.Length - 4) + key.Substring(key.Length - 4);
        }

        /// <summary>
        /// Resets the notifier only when notifications are enabled.
        /// </summary>
        private void ResetNotifications()
        {
            if (!this.showNotifications)
            {
                return;
            }
            this.licenseState.ResetState();
        }

        private void ShowRevalidation()
        {
            if (!this.showNotifications)
            {
                return;
            }
            this.licenseState.LoadState();
        }

        /// <summary>
        /// With notifications off, the static flag is not set, so a later instance with
        /// notifications on can still show the notice once.
        /// </summary>
        private void InformUserOfMaintenance(string notificationLink = "")
        {
            if (!this.showNotifications)
            {
                return;
            }
            if (LicenseManager.maintenanceNotified)
            {
                return;
            }
            LicenseManager.maintenanceNotified = true;
            this.licenseState.SetLicenseAlias(notificationLink);
        }

        /// <summary>
        /// Each Check* method below passes its argument to the resolver, which reads the shared
        /// feature dictionary, so results change with every fill, clear or trial activation.
        /// </summary>
        public Net.Result CheckCountry(string countryCode)
        {
            return this.resolver.ResolveCountry(countryCode);
        }

        public Net.Result CheckCountry(Countries country)
        {
            return this.resolver.ResolveEnum(country);
        }

        public Net.Result CheckStandard(string reference, string type, string standard)
        {
            return this.resolver.ResolveStandard(reference, type, standard);
        }

        public Net.Result CheckStandard(Standards standard)
        {
            return this.resolver.ResolveEnum(standard);
        }

        public Net.Result CheckModule(Modules module)
        {
            return this.resolver.ResolveEnum(module);
        }

        public Net.Result CheckImport(string format)
        {
            return this.resolver.ResolveImport(format);
        }

        public Net.Result CheckImport(Imports import)
        {
            return this.resolver.ResolveImport(import);
        }

        public Net.Result CheckExport(string format)
        {
            return this.resolver.ResolveExport(format);
        }

        public Net.Result CheckExport(Exports export)
        {
            return this.resolver.ResolveExport(export);
        }

        public Net.Result CheckMaps()
        {
            return this.resolver.CheckBaseFeatures();
        }

        public Net.Result CheckAnalyst()
        {
            return this.resolver.CheckExtendedFeatures();
        }

        /// <summary>
        /// Returns 1 only when the key mode is Valid, the module resolves as valid and a session
        /// guid exists; otherwise it returns 0.
        /// </summary>
        public int LoginModule(Modules module)
        {
            if (this.KeyMode != LicMode.Valid)
            {
                return 0;
            }
            if (this.CheckModule(module).Value != LicResult.Valid)
            {
                return 0;
            }
            if (this.sessionId == Guid.Empty)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Always returns true whatever id is passed.
        /// </summary>
        public bool LogoutSession(int netId)
        {
            return true;
        }

        public Net.Result CheckFeature(int featureId)
        {
            return this.resolver.ResolveLicense(featureId);
        }

        public Net.Result CheckFeaturesAny(params int[] ids)
        {
            return this.resolver.ResolveFirstValid(ids);
        }

        public Net.Result CheckFeaturesAll(params int[] ids)
        {
            return this.resolver.ResolveFirstOrDefault(ids);
        }

        /// <summary>
        /// An unknown product id gives an empty string rather than null.
        /// </summary>
        public string GetProductName(int productId)
        {
            string result;
            if (!this.productNames.TryGetValue(productId, out result))
            {
                return string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Forwards the alias to the license service's CheckLicense and returns its answer.
        /// </summary>
        public bool UpdateLicenseAlias(string alias)
        {
            return this.licenseService.CheckLicense(alias);
        }

        /// <summary>
        /// Runs the submission through the scheduler, turning any exception into UnknownError.
        /// Success rechecks with a table key. Insufficient maintenance re-arms the static notice
        /// flag, shows the notice and drops to the zero-key viewer. The status is read right after
        /// RunScheduled returns, so result holds a value only if ScheduleOnce has already run the
        /// delegate.
        /// </summary>
        public Net.ActivateLicenseResult ActivateLicense(string activationKey, string alias = "")
        {
            Net.ActivateLicenseResult result = null;
            if (this.fingerprintInfo.FingerPrintCreationFailed)
            {
                return new Net.ActivateLicenseResult(Net.ActivateLicenseResult.ActivateLicenseStatus.FingerPrintCreationFailed);
            }
            this.RunScheduled(delegate
            {
                try
                {
                    result = this.licenseService.SubmitActivation(activationKey, alias);
                    LogHelper.Info(string.Format(StringTable.LookupString1006(), result.Status.ToString(), MaskKey(activationKey)), null);
                }
                catch (Exception ex)
                {
                    LogHelper.ErrorWithException("Activation error: {0}", ex, MaskKey(activationKey));
                    result = new Net.ActivateLicenseResult(Net.ActivateLicenseResult.ActivateLicenseStatus.UnknownError);
                }
            });
            if (result.Status == Net.ActivateLicenseResult.ActivateLicenseStatus.Success)
            {
                this.CheckKey(StringTable.GetString195(), false, true);
            }
            else if (result.Status == Net.ActivateLicenseResult.ActivateLicenseStatus.InsufficientMaintenance)
            {
                LicenseManager.maintenanceNotified = false;
                this.InformUserOfMaintenance(StringTable.GetString195());
                this.SetViewerWithZeroKey();
                Net.SpreadMessage(this, NetMessages.LicenseUnplugged, new object[0]);
            }
            return result;
        }

        /// <summary>
        /// Works like activation: exceptions become FailedServerResponseFailed. Success cancels
        /// pending scheduled work, so no maintenance run applies the released license again, and
        /// then sets the stored-key viewer and sends unplugged.
        /// </summary>
        public Net.DeactivateLicenseResult DeactivateLicense(string activationKey, string alias = "")
        {
            Net.DeactivateLicenseResult result = null;
            this.RunScheduled(delegate
            {
                try
                {
                    result = this.licenseService.ReleaseLicense(alias);
                    LogHelper.Info(string.Format("Server response to Deactivation: {0}, of key: {1}", result.Status.ToString(), MaskKey(activationKey)), null);
                }
                catch (Exception ex)
                {
                    LogHelper.ErrorWithException("Deactivation error: {0}", ex, MaskKey(activationKey));
                    result = new Net.DeactivateLicenseResult(Net.DeactivateLicenseResult.DeactivationStatus.FailedServerResponseFailed);
                }
            });
            if (result.Status == Net.DeactivateLicenseResult.DeactivationStatus.Success)
            {
                this.CancelScheduled();
                this.SetViewerWithStoredKey();
                this.SendUnpluggedMessage();
            }
            return result;
        }

        private void SendUnpluggedMessage()
        {
            Net.SpreadMessage(this, NetMessages.LicenseUnplugged, new object[0]);
        }

        /// <summary>
        /// Makes the stored key carry the table marker: a value that already contains it is kept,
        /// otherwise the marker is prefixed. A fresh license fetch supplies the host details.
        /// </summary>
        private void SetInvalidDistributedKey(string keyOrUrl = "")
        {
            string key;
            if (keyOrUrl.ToUpperInvariant().IndexOf(StringTable.LookupString809(), StringComparison.Ordinal) >= 0)
            {
                key = keyOrUrl;
                keyOrUrl.Substring(4);
            }
            else
            {
                key = StringTable.LookupString809() + keyOrUrl;
            }
            License licenseInformation = this.licenseService.GetLicense(true, null);
            this.SetInvalidLicense(key, licenseInformation);
        }

        /// <summary>
        /// Host, host name and type come from the license where they are non-null, else stay empty
        /// or "&lt;None&gt;". Product names are kept because only ClearFeatureLists runs.
        /// </summary>
        private void SetInvalidLicense(string key, License licenseInformation)
        {
            this.sessionId = Guid.Empty;
            this.KeyId = key;
            this.KeyMode = LicMode.Invalid;
            this.IsDemo = false;
            this.KeyHost = string.Empty;
            this.KeyHostName = string.Empty;
            this.KeyType = "<None>";
            if (licenseInformation != null)
            {
                this.KeyHost = (licenseInformation.Host ?? this.KeyHost);
                this.KeyHostName = (licenseInformation.HostName ?? this.KeyHostName);
                this.KeyType = (licenseInformation.Type ?? this.KeyType);
            }
            this.ClearFeatureLists();
        }

        /// <summary>
        /// Leaves productNames untouched, so product-name lookups still answer until the next full
        /// ClearFeatures.
        /// </summary>
        private void ClearFeatureLists()
        {
            this.FeatureList.Clear();
            this.ProductFeatureList.Clear();
        }

        /// <summary>
        /// Exports the invalid key id, mode and disconnected flag, but not IsDemo, so
        /// Net.VXKeyIsDemo keeps its earlier value.
        /// </summary>
        private void ResetToInvalidLicense()
        {
            this.lastKeyId = this.KeyId;
            this.SetInvalidLicense(this.lastKeyId, null);
            this.Disconnected = true;
            Net.VXKeyId = this.KeyId;
            Net.VXKeyMode = this.KeyMode;
            Net.VXKeyDisconnected = this.Disconnected;
        }

        /// <summary>
        /// Uses the zero key, which HandleSpecialKey, Disconnect and ValidateDistributedLicense
        /// treat as having no real session.
        /// </summary>
        private void SetViewerWithZeroKey()
        {
            this.KeyId = "0123456789";
            this.SetViewerLicense();
        }

        /// <summary>
        /// Uses the license service's fingerprint as the key id.
        /// </summary>
        private void SetViewerWithStoredKey()
        {
            this.KeyId = this.licenseService.GetFingerprint();
            this.SetViewerLicense();
        }

        /// <summary>
        /// Resets the key to viewer mode, drops the session and features, and exports the result so
        /// Net matches.
        /// </summary>
        private void SetViewerLicense()
        {
            this.KeyMode = LicMode.Viewer;
            this.KeyHost = string.Empty;
            this.KeyHostName = string.Empty;
            this.KeyType = "<None>";
            this.IsDemo = false;
            this.sessionId = Guid.Empty;
            this.ClearFeatureLists();
            this.Disconnected = true;
            this.SetExportVariables();
        }

        /// <summary>
        /// Marks the key disconnected only for ValidOffline; every other accepted status counts as
        /// connected here.
        /// </summary>
        private void SetValidLicenseValues(string licenseKey, License license)
        {
            this.KeyId = licenseKey;
            this.KeyMode = LicMode.Valid;
            this.KeyHost = license.Host;
            this.KeyHostName = license.HostName;
            this.KeyType = license.Type;
            this.KeyKeyType = license.KeyType;
            this.Disconnected = (license.LicenseStatus == LicenseStatus.ValidOffline);
            this.IsDemo = this.ContainsDemoProduct(license.Products);
        }

        /// <summary>
        /// Copies the four key values to static Net fields, where code outside this class reads
        /// them.
        /// </summary>
        private void SetExportVariables()
        {
            Net.VXKeyId = this.KeyId;
            Net.VXKeyMode = this.KeyMode;
            Net.VXKeyDisconnected = this.Disconnected;
            Net.VXKeyIsDemo = this.IsDemo;
        }

        /// <summary>
        /// Queues one maintenance run each time the scheduler fires it.
        /// </summary>
        private void OnScheduledAction()
        {
            this.RunScheduled(new Action(this.RunMaintenanceAsync));
        }

        /// <summary>
        /// Maps a license status onto the local key state. Only Valid, ValidOffline-only statuses
        /// and ValidOutdated keep the current features; every status listed as invalid ends in
        /// viewer mode. ValvariaLicenseUpdateChecked always goes out afterwards carrying the outdated
        /// and invalid flags, even for statuses no case handles, where both flags are false.
        /// </summary>
        private void HandleInvalidLicense(LicenseStatus licenseStatus, string notificationLink = null)
        {
            bool outdated = false;
            bool invalid = false;
            switch (licenseStatus)
            {
                // Sets only the instance flag; nothing is exported to Net here.
                case LicenseStatus.ValidOffline:
                    this.Disconnected = true;
                    break;
                case LicenseStatus.Invalid:
                case LicenseStatus.InvalidSignature:
                case LicenseStatus.InvalidRegistryModified:
                case LicenseStatus.InvalidDateModified:
                case LicenseStatus.InvalidHardwareIdChanged:
                case LicenseStatus.InvalidNotAllowedOnVirtualMaschines:
                case LicenseStatus.InvalidNotActive:
                case LicenseStatus.InvalidNotExist:
                case LicenseStatus.InvalidUnSupportedVersion:
                case LicenseStatus.InvalidMultiSeatsDenied:
                    // The notifier receives the status even when showNotifications is off, since
                    // this call is not gated.
                    this.licenseState.SetStatus(licenseStatus);
                    this.ResetToInvalidLicense();
                    this.SetViewerWithStoredKey();
                    this.SendUnpluggedMessage();
                    invalid = true;
                    break;
                case LicenseStatus.InvalidInsufficientMaintenance:
                    this.InformUserOfMaintenance(notificationLink);
                    this.ResetToInvalidLicense();
                    this.SetViewerWithStoredKey();
                    this.SendUnpluggedMessage();
                    invalid = true;
                    break;
                // Expired does not go through ResetToInvalidLicense and sends no unplugged
                // message; the stored-key viewer still sets viewer mode and exports it.
                case LicenseStatus.InvalidExpired:
                    this.licenseState.ClearCache();
                    this.lastKeyId = this.KeyId;
                    this.Disconnected = true;
                    this.SetViewerWithStoredKey();
                    invalid = true;
                    break;
                case LicenseStatus.ValidOutdated:
                    outdated = true;
                    break;
                // Revalidation ends in Invalid mode rather than viewer, because no viewer call
                // follows the reset.
                case LicenseStatus.RequiresRevalidation:
                    this.ShowRevalidation();
                    this.ResetToInvalidLicense();
                    this.SendUnpluggedMessage();
                    invalid = true;
                    break;
            }
            // InvalidExpired sends (false, true), ValidOutdated sends (true, false), and
            // ValidOffline or Valid sends (false, false).
            Net.SpreadMessage(this, NetMessages.ValvariaLicenseUpdateChecked, new object[]
            {
                outdated,
                invalid
            });
        }

        /// <summary>
        /// Exceptions thrown inside the body are caught and logged, since an async void method
        /// gives callers no task to observe. The distributed system only revalidates its session. A
        /// pending full check runs the background check. Otherwise the server's reachability sets
        /// the disconnected flag, and only a reachable server triggers the refresh and the event.
        /// </summary>
        public async void RunMaintenanceAsync()
        {
            try
            {
                if (Net.CurrentLicensingSystem == LicensingSystem.DistributedLicense)
                {
                    this.ValidateDistributedLicense(true);
                    return;
                }
                if (this.fullCheckPending)
                {
                    this.CheckLicenseInBackground();
                    return;
                }
                bool licensingServerIsAvailable = await Net.CheckServerIsAvailable();
                Net.VXKeyDisconnected = !licensingServerIsAvailable;
                if (!Net.VXKeyDisconnected)
                {
                    this.RefreshOnlineLicense();
                    EventHandler<EventArgs> eventHandler = this.VxKeyConnectionUpdated;
                    if (eventHandler != null)
                    {
                        eventHandler(this, EventArgs.Empty);
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.ErrorWithException("Distributed or Online Licensings system was unable to initiate: {0}# {1} ", exception, new Triple<LicensingSystem, bool, string>(Net.CurrentLicensingSystem, Net.VXKeyDisconnected, exception.ToString()));
            }
        }

        /// <summary>
        /// Hands the action to the scheduler's ScheduleOnce method.
        /// </summary>
        private void RunScheduled(Action action)
        {
            this.scheduler.ScheduleOnce(action);
        }

        /// <summary>
        /// Asks the scheduler to cancel scheduled work.
        /// </summary>
        private void CancelScheduled()
        {
            this.scheduler.Cancel();
        }

        /// <summary>
        /// Passes the delay to the scheduler's Delay method.
        /// </summary>
        private void SetDelay(TimeSpan delay)
        {
            this.scheduler.Delay(delay);
        }

        /// <summary>
        /// Signals that an update is due for the outdated and listed invalid statuses.
        /// InvalidNotAllowedOnVirtualMaschines, InvalidUnSupportedVersion,
        /// InvalidInsufficientMaintenance and RequiresRevalidation are not in the list. A modified
        /// license refreshes only the offline-days and deactivation values; the features are not
        /// refilled.
        /// </summary>
        private void RefreshOnlineLicense()
        {
            License license = this.licenseService.GetLicense(false, null);
            if (license == null)
            {
                return;
            }
            if (license.LicenseStatus == LicenseStatus.ValidOutdated || license.LicenseStatus == LicenseStatus.Invalid || license.LicenseStatus == LicenseStatus.InvalidDateModified || license.LicenseStatus == LicenseStatus.InvalidExpired || license.LicenseStatus == LicenseStatus.InvalidHardwareIdChanged || license.LicenseStatus == LicenseStatus.InvalidNotActive || license.LicenseStatus == LicenseStatus.InvalidNotExist || license.LicenseStatus == LicenseStatus.InvalidRegistryModified || license.LicenseStatus == LicenseStatus.InvalidSignature || license.LicenseStatus == LicenseStatus.InvalidMultiSeatsDenied)
            {
                Net.SpreadMessage(this, NetMessages.LicenseReadyForUpdate, new object[0]);
            }
            if (license.Modified)
            {
                this.AllowDeactivationFromVX = license.AllowDeactivationFromVX;
                this.NumberOfDaysOfflineLeft = license.NumberOfDaysOfflineLeft;
                Net.SpreadMessage(this, NetMessages.LicenseUpdated, new object[0]);
            }
        }

        /// <summary>
        /// Returns a new empty dictionary each time and leaves the ref argument unchanged.
        /// </summary>
        public Dictionary<string, string> GetAvailableKeys(ref Dictionary<string, string> salt)
        {
            return new Dictionary<string, string>();
        }
    }
}
