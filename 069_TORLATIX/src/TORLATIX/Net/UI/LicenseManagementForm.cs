/*
 * A modal Windows Forms dialog for choosing between the ValvaRia activation path and a distributed
 * license server, and for activating, deactivating, loading or checking a license under the chosen
 * system. ShowDialog(owner, handler) must be the entry point: it stores the configuration handler
 * and its license object, subscribes to connection updates, fills fields from configuration and
 * applies fonts before the base dialog opens. UpdateForm is the shared refresh: it re-translates
 * labels and shows or hides panels from the global licensing system and the key mode, and most
 * handlers end by calling it. Long operations run on Task.Run between LockUI and UnlockUI.
 * BOk_Click saves settings before it validates and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Resources;
using TORLATIX.Net.Enums;
using TORLATIX.Net.UI.MessageDialogs;
using TORLATIX.Net.ValvariaLicensingAPI.Utils;
using LicenseClient;

namespace TORLATIX.Net.UI
{
    public class LicenseManagementForm : Form
    {
        /// <summary>
        /// Exposes the composed alias from the read-only full-alias box; BCollectData_Click passes
        /// it into the fingerprint.
        /// </summary>
        public string Alias => tFullAlias.Text;

        private const string LogTag = "TORLATIX.Net.UI.LicenseManagementForm";
        /// <summary>
        /// Assigned only in ShowDialog(owner, handler); LoadSettings, ApplyFont and SaveSettings
        /// read it without a null check, so they depend on that call having run first.
        /// </summary>
        private ILicenseConfigurationHandler _config;
        /// <summary>
        /// The license object taken from the configuration handler; its connection event is
        /// subscribed in ShowDialog and removed in the FormClosing handler.
        /// </summary>
        private Net _lic;
        /// <summary>
        /// Tooltip text for the disabled Deactivate and Reconnect buttons, translated once when the
        /// form is constructed.
        /// </summary>
        private readonly string csLicenseNotActive = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString553(),
            StringTable.GetCachedString554());
        /// <summary>
        /// When true, UpdateForm keeps the activation-code panel visible even with a valid key.
        /// Reconnect and a successful deactivation set it, and nothing in this form clears it.
        /// </summary>
        private bool _isModeDetection;
        /// <summary>
        /// The system selected in the dialog. UpdateForm(mode) writes it, SaveSettings persists it,
        /// and BOk_Click uses it to choose its branch.
        /// </summary>
        private LicensingSystem _currentSet;
        /// <summary>
        /// Lets the single search button act as both start and cancel; SearchDistributedServer sets
        /// it for the length of a search.
        /// </summary>
        private bool _isSearching;
        private CancellationTokenSource _searchCTS;
        /// <summary>
        /// A new source is created for each switch to distributed mode, and
        /// BtnConnectionCancel_Click cancels it.
        /// </summary>
        private CancellationTokenSource _connectCTS;
        /// <summary>
        /// The control whose tooltip is showing, or null when none is. It stops OnMouseMove from
        /// calling Show again on every mouse move.
        /// </summary>
        private Control _tooltipOwner;

        private IContainer components;
        private FlowLayoutPanel fpanMain;
        private TableLayoutPanel tlpLicMode;
        private Panel panValvaRia;
        private Panel panDistLic;
        private Label lblValvariaLic;
        private RadioButton rbWINlic;
        private RadioButton rbDistLic;
        private Panel gbLicMode;
        private Panel panWINValid;
        private Button bLicDeactivate;
        private Label lActID;
        private Panel panWINAct;
        private TableLayoutPanel tlpActivationCode;
        private TextBox tActivationCode;
        private Label lblActivationCode;
        private Panel panDistServer;
        private TextBox tDistributedLicenseUrl;
        private Label lblDistributedLicenseUrl;
        private Label lblLicenseInfo;
        private Button bSearch;
        private Panel panAlias;
        private Label lblFullAlias;
        private TextBox tUserName;
        private Label lblUserName;
        private Label lblDataDir;
        private TextBox tAppDataDir;
        private Label lblPcName;
        private TextBox tPcName;
        private Label lblAlias;
        private TextBox tAlias;
        private TableLayoutPanel tlpBottomOKCancel;
        protected Button bCancel;
        protected Button bOk;
        private Button bReconnect;
        private Button bUpdateLicense;
        private Label lKeyCode;
        private Label lblStatusInfo;
        private Panel panDistValid;
        private Label lDistServer;
        private Button btnLeaseUpdate;
        private Button btnFeaturesUpdate;
        private TextBox tFullAlias;
        private Button btnConnectionCancel;
        private ToolTip tTip;
        private Panel panLicFile;
        private Button bCollectData;
        private Panel panCollectData;
        private Button bOpenLicFile;

        public LicenseManagementForm()
        {
            InitializeComponent();
            InitTootlips();
            FormClosing += LicenseManagementForm_FormClosing;
        }

        /// <summary>
        /// Detaches both handlers so later connection updates from the license object no longer
        /// call UpdateForm on this closed form.
        /// </summary>
        private void LicenseManagementForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormClosing -= LicenseManagementForm_FormClosing;
            _lic.VxKeyConnectionUpdated -= OnVxKeyConnectionChanged;
        }

        /// <summary>
        /// The license event may be raised off the UI thread; the parameterless UpdateForm marshals
        /// itself through Invoke.
        /// </summary>
        private void OnVxKeyConnectionChanged(object sender, EventArgs e) => UpdateForm();

        /// <summary>
        /// An extra ShowDialog overload that takes the configuration. The handler has to be stored
        /// before LoadSettings and ApplyFont, since both read _config.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, ILicenseConfigurationHandler configurationHandler)
        {
            this._config = configurationHandler;
            this._lic = configurationHandler.License;
            this._lic.VxKeyConnectionUpdated += OnVxKeyConnectionChanged;

            this.tActivationCode.Text = this._config.ActivationCode;
            this.tDistributedLicenseUrl.Text = Net.DistributedLicenseServerUrl;

            btnConnectionCancel.Visible = false;
            // Shrinks the form by 340 pixels from its designer height before it is shown.
            Height -= 340;

            LoadSettings();
            ApplyFont(this);
            return base.ShowDialog(owner);
        }

        /// <summary>
        /// Wired to Load. It applies the persisted system, and under ValvaRia it starts a
        /// connection check in the background without awaiting it; any problem is reported through
        /// SpreadMessage.
        /// </summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            UpdateForm(Net.CurrentLicensingSystem);
            if (_currentSet == LicensingSystem.ValvaRia)
                Task.Run(() => CheckServerConnection());
        }


        /// <summary>
        /// Attached to MouseMove of panWINValid. Disabled child controls do not get mouse events,
        /// so the parent panel finds the child under the cursor itself.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var owner = sender as Control;
            var hoverControl = owner?.GetChildAtPoint(e.Location);

            if (hoverControl == null || hoverControl.Enabled)
            {
                if (_tooltipOwner != null)
                {
                    tTip.Hide(_tooltipOwner);
                    _tooltipOwner = null;
                }
                return;
            }

            // Only the two buttons get the tooltip, and only once per hover. Its offset is half
            // the control plus the cursor size: for a 191x31 button and a 32x32 cursor that is
            // (95+32, 15+32) = (127, 47).
            if ((hoverControl.Equals(bLicDeactivate) || hoverControl.Equals(bReconnect)) && _tooltipOwner == null)
            {
                tTip.Show(this.csLicenseNotActive, hoverControl, hoverControl.Width / 2 + Cursor.Current.Size.Width,
                    hoverControl.Height / 2 + Cursor.Current.Size.Height);
                _tooltipOwner = hoverControl;
            }
        }

        /// <summary>
        /// Delays are in milliseconds: the tip shows after 0.5 s and stays up for 5 s. ShowAlways
        /// allows it while the form is not active.
        /// </summary>
        private void InitTootlips()
        {
            tTip.AutoPopDelay = 5000;
            tTip.InitialDelay = 500;
            tTip.ReshowDelay = 500;
            tTip.ShowAlways = true;
        }


        /// <summary>
        /// Wired to Click of both the radio button and its panel. The early return makes repeated
        /// clicks do nothing. The global system is switched before the key check, and the check
        /// runs on a worker thread while the UI is locked.
        /// </summary>
        private async void RbWINlic_CheckedChanged(object sender, EventArgs e)
        {
            if (Net.CurrentLicensingSystem == LicensingSystem.ValvaRia)
                return;

            Net.CurrentLicensingSystem = LicensingSystem.ValvaRia;
            LockUI(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString959(), StringTable.LookupString960()));
            await Task.Run(() => _lic.CheckKey(StringTable.GetString195(), false, true));
            UnlockUI();

            UpdateForm(LicensingSystem.ValvaRia);
        }

        /// <summary>
        /// Switching to the distributed server first checks that the server is alive, using a
        /// cancellable token. CheckKey runs only when that returns true. The cancel button is
        /// visible only while this method is waiting.
        /// </summary>
        private async void RbDistLic_CheckedChanged(object sender, EventArgs e)
        {

            if (Net.CurrentLicensingSystem == LicensingSystem.DistributedLicense)
                return;

            Net.CurrentLicensingSystem = LicensingSystem.DistributedLicense;
            LockUI(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString959(), StringTable.LookupString960()));

            _connectCTS = new CancellationTokenSource();

            btnConnectionCancel.Visible = true;
            if (await _lic.CheckDistributedLicenseServerAliveAsync(_connectCTS.Token))
                await Task.Run(() => _lic.CheckKey(StringTable.GetString195(), false, true), _connectCTS.Token);

            btnConnectionCancel.Visible = false;
            UnlockUI();

            // Cancelling falls back to ValvaRia. CurrentLicensingSystem is DistributedLicense by
            // this point, so RbWINlic_CheckedChanged does not return early and re-checks the key.
            if (_connectCTS.IsCancellationRequested)
                RbWINlic_CheckedChanged(null, null);
            else
                UpdateForm(LicensingSystem.DistributedLicense);
        }

        /// <summary>
        /// The button is visible only while RbDistLic_CheckedChanged awaits, which is after
        /// _connectCTS has been created.
        /// </summary>
        private void BtnConnectionCancel_Click(object sender, EventArgs e)
        {
            _connectCTS.Cancel();
        }

        /// <summary>
        /// Reconnect: forces the activation-code panel into view so a new code can be entered
        /// alongside the valid-key panel.
        /// </summary>
        private void BCheck_Click(object sender, EventArgs e)
        {
            _isModeDetection = true;
            UpdateForm();
        }

        /// <summary>
        /// Joins the four parts with dots. The Replace collapses only the gap left by two adjacent
        /// empty middle parts, for example "u","","","d" gives "u...d", which becomes "u.d". Trim
        /// strips hyphens only at the ends, so "-u","a","p","d" gives "u.a.p.d".
        /// </summary>
        private void TAlias_TextChanged(object sender, EventArgs e)
        {
            var aliasParts = string.Join(".", new[] { tUserName.Text, tAlias.Text, tPcName.Text, tAppDataDir.Text }).
                                Replace("...", ".").
                                Trim(new[] { '-' });
            tFullAlias.Text = aliasParts;
        }

        private void tDistributedLicenseUrl_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tDistributedLicenseUrl.Text) && !tDistributedLicenseUrl.Text.StartsWith("http://"))
                tDistributedLicenseUrl.Text = "http://" + tDistributedLicenseUrl.Text;
        }

        /// <summary>
        /// These two run synchronously on the UI thread, with no lock and no refresh afterwards.
        /// </summary>
        private void bLicLeaseUpdate_Click(object sender, EventArgs e) => _lic.UpdateDistributedLicenseSession();
        private void bLicFeaturesUpdate_Click(object sender, EventArgs e) => _lic.UpdateDistributedLicenseFeatures();

        /// <summary>
        /// The confirmation dialog comes first, and cancelling it stops the method before any
        /// server call. The optional alternative e-mail is passed with the key id.
        /// </summary>
        private async void bLicDeactivate_Click(object sender, EventArgs e)
        {
            string mail = string.Empty;
            using (var form = new DeactivationForm())
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return;

                mail = form.AlternativeEmail;
            }
            LockUI(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString943(),
                StringTable.LookupString944()));
            var result = await Task.Run(() => _lic.DeactivateLicense(_lic.KeyId, mail));
            UnlockUI();

            switch (result.Status)
            {
                // On success the key is marked disconnected and detection mode is turned on, so
                // UpdateForm disables Deactivate and Reconnect and shows the code panel. The
                // returned activation code is then placed in the box so it can be used again.
                case Net.DeactivateLicenseResult.DeactivationStatus.Success:
                    VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString945(),
                        StringTable.LookupString946()));
                    _isModeDetection = true;
                    Net.VXKeyDisconnected = true;
                    UpdateForm();
                    tActivationCode.Text = result.ActivationCode;
                    break;

                case Net.DeactivateLicenseResult.DeactivationStatus.FailedWrongLicense:
                    VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString947(), StringTable.LookupString948()));
                    break;

                // Any status not listed here produces no message.
                case Net.DeactivateLicenseResult.DeactivationStatus.FailedServerResponseFailed:
                    VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString949(), StringTable.LookupString950()));
                    break;
            }
        }

        /// <summary>
        /// The same button starts a search or, while one is running, cancels it.
        /// </summary>
        private async void BSearch_Click(object sender, EventArgs e)
        {
            if (_isSearching)
                _searchCTS.Cancel();
            else
                await SearchDistributedServer();
        }

        /// <summary>
        /// Disables the mode selection, the OK/Cancel row and the URL box, but leaves bSearch
        /// enabled so it can serve as the cancel button. During the search the URL box shows a
        /// waiting text.
        /// </summary>
        private async Task SearchDistributedServer()
        {
            _searchCTS = new CancellationTokenSource();
            _isSearching = true;
            string previousText = bSearch.Text;
            bSearch.Text = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString961(), StringTable.GetCachedString518());
            tDistributedLicenseUrl.Text = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString962(), StringTable.LookupString963());
            tDistributedLicenseUrl.Enabled = false;
            tlpBottomOKCancel.Enabled = false;
            gbLicMode.Enabled = false;
            bSearch.Enabled = true;

            string url = await DistributedLicensingServerLocator.SearchAsync(_searchCTS.Token);
            // A null result means nothing was found or the search was cancelled. The message
            // appears only in the first case, and in both cases the box is then cleared to null.
            if (url == null && !_searchCTS.Token.IsCancellationRequested)
                VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString964(), StringTable.LookupString965()));

            tDistributedLicenseUrl.Text = url;
            gbLicMode.Enabled = true;
            tlpBottomOKCancel.Enabled = true;
            tDistributedLicenseUrl.Enabled = true;
            bSearch.Text = previousText;
            _isSearching = false;
        }

        /// <summary>
        /// Loads a license file the user picks. Success or failure is broadcast through
        /// SpreadMessage with a true or false flag, and any exception from loading counts as a
        /// failure.
        /// </summary>
        private void OpenLicFileOnClick(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = StringTable.GetCachedString557();
                ofd.InitialDirectory = Environment.SpecialFolder.Personal.ToString();
                if (ofd.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    _lic.GetLicenseFromFile(ofd.FileName);
                    Net.SpreadMessage(this, NetMessages.ValvariaLicenseInstalled, true);
                    UpdateForm();
                }
                catch
                {
                    Net.SpreadMessage(this, NetMessages.ValvariaLicenseInstalled, false);
                }
            }
        }

        /// <summary>
        /// An empty alias blocks everything. Settings are saved before any validation, so the
        /// entered fields are persisted even if activation or the server check then fails.
        /// </summary>
        private async void BOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tFullAlias.Text))
            {
                VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString951(), StringTable.LookupString952()));
                return;
            }

            await SaveSettings();

            if (_currentSet == LicensingSystem.ValvaRia)
            {
                // Under ValvaRia the dialog stays open when the licensing server cannot be
                // reached.
                if (!await CheckServerConnection())
                    return;
                // Activation runs when the key is not valid or whenever a code has been typed, so
                // entering a code also replaces a currently valid key. A valid key with an empty
                // box closes straight away.
                if (_lic.KeyMode != LicMode.Valid || !string.IsNullOrEmpty(tActivationCode.Text))
                {
                    LockUI(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString953(),
                        StringTable.LookupString954()));

                    bool success = await ActivateLic();
                    UnlockUI();
                    if (success)
                        SetAndClose();
                    else
                        return;
                }
                SetAndClose();
            }
            else
            {
                LockUI(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString955(),
                    StringTable.LookupString956()));

                // bRes says the server answered and the key was checked, and chkLic says the key
                // is valid afterwards. The extra message appears only when both are true.
                var result = await TryCheckDistributedLicensingServer();
                UnlockUI();

                if (result.bRes)
                {
                    if (result.chkLic)
                        VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString957(), StringTable.LookupString958()));
                    SetAndClose();
                }
                else
                    return;
            }

            Close();
        }

        private void BCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Selects a system in the UI. The chosen tile gets the Control background and a single
        /// border, and the other gets the Window background and none. Both handlers are wired to
        /// Click, so setting Checked here does not run them again.
        /// </summary>
        private void UpdateForm(LicensingSystem mode)
        {
            this._currentSet = mode;

            rbWINlic.Checked = mode == LicensingSystem.ValvaRia;
            rbDistLic.Checked = mode == LicensingSystem.DistributedLicense;

            panValvaRia.BackColor = mode == LicensingSystem.ValvaRia ? SystemColors.Control : SystemColors.Window;
            panDistLic.BackColor = mode == LicensingSystem.DistributedLicense ? SystemColors.Control : SystemColors.Window;

            panValvaRia.BorderStyle = (mode == LicensingSystem.ValvaRia ? BorderStyle.FixedSingle : BorderStyle.None );
            panDistLic.BorderStyle = (mode == LicensingSystem.DistributedLicense ? BorderStyle.FixedSingle : BorderStyle.None);

            UpdateForm();
        }
        /// <summary>
        /// Refreshes visibility from the global Net.CurrentLicensingSystem, not from _currentSet.
        /// When called from a background thread or the license event it re-enters on the UI thread
        /// through Invoke.
        /// </summary>
        private void UpdateForm()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(UpdateForm));
                return;
            }

            // Must run before the "+=" suffixes below: it resets lActID, lDistServer and lKeyCode
            // to their base text, so each refresh appends exactly one suffix.
            UpdateLabels();

            if (Net.CurrentLicensingSystem == LicensingSystem.ValvaRia)
            {
                gbLicMode.Visible = true;
                // With detection mode on and a valid key, both the activation and valid-key panels
                // are visible together.
                panWINAct.Visible = _lic.KeyMode != LicMode.Valid || _isModeDetection;
                panWINValid.Visible = _lic.KeyMode == LicMode.Valid;

                panDistServer.Visible = false;
                panDistValid.Visible = false;

                lActID.Text += $": {_lic.KeyId}";
                // Deactivation needs the license to allow it and the key to be connected;
                // Reconnect needs only the connection.
                bLicDeactivate.Enabled = _lic.AllowDeactivationFromVX && !Net.VXKeyDisconnected;
                bReconnect.Enabled = !Net.VXKeyDisconnected;

                bLicDeactivate.Visible = true;
                bReconnect.Visible = true;
                panLicFile.Visible = true;
                panAlias.Visible = true;
                // After a reconnect, a tooltip still showing over a button that is now enabled is
                // hidden.
                if (!Net.VXKeyDisconnected && _tooltipOwner != null)
                {
                    tTip.Hide(_tooltipOwner);
                    _tooltipOwner = null;
                }
            }
            else
            {
                panWINAct.Visible = false;
                panWINValid.Visible = false;

                bLicDeactivate.Visible = false;
                bReconnect.Visible = false;
                panLicFile.Visible = false;

                panDistServer.Visible = true;
                lDistServer.Text += $": {Net.DistributedLicenseServerUrl}";
                panDistValid.Visible = true;
                btnFeaturesUpdate.Visible = Net.AnyDistributedLicenseQuantityFeatures;
                btnLeaseUpdate.Enabled = Net.AnyDistributedLicenseSessions;
            }


            lblStatusInfo.Text = string.Empty;
            lblLicenseInfo.Visible = !(_lic.KeyMode == LicMode.Valid);

            lKeyCode.Text += $": {tFullAlias.Text}";
            panCollectData.Visible = !(_lic.KeyMode == LicMode.Valid);

            // SetChildIndex to Count-1 moves a panel to the end of the flow. panAlias is moved
            // first and then panCollectData, so the collect-data panel comes last and the alias
            // panel second to last.
            if (fpanMain.Controls.Count > 0)
            {
                fpanMain.Controls.SetChildIndex(panAlias, fpanMain.Controls.Count - 1);
                fpanMain.Controls.SetChildIndex(panCollectData, fpanMain.Controls.Count - 1);
            }
        }

        /// <summary>
        /// Each text comes from NetTranslation.Txt with the same first argument and a per-control
        /// key pair. lKeyCode is assigned twice, and the later bUpdateLicense line sets its final
        /// value.
        /// </summary>
        private void UpdateLabels()
        {
            lblLicenseInfo.Text = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString559(),
                StringTable.GetCachedString560());
            lblValvariaLic.Text = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString561(), StringTable.GetCachedString562());
           
            rbDistLic.Text = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString563(), StringTable.GetCachedString564());
            lblActivationCode.Text = NetTranslation.Txt(StringTable.GetCachedString552(),
                StringTable.GetCachedString565(), StringTable.GetCachedString566());

            lActID.Text = NetTranslation.Txt(StringTable.GetCachedString552(),
                StringTable.GetCachedString567(), StringTable.GetCachedString568());

            bReconnect.Text = NetTranslation.Txt(StringTable.GetCachedString552(),
                StringTable.GetCachedString569(), StringTable.GetCachedString570());

            bLicDeactivate.Text = NetTranslation.Txt(StringTable.GetCachedString552(),
                StringTable.GetCachedString571(), StringTable.GetCachedString571());

            bOpenLicFile.Text = NetTranslation.Txt(StringTable.GetCachedString552(),
                StringTable.GetCachedString572(), StringTable.GetCachedString573());

            lblDistributedLicenseUrl.Text = lDistServer.Text = NetTranslation.Txt(StringTable.GetCachedString552(),
                StringTable.GetCachedString574(), StringTable.GetCachedString575());

            bSearch.Text = NetTranslation.Txt(StringTable.GetCachedString552(),
                StringTable.GetCachedString576(), StringTable.GetCachedString577());

            btnFeaturesUpdate.Text = NetTranslation.Txt(StringTable.GetCachedString552(),
                StringTable.GetCachedString578(), StringTable.GetCachedString579());

            btnLeaseUpdate.Text = NetTranslation.Txt(StringTable.GetCachedString552(),
                StringTable.GetCachedString580(), StringTable.GetCachedString581());

            lblFullAlias.Text = lKeyCode.Text = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString582(), StringTable.GetCachedString583());

            lblUserName.Text = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString584(), StringTable.GetCachedString585());
            lblAlias.Text = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString586(), StringTable.GetCachedString587());
            lblPcName.Text = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString588(), StringTable.GetCachedString589());
            lblDataDir.Text = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString590(), StringTable.GetCachedString591());

            bUpdateLicense.Text = lKeyCode.Text = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString592(), StringTable.GetCachedString593());
            bCollectData.Text = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString594(), StringTable.GetCachedString595());

            btnConnectionCancel.Text = NetTranslation.Txt(StringTable.GetCachedString552(),
                StringTable.GetCachedString518(), StringTable.GetCachedString518());

            Text = NetTranslation.Txt(StringTable.GetCachedString552(),
                StringTable.GetCachedString596(), StringTable.GetCachedString597());
        }

        /// <summary>
        /// Walks the whole control tree depth first and asks the configuration handler for each
        /// control's font.
        /// </summary>
        private void ApplyFont(Control control)
        {
            control.Font = this._config.GetFont(control);
            foreach (Control subControl in control.Controls)
                ApplyFont(subControl);
        }
        /// <summary>
        /// Locks the main flow panel and the OK/Cancel row. btnConnectionCancel sits directly on
        /// the form, so it stays clickable during a lock.
        /// </summary>
        private void LockUI(string message)
        {
            lblStatusInfo.Text = message;
            fpanMain.Enabled = false;
            tlpBottomOKCancel.Enabled = false;
            Cursor = Cursors.WaitCursor;
        }
        private void UnlockUI()
        {
            lblStatusInfo.Text = string.Empty;
            fpanMain.Enabled = true;
            tlpBottomOKCancel.Enabled = true;
            Cursor = DefaultCursor;
        }
        /// <summary>
        /// Reads the four alias parts from one configuration section. An empty alias falls back to
        /// the Windows user name. The explicit recompute covers the case where no Text value
        /// actually changed, since TextChanged would not fire then.
        /// </summary>
        private void LoadSettings()
        {
            tUserName.Text = _config.ReadFromConfiguration(StringTable.GetCachedString598(), StringTable.GetCachedString584());
            tPcName.Text = _config.ReadFromConfiguration(StringTable.GetCachedString598(), StringTable.GetCachedString588());
            tAppDataDir.Text = _config.ReadFromConfiguration(StringTable.GetCachedString598(), StringTable.GetCachedString599());
            tAlias.Text = _config.ReadFromConfiguration(StringTable.GetCachedString598(), StringTable.GetCachedString586());
            if (string.IsNullOrWhiteSpace(tAlias.Text))
                tAlias.Text = Environment.UserName;

            TAlias_TextChanged(null, null);
        }
        /// <summary>
        /// Persists the alias parts, the full alias and the selected system, then copies the system
        /// and alias into the global Net state.
        /// </summary>
        private async Task SaveSettings()
        {
            _config.WriteToConfiguration(StringTable.GetCachedString598(), StringTable.GetCachedString584(), tUserName.Text);
            _config.WriteToConfiguration(StringTable.GetCachedString598(), StringTable.GetCachedString588(), tPcName.Text);
            _config.WriteToConfiguration(StringTable.GetCachedString598(), StringTable.GetCachedString599(), tAppDataDir.Text);
            _config.WriteToConfiguration(StringTable.GetCachedString598(), StringTable.GetCachedString586(), tAlias.Text);
            _config.WriteToConfiguration(StringTable.GetCachedString598(), StringTable.LookupString772(), tFullAlias.Text);
            _config.WriteToConfiguration(StringTable.LookupString779(), _currentSet.ToString());
            _config.SaveConfiguration();

            Net.CurrentLicensingSystem = _currentSet;

            Net.ValvaRiaLastAlias = tFullAlias.Text;
            Net.DistributedLicenseLastAlias = tFullAlias.Text;

            // A new, non-empty server URL first ends the current session on a worker thread and
            // clears the stored license id and quantity features, so nothing from the old server
            // carries over. The URL is then stored even if empty.
            if (Net.DistributedLicenseServerUrl != tDistributedLicenseUrl.Text && !string.IsNullOrWhiteSpace(tDistributedLicenseUrl.Text))
            {
                await Task.Run(_lic.Disconnect);
                Net.DistributedLicenseId = null;
                Net.DistributedLicenseQuantityFeatures = Array.Empty<int>();
            }
            Net.DistributedLicenseServerUrl = tDistributedLicenseUrl.Text;
            Net.SaveDistributedLicenseSettings();
        }

        /// <summary>
        /// Writes a true flag to a configuration key and closes the dialog.
        /// </summary>
        private void SetAndClose()
        {
            _config.WriteToConfiguration(StringTable.GetCachedString600(), StringTable.GetCachedString601(), true);
            Close();
        }

        /// <summary>
        /// Requires a non-empty, absolute URI and shows a message for each failure. It then
        /// disconnects and, when ICMP resolution succeeds, replaces the address with the resolved
        /// one. CheckKey runs synchronously here on the UI thread. The failure message ends with
        /// the URL text.
        /// </summary>
        private async Task<(bool bRes, bool chkLic)> TryCheckDistributedLicensingServer()
        {
            if (string.IsNullOrWhiteSpace(tDistributedLicenseUrl.Text))
            {
                VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(),
                    StringTable.LookupString937(), StringTable.LookupString938()));
                return (false, false);
            }

            Uri address = null;
            if (!Uri.TryCreate(tDistributedLicenseUrl.Text, UriKind.Absolute, out address))
            {
                VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(),
                    StringTable.LookupString939(), StringTable.LookupString940()));
                return (false, false);
            }

            await Task.Run(_lic.Disconnect);
            if (DistributedLicensingServerLocator.ResolveAddressByIcmp(address, out var reply))
            {
                address = reply;
            }
            if (await DistributedLicensingServerLocator.CheckServerIsAliveAsync(address, CancellationToken.None))
            {
                _lic.CheckKey(StringTable.GetString195(), false, true);
                return (true, _lic.KeyMode == LicMode.Valid);
            }

            VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString941(), StringTable.LookupString942()) +
                              tDistributedLicenseUrl.Text);

            return (false, false);
        }

        /// <summary>
        /// An empty code shows a message and returns false. The code is trimmed before activation,
        /// and the full alias goes with it.
        /// </summary>
        private async Task<bool> ActivateLic()
        {
            Net.ActivateLicenseResult res;

            if (string.IsNullOrWhiteSpace(tActivationCode.Text))
            {
                VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(),
                    StringTable.LookupString930(), StringTable.LookupString931()));
                return false;
            }

            res = await Task.Run(() => _lic.ActivateLicense(tActivationCode.Text.Trim(), tFullAlias.Text));

            // InsufficientMaintenance returns false with no message from this method. It also must
            // not reach LicenseActivationFailMessage, which has no case for it.
            if (res.Status == Net.ActivateLicenseResult.ActivateLicenseStatus.InsufficientMaintenance)
                return false;

            if (res.Status != Net.ActivateLicenseResult.ActivateLicenseStatus.Success)
            {
                string caption = NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString932(), StringTable.LookupString933());
                string message = LicenseActivationFailMessage(res.Status);
                VXMessageBox.Show($"{caption}: {message}");
                return false;
            }

            VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(),
                    StringTable.LookupString935(), StringTable.LookupString936()));
            return true;
        }

        /// <summary>
        /// Returns true without calling the server when the key is disconnected. Otherwise it
        /// updates the alias on a worker thread and shows a success or failure message.
        /// </summary>
        private async Task<bool> UpdateAlias()
        {
            if (Net.VXKeyDisconnected)
                return true;

            if (!await Task.Run(() => _lic.UpdateLicenseAlias(tFullAlias.Text)))
            {
                VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString966(), StringTable.LookupString967()));
                return false;
            }

            VXMessageBox.Show(NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.LookupString968(), StringTable.LookupString969()));
            return true;
        }

        /// <summary>
        /// Maps each failure status to translated text, and the two unsupported-version statuses
        /// share one message. Any other status, including Success and InsufficientMaintenance,
        /// throws ArgumentOutOfRangeException, so callers have to filter those first.
        /// </summary>
        private static string LicenseActivationFailMessage(Net.ActivateLicenseResult.ActivateLicenseStatus status)
        {
            switch (status)
            {
                case Net.ActivateLicenseResult.ActivateLicenseStatus.LicenseInvalid:
                    return NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString602(), StringTable.GetCachedString603());
                case Net.ActivateLicenseResult.ActivateLicenseStatus.LicenseAlreadyActivated:
                    return NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString604(), StringTable.GetCachedString605());
                case Net.ActivateLicenseResult.ActivateLicenseStatus.LicenseExpired:
                    return NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString606(), StringTable.GetCachedString607());
                case Net.ActivateLicenseResult.ActivateLicenseStatus.LicenseDeleted:
                    return NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString608(), StringTable.GetCachedString609());
                case Net.ActivateLicenseResult.ActivateLicenseStatus.UnknownError:
                    return NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString610(), StringTable.GetCachedString611());
                case Net.ActivateLicenseResult.ActivateLicenseStatus.UnsupportedProductVersion:
                case Net.ActivateLicenseResult.ActivateLicenseStatus.UnsupportedAPIVersion:
                    return NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString612(), StringTable.GetCachedString613());
                case Net.ActivateLicenseResult.ActivateLicenseStatus.MultiSeatsDenied:
                    return NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString614(), StringTable.GetCachedString615());
                case Net.ActivateLicenseResult.ActivateLicenseStatus.FingerPrintCreationFailed:
                    return NetTranslation.Txt(StringTable.GetCachedString552(), StringTable.GetCachedString616(), StringTable.GetCachedString617());
                default:
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
        }

        /// <summary>
        /// A null or empty string from the server check means the connection is fine. Otherwise the
        /// error text is broadcast and false is returned.
        /// </summary>
        private async Task<bool> CheckServerConnection()
        {
            string networkError = await Net.GetServerConnectionInfo();
            if (!string.IsNullOrEmpty(networkError))
            {
                Net.SpreadMessage(null, NetMessages.LicensingServerConnectionProblem, networkError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing when the dialog was never given a configuration or license. Otherwise it
        /// builds a fingerprint from the current full alias and saves it to a file.
        /// </summary>
        private void BCollectData_Click(object sender, EventArgs e)
        {
            if (this._config == null || this._config.License == null)
            {
                return;
            }

            FingerPrintGenerator.SaveFingerPrintFile(this._config.License.CreateFingerprint(this.Alias), StringTable.GetString195());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Control names and default texts come from StringTable. The radio
        /// buttons and their panels use Click, the four alias parts use TextChanged, panWINValid
        /// uses MouseMove, and the form's Load runs OnFormShown.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LicenseManagementForm));
            fpanMain = new FlowLayoutPanel();
            lblLicenseInfo = new Label();
            gbLicMode = new Panel();
            tlpLicMode = new TableLayoutPanel();
            panValvaRia = new Panel();
            rbWINlic = new RadioButton();
            panDistLic = new Panel();
            rbDistLic = new RadioButton();
            lblValvariaLic = new Label();
            panWINAct = new Panel();
            tlpActivationCode = new TableLayoutPanel();
            tActivationCode = new TextBox();
            lblActivationCode = new Label();
            panWINValid = new Panel();
            bReconnect = new Button();
            bLicDeactivate = new Button();
            lActID = new Label();
            panLicFile = new Panel();
            bOpenLicFile = new Button();
            panDistServer = new Panel();
            bSearch = new Button();
            tDistributedLicenseUrl = new TextBox();
            lblDistributedLicenseUrl = new Label();
            panDistValid = new Panel();
            btnFeaturesUpdate = new Button();
            btnLeaseUpdate = new Button();
            lDistServer = new Label();
            panAlias = new Panel();
            lblDataDir = new Label();
            tAppDataDir = new TextBox();
            lblPcName = new Label();
            tPcName = new TextBox();
            lblAlias = new Label();
            tAlias = new TextBox();
            lblUserName = new Label();
            tUserName = new TextBox();
            tFullAlias = new TextBox();
            lblFullAlias = new Label();
            panCollectData = new Panel();
            bCollectData = new Button();
            bUpdateLicense = new Button();
            lKeyCode = new Label();
            tlpBottomOKCancel = new TableLayoutPanel();
            bCancel = new Button();
            bOk = new Button();
            lblStatusInfo = new Label();
            btnConnectionCancel = new Button();
            tTip = new ToolTip(components);
            fpanMain.SuspendLayout();
            gbLicMode.SuspendLayout();
            tlpLicMode.SuspendLayout();
            panValvaRia.SuspendLayout();
            panDistLic.SuspendLayout();
            panWINAct.SuspendLayout();
            tlpActivationCode.SuspendLayout();
            panWINValid.SuspendLayout();
            panLicFile.SuspendLayout();
            panDistServer.SuspendLayout();
            panDistValid.SuspendLayout();
            panAlias.SuspendLayout();
            panCollectData.SuspendLayout();
            tlpBottomOKCancel.SuspendLayout();
            SuspendLayout();
            // 
            // fpanMain
            // 
            fpanMain.Controls.Add(lblLicenseInfo);
            fpanMain.Controls.Add(gbLicMode);
            fpanMain.Controls.Add(panWINAct);
            fpanMain.Controls.Add(panWINValid);
            fpanMain.Controls.Add(panLicFile);
            fpanMain.Controls.Add(panDistServer);
            fpanMain.Controls.Add(panDistValid);
            fpanMain.Controls.Add(panAlias);
            fpanMain.Controls.Add(panCollectData);
            fpanMain.FlowDirection = FlowDirection.TopDown;
            fpanMain.Location = new Point(12, 12);
            fpanMain.Name = StringTable.GetCachedString618();
            fpanMain.Size = new Size(394, 823);
            fpanMain.TabIndex = 0;
            // 
            // lblLicenseInfo
            // 
            lblLicenseInfo.Location = new Point(3, 0);
            lblLicenseInfo.Name = StringTable.GetCachedString619();
            lblLicenseInfo.Size = new Size(390, 35);
            lblLicenseInfo.TabIndex = 9;
            lblLicenseInfo.Text = StringTable.GetCachedString560();
            lblLicenseInfo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // gbLicMode
            // 
            gbLicMode.Controls.Add(tlpLicMode);
            gbLicMode.Controls.Add(lblValvariaLic);
            gbLicMode.Location = new Point(3, 38);
            gbLicMode.Name = StringTable.GetCachedString620();
            gbLicMode.Size = new Size(390, 79);
            gbLicMode.TabIndex = 4;
            // 
            // tlpLicMode
            // 
            tlpLicMode.ColumnCount = 2;
            tlpLicMode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpLicMode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpLicMode.Controls.Add(panValvaRia, 0, 0);
            tlpLicMode.Controls.Add(panDistLic, 1, 0);
            tlpLicMode.Location = new Point(3, 29);
            tlpLicMode.Name = StringTable.GetCachedString621();
            tlpLicMode.RowCount = 1;
            tlpLicMode.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpLicMode.Size = new Size(383, 44);
            tlpLicMode.TabIndex = 2;
            // 
            // panValvaRia
            // 
            panValvaRia.BackColor = SystemColors.Control;
            panValvaRia.BorderStyle = BorderStyle.FixedSingle;
            panValvaRia.Controls.Add(rbWINlic);
            panValvaRia.Dock = DockStyle.Fill;
            panValvaRia.Location = new Point(0, 0);
            panValvaRia.Margin = new Padding(0);
            panValvaRia.Name = StringTable.GetCachedString622();
            panValvaRia.Size = new Size(191, 44);
            panValvaRia.TabIndex = 0;
            panValvaRia.Click += RbWINlic_CheckedChanged;
            // 
            // rbWINlic
            // 
            rbWINlic.AutoSize = true;
            rbWINlic.Checked = true;
            rbWINlic.Font = new Font(StringTable.GetCachedString539(), 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            rbWINlic.Location = new Point(11, 12);
            rbWINlic.Name = StringTable.GetCachedString623();
            rbWINlic.Size = new Size(72, 20);
            rbWINlic.TabIndex = 0;
            rbWINlic.TabStop = true;
            rbWINlic.Text = StringTable.GetCachedString624();
            rbWINlic.UseVisualStyleBackColor = true;
            rbWINlic.Click += RbWINlic_CheckedChanged;
            // 
            // panDistLic
            // 
            panDistLic.Controls.Add(rbDistLic);
            panDistLic.Dock = DockStyle.Fill;
            panDistLic.Location = new Point(191, 0);
            panDistLic.Margin = new Padding(0);
            panDistLic.Name = StringTable.GetCachedString625();
            panDistLic.Size = new Size(192, 44);
            panDistLic.TabIndex = 1;
            panDistLic.Click += RbDistLic_CheckedChanged;
            // 
            // rbDistLic
            // 
            rbDistLic.AutoSize = true;
            rbDistLic.Font = new Font(StringTable.GetCachedString539(), 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            rbDistLic.Location = new Point(11, 13);
            rbDistLic.Name = StringTable.GetCachedString626();
            rbDistLic.Size = new Size(139, 20);
            rbDistLic.TabIndex = 1;
            rbDistLic.Text = StringTable.GetCachedString564();
            rbDistLic.UseVisualStyleBackColor = true;
            rbDistLic.Click += RbDistLic_CheckedChanged;
            // 
            // lblValvariaLic
            // 
            lblValvariaLic.AutoSize = true;
            lblValvariaLic.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            lblValvariaLic.Location = new Point(0, 6);
            lblValvariaLic.Name = StringTable.GetCachedString627();
            lblValvariaLic.Size = new Size(134, 20);
            lblValvariaLic.TabIndex = 3;
            lblValvariaLic.Text = StringTable.GetCachedString562();
            // 
            // panWINAct
            // 
            panWINAct.Controls.Add(tlpActivationCode);
            panWINAct.Controls.Add(lblActivationCode);
            panWINAct.Location = new Point(3, 123);
            panWINAct.Name = StringTable.GetCachedString628();
            panWINAct.Size = new Size(391, 60);
            panWINAct.TabIndex = 5;
            // 
            // tlpActivationCode
            // 
            tlpActivationCode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 89.37823F));
            tlpActivationCode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5.440414F));
            tlpActivationCode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.92228F));
            tlpActivationCode.Controls.Add(tActivationCode, 0, 0);
            tlpActivationCode.Location = new Point(2, 29);
            tlpActivationCode.Name = StringTable.GetCachedString629();
            tlpActivationCode.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            tlpActivationCode.Size = new Size(386, 28);
            tlpActivationCode.TabIndex = 0;
            // 
            // tActivationCode
            // 
            tActivationCode.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            tActivationCode.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            tActivationCode.Location = new Point(3, 3);
            tActivationCode.Name = StringTable.GetCachedString630();
            tActivationCode.Size = new Size(380, 26);
            tActivationCode.TabIndex = 5;
            // 
            // lblActivationCode
            // 
            lblActivationCode.AutoSize = true;
            lblActivationCode.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            lblActivationCode.Location = new Point(0, 6);
            lblActivationCode.Name = StringTable.GetCachedString631();
            lblActivationCode.Size = new Size(124, 20);
            lblActivationCode.TabIndex = 4;
            lblActivationCode.Text = StringTable.GetCachedString566();
            // 
            // panWINValid
            // 
            panWINValid.Controls.Add(bReconnect);
            panWINValid.Controls.Add(bLicDeactivate);
            panWINValid.Controls.Add(lActID);
            panWINValid.Location = new Point(3, 189);
            panWINValid.Name = StringTable.GetCachedString632();
            panWINValid.Size = new Size(390, 66);
            panWINValid.TabIndex = 7;
            panWINValid.MouseMove += OnMouseMove;
            // 
            // bReconnect
            // 
            bReconnect.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            bReconnect.Location = new Point(3, 31);
            bReconnect.Name = StringTable.GetCachedString633();
            bReconnect.Size = new Size(191, 31);
            bReconnect.TabIndex = 6;
            bReconnect.Text = StringTable.GetCachedString570();
            bReconnect.UseVisualStyleBackColor = true;
            bReconnect.Click += BCheck_Click;
            // 
            // bLicDeactivate
            // 
            bLicDeactivate.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            bLicDeactivate.Location = new Point(194, 31);
            bLicDeactivate.Name = StringTable.GetCachedString634();
            bLicDeactivate.Size = new Size(192, 31);
            bLicDeactivate.TabIndex = 5;
            bLicDeactivate.Text = StringTable.GetCachedString571();
            bLicDeactivate.UseVisualStyleBackColor = true;
            bLicDeactivate.Click += bLicDeactivate_Click;
            // 
            // lActID
            // 
            lActID.AutoSize = true;
            lActID.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            lActID.Location = new Point(0, 8);
            lActID.Name = StringTable.GetCachedString635();
            lActID.Size = new Size(117, 20);
            lActID.TabIndex = 4;
            lActID.Text = StringTable.GetCachedString636();
            // 
            // panLicFile
            // 
            panLicFile.Controls.Add(bOpenLicFile);
            panLicFile.Location = new Point(3, 261);
            panLicFile.Name = StringTable.GetCachedString637();
            panLicFile.Size = new Size(390, 34);
            panLicFile.TabIndex = 7;
            // 
            // bOpenLicFile
            // 
            bOpenLicFile.Font = new Font(StringTable.GetCachedString539(), 12F);
            bOpenLicFile.Location = new Point(3, 0);
            bOpenLicFile.Name = StringTable.GetCachedString638();
            bOpenLicFile.Size = new Size(191, 30);
            bOpenLicFile.TabIndex = 15;
            bOpenLicFile.Text = StringTable.GetCachedString573();
            bOpenLicFile.Click += OpenLicFileOnClick;
            // 
            // panDistServer
            // 
            panDistServer.Controls.Add(bSearch);
            panDistServer.Controls.Add(tDistributedLicenseUrl);
            panDistServer.Controls.Add(lblDistributedLicenseUrl);
            panDistServer.Location = new Point(3, 301);
            panDistServer.Name = StringTable.GetCachedString639();
            panDistServer.Size = new Size(390, 83);
            panDistServer.TabIndex = 8;
            // 
            // bSearch
            // 
            bSearch.Location = new Point(3, 58);
            bSearch.Name = StringTable.GetCachedString640();
            bSearch.Size = new Size(383, 23);
            bSearch.TabIndex = 7;
            bSearch.Text = StringTable.GetCachedString577();
            bSearch.UseVisualStyleBackColor = true;
            bSearch.Click += BSearch_Click;
            // 
            // tDistributedLicenseUrl
            // 
            tDistributedLicenseUrl.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            tDistributedLicenseUrl.Location = new Point(3, 29);
            tDistributedLicenseUrl.Name = StringTable.GetCachedString641();
            tDistributedLicenseUrl.Size = new Size(383, 26);
            tDistributedLicenseUrl.TabIndex = 5;
            tDistributedLicenseUrl.Leave += tDistributedLicenseUrl_Leave;
            // 
            // lblDistributedLicenseUrl
            // 
            lblDistributedLicenseUrl.AutoSize = true;
            lblDistributedLicenseUrl.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            lblDistributedLicenseUrl.Location = new Point(0, 6);
            lblDistributedLicenseUrl.Name = StringTable.GetCachedString642();
            lblDistributedLicenseUrl.Size = new Size(120, 20);
            lblDistributedLicenseUrl.TabIndex = 4;
            lblDistributedLicenseUrl.Text = StringTable.GetCachedString575();
            // 
            // panDistValid
            // 
            panDistValid.Controls.Add(btnFeaturesUpdate);
            panDistValid.Controls.Add(btnLeaseUpdate);
            panDistValid.Controls.Add(lDistServer);
            panDistValid.Location = new Point(3, 390);
            panDistValid.Name = StringTable.GetCachedString643();
            panDistValid.Size = new Size(390, 66);
            panDistValid.TabIndex = 12;
            // 
            // btnFeaturesUpdate
            // 
            btnFeaturesUpdate.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            btnFeaturesUpdate.Location = new Point(195, 31);
            btnFeaturesUpdate.Name = StringTable.GetCachedString644();
            btnFeaturesUpdate.Size = new Size(191, 31);
            btnFeaturesUpdate.TabIndex = 8;
            btnFeaturesUpdate.Text = StringTable.GetCachedString579();
            btnFeaturesUpdate.UseVisualStyleBackColor = true;
            btnFeaturesUpdate.Click += bLicFeaturesUpdate_Click;
            // 
            // btnLeaseUpdate
            // 
            btnLeaseUpdate.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            btnLeaseUpdate.Location = new Point(2, 31);
            btnLeaseUpdate.Name = StringTable.GetCachedString645();
            btnLeaseUpdate.Size = new Size(192, 31);
            btnLeaseUpdate.TabIndex = 7;
            btnLeaseUpdate.Text = StringTable.GetCachedString581();
            btnLeaseUpdate.UseVisualStyleBackColor = true;
            btnLeaseUpdate.Click += bLicLeaseUpdate_Click;
            // 
            // lDistServer
            // 
            lDistServer.AutoSize = true;
            lDistServer.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            lDistServer.Location = new Point(0, 8);
            lDistServer.Name = StringTable.GetCachedString646();
            lDistServer.Size = new Size(120, 20);
            lDistServer.TabIndex = 4;
            lDistServer.Text = StringTable.GetCachedString575();
            // 
            // panAlias
            // 
            panAlias.BackColor = SystemColors.Control;
            panAlias.Controls.Add(lblDataDir);
            panAlias.Controls.Add(tAppDataDir);
            panAlias.Controls.Add(lblPcName);
            panAlias.Controls.Add(tPcName);
            panAlias.Controls.Add(lblAlias);
            panAlias.Controls.Add(tAlias);
            panAlias.Controls.Add(lblUserName);
            panAlias.Controls.Add(tUserName);
            panAlias.Controls.Add(tFullAlias);
            panAlias.Controls.Add(lblFullAlias);
            panAlias.Location = new Point(3, 462);
            panAlias.Name = StringTable.GetCachedString647();
            panAlias.Size = new Size(390, 154);
            panAlias.TabIndex = 10;
            // 
            // lblDataDir
            // 
            lblDataDir.AutoSize = true;
            lblDataDir.Location = new Point(3, 102);
            lblDataDir.Name = StringTable.GetCachedString648();
            lblDataDir.Size = new Size(48, 13);
            lblDataDir.TabIndex = 14;
            lblDataDir.Text = StringTable.GetCachedString591();
            // 
            // tAppDataDir
            // 
            tAppDataDir.Location = new Point(140, 99);
            tAppDataDir.Name = StringTable.GetCachedString649();
            tAppDataDir.Size = new Size(246, 20);
            tAppDataDir.TabIndex = 13;
            tAppDataDir.TextChanged += TAlias_TextChanged;
            // 
            // lblPcName
            // 
            lblPcName.AutoSize = true;
            lblPcName.Location = new Point(3, 78);
            lblPcName.Name = StringTable.GetCachedString650();
            lblPcName.Size = new Size(101, 13);
            lblPcName.TabIndex = 12;
            lblPcName.Text = StringTable.GetCachedString589();
            // 
            // tPcName
            // 
            tPcName.Location = new Point(140, 75);
            tPcName.Name = StringTable.GetCachedString651();
            tPcName.Size = new Size(246, 20);
            tPcName.TabIndex = 11;
            tPcName.TextChanged += TAlias_TextChanged;
            // 
            // lblAlias
            // 
            lblAlias.AutoSize = true;
            lblAlias.Location = new Point(3, 54);
            lblAlias.Name = StringTable.GetCachedString652();
            lblAlias.Size = new Size(60, 13);
            lblAlias.TabIndex = 10;
            lblAlias.Text = StringTable.GetCachedString587();
            // 
            // tAlias
            // 
            tAlias.Location = new Point(140, 51);
            tAlias.Name = StringTable.GetCachedString653();
            tAlias.Size = new Size(246, 20);
            tAlias.TabIndex = 9;
            tAlias.TextChanged += TAlias_TextChanged;
            // 
            // lblUserName
            // 
            lblUserName.AutoSize = true;
            lblUserName.Location = new Point(3, 30);
            lblUserName.Name = StringTable.GetCachedString654();
            lblUserName.Size = new Size(90, 13);
            lblUserName.TabIndex = 8;
            lblUserName.Text = StringTable.GetCachedString585();
            // 
            // tUserName
            // 
            tUserName.Location = new Point(140, 27);
            tUserName.Name = StringTable.GetCachedString655();
            tUserName.Size = new Size(246, 20);
            tUserName.TabIndex = 7;
            tUserName.TextChanged += TAlias_TextChanged;
            // 
            // tFullAlias
            // 
            tFullAlias.Enabled = false;
            tFullAlias.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            tFullAlias.Location = new Point(3, 125);
            tFullAlias.Name = StringTable.GetCachedString656();
            tFullAlias.Size = new Size(383, 26);
            tFullAlias.TabIndex = 6;
            // 
            // lblFullAlias
            // 
            lblFullAlias.AutoSize = true;
            lblFullAlias.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            lblFullAlias.Location = new Point(0, 6);
            lblFullAlias.Name = StringTable.GetCachedString657();
            lblFullAlias.Size = new Size(47, 20);
            lblFullAlias.TabIndex = 4;
            lblFullAlias.Text = StringTable.GetCachedString583();
            // 
            // panCollectData
            // 
            panCollectData.Controls.Add(bCollectData);
            panCollectData.Location = new Point(3, 622);
            panCollectData.Name = StringTable.GetCachedString658();
            panCollectData.Size = new Size(390, 37);
            panCollectData.TabIndex = 12;
            // 
            // bCollectData
            // 
            bCollectData.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            bCollectData.Location = new Point(1, 3);
            bCollectData.Name = StringTable.GetCachedString659();
            bCollectData.Size = new Size(386, 26);
            bCollectData.TabIndex = 15;
            bCollectData.Text = StringTable.GetCachedString660();
            bCollectData.Click += BCollectData_Click;
            // 
            // bUpdateLicense
            // 
            bUpdateLicense.Location = new Point(0, 0);
            bUpdateLicense.Name = StringTable.GetCachedString661();
            bUpdateLicense.Size = new Size(75, 23);
            bUpdateLicense.TabIndex = 0;
            // 
            // lKeyCode
            // 
            lKeyCode.Location = new Point(0, 0);
            lKeyCode.Name = StringTable.GetCachedString662();
            lKeyCode.Size = new Size(100, 23);
            lKeyCode.TabIndex = 0;
            // 
            // tlpBottomOKCancel
            // 
            tlpBottomOKCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            tlpBottomOKCancel.ColumnCount = 2;
            tlpBottomOKCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpBottomOKCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpBottomOKCancel.Controls.Add(bCancel, 0, 0);
            tlpBottomOKCancel.Controls.Add(bOk, 0, 0);
            tlpBottomOKCancel.Location = new Point(193, 828);
            tlpBottomOKCancel.Name = StringTable.GetCachedString663();
            tlpBottomOKCancel.RowCount = 1;
            tlpBottomOKCancel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpBottomOKCancel.Size = new Size(212, 56);
            tlpBottomOKCancel.TabIndex = 11;
            // 
            // bCancel
            // 
            bCancel.Dock = DockStyle.Right;
            bCancel.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            bCancel.Image = (Image)resources.GetObject(StringTable.GetCachedString664());
            bCancel.Location = new Point(109, 3);
            bCancel.Name = StringTable.GetCachedString665();
            bCancel.Size = new Size(100, 50);
            bCancel.TabIndex = 5;
            bCancel.UseVisualStyleBackColor = true;
            bCancel.Click += BCancel_Click;
            // 
            // bOk
            // 
            bOk.Dock = DockStyle.Right;
            bOk.Font = new Font(StringTable.GetCachedString539(), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            bOk.Image = (Image)resources.GetObject(StringTable.GetCachedString666());
            bOk.Location = new Point(3, 3);
            bOk.Name = StringTable.GetCachedString667();
            bOk.Size = new Size(100, 50);
            bOk.TabIndex = 4;
            bOk.UseVisualStyleBackColor = true;
            bOk.Click += BOk_Click;
            // 
            // lblStatusInfo
            // 
            lblStatusInfo.AutoSize = true;
            lblStatusInfo.Location = new Point(12, 838);
            lblStatusInfo.Name = StringTable.GetCachedString668();
            lblStatusInfo.Padding = new Padding(10, 0, 0, 5);
            lblStatusInfo.Size = new Size(42, 18);
            lblStatusInfo.TabIndex = 12;
            lblStatusInfo.Text = StringTable.GetCachedString669();
            // 
            // btnConnectionCancel
            // 
            btnConnectionCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnConnectionCancel.Location = new Point(209, 806);
            btnConnectionCancel.Margin = new Padding(2);
            btnConnectionCancel.Name = StringTable.GetCachedString670();
            btnConnectionCancel.Size = new Size(66, 19);
            btnConnectionCancel.TabIndex = 13;
            btnConnectionCancel.Text = StringTable.GetCachedString518();
            btnConnectionCancel.UseVisualStyleBackColor = true;
            btnConnectionCancel.Click += BtnConnectionCancel_Click;
            // 
            // LicenseManagementForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            ClientSize = new Size(418, 884);
            Controls.Add(btnConnectionCancel);
            Controls.Add(lblStatusInfo);
            Controls.Add(tlpBottomOKCancel);
            Controls.Add(fpanMain);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject(StringTable.GetCachedString549());
            Margin = new Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.GetCachedString671();
            StartPosition = FormStartPosition.CenterParent;
            Text = StringTable.GetCachedString597();
            Load += OnFormShown;
            fpanMain.ResumeLayout(false);
            gbLicMode.ResumeLayout(false);
            gbLicMode.PerformLayout();
            tlpLicMode.ResumeLayout(false);
            panValvaRia.ResumeLayout(false);
            panValvaRia.PerformLayout();
            panDistLic.ResumeLayout(false);
            panDistLic.PerformLayout();
            panWINAct.ResumeLayout(false);
            panWINAct.PerformLayout();
            tlpActivationCode.ResumeLayout(false);
            tlpActivationCode.PerformLayout();
            panWINValid.ResumeLayout(false);
            panWINValid.PerformLayout();
            panLicFile.ResumeLayout(false);
            panDistServer.ResumeLayout(false);
            panDistServer.PerformLayout();
            panDistValid.ResumeLayout(false);
            panDistValid.PerformLayout();
            panAlias.ResumeLayout(false);
            panAlias.PerformLayout();
            panCollectData.ResumeLayout(false);
            tlpBottomOKCancel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
