/*
 * Runs a catalog-driven dialog for entering a new section (SECOBS) or node (NODOBS) observation,
 * or for editing an existing one, and writes it into the shared user database context. The
 * constructor stores its inputs, then Initialize builds the UI: a code-entry control cached per
 * CatalogHelper, a search control and the dock layout. SetInspection then loads the open
 * continuous defects into the search control. Save picks the fill routine by inspection type,
 * validates the result and hands it to SaveNew or SaveEdit, which run WriteChanges, persist, raise
 * ObservationCreated or ObservationEdited, and close through Finish unless the dialog stays open
 * for the next entry. The cached code-entry control outlives the dialog, so Reset_ObsControl
 * strips this dialog's grids and labels from it on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationCreator;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.LOGIC.Observations;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.StaticEvents;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.AutoCreateLateral;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Standards;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDock.Internal;
using Infragistics.Win.UltraWinGrid;
using static TORLATIX.App.ValvaRia.VX.LOGIC.ValvaRiaCOMMShortcutRelay;
using TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;
using static TORLATIX.App.ValvaRia.VX.OBS_CONTROLS.StoredField;
using FieldType = TORLATIX.App.ValvaRia.VX.OBS_CONTROLS.StoredField.FieldType;
using static TORLATIX.Core.CoreLib;
using static TORLATIX.Core.Translation;
using static TORLATIX.ValvaRia.UISettings;
using CDLABCOMMSYS = TORLATIX.MiraRio.ValvaRiaCOMM;
using CodeTypeFlag = TORLATIX.ValvaRia.Standards.CodeTypeFlag;
using ToolTip = System.Windows.Forms.ToolTip;

namespace TORLATIX.App.ValvaRia.VX
{
    internal partial class ObservationEntryDialog : Form
    {
        /// <summary>
        /// Scope key for every Translation.Txt and Msg lookup in this class; renaming it changes
        /// which translated texts are found.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.ObservationEntryDialog";
        /// <summary>
        /// One Obs1 per CatalogHelper, kept for the whole process and shared by every dialog built
        /// for that catalog. InitializeObs reuses an entry instead of reloading the catalog, and
        /// rebinds it to the current dialog's grids and labels each time.
        /// </summary>
        private static readonly Dictionary<CatalogHelper, OBS_CONTROLS.Obs1> LoadedObsPanels = new Dictionary<CatalogHelper, OBS_CONTROLS.Obs1>();
        /// <summary>
        /// Raised only by SaveNew, and only when the dialog is not hidden, with the saved
        /// observation and a true flag.
        /// </summary>
        public event EventHandler<ObservationChangedData> ObservationCreated;
        /// <summary>
        /// Raised only by SaveEdit when not hidden; the flag carries whether a new observation
        /// should follow the edit (recording active and the edited row was a dummy).
        /// </summary>
        public event EventHandler<ObservationChangedData> ObservationEdited;
        /// <summary>
        /// Raised with the inspection's INS_PK after UpdateInspectionStartDateTime overwrote the
        /// inspection start date and time.
        /// </summary>
        public event Action<Guid> InspectionStartDateAndTimeUpdated;
        /// <summary>
        /// Either a SECINSP or a NODINSP in the shown paths; the runtime type selects the fill
        /// routine, and any other type makes FillObservationWithFormData return null, so Save
        /// reports Error.
        /// </summary>
        private readonly IObjectInspection _parentInspection;
        /// <summary>
        /// Null means new-observation mode. Non-null switches Save to SaveEdit, hides Save-and-Add
        /// and turns off keep-open, and makes the fill routines reuse this object instead of
        /// creating one.
        /// </summary>
        private readonly IObservation _observationToEdit;
        /// <summary>
        /// Snapshot of the edited observation's continuous-defect fields, taken before the fill
        /// routine clears them; the COL_ID_CD branch writes them back before SetCD so the old
        /// defect number is reused.
        /// </summary>
        private string m_EditObs_OBJ_CD_Code1;
        private string m_EditObs_OBJ_CD_Code2;
        private bool m_EditObs_V_OBS_OpenContDefect;
        /// <summary>
        /// Set once by the constructor and cleared in Dispose; SaveNew, SaveEdit and WriteChanges
        /// read its observations and inspection id.
        /// </summary>
        public IObservationObjectModel ObservationsModel { get; private set; }

        public IObjectInspection ParentInspection => _parentInspection;

        public WCUSEREntities UserDbContext => _userDbContext;

        public TableLayoutPanel ObsTableLayout => ObservationTableLayout;

        public Panel ObsPanelGrids => panelObsGrids;

        /// <summary>
        /// Pass-through to the code-entry control's distance, so it works only while m_ObsControl
        /// is bound (after InitializeObs, before Reset_ObsControl or Dispose clear it).
        /// </summary>
        public decimal Distance
        {
            get => m_ObsControl.Distance;
            set => m_ObsControl.Distance = value;
        }

        /// <summary>
        /// Pass-through to the search control; Initialize seeds it with the size stored in the
        /// layout profile under this form's Name.
        /// </summary>
        public string ContDefectSize
        {
            get => m_SearchControl.ContDefectSize;
            set => m_SearchControl.ContDefectSize = value;
        }

        private ILogger _logger = Logger.Get<ObservationEntryDialog>(VXComponent.MainVX);
        private readonly CatalogHelper _catalog;
        private OBS_CONTROLS.Search1 m_SearchControl;
        private OBS_CONTROLS.Obs1 m_ObsControl;
        private Font m_profileFont;
        /// <summary>
        /// Row style used while a grid is not focused; InitializeObs makes its selection white on
        /// black so a selected row looks like an ordinary row.
        /// </summary>
        public DataGridViewCellStyle m_RowDefaultStyle = new DataGridViewCellStyle();
        /// <summary>
        /// Row style swapped in by dataGrid_GotFocus; InitializeObs gives its selection a light
        /// gray background.
        /// </summary>
        public DataGridViewCellStyle m_RowDefaultStyleGridFocus = new DataGridViewCellStyle();
        /// <summary>
        /// Colours for the marked row; dataGrid_CellFormatting applies them to the row index stored
        /// in the grid's Tag.
        /// </summary>
        public DataGridViewCellStyle m_RowMarkedCurrentStyle = new DataGridViewCellStyle();
        /// <summary>
        /// Last grid and row that got a tooltip; dataGrid_CellMouseMove compares against both so
        /// the tooltip is rebuilt only when the pointer enters a different row. -1 means no row
        /// yet.
        /// </summary>
        private object m_lastTooltipDatagrid = null;
        private int m_lastTooltipRowIndex = -1;

        /// <summary>
        /// Visibility of the main form's photo/video pane, captured in Initialize and handed back
        /// to ChangeDockStateVideoPanelOnCurrentForm when the dialog closes.
        /// </summary>
        private bool m_isPhotoVideoPanelVisible = false;
        /// <summary>
        /// When true, Initialize leaves the main form's video panel dock state alone; the flag is
        /// set only by the constructor.
        /// </summary>
        private bool m_dialogHidden;
        private bool _isDisposed;
        /// <summary>
        /// Read by SaveNew and ResumeRecord: true keeps the dialog open and clears it for the next
        /// entry, false closes it. Initialize sets it only for new observations with the user
        /// setting on and no clever-scan info; Save-and-Add forces it true for one save.
        /// </summary>
        private bool _keepObsDialogOpenOnSave;
        private readonly CleverScanObservationInfo _cleverScanObservationInfo;
        private readonly WCUSEREntities _userDbContext;

        /// <summary>
        /// NotSet until the dialog ends: Cancelled from either cancel path, Error when the fill
        /// returns null, Success from WriteChanges.
        /// </summary>
        public ObservationDialogResult Result { get; private set; } = ObservationDialogResult.NotSet;

        /// <summary>
        /// Fields are assigned before Initialize because it reads _catalog, _observationToEdit,
        /// _cleverScanObservationInfo and m_dialogHidden. SetInspection must follow Initialize
        /// since it uses m_SearchControl, which only InitializeSearch creates.
        /// </summary>
        public ObservationEntryDialog(WCUSEREntities userDbContext, IObservationObjectModel observationsModel,
            CatalogHelper catalog, bool dialogHidden, CleverScanObservationInfo cleverScanObservationInfo,
            IObjectInspection inspection, IObservation observationToEdit)
        {
            _logger.Debug("Enter constructor");
            _userDbContext = userDbContext;
            _parentInspection = inspection;
            ObservationsModel = observationsModel;
            m_dialogHidden = dialogHidden;
            _cleverScanObservationInfo = cleverScanObservationInfo;
            _catalog = catalog;
            _observationToEdit = observationToEdit;

            _logger.Debug("Run Initialize");
            Initialize();
            _logger.Debug("Run SetInspection");
            SetInspection(inspection);
            _logger.Debug("Run MarkObservationToEditAsNotDeleted");
            MarkObservationToEditAsNotDeleted();
            _logger.Debug("Finished constructor");
        }
        /// <summary>
        /// Collects the rows that represent open continuous defects, to feed the search control.
        /// Deleted rows are dropped first; sections sort by OBS_Distance and nodes by OBS_Depth.
        /// Any other inspection type yields an empty list.
        /// </summary>
        private List<object> GetAllOpenContDefects()
        {
            List<object> result = new List<object>();
            SECINSP section = _parentInspection as SECINSP;
            if (section != null)
            {
                // The generic overload takes accessor delegates so the same logic serves both
                // SECOBS and NODOBS, which have no common position property.
                GetAllOpenContDefects(result, section.SECOBS.Where(t => t.OBS_Deleted == null).ToList(), t => t.V_OBS_OpenContDefect, t => t.OBS_CD_Code1, t => t.OBS_CD_Code2, t => t.OBS_Distance);
                return result;
            }
            NODINSP node = _parentInspection as NODINSP;
            if (node != null)
            {
                GetAllOpenContDefects(result, node.NODOBS.Where(t => t.OBS_Deleted == null).ToList(), t => t.V_OBS_OpenContDefect, t => t.OBS_CD_Code1, t => t.OBS_CD_Code2, t => t.OBS_Depth);
            }
            return result;
        }
        /// <summary>
        /// For each start row (open flag set and Code2 "1") it finds every row with the same defect
        /// number except those with Code2 "9", orders them by position and adds the furthest one.
        /// Example: start "A03" at 2.0, "B03" with Code2 "5" at 6.5, and "C03" with Code2 "9" at
        /// 9.0 give the list [2.0, 6.5], so the 6.5 row is added. Starts without a number are
        /// skipped.
        /// </summary>
        private void GetAllOpenContDefects<T>(List<object> result, List<T> observations, Func<T, bool> get_V_OBS_OpenContDefect, Func<T, string> get_OBS_CD_Code1, Func<T, string> get_OBS_CD_Code2, Func<T, decimal?> get_OBS_Distance)
        {
            foreach (var item in observations.Where(t => get_V_OBS_OpenContDefect(t) && get_OBS_CD_Code2(t) == "1"))
            {
                var found = item;
                var contDefectNumber = getContDefectNumber(get_OBS_CD_Code1(item));
                if (contDefectNumber == "")
                {
                    continue;
                }
                var sortedLast = observations
                    .Where(t => getContDefectNumber(get_OBS_CD_Code1(t)) == contDefectNumber &&
                                get_OBS_CD_Code2(t) != "9")
                    .OrderBy(t => CoreLib.DataField(get_OBS_Distance(t))).ToList();
                // The list always holds at least the start row itself, since it matches its own
                // number and has Code2 "1"; the guard only protects the index.
                if (sortedLast.Count > 0)
                {
                    found = sortedLast[sortedLast.Count - 1];
                }
                result.Add(found);
            }
        }
        /// <summary>
        /// The defect number is everything after the first character: "A03" gives "03". Null,
        /// whitespace or one-character codes give an empty string, which callers treat as "no
        /// number".
        /// </summary>
        private string getContDefectNumber(string OBS_CD_Code1)
        {
            if (String.IsNullOrWhiteSpace(OBS_CD_Code1) || OBS_CD_Code1.Length < 2)
            {
                return string.Empty;
            }
            return OBS_CD_Code1.Substring(1);
        }

        /// <summary>
        /// Steps must run in this order: the profile font comes before InitializeObs (which passes
        /// it to Obs1), InitializeObs comes before InitializeSearch (whose Search1 constructor
        /// reads m_ObsControl), and the saved layout is applied only after every dock pane and
        /// control exists.
        /// </summary>
        private void Initialize()
        {
            _logger.Debug("Enter method");
            InitializeComponent();
            // In the designer nothing after InitializeComponent runs, since it needs the main
            // form, the catalog and the video device.
            if (DesignMode)
            {
                return;
            }

            // Remembers whether the main form's photo/video pane is visible; the pane is looked up
            // through the dock manager from the panel's parent.
            m_isPhotoVideoPanelVisible = false;
            if (FormBase.ActiveForm.PhotoVideoPanel != null && FormBase.ActiveForm.PhotoVideoPanel.Parent != null)
            {
                _logger.Debug("Calling FormBase.ActiveForm.DockManager.PaneFromControl");
                m_isPhotoVideoPanelVisible = FormBase.ActiveForm.DockManager.PaneFromControl(FormBase.ActiveForm.PhotoVideoPanel.Parent).IsVisible;
            }
            if (!m_dialogHidden)
            {
                _logger.Debug("Calling FormBase.ChangeDockStateVideoPanelOnCurrentForm");
                FormBase.ChangeDockStateVideoPanelOnCurrentForm(m_isPhotoVideoPanelVisible);
            }
            
            // Only a main form larger than 1000x600 is used as the frame: the dialog is inset 20
            // px on every side, so a 1280x800 main form at (0,0) gives a dialog at (20,20) sized
            // 1240x760. Smaller main forms keep the designer size and CenterParent.
            MainForm theMainForm = Super.TheMainForm;
            if (theMainForm.Width > 1000 && theMainForm.Height > 600)
            {
                Top = theMainForm.Top + 20;
                Left = theMainForm.Left + 20;
                Width = theMainForm.Width - 40;
                Height = theMainForm.Height - 40;
            }
            Icon = theMainForm.Icon;

            _logger.Debug("Waiting for catalog to be ready");
            // Polls the catalog every 100 ms on the calling thread, up to 1500 tries (about 150
            // s). After that it goes on anyway and only logs that the catalog is not ready.
            var countReadyWait = 0;
            while (!_catalog.IsReady)
            {
                countReadyWait++;
                if (countReadyWait > 1500)
                {
                    break;
                }
                System.Threading.Thread.Sleep(100);
            }
            _logger.Debug(_catalog.IsReady ? $"Catalog is ready (countReadyWait: {countReadyWait})" : $"Catalog is NOT ready (countReadyWait: {countReadyWait})");

            if (_catalog != null)
            {
                // The window caption becomes the catalog description, replacing the designer's
                // placeholder text.
                Text = _catalog.Catalog.Description;
            }
            _logger.Debug("Calling InitializeProfileFont");
            InitializeProfileFont();
            _logger.Debug("Calling InitializeEventHandlers");
            InitializeEventHandlers();
            _logger.Debug("Calling InitializeLanguage");
            InitializeLanguage();
            _logger.Debug("Calling InitializeObs");
            InitializeObs();
            _logger.Debug("Calling InitializeSearch");
            InitializeSearch();
            _logger.Debug("Initializers finished");

            buttonShowHiddenWindows.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("ViewShowHidden");
            // OK gets DialogResult None so a click never closes the modal dialog by itself;
            // closing happens only through Finish after a successful save.
            buttonOK1.DialogResult = DialogResult.None;
            buttonCancel1.Text = "";
            buttonOK1.Text = "";
            buttonSaveAndAdd.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("New");
            // Save-and-Add exists only when creating a fresh observation without clever-scan
            // input; UpdateButtonsPositions depends on this visibility.
            buttonSaveAndAdd.Visible = _observationToEdit == null && _cleverScanObservationInfo == null;
            // Keep-open is the default only for plain new entries. Editing or clever-scan entry
            // always closes after saving, whatever the user setting says.
            _keepObsDialogOpenOnSave = (_observationToEdit == null && UISettings.Current.GeneralSettings_KeepObsDialogOpenOnSave && _cleverScanObservationInfo == null);
            TORLATIX.Net.UI.ToolTipManager tt = new TORLATIX.Net.UI.ToolTipManager();
            tt.Set(buttonSaveLayout, Translation.Txt(CLASS_NAME, "SaveLayout", "Save Layout"), "");
            tt.Set(buttonShowHiddenWindows, Translation.Txt(CLASS_NAME, "ShowHiddenWindows", "Show Hidden Windows"), "");
            tt.Set(cmdDisplayObsTextOnOSD, Translation.Txt(CLASS_NAME, "DisplayObsTextOnOSD", "Display Observation Text On OSD"), "");
            tt.Set(buttonSaveAndAdd, Translation.Txt(CLASS_NAME, "SaveObservationAndAddNew", "Save observation and clear form to add new one"), "");
            // The OSD reset button is hidden entirely, not just greyed out, when the video device
            // cannot handle it.
            if (needDisableOSDReset())
            {
                buttonOSDResetDist.Enabled = false;
                buttonOSDResetDist.Visible = false;
            }
            else
            {
                tt.Set(buttonOSDResetDist, Translation.Txt(CLASS_NAME, "OSDResetDistance", "OSD Reset Distance"), "");
            }

            // The IST button is hidden by default and shown only when the catalog's BaseType is
            // "CUSTOM" and its CustomType is "IST"; then its caption is replaced by an icon and a
            // tooltip.
            cmdISTGetValues.Visible = false;
            if (_catalog?.Catalog?.BaseType == "CUSTOM")
            {
                if (_catalog?.Catalog?.CustomType == "IST")
                {
                    cmdISTGetValues.Visible = true;
                    cmdISTGetValues.Text = "";
                    cmdISTGetValues.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("ISTGetDeviceData");
                    toolTipGrids.SetToolTip(cmdISTGetValues, Translation.Txt(CLASS_NAME, "ISTGetValues", "IST Get Values"));
                }
            }
            // LayoutProfile
            m_SearchControl.ContDefectSize = LayoutProfile.Current.GetFormContDefectSize(Name);
            // The saved dock layout is applied after every pane exists, and the button positions
            // are fixed after that.
            _logger.Debug("Calling LayoutProfile.ApplySettingsToForm");
            LayoutProfile.ApplySettingsToForm(this, dockManager);
            _logger.Debug("Calling UpdateButtonsPositions");
            UpdateButtonsPositions();
            _logger.Debug("Finished method");
        }
        /// <summary>
        /// When Save-and-Add is hidden, the three buttons to its left move 70 px left (one 66 px
        /// button plus spacing) to close the gap; for example the OSD text button goes from x=229
        /// to x=159. Each call shifts them again, so it should run once.
        /// </summary>
        private void UpdateButtonsPositions()
        {
            if (!buttonSaveAndAdd.Visible)
            {
                cmdISTGetValues.Location = new Point(cmdISTGetValues.Location.X - 70, cmdISTGetValues.Location.Y);
                buttonOSDResetDist.Location = new Point(buttonOSDResetDist.Location.X - 70, buttonOSDResetDist.Location.Y);
                cmdDisplayObsTextOnOSD.Location = new Point(cmdDisplayObsTextOnOSD.Location.X - 70, cmdDisplayObsTextOnOSD.Location.Y);
            }
        }
        
        public CleverScanObservationInfo CleverScanObservationInfo => _cleverScanObservationInfo;

        /// <summary>
        /// Returns false only when all three checks pass: a COMM instance exists and is
        /// initialized, GetValue reports OSDRESET as supported, and CheckValue returns Ok. Any
        /// failure hides the reset button.
        /// </summary>
        private bool needDisableOSDReset()
        {
            if (Super.ValvaRiaCOMMInstance == null || Super.ValvaRiaCOMMInstance.IsInitialized == false)
            {
                return true;
            }
            Super.ValvaRiaCOMMInstance.GetValue(global::ValvaRia.VideoInterfaces.Values.OSDRESET, out bool supported);
            if (supported == false)
            {
                return true;
            }
            if (Super.ValvaRiaCOMMInstance.CheckValue(global::ValvaRia.VideoInterfaces.Values.OSDRESET) != global::ValvaRia.VideoInterfaces.ReturnCodes.Ok)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Builds one font from the layout profile and shares it with the opcode label, all five
        /// grids, Obs1 and the search control; Dispose frees it.
        /// </summary>
        private void InitializeProfileFont()
        {
            m_profileFont = new Font(LayoutProfile.Current.Fontname, LayoutProfile.Current.Fontsize, FontStyle.Regular, GraphicsUnit.Point, 0);

            lblOpCodeText.Font = m_profileFont;
            dataGridCodeClass.Font = m_profileFont;
            dataGridBaseCode.Font = m_profileFont;
            dataGridExt1.Font = m_profileFont;
            dataGridExt2.Font = m_profileFont;
            dataGridExt3.Font = m_profileFont;
        }

        /// <summary>
        /// The handlers are attached here rather than in the designer so Dispose can detach exactly
        /// the same set. The code-class grid gets a second CellClick, so a click there both marks
        /// the row and filters the search list.
        /// </summary>
        private void InitializeEventHandlers()
        {
            cmdDisplayObsTextOnOSD.Click += cmdDisplayObsTextOnOSD_Click;
            contextMenuEdit_Save.Click += contextMenuEdit_Save_Click;
            contextMenuEdit_Cancel.Click += contextMenuEdit_Cancel_Click;
            buttonCancel1.Click += buttonCancel1_Click;
            buttonOK1.Click += buttonOK1_Click;
            buttonSaveLayout.Click += buttonSaveLayout_Click;
            KeyDown += ObservationEntryDialog_KeyDown;
            Shown += ObservationEntryDialog_Shown;
            FormClosing += ObservationEntryDialog_FormClosing;
            MouseDown += ObservationEntryDialog_MouseDown;
            contextMenuEdit.Opening += contextMenuEdit_Opening;

            // Setup dataGrid event processing
            DataGridAddEventHandlers(dataGridCodeClass);
            DataGridAddEventHandlers(dataGridBaseCode);
            DataGridAddEventHandlers(dataGridExt1);
            DataGridAddEventHandlers(dataGridExt2);
            DataGridAddEventHandlers(dataGridExt3);
            dataGridCodeClass.CellClick += dataGridCodeClass_CellClick;
            // Set ToolTip Events
            toolTipGrids.Popup += toolTipGrids_Popup;
            toolTipGrids.Draw += toolTipGrids_Draw;
        }

        /// <summary>
        /// Keeps the context-menu Save in step with OK, so Save cannot be chosen while the entry is
        /// incomplete.
        /// </summary>
        private void contextMenuEdit_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            contextMenuEdit_Save.Enabled = buttonOK1.Enabled;
        }

        /// <summary>
        /// The tooltip is measured with the profile font because toolTipGrids_Draw paints with that
        /// same font; measuring with another font would clip the text or leave empty space.
        /// </summary>
        private void toolTipGrids_Popup(object sender, PopupEventArgs e)
        {
            // Adjust ToolTip width for possible longer text
            using (var tooltipFont = new Font(LayoutProfile.Current.Fontname, LayoutProfile.Current.Fontsize))
            {
                e.ToolTipSize = TextRenderer.MeasureText(toolTipGrids.GetToolTip(e.AssociatedControl), tooltipFont);
            }
        }

        /// <summary>
        /// Custom drawing is needed because the designer sets OwnerDraw. Text is drawn on one line
        /// with no wrapping, centred vertically, and an ampersand is shown as-is instead of as a
        /// hotkey marker.
        /// </summary>
        private void toolTipGrids_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            using (var stringFormat = new StringFormat())
            {
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                using (var tooltipFont = new Font(LayoutProfile.Current.Fontname, LayoutProfile.Current.Fontsize))
                {
                    e.Graphics.DrawString(e.ToolTipText, tooltipFont, SystemBrushes.WindowText, e.Bounds, stringFormat);
                }
            }
        }

        /// <summary>
        /// Must stay the exact mirror of DataGridRemoveEventHandlers; a handler added here without
        /// its removal there stays attached after Dispose.
        /// </summary>
        private void DataGridAddEventHandlers(DataGridView dataGrid)
        {
            dataGrid.GotFocus += dataGrid_GotFocus;
            dataGrid.LostFocus += dataGrid_LostFocus;
            dataGrid.CellFormatting += dataGrid_CellFormatting;
            dataGrid.CellClick += dataGrid_CellClick;
            dataGrid.KeyDown += dataGrid_KeyDown;
            dataGrid.CellMouseMove += dataGrid_CellMouseMove;
            dataGrid.MouseClick += dataGrid_MouseClick;
        }

        private void DataGridRemoveEventHandlers(DataGridView dataGrid)
        {
            dataGrid.GotFocus -= dataGrid_GotFocus;
            dataGrid.LostFocus -= dataGrid_LostFocus;
            dataGrid.CellFormatting -= dataGrid_CellFormatting;
            dataGrid.CellClick -= dataGrid_CellClick;
            dataGrid.KeyDown -= dataGrid_KeyDown;
            dataGrid.CellMouseMove -= dataGrid_CellMouseMove;
            dataGrid.MouseClick -= dataGrid_MouseClick;
        }

        private void dataGridCodeClass_CellClick(object sender, EventArgs e)
        {
            FilterForCodeClass();
        }

        /// <summary>
        /// Reads the hidden Key column of the code-class grid's current row as a Guid and reloads
        /// the search list with only that code class.
        /// </summary>
        private void FilterForCodeClass()
        {
            Guid codeClass = (Guid)dataGridCodeClass.CurrentRow?.Cells["Key"].Value;
            m_SearchControl?.LoadFromCatalogHelper(_catalog, codeClass);
        }

        /// <summary>
        /// A click that hits no row (header or empty area, where HitTest returns -1) removes the
        /// code-class filter. This applies to all five grids.
        /// </summary>
        private void dataGrid_MouseClick(object sender, MouseEventArgs e)
        {
            if ((sender as DataGridView).HitTest(e.X, e.Y).RowIndex == -1)
            {
                RemoveFilterForCodeClass();
            }
        }

        private void RemoveFilterForCodeClass()
        {
            m_SearchControl?.LoadFromCatalogHelper(_catalog, null);
        }

        /// <summary>
        /// Any cell click, in any of the five grids, opens the clicked row's code through
        /// datagridMarkRow.
        /// </summary>
        private void dataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            datagridMarkRow(sender as DataGridView, e.RowIndex);
        }

        /// <summary>
        /// Passes only the row's Key to Obs1.OpenCode with a null code text, so Obs1 resolves the
        /// code by its primary key.
        /// </summary>
        private void datagridMarkRow(DataGridView sender, int rowIndex)
        {
            Guid itemKey = (Guid)sender.Rows[rowIndex].Cells["Key"].Value;
            m_ObsControl.OpenCode(null, itemKey);
        }

        /// <summary>
        /// The grid's Tag, when not null, must hold a boxed int row index; that row is painted with
        /// the marked colours. When the grid is unfocused, selection colours are set to the marked
        /// colours so the selection does not show as a second highlight.
        /// </summary>
        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dataGrid = sender as DataGridView;

            if (dataGrid.Tag == null)
            {
                return;
            }
            int tagRowIndex = (int)dataGrid.Tag;

            if (e.RowIndex == tagRowIndex)
            {
                e.CellStyle.ForeColor = m_RowMarkedCurrentStyle.ForeColor;
                e.CellStyle.BackColor = m_RowMarkedCurrentStyle.BackColor;
                if (dataGrid.Focused)
                {
                    e.CellStyle.SelectionForeColor = m_RowMarkedCurrentStyle.SelectionForeColor;
                    e.CellStyle.SelectionBackColor = m_RowMarkedCurrentStyle.SelectionBackColor;
                }
                else
                {   // Make SELECTED rows look the same as MARKED ones.
                    e.CellStyle.SelectionForeColor = m_RowMarkedCurrentStyle.ForeColor;
                    e.CellStyle.SelectionBackColor = m_RowMarkedCurrentStyle.BackColor;
                }
            }
        }

        /// <summary>
        /// Swapping the whole default style on focus gives a light gray selection only in the grid
        /// that has the keyboard, while unfocused grids show their selection as plain white.
        /// </summary>
        private void dataGrid_GotFocus(object sender, EventArgs e)
        {
            DataGridView dataGrid = sender as DataGridView;
            dataGrid.RowsDefaultCellStyle = m_RowDefaultStyleGridFocus;
        }

        private void dataGrid_LostFocus(object sender, EventArgs e)
        {
            DataGridView dataGrid = sender as DataGridView;
            dataGrid.RowsDefaultCellStyle = m_RowDefaultStyle;
        }

        /// <summary>
        /// Plain keys only: with Ctrl, Alt or Shift held, the grid gets its default handling. Left
        /// clears the code-class filter, Right applies it from the code-class grid's current row
        /// (whichever grid has focus), Backspace asks Obs1 to step back one grid, and Enter or
        /// Space opens the first selected row.
        /// </summary>
        private void dataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control || e.Alt || e.Shift)
            {
                return;
            }

            if (e.KeyCode.Equals(Keys.Left))
            {
                RemoveFilterForCodeClass();
                return;
            }
            if (e.KeyCode.Equals(Keys.Right))
            {
                FilterForCodeClass();
                return;
            }
            if (e.KeyCode.Equals(Keys.Back))
            {
                m_ObsControl.GoBackOneGrid();
                return;
            }

            DataGridView dataGrid = sender as DataGridView;
            if (e.KeyCode.Equals(Keys.Return) || e.KeyCode.Equals(Keys.Space))
            {
                if (dataGrid.SelectedCells.Count > 0)
                {
                    datagridMarkRow(dataGrid, dataGrid.SelectedCells[0].RowIndex);
                }
                // Suppressing Enter and Space stops the grid's own handling, such as Enter moving
                // to the next row, after the code is opened.
                e.SuppressKeyPress = true;
                return;
            }
            // Up on the first row wraps to the last and Down on the last wraps to the first.
            // Cells[1] is used because it is visible in both layouts: Text in the code-class grid,
            // and Code in the others, whose first column is the divider.
            if (e.KeyCode.Equals(Keys.Up))
            {
                if (dataGrid.CurrentCell != null && dataGrid.CurrentCell.RowIndex == 0)
                {
                    dataGrid.CurrentCell = dataGrid.Rows[dataGrid.Rows.Count - 1].Cells[1];
                    e.SuppressKeyPress = true;
                }
                return;
            }
            if (e.KeyCode.Equals(Keys.Down))
            {
                if (dataGrid.CurrentCell != null && dataGrid.CurrentCell.RowIndex == dataGrid.Rows.Count - 1)
                {
                    dataGrid.CurrentCell = dataGrid.Rows[0].Cells[1];
                    e.SuppressKeyPress = true;
                }
                return;
            }
        }

        private void dataGrid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
        }

        /// <summary>
        /// Only a change of grid or row clears and rebuilds the tooltip, so moving within one row
        /// does not make it flicker. The text comes from Obs1 for the row's Key.
        /// </summary>
        private void dataGrid_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (sender == m_lastTooltipDatagrid && e.RowIndex == m_lastTooltipRowIndex)
            {
                return;
            }

            m_lastTooltipDatagrid = sender;
            m_lastTooltipRowIndex = e.RowIndex;
            DataGridView dataGrid = sender as DataGridView;
            toolTipGrids.Hide(dataGrid);

            Guid itemKey = (Guid)dataGrid.Rows[e.RowIndex].Cells["Key"].Value;
            toolTipGrids.Show(m_ObsControl.GetToolTipText(itemKey), dataGrid);
        }

        /// <summary>
        /// _isDisposed makes a repeat call return at once. The control references are cleared even
        /// on the finalizer path; only the disposing path detaches handlers, frees the tooltip,
        /// menu and components, and disposes the shared profile font. The base call comes last so
        /// designer-created controls are released after the handlers are gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_isDisposed)
            {
              return;
            }
            _isDisposed = true;
            m_SearchControl = null;
            m_ObsControl = null;

            if (disposing)
            {
                cmdDisplayObsTextOnOSD.Click -= cmdDisplayObsTextOnOSD_Click;
                contextMenuEdit_Save.Click -= contextMenuEdit_Save_Click;
                contextMenuEdit_Cancel.Click -= contextMenuEdit_Cancel_Click;
                buttonCancel1.Click -= buttonCancel1_Click;
                buttonOK1.Click -= buttonOK1_Click;
                buttonSaveLayout.Click -= buttonSaveLayout_Click;
                KeyDown -= ObservationEntryDialog_KeyDown;
                Shown -= ObservationEntryDialog_Shown;
                FormClosing -= ObservationEntryDialog_FormClosing;
                MouseDown -= ObservationEntryDialog_MouseDown;
                contextMenuEdit.Opening -= contextMenuEdit_Opening;

                DataGridRemoveEventHandlers(dataGridCodeClass);
                DataGridRemoveEventHandlers(dataGridBaseCode);
                DataGridRemoveEventHandlers(dataGridExt1);
                DataGridRemoveEventHandlers(dataGridExt2);
                DataGridRemoveEventHandlers(dataGridExt3);
                dataGridCodeClass.CellClick -= dataGridCodeClass_CellClick;

                toolTipGrids.Popup -= toolTipGrids_Popup;
                toolTipGrids.Draw -= toolTipGrids_Draw;

                toolTipGrids.RemoveAll();
                toolTipGrids.Dispose();
                contextMenuEdit.Dispose();
                contextMenuEdit_Save.Dispose();
                contextMenuEdit_Cancel.Dispose();
                ObservationsModel = null;

                if (components != null)
                {
                    components.Dispose();
                }
                m_profileFont?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A right-click on the form refreshes the Save menu item before the context menu can
        /// appear.
        /// </summary>
        private void ObservationEntryDialog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuEdit_Save.Enabled = buttonOK1.Enabled;
            }
        }

        /// <summary>
        /// KeyPreview is on (designer), so this runs before the focused child control. Relay
        /// shortcuts come first and end the handling when matched; then F3 shortcut management;
        /// then the global skip check; then the mapped video actions.
        /// </summary>
        private void ObservationEntryDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (HandleRelayShortcut(e))
            {
                return;
            }

            // F3 edits the search shortcut list for the current opcode: F3 adds, Ctrl+F3 removes,
            // Shift+F3 moves down, Ctrl+Shift+F3 moves up. Alt+F3, or any F3 with no current
            // opcode, falls through to the mapped-key handling.
            if (e.KeyCode == Keys.F3 && e.Alt == false && m_ObsControl.CurrentOpCode != null)
            {
                var code = m_ObsControl.CurrentOpCode.Code;
                if (e.Shift)
                {
                    if (e.Control)
                    {
                        // shortcut move up
                        m_SearchControl.ShortcutMoveUp(code);
                        return;
                    }
                    // shortcut move down
                    m_SearchControl.ShortcutMoveDown(code);
                    return;
                }
                if (e.Control)
                {
                    // shortcut remove
                    m_SearchControl.RemoveShortcut(code);
                    return;
                }
                // shortcut add new
                m_SearchControl.AddNewShortcut(code);
                return;
            }

            if (UISettings.SkipShortcut())
            {
                return;
            }

            // Only three mapped actions are handled here; every other mapping result leaves the
            // key untouched.
            switch (UISettings.Current.CheckKeyboardEntryMapping(e))
            {
                case RegisteredKeyActions.TakePhoto:
                    Super.MainVideoContainer.PhotoFromLiveVideo(false);
                    SetKeyEventAsHandled(e, true);
                    // Taking the photo may move focus away, so the dialog takes it back to keep
                    // receiving keys.
                    Focus();
                    break;
                // If pause and play share one key, that key toggles playback. Otherwise it pauses
                // and suppresses the resume message the video container would show.
                case RegisteredKeyActions.RecObsPause:
                    // check if play and pause are mapped to the same key
                    if (UISettings.Current.CompareKeyActions(RegisteredKeyActions.RecObsPause, RegisteredKeyActions.RecObsPlay))
                    {
                        Super.MainVideoContainer.TogglePlaying();
                    }
                    else
                    {
                        Super.MainVideoContainer.Pause(true);
                        Super.MainVideoContainer.SuspendShowingVideoResumeMessage();
                    }
                    SetKeyEventAsHandled(e, true);
                    break;
                case RegisteredKeyActions.RecObsPlay:
                    // check if play and pause are mapped to the same key
                    if (UISettings.Current.CompareKeyActions(RegisteredKeyActions.RecObsPause, RegisteredKeyActions.RecObsPlay))
                    {
                        Super.MainVideoContainer.TogglePlaying();
                    }
                    else
                    {
                        Super.MainVideoContainer.Play();
                    }
                    SetKeyEventAsHandled(e, true);
                    break;
            }
        }

        /// <summary>
        /// Order matters: the opcode text is read for speech before Reset_ObsControl clears
        /// m_ObsControl, and the video container returns to the main window before the main form's
        /// panel dock state is restored. Paused live recording restarts if PauseRecObsEntry is set,
        /// otherwise only the resume message comes back.
        /// </summary>
        private void ObservationEntryDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resume Recording 
            if (Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo &&
                Super.MainVideoContainer.CurrentRecordPaused)
            {
                if (UISettings.Current.GeneralSettings_PauseRecObsEntry)
                {
                    Super.MainVideoContainer.Record();
                }
                else
                {
                    Super.MainVideoContainer.ResumeShowingVideoReasumeMessage();
                }
            }
            if (UISettings.Current.Speech_Activate)
            {
                Super.SpeechSpeak(m_ObsControl.TheOpText);
            }
            Reset_ObsControl();

            Super.ChangeBackMainVideoContainerLocation(false);

            FormBase.ChangeDockStateVideoPanelOnCurrentForm(m_isPhotoVideoPanelVisible);
            StaticEventHandlers.RaiseFormIsClosed();
        }

        /// <summary>
        /// The Obs1 instance stays in the static cache after this dialog closes, so every reference
        /// to this dialog and its controls is removed. The null check lets FormClosing and
        /// UpdateAndSaveObservation both call it without harm.
        /// </summary>
        private void Reset_ObsControl()
        {
            if (m_ObsControl == null)
            {
                return;
            }
            m_ObsControl.Reset();
            m_ObsControl.ObsDialog = null;
            m_ObsControl.datagridCodeClass = null;
            m_ObsControl.datagridBaseCode = null;
            m_ObsControl.datagridExt1 = null;
            m_ObsControl.datagridExt2 = null;
            m_ObsControl.datagridExt3 = null;
            m_ObsControl.panelParameter = null;
            m_ObsControl.lblOpCode = null;
            m_ObsControl.lblOpCodeText = null;
            m_ObsControl.profileFont = null;
            m_ObsControl = null;
        }

        /// <summary>
        /// OK and Save-and-Add start disabled; SetEntryState enables them once the entry is
        /// complete. The video container moves into panelForVideo before any edit data or
        /// clever-scan clock position is loaded.
        /// </summary>
        private void ObservationEntryDialog_Shown(object sender, EventArgs e)
        {
            ActivateSearch();
            buttonOK1.Enabled = false;
            buttonSaveAndAdd.Enabled = false;
            Super.ChangeMainVideoContainerLocation(panelForVideo, false);

            if (_observationToEdit != null)
            {
                // do it now when video container attached to the dialog
                m_ObsControl.EditObservation(_observationToEdit);
            }

            if (_cleverScanObservationInfo != null)
            {
                m_ObsControl.SetInitialClockPosition(_cleverScanObservationInfo);
            }

            StaticEventHandlers.RaiseFormIsOpened(this);
        }

        /// <summary>
        /// Used for saving without showing the dialog. Disabling OK first makes its Enabled state a
        /// fresh signal: only if Obs1 re-enables it through SetEntryState while loading the
        /// parameters is the edit valid, and then Save(true) runs without events or closing. The
        /// control is reset even in new mode, where nothing is saved.
        /// </summary>
        public void UpdateAndSaveObservation(List<Tuple<ParamTypeFlag, string>> parameters)
        {
            if (_observationToEdit != null)
            {
                buttonOK1.Enabled = false;
                buttonSaveAndAdd.Enabled = false;
                m_ObsControl.EditObservation(_observationToEdit, parameters);
                if (buttonOK1.Enabled)
                {
                    Save(true);
                }
            }
            Reset_ObsControl();
        }
        /// <summary>
        /// Does nothing once Reset_ObsControl has run.
        /// </summary>
        public void UpdateParameters(List<Tuple<ParamTypeFlag, string>> parameters)
        {
            if (m_ObsControl == null)
            {
                return;
            }
            m_ObsControl.UpdateParameters(parameters);
        }

        /// <summary>
        /// Needs m_ObsControl already bound, because the search control is built with its
        /// continuous-defect kind; the list starts unfiltered (null code class).
        /// </summary>
        private void InitializeSearch()
        {
            m_SearchControl = new OBS_CONTROLS.Search1(this, m_ObsControl.ContDefectObsKind);
            m_SearchControl.LoadFromCatalogHelper(_catalog, null);
            panelSearchObservation.Controls.Clear();
            panelSearchObservation.Controls.Add(m_SearchControl);
            m_SearchControl.Dock = DockStyle.Fill;
            m_SearchControl.Visible = true;
            m_SearchControl.SetProfileFont(m_profileFont);
        }

        /// <summary>
        /// Catalog loading happens only the first time a catalog is seen; later dialogs reuse the
        /// cached control as is. The third extension grid is hidden when the catalog has no third
        /// characteristic extension.
        /// </summary>
        private void InitializeObs()
        {
            
            if (LoadedObsPanels.TryGetValue(_catalog, out m_ObsControl) == false)
            {
                m_ObsControl = new OBS_CONTROLS.Obs1();
                m_ObsControl.LoadFromCatalogHelper(_catalog);
                LoadedObsPanels[_catalog] = m_ObsControl;
            }
           

            if (!m_ObsControl.HasCharExt3)
            {
                dataGridExt3.Visible = false;
            }
            m_RowDefaultStyle.SelectionForeColor = Color.Black;
            m_RowDefaultStyle.SelectionBackColor = Color.White;
            m_RowDefaultStyleGridFocus.SelectionForeColor = Color.Black;
            m_RowDefaultStyleGridFocus.SelectionBackColor = Color.LightGray;
            m_RowMarkedCurrentStyle.ForeColor = Color.Black;
            // The marked row gets a fixed light-blue background, with a sky-blue variant while
            // selected in a focused grid.
            m_RowMarkedCurrentStyle.BackColor = Color.FromArgb(114, 184, 255);
            m_RowMarkedCurrentStyle.SelectionForeColor = Color.Black;
            m_RowMarkedCurrentStyle.SelectionBackColor = Color.SkyBlue;

            // The code-class grid gets no divider and a hidden Code column; the other four show a
            // divider and their Code column.
            SetupGridColumns(dataGridCodeClass, false);
            SetupGridColumns(dataGridBaseCode);
            SetupGridColumns(dataGridExt1);
            SetupGridColumns(dataGridExt2);
            SetupGridColumns(dataGridExt3);

            m_ObsControl.ObsDialog = this;
            m_ObsControl.datagridCodeClass = dataGridCodeClass;
            m_ObsControl.datagridBaseCode = dataGridBaseCode;
            m_ObsControl.datagridExt1 = dataGridExt1;
            m_ObsControl.datagridExt2 = dataGridExt2;
            m_ObsControl.datagridExt3 = dataGridExt3;
            m_ObsControl.panelParameter = panelParameter;
            m_ObsControl.lblOpCode = lblOpCode;
            m_ObsControl.lblOpCodeText = lblOpCodeText;
            m_ObsControl.profileFont = m_profileFont;
            // Seeds the distance from the edited observation, or 0 for a new one, before Reset
            // clears the rest of the entry state.
            m_ObsControl.Distance = _observationToEdit?.OBS_Distance ?? 0m;
            m_ObsControl.Reset();
        }

        /// <summary>
        /// AutoGenerateColumns is off, so only the named columns appear; each binds by
        /// DataPropertyName to the data source's Code, Text and Key properties. Key is always
        /// hidden but is read by the click, keyboard and tooltip handlers, so the data source must
        /// expose it as a Guid.
        /// </summary>
        private void SetupGridColumns(DataGridView dataGrid, bool codeColumnVisible = true)
        {
            dataGrid.AutoGenerateColumns = false;
            if (codeColumnVisible)
            {
                DataGridAddDivider(dataGrid);
            }
            DataGridAddColumn(dataGrid, "Code", codeColumnVisible);
            DataGridAddColumn(dataGrid, "Text");
            DataGridAddColumn(dataGrid, "Key", false);
            dataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            dataGrid.ColumnHeadersVisible = false;
            dataGrid.RowHeadersVisible = false;
            dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            dataGrid.ShowCellToolTips = false;
        }
        /// <summary>
        /// NotSortable keeps rows in data-source order, so a row index keeps pointing at the same
        /// item and the Tag-based marking stays correct.
        /// </summary>
        private void DataGridAddColumn(DataGridView dataGrid, string name, bool columnVisible = true)
        {
            var codeTextBoxColumn = new DataGridViewTextBoxColumn
            {
                Name = name,
                DataPropertyName = name,
                Visible = columnVisible,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dataGrid.Columns.Add(codeTextBoxColumn);
        }
        /// <summary>
        /// A 3 px column painted in the grid's background colour, so it shows as a gap before the
        /// Code column.
        /// </summary>
        private void DataGridAddDivider(DataGridView dataGrid)
        {
            var dividerColumn = new DataGridViewDividerColumn();
            dividerColumn.Width = 3;
            dataGrid.Columns.Add(dividerColumn);
            var dividerStyle = new DataGridViewCellStyle();
            dividerStyle.BackColor = dataGrid.BackgroundColor;
            dividerColumn.DefaultCellStyle = dividerStyle;
        }

        /// <summary>
        /// Pane captions are matched by the hosted panel control, not by pane key, so the designer
        /// pane texts are replaced by translated titles.
        /// </summary>
        private void InitializeLanguage()
        {
            SetDockWindowTitle(panelSearchObservation, Translation.Txt(CLASS_NAME, "panelSearchObservation", "Search"));
            SetDockWindowTitle(panelObservation, Translation.Txt(CLASS_NAME, "panelObservation", "Observation"));
            SetDockWindowTitle(panelForVideo, Translation.Txt(CLASS_NAME, "panelForVideo", "Live video"));
            SetDockWindowTitle(panelButtons, Translation.Txt(CLASS_NAME, "panelButtons", "Functions"));
            contextMenuEdit_Save.Text = Translation.Txt(CLASS_NAME, "ContextMenuSave", "Save");
            contextMenuEdit_Cancel.Text = Translation.Txt(CLASS_NAME, "ContextMenuCancel", "Cancel");
        }

        public CatalogHelper CatalogHelper => _catalog;

        /// <summary>
        /// Cancel stays enabled; OK and Save-and-Add follow the supplied completeness flag.
        /// UpdateAndSaveObservation relies on this to learn whether an entry is valid.
        /// </summary>
        public void SetEntryState(bool okToSave)
        {
            buttonCancel1.Enabled = true;
            buttonOK1.Enabled = okToSave;
            buttonSaveAndAdd.Enabled = okToSave;
        }

        /// <summary>
        /// For node inspections Obs1 first finds the related section keys. Then the search control
        /// receives the current open continuous defects, so m_SearchControl must already exist.
        /// </summary>
        private void SetInspection(IObjectInspection inspection)
        {
            if (inspection is NODINSP && m_ObsControl != null)
            {
                m_ObsControl.FindRelatedSectionKeys();
            }
            m_SearchControl.SetContDefects(GetAllOpenContDefects());
        }
        public void ActionOpenContDefect(IObservation startObservation, string contDefectObsKind)
        {
            m_ObsControl.ActionOpenContDefect(startObservation, contDefectObsKind);
        }

        //Save
        private async void buttonOK1_Click(object sender, EventArgs e)
        {
            // Closing is not done here: OK has DialogResult None, and the dialog closes only
            // through Finish after SaveNew or SaveEdit succeed.
            await m_ObsControl.Save();
        }
        private async void buttonSaveAndAdd_Click(object sender, EventArgs e)
        {
            // Forces keep-open for this one save and restores the previous value in finally, even
            // on failure. Example: with the user setting off, the flag is true during the save
            // (SaveNew clears the form and stays open) and false again afterwards.
            var keepOpen = _keepObsDialogOpenOnSave;
            _keepObsDialogOpenOnSave = true;
            try
            {
                await m_ObsControl.Save();
            }
            finally
            {
                _keepObsDialogOpenOnSave = keepOpen;
            }
        }
        private void buttonCancel1_Click(object sender, EventArgs e)
        {
            // Marks the result as cancelled before Finish closes the dialog, so FormClosing
            // handlers already see it.
            Result = ObservationDialogResult.Cancelled;
            Finish();
        }
        /// <summary>
        /// Releases the ScanEx lock and broadcasts RE_OPENED_OBSERVATION_ENTRY before Close, which
        /// in turn runs ObservationEntryDialog_FormClosing.
        /// </summary>
        private void Finish()
        {
            ScanExInteraction.Unlock();
            Messaging.SpreadMessage(this, Messages.RE_OPENED_OBSERVATION_ENTRY);
            Close();
        }

        private void buttonSaveLayout_Click(object sender, EventArgs e)
        {
            // Saves the current dock arrangement under the active profile; Initialize applies it
            // to the next dialog through LayoutProfile.ApplySettingsToForm.
            Super.SaveDockManagerSettings(this, Super.CurrentProfile, dockManager);
        }

        private void buttonOSDResetDist_Click(object sender, EventArgs e)
        {
            // Writes 0 to the device's OSDRESET value; the button exists only when
            // needDisableOSDReset returned false.
            Super.ValvaRiaCOMMInstance.SetValue(global::ValvaRia.VideoInterfaces.Values.OSDRESET, 0);
        }

        private void cmdDisplayObsTextOnOSD_Click(object sender, EventArgs e)
        {
            // Focus moves to OK before the observation text is sent to the OSD.
            buttonOK1.Focus();
            m_ObsControl.DisplayOSDInfo(false);
        }

        public void OpenCode(string opCode, Guid? opCodePK = null)
        {
            m_ObsControl.OpenCode(opCode, opCodePK);
        }

        /// <summary>
        /// An opcode counts as ending the inspection when its type flags contain every bit of
        /// InspectionEndType or every bit of AbandonedType.
        /// </summary>
        private bool CheckIsCompletedOrAbandoned()
        {
            var o = (CodeTypeFlag)m_ObsControl.CurrentOpCode.TypeFlags;
            return ((CodeTypeFlag)o & CodeTypeFlag.InspectionEndType) == CodeTypeFlag.InspectionEndType ||
                   ((CodeTypeFlag)o & CodeTypeFlag.AbandonedType) == CodeTypeFlag.AbandonedType;
        }

        /// <summary>
        /// The open-defect test is passed as a delegate so the query runs only when the opcode ends
        /// or abandons the inspection. Answering No returns false, which makes the caller return
        /// null and Save report Error.
        /// </summary>
        private bool CheckAndConfirmOpenContinousDefects(Func<bool> testAnyOpenContDefect)
        {
            if (CheckIsCompletedOrAbandoned() && testAnyOpenContDefect())
            {
                return VXMessageBox.Show(Msg(CLASS_NAME, "Messaging_NewMessage_EndInspectionWithNoClossedCondDefects",
                        "There is no end code for at least one observation with continuous defect. Do you really want to end this inspection?"),
                    TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The switch guards show the confirmation: if the user declines for a section inspection,
        /// its case fails, the node case cannot match, and default returns null.
        /// </summary>
        private IObservation FillObservationWithFormData()
        {
            List<StoredField> allFields = m_ObsControl.GetStoredFields();
            switch (_parentInspection)
            {
                case SECINSP sectionInspection when CheckAndConfirmOpenContinousDefects(() => sectionInspection.SECOBS.Any(f => f.OBS_Deleted == null && f.V_OBS_OpenContDefect)):
                    return FillObservationWithFormData(allFields, sectionInspection);
                case NODINSP nodeInspection when CheckAndConfirmOpenContinousDefects(() => nodeInspection.NODOBS.Any(f => f.OBS_Deleted == null && f.V_OBS_OpenContDefect)):
                    return FillObservationWithFormData(allFields, nodeInspection);
                default:
                    return null;
            }
        }

        /// <summary>
        /// A null fill result means validation failed or the user declined; otherwise the edit mode
        /// chosen in the constructor decides between SaveNew and SaveEdit.
        /// </summary>
        public bool Save(bool dialogHidden = false)
        {
            IObservation observation = FillObservationWithFormData();
            if (observation == null)
            {
                Result = ObservationDialogResult.Error;
                return false;
            }
            return _observationToEdit == null ? SaveNew(observation, dialogHidden) : SaveEdit(observation, dialogHidden);
        }

        /// <summary>
        /// Updates the inspection status with 0 as the previous type flags, then writes and saves.
        /// For sections a catalog-specific creator may add a follow-up observation, which needs
        /// another save. When visible, handlers of ObservationCreated run before a final save.
        /// </summary>
        private bool SaveNew(IObservation observation, bool dialogHidden)
        {
            ObservationWindowHelpers.UpdateInspectionStatusIfModified(observation, 0, _userDbContext);
            WriteChanges(observation, true);
            if (_observationToEdit == null)
            {
                if (observation is SECOBS f && AutoGenerateObservation(f))
                {
                    _userDbContext.SaveAndSendMessages();
                }
            }
            if (!dialogHidden)
            {
                ObservationCreated?.Invoke(this, new ObservationChangedData(observation, true));
                _userDbContext.SaveAndSendMessages();

                ResumeRecord();
                // Staying open clears the opcode text, refreshes the open-defect list (this save
                // may have opened or closed one) and filters the search to codes that follow the
                // one just saved.
                if (_keepObsDialogOpenOnSave)
                {
                    m_SearchControl.ClearTxtOpCode();
                    m_SearchControl.SetContDefects(GetAllOpenContDefects());
                    m_SearchControl.FilterToFolowingCodes(m_ObsControl.CurrentOpCode.Code);
                }
                else
                {
                    // Finish closes the dialog before the model reloads its observations, so the
                    // list reflects the save.
                    Finish();
                    ObservationsModel.GetObservations();
                }
            }
            return true;
        }

        private bool SaveEdit(IObservation observation, bool dialogHidden)
        {
            var originalTypeFlags = (CodeTypeFlag)(_observationToEdit?.OBS_CodeTypeFlags ?? 0);
            // Read before WriteChanges because ResetDummyObservation clears V_IsDummyObservation;
            // afterwards the flag would always be false.
            var addNewObservationAfterEdit = Super.MainVideoContainer.IsVideoRecording && observation.V_IsDummyObservation;

            ObservationWindowHelpers.UpdateInspectionStatusIfModified(observation, originalTypeFlags, _userDbContext);
            WriteChanges(observation, false);
            if (!dialogHidden)
            {
                ObservationEdited?.Invoke(this, new ObservationChangedData(observation, addNewObservationAfterEdit));
                ResumeRecord();
                Finish();
                ObservationsModel.GetObservations();
            }
            return true;
        }
        /// <summary>
        /// Runs only when recording pauses during entry, the container is on live video, and
        /// recording is actually paused. When the dialog stays open, recording runs for 2000 ms and
        /// then pauses again on the UI thread, ready for the next entry.
        /// </summary>
        private void ResumeRecord()
        {
            if (UISettings.Current.GeneralSettings_PauseRecObsEntry &&
                Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo &&
                Super.MainVideoContainer.CurrentRecordPaused)
            {
                Super.MainVideoContainer.Record();
                if (_keepObsDialogOpenOnSave)  // wait 2 seconds to start recording
                {
                    Task.Delay(2000)
                       .ContinueWith(r => { Super.MainVideoContainer.Pause(false); }, TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
        /// <summary>
        /// Order matters: the dialog's distance is synced first, Result is set before the photo
        /// dialog may show, the dummy flag is cleared before distances move, and sort order is
        /// rebuilt only if the distance changed. The final save persists everything at once.
        /// </summary>
        private void WriteChanges(IObservation observation, bool isNewObservation)
        {
            SetDistance(observation);
            Result = ObservationDialogResult.Success(observation, m_ObsControl.WasClockPositionModified, m_ObsControl.GetObservationClockType());
            ShowPhotoTakingDialog(observation, isNewObservation);
            ResetDummyObservation(observation, isNewObservation);

            bool distanceChanged = UpdateDistance(observation);
            SetInspectionLateralNumber();
            UpdateInspectionStartDateTime(observation, isNewObservation);
            if (distanceChanged)
            {
                ObservationOrderHelpers.UpdateSortOrder(ObservationsModel.Observations.Select(obsRowModel => obsRowModel.DataObject as IObservation), ObservationsModel.CurrentInspection);
            }
            SaveAndSendMessages();
        }
        /// <summary>
        /// If the model's InspectionId changed during the save, the old value is written back
        /// through whichever model interface it implements; other model types keep the new id.
        /// </summary>
        private void SaveAndSendMessages()
        {
            var oldInspectionId = ObservationsModel.InspectionId;
            _userDbContext.SaveAndSendMessages();
            if (oldInspectionId != ObservationsModel.InspectionId)
            {
                if (ObservationsModel is ISectionObjectModel sectionObjectModel)
                {
                    sectionObjectModel.InspectionId = oldInspectionId;
                }
                else if (ObservationsModel is INodeObjectModel nodeObjectModel)
                {
                    nodeObjectModel.InspectionId = oldInspectionId;
                }
            }
        }

        /// <summary>
        /// Section inspections only: INS_SatNo becomes the count of non-deleted lateral-type
        /// observations as text, so three laterals give "3".
        /// </summary>
        private void SetInspectionLateralNumber()
        {
            if (_parentInspection is SECINSP inspection)
            {
                inspection.INS_SatNo = inspection.SECOBS.Count(obs => obs.OBS_Deleted == null && LOGIC.ResetSortOrderHandler.IsLateralOpCodeType(obs)).ToString();
            }
        }

        /// <summary>
        /// Only an edited dummy observation becomes a real one; new observations keep whatever flag
        /// they were created with.
        /// </summary>
        private void ResetDummyObservation(IObservation observation, bool isNewObservation)
        {
            if (!isNewObservation && observation.V_IsDummyObservation)
            {
                observation.V_IsDummyObservation = false;
            }
        }

        /// <summary>
        /// The helper decides whether the distance really changed; only then is ScanEx told to move
        /// the model's current observation to Distance. The returned flag drives the sort-order
        /// rebuild in WriteChanges.
        /// </summary>
        private bool UpdateDistance(IObservation observation)
        {
            var dialogResult = ObservationDistanceHelper.SetNewDistance(_userDbContext, ObservationsModel, observation, Distance);
            if (dialogResult.ObservationDistanceUpdated)
            {
                ScanExInteraction.MoveObservation(ObservationsModel.ObservationId, Distance, ObservationsModel.CurrentObservation);
            }
            return dialogResult.ObservationDistanceUpdated;
        }
        /// <summary>
        /// If the observation now sits at distance 0 while the dialog shows another value, the
        /// dialog's Distance is set to 0 to match; for example 12.5 on screen with OBS_Distance 0
        /// becomes 0.
        /// </summary>
        private void SetDistance(IObservation observation)
        {
            if (WasDistanceSetToZero(observation))
            {
                Distance = observation.OBS_Distance.Value;
            }
        }

        /// <summary>
        /// Only for new observations while live or playback video runs, and only with the keep-open
        /// setting or Obs1's AutoPicture set.
        /// </summary>
        private void ShowPhotoTakingDialog(IObservation observation, bool isNewObservation)
        {
            var liveVideo = Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo ||
                            Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.PlaybackVideo;

            if (isNewObservation && liveVideo && (UISettings.Current.GeneralSettings_KeepObsDialogOpenOnSave || m_ObsControl.AutoPicture))
            {
                using (var dlgTakePicture = new ObservationPhotoTakingDialog())
                {
                    dlgTakePicture.SetObservation(observation);
                    // automatic pictures (without user action)
                    if (m_ObsControl.AutoPicture)
                    {
                        // The auto-picture delay comes from configuration as text, default "1000";
                        // anything that is not an integer falls back to 1000 ms.
                        if (!int.TryParse(TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralSettings_AutoPictureDelay", "1000"), out var autoPictureDelay))
                        {
                            autoPictureDelay = 1000;
                        }
                        dlgTakePicture.AutoPicture(autoPictureDelay);
                    }
                    // On OK, each non-empty photo path is stored for the dialog's observation, the
                    // first under "PI1" and the second under "PI2".
                    if (dlgTakePicture.ShowDialog(this) == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(dlgTakePicture.Photo1))
                        {
                            WCProject.CurrentProject.SaveNewPhoto(dlgTakePicture.Observation, dlgTakePicture.Photo1,
                                "PI1");
                        }
                        if (!string.IsNullOrEmpty(dlgTakePicture.Photo2))
                        {
                            WCProject.CurrentProject.SaveNewPhoto(dlgTakePicture.Observation, dlgTakePicture.Photo2,
                                "PI2");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True when the stored distance is 0 and the dialog's Distance differs; SetDistance uses
        /// it.
        /// </summary>
        private bool WasDistanceSetToZero(IObservation observation) =>
            observation.OBS_Distance == 0 && Distance != observation.OBS_Distance;

        // OBS_CodeTypeFlags indicates if the observation is a type that 'starts' an inspection, which would update the inspection start time in DB.
        private bool IsStartTypeFlag(long? codeTypeFlag) => CoreLib.BitMaskTest(codeTypeFlag, (long)CodeTypeFlag.InspectionStartType);

        /// <summary>
        /// Only a new observation with a start-type opcode, entered during live video, can set the
        /// start. The query goes through the context's entity set, so it sees stored rows, not
        /// pending additions. If any other non-deleted observation of the same inspection is also a
        /// start type, the existing start is kept.
        /// </summary>
        private void UpdateInspectionStartDateTime(IObservation observation, bool isNewObservation)
        {
            if (!isNewObservation || Super.MainVideoContainer.CurrentMode != VideoContainer.ContainerMode.LiveVideo ||
                !IsStartTypeFlag(observation.OBS_CodeTypeFlags))
            {
                return;
            }

            var context = _userDbContext;
            var inspection = _parentInspection;
            var otherStartObservations = observation is SECOBS
                ? context.SECOBS
                    .Where(obs => obs.OBS_Deleted == null && obs.OBS_PK != observation.OBS_PK &&
                                  obs.OBS_Inspection_FK == inspection.INS_PK)
                    .Select(obs => obs.OBS_CodeTypeFlags)
                    .ToList()
                : context.NODOBS
                    .Where(obs => obs.OBS_Deleted == null && obs.OBS_PK != observation.OBS_PK &&
                                  obs.OBS_Inspection_FK == inspection.INS_PK)
                    .Select(obs => obs.OBS_CodeTypeFlags)
                    .ToList();

            if (otherStartObservations.Any(IsStartTypeFlag))
            {
                return;
            }

            // Date and time are set to the same value: the observation's timestamp if it has one,
            // otherwise the current local time.
            inspection.INS_StartTime = inspection.INS_StartDate =
                observation.OBS_TimeStamp.HasValue ? observation.OBS_TimeStamp : DateTime.Now;
            OnInspectionStartDateAndTimeUpdated(inspection.INS_PK);
        }

        private void OnInspectionStartDateAndTimeUpdated(Guid inspectionId)
        {
            InspectionStartDateAndTimeUpdated?.Invoke(inspectionId);
        }

        /// <summary>
        /// Returns the larger of num and the integer after the first character; "A07" with num 3
        /// gives 7. Null or one-character codes return num unchanged. A non-numeric suffix makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private int highestCDNumber(int num, string obs_cd_code1)
        {
            if (string.IsNullOrWhiteSpace(obs_cd_code1) || obs_cd_code1.Length <= 1)
            {
                return num; // num is assumed to be the highest known num up to this point
            }
            return Math.Max(num, Convert.ToInt32(obs_cd_code1.Substring(1).Trim())); // skip the first character
        }
        /// <summary>
        /// A defect code is the selected key plus a number. A non-"1" internal value reuses Obs1's
        /// start number when one is set. Otherwise an edit with a code keeps its own number, and a
        /// new start gets the highest existing start number plus one, written with at least two
        /// digits: starts "A01" and "A04" with key "B" give "B05"; 123 would give "123".
        /// </summary>
        private void SetCD(string itemEx, string cdInternal, out string propCD)
        {
            if (!string.IsNullOrWhiteSpace(cdInternal) && cdInternal != "1" && m_ObsControl.StartContDefectNumber != string.Empty)
            {
                propCD = itemEx + m_ObsControl.StartContDefectNumber;
                return;
            }
            int i = 0;
            // This works in edit mode because the caller has already written the snapshot Code1
            // back onto this same object after the fill cleared it.
            if (_observationToEdit is { OBS_CD_Code1: not null and not "" })
            {
                i = Convert.ToInt32(_observationToEdit.OBS_CD_Code1.Substring(1).Trim());
            }
            else
            {
                foreach (IObservation obsX in _parentInspection.Observations.Where(o => o.OBS_CD_Code2 == "1"))
                {
                    i = highestCDNumber(i, obsX.OBS_CD_Code1);
                }
                i++;
            }
            propCD = itemEx + i.ToString("00");
        }

        /// <summary> Validate the observation, and add it to the database </summary>
        /// <returns> NULL if the observation is invalid </returns> 
        private SECOBS FillObservationWithFormData(List<StoredField> allFields, SECINSP inspection)
        {
            // The parent section is needed later for the optional length confirmation.
            var section = inspection.SECTION;
            ImageSelectionListItem imageSelectionListItem = null;

            string propCD;
            object value;
            SECOBS observation;
            // A new observation is added to the context right away so special modules and lookups
            // can find it; if validation fails it is detached again below.
            if (_observationToEdit == null)
            {
                observation = WCProject.CurrentProject.ObjectCreator.NewObservation(inspection);
                _userDbContext.SECOBS.AddObject(observation);
                observation.OBS_TimeCtr = m_ObsControl.MPEGPosition;
            }
            else
            {
                observation = (SECOBS)_observationToEdit;
                m_EditObs_OBJ_CD_Code1 = observation.OBS_CD_Code1;
                m_EditObs_OBJ_CD_Code2 = observation.OBS_CD_Code2;
                m_EditObs_V_OBS_OpenContDefect = observation.V_OBS_OpenContDefect;
            }
            observation.OBS_Distance = m_ObsControl.Distance;
            observation.OBS_AtJoint = false;
            observation.OBS_OpCode = m_ObsControl.TheOpCode;
            observation.OBS_Code_REF = m_ObsControl.TheOpCodePK;
            observation.OBS_Class_REF = m_ObsControl.TheCodeClass.Key;
            observation.OBS_CodeTypeFlags = (long)m_ObsControl.CurrentOpCode.TypeFlags;
            observation.OBS_Observation = m_ObsControl.TheOpText;
            // Every field the loop can write is cleared first, so a value removed in the form does
            // not survive an edit, and fields not in the entry template end up null.
            observation.OBS_CD_Code1 = null;
            observation.OBS_CD_Code2 = null;
            observation.V_OBS_OpenContDefect = false;
            observation.OBS_Memo = null;
            observation.OBS_ClockPos1 = null;
            observation.OBS_ClockPos2 = null;
            observation.OBS_Char1 = null;
            observation.OBS_Char2 = null;
            observation.OBS_Q1_Value = null;
            observation.OBS_Q2_Value = null;
            if (_observationToEdit == null || _catalog.Catalog.BaseType != "JSWA")
            {
                // For JSWA when editing observation we should not delete quantity 3 value if it was not included into entry template
                // Value will be replaced in ObservationEntryDialog_OnFillObservationWithFormData_JointCounter method,
                // if OBS_Q3_Value control was included into entry template
                observation.OBS_Q3_Value = null;
            }

            observation.OBS_O1_Value = null;
            observation.OBS_O2_Value = null;
            observation.OBS_O3_Value = null;
            observation.OBS_JointAngle = null;
            observation.OBS_BendClkH = null;
            observation.OBS_U1_Value = null;
            observation.OBS_U2_Value = null;
            observation.OBS_U3_Value = null;
            observation.OBS_WaterLevel = null;
            observation.OBS_RateValue = null;
            observation.OBS_ShapeChange = null;
            observation.OBS_MaterialChange = null;
            observation.OBS_DimChange = null;

            // Each stored field maps to one column by CatalogColumnID. A null value leaves the
            // column cleared, and each case ends with continue to move on to the next field.
            foreach (StoredField o in allFields)
            {
                Param param = o.CatalogParam;
                value = o.GetValue();

                // An image selection with a blank Value counts as no selection; otherwise it is
                // kept for JSWACreateOrUpdateNodeType after validation.
                if (value is ImageSelectionListItem value1)
                {
                    imageSelectionListItem = value1;
                    if (String.IsNullOrWhiteSpace(imageSelectionListItem.Value as string))
                    {
                        value = null;
                        imageSelectionListItem = null;
                    }
                }
                // List items collapse to their Internal value when present, else to their Key,
                // before the switch sees them.
                if (value is OBS_CONTROLS.ObsParamListItem listItem)
                {
                    value = listItem.Internal != null ? listItem.Internal : listItem.Key;
                }
                if (value != null)
                {

                    switch (o.CatalogColumnID)
                    {
                        // Node-only columns are skipped for section observations.
                        case "COL_ID_NP":
                            continue;
                        case "COL_ID_AT_STEP":
                            continue;
                        case "COL_ID_NODE_PART":
                            continue;
                        case "COL_ID_AJ":
                            observation.OBS_AtJoint = Convert.ToBoolean(value);
                            continue;
                        case "COL_ID_MEMO":
                        case "COL_ID_REMARKS":
                            observation.OBS_Memo = value.ToString();
                            continue;

                        case "COL_ID_ENTRY":
                            SetObservationEntry(value.ToString(), observation);
                            continue;

                        // The raw value is read again because value was already flattened above. A
                        // list item without Internal sets nothing, so Code1 and Code2 stay null; a
                        // plain value becomes both Code1 and Code2.
                        case "COL_ID_CD":
                            if ((o.GetValue() as OBS_CONTROLS.ObsParamListItem) is { } cd)
                            {
                                if (cd.Internal != null)
                                {
                                    if (_observationToEdit != null)
                                    {
                                        observation.OBS_CD_Code1 = m_EditObs_OBJ_CD_Code1;
                                        observation.OBS_CD_Code2 = m_EditObs_OBJ_CD_Code2;
                                        observation.V_OBS_OpenContDefect = m_EditObs_V_OBS_OpenContDefect;
                                    }
                                    SetCD(cd.Key, cd.Internal, out propCD);
                                    observation.OBS_CD_Code1 = propCD;
                                    observation.OBS_CD_Code2 = cd.Internal;
                                }
                            }
                            else
                            {
                                observation.OBS_CD_Code1 = value.ToString();
                                observation.OBS_CD_Code2 = value.ToString();
                            }

                            // A new row with Code2 "1" opens a defect. One with "9" and a start
                            // number closes the first non-deleted row whose number matches and
                            // whose Code2 is null or "1".
                            if (_observationToEdit == null)
                            {
                                if (observation.OBS_CD_Code2 == "1")
                                {
                                    observation.V_OBS_OpenContDefect = true;
                                }
                                else if (observation.OBS_CD_Code2 == "9")
                                {
                                    if (!string.IsNullOrWhiteSpace(m_ObsControl.StartContDefectNumber))
                                    {
                                        var closedDefectCode = inspection.SECOBS.Find(itemXX =>
                                            itemXX.OBS_Deleted == null &&
                                            !string.IsNullOrWhiteSpace(itemXX.OBS_CD_Code1) &&
                                            itemXX.OBS_CD_Code1.Length > 1 &&
                                            itemXX.OBS_CD_Code1.Substring(1)
                                                .Equals(m_ObsControl.StartContDefectNumber) &&
                                            (itemXX.OBS_CD_Code2 == null || itemXX.OBS_CD_Code2 == "1"));
                                        if (closedDefectCode != null)
                                        {
                                            closedDefectCode.V_OBS_OpenContDefect = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When editing, a start row ("1") whose open flag is false is
                                // reopened unless a non-deleted "9" row with the same number
                                // exists. Editing "A05" with no row ending in "05" marked "9" sets
                                // it open.
                                if (observation.OBS_CD_Code2 == "1" && !observation.V_OBS_OpenContDefect &&
                                    !string.IsNullOrWhiteSpace(observation.OBS_CD_Code1) &&
                                    observation.OBS_CD_Code1.Length > 1)
                                {
                                    var obsCDNumber = observation.OBS_CD_Code1.Substring(1);
                                    var ClosedDefectCode = inspection.SECOBS.Find(itemXX =>
                                        itemXX.OBS_Deleted == null && !string.IsNullOrWhiteSpace(itemXX.OBS_CD_Code1) &&
                                        itemXX.OBS_CD_Code1.Length > 1 && itemXX.OBS_CD_Code1.Substring(1).Equals(obsCDNumber) &&
                                        itemXX.OBS_CD_Code2 != null && itemXX.OBS_CD_Code2 == "9");
                                    if (ClosedDefectCode == null)
                                    {
                                        observation.V_OBS_OpenContDefect = true;
                                    }
                                }
                            }
                            continue;
                        // Clock positions go through Convert.ToInt32, so a non-numeric value
                        // throws.
                        case "COL_ID_CLK1":
                            observation.OBS_ClockPos1 = Convert.ToInt32(value);
                            continue;
                        case "COL_ID_CLK2":
                            observation.OBS_ClockPos2 = Convert.ToInt32(value);
                            continue;
                        case "COL_ID_CLASS":
                            observation.OBS_Class = value.ToString();
                            continue;
                        case "COL_ID_CHAR2":
                            observation.OBS_Char2 = value.ToString();
                            continue;
                        case "COL_ID_CHAR1":
                            observation.OBS_Char1 = value.ToString();
                            continue;
                        case "COL_ID_QUANT2":
                            observation.OBS_Q2_Value = value.ToString();
                            continue;
                        case "COL_ID_QUANT1":
                            observation.OBS_Q1_Value = value.ToString();
                            continue;
                        case "COL_ID_QUANT3":
                            observation.OBS_Q3_Value = value.ToString();
                            continue;
                        case "COL_ID_OTHER1":
                            observation.OBS_O1_Value = value.ToString();
                            continue;
                        case "COL_ID_OTHER2":
                            observation.OBS_O2_Value = value.ToString();
                            continue;
                        case "COL_ID_OTHER3":
                            observation.OBS_O3_Value = value.ToString();
                            continue;
                        // These special column ids use the field's typed getters instead of
                        // ToString.
                        case "#JOINTANGLE#":
                            observation.OBS_JointAngle = o.GetValueDecimal;
                            continue;
                        case "#BENDCLOCK#":
                            observation.OBS_BendClkH = o.GetValueDecimal;
                            continue;
                        case "OBS_U1_VALUE":
                            observation.OBS_U1_Value = o.GetValueString;
                            continue;
                        case "OBS_U2_VALUE":
                            observation.OBS_U2_Value = o.GetValueString;
                            continue;
                        case "OBS_U3_VALUE":
                            observation.OBS_U3_Value = o.GetValueString;
                            continue;
                        case "COL_ID_WATERLEVEL":
                            observation.OBS_WaterLevel = o.GetValueDecimal;
                            continue;
                        case "COL_ID_GRADE":
                            observation.OBS_RateValue = o.GetValueDecimal;
                            continue;
                        case "COL_ID_SHAPE_CHANGE":
                            observation.OBS_ShapeChange = value.ToString();
                            continue;
                        case "COL_ID_MATERIAL_CHANGE":
                            observation.OBS_MaterialChange = value.ToString();
                            continue;
                        case "COL_ID_DIM_CHANGE":
                            observation.OBS_DimChange = value.ToString();
                            continue;
                        case "COL_ID_REHAB_PRIO":
                            observation.OBS_Priority = value.ToString();
                            continue;
                        // Any other column id goes to MapObservationColumnId, which handles only
                        // ids starting with "COL_ID_OBS_".
                        default:
                            MapObservationColumnId(observation, o, value);
                            continue;
                    }
                }
            }

            // Only for catalogs of country "S", "FIN" or "EST", and only when no water level was
            // entered.
            if (observation.OBS_WaterLevel == null && ShouldCopyWaterLevelFromPreviousObservations(_catalog.Catalog))
            {
                CopyWaterLevelFromPreviousObservations(observation);
            }

            // handle special JSWA counter to calculate the right values out of the quantities
            SpecialModules.JapanJSWAFeatures.ObservationEntryDialog_OnFillObservationWithFormData_JointCounter(_catalog, observation, _observationToEdit == null);

            // handle special WRc entry
            SpecialModules.WrcAndDmsFeatures.ObservationEntryDialog_OnFillObservationWithFormData_Wrc3(_catalog, observation, _observationToEdit == null, _userDbContext);

            // in ScanEx mode we add this two field after any catalog specific fields are handled already
            if (_observationToEdit != null && ScanExInteraction.IsObservationSelected)
            {
                // ScanEx fields are added after the catalog-specific modules so they are not
                // overwritten by them.
                ScanExInteraction.FinalizeEditSectionObservation(observation);
            }
            else if (_observationToEdit == null && ScanExInteraction.IsReady())
            {
                ScanExInteraction.FinalizeNewSectionObservation(observation);
            }

            // Validation rules differ for new and edited rows. A new observation that fails is
            // detached from the context so a later save does not write it.
            bool dataValid = false;
            if (_observationToEdit == null)
            {
                dataValid = Super.Validate_NEW_SECOBS(inspection, observation);
            }
            else
            {
                dataValid = Super.Validate_EDIT_SECOBS(inspection, observation);
            }
            if (!dataValid)
            {
                ProgressNotification.ProgressSimple(this, 1, Msg(CLASS_NAME, "ObservationValidationFailed", "Observation validation result: Failed"));
                if (_observationToEdit == null)
                {
                    _userDbContext.Detach(observation);
                }
                return null;
            }
            
            // When the confirmation setting is on and Obs1 has a length, it is written to the
            // section and broadcast with SECTION_LENGTH_CONFIRMATION.
            SpecialModules.WrcAndDmsFeatures.ObservationEntryDialog_OnFillObservationWithFormData_Abandoned(WCProject.CurrentProject.CurrentTemplateSection?.Name, inspection, _userDbContext);
            // если нужно, спросим длину на абондаде
            if (TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_SectionLengthConfirmationForAbandonedInspections", false))
            {
                var length = m_ObsControl.Length;
                if (length != null)
                {
                    section.OBJ_Length = m_ObsControl.Length;
                    Messaging.SpreadMessage(this, Messages.SECTION_LENGTH_CONFIRMATION, section);
                }
            }

            // isNode is true only when the JSWA routine created or changed lateral objects;
            // plugins run only then, after the save and grid validation.
            bool isNode = false;
            if (imageSelectionListItem != null)
            {
                isNode = JSWACreateOrUpdateNodeType(observation, imageSelectionListItem);
            }
            _userDbContext.SaveAndSendMessages();
            ValidationHelper.LaunchValidationForCurrentGridObject();
            if (isNode)
            {
                RunPluginsAfterSavingLateralFromObservation(observation);
            }

           return observation;
        }
        
      
      /// <summary>
      /// Only ids starting with "COL_ID_OBS_" are handled: "COL_ID_OBS_Foo" becomes "OBS_Foo",
      /// which must match a property in the schema named after T (SECOBS or NODOBS). Empty values
      /// set null; otherwise the field's Type chooses the typed getter. Conversion errors are
      /// logged and reported but not thrown, so the save continues without that column.
      /// </summary>
      private static void MapObservationColumnId<T>(T obs, StoredField storedField, object value)
      {
        var id = storedField?.CatalogColumnID;
        if (id?.StartsWith("COL_ID_OBS_") == true)
        {
          var columnName = id.Replace("COL_ID_", "");
          columnName = DataDescriptor.SchemaWCUSER.GetSchemaObject(typeof(T).Name)?.GetSchemaProperty(columnName)?.Name;
          if (!string.IsNullOrEmpty(columnName))
          {
            var callAdapter = PropertyCallAdapterProvider<T>.GetInstance(columnName);
            if (callAdapter != null)
            {
              try
              {
                if (value == null || string.IsNullOrEmpty(Convert.ToString(value)))
                {
                  callAdapter.InvokeSet(obs, null);
                }
                else if (storedField.Type == FieldType.t_bool)
                {
                  callAdapter?.InvokeSet(obs, storedField.GetValueBool);
                }
                else if (storedField.Type == FieldType.t_decimal)
                {
                  callAdapter?.InvokeSet(obs, storedField.GetValueDecimal);
                }
                else if (storedField.Type == FieldType.t_int)
                {
                  callAdapter?.InvokeSet(obs, storedField.GetValueInt);
                }
                else
                {
                  callAdapter?.InvokeSet(obs, storedField.GetValueString);
                }
              }
              catch (Exception e)
              {
                Logger.Get<ObservationEntryDialog>(VXComponent.MainVX).Exception(e, "");
                ProgressNotification
                  .ProgressException(null, new TORLATIXGeneralException($"Exception occured when trying to store \"{value}\" as {storedField.Type} to \"{columnName}\"", e));
              }
            }
          }
        }
      }

      /// <summary>
      /// Exact matches on the catalog's Country value; any other value, including null, returns
      /// false.
      /// </summary>
      private bool ShouldCopyWaterLevelFromPreviousObservations(Catalog catalog)
        {
            return catalog.Country == "S" || catalog.Country == "FIN" || catalog.Country == "EST";
        }

        /// <summary>
        /// Walks the inspection's non-deleted rows by distance, then sort order, and stops at the
        /// first row beyond this one. The last non-null level seen wins: levels 1.0 at 5 m, none at
        /// 8 m and 2.5 at 10 m give 1.0 for a row at 9 m. With no earlier level the result stays
        /// null.
        /// </summary>
        private void CopyWaterLevelFromPreviousObservations(SECOBS obs)
        {
            decimal? waterLevel = null;
            foreach (var prevObs in obs.SECINSP.SECOBS.Where(x => x.OBS_Deleted == null).OrderBy(x => x.OBS_Distance).ThenBy(x => x.OBS_SortOrder))
            {
                if (prevObs.OBS_Distance > obs.OBS_Distance)
                {
                    break;
                }
                if (prevObs.OBS_WaterLevel != null)
                {
                    waterLevel = prevObs.OBS_WaterLevel;
                }
            }

            obs.OBS_WaterLevel = waterLevel;
        }

        /// <summary>
        /// Text that does not parse as a Guid (or parses to Guid.Empty) is taken as a node key: the
        /// first non-"CON" node with that key, or a new node with that key. A Guid is looked up by
        /// OBJ_PK and may find nothing.
        /// </summary>
        private void SetObservationEntry(string keyOrGuid, SECOBS observation)
        {
            if (string.IsNullOrEmpty(keyOrGuid))
                return;

            Guid.TryParse(keyOrGuid, out Guid connectionId);
            NODE item = null;

            //ok in case that observation is not set at this stage,
            //which can happen if the grid is mapped to this variable,
            //but observation was not inserted in some special modules,
            //which just adds the item to observation collection directly
            if (observation.SECINSP == null)
                observation.SECINSP = _parentInspection as SECINSP;

            if (connectionId == Guid.Empty)
            {
                //try to load an item by key
                item = _userDbContext.NODE.FirstOrDefault(x => x.OBJ_Key == keyOrGuid && x.OBJ_Type != "CON");

                //ok in case that item is not found, let's create it
                if (item == null)
                {
                    item = CreateConnectionNode(keyOrGuid);
                }
            }
            else
            {
                //try to load it by connection id
                item = _userDbContext.NODE.FirstOrDefault(x => x.OBJ_PK == connectionId);
            }

            //let LOGIC do the rest here (possible that lateral and system items are created etc...)
            AutoCreateConnectionsObservationEntryExtender autoCreateExtender = new AutoCreateConnectionsObservationEntryExtender
            {
                NewObjectCreatorMethod = type => WCProject.CurrentProject.ObjectCreator.New(type),
                Observation = observation,
                ConnectionNode = item,
                ForbiddenNames = AutoCreateLateralProperties.GetForbiddenNames(_userDbContext)
            };

            // The extender may create connector, connection and lateral objects; their keys, or
            // null, are then copied onto the observation.
            AutoCreateLateralsService.ExecuteObservationEntryExtender(WCProject.CurrentProject.ThisProject,
                WCProject.CurrentProject.UserDatabase, autoCreateExtender);

            //properites on OBS
            observation.OBS_Entry_REF = autoCreateExtender.ConnectorNode?.OBJ_PK;
            observation.OBS_ConnectedNode_REF = autoCreateExtender.ConnectionNode?.OBJ_PK;
            observation.OBS_LateralSection_REF = autoCreateExtender.Lateral?.OBJ_PK;
        }

        /// <summary>
        /// The new node is only added to the context; it is written with the next
        /// SaveAndSendMessages.
        /// </summary>
        private NODE CreateConnectionNode(string keyOrGuid)
        {
            var node = WCProject.CurrentProject.ObjectCreator.NewNode("NOD", true, true, "TVI");
            node.OBJ_Key = keyOrGuid;
            node.OBJ_Project_FK = WCProject.CurrentProject.ThisProject.PRJ_PK;
            _userDbContext.NODE.AddObject(node);
            return node;
        }

        /// <summary>
        /// Returns true only when the catalog has a creator that accepts this observation; the
        /// extra observation is then added to the context for the caller to save.
        /// </summary>
        private bool AutoGenerateObservation(SECOBS currentObservation)
        {
            var autoObservationCreator = ObservationCreator.GetObservationCreator(_catalog.Catalog);
            if (autoObservationCreator != null && autoObservationCreator.CanCreate(currentObservation))
            {
                _userDbContext.SECOBS.AddObject(autoObservationCreator.CreateNew(currentObservation, _userDbContext));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Plugins run only when the observation links to a lateral section, with that section as
        /// the current one.
        /// </summary>
        private void RunPluginsAfterSavingLateralFromObservation(SECOBS obs)
        {
            if (obs.OBS_LateralSection_REF != null)
            {
                PluginRunner.RunPlugins(new PluginContext(new PluginModelSaveProjectData
                {
                    // vgl. WCProject.SavePluginProjectData
                    CurrentUserDatabase = WCProject.CurrentProject.UserDatabase,
                    SystemDatabase = WCProject.CurrentProject.SystemDatabase,
                    CurrentSectionId = obs.OBS_LateralSection_REF.Value,
                    CurrentTemplateKey = WCProject.CurrentProject.CurrentTemplateSection.Name,
                    CurrentTemplateId = WCProject.CurrentProject.CurrentTemplateSection.Id(),
                }, PluginExecutionType.OnSaveSectionInspectionData));
            }
        }

        /// <summary>
        /// Validate the observation, and add it to the database
        /// </summary>
        /// <returns> the observation, if the observation is succesfully validated,
        /// null if a rule is broken </returns> 
        private NODOBS FillObservationWithFormData(List<StoredField> allFields, NODINSP inspection)
        {
            // Unlike the section path: no water-level copy and no special modules; the new row
            // joins the context only after the field loop; and after validation the inspection's
            // abandoned and completed flags are recalculated.
            var node = inspection.NODE;

            string propCD;
            object value;
            NODOBS observation;

            if (_observationToEdit == null)
            {
                observation = WCProject.CurrentProject.ObjectCreator.NewObservation(inspection);
                observation.OBS_TimeCtr = m_ObsControl.MPEGPosition;
            }
            else
            {
                observation = (NODOBS)_observationToEdit;
                m_EditObs_OBJ_CD_Code1 = observation.OBS_CD_Code1;
                m_EditObs_OBJ_CD_Code2 = observation.OBS_CD_Code2;
                m_EditObs_V_OBS_OpenContDefect = observation.V_OBS_OpenContDefect;
            }
            // Node observations store the dialog's distance as depth.
            observation.OBS_Depth = m_ObsControl.Distance;
            observation.OBS_AtJoint = false;
            observation.OBS_OpCode = m_ObsControl.TheOpCode;
            observation.OBS_Code_REF = m_ObsControl.TheOpCodePK;
            observation.OBS_Class_REF = m_ObsControl.TheCodeClass.Key;
            observation.OBS_CodeTypeFlags = (long)m_ObsControl.CurrentOpCode.TypeFlags;
            observation.OBS_Observation = m_ObsControl.TheOpText;
            observation.OBS_CD_Code1 = null;
            observation.OBS_CD_Code2 = null;
            observation.V_OBS_OpenContDefect = false;
            observation.OBS_Memo = null;
            observation.OBS_ClockPos1 = null;
            observation.OBS_ClockPos2 = null;
            observation.OBS_Char1 = null;
            observation.OBS_Char2 = null;
            observation.OBS_Q1_Value = null;
            observation.OBS_Q2_Value = null;
            // Q3 is cleared for every node observation, without the JSWA edit exception.
            observation.OBS_Q3_Value = null;
            observation.OBS_O1_Value = null;
            observation.OBS_O2_Value = null;
            observation.OBS_O3_Value = null;
            observation.OBS_JointAngle = null;
            observation.OBS_BendClkH = null;
            observation.OBS_U1_Value = null;
            observation.OBS_U2_Value = null;
            observation.OBS_U3_Value = null;
            observation.OBS_AtStep = null;
            observation.OBS_PartType = null;
            observation.OBS_WaterLevel = null;
            observation.OBS_RateValue = null;
            observation.OBS_ShapeChange = null;
            observation.OBS_MaterialChange = null;
            observation.OBS_DimChange = null;

            foreach (StoredField o in allFields)
            {
                var param = o.CatalogParam;
                value = o.GetValue();
                if (value is OBS_CONTROLS.ObsParamListItem listItem)
                {
                    value = listItem.Internal != null ? listItem.Internal : listItem.Key;
                }
                if (value != null)
                {
                    switch (o.CatalogColumnID)
                    {
                        case "COL_ID_AT_STEP":
                            observation.OBS_AtStep = Convert.ToBoolean(value);
                            continue;
                        case "COL_ID_AJ":
                            observation.OBS_AtJoint = Convert.ToBoolean(value);
                            continue;
                        case "COL_ID_REMARKS":
                        case "COL_ID_MEMO":
                            observation.OBS_Memo = value.ToString();
                            continue;

                        case "COL_ID_CD":
                            if ((o.GetValue() as OBS_CONTROLS.ObsParamListItem) is { } cd)
                            {
                                if (cd.Internal != null)
                                {
                                    if (_observationToEdit != null)
                                    {
                                        observation.OBS_CD_Code1 = m_EditObs_OBJ_CD_Code1;
                                        observation.OBS_CD_Code2 = m_EditObs_OBJ_CD_Code2;
                                        observation.V_OBS_OpenContDefect = m_EditObs_V_OBS_OpenContDefect;
                                    }
                                    SetCD(cd.Key, cd.Internal, out propCD);
                                    observation.OBS_CD_Code1 = propCD;
                                    observation.OBS_CD_Code2 = cd.Internal;
                                }
                            }
                            else
                            {
                                observation.OBS_CD_Code1 = value.ToString();
                                observation.OBS_CD_Code2 = value.ToString();
                            }

                            if (_observationToEdit == null)
                            {
                                if (observation.OBS_CD_Code2 == "1")
                                {
                                    observation.V_OBS_OpenContDefect = true;
                                }
                                else if (observation.OBS_CD_Code2 == "9")
                                {
                                    var closedDefectCode = inspection.NODOBS.Find(itemXX =>
                                            itemXX.OBS_Deleted == null &&
                                            !string.IsNullOrWhiteSpace(itemXX.OBS_CD_Code1) &&
                                            itemXX.OBS_CD_Code1.Length > 1 &&
                                            itemXX.OBS_CD_Code1.Substring(1)
                                                .Equals(m_ObsControl.StartContDefectNumber) &&
                                            (itemXX.OBS_CD_Code2 == null || itemXX.OBS_CD_Code2 == "1"));
                                    if (closedDefectCode != null)
                                    {
                                        closedDefectCode.V_OBS_OpenContDefect = false;
                                    }
                                }
                            }
                            else
                            {
                                if (observation.OBS_CD_Code2 == "1" && !observation.V_OBS_OpenContDefect &&
                                    !string.IsNullOrWhiteSpace(observation.OBS_CD_Code1) &&
                                    observation.OBS_CD_Code1.Length > 1)
                                {
                                    var obsCDNumber = observation.OBS_CD_Code1.Substring(1);
                                    var ClosedDefectCode = inspection.NODOBS.Find(itemXX =>
                                        itemXX.OBS_Deleted == null && !string.IsNullOrWhiteSpace(itemXX.OBS_CD_Code1) &&
                                        itemXX.OBS_CD_Code1.Length > 1 && itemXX.OBS_CD_Code1.Substring(1).Equals(obsCDNumber) &&
                                        itemXX.OBS_CD_Code2 != null && itemXX.OBS_CD_Code2 == "9");
                                    if (ClosedDefectCode == null)
                                    {
                                        observation.V_OBS_OpenContDefect = true;
                                    }
                                }
                            }
                            continue;

                        case "COL_ID_CLK1":
                            observation.OBS_ClockPos1 = Convert.ToInt32(value);
                            continue;
                        case "COL_ID_CLK2":
                            observation.OBS_ClockPos2 = Convert.ToInt32(value);
                            continue;

                        case "COL_ID_CHAR1":
                            observation.OBS_Char1 = value.ToString();
                            continue;
                        case "COL_ID_CHAR2":
                            observation.OBS_Char2 = value.ToString();
                            continue;
                        case "COL_ID_QUANT1":
                            observation.OBS_Q1_Value = value.ToString();
                            continue;
                        case "COL_ID_QUANT2":
                            observation.OBS_Q2_Value = value.ToString();
                            continue;
                        case "COL_ID_QUANT3":
                            observation.OBS_Q3_Value = value.ToString();
                            continue;
                        case "COL_ID_OTHER1":
                            observation.OBS_O1_Value = value.ToString();
                            // Besides the text, OTHER1 resolves a section key and OTHER2 a node
                            // key to primary keys; either is null when no non-deleted object has
                            // that key.
                            observation.V_OBS_PLR_PK = FindSectionPKFromKey(observation.OBS_O1_Value);
                            continue;
                        case "COL_ID_OTHER2":
                            observation.OBS_O2_Value = value.ToString();
                            observation.V_OBS_ConnectedNode_PK = FindNodePKFromKey(observation.OBS_O2_Value);
                            continue;
                        case "COL_ID_OTHER3":
                            observation.OBS_O3_Value = value.ToString();

                            continue;
                        case "COL_ID_NP":
                        case "COL_ID_NODE_PART":
                            observation.OBS_PartType = value.ToString();
                            continue;
                        case "#JOINTANGLE#":
                            observation.OBS_JointAngle = o.GetValueDecimal;
                            continue;
                        case "#BENDCLOCK#":
                            observation.OBS_BendClkH = o.GetValueDecimal;
                            continue;
                        case "#LATERALTYPE#":
                            // The raw value is unboxed straight to int?, so only a boxed int or
                            // null works; any other type throws InvalidCastException.
                            observation.V_OBS_LateralType = (int?)o.GetValue();
                            continue;
                        case "OBS_U1_VALUE":
                            observation.OBS_U1_Value = o.GetValueString;
                            continue;
                        case "OBS_U2_VALUE":
                            observation.OBS_U2_Value = o.GetValueString;
                            continue;
                        case "OBS_U3_VALUE":
                            observation.OBS_U3_Value = o.GetValueString;
                            continue;
                        case "COL_ID_WATERLEVEL":
                            observation.OBS_WaterLevel = o.GetValueDecimal;
                            continue;
                        case "COL_ID_GRADE":
                            observation.OBS_RateValue = o.GetValueDecimal;
                            continue;
                        case "COL_ID_SHAPE_CHANGE":
                            observation.OBS_ShapeChange = value.ToString();
                            continue;
                        case "COL_ID_MATERIAL_CHANGE":
                            observation.OBS_MaterialChange = value.ToString();
                            continue;
                        case "COL_ID_DIM_CHANGE":
                            observation.OBS_DimChange = value.ToString();
                            continue;
                        case "COL_ID_REHAB_PRIO":
                            observation.OBS_Priority = value.ToString();
                            continue;
                          default:
                            MapObservationColumnId(observation, o, value);
                            continue;
                    }
                }
            }

            // in ScanEx mode we add this two field after any catalog specific fields are handled already
            if (_observationToEdit != null && ScanExInteraction.IsObservationSelected ||
                _observationToEdit == null && ScanExInteraction.IsReady())
            {
                ScanExInteraction.FinalizeNodeObservation(observation);
            }

            // Added only now, after ScanEx; a failed validation detaches it again so nothing
            // invalid is saved.
            if (_observationToEdit == null)
            {
                _userDbContext.NODOBS.AddObject(observation);
            }

            bool dataValid = false;
            if (_observationToEdit == null)
            {
                dataValid = Super.Validate_NEW_NODOBS(_catalog, inspection, observation);
            }
            else
            {
                dataValid = Super.Validate_EDIT_NODOBS(_catalog, inspection, observation);
            }
            if (dataValid == false)
            {
                if (_observationToEdit == null)
                {
                    _userDbContext.Detach(observation);
                }
                return null;
            }

            // The inspection counts as abandoned if any non-deleted observation has every
            // AbandonedType bit set, and as completed otherwise; the two flags are never both
            // true.
            NODOBS abortedCode = inspection.NODOBS.Find(item => item.OBS_Deleted == null &&
                                                                    (((CodeTypeFlag)CoreLib.DataField(item.OBS_CodeTypeFlags) & CodeTypeFlag.AbandonedType) == CodeTypeFlag.AbandonedType));
            inspection.V_INS_Abandoned = abortedCode != null;
            inspection.V_INS_Completed = false;
            if (inspection.V_INS_Abandoned == false)
            {
                inspection.V_INS_Completed = true;
            }
            // если нужно, спросим длину на абондаде
            if (TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_SectionLengthConfirmationForAbandonedInspections", false))
            {
                var length = m_ObsControl.Length;
                if (length != null)
                {
                    // For nodes the confirmed length goes into OBJ_DepthToInvert.
                    node.OBJ_DepthToInvert = m_ObsControl.Length;
                    Messaging.SpreadMessage(this, Messages.SECTION_LENGTH_CONFIRMATION, node);
                }
            }

            _userDbContext.SaveAndSendMessages();

            // обновить состояние объекта в случае ошибки (только для NODE)
            if (FormBase.ActiveForm is NodeForm form && form.CurrentGridRow.Band.Columns.Exists("Validation"))
            {
                // Only when a node form is active and its grid has a Validation column is the
                // current node marked for revalidation and its result shown.
                ValidationHelper.MarkToRevalidate(form.CurrentNodeRow);
                ValidationHelper.ShowValidationResults(form.CurrentNodeRow, form.CurrentGridRow.Cells["Validation"]);
            }

            return observation;
        }
      /// <summary> Try to find the corresponding SECTION object by its key if any. </summary>
      private Guid? FindSectionPKFromKey(string key)
      {
        // The first non-deleted section whose key matches exactly.
        var section = _userDbContext.SECTION
          .FirstOrDefault(s => s.OBJ_Deleted == null && s.OBJ_Key == key);

        return section?.OBJ_PK;
      }

      /// <summary> Try to find the corresponding NODE object by its key if any. </summary>
      private Guid? FindNodePKFromKey(string key)
      {

        // The first non-deleted node whose key matches exactly.
        var node = _userDbContext.NODE
          .FirstOrDefault(s => s.OBJ_Deleted == null && s.OBJ_Key == key);

        return node?.OBJ_PK;

      }

        /// <summary>
        /// Nodes still in the Added state get consecutive sort orders after the stored maximum: a
        /// maximum of 41 and two new nodes give 42 and 43. With no nodes the maximum is null and
        /// numbering starts at 1.
        /// </summary>
        private List<NODE> UpdateNodeSortOrder()
        {
            var nodesToAdd = _userDbContext.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added)
                .Where(x => x.Entity is NODE)
                .Select(x => (NODE)x.Entity)
                .ToList();

            int order = _userDbContext.NODE.Max(x => x.OBJ_SortOrder) ?? 0;

            nodesToAdd.ForEach(x => x.OBJ_SortOrder = ++order);
            return nodesToAdd;
        }

        /// <summary>
        /// Builds the lateral id from the section's end nodes: keys "N1" and "N2" give "N1-" then
        /// "N1--N2", which collapses to "N1-N2". Only one node gives "N1" or "N2" after trimming.
        /// The distance is appended in US format with two decimals, so 12.3 m gives "N1-N2_12.30".
        /// </summary>
        private bool JSWACreateOrUpdateNodeType(SECOBS obs, ImageSelectionListItem listItem)
        {
            bool needExtraSave = false;
            string newId = "";
            string parentIdName = "";
            SECTION lateralSection = null;
            NODE node = null;
            NODPART part = null;

            if (obs.SECINSPReference.IsLoaded == false)
                obs.SECINSPReference.Load();
            SECTION section = obs.SECINSP.SECTION;

            #region create lateral system id
            if (section.OBJ_FromNode_REF != null)
            {
                parentIdName = _userDbContext.NODE.Where(n => n.OBJ_PK == section.OBJ_FromNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty;
                parentIdName += "-";
            }
            if (section.OBJ_ToNode_REF != null)
            {
                string value = _userDbContext.NODE.Where(n => n.OBJ_PK == section.OBJ_ToNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty;
                parentIdName += "-" + value;
            }
            parentIdName = parentIdName.Replace("--", "-");
            parentIdName = parentIdName.TrimStart('-').TrimEnd('-');
            // append the observation distance to trunk id for uniqueness
            parentIdName += string.Format(Super.USCulture, "_{0:0.00}", obs.OBS_Distance);

            newId = parentIdName;
            #endregion

            // check if we already have a lateral with the generated id (load or create)
            if (obs.OBS_LateralSection_REF != null)
            {
                // check if lateral section was loaded
                lateralSection = _userDbContext.SECTION.Find(item => item.OBJ_PK == obs.OBS_LateralSection_REF);
            }
            // A missing lateral is created as type "LAT" with the generated key and linked to the
            // observation; its first node gets the same key.
            if (lateralSection == null)
            {
                lateralSection = WCProject.CurrentProject.ObjectCreator.New<SECTION>();
                lateralSection.OBJ_Key = newId;
                lateralSection.OBJ_Type = "LAT";
                _userDbContext.SECTION.AddObject(lateralSection);
                obs.OBS_LateralSection_REF = lateralSection.OBJ_PK;
                needExtraSave = true;
            }
            // lateral section's first node (always add, if not already added)
            if (lateralSection.OBJ_FromNode_REF != null)
            {
                node = _userDbContext.NODE.Find(item => item.OBJ_PK == lateralSection.OBJ_FromNode_REF);
            }
            if (node == null)
            {
                node = WCProject.CurrentProject.ObjectCreator.NewNode("NOD", true, true, "TVI");
                node.OBJ_Key = parentIdName;
                _userDbContext.NODE.AddObject(node);
                if (lateralSection.OBJ_FromNode_REF == null)
                {
                    lateralSection.OBJ_FromNode_REF = node.OBJ_PK;
                }
                needExtraSave = true;
            }

            // node's pipe (same part we depict from JSWA imported systems)
            if (node.V_OBJ_NODPART_COV_REF != null)
            {
                part = _userDbContext.NODPART.Find(item => item.NOP_PK == node.V_OBJ_NODPART_COV_REF);
            }
            // The node's "COV" part is reused or created. A Q1 value then sets its size, parsed
            // with invariant culture and no thousands separators: "150.5" works, "1,500" throws.
            if (part == null)
            {
                part = WCProject.CurrentProject.ObjectCreator.NewNodePart(node.OBJ_PK);
                part.NOP_Type = "COV";
                _userDbContext.NODPART.AddObject(part);
                needExtraSave = true;
            }

            if (string.IsNullOrEmpty(obs.OBS_Q1_Value) == false)
            {
                part.NOP_Size1 = decimal.Parse(obs.OBS_Q1_Value, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
                needExtraSave = true;
            }

            return needExtraSave;
        }

        /// <summary>
        /// Brings the dialog to the front and selects the search text box, so typing goes straight
        /// into the opcode search.
        /// </summary>
        public void ActivateSearch()
        {
            Activate();
            if (m_SearchControl != null)
            {
                m_SearchControl.SelectTxtOpCode();
            }
        }

        /// <summary>
        /// Only the first pane hosting the control is renamed; if none hosts it, nothing changes.
        /// </summary>
        public void SetDockWindowTitle(Control control, string title)
        {
            foreach (var pane in dockManager.ControlPanes)
            {
             
                if (pane.Control.Equals(control))
                {
                    pane.Text = title;
                    return;
                }
            }
        }

        private void contextMenuEdit_Save_Click(object sender, EventArgs e)
        {
            // Goes through the same OK handler as a real click. PerformClick does nothing while OK
            // is disabled.
            buttonOK1.PerformClick();
        }

        private void contextMenuEdit_Cancel_Click(object sender, EventArgs e)
        {
            Result = ObservationDialogResult.Cancelled;
            Finish();
        }

        private void buttonShowHiddenWindows_Click(object sender, EventArgs e)
        {
            Super.DockmanagerShowHiddenWindows(dockManager);
        }

        /// <summary>
        /// The device fills five values by reference. By database column: diameter goes to Q1,
        /// length to Q2, slope to Q3 and water level to O1. Columns not in the entry template are
        /// left unchanged.
        /// </summary>
        private void cmdISTGetValues_Click(object sender, EventArgs e)
        {
            double distance = 0.0;
            double length = 0.0;
            double slope = 0.0;
            double waterLevel = 0.0;
            double diameter = 0.0;
            Super.ValvaRiaCOMMInstance.ISTGetValues(ref distance, ref length, ref slope, ref waterLevel,
                ref diameter);

            var allFields = m_ObsControl.GetStoredFields();
            foreach (var o in allFields)
            {
                switch (o.DatabaseColumnID)
                {
                    case "OBS_Q1_Value":
                        o.SetValue(diameter, "TXT");
                        break;
                    case "OBS_Q2_Value":
                        o.SetValue(length, "TXT");
                        break;
                    case "OBS_O1_Value":
                        o.SetValue(waterLevel, "TXT");
                        break;
                    case "OBS_Q3_Value":
                        o.SetValue(slope, "TXT");
                        break;
                }
            }
        }

      private void panelObsGrids_Resize(object sender, EventArgs e)
        {
            // Resize can fire before InitializeObs or after the control was reset, hence the null
            // check.
            if (m_ObsControl != null)
            {
                m_ObsControl.RepositionObsGrids();
            }
        }

        /// <summary>
        /// Clearing OBS_Deleted when the dialog opens lets the edited row pass every "OBS_Deleted
        /// == null" filter, such as the open-defect list and lateral count.
        /// </summary>
        private void MarkObservationToEditAsNotDeleted()
        {
            if (_observationToEdit == null)
            {
                return;
            }

            _observationToEdit.OBS_Deleted = null;
        }

        /// <summary>
        /// The column only supplies the divider cell; DataGridAddDivider sets its width and
        /// colours.
        /// </summary>
        private class DataGridViewDividerColumn : DataGridViewColumn
        {
            public DataGridViewDividerColumn()
            {
                CellTemplate = new DataGridViewDividerCell();
                // the 3 px it is given is under the default minimum of 5, which Mono refuses (Windows raised it to 5)
                MinimumWidth = 3;
            }
        }

        private class DataGridViewDividerCell : DataGridViewCell
        {
            /// <summary>
            /// Preferred size is the column width by 3 px, so the divider never makes a row taller.
            /// </summary>
            protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
            {
                return new Size(DataGridView.Columns[ColumnIndex].Width, 3);
            }

            public override Type FormattedValueType => typeof(string);

            /// <summary>
            /// The cell always shows an empty string, whatever value is bound.
            /// </summary>
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                return string.Empty;
            }

            /// <summary>
            /// Paints only the background in the cell style's colour, with no border or content, so
            /// the column looks like a plain gap.
            /// </summary>
            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                {
                    using (var backBrush = new SolidBrush(cellStyle.BackColor))
                    {
                        graphics.FillRectangle(backBrush, cellBounds);
                    }
                }
            }
        }
    }
}
