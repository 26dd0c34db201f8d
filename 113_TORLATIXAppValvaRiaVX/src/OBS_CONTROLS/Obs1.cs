/*
 * Drives the observation entry panel. A loaded catalog is flattened into CatalogEntry chains (code
 * class, base code and up to three characterization levels), indexed by GUID and by code, and
 * shown as up to five cascading grids. The selected leaf's parameters become generated input
 * controls, each recorded as a StoredField. Opening, editing or resetting a code goes through
 * UpdateDataGrids, which rebuilds the grids and the parameter panel; values then arrive from the
 * edited observation, ScanEx, CleverScan or parameter lists through SetParamValue. Each change
 * re-runs SetOpText and CheckObsEntryOk, whose result goes to the owning ObservationEntryDialog,
 * and Save works out the distance, checks it and calls the dialog's Save; ObsDialog and
 * LoadFromCatalogHelper must be set before Reset or any code is opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Observations;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.AutoCreateLateral;
using InspectionDirection = TORLATIX.ValvaRia.LOGIC.InspectionOperations.InspectionDirection;
using TORLATIX.ValvaRia.OCR;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.WinFormsControls;
using TORLATIX.MiraRio;

using ValvaRia.SharedResources;
using ValvaRia.Validation.DataEntry.BRAREZA;

using Infragistics.Win.UltraWinEditors;



namespace TORLATIX.App.ValvaRia.VX.OBS_CONTROLS {
    public partial class Obs1 {

        /// <summary>
        /// Passed as the context to every Translation.Txt and Translation.Msg call below, so all
        /// texts of this panel are looked up under one key.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.OBS_CONTROLS.Obs1";        
        
        private CatalogHelper m_CatalogHelper;
        /// <summary>
        /// Distance of the last successful save. Save offers it as the prompt default when the
        /// current distance is not positive, and puts it back into m_Distance when the dialog's
        /// save fails; Reset sets it to 0.
        /// </summary>
        private decimal? _lastSetDistance;
        /// <summary>
        /// Exists only while the observation text is shown on live video after Save's first Enter.
        /// It reports visibility changes through OnOSDTextVisibilityChanged, and
        /// ClearParameterPanel unsubscribes and disposes it.
        /// </summary>
        private OsdDisplayTimerManager _osdDisplayTimerManager;

        /// <summary>
        /// The five cascading grids, one per catalog level from code class to third
        /// characterization. UpdateDataGrids fills and shows them in that order, and
        /// RepositionObsGrids lays out whichever are visible.
        /// </summary>
        public DataGridView datagridCodeClass;
        public DataGridView datagridBaseCode;
        public DataGridView datagridExt1;
        public DataGridView datagridExt2;
        public DataGridView datagridExt3;
        public Panel panelParameter;
        public Label lblOpCode;
        public Label lblOpCodeText;
        /// <summary>
        /// When not null, applied to every parameter label and control; otherwise they keep the
        /// panel's default font.
        /// </summary>
        public Font profileFont;
        /// <summary>
        /// Used only when catalog entries are built, to wrap their tooltips to a 400 pixel width.
        /// </summary>
        private Font tooltipFont;

        /// <summary>
        /// One node of the flattened catalog tree, used both as a grid row and as a lookup value.
        /// CC to CE3 hold the chain from code class down to this entry, with the entry itself at
        /// its own level and the deeper levels null, so handing any entry to UpdateDataGrids tells
        /// it which row to restore in each grid. SubEntries stays null for leaves, and only leaves
        /// are given Params.
        /// </summary>
        public class CatalogEntry {
            public string Code { get; set; }
            public string Text { get; set; }
            public Guid Key { get; set; }
            public CatalogEntry CC { get; set; }
            public CatalogEntry BC { get; set; }
            public CatalogEntry CE1 { get; set; }
            public CatalogEntry CE2 { get; set; }
            public CatalogEntry CE3 { get; set; }
            public List<CatalogEntry> SubEntries;
            public List<Param> Params;
            public string Tooltip;
            public long TypeFlags;
            /// <summary>
            /// Starts as true; only base codes overwrite it from the catalog, so code classes,
            /// characterizations and empty entries all count as virtual.
            /// </summary>
            public bool Virtual = true;
            public string ObsText;
            /// <summary>
            /// Index of the entry within its parent's sorted list; SelectCodeInGrid stores it in
            /// the grid's Tag when the entry is selected.
            /// </summary>
            public int RowNr;
            public bool AutoPicture;
            public Param Clock1 { get; set; }
            public Param Clock2 { get; set; }

            /// <summary>
            /// An entry with no chain at all: passing it to UpdateDataGrids resets the view to the
            /// bare code class grid with nothing selected.
            /// </summary>
            public CatalogEntry() {}

            /// <summary>
            /// Fills the fields from the catalog object, then wraps the tooltip to 400 pixels in
            /// the given font and turns each {NL} marker into a real line break. The marker is used
            /// while wrapping so remarks stay on their own line afterwards.
            /// </summary>
            public CatalogEntry(object tag, int rowNr, Font font) {
                Init(tag);
                Tooltip = Super.ToolTipLineBreak(Tooltip, font, 400).Replace(m_tooltipLineBreak, Environment.NewLine);
                RowNr = rowNr;
            }

            /// <summary>
            /// Dispatches on the runtime type of the tag; an object of none of the three types
            /// leaves every field at its default. Code classes get an empty Code, so all of them
            /// share one key in the by-code index.
            /// </summary>
            private void Init(object tag) {
                CodeClass codeClass = tag as CodeClass;
                if (codeClass != null) {
                    Key = codeClass.Key;
                    Code = "";
                    Text = codeClass.Item;
                    // For a code class the remarks serve as the tooltip, falling back to the item
                    // text when they are blank.
                    Tooltip = string.IsNullOrWhiteSpace(codeClass.Remarks) ? codeClass.Item : codeClass.Remarks;
                    return;
                }
                BaseCode baseCode = tag as BaseCode;
                if (baseCode != null) {
                    Key = baseCode.Key;
                    Code = baseCode.Code;
                    Text = baseCode.Item;
                    // Example: code X1, item Crack and remarks Wide give "X1 Crack{NL}Wide", which
                    // the constructor then shows as two lines.
                    Tooltip = baseCode.Code + " " + baseCode.Item + AddRemarks(baseCode.Remarks);
                    TypeFlags = baseCode.TypeFlags;
                    Virtual = baseCode.IsVirtual;
                    // The observation text falls back to the item text when the catalog gives
                    // none.
                    ObsText = baseCode.ObsText != null ? baseCode.ObsText : baseCode.Item;
                    AutoPicture = baseCode.AutoPicture;
                    return;
                }
                CharExt charExt = tag as CharExt;
                if (charExt != null) {
                    Key = charExt.Key;
                    Code = charExt.Code;
                    Text = charExt.Item;
                    Tooltip = charExt.Code + " " + charExt.Item + AddRemarks(charExt.Remarks);
                    TypeFlags = charExt.TypeFlags;

                    // Characterizations keep Virtual at its default of true, unlike base codes.
                    ObsText = charExt.ObsText != null ? charExt.ObsText : charExt.Item;
                    AutoPicture = charExt.AutoPicture;
                    return;
                }
            }

            /// <summary>
            /// Blank remarks add nothing; otherwise they follow the {NL} marker so they start on a
            /// new tooltip line.
            /// </summary>
            private string AddRemarks(string remarks) {
                return string.IsNullOrWhiteSpace(remarks) ? "" : m_tooltipLineBreak + remarks;
            }
            protected static string m_tooltipLineBreak = "{NL}";

            /// <summary>
            /// Callers pass the ancestors followed by the entry itself; levels left out stay null,
            /// which is how UpdateDataGrids and GoBackOneGrid tell how deep a selection reaches.
            /// </summary>
            public void SetChainCatalogEntries(CatalogEntry cc, CatalogEntry bc = null, CatalogEntry ce1 = null, CatalogEntry ce2 = null, CatalogEntry ce3 = null) {
                CC = cc; BC = bc; CE1 = ce1; CE2 = ce2; CE3 = ce3;
            }

            /// <summary>
            /// The list is created on the first child only; a null SubEntries is what marks a leaf
            /// in SelectCodeInGrid.
            /// </summary>
            public void AddSubEntry(CatalogEntry subEntry) {
                if (SubEntries == null) {
                    SubEntries = new List<CatalogEntry>();
                }
                SubEntries.Add(subEntry);
            }

            /// <summary>
            /// Created on the first parameter only, so a leaf without parameters keeps Params null
            /// and InitializeParametersEntry treats it as an empty list.
            /// </summary>
            public void AddParameter(Param param) {
                if (Params == null) {
                    Params = new List<Param>();
                }
                Params.Add(param);
            }

            /// <summary>
            /// -1 marks a null list, telling it apart from an empty one; a leaf X1 with three
            /// parameters prints "X1 Sub[-1] Param[3]".
            /// </summary>
            public override string ToString() {
                return string.Format("{0} Sub[{1}] Param[{2}]", Code, (SubEntries == null ? -1 : SubEntries.Count), (Params == null ? -1 :Params.Count));
            }

        }


        /// <summary>
        /// Filled by AddCatalogEntry for every level; a later entry with the same GUID or code
        /// replaces the earlier one.
        /// </summary>
        private Dictionary<Guid, CatalogEntry> m_CatalogEntryByGuid = new Dictionary<Guid, CatalogEntry>();
        private Dictionary<string, CatalogEntry> m_CatalogEntryByCode = new Dictionary<string, CatalogEntry>();

        /// <summary>
        /// Set by CreateCatalogEntries as soon as any third characterization level exists in the
        /// loaded catalog.
        /// </summary>
        public bool HasCharExt3 { get; private set; } = false;

        /// <summary>
        /// The actively selected catalog. To make this accessible while the parameters are beeing modified
        /// </summary>
        private Catalog m_Catalog;
        /// <summary>
        /// Profile started from the catalog on load; list classes of parameters are resolved
        /// against it.
        /// </summary>
        private CatalogProfile m_Profile;

        /// <summary>
        /// Selection at each grid level. UpdateDataGrids sets them from the chosen entry's chain,
        /// SelectCodeInGrid fills the next level when a level has exactly one sub-entry, and
        /// GoBackOneGrid reads them to decide where to return.
        /// </summary>
        private CatalogEntry m_CurrentCodeClass;
        private CatalogEntry m_CurrentBaseCode;
        private CatalogEntry m_CurrentCharExt1;
        private CatalogEntry m_CurrentCharExt2;
        private CatalogEntry m_CurrentCharExt3;
        /// <summary>
        /// Deepest selected entry below code class level; null after UpdateDataGrids until
        /// SelectCodeInGrid reaches a base code or lower.
        /// </summary>
        private CatalogEntry m_CurrentOpCode;
        private decimal m_Distance;
        private decimal? m_Length;
        /// <summary>
        /// Time counter of the observation. DisplayOSDInfo stores it with a "PRESET:" prefix, which
        /// Save strips before saving.
        /// </summary>
        private String m_MPEGPosition;
        /// <summary>
        /// Top-level list of code class entries; the first grid is always filled from it.
        /// </summary>
        private List<CatalogEntry> m_catalogCache;
        /// <summary>
        /// Keys of sections touching the inspected node, with an empty first entry; offered by the
        /// section autocomplete while nothing is typed.
        /// </summary>
        private List<string> m_RelatedSectionKeys = new List<string>();
        /// <summary>
        /// The saved observation being edited, or null for a new one. List filtering, prefilling of
        /// placeholder fields, the OSD additions and the distance logic in Save all branch on it.
        /// </summary>
        private IObservation m_EditObservation;
        /// <summary>
        /// List items of the continuous-defect column that carry an Internal value, taken from the
        /// first catalog list found during loading.
        /// </summary>
        public List<ObsParamListItem> ContDefectObsKind { get; private set; }
        /// <summary>
        /// Continuous-defect code 2 of the edited observation; when not blank the COL_ID_CD field
        /// is set to it and disabled.
        /// </summary>
        private string m_EditObservation_cdCode2 = string.Empty;
        /// <summary>
        /// Start observation of a continuous defect being closed; Save demands a larger distance
        /// than its distance or depth.
        /// </summary>
        private IObservation m_StartContDefectObservation;
        private bool m_ObsEntryOk;
        private Color m_RequiredFieldColor;
        /// <summary>
        /// Read from configuration in Reset; when true both clock columns share one graphical
        /// ClockRange control.
        /// </summary>
        private bool m_graphicalClock;
        /// <summary>
        /// Wrappers of every generated control in panel order; keyboard navigation moves through
        /// this list by index.
        /// </summary>
        private List<ParamControlEventHandlers> m_ParamControlsEH = new List<ParamControlEventHandlers>();
        /// <summary>
        /// Every value of the current entry, including fields that have no control such as unit
        /// strings and the second clock of a graphical clock.
        /// </summary>
        private List<StoredField> m_storedFields = new List<StoredField>();
        public bool AutoPicture { get; private set; } = false;

        private ObservationEntryDialog m_ObsDialog;

        /// <summary>
        /// Database context borrowed from the dialog, so ObsDialog must be set before any query
        /// below runs.
        /// </summary>
        WCUSEREntities UserDbContext => m_ObsDialog.UserDbContext;

        private readonly ILogger _logger = Logger.Get<Obs1>(VXComponent.Observation);

        /// <summary>
        /// Cleared once a continuous-defect list has been captured, so checkContDefectChange is not
        /// repeated for later parameters.
        /// </summary>
        private bool m_checkContDefectChange = true;

        /// <summary>
        /// Cleared while an Enter-triggered Save is awaited, so a second Enter during that time
        /// does not start another save.
        /// </summary>
        private bool _canSaveByPressEnter = true;

        /// <summary>
        /// Pairs a generated control with the handlers attached to it. Each setter subscribes the
        /// delegate and remembers it so RemoveEventHandlers can detach it later; only the latest
        /// delegate per event is remembered, so each property should be set at most once.
        /// </summary>
        private class ParamControlEventHandlers {
            public Control ParamControl { get; protected set; }
            private KeyEventHandler m_KeyDown;
            public KeyEventHandler KeyDown { set { m_KeyDown = value; ParamControl.KeyDown += m_KeyDown; } }
            private EventHandler m_SelectedValueChanged;
            /// <summary>
            /// The control must be a ListControl for this setter, and a CheckBox for CheckedChanged
            /// below, or the cast yields null and the subscription throws.
            /// </summary>
            public EventHandler SelectedValueChanged { set { m_SelectedValueChanged = value; (ParamControl as ListControl).SelectedValueChanged += m_SelectedValueChanged; } }
            private EventHandler m_CheckedChanged;
            public EventHandler CheckedChanged { set { m_CheckedChanged = value; (ParamControl as CheckBox).CheckedChanged += m_CheckedChanged; } }
            private CancelEventHandler m_Validating;
            public CancelEventHandler Validating { set { m_Validating = value; ParamControl.Validating += m_Validating; } }
            private EventHandler m_TextChanged;
            public EventHandler TextChanged { set { m_TextChanged = value; ParamControl.TextChanged += m_TextChanged; } }

            public ParamControlEventHandlers(Control control) { ParamControl = control; }

            /// <summary>
            /// Detaches only the handlers that were set and forgets them, so calling it twice does
            /// no harm.
            /// </summary>
            public void RemoveEventHandlers() {
                if (m_KeyDown != null) {
                    ParamControl.KeyDown -= m_KeyDown;
                    m_KeyDown = null;
                }
                if (m_SelectedValueChanged != null) {
                    (ParamControl as ListControl).SelectedValueChanged -= m_SelectedValueChanged;
                    m_SelectedValueChanged = null;
                }
                if (m_CheckedChanged != null) {
                    (ParamControl as CheckBox).CheckedChanged -= m_CheckedChanged;
                    m_CheckedChanged = null;
                }
                if (m_Validating != null) {
                    ParamControl.Validating -= m_Validating;
                    m_Validating = null;
                }
                if (m_TextChanged != null) {
                    ParamControl.TextChanged -= m_TextChanged;
                    m_TextChanged = null;
                }
            }

        }



        //// public
        public CatalogEntry CurrentOpCode { get { return m_CurrentOpCode; } }
        public CatalogEntry TheCodeClass { get { return m_CurrentCodeClass; } }
        /// <summary>
        /// Reads the label, which SelectCodeInGrid sets to the selected code; it is empty after a
        /// reset.
        /// </summary>
        public string TheOpCode { get { return lblOpCode.Text; } }
        public string TheOpText { get { return lblOpCodeText.Text; } }
        public Guid TheOpCodePK { get { return m_CurrentOpCode.Key; } }
        public List<StoredField> GetStoredFields() { return m_storedFields; }
        
        public bool IsTextDisplayedToOSD { get { return _isTextDisplayedToOSD; } }


        /// <summary>
        /// Reads OBS_CD_Code1 of the start observation by reflection and drops the first character
        /// when the code is longer than one character. Example: "S12" gives "12"; a one-character
        /// code is returned unchanged, and no start observation gives an empty string.
        /// </summary>
        public string StartContDefectNumber {
            get {
                string contDefectNumber = string.Empty;
                if (m_StartContDefectObservation != null) {
                    contDefectNumber = Convert.ToString(m_StartContDefectObservation.GetType().GetProperty("OBS_CD_Code1").GetValue(m_StartContDefectObservation, null));
                    if (contDefectNumber.Length > 1) {
                        contDefectNumber = contDefectNumber.Substring(1).Trim();
                    }
                }
                return contDefectNumber;
            }
        }

        public decimal Distance {
            get { return m_Distance; }
            set { m_Distance = value; }
        }

        public String MPEGPosition {
            get { return m_MPEGPosition; }
        }

        public decimal? Length {
            get { return m_Length; }
        }

        internal ObservationEntryDialog ObsDialog { get { return m_ObsDialog; } set { m_ObsDialog = value; } }

        /// <summary>
        /// The setter also pushes the state into the dialog, so every assignment here updates the
        /// dialog's entry state.
        /// </summary>
        public bool ObsEntryOk {
            get { return m_ObsEntryOk; }
            set { m_ObsEntryOk = value; if (m_ObsDialog != null) m_ObsDialog.SetEntryState(value); }
        }

        /// <summary>
        /// Checked by CreateParamControl when filtering the continuous-defect list; set by
        /// InitializeParametersEntry while editing and cleared by Save and ActionOpenContDefect.
        /// </summary>
        public bool OpcodeChangeOnEdit { get; set; }

        /// <summary>
        /// True when either clock value differs from the value captured at edit start or from
        /// CleverScan. A missing clock field yields null, so with no clock fields and a captured
        /// position this reports a change.
        /// </summary>
        public bool WasClockPositionModified =>
            m_storedFields.FirstOrDefault(f => f.CatalogColumnID == "COL_ID_CLK1")?.GetValueInt != _initialiClockPositionFrom ||
            m_storedFields.FirstOrDefault(f => f.CatalogColumnID == "COL_ID_CLK2")?.GetValueInt != _initialClockPositionTo;

        /// <summary>
        /// Adds an auto-sized caption label whose Tag is the parameter (null for the hard-coded
        /// extras) and returns the Y just below it plus padding, where the control goes.
        /// </summary>
        private int AddParameterLabel(string labelText, int currentY, int paddingY, Param codeParam) {
            //// Parameter Description als Label
            Label plblCaption = new Label();
            plblCaption.Tag = codeParam;
            plblCaption.Disposed += ParameterLabel_Disposed;
            plblCaption.MouseDown += ParameterLabel_MouseDown;
            plblCaption.Text = labelText;
            plblCaption.AutoSize = true;
            plblCaption.Visible = true;
            plblCaption.Top = currentY + paddingY;
            if (profileFont != null) {
                plblCaption.Font = profileFont;
            }
            panelParameter.Controls.Add(plblCaption);
            currentY += plblCaption.Height + paddingY;
            return currentY;
        }

        /// <summary>
        /// Removes the label's own handlers when it is disposed, so ClearParameterPanel needs no
        /// separate bookkeeping for labels.
        /// </summary>
        private void ParameterLabel_Disposed(object sender, EventArgs e) {
            Label label = sender as Label;
            if (label != null) {
                label.MouseDown -= ParameterLabel_MouseDown;
                label.Disposed -= ParameterLabel_Disposed;
            }
        }

        /// <summary>
        /// Only a right click on the label of the remarks parameter opens a menu; labels with a
        /// null Tag, such as the hard-coded extras, never do.
        /// </summary>
        private void ParameterLabel_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Right) {
                return;
            }
            Param codeParam = (sender as Label).Tag as Param;
            //// Context Menu mit Edit Code Parameter for selection List                        
            if (codeParam == null) {
                return;
            }
            if (codeParam.Column_ID == "COL_ID_REMARKS") {
                ContextMenu aContextMenu = new ContextMenu();
                MenuItem popupEditRemarks = aContextMenu.MenuItems.Add(Translation.Txt(CLASS_NAME, "ParameterLabelRemarks_Edit", "Edit list"), new EventHandler(PopupMenuEditRemarksList_Click));
                popupEditRemarks.Tag = codeParam;
                popupEditRemarks.Visible = true;
                aContextMenu.Show((Control)sender, e.Location);
            }
        }

        /// <summary>
        /// One list file per catalog and column in the configuration folder; catalog Main and
        /// column COL_ID_REMARKS give "Main_COL_ID_REMARKS.txt".
        /// </summary>
        private string RemarksTextFileName(Param codeParam) {
            return Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, m_Catalog.Name + "_" + codeParam.Column_ID + ".txt");
        }

        /// <summary>
        /// Opens the list editor for that file; the remarks combo only picks up the new lines when
        /// its parameter panel is built again.
        /// </summary>
        private void PopupMenuEditRemarksList_Click(object sender, EventArgs e) {
            Param codeParam = (sender as MenuItem).Tag as Param;
            if (codeParam == null) {
                return;
            }
            using (EditObservationRemarksListDialog dlg = new EditObservationRemarksListDialog(RemarksTextFileName(codeParam))) {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Fügt einen Store-Field hinzu und gibt es ggf im panelParameter aus.
        /// </summary>
        /// <param name="storedField"></param>
        private void AddStoredField(StoredField storedField, ParamControlEventHandlers paramControlEH = null) {
            // Every field is kept for saving and preview, but only fields given a wrapper also get
            // a control in the panel and a place in keyboard navigation.
            m_storedFields.Add(storedField);
            if (paramControlEH != null) {
                if (profileFont != null) {
                    paramControlEH.ParamControl.Font = profileFont;
                }
                panelParameter.Controls.Add(paramControlEH.ParamControl);
                m_ParamControlsEH.Add(paramControlEH);
            }

        }

        /// <summary>
        /// Detaches the tracked handlers, disposes every panel control, clears field lists and
        /// marks the entry as not OK; it also stops any OSD timer, because a new code invalidates
        /// the text shown.
        /// </summary>
        private void ClearParameterPanel() {
            foreach(ParamControlEventHandlers paramControlEventHandlers in m_ParamControlsEH) {
                paramControlEventHandlers.RemoveEventHandlers();
            }
            // A copy of the controls is iterated because disposing a control removes it from the
            // collection being walked.
            foreach (Control c in panelParameter.Controls.Cast<Control>().ToList()) {
                c.Dispose();
            }
            panelParameter.Controls.Clear();
            m_ParamControlsEH.Clear();
            m_storedFields.Clear();
            ObsEntryOk = false;

            if (_osdDisplayTimerManager != null) {
                _osdDisplayTimerManager.OSDTextVisibilityChanged -= OnOSDTextVisibilityChanged;
                _osdDisplayTimerManager.Dispose();
                _osdDisplayTimerManager = null;
            }
        }

        /// <summary>
        /// Neuer Catalog.
        /// </summary>
        public void LoadFromCatalogHelper(CatalogHelper catalogHelper) {
            // Sets the catalog and starts its profile before building entries, because parameter
            // list classes are resolved against that profile.
            m_CatalogHelper = catalogHelper;
            m_Catalog = m_CatalogHelper.Catalog;
            m_Profile = m_Catalog.StartProfile();
            CreateCatalogEntries();
        }

        /// <summary>
        /// Only node inspections get related sections: non-deleted sections whose from or to node
        /// is the inspected node. For other inspections the previous list stays as it is.
        /// </summary>
        public void FindRelatedSectionKeys() {
            IObjectInspection inspection = m_ObsDialog.ParentInspection;
            NODINSP parentNodeInspection = inspection as NODINSP;
            if (parentNodeInspection == null) {
                return;
            }

            m_RelatedSectionKeys = UserDbContext
                .SECTION
                .Where(s => s.OBJ_Deleted == null && (s.OBJ_FromNode_REF == parentNodeInspection.INS_Node_FK || s.OBJ_ToNode_REF == parentNodeInspection.INS_Node_FK))
                .Select(s => s.OBJ_Key).ToList();
            //// Add empty entry
            m_RelatedSectionKeys.Insert(0, "");
        }

        /// <summary>
        /// GUID lookup wins; the code is used only when there is no GUID or it is unknown. Both
        /// missing gives null.
        /// </summary>
        private CatalogEntry GetCatalogEntry(string opCode, Guid? opCodePK) {

            CatalogEntry catalogEntry = null;
            if (opCodePK != null) {
                m_CatalogEntryByGuid.TryGetValue((Guid)opCodePK, out catalogEntry);
            }
            if (catalogEntry == null && opCode != null) {
                m_CatalogEntryByCode.TryGetValue(opCode, out catalogEntry);
            }
            return catalogEntry;
        }

        /// <summary>
        /// Unknown codes are ignored, leaving the current grids and parameters untouched.
        /// </summary>
        public void OpenCode(string opCode, Guid? opCodePK) {
            CatalogEntry catalogEntry = GetCatalogEntry(opCode, opCodePK);
            if (catalogEntry == null) {
                return;
            }
            UpdateDataGrids(catalogEntry);
        }

        /// <summary>
        /// Returns an empty string for unknown keys instead of null.
        /// </summary>
        public string GetToolTipText(Guid codePK) {
            CatalogEntry catalogEntry = GetCatalogEntry(null, codePK);
            if (catalogEntry == null) {
                return "";
            }
            return catalogEntry.Tooltip;
        }

        /// <summary>
        /// Code bezogen auf einen Datagrid festlegen. Ein weiteres Datagrid aktivieren, wenn es SubCodes gibt.
        /// </summary>
        /// <param name="catalogEntry"></param>
        /// <param name="datagrid"></param>
        /// <param name="datagridSubEntries"></param>
        /// <param name="nextCurrent"></param>
        /// <param name="updateCurrentOpCode"></param>
        private void SelectCodeInGrid(CatalogEntry catalogEntry, DataGridView datagrid, DataGridView datagridSubEntries, ref CatalogEntry nextCurrent, bool updateCurrentOpCode = true) {
            // A null entry means this level is not selected, so the next grid is hidden and
            // nothing else changes.
            if (catalogEntry == null) {
                if (datagridSubEntries != null) {
                    datagridSubEntries.Visible = false;
                }
                return;
            }
            datagrid.Tag = catalogEntry.RowNr;
            // False only for the code class level, so a code class never becomes the op code.
            if (updateCurrentOpCode) {
                m_CurrentOpCode = catalogEntry;
                lblOpCode.Text = catalogEntry.Code;
            }            
            if (catalogEntry.SubEntries != null) {
                datagridSubEntries.Visible = true;
                datagridSubEntries.BringToFront();
                FillDataGrid(datagridSubEntries, catalogEntry.SubEntries);                            
                datagridSubEntries.Focus();

                if (catalogEntry.SubEntries.Count == 1) {
                    nextCurrent = catalogEntry.SubEntries[0];
                }
                // A lone virtual base code is selected and its grid hidden, so the user goes
                // straight from code class to its characterizations.
                if (datagridSubEntries == datagridBaseCode && catalogEntry.SubEntries.Count == 1 && nextCurrent.Virtual) {
                    datagridBaseCode.Visible = false;
                }
            }
            else {
                // Reaching a leaf builds the parameter panel; no deeper grid applies, so it is
                // hidden.
                InitializeParametersEntry(catalogEntry);
                if (datagridSubEntries != null) {
                    datagridSubEntries.Visible = false;
                }
            }
        }

        /// <summary>
        /// Builds the parameter panel for a leaf entry. Controls are stacked from Y 0 with 3 pixel
        /// padding and tab indexes from 1001 upward, in catalog parameter order followed by the
        /// hard-coded extras. Prefilling from the edited observation, ScanEx and CleverScan comes
        /// after all controls exist, and the op text and OK state are computed last.
        /// </summary>
        private void InitializeParametersEntry(CatalogEntry catalogEntry) {
            int paddingY = 3;
            int tabIndex = 1000;
            int currentY = 0;

            List<Param> codeParams = catalogEntry.Params??new List<Param>();
            bool clockAdded = false;

            foreach (Param codeParam in codeParams) {                
                // Matched case-insensitively by prefix, so both COL_ID_CLK1 and COL_ID_CLK2 count
                // as clock columns.
                bool clockColumn = codeParam.Column_ID.ToUpper().StartsWith("COL_ID_CLK");

                var nodeControlSystem = catalogEntry.Clock1?.ClockType ?? 0;

            // With the graphical clock, the first clock column creates one ClockRange for both
            // clock parameters and every later clock column is skipped.
            if (clockColumn && m_graphicalClock) {
                    if (!clockAdded) {
                        var clockVisible = true;
                        tabIndex++;
                        currentY += 12;
                    
                        var clockRange = new ClockRange(nodeControlSystem);
                        // The 12-to-12 mark is offered only when the entry has both clock
                        // parameters.
                        clockRange.HasMark_12_12 = (catalogEntry.Clock1 != null && catalogEntry.Clock2 != null);
                        clockRange.NextPreviousControl = ParamControl_KeyDown;                     
                        var clockControlEH = new ParamControlEventHandlers(clockRange);
                        clockControlEH.TextChanged = ParamControlText_TextChanged;
                        // No KeyDown is attached here; navigation keys come through
                        // NextPreviousControl instead, and the clock keeps its own width.
                        clockControlEH = ModifyParamControl(clockControlEH, catalogEntry.Clock1.Mandatory, clockVisible, currentY, tabIndex, false, clockControlEH.ParamControl.Width);

                        var storedFieldGraphicClock1 = new StoredFieldGraphicClock();
                        storedFieldGraphicClock1.CatalogParam = catalogEntry.Clock1;
                        storedFieldGraphicClock1.GuiControl = clockRange;
                        AddStoredField(storedFieldGraphicClock1, clockControlEH);

                        if (catalogEntry.Clock2 != null) {
                            var storedFieldGraphicClock2 = new StoredFieldGraphicClock();
                            storedFieldGraphicClock2.CatalogParam = catalogEntry.Clock2;
                            storedFieldGraphicClock2.GuiControl = clockRange;
                            // Both clock fields point at the same ClockRange and tell which value
                            // they hold by their own column.
                            AddStoredField(storedFieldGraphicClock2, null); // add only Catalog Param (and not Control)
                        }
                        currentY += (clockControlEH.ParamControl.Height + paddingY);
                        clockAdded = true;
                    }
                    continue;
                }
                                
                StoredField storedField = new StoredField(codeParam);
                string labelText = codeParam.Caption;
                // Without the graphical clock, clock columns get normal controls and their prefix
                // and suffix added to the caption.
                if (clockColumn) {
                    labelText += String.Format(" ({0} x {1})", codeParam.Prefix, codeParam.Suffix);
                }
                //// Kurzbezeichnung + Range + Unit
                if (codeParam.DataType != "BOL" && codeParam.RangeFrom != codeParam.RangeTo) {
                    string rangeFmt = string.IsNullOrWhiteSpace(codeParam.DisplayFmt) ? null : codeParam.DisplayFmt;
                    labelText += String.Format("\r\n({0} - {1})", codeParam.RangeFrom.ToString(rangeFmt), codeParam.RangeTo.ToString(rangeFmt));
                }
                if (!string.IsNullOrWhiteSpace(codeParam.Unit)) {
                    labelText += " (" + codeParam.Unit + ")";
                    string unitColumnID;
                    // When the parameter has a unit column, a field without control keeps the unit
                    // text so it travels with the other values; SetParameters uses it to convert
                    // dist= values.
                    if (storedField.TryUnitColumnID(out unitColumnID)) {
                        StoredFieldFixedString storedFieldFixedString = new StoredFieldFixedString();
                        storedFieldFixedString.CatalogColumnID = unitColumnID;
                        storedFieldFixedString.Value = codeParam.Unit;
                        AddStoredField(storedFieldFixedString);
                    }
                }
                if (codeParam.DataType == "DEC" && codeParam.Precision > 0) {
                    labelText += " (" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + new string('#', codeParam.Precision) + ")";
                }
                bool visible = codeParam.Visible;
                int currentYBefore = currentY;
                if(visible) {
                    currentY = AddParameterLabel(labelText, currentY, paddingY, codeParam);
                    tabIndex++;
                }
                ParamControlEventHandlers paramControlEH = CreateParamControl(codeParam, currentY, tabIndex);
                // If the parameter is no longer visible once its control is built, the label just
                // added, which is the last panel control, is removed again and Y is restored.
                if (visible && !codeParam.Visible) {  //// RESTORE TO BEFORE LABLE AND TABINDEX ADDITION
                    currentY = currentYBefore;
                    panelParameter.Controls.RemoveAt(panelParameter.Controls.Count - 1);
                }
                storedField.GuiControl = paramControlEH.ParamControl;
                AddStoredField(storedField, paramControlEH);
                if (codeParam.Visible) {
                    currentY += (paramControlEH.ParamControl.Height + paddingY);
                }
                // These placeholders prefill from the edited observation; for a new observation
                // the Set methods find nothing to copy.
                if (storedField.CatalogParam.Placeholder == "@CON") {
                    SetNodeEntryField(paramControlEH);
                } else if (storedField.CatalogParam.Placeholder == "@PIPEREF") {
                    SetPLRField(paramControlEH);
                } else if (storedField.CatalogParam.Placeholder == "@NODE") {
                    SetConnectedNodeField(paramControlEH);
                }
                // Every field re-checks the OK state on losing focus; this handler is not tracked
                // in m_ParamControlsEH and lives as long as the control.
                storedField.GuiControl.LostFocus += (s, e) => {
                    CheckObsEntryOk();
                };
            }

            // The hard-coded extras continue below the catalog parameters with the same running
            // tab index.
            InitializeParametersEntry_AddHardcodedItems(catalogEntry, tabIndex, currentY, paddingY);
            
            // EditObservation's own OpenCode call also reaches here, so after loading an edit the
            // flag is already true and stays so until Save or ActionOpenContDefect clears it.
            if (m_EditObservation != null) {
                //// create anew if Entry manually changed tag.
                OpcodeChangeOnEdit = true;
            }
            
            //// FOCUS FIRST PARAM CONTROL   
            foreach (ParamControlEventHandlers paramControlEventHandlers in m_ParamControlsEH) {
                // Focus goes to the first visible control in panel order, hidden fields being
                // skipped.
                if (paramControlEventHandlers.ParamControl.Visible) {
                    paramControlEventHandlers.ParamControl.Focus();
                    break;
                }
            }

            // An observation selected in ScanEx brings its clock range into the new panel.
            if (ScanExInteraction.IsObservationSelected) {
                UpdateClockPositionScanEx(Convert.ToInt32(ScanExInteraction.CurrentMinClockPosition), Convert.ToInt32(ScanExInteraction.CurrentMaxClockPosition), Convert.ToInt32(ScanExInteraction.CurrentClockPosition));
            }

            ////Take over the clock position from CleverScan.
            var _cleverScanObservationInfo = ObsDialog.CleverScanObservationInfo;
            // CleverScan clock positions are applied last, so they override any ScanEx clock set
            // just before.
            if (_cleverScanObservationInfo != null)
                UpdateClockPosition(_cleverScanObservationInfo.ClockPositionFrom, _cleverScanObservationInfo.ClockPositionTo);

            // The entry's picture flag is exposed for the dialog once the parameters are ready.
            AutoPicture = catalogEntry.AutoPicture;
            SetOpText();
            CheckObsEntryOk();
        }

        /// <summary>
        /// Range when both clock fields hold a value, Point when only one does, None when neither
        /// does or no clock field exists. The column id comparison ignores case.
        /// </summary>
        public ObservationClockType GetObservationClockType() {
            bool clockPos1Exists = m_storedFields.FirstOrDefault(sf => sf.CatalogColumnID.Equals("COL_ID_CLK1", StringComparison.InvariantCultureIgnoreCase))?.GetValueInt != null;            
            bool clockPos2Exists = m_storedFields.FirstOrDefault(sf => sf.CatalogColumnID.Equals("COL_ID_CLK2", StringComparison.InvariantCultureIgnoreCase))?.GetValueInt != null;
            if (clockPos1Exists && clockPos2Exists) {
                return ObservationClockType.Range;
            }
            if (clockPos1Exists || clockPos2Exists) {
                return ObservationClockType.Point;
            }
            return ObservationClockType.None;
        }

        /// <summary>
        /// IF Observation is PLR-> set existing Observation Section into Dropdown     
        /// </summary>
        /// <param name="paramControlEH"></param>
        private void SetPLRField(ParamControlEventHandlers paramControlEH) {

            // Fills the section reference from the edited observation's OBS_O1_Value, node
            // observations first and then section observations; a new observation leaves the box
            // empty.
            ComboBox ctrPLRField = (ComboBox)paramControlEH.ParamControl;

            NODOBS nobs = m_EditObservation as NODOBS;
            if (nobs != null && !string.IsNullOrEmpty(nobs.OBS_O1_Value)) {
                ctrPLRField.Text = nobs.OBS_O1_Value;
                return;
            }

            SECOBS secobs = m_EditObservation as SECOBS;
            if (secobs != null && !string.IsNullOrEmpty(secobs.OBS_O1_Value)) {
                ctrPLRField.Text = secobs.OBS_O1_Value;   
            }
            return;
        }

        /// <summary>
        /// IF Observation has a Connected Node-> set existing Node into Textbox
        /// </summary>
        /// <param name="paramControlEH"></param>
        private void SetConnectedNodeField(ParamControlEventHandlers paramControlEH) {
            // Same as SetPLRField but with OBS_O2_Value as the source.
            ComboBox ctrPLRField = (ComboBox)paramControlEH.ParamControl;

            NODOBS nobs = m_EditObservation as NODOBS;
            if (nobs != null && !string.IsNullOrEmpty(nobs.OBS_O2_Value)) {
                ctrPLRField.Text = nobs.OBS_O2_Value;
                return;
            }

            SECOBS secobs = m_EditObservation as SECOBS;
            if (secobs != null && !string.IsNullOrEmpty(secobs.OBS_O2_Value)) {
                ctrPLRField.Text = secobs.OBS_O2_Value;
            }
        }

        /// <summary>
        /// IF the section observation has a connection entry (OBS_Entry_REF) or a lateral section,
        /// set the connected node into the Combobox
        /// </summary>
        /// <param name="paramControlEH"></param>
        private void SetNodeEntryField(ParamControlEventHandlers paramControlEH) {

            // Only edited section observations are filled. The connected node is sought first
            // through the connector extraction service on the entry node, then through a lateral
            // section ending at that node, then through the observation's free lateral section;
            // the upstream node of the section found is shown. Without a match the text is
            // cleared.
            ComboBox ctrNodeEntryField = (ComboBox)paramControlEH.ParamControl;            

            IObservation editObservation = m_EditObservation;
            SECOBS obs = editObservation as SECOBS;
            if (obs == null) {
                return;
            }

            Guid? usNodeId = null;
            SECTION connectedSection = null;

            //// Get current node (if on connection, else if on MS connection)
            if (obs.OBS_Entry_REF != null) {
                // OBS_Entry_REF is the key of a node; when that node yields a connection, its key
                // is shown and the search stops.
                NODE currentNode = UserDbContext.NODE.FirstOrDefault(x => x.OBJ_PK == obs.OBS_Entry_REF);

                if (currentNode != null) {
                    var connectorModel = new AutoCreateConnectionsExtractConnectionFromConnectorModel { Connector = currentNode };
                    AutoCreateLateralsService.ExecuteExtractConnectionNodeFromConnector(WCProject.CurrentProject.UserDatabase, connectorModel);
                    if (connectorModel.Connection != null) {
                        ctrNodeEntryField.Text = connectorModel.Connection.OBJ_Key;
                        return;
                    }
                }

                //// Connected section: Section with node in to node
                connectedSection = UserDbContext.SECTION.Where(x => x.OBJ_ToNode_REF == obs.OBS_Entry_REF && x.OBJ_Type == "LAT").FirstOrDefault();
            }

            // The free lateral section is used only when no lateral ending at the entry node was
            // found.
            if (connectedSection == null) {
                //// Connected section: Free lateral section
                if (obs.OBS_LateralSection_REF != null) {
                    connectedSection = UserDbContext.SECTION.Where(x => x.OBJ_PK == obs.OBS_LateralSection_REF).FirstOrDefault();
                }
            }

            // The connected node is the from node of the section found.
            if (connectedSection != null) {
                usNodeId = connectedSection.OBJ_FromNode_REF;
            }

            if (usNodeId == null) {
                ctrNodeEntryField.Text = null;
                return;
            }

            ctrNodeEntryField.Text = UserDbContext.NODE.Where(x => x.OBJ_PK == usNodeId).Select(x => x.OBJ_Key).FirstOrDefault();
        }

        /// <summary>
        /// Clock values as they were when editing began or CleverScan supplied them;
        /// WasClockPositionModified compares the current values with these.
        /// </summary>
        int? _initialiClockPositionFrom;
        int? _initialClockPositionTo;

        /// <summary>
        /// Called with CleverScan data so that later clock changes can be detected against what the
        /// scanner proposed.
        /// </summary>
        internal void SetInitialClockPosition(CleverScanObservationInfo cleverScanObservationInfo) {
            _initialiClockPositionFrom = cleverScanObservationInfo.ClockPositionFrom;
            _initialClockPositionTo = cleverScanObservationInfo.ClockPositionTo;
        }

        /// <summary>
        /// REGULAR OUTPUT
        /// Erstellung der Eingabefelder für RateParameter.
        /// </summary>
        /// <param name="codeParam"></param>
        /// <param name="currentY"></param>
        /// <param name="tabIndex"></param>
        /// <returns></returns>
        private ParamControlEventHandlers CreateParamControl(Param codeParam, int currentY, int tabIndex) {
            // Builds the control matching the parameter, then places it with the parameter's own
            // mandatory and visible flags.
            var paramControlEH = CreateParamControl(codeParam);
            return ModifyParamControl(paramControlEH, codeParam.Mandatory, codeParam.Visible, currentY, tabIndex);
        }

        /// <summary>
        /// Hidden controls get no position, width, tab index or required color; they still keep the
        /// KeyDown handler and stay in the navigation list, which skips them as not visible.
        /// </summary>
        private ParamControlEventHandlers ModifyParamControl(ParamControlEventHandlers paramControlEH, bool mandatory, bool visible, int currentY, int tabIndex, bool addKeyDown = true, int width = 200) {
            //// ADD RETURN + CURSOR HANDLING
            if (addKeyDown) {
                paramControlEH.KeyDown = ParamControl_KeyDown;
            }
            Control paramControl = paramControlEH.ParamControl;
            paramControl.Visible = visible;
            if (visible) {
                paramControl.TabIndex = tabIndex;
                paramControl.Width = width;
                paramControl.Top = currentY;
                paramControl.Left = 1;
                if (mandatory) {
                    paramControl.BackColor = m_RequiredFieldColor;
                }
            }
            return paramControlEH;
        }

        /// <summary>
        /// Creates the entry control of a catalog parameter depending on its placeholder, list class and data type.
        /// </summary>
        /// <param name="codeParam"></param>
        /// <returns></returns>
        private ParamControlEventHandlers CreateParamControl(Param codeParam) {

            // Builds the input control for a parameter. Checks run in a fixed order and the first
            // match wins: JSWA node type images, @CON, boolean, list class (clock columns
            // excluded), @PIPEREF, @NODE, remarks with a predefined list, INT/DEC/DAT, and finally
            // a plain text editor. A boolean parameter with a list class therefore still gets a
            // checkbox.
            ParamControlEventHandlers paramControlEH;

            // JSWA Additional Control
            // -------------------------------------------------            
            if (m_Catalog.BaseType == "JSWA" && codeParam.Placeholder != null && codeParam.Placeholder.ToUpperInvariant().Equals("@NODETYPE")) {
                // For JSWA catalogs the node type is picked from a fixed image list whose first
                // item, an empty value with a blank image, stands for nothing selected;
                // CheckObsEntryOk treats that value as unselected.
                var icb = new ImageComboBox(new List<ImageSelectionListItem>() {                    
                    new ImageSelectionListItem("", new Bitmap(48,48)),
                    new ImageSelectionListItem("HCS30", global::ValvaRia.SharedResources.Resources.TryToLoadFromResources("JSWA_NodeType_HCS30")),
                    new ImageSelectionListItem("HCS35", global::ValvaRia.SharedResources.Resources.TryToLoadFromResources("JSWA_NodeType_HCS35")),
                    new ImageSelectionListItem("HCS50", global::ValvaRia.SharedResources.Resources.TryToLoadFromResources("JSWA_NodeType_HCS50")),
                    new ImageSelectionListItem("HCC5", global::ValvaRia.SharedResources.Resources.TryToLoadFromResources("JSWA_NodeType_HCC5")),
                    new ImageSelectionListItem("HCC15", global::ValvaRia.SharedResources.Resources.TryToLoadFromResources("JSWA_NodeType_HCC15")),
                    new ImageSelectionListItem("HCC20", global::ValvaRia.SharedResources.Resources.TryToLoadFromResources("JSWA_NodeType_HCC20")),
                    new ImageSelectionListItem("SMPUB", global::ValvaRia.SharedResources.Resources.TryToLoadFromResources("JSWA_NodeType_SMPUB")),
                    new ImageSelectionListItem("SMPRIV", global::ValvaRia.SharedResources.Resources.TryToLoadFromResources("JSWA_NodeType_SMPRIV")),
                    new ImageSelectionListItem("RMPUB", global::ValvaRia.SharedResources.Resources.TryToLoadFromResources("JSWA_NodeType_RMPUB")),
                    new ImageSelectionListItem("RMPRIV", global::ValvaRia.SharedResources.Resources.TryToLoadFromResources("JSWA_NodeType_RMPRIV")),
                }, "Image", "Value");

                paramControlEH = new ParamControlEventHandlers(icb);
                paramControlEH.SelectedValueChanged = ParamControl_SetOpText_CheckOk;
                paramControlEH.Validating = ParamControl_SetOpText_CheckOk;

                var cb = (ComboBox)paramControlEH.ParamControl;
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                // No item is selected initially, and no default is applied to this control.
                cb.SelectedIndex = -1;

                return paramControlEH;
            }

            // Connected Node?
            // -------------------------------------------------            
            if (codeParam.Placeholder == "@CON") {
                // The autocomplete asks for one more node than it displays, 16 for a limit of 15,
                // through GetFirstMatchingConnectionNodes.
                codeParam["PX_Visible"] = true;
                var autoCompleteControl = new AutoCompleteControl();
                autoCompleteControl.ClearTextOnDelete = true;
                autoCompleteControl.MaximumNumberOfItemsToDisplay = 15;
                autoCompleteControl.OnAutoCompleteSourceUpdate = text => {
                    var toReturn = new List<KeyValuePair<string, string>>();
                    toReturn.AddRange(GetFirstMatchingConnectionNodes(text, autoCompleteControl.MaximumNumberOfItemsToDisplay + 1));
                    return toReturn;
                };

                paramControlEH = new ParamControlEventHandlers(autoCompleteControl);
                return paramControlEH;
            }

            //// Boolean Handling
            //// -------------------------------------------------
            if(codeParam.DataType == "BOL") {                
                // A checkbox counts as filled in CheckObsEntryOk whatever its state, and a default
                // of "0" leaves it unchecked.
                paramControlEH = new ParamControlEventHandlers(new CheckBoxFocus()); // do not use Ultra Checkbox --> CheckedChanged Error
                paramControlEH.CheckedChanged = ParamControl_SetOpText_CheckOk;
                SetParamDefaultValue(paramControlEH.ParamControl, codeParam);
                return paramControlEH;
            }

            //// Combobox?
            ListClass codeParamListClass = codeParam.ListClass(m_Profile);
            // Clock columns are left out here, so they never become list combos even if the
            // catalog gives them a list class.
            if (codeParamListClass != null && !codeParam.Column_ID.ToUpperInvariant().Equals("COL_ID_CLK1") && !codeParam.Column_ID.ToUpperInvariant().Equals("COL_ID_CLK2")) {
                // The lambda supplies the catalog's own list sorted by sort order to
                // CatalogTemplateUserListModifier.
                var listItems = CatalogTemplateUserListModifier.CheckAndReplaceListItems(m_Catalog.Key, codeParamListClass, () => codeParamListClass.ListItems(CatalogSortOrder.BySortOrder));

                // A hidden parameter with a default gets no list and falls through to the TextBox
                // branch, which just carries the default text.
                if (!string.IsNullOrWhiteSpace(codeParam.Default) && !codeParam.Visible) {
                    listItems = null;
                }

                // May narrow the COL_ID_QUANT3 list; an empty result also leads to the TextBox
                // branch.
                listItems = ModifyListItemsForContinuousDefects(listItems, codeParam);
                if (listItems != null && listItems.Length > 0) {

                    if (codeParam.Column_ID == "COL_ID_CD") {
                        // For a new observation, an edit without continuous-defect code 2, or an
                        // edit whose code was reselected, only items whose Internal value is "1"
                        // or null are offered.
                        if (m_EditObservation == null || string.IsNullOrEmpty(m_EditObservation_cdCode2) || OpcodeChangeOnEdit) {
                            listItems = listItems.Where(i => i.Internal == "1" || i.Internal == null).ToArray();
                        }
                    }

                    // The combo shows each item's Caption; no value member is passed, so
                    // SelectedItem is the list item itself.
                    paramControlEH = new ParamControlEventHandlers(new MandatoryComboBox(listItems, codeParam.Mandatory, "Caption", null));
                    paramControlEH.SelectedValueChanged = ParamControl_SetOpText_CheckOk;
                    paramControlEH.Validating = ParamControl_SetOpText_CheckOk;
                    var cb = (ComboBox)paramControlEH.ParamControl;
                    cb.DropDownStyle = ComboBoxStyle.DropDownList;
                    cb.AutoCompleteSource = AutoCompleteSource.ListItems;
                    cb.AutoCompleteMode = AutoCompleteMode.Append;
                    cb.SelectedIndex = -1;
                    SetParamDefaultValue(paramControlEH.ParamControl, codeParam);
                    return paramControlEH;
                }
                else {
                    // A list class without items still yields a free-text box, which also carries
                    // a hidden parameter's default.
                    paramControlEH = new ParamControlEventHandlers(new TextBox());
                    paramControlEH.TextChanged = ParamControlText_TextChanged;
                    SetParamDefaultValue(paramControlEH.ParamControl, codeParam);
                    return paramControlEH;
                }
            }

            // Sewer is connected to Section?
            // -------------------------------------------------
            if (codeParam.Placeholder == "@PIPEREF") {
                var autoCompleteControl = new AutoCompleteControl();
                autoCompleteControl.ClearTextOnDelete = true;
                autoCompleteControl.MaximumNumberOfItemsToDisplay = 15;
                autoCompleteControl.OnAutoCompleteSourceUpdate = text => {
                    var toReturn = new List<KeyValuePair<string, string>>();
                    toReturn.AddRange(GetFirstMatchingSections(text, autoCompleteControl.MaximumNumberOfItemsToDisplay + 1));
                    return toReturn;
                };
                // Unlike @CON, this autocomplete fills its source right away.
                autoCompleteControl.InitializeSource();

                paramControlEH = new ParamControlEventHandlers(autoCompleteControl);
                // Choosing a section looks up its other end and writes that node key into the
                // COL_ID_OTHER2 field.
                paramControlEH.SelectedValueChanged = PLRSectionChanged;
                return paramControlEH;
            }

            // Sewer is connected to Node?
            // -------------------------------------------------
            if (codeParam.Placeholder == "@NODE") {
                var autoCompleteControl = new AutoCompleteControl();
                autoCompleteControl.ClearTextOnDelete = true;
                autoCompleteControl.MaximumNumberOfItemsToDisplay = 15;
                autoCompleteControl.OnAutoCompleteSourceUpdate = text => {
                    var toReturn = new List<KeyValuePair<string, string>>();
                    toReturn.AddRange(GetFirstMatchingNodes(text, autoCompleteControl.MaximumNumberOfItemsToDisplay + 1));
                    return toReturn;
                };
                autoCompleteControl.InitializeSource();

                paramControlEH = new ParamControlEventHandlers(autoCompleteControl);
                return paramControlEH;
            }

            // 3.5.2 Predefined Entries Remarks
            // -------------------------------------------------
            if (codeParam.Column_ID == "COL_ID_REMARKS") {
                // Remarks get a combo editor only when the list file has lines; it still allows
                // free text up to the parameter length, keeps the caption in Tag for the editor
                // dialog title and gets a ".." button.
                IEnumerable<string> predefinedRemarks = EditObservationRemarksListDialog.ReadRemarkLines(RemarksTextFileName(codeParam));
                if (predefinedRemarks != null && predefinedRemarks.Any()) {
                    var editor = new UltraComboEditor();
                    editor.Items.AddRange(predefinedRemarks.Select(i => new Infragistics.Win.ValueListItem(i, i)).ToArray());
                    editor.Tag = codeParam.Caption;
                    editor.MaxLength = codeParam.Length;
                    AddEditorButton(editor);

                    paramControlEH = new ParamControlEventHandlers(editor);
                    paramControlEH.TextChanged = ParamControlText_TextChanged;
                    SetParamDefaultValue(paramControlEH.ParamControl, codeParam);
                    return paramControlEH;
                }
            }

            // REGULAR Integer/Decimal/Date Entry
            // -------------------------------------------------
            if (codeParam.DataType == "INT" || codeParam.DataType == "DEC" || codeParam.DataType == "DAT") {
                // Each of the three types gets its validating text box, which CheckObsEntryOk asks
                // through IsValid when the field is mandatory.
                Control control = null;
                if (codeParam.DataType == "INT") {
                    control = new TextBoxValidateInteger();
                }
                else if (codeParam.DataType == "DEC") {
                    control = new TextBoxValidateNumeric();
                }
                else if (codeParam.DataType == "DAT") {
                    control = new TextBoxValidateDate();
                }
                paramControlEH = new ParamControlEventHandlers(control);
                paramControlEH.TextChanged = ParamControlText_TextChanged;
                // Equal range bounds mean no range; for INT and DEC a real range is passed with
                // the step size, the INT control being handled through the TextBoxValidateNumeric
                // type as well.
                if (codeParam.RangeFrom != codeParam.RangeTo) {
                    if (codeParam.DataType == "INT" || codeParam.DataType == "DEC") {
                        (paramControlEH.ParamControl as TextBoxValidateNumeric).SetValueRestrictions(codeParam.RangeFrom, codeParam.RangeTo, codeParam.Steps);
                    }
                }
                // Decimal places are enforced only for DEC with a positive precision.
                if (codeParam.DataType == "DEC" && codeParam.Precision > 0) {
                    (paramControlEH.ParamControl as TextBoxValidateNumeric).setPrecision(codeParam.Precision);
                }
                SetParamDefaultValue(paramControlEH.ParamControl, codeParam);
                return paramControlEH;
            }

            //// REGULAR Text Entry / Setup Text Box
            //// -------------------------------------------------          
            paramControlEH = new ParamControlEventHandlers(new UltraTextEditor());
            // The text editor's length follows the parameter, and its caption goes into Tag for
            // the editor dialog title.
            paramControlEH.TextChanged = ParamControlText_TextChanged;
            var tb = (UltraTextEditor)paramControlEH.ParamControl;
            tb.MaxLength = codeParam.Length;
            tb.Text = "";
            tb.Tag = codeParam.Caption;
            SetParamDefaultValue(paramControlEH.ParamControl, codeParam);
            var storedField = new StoredField(codeParam);
            // A StoredField is built here only to learn the database column; memo fields get the
            // ".." button for a larger editor.
            if (storedField.DatabaseColumnID == "OBS_Memo") {
                AddEditorButton(tb);
            }
            return paramControlEH;
        }

        /// <summary>
        /// Sets the node at the far end of the chosen section into the COL_ID_OTHER2 field. Nothing
        /// changes for an unknown or deleted section, for section inspections, or when neither end
        /// of the section is the inspected node.
        /// </summary>
        private void PLRSectionChanged(object sender, EventArgs e) {
            var control = sender as ComboBox;
            if (control == null) {
                return;
            }
            var plrSectionKey = control.Text;

            SECTION plrSection = UserDbContext.SECTION.Where(s => s.OBJ_Deleted == null && s.OBJ_Key == plrSectionKey).FirstOrDefault();
            if (plrSection == null) {
                return;
            }
            Guid? connectedNodePK = null;

            var parentNodeInspection = m_ObsDialog.ParentInspection as NODINSP;
            if (parentNodeInspection == null) {
                return;
            }

            Guid nodeFK = parentNodeInspection.INS_Node_FK;
            // The inspected node may be either end, so the other end is taken; a section from the
            // inspected node to node B yields B.
            if (plrSection.OBJ_FromNode_REF == nodeFK) {
                connectedNodePK = plrSection.OBJ_ToNode_REF;
            }
            else if (plrSection.OBJ_ToNode_REF == nodeFK) {
                connectedNodePK = plrSection.OBJ_FromNode_REF;
            }
            if (connectedNodePK == null) {
                return;
            }

            var connectedNode = UserDbContext.NODE.Where(n => n.OBJ_Deleted == null && n.OBJ_PK == connectedNodePK).FirstOrDefault();
            var connectedNodeKey = connectedNode?.OBJ_Key;
            if (string.IsNullOrEmpty(connectedNodeKey)) {
                return;
            }

            // Only the first field with column COL_ID_OTHER2 is set; its control is handled as a
            // ComboBox.
            foreach (StoredField storedField in m_storedFields) {
                //// Search for "COL_ID_OTHER2"
                if (storedField.CatalogColumnID == "COL_ID_OTHER2") {
                    ((ComboBox)storedField.GuiControl).Text = connectedNodeKey;
                    break;
                }
            }
        }

        /// <summary>
        /// With no text typed, the related sections of the node inspection are offered, with the
        /// empty entry first; otherwise non-deleted sections whose key starts with the text, sorted
        /// by key.
        /// </summary>
        private IEnumerable<KeyValuePair<string,string>> GetFirstMatchingSections(string text, int count = 10) {
            if (string.IsNullOrEmpty(text)) {
                return m_RelatedSectionKeys.Select(x => new KeyValuePair<string, string>(x, x));
            }

            var dataBaseQuery = UserDbContext.SECTION
                                        .Where(x => x.OBJ_Deleted == null)
                                        .Where(x => x.OBJ_Key.StartsWith(text))
                                        .OrderBy(x => x.OBJ_Key);

            // The query is run before Take, and key and value of each pair are both the section
            // key.
            return dataBaseQuery
                        .Select(x => new {
                            Key = x.OBJ_Key,
                            Value = x.OBJ_Key
                        })
                        .ToList()
                        .Take(count)
                        .Select(x => new KeyValuePair<string, string>(x.Key, x.Key));
        }
        /// <summary>
        /// Non-deleted nodes whose key starts with the text, sorted by key, at most count of them;
        /// key and value are both the node key.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> GetFirstMatchingNodes(string text, int count = 10) {            
            var dataBaseQuery = UserDbContext.NODE
                                        .Where(x => x.OBJ_Deleted == null)
                                        .Where(x => x.OBJ_Key.StartsWith(text))
                                        .OrderBy(x => x.OBJ_Key);

            return dataBaseQuery
                        .Select(x => new {
                            Key = x.OBJ_Key,
                            Value = x.OBJ_Key
                        })
                        .ToList()
                        .Take(count)
                        .Select(x => new KeyValuePair<string, string>(x.Key, x.Key));
        }
        /// <summary>
        /// Same prefix search over nodes of any type except "CON", but the value of each pair is
        /// the node's primary key as text, so the control can tell same-named keys apart.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> GetFirstMatchingConnectionNodes(string text, int count = 10) {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => {
                var dataBaseQuery = context.NODE
                                            .Where(x => x.OBJ_Deleted == null && x.OBJ_Type != "CON")
                                            .Where(x => x.OBJ_Key.StartsWith(text))
                                            .OrderBy(x => x.OBJ_Key);

                return dataBaseQuery
                            .Select(x => new
                            {
                                Key = x.OBJ_Key,
                                Value = x.OBJ_PK
                            })
                            .ToList()
                            .Take(count)
                            .Select(x => new KeyValuePair<string, string>(x.Key, x.Value.ToString()));
            });
        }
        /// <summary>
        /// Picking the second item makes the box editable with its text selected so a name can be
        /// typed; any other choice locks it back to list selection.
        /// </summary>
        private void conCbx_SelectionChangeCommitted(object sender, EventArgs e) {
            var comboBox = sender as ComboBox;
            if (comboBox.SelectedIndex == 1) {
                comboBox.DropDownStyle = ComboBoxStyle.DropDown;
                comboBox.SelectAll();
            } else {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        /// <summary>
        /// Returns the list unchanged unless every condition holds; editing a saved observation is
        /// required because the saved OBS_Q3_Value is the reference.
        /// </summary>
        private ObsParamListItem[] ModifyListItemsForContinuousDefects(ObsParamListItem[] listItems, Param codeParam) {
            // The ±15 filter only applies when editing a MWLS observation with a BRAREZA catalog
            // that is not MACP-7, and only to the COL_ID_QUANT3 list.
            if (m_Catalog.BaseType != "BRAREZA" || m_Catalog.CustomType.StartsWith("MACP-7") || m_EditObservation == null || codeParam.Column_ID != "COL_ID_QUANT3" || m_CurrentOpCode.Code != "MWLS") {
                return listItems;
            }
            int q3Value;
            // A saved value that is not a whole number leaves the list as it is. Example: a saved
            // value of 40 keeps keys 25 to 55 and the empty item; a key that is not a number would
            // make Convert.ToInt32 throw.
            if (!int.TryParse(((SECOBS)m_EditObservation).OBS_Q3_Value, out q3Value)) {
                return listItems;
            }
            //// Only values within 15 of the saved value
            return listItems.Where(item => string.IsNullOrEmpty(item.Key) || Math.Abs(Convert.ToInt32(item.Key) - q3Value) <= 15).ToArray();
        }

        /// <summary>
        /// Combo box that paints a required-field background with the current text over its own
        /// drawing when the field is mandatory; non-mandatory boxes look like any other.
        /// </summary>
        private class MandatoryComboBox : SourceComboBox {
            private readonly Color _requiredFieldColor;
            private readonly bool _mandatory;
            private readonly int _buttonWidth = SystemInformation.HorizontalScrollBarArrowWidth;

            public MandatoryComboBox(object dataSource, bool mandatory, string displayMember = null, string valueMember = null) : base(dataSource, displayMember, valueMember) {
                _mandatory = mandatory;
                // The color name comes from configuration with Yellow for an empty setting,
                // mirroring Reset.
                var colorName = TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralColors_RequiredFields", "Yellow");
                if (string.IsNullOrWhiteSpace(colorName)) {
                    colorName = "Yellow";
                }
                _requiredFieldColor = CoreLib.ToColor(colorName);
            }

            protected override void WndProc(ref Message m) {
                base.WndProc(ref m);

                // After the base control has handled message 0xF, the text area is repainted
                // through a buffered context to avoid drawing in visible steps.
                if (_mandatory && m.Msg == 0xF) {
                    using (Graphics g = Graphics.FromHwnd(this.Handle)) {
                        using (var bufferedGraphicsContext = new BufferedGraphicsContext()) {
                            // The painted area leaves a 2 pixel border and the drop-down button
                            // width free, so the arrow stays visible.
                            using (BufferedGraphics bufferedGraphics = bufferedGraphicsContext.Allocate(g, new Rectangle(2, 2, (this.Width - _buttonWidth - 4), (this.Height - 4)))) {
                                var bg = bufferedGraphics.Graphics;
                                using (var backgroundBrush = new SolidBrush(_requiredFieldColor)) {
                                    bg.FillRectangle(backgroundBrush, 2, 2, (this.Width - _buttonWidth - 4), (this.Height - 4));
                                }
                                // Text comes from ComboBoxParamText, the same resolution used when
                                // the observation text is built.
                                if (!string.IsNullOrWhiteSpace(ComboBoxParamText(this))) {
                                    using (var foregroundBrush = new SolidBrush(Color.Black)) {
                                        bg.DrawString(ComboBoxParamText(this), this.Font, foregroundBrush, 2, 4);
                                    }
                                }
                                bufferedGraphics.Render(g);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a ".." button that opens a larger text editor for the control's text.
        /// </summary>
        private void AddEditorButton(EditorButtonControlBase editor) {
            editor.ButtonsRight.Add(new EditorButton() { Text = ".." });
            editor.EditorButtonClick += new EditorButtonEventHandler(textEditor_EditorButtonClick);
        }

        /// <summary>
        /// Opens a text editor dialog titled with the caption held in Tag and the application
        /// title, limited to the control's maximum length, and writes the dialog's NewText back.
        /// Tag must therefore hold the caption for every control given this button.
        /// </summary>
        private void textEditor_EditorButtonClick(object sender, EditorButtonEventArgs e) {
            var textEditor = sender as EditorButtonControlBase;
            if (textEditor == null) {
                return;
            }
            // Combo editors and text editors expose MaxLength separately, so the combo is tried
            // first.
            int maxLength = (sender as UltraComboEditor)?.MaxLength ?? (sender as UltraTextEditor).MaxLength;
            string title = textEditor.Tag.ToString() + " " + ("(" + TORLATIXCommon.Application.Title + ")");
            using (TextEditorDialog fTextEditor = new TextEditorDialog(title, textEditor.Text, false)) {
                fTextEditor.MaxLength = maxLength;
                fTextEditor.ShowDialog();
                textEditor.Text = fTextEditor.NewText;
            }
        }

        /// <summary>
        /// Parameter mit Default-Einstellung erhalten ihren Wert als Autovorbelegung.
        /// Platzhalter für Start- und Endknoten werden durch den Knotennamen ersetzt.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="codeParam"></param>
        private void SetParamDefaultValue(Control control, Param codeParam) {
            // Applies a parameter's catalog default. Blank defaults do nothing. For section
            // inspections, node placeholders are replaced by node keys; the value is then written
            // in the way the control type needs, and a combo only changes when an item matches.
            string paramValue = codeParam.Default;
            if (string.IsNullOrWhiteSpace(paramValue)) {
                return;
            }
            paramValue = paramValue.Trim();
            
            SECINSP sectionInspection;
            if ((sectionInspection = m_ObsDialog.ParentInspection as SECINSP) != null) {
                // #NodeInspection becomes the start node while the inspection has no non-deleted,
                // non-dummy observations, and the end node after that.
                if (paramValue.Contains("#NodeInspection")) {
                    paramValue = sectionInspection.Observations.Where(o => !o.OBS_Deleted.HasValue && !o.V_IsDummyObservation).Count() == 0 ? "#StartNodeInspection" : "#EndNodeInspection";
                }

                SECTION section = sectionInspection.SECTION;

                // An upstream inspection starts at the section's to node; any other direction
                // starts at the from node. A placeholder whose node reference is null stays in the
                // text unchanged, and an unknown node becomes an empty string.
                if (paramValue.Contains("#StartNodeInspection")) {
                    if (sectionInspection.INS_InspectionDir == (int)InspectionDirection.Upstream && sectionInspection.SECTION.OBJ_ToNode_REF != null) {
                        // reverse inspection --> use to node as start
                        var nodeKeyOfToNode = UserDbContext.NODE.Where(n => n.OBJ_PK == section.OBJ_ToNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty;
                        paramValue = paramValue.Replace("#StartNodeInspection", nodeKeyOfToNode);
                    }
                    else if (sectionInspection.INS_InspectionDir != (int)InspectionDirection.Upstream && sectionInspection.SECTION.OBJ_FromNode_REF != null) {
                        var nodeKeyOfFromNode = UserDbContext.NODE.Where(n => n.OBJ_PK == section.OBJ_FromNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty;
                        paramValue = paramValue.Replace("#StartNodeInspection", nodeKeyOfFromNode);
                    }
                }
                else if (paramValue.Contains("#EndNodeInspection")) {
                    if (sectionInspection.INS_InspectionDir == (int)InspectionDirection.Upstream && sectionInspection.SECTION.OBJ_FromNode_REF != null) {
                        // reverse inspection --> use from node as end
                        var nodeKeyOfFromNode = UserDbContext.NODE.Where(n => n.OBJ_PK == section.OBJ_FromNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty;
                        paramValue = paramValue.Replace("#EndNodeInspection", nodeKeyOfFromNode);
                    }
                    else if (sectionInspection.INS_InspectionDir != (int)InspectionDirection.Upstream && sectionInspection.SECTION.OBJ_ToNode_REF != null) {
                        var nodeKeyOfToNode = UserDbContext.NODE.Where(n => n.OBJ_PK == section.OBJ_ToNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty;
                        paramValue = paramValue.Replace("#EndNodeInspection", nodeKeyOfToNode);
                    }
                }
            }

            // Any value other than "0" checks the box, so "1", "yes" or "true" all mean checked.
            CheckBox checkBox = control as CheckBox;
            if (checkBox != null) {
                checkBox.Checked = ( paramValue != "0");
                return;
            }
            TextBox textBox = control as TextBox;
            if (textBox != null) {
                textBox.Text = paramValue;
                return;
            }
            UltraTextEditor textEditor = control as UltraTextEditor;
            if (textEditor != null) {
                textEditor.Text = paramValue;
                return;
            }
            ComboBox comboBox = control as ComboBox;
            if (comboBox != null) {
                // A combo matches the default against each item's Internal value, or its Key when
                // Internal is null; without a match the selection stays empty. Every item must be
                // an ObsParamListItem here.
                ComboBox.ObjectCollection items = comboBox.Items;
                for (int i = 0; i < items.Count; i++) {
                    ObsParamListItem obsParamListItem = items[i] as ObsParamListItem;
                    string compareValue = obsParamListItem.Internal != null ? obsParamListItem.Internal : obsParamListItem.Key;
                    if (compareValue == paramValue) {
                        comboBox.SelectedIndex = i;
                        break;
                    }
                }
                return;
            }
            UltraComboEditor ultraComboBox = control as UltraComboEditor;
            if (ultraComboBox != null) {
                ultraComboBox.Text = paramValue;
                return;
            }
        }


        /// <summary>
        /// Numeric text box used for the joint angle and bend clock extras; its text changes
        /// trigger the op text and OK checks like catalog fields do.
        /// </summary>
        private ParamControlEventHandlers SingleHardCodedControl() {
            var singleControl = new TextBoxValidateNumeric();

            var paramControlEH = new ParamControlEventHandlers(singleControl);
            paramControlEH.TextChanged = ParamControlText_TextChanged;
            return paramControlEH;
        }

        /// <summary>
        /// Appends controls that do not come from catalog parameters, chosen by the entry's type
        /// flags: joint angle and bend clock, and a lateral type list. Their column ids are wrapped
        /// in # so they cannot collide with catalog columns, and ProcessStoredFieldsForOSD maps
        /// them to observation properties.
        /// </summary>
        private void InitializeParametersEntry_AddHardcodedItems(CatalogEntry catalogEntry, int tabIndex, int currentY, int paddingY) {
            if (catalogEntry == null) {
                return;
            }

            bool mandatory;
            bool visible;
            string labelText;
            ParamControlEventHandlers paramControlEH;            

            if (CoreLib.BitMaskTestAny(catalogEntry.TypeFlags, 9240L)) {
                mandatory = false;
                visible = true;
                // Add Angle Param
                labelText = Translation.Txt(CLASS_NAME, "ObsParam_JointAngle", "Joint Angle");       
                currentY = AddParameterLabel(labelText, currentY, paddingY, null);                
                tabIndex++;                
                paramControlEH = SingleHardCodedControl();
                paramControlEH = ModifyParamControl(paramControlEH, mandatory, visible, currentY, tabIndex);
                // The joint angle field carries the joint-displaced parameter type so
                // SetParameters can fill it from incoming values of that type.
                StoredField storedFieldJointAngle = new StoredField();                
                storedFieldJointAngle.CatalogColumnID = "#JOINTANGLE#";                
                storedFieldJointAngle.GuiControl = paramControlEH.ParamControl;
                storedFieldJointAngle.ParamType = ParamTypeFlag.PA_JointDisplaced;
                AddStoredField(storedFieldJointAngle, paramControlEH);
                currentY += (paramControlEH.ParamControl.Height + paddingY);

                // ADD BEND CLOCK            
                labelText = Translation.Txt(CLASS_NAME, "ObsParam_BendClock", "Bend Clock");
                currentY = AddParameterLabel(labelText, currentY, paddingY, null);
                tabIndex++;
                paramControlEH = SingleHardCodedControl();
                // The bend clock box is shown in light gray, and SaveBendClockPositionAndAngle may
                // fill it from the clock position on save.
                paramControlEH.ParamControl.BackColor = Color.LightGray;
                paramControlEH = ModifyParamControl(paramControlEH, mandatory, visible, currentY, tabIndex);
                StoredField storedFieldBendClock = new StoredField();
                storedFieldBendClock.CatalogColumnID = "#BENDCLOCK#";           
                storedFieldBendClock.GuiControl = paramControlEH.ParamControl;
                AddStoredField(storedFieldBendClock, paramControlEH);
                currentY += (paramControlEH.ParamControl.Height + paddingY);
            }

            if (CoreLib.BitMaskTest(catalogEntry.TypeFlags, 65536L + 8192L + 16L)) {
                // ADD LATERAL DROP DOWN            
                labelText = Translation.Txt(CLASS_NAME, "ObsParam_LateralType", "Lateral Type");
                currentY = AddParameterLabel(labelText, currentY, paddingY, null);
                //// ADD VALID SELECTION
                List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();               
                // The keys 0x2000 and 0x10000 are the same values as two of the bits tested above,
                // 8192 and 65536; the third choice is 0.
                list.Add(new KeyValuePair<int, string>(0x2000, Translation.Txt(CLASS_NAME, "DictItem_Inlet", "Inlet")));
                list.Add(new KeyValuePair<int, string>(0x10000, Translation.Txt(CLASS_NAME, "DictItem_Outlet", "Outlet")));
                list.Add(new KeyValuePair<int, string>(0, Translation.Txt(CLASS_NAME, "DictItem_Unknown", "Unknown")));
                mandatory = true;
                visible = true;
                tabIndex++;
                // Required and shown in the required color; the list displays Value and uses Key
                // as the selected value.
                paramControlEH = new ParamControlEventHandlers(new MandatoryComboBox(list, mandatory, "Value", "Key"));
                paramControlEH = ModifyParamControl(paramControlEH, mandatory, visible, currentY, tabIndex);
                paramControlEH.SelectedValueChanged = ParamControl_SetOpText_CheckOk;
                paramControlEH.Validating = ParamControl_SetOpText_CheckOk;
                var storedField = new StoredField();
                storedField.CatalogColumnID = "#LATERALTYPE#";                
                storedField.GuiControl = paramControlEH.ParamControl;
                AddStoredField(storedField, paramControlEH);
                currentY += (paramControlEH.ParamControl.Height + paddingY);
                var cb = (MandatoryComboBox)paramControlEH.ParamControl;
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                cb.AutoCompleteSource = AutoCompleteSource.ListItems;
                cb.AutoCompleteMode = AutoCompleteMode.Append;
                // Starts with nothing chosen, so CheckObsEntryOk keeps the entry not OK until a
                // lateral type is picked.
                cb.SelectedIndex = -1;                
            }            
        }

        /// <summary>
        /// Shared handler for any change that affects the generated text or the entry state.
        /// </summary>
        private void ParamControl_SetOpText_CheckOk(object sender, EventArgs e) {
            SetOpText();
            CheckObsEntryOk();
        }

        /// <summary>
        /// Text changes of controls no longer in the field list, such as ones being disposed, are
        /// ignored.
        /// </summary>
        private void ParamControlText_TextChanged(object sender, EventArgs e) {
            Control control = sender as Control;
            foreach (StoredField storedField in m_storedFields) {
                if (storedField.GuiControl == control) {
                    ParamControl_SetOpText_CheckOk(sender, e);
                    return;
                }
            }
        }

        /// <summary>
        /// RETURN HANDLING
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ParamControl_KeyDown(object sender, KeyEventArgs e) {
            // Keyboard handler for every parameter control. Enter moves to the next usable control
            // or saves on the last one; Up and Down move between text fields; Back or Up in an
            // empty text field, or on any other control, moves back and at the first control
            // returns to the previous grid; Delete clears a list. Any of Ctrl, Alt or Shift held
            // disables the moves.
            bool isControl = e.Control || e.Alt || e.Shift;

            // Controls not in the navigation list, for example ones about to be disposed, are
            // ignored.
            int paramControlIndex = -1;
            for (int i = 0; i < m_ParamControlsEH.Count; i++) {
                if (sender.Equals(m_ParamControlsEH[i].ParamControl)) {
                    paramControlIndex = i;
                    break;
                }
            }
            if (paramControlIndex < 0) {
                return;
            }

            //// Delete resets a selection list
            ComboBox comboBox = sender as ComboBox;
            // Delete empties a plain list combo; autocomplete boxes keep Delete for their own text
            // editing.
            if (comboBox != null && e.KeyCode == Keys.Delete) {
                if (sender is AutoCompleteControl) {
                    return;
                }
                // Without a value member the first item is selected, which in catalog lists is
                // usually the empty one; otherwise the selected value is cleared.
                if (comboBox.ValueMember == "" && comboBox.Items.Count > 0) {
                    comboBox.SelectedIndex = 0;
                }
                else {
                    comboBox.SelectedValue = null;
                }
                return;
            }

            Keys key = e.KeyCode;
            // Enter on a control with a usable control after it moves focus and swallows the key.
            if (key.Equals(Keys.Return)) {
                if (isControl) {
                    return;
                }
                //// Set focus to next entry
                if (trySetOtherParamFocus(ref paramControlIndex, 1)) {
                    e.SuppressKeyPress = true;                    
                    return;
                }
                else if (m_ObsEntryOk && _canSaveByPressEnter) {
                    SetOpText();
                    // The flag is set back after the awaited save; an exception from Save would
                    // leave it false.
                    _canSaveByPressEnter = false;
                    await Save();
                    _canSaveByPressEnter = true;
                }                
                return;
            }
            else if ((key.Equals(Keys.Up) && paramControlIndex > 0) || key.Equals(Keys.Down)) {
                // Up at the first control falls through to the Back branch instead. Only text
                // fields move on Up and Down, so combo boxes keep the arrows for their own lists.
                if (isControl) {
                    return;
                }
                if (sender is TextBox || sender is UltraTextEditor) {
                    if (trySetOtherParamFocus(ref paramControlIndex, key.Equals(Keys.Down) ? 1 : -1)) {
                        e.SuppressKeyPress = true;
                    }
                }
                return;
            }
            else if (key.Equals(Keys.Back) || key.Equals(Keys.Up)) {
                if (isControl) {
                    return;
                }
                // Text fields move back only when empty, so Back still deletes characters
                // otherwise; other controls move back at once.
                bool forceGridUp = false;
                if (sender is TextBox || sender is UltraTextEditor || sender is UltraComboEditor) {
                    if (string.IsNullOrEmpty((sender as Control).Text)) {
                        forceGridUp = true;
                        trySetOtherParamFocus(ref paramControlIndex, -1);
                        e.SuppressKeyPress = true;
                    }
                }
                else {
                    forceGridUp = true;
                    trySetOtherParamFocus(ref paramControlIndex, -1);
                }
                // trySetOtherParamFocus leaves the index at -1 when no earlier usable control
                // exists, which means leaving the panel for the previous grid.
                if (forceGridUp) {
                    if (paramControlIndex < 0) {
                        GoBackOneGrid();
                    }
                    else { ////CURSOR TO BACK PARAMETER
                        // Focus is set again on the control just found and the caret placed at the
                        // end of its text, so typing continues where the value ends.
                        Control ctrl1 = m_ParamControlsEH[paramControlIndex].ParamControl;
                        ctrl1.Focus();
                        var backExt2 = ctrl1 as TextBox;
                        if (backExt2 != null) {
                            backExt2.SelectionStart = backExt2.Text.Length;
                        }
                        var backExt3 = ctrl1 as UltraTextEditor;
                        if (backExt3 != null) {
                            backExt3.SelectionStart = backExt3.Text.Length;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Moves the index one step at a time in the given direction until it reaches a visible,
        /// enabled control, focuses it and returns true. With none left the index ends at -1 or at
        /// the list count and false is returned; other directions than 1 and -1 are refused at
        /// once.
        /// </summary>
        bool trySetOtherParamFocus(ref int paramControlIndex, int direction) {
            if (direction != 1 && direction != -1) {
                return false;
            }
            while ((paramControlIndex = paramControlIndex + direction) >= 0 && paramControlIndex < m_ParamControlsEH.Count) {
                Control ctrl1 = m_ParamControlsEH[paramControlIndex].ParamControl;
                if (ctrl1.Visible && ctrl1.Enabled) {
                    ctrl1.Focus();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns to the deepest grid the user actually chose in. Levels with a single entry or a
        /// virtual base code are skipped, because selecting them would descend again at once; an
        /// empty entry means the top grid, and with nothing selected the dialog's search is
        /// activated.
        /// </summary>
        public void GoBackOneGrid() {
            CatalogEntry backTo = null;
            if (m_CurrentCharExt3 != null) {
                backTo = m_CurrentCharExt2;
                // Example: with a third characterization selected and the second level having only
                // one child, going back lands on the first characterization.
                if (backTo.SubEntries.Count == 1) {
                    backTo = m_CurrentCharExt1;
                }
            } else if (m_CurrentCharExt2 != null) { //// means back to charext1
                backTo = m_CurrentCharExt1;
                if (backTo.SubEntries.Count == 1) {
                    backTo = m_CurrentBaseCode;
                    if (backTo.Virtual) {
                        backTo = m_CurrentCodeClass;
                    }
                }
            } else if (m_CurrentCharExt1 != null) { //// means back to basecode
                backTo = m_CurrentBaseCode;
                if (backTo.SubEntries.Count == 1 || backTo.Virtual) {
                    backTo = m_CurrentCodeClass;
                }
                if (m_CurrentBaseCode.SubEntries.Count == 1 && m_CurrentCodeClass.SubEntries.Count == 1) { //// As long as the gui reacts like this
                    backTo = new CatalogEntry();
                }
            } else if (m_CurrentBaseCode != null) {
                // A lone virtual base code was chosen automatically, so going back resets to the
                // bare code class grid.
                backTo = m_CurrentBaseCode.Virtual ? new CatalogEntry() : m_CurrentCodeClass;
            } else if (m_CurrentCodeClass != null) {
                backTo = new CatalogEntry();
            } else { //// goto search
                // With no selection at any level there is no grid to return to, so the search
                // field of the dialog takes over.
                m_ObsDialog.ActivateSearch();
            }
            if (backTo != null) {
                UpdateDataGrids(backTo);
            }
        }


        /// <summary>
        /// Opens a new observation that closes a continuous defect. The start observation is loaded
        /// as if edited, to take over its code and values, and then forgotten as the edited
        /// observation so the save creates a new one; the start is kept for the distance check in
        /// Save.
        /// </summary>
        public void ActionOpenContDefect(IObservation startObservation, string contDefectObsKind) {
            OpcodeChangeOnEdit = false;
            EditObservation(startObservation);
            // Cleared after loading, so what Save writes is a new observation rather than a change
            // to the start observation.
            m_EditObservation = null;
            // If the catalog offers kinds other than "1" and "9", items with Internal "1" are
            // removed from the combo before the kind is set, and the field stays enabled;
            // otherwise the kind is set and the field disabled.
            if (ContDefectObsKind.Where((t) => (!string.IsNullOrWhiteSpace(t.Internal)) && (t.Internal != "1") && (t.Internal != "9")).Count() > 0) {
                //update Cont. Defect ComboBox here                
                StoredField sfCD = m_storedFields.Where((t) => { return "COL_ID_CD".Equals(t.CatalogColumnID); }).FirstOrDefault();
                if (sfCD.GuiControl is SourceComboBox) {
                    SourceComboBox contDefObsKindCtrl = sfCD.GuiControl as SourceComboBox;
                    // Removal runs backwards so earlier indexes stay valid while items are taken
                    // out.
                    for (int i = contDefObsKindCtrl.Items.Count - 1; i >= 0; --i) {
                        if ((contDefObsKindCtrl.Items[i] as ObsParamListItem).Internal == "1") {
                            contDefObsKindCtrl.Items.RemoveAt(i);
                        }
                    }
                }
                SetParamValue("COL_ID_CD", contDefectObsKind);                
            }
            else { 
                //needed when no Start Observation was set.
                SetParamValue("COL_ID_CD", contDefectObsKind, true);
            }
            // Set last, because EditObservation above rebuilds the panel through UpdateDataGrids,
            // which clears this field.
            m_StartContDefectObservation = startObservation;
        }

        /// <summary>
        /// Text of a combo's current choice, used for painting. Order: the selected text when
        /// nothing is selected, the item itself when it is a string, the selected value when it is
        /// a string, then an ObsParamListItem's Caption, Internal or Key, the first non-empty one,
        /// or an empty string; other item types give the box text for drop-down lists and the
        /// selected text otherwise.
        /// </summary>
        private static string ComboBoxParamText(ComboBox cbo) {
            if (cbo.SelectedItem == null) {
                return cbo.SelectedText;
            }
            else if (cbo.SelectedItem is string) {
                return (cbo.SelectedItem as string);
            }

            string result;
            result = cbo.SelectedValue == null ? null : cbo.SelectedValue as string;
            if (result != null) {
                return result;
            }

            ObsParamListItem obsParamListItem = cbo.SelectedItem as ObsParamListItem;
            if (obsParamListItem != null) {
                if (!string.IsNullOrEmpty(obsParamListItem.Caption)) {
                    return obsParamListItem.Caption;
                }
                if (!string.IsNullOrEmpty(obsParamListItem.Internal)) {
                    return obsParamListItem.Internal;
                }
                if (!string.IsNullOrEmpty(obsParamListItem.Key)) {
                    return obsParamListItem.Key;
                }
                return "";
            }
            if (cbo.DropDownStyle == ComboBoxStyle.DropDownList) {
                return cbo.Text;
            }
            return cbo.SelectedText;
        }

        /// <summary>
        /// Recomputes whether the entry may be saved and pushes the result to the dialog. An entry
        /// without any field is never OK; invalid clock combinations fail at once; after that each
        /// mandatory field, and the lateral type field, is checked according to its control type,
        /// stopping at the first failure.
        /// </summary>
        private void CheckObsEntryOk() {
            bool ok = m_storedFields.Count > 0;

            //----------------------------------------
            // Validate clock ranges if that stored field exists:
            //
            StoredField clockStoredField = m_storedFields.FirstOrDefault(t => t.DatabaseColumnID == "OBS_ClockPos1");
            StoredField clockStoredField2 = m_storedFields.FirstOrDefault(t => t.DatabaseColumnID == "OBS_ClockPos2");
            if (clockStoredField != null) {
                var clockType = clockStoredField.CatalogParam.ClockType;
                int? clock1PositionEntered = clockStoredField?.GetValueInt;
                int? clock2PositionEntered = clockStoredField2?.GetValueInt;

                // Clock validation applies to every field list with a first clock field, mandatory
                // or not, and uses that field's clock type.
                if (!ClockRange.AreClockPositionsValid(clockType, clock1PositionEntered, clock2PositionEntered)) {
                    ObsEntryOk = false;
                    return;
                }
            }
            //
            //----------------------------------------

            foreach (StoredField storedField in m_storedFields) {
                Control control = storedField.GuiControl;
                if (control == null) {
                    continue;
                }

                // Fields stored in V_OBS_LateralType are checked even when not flagged mandatory.
                if (storedField.Mandatory || storedField.DatabaseColumnID.Equals("V_OBS_LateralType")) {
                    ImageComboBox mandatoryImageComboBox = control as ImageComboBox;
                    if (mandatoryImageComboBox != null) {
                        //// check on Image Combobox
                        bool imageSelected = false;
                        // An image combo counts as filled only when an item with a non-empty value
                        // is chosen, which rules out the leading blank image.
                        if (mandatoryImageComboBox.SelectedItem != null) {
                            if (Convert.ToString((mandatoryImageComboBox.SelectedItem as ImageSelectionListItem).Value) != "") {
                                imageSelected = true;
                            }
                        }                        
                        if (!imageSelected) {
                            ok = false;
                        }
                    } else if (control is CheckBox) {
                        //// full fine!                        
                    }
                    else if (control is ComboBox) {
                        ComboBox mandatoryComboBox = control as ComboBox;
                        // With an item selected, only a list item with an empty key fails; with
                        // nothing selected the box fails only when it shows no text at all, which
                        // lets typed autocomplete text pass.
                        if (mandatoryComboBox.SelectedItem != null) {
                            if (mandatoryComboBox.SelectedItem is ObsParamListItem) {
                                // An empty Key, or one holding the text of Guid.Empty, marks the
                                // empty item.
                                string selectedKey = (mandatoryComboBox.SelectedItem as ObsParamListItem).Key;
                                if (string.IsNullOrEmpty(selectedKey) || selectedKey.Equals(Guid.Empty.ToString())) {
                                    ok = false;
                                }
                            }
                        } else if (mandatoryComboBox.SelectedText == "" && mandatoryComboBox.Text == "") {
                            ok = false;
                        }
                           
                    } else if (control is ClockRange) {
                        ClockRange crtlClockRange = control as ClockRange;
                        // One ClockRange serves both clock fields, so the value checked depends on
                        // the field's database column; values below 1 mean not set.
                        int val = storedField.DatabaseColumnID == "OBS_ClockPos1" ? crtlClockRange.Clock1 : crtlClockRange.Clock2;
                        if (val < 1) {
                            ok = false;
                        }
                    } else if (control is TextBoxValidate) {
                        // Validating text boxes decide themselves, including range and format
                        // checks, whether their content is acceptable.
                        if (!(control as TextBoxValidate).IsValid(true)) {
                            ok = false;
                        }
                    } else if (string.IsNullOrEmpty(control.Text)) {
                        ok = false;
                    }
                    // The first failing field ends the loop; the state is then written once below.
                    if (!ok) {
                        break;
                    }
                }
            }
            ObsEntryOk = ok;           
        }

        /// <summary>
        /// Caption prepared once per instance; not used elsewhere in this class.
        /// </summary>
        private string m_TranslationCreateNewText = Translation.Txt(CLASS_NAME, "CreateNew", "Create new (type in name)...");

        /// <summary>
        /// Loads a saved observation for editing. The code is opened first, which rebuilds the
        /// panel and fields, and only then are values copied from the observation's properties, the
        /// distance taken over, extra parameters applied and a continuous defect locked. An
        /// observation of any other type leaves the panel as it was while the later steps still
        /// run.
        /// </summary>
        public void EditObservation(IObservation theObservation, List<Tuple<ParamTypeFlag, string>> parameters = null) {

            if (theObservation == null) {
                return;
            }

            // Set before OpenCode, so the panel builder already sees an edit and filters the
            // continuous-defect list and prefills placeholders accordingly.
            m_EditObservation = theObservation;

            // Captured for WasClockPositionModified before any value is changed.
            _initialiClockPositionFrom = theObservation.OBS_ClockPos1;
            _initialClockPositionTo = theObservation.OBS_ClockPos2;

            m_EditObservation_cdCode2 = string.Empty;
            if (theObservation.GetType().Equals(typeof(SECOBS))) {
                SECOBS obs = (SECOBS)theObservation;
                m_EditObservation_cdCode2 = obs.OBS_CD_Code2;
                // Exact runtime types are compared, so each branch runs only for instances of
                // exactly SECOBS or NODOBS.
                OpenCode(obs.OBS_OpCode, obs.OBS_Code_REF);
                // For sections the length is the section length; for nodes it is the depth to
                // invert, as in Save.
                m_Length = obs.SECINSP.SECTION.OBJ_Length;
            }
            else if (theObservation.GetType().Equals(typeof(NODOBS))) {
                NODOBS obs = (NODOBS)theObservation;
                m_EditObservation_cdCode2 = obs.OBS_CD_Code2;
                OpenCode(obs.OBS_OpCode, obs.OBS_Code_REF);
                m_Length = obs.NODINSP.NODE.OBJ_DepthToInvert;
            }

            // Copies property values of the observation into fields whose column names match,
            // overwriting catalog defaults.
            EditObservation_SetParams();
            var observationDistance = GetObservationDistance();
            if (observationDistance != null) {
                m_Distance = (decimal)observationDistance;
            }

            // Parameters passed by the caller are applied after the observation's own values, so
            // they win.
            SetParameters(parameters);

            // An existing continuous defect keeps its code: the field is set to code 2 and
            // disabled.
            if (!string.IsNullOrWhiteSpace(m_EditObservation_cdCode2)) {
                SetParamValue("COL_ID_CD", m_EditObservation_cdCode2, disable: true);
            }
            SetOpText();
            CheckObsEntryOk();
        }

        /// <summary>
        /// Applies parameter values to the open entry without reloading it, then refreshes the text
        /// and OK state.
        /// </summary>
        public void UpdateParameters(List<Tuple<ParamTypeFlag, string>> parameters) {
            SetParameters(parameters);
            SetOpText();
            CheckObsEntryOk();
        }

        /// <summary>
        /// Turns typed parameter values into column values. Each value goes to the first field
        /// whose parameter type has the given flag set; values starting with "dist=" on a field
        /// with a unit column are converted from the base unit. Example: "dist=1.5" with unit "mm"
        /// becomes "1500", with "in" or "inch" becomes "18.00", and with any other unit stays 1.5
        /// written as "1.50".
        /// </summary>
        private void SetParameters(List<Tuple<ParamTypeFlag, string>> parameters) {
            if (parameters == null) {
                return;
            }
            var storedFieldValues = new List<Tuple<string, string>>();
            var distSearch = "dist=";
            foreach (var parameter in parameters) {
                foreach (var storedField in m_storedFields) {
                    // HasFlag means every bit of the incoming flag must be present in the field's
                    // parameter type.
                    if (storedField.ParamType.HasFlag(parameter.Item1)) {
                        var value = parameter.Item2;
                        string unitColumnId;
                        if (storedField.TryUnitColumnID(out unitColumnId)) { //// unit for this stored field
                            // The prefix is removed only when the field has a unit column;
                            // elsewhere the value passes on with "dist=" still in front.
                            var hasDist = value.StartsWith(distSearch);
                            if (hasDist) {
                                value = value.Replace(distSearch, "");
                            }
                            var factor = 1d;
                            var format = "F2";
                            foreach (var _storedField in m_storedFields) {
                                if (_storedField.DatabaseColumnID == unitColumnId) {
                                    if (hasDist) {
                                        var fixedString = _storedField as StoredFieldFixedString;
                                        if(fixedString == null) {
                                            break;
                                        }
                                        // Conversion factors come from the fixed-string field that
                                        // holds the unit; a unit column held by another field type
                                        // keeps factor 1.
                                        if (fixedString.Value == "in" || fixedString.Value == "inch") {
                                            factor = 12;
                                        }
                                        if (fixedString.Value == "mm") {
                                            factor = 1000;
                                            format = "F0";
                                        }
                                        break;
                                    }
                                }
                            }
                            // double.Parse follows the current culture, so the number must be
                            // written with its decimal separator.
                            if (hasDist) {
                                value = (double.Parse(value) * factor).ToString(format);
                            }
                        }
                        storedFieldValues.Add(new Tuple<string, string>(storedField.DatabaseColumnID, value));
                        // A value is used for one field only, the first matching one.
                        break;
                    }
                }
            }
            SetParameters(storedFieldValues);
        }

        /// <summary>
        /// Each pair names a column, catalog or database, and its value.
        /// </summary>
        private void SetParameters(List<Tuple<string, string>> parameters) {
            if (parameters == null) {
                return;
            }
            foreach (var parameter in parameters) {
                SetParamValue(parameter.Item1, parameter.Item2);
            }


        }

        /// <summary>
        /// Matches a single column name, catalog id first then database id, and sets the value,
        /// optionally disabling the control.
        /// </summary>
        private void SetParamValue(string paramName, string paramValue, bool disable = false) {
            SetParamValue((key) => key == paramName, (key) => paramValue, disable);
        }

        /// <summary>
        /// Sets the clock fields from ScanEx, where 0 stands for 12. Positions outside 1 to 12
        /// clear both clocks; equal start and end with a different middle mean a full circle,
        /// stored as 12 to 12; equal start, end and middle mean one position. Example: 3, 3, middle
        /// 9 gives 12 to 12; 3, 3, middle 3 gives clock 1 at 3 and no clock 2.
        /// </summary>
        private void UpdateClockPositionScanEx(int? clk1, int? clk2, int clkMid) {
            clk1 = Clock0Is12((int)clk1);
            clk2 = Clock0Is12((int)clk2);
            clkMid = Clock0Is12(clkMid);
            if (clk1 < 1 || clk1 > 12 || clk2 < 1 || clk2 > 12) {
                clk2 = clk1 = null;
            }
            else if (clk1 == clk2 && clkMid != clk1) {
                // Same start and end with a different middle: 12 to 12
                clk2 = 12;
                clk1 = clk2;
            }
            else if (clk1 == clk2) {
                //// single clock position
                clk2 = null;
            }
            UpdateClockPosition(clk1, clk2);
        }

        /// <summary>
        /// Maps 0 to 12 and passes every other value through unchanged, so 13 still reaches the
        /// range check.
        /// </summary>
        private int Clock0Is12(int clk) {
            if (clk==0) return 12;
            return clk;
        }

        /// <summary>
        /// A null clears the field; when CleverScan info is present, SetParamValue replaces both
        /// values with its positions anyway.
        /// </summary>
        private void UpdateClockPosition(int? clk1, int? clk2) {
            var paramsToUpdate = new Dictionary<string, int?>();
            paramsToUpdate["COL_ID_CLK1"] = clk1;
            paramsToUpdate["COL_ID_CLK2"] = clk2;
            SetParamValue(hasKey: key => paramsToUpdate.ContainsKey(key),
                          keyValue: key => paramsToUpdate[key]);
        }

        /// <summary>
        /// Core setter for all parameter paths. For each field with a control, the catalog column
        /// is tried first and the database column second; a field matching neither is skipped, and
        /// fields without control, such as unit strings and the second graphical clock, are never
        /// written here.
        /// </summary>
        private void SetParamValue(Func<string, bool> hasKey, Func<string, object> keyValue, bool disable = false) {
            string key;
            foreach (StoredField storedField in m_storedFields) {
                Control control = storedField.GuiControl;
                if (control != null) {
                    key = storedField.CatalogColumnID;
                    if (!hasKey(key)) {
                        key = storedField.DatabaseColumnID;
                        if (!hasKey(key)) {
                            continue;
                        }
                    }
                    object value = keyValue(key);

                    // With CleverScan info present, its clock positions replace whatever value was
                    // asked for, including values from the edited observation.
                    CleverScanObservationInfo cleverScanObservationInfo = ObsDialog.CleverScanObservationInfo;
                    if (cleverScanObservationInfo != null) {
                        if (storedField.CatalogColumnID == "COL_ID_CLK1") {
                            value = cleverScanObservationInfo.ClockPositionFrom;
                        }
                        if (storedField.CatalogColumnID == "COL_ID_CLK2") {
                            value = cleverScanObservationInfo.ClockPositionTo;
                        }
                    }

                    storedField.SetValue(value, storedField.CatalogParam?.DataType);
                    // Enabled is recomputed on every write: a false disable re-enables a
                    // previously disabled control unless its Tag is "READONLY".
                    control.Enabled = !disable && ("READONLY" != control.Tag as string);
                }
            }
        }

        //// Set Parameters from OP_Code field of Database Model
        private void EditObservation_SetParams() {
            // Maps each public property name of the observation to its value, so fields whose
            // column names equal property names, such as OBS_ClockPos1, receive the saved values.
            Type type = m_EditObservation.GetType();
            var props = type.GetProperties().Select(t => new { t.Name, t }).ToDictionary(t => t.Name, t => t.t);
            SetParamValue(key => props.ContainsKey(key), key => props[key].GetValue(m_EditObservation, null));
        }

        /// <summary>
        /// Find Start of Observation
        /// </summary>
        /// <param name="obs"></param>
        /// <returns></returns>
        private IObservation FindStartOfContDefect(IObservation obs) {
            // The partner code swaps the first letter: "F" becomes "S" and any other letter
            // becomes "F", keeping the rest. Example: "F12" looks for "S12" and "S12" looks for
            // "F12". The lookup runs through the user database and takes the first match anywhere
            // in that table.
            var contDefCode = obs.OBS_CD_Code1.Substring(1, obs.OBS_CD_Code1.Length - 1);
            var kind = obs.OBS_CD_Code1.Substring(0, 1);
            var contDefCode1 = kind == "F" ? "S" + contDefCode : "F" + contDefCode;

            if (obs is SECOBS) {
                return WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.SECOBS.FirstOrDefault(o => o.OBS_CD_Code1.Equals(contDefCode1))) as IObservation;
            } else if (obs is NODOBS) {
                return WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.NODOBS.FirstOrDefault(o => o.OBS_CD_Code1.Equals(contDefCode1))) as IObservation;

            }
            return null;
        }

        /// <summary>
        /// Section observations give their distance and node observations their depth; other types
        /// and no edit give null.
        /// </summary>
        private decimal? GetObservationDistance() {
            SECOBS sectionObs = m_EditObservation as SECOBS;
            if (sectionObs != null) {
                return sectionObs.OBS_Distance;
            }
            NODOBS nodeObs = m_EditObservation as NODOBS;
            if (nodeObs != null) {
                return nodeObs.OBS_Depth;
            }
            return null;
        }

        /// <summary>
        /// Prepares for a fresh entry: clears edit state, reloads the graphical clock and
        /// required-color settings, and resets the layout. ObsDialog must already be set because
        /// ResetLayout uses its styles and grids.
        /// </summary>
        public void Reset() {
            _lastSetDistance = 0;
            m_EditObservation = null;
            _isTextDisplayedToOSD = false;
            OpcodeChangeOnEdit = false;
            // Both settings are read on every reset, so configuration changes take effect with the
            // next entry.
            m_graphicalClock = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_ObsGraphicalClock", false);
            var isColor = TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralColors_RequiredFields", Color.Yellow.Name);
            if (string.IsNullOrWhiteSpace(isColor)) {
                isColor = Color.Yellow.Name;
            }
            m_RequiredFieldColor = CoreLib.ToColor(isColor);

            ResetLayout();

        }

        /// <summary>
        /// Applies the dialog's row style to all grids, blanks the code labels and shows only the
        /// code class grid with nothing selected, leaving the entry not OK.
        /// </summary>
        public void ResetLayout() {
            datagridCodeClass.RowsDefaultCellStyle = m_ObsDialog.m_RowDefaultStyle;
            datagridBaseCode.RowsDefaultCellStyle = m_ObsDialog.m_RowDefaultStyle;
            datagridExt1.RowsDefaultCellStyle = m_ObsDialog.m_RowDefaultStyle;
            datagridExt2.RowsDefaultCellStyle = m_ObsDialog.m_RowDefaultStyle;
            datagridExt3.RowsDefaultCellStyle = m_ObsDialog.m_RowDefaultStyle;
            lblOpCode.Text = "";
            lblOpCodeText.Text = "";
            // An empty entry has no chain, so UpdateDataGrids shows just the top grid.
            UpdateDataGrids(new CatalogEntry());
            CheckObsEntryOk();
        }

        /// <summary>
        /// Füllt die DataGridViews.
        /// </summary>
        /// <param name="catalogEntry"></param>
        private void UpdateDataGrids(CatalogEntry catalogEntry) {
            // Rebuilds all grids and the parameter panel for an entry. The current chain is taken
            // from the entry, then SelectCodeInGrid runs level by level and may extend the chain
            // through single sub-entries; the parameter panel is built when a leaf is reached.
            m_CurrentCodeClass = catalogEntry.CC;
            m_CurrentBaseCode = catalogEntry.BC;
            m_CurrentCharExt1 = catalogEntry.CE1;
            m_CurrentCharExt2 = catalogEntry.CE2;
            m_CurrentCharExt3 = catalogEntry.CE3;
            m_CurrentOpCode = null;
            datagridCodeClass.Tag = null;
            datagridBaseCode.Tag = null;
            datagridExt1.Tag = null;
            datagridExt2.Tag = null;
            datagridExt3.Tag = null;
            // Clearing also drops the OSD timer and resets the entry state, so the previous code's
            // values never carry over.
            ClearParameterPanel();
            m_StartContDefectObservation = null;

            ////Schaltfläche zuletzt, damit die Tags auch gesetzt sind!
            lblOpCode.Text = "";
            lblOpCodeText.Text = "";

            //// 1st Level is immer sichtbar!
            datagridCodeClass.Visible = true;
            datagridCodeClass.BringToFront();
            datagridCodeClass.Focus();
            // The top grid is always shown and refilled before the deeper levels are selected.
            FillDataGrid(datagridCodeClass, m_catalogCache);

            CatalogEntry nextCurrent = null;
            // Each call passes the next level's current field by reference, so a single sub-entry
            // found here becomes the selection handled by the following call.
            SelectCodeInGrid(m_CurrentCodeClass, datagridCodeClass, datagridBaseCode, ref m_CurrentBaseCode, false);
            SelectCodeInGrid(m_CurrentBaseCode, datagridBaseCode, datagridExt1, ref m_CurrentCharExt1);
            SelectCodeInGrid(m_CurrentCharExt1, datagridExt1, datagridExt2, ref m_CurrentCharExt2);
            SelectCodeInGrid(m_CurrentCharExt2, datagridExt2, datagridExt3, ref m_CurrentCharExt3);
            // At the third characterization level there is no deeper grid, so only a leaf's
            // parameters can follow.
            SelectCodeInGrid(m_CurrentCharExt3, datagridExt3, null, ref nextCurrent);

            // Photo Assistant Info            
            PhotoAssistantInteraction.SetRequest(m_storedFields.Select(f => f.ParamType));
           

            // The layout is recomputed last, after every level's visibility has been decided.
            RepositionObsGrids();
        }

        /// <summary>
        /// Lays out the visible grids from left to right within the dialog's grid panel. When their
        /// natural widths fit, each starts where the previous one's width ends; when they do not
        /// fit, the last grid keeps its full width at the right and the others share the remaining
        /// space at equal steps. Each grid always stretches to the right edge of the panel.
        /// </summary>
        public void RepositionObsGrids() {

            var visibleGrids = new[] { datagridCodeClass, datagridBaseCode, datagridExt1, datagridExt2, datagridExt3 }.Where(f => f.Visible).ToList();
            if (visibleGrids.Count == 0) return;

            var allSpace = m_ObsDialog.ObsPanelGrids.Width;
            // Natural width is the sum of visible column widths plus 3 pixels.
            Func<DataGridView, int> gridWidth = g => g.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) + 3;

            Action<DataGridView, int> setPositionAndWidth = (g, pos) => {
                g.Left = pos;
                g.Width = allSpace - pos;
            };

            // Example: a panel 1000 wide and three grids 400, 400 and 300 wide total 1100, so the
            // first two start at 0 and 350 and the last at 700. If the last grid alone is at least
            // as wide as the panel, it is placed at 0 over the whole width.
            if (visibleGrids.Sum(g => gridWidth(g)) >= allSpace) {
                if (visibleGrids.Count == 1) {
                    setPositionAndWidth(visibleGrids[0], 0);
                }
                else {
                    var lastGrid = visibleGrids[visibleGrids.Count - 1];
                    var lastGridWidth = gridWidth(lastGrid);

                    if (lastGridWidth < allSpace) {
                        var gridOffset = (allSpace - lastGridWidth) / (visibleGrids.Count - 1);
                        for (int i = 0; i < visibleGrids.Count - 1; i++) {
                            setPositionAndWidth(visibleGrids[i], i * gridOffset);
                        }
                        setPositionAndWidth(lastGrid, allSpace - lastGridWidth);
                    }
                    else {
                        // Show last grid only
                        setPositionAndWidth(lastGrid, 0);
                    }
                }
            }
            else {                
                // Example: grids 200 and 300 wide in a 1000 panel start at 0 and 200, with widths
                // 1000 and 800.
                var pos = 0;
                for (int i = 0; i < visibleGrids.Count; i++) {
                    setPositionAndWidth(visibleGrids[i], pos);
                    pos += gridWidth(visibleGrids[i]);

                }
            }
        }

        /// <summary>
        /// Clears selection, data and the selected row index in Tag before binding; a null list
        /// leaves the grid empty and its visibility unchanged.
        /// </summary>
        private void FillDataGrid(DataGridView dataGrid, List<CatalogEntry> catalogEntryList) {            
            dataGrid.ClearSelection();
            dataGrid.DataSource = null;
            dataGrid.Tag = null;
            if (catalogEntryList == null) {
                return;
            }
            dataGrid.DataSource = catalogEntryList;
            dataGrid.Visible = true;
        }

        /// <summary>
        /// Builds the catalog entries: code classes, base codes and up to three levels of characterizations.
        /// </summary>
        private void CreateCatalogEntries() {

            // Builds the whole catalog tree in memory once per load. Every entry is registered for
            // lookup and linked to its parent, and parameters are read only for leaves, meaning
            // levels without children; reading them here avoids later catalog access while the
            // user browses.
            var codeClasses = m_Catalog.CodeClasses(true, CatalogSortOrder.BySortOrder);
            m_catalogCache = new List<CatalogEntry>();

            for (int i = 0; i < codeClasses.Length; i++) {
                CodeClass codeClass = codeClasses[i];
                //// 1+: AB, CA, FA, FB, FC, CDA, CDB, CDC
                var codeClassCatEntry = new CatalogEntry(codeClass, i, tooltipFont);
                m_catalogCache.Add(codeClassCatEntry);
                // A code class is its own chain root, with all deeper levels null.
                codeClassCatEntry.SetChainCatalogEntries(codeClassCatEntry);

                AddCatalogEntry(codeClassCatEntry);

                var baseCodes = codeClass.BaseCodes(false, CatalogSortOrder.BySortOrder);
                for (int j = 0; j < baseCodes.Length; j++) {
                    var baseCode = baseCodes[j];
                    var baseCodeCatEntry = new CatalogEntry(baseCode, j, tooltipFont);
                    baseCodeCatEntry.SetChainCatalogEntries(codeClassCatEntry, baseCodeCatEntry);
                    AddCatalogEntry(baseCodeCatEntry);
                    codeClassCatEntry.AddSubEntry(baseCodeCatEntry);

                    //// Param-DataRows in ein sauberes Object packen, weil sonst bei jedem Aufruf (und Filterung) eine Transaktion zur DB geöffnet wird!
                    var charExts = baseCode.CharExts(CatalogSortOrder.BySortOrder, true, m_Catalog);
                    // A base code with characterizations gets no parameters of its own; only its
                    // leaves do.
                    if (charExts.Length < 1) {
                        ReadParameters(baseCodeCatEntry, baseCode.Params(CatalogSortOrder.BySortOrder, m_Catalog));
                    }

                    for (int k = 0; k < charExts.Length; k++) {
                        var charExt1 = charExts[k];
                        var charExt1CatEntry = new CatalogEntry(charExt1, k, tooltipFont);
                        charExt1CatEntry.SetChainCatalogEntries(codeClassCatEntry, baseCodeCatEntry, charExt1CatEntry);
                        AddCatalogEntry(charExt1CatEntry);
                        baseCodeCatEntry.AddSubEntry(charExt1CatEntry);

                        var charExt2s = charExt1.CharExts(CatalogSortOrder.BySortOrder, m_Catalog);
                        if (charExt2s.Length < 1) {
                            ReadParameters(charExt1CatEntry, charExt1.Params(CatalogSortOrder.BySortOrder, m_Catalog));
                        }
                        for (int l = 0; l < charExt2s.Length; l++) {

                            var charExt2 = charExt2s[l];
                            var charExt2CatEntry = new CatalogEntry(charExt2, l, tooltipFont);
                            charExt2CatEntry.SetChainCatalogEntries(codeClassCatEntry, baseCodeCatEntry, charExt1CatEntry, charExt2CatEntry);
                            AddCatalogEntry(charExt2CatEntry);
                            charExt1CatEntry.AddSubEntry(charExt2CatEntry);

                            var charExt3s = charExt2.CharExts(CatalogSortOrder.BySortOrder, m_Catalog);
                            if (charExt3s.Length < 1) {
                                ReadParameters(charExt2CatEntry, charExt2.Params(CatalogSortOrder.BySortOrder, m_Catalog));
                            }

                            for (int m = 0; m < charExt3s.Length; m++) {
                                // Any third-level characterization marks the catalog as four
                                // levels deep.
                                HasCharExt3 = true;
                                CharExt charExt3 = charExt3s[m];
                                var charExt3CatEntry = new CatalogEntry(charExt3, m, tooltipFont);
                                charExt3CatEntry.SetChainCatalogEntries(codeClassCatEntry, baseCodeCatEntry, charExt1CatEntry, charExt2CatEntry, charExt3CatEntry);
                                AddCatalogEntry(charExt3CatEntry);
                                charExt2CatEntry.AddSubEntry(charExt3CatEntry);
                                // Third-level characterizations are always leaves, so their
                                // parameters are read unconditionally.
                                ReadParameters(charExt3CatEntry, charExt3.Params(CatalogSortOrder.BySortOrder, m_Catalog));
                            }
                        } // foreach(charExt2)
                    } //  foreach (charExt1)
                } // foreach (baseCode)
            } // foreach(codeClass)

        }

        /// <summary>
        /// Later entries with the same key overwrite earlier ones; all code classes share the empty
        /// code.
        /// </summary>
        private void AddCatalogEntry(CatalogEntry catalogEntry) {
            m_CatalogEntryByGuid[catalogEntry.Key] = catalogEntry;
            m_CatalogEntryByCode[catalogEntry.Code] = catalogEntry;
        }

        /// <summary>
        /// Copies a leaf's parameters, skipping those without column id. Both clock parameters are
        /// inserted together at the place of the first clock column, clock 1 before clock 2, and
        /// any repeated clock columns are dropped. Example: Q1, CLK2, X, CLK1 become Q1, CLK1,
        /// CLK2, X.
        /// </summary>
        private void ReadParameters(CatalogEntry catalogEntry, Param[] codeParamsFromCat) {
            // Search for Clocks:
            Param clk1param = null;
            Param clk2param = null;

            foreach (var codeParam in codeParamsFromCat) {
                if (!string.IsNullOrWhiteSpace(codeParam.Column_ID)) {
                    var codeParangeColumnId = codeParam.Column_ID.ToUpperInvariant();
                    if (clk1param == null && codeParangeColumnId.Equals("COL_ID_CLK1")) { clk1param = codeParam; }
                    else if (clk2param == null && codeParangeColumnId.Equals("COL_ID_CLK2")) { clk2param = codeParam; }
                    if (clk1param != null && clk2param != null) break;
                }
            }
            // True while the clocks still have to be inserted; cleared after the first clock
            // column.
            bool clockCheck = clk1param != null || clk2param != null;

            foreach (Param codeParam in codeParamsFromCat) {
                if (string.IsNullOrWhiteSpace(codeParam.Column_ID)) {
                    continue;
                }
                // Clock columns are matched ignoring case, unlike the continuous-defect check
                // below.
                if (codeParam.Column_ID.ToUpperInvariant().Equals("COL_ID_CLK1") || codeParam.Column_ID.ToUpperInvariant().Equals("COL_ID_CLK2")) {
                    if (clockCheck) {
                        if (clk1param != null) {
                            catalogEntry.AddParameter(clk1param);
                            catalogEntry.Clock1 = clk1param;
                        }
                        if (clk2param != null) {
                            catalogEntry.AddParameter(clk2param);
                            catalogEntry.Clock2 = clk2param;
                        }
                        clockCheck = false;
                    }
                    continue;
                }
                catalogEntry.AddParameter(codeParam);

                // Continuous-defect kinds are captured from the first COL_ID_CD list that yields
                // items, then this check stops.
                if (m_checkContDefectChange) {
                    checkContDefectChange(codeParam);
                }
            }
        }

        /// <summary>
        /// Only the exact column id COL_ID_CD with a list class is considered.
        /// </summary>
        private void checkContDefectChange(Param codeParam) {
            if (codeParam?.Column_ID == null || !codeParam.Column_ID.Equals("COL_ID_CD")) {
                return;
            }

            var codeParamListClass = codeParam.ListClass(m_Profile);
            if (codeParamListClass == null) {
                return;
            }
            ObsParamListItem[] listItems = CatalogTemplateUserListModifier.CheckAndReplaceListItems(m_Catalog.Key, codeParamListClass, () => codeParamListClass.ListItems(CatalogSortOrder.BySortOrder));

            if (listItems != null && listItems.Length != 0) {   
                // Items whose Internal value is null are left out of the kinds used by
                // ActionOpenContDefect.
                ContDefectObsKind = listItems.Where(i => i.Internal != null).ToList();
                
                //// only run through this once
                m_checkContDefectChange = false;
            }
        }

        /// <summary>
        /// Builds the overlay text from a preview observation with the current values, using
        /// overlay settings of the first open form among section, LS and node forms; with no form
        /// the builder gets a null settings file. Other inspection types give an empty text.
        /// </summary>
        private string GetObservationOSDText() {
            if (!ValidateDataForContinuousDefects()) {
                return string.Empty;
            }

            var formBase = (WCProject.CurrentProject.SectionForm ?? WCProject.CurrentProject.LSForm ?? WCProject.CurrentProject.NodeForm) as FormBase;
            var osdTextBuilder = new OsdTextBuilder(formBase?.CurrentOsdOverlaySettingFile);

            if (ObsDialog.ParentInspection is SECINSP sectionInspection) {
                // Create Preview obs to replace empty text with current observation text
                var previewObs = CreateOSDPreviewObs(false);
                // The flag passed is true only when the inspected object is of section type.
                return osdTextBuilder.GetObservationText(previewObs, sectionInspection.SECTION.ObjectType == MainObjectType.Section);
            }
            else if (ObsDialog.ParentInspection is NODINSP) {
                // Create Preview obs to replace empty text with current observation text
                var previewObs = CreateOSDPreviewObs(true);
                return osdTextBuilder.GetObservationText(previewObs, false);
            }
            return string.Empty;
        }

        /// <summary>
        /// Shows the observation text of the chosen code with the parameters entered so far, as the
        /// catalog words it (the text the observation is saved with, TheOpText).
        /// </summary>
        private void SetOpText() {
            // Shows the catalog's generated text for the selected code and the values entered so
            // far; without a code, catalog or inspection the label is cleared.
            if (m_CurrentOpCode == null || m_Catalog == null || ObsDialog?.ParentInspection == null) {
                lblOpCodeText.Text = string.Empty;
                return;
            }
            var previewObs = CreateOSDPreviewObs(ObsDialog.ParentInspection is NODINSP);
            lblOpCodeText.Text = m_Catalog.GenerateObservationText(TheOpCode, previewObs);
        }

        // Create Preview obs to replace empty text with current observation text
        private EntityObject CreateOSDPreviewObs(bool isNode) {
           
            // Builds an unsaved observation of the right kind filled with the current values, so
            // catalog text generation and the overlay see what would be saved.
            var storedFields = GetStoredFields();

            IObservation previewObs;
            
            if (isNode) {
                previewObs = WCProject.CurrentProject.ObjectCreator.New<NODOBS>(true);
                ((NODOBS)previewObs).OBS_Depth = Distance;                
                // The preview sorts after the inspection's current observations: one past their
                // count.
                previewObs.OBS_SortOrder = ObsDialog.ParentInspection.Observations.Count() + 1;
            }
            else {
                previewObs = WCProject.CurrentProject.ObjectCreator.New<SECOBS>(true);
                previewObs.OBS_SortOrder = ObsDialog.ParentInspection.Observations.Count() + 1;
            }
                
            previewObs.OBS_TimeCtr = MPEGPosition;
            previewObs.OBS_Distance = Distance;
            previewObs.OBS_OpCode = TheOpCode;
            previewObs.OBS_Observation = TheOpText;

            foreach (StoredField storedField in storedFields) {
                object storedFieldValue = storedField.GetValue();

                // List items are reduced to their Internal value, or their Key when Internal is
                // null, before being copied.
                var obsParamCode = storedFieldValue as ObsParamListItem;
                if (obsParamCode != null) {
                    storedFieldValue = obsParamCode.Internal ?? obsParamCode.Key;
                }

                // Null values are skipped, so an empty field leaves the property at its new-object
                // default.
                if (storedFieldValue != null)
                    ProcessStoredFieldsForOSD(storedField, storedFieldValue, previewObs, isNode);                
            }

            // Section-only additions apply to section previews, never to node previews.
            if (!isNode) {
                ProcessAdditionalSectionFieldsForOSD(previewObs);
            }
            return (EntityObject)previewObs;
        }

        /// <summary>
        /// Extra preview content for new section observations only. For JSWA catalogs the transport
        /// position becomes a joint label in Q3; for WRC catalogs of type MSCC-3 and op code MH the
        /// node key of the manhole is appended to the memo.
        /// </summary>
        private void ProcessAdditionalSectionFieldsForOSD(IObservation obs) {           
            if (m_EditObservation == null) {
                if (m_CatalogHelper.Catalog.BaseType == "JSWA") {
                    if (Super.ValvaRiaCOMM != null) {
                        double jointVal = Super.ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.CurrentTransportPosition, out bool found);
                        if (found) {
                            // A fractional position lies between joints. Example: 12.5 gives
                            // "J12-13"; 12.0 gives "J12".
                            if (jointVal - (int)jointVal != 0d) {
                                obs.OBS_Q3_Value = $"J{(int)jointVal}-{(int)jointVal + 1}";
                            }
                            else {
                                obs.OBS_Q3_Value = $"J{(int)jointVal}";
                            }
                        }
                    }
                }
                if ((m_CatalogHelper.Catalog.BaseType == "WRC") && (m_CatalogHelper.Catalog.CustomType.Contains("MSCC-3")) && (obs.OBS_OpCode == "MH")) {
                    string OBS_Memo = string.Empty;
                    var sectionInspection = ObsDialog.ParentInspection as SECINSP;
                    if (sectionInspection != null) {
                        SECTION section = sectionInspection.SECTION;
                        var nodeKeyOfToNode = UserDbContext.NODE.Where(n => n.OBJ_PK == section.OBJ_ToNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty;
                        var nodeKeyOfFromNode = UserDbContext.NODE.Where(n => n.OBJ_PK == section.OBJ_FromNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty;
                        // No non-deleted MH observation yet means this is the first manhole, taken
                        // as the start of the inspection; otherwise the end. Upstream inspections
                        // swap the from and to node.
                        if (!sectionInspection.SECOBS.Where(o => !o.OBS_Deleted.HasValue && o.OBS_OpCode == "MH").Any()) {
                            // it is the upstream mh                       
                            if (sectionInspection.INS_InspectionDir == (int)InspectionDirection.Upstream && sectionInspection.SECTION.OBJ_ToNode_REF != null) {
                                OBS_Memo = nodeKeyOfToNode;
                            } else if (sectionInspection.INS_InspectionDir != (int)InspectionDirection.Upstream && sectionInspection.SECTION.OBJ_FromNode_REF != null) {
                                OBS_Memo = nodeKeyOfFromNode;
                            }
                            
                        } else {
                            // it is the downstream mh               
                            if (sectionInspection.INS_InspectionDir == (int)InspectionDirection.Upstream && sectionInspection.SECTION.OBJ_FromNode_REF != null) {
                                OBS_Memo = nodeKeyOfFromNode;
                            } else if (sectionInspection.INS_InspectionDir != (int)InspectionDirection.Upstream && sectionInspection.SECTION.OBJ_ToNode_REF != null) {
                                OBS_Memo = nodeKeyOfToNode;
                            }
                        }
                    }
                    // The key is appended after any memo text with a space, and trimming avoids a
                    // leading or trailing space when either part is empty.
                    obs.OBS_Memo = (obs.OBS_Memo + ' ' + OBS_Memo).Trim();
                }
            }
        }


        /// <summary>
        /// Maps a field's column id to the matching observation property of the preview. Node-only
        /// columns are skipped for section observations, because the cast to NODOBS would fail;
        /// unknown column ids are ignored.
        /// </summary>
        private void ProcessStoredFieldsForOSD(StoredField storedField, object itemValue, IObservation obs, bool isNode) {
            switch (storedField.CatalogColumnID) {                
                case "COL_ID_AT_STEP":                    
                    // itemValue already has list items reduced to their Internal value or key;
                    // some cases below read the field's typed getters instead.
                    if (!isNode) { // No At Step for section observations 
                        break;
                    }
                    ((NODOBS)obs).OBS_AtStep = Convert.ToBoolean(itemValue);
                    break;
                case "COL_ID_AJ":                    
                    obs.OBS_AtJoint = Convert.ToBoolean(itemValue);
                    break;
                case "COL_ID_REMARKS":
                case "COL_ID_MEMO":
                    obs.OBS_Memo = itemValue.ToString();
                    break;
                case "COL_ID_CD":
                    obs.OBS_CD_Code1 = itemValue.ToString();
                    obs.OBS_CD_Code2 = itemValue.ToString();
                    break;
                case "COL_ID_CLK1":
                    obs.OBS_ClockPos1 = Convert.ToInt32(itemValue);
                    break;
                case "COL_ID_CLK2":
                    obs.OBS_ClockPos2 = Convert.ToInt32(itemValue);
                    break;
                case "COL_ID_CHAR1":
                    obs.OBS_Char1 = itemValue.ToString();
                    break;
                case "COL_ID_CHAR2":
                    obs.OBS_Char2 = itemValue.ToString();
                    break;
                case "COL_ID_QUANT1":
                    obs.OBS_Q1_Value = itemValue.ToString();
                    break;
                case "COL_ID_QUANT2":
                    obs.OBS_Q2_Value = itemValue.ToString();
                    break;
                case "COL_ID_QUANT3":
                    obs.OBS_Q3_Value = itemValue.ToString();
                    break;
                case "COL_ID_NP":
                case "COL_ID_NODE_PART":
                    if (!isNode) {
                        break;
                    }
                    ((NODOBS)obs).OBS_PartType = itemValue.ToString();
                    break;
                case "#JOINTANGLE#":
                    obs.OBS_JointAngle = storedField.GetValueDecimal;
                    break;
                case "#BENDCLOCK#":
                    obs.OBS_BendClkH = storedField.GetValueDecimal;
                    break;
                case "#LATERALTYPE#":
                    if (!isNode) {
                        break;
                    }
                    ((NODOBS)obs).V_OBS_LateralType = (int?)storedField.GetValue();
                    break;
                case "OBS_U1_VALUE":
                    obs.OBS_U1_Value = storedField.GetValueString;
                    break;
                case "OBS_U2_VALUE":
                    obs.OBS_U2_Value = storedField.GetValueString;
                    break;
                case "OBS_U3_VALUE":
                    obs.OBS_U3_Value = storedField.GetValueString;
                    break;
                case "COL_ID_WATERLEVEL":
                    obs.OBS_WaterLevel = storedField.GetValueDecimal;
                    break;
                case "COL_ID_GRADE":
                    obs.OBS_RateValue = storedField.GetValueDecimal;
                    break;
                case "COL_ID_REHAB_PRIO":
                    obs.OBS_Priority = itemValue.ToString();
                    break;
                case "COL_ID_CLASS":
                    obs.OBS_Class = itemValue.ToString();
                    break;
                case "COL_ID_OTHER1":
                    obs.OBS_O1_Value = itemValue.ToString();
                    break;
                case "COL_ID_OTHER2":
                    obs.OBS_O2_Value = itemValue.ToString();
                    break;
                case "COL_ID_OTHER3":
                    obs.OBS_O3_Value = itemValue.ToString();
                    break;
                case "COL_ID_SHAPE_CHANGE":
                    obs.OBS_ShapeChange = itemValue.ToString();
                    break;
                case "COL_ID_MATERIAL_CHANGE":
                    obs.OBS_MaterialChange = itemValue.ToString();
                    break;
                case "COL_ID_DIM_CHANGE":
                    obs.OBS_DimChange = itemValue.ToString();
                    break;
            }
        }

        public void DisplayOSDInfo(bool changeDisplayedFlag) {
            if (Super.ValvaRiaCOMM != null && Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo) {
                // The time counter is stored with a "PRESET:" prefix so Save can tell a counter
                // taken when the text was shown from a fresh one.
                m_MPEGPosition = "PRESET:" + Super.MainVideoContainer.GetCurrentTimeCounter();
                string s = string.Empty;
                try
                {
                    s = GetObservationOSDText();
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex,"Error during getting OSD additional fields for observation");
                }

                // An empty overlay text, or one that failed to build and was logged, falls back to
                // the observation text label.
                if (string.IsNullOrEmpty(s))
                {
                    s = TheOpText;
                }

                Super.ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ShowOSDObsText, 2, 0, 0, s);
                // Only live video with a video connection reaches here; Save passes true to
                // remember that the text is now on screen.
                _isTextDisplayedToOSD = changeDisplayedFlag;

                if (TORLATIX.ValvaRia.UISettings.Current.GeneralSettings_ObsSaveOSDFirst) {
                    new InfoPopup(Translation.Msg(CLASS_NAME, "Save_ShowOSDObservation", "Observation shown on live video. Press enter to save observation now.")).Show(false);
                }
            }
        }

        /// <summary>
        /// Called by the OSD timer manager when the shown text appears or disappears, so Save knows
        /// whether the next Enter should show it again.
        /// </summary>
        private void OnOSDTextVisibilityChanged(object sender, bool isDisplayed) {
            _isTextDisplayedToOSD = isDisplayed;
        }

        /// <summary>
        /// Distance of a CleverScan observation in node inspections; anything else gives 0. For
        /// downstream inspections the depth is measured from the invert, so a depth to invert of
        /// 3.0 and a scanner depth of 1.2 give 1.8; an unknown depth to invert gives 0.
        /// </summary>
        private decimal GetCorrectDistanceFromCleverscan(CleverScanObservationInfo info) {
            var nodeInspection = ObsDialog.ParentInspection as NODINSP;

            if (info == null || nodeInspection == null)
                return 0;

            var depth = info.DepthInProjectUnit;
            if (nodeInspection.INS_InspectionDir == (int)InspectionDirection.Downstream) {
                if (!nodeInspection.NODEReference.IsLoaded)
                    nodeInspection.NODEReference.Load();

                // The node reference is loaded first when needed, so the depth to invert is read
                // from the node.
                depth = (nodeInspection.NODE.OBJ_DepthToInvert ?? depth) - depth;
            }
            return depth;
        }

        /// <summary>
        /// Whether the observation text is currently shown on the live video; Save uses it to
        /// decide between showing the text and saving.
        /// </summary>
        bool _isTextDisplayedToOSD = false;
        
        
       
        /// <summary>
        /// Saves the entry through the dialog. The distance comes from the first matching source:
        /// ScanEx selection when editing, ScanEx when it reports a new observation, a ready ScanEx
        /// position, CleverScan, or else OSD display and a prompt. The distance is then validated,
        /// the continuous defect end checked, derived fields filled and the asset length confirmed;
        /// only then does the dialog save, and success resets the panel.
        /// </summary>
        public async Task Save() {

            if (!ValidateDataForContinuousDefects()) {
                return;
            }

            // Set before any early return, so the video prompt is enabled even when the save stops
            // early.
            Super.MainVideoContainer.IsVideoPromptEnabled = true;

            //// Km Stand                 
            if (m_EditObservation != null && ScanExInteraction.IsObservationSelected) {
                // Editing a ScanEx-selected observation takes the scanner distance without asking.
                m_Distance = ScanExInteraction.CurrentDistance;
            }
            else if (m_EditObservation == null && ScanExInteraction.IsNewObservation) {
                // The scanner distance is only a proposal; cancelling the prompt ends the save
                // with nothing changed.
                decimal distance = ScanExInteraction.CurrentDistance;
                decimal? dlgDistance = Super.GetOSDDistanceOrEnterDistance(distance > 0 ? distance : 0);
                if (!dlgDistance.HasValue) {
                    return;
                }
                m_Distance = dlgDistance.Value;
            }
            else if (m_EditObservation == null && ScanExInteraction.IsReady()) {                
                // Awaits the scanner position; negative values are offered as 0.
                decimal position = await ScanExInteraction.GetPositionAsync();
                decimal? dlgDistance = Super.GetOSDDistanceOrEnterDistance(position > 0 ? position : 0);
                if (!dlgDistance.HasValue) {
                    return;
                }
                m_Distance = dlgDistance.Value;
            }
            else if (ObsDialog.CleverScanObservationInfo != null) {
                // CleverScan observations take their distance from the scanner without a prompt.
                m_Distance = GetCorrectDistanceFromCleverscan(ObsDialog.CleverScanObservationInfo);
            }
            else {                
                // The first Enter in live mode shows the observation text on the video and starts
                // the display timer with the configured display time.
                if (!_isTextDisplayedToOSD && Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo) {
                    DisplayOSDInfo(true);
                    _osdDisplayTimerManager = new OsdDisplayTimerManager(this);
                    _osdDisplayTimerManager.OSDTextVisibilityChanged += OnOSDTextVisibilityChanged;
                    _osdDisplayTimerManager.Start(50, VideoPostProcess.GetVPPSetting(VideoPostProcess.enmVPPSettings.ObservationDisplayTime) as int?, 50);

                    // With the save-after-show setting, the first Enter only shows the text and a
                    // second Enter saves.
                    if (TORLATIX.ValvaRia.UISettings.Current.GeneralSettings_ObsSaveOSDFirst) {                        
                        return;
                    }
                }

                // Cleared so the next observation shows its text again before saving.
                _isTextDisplayedToOSD = false;

                // The previous distance is kept as the prompt default and for restoring on cancel;
                // -9999 marks that a distance still has to be asked for.
                decimal alwaysPrompt = m_Distance;
                 m_Distance = -9999;

                decimal? distance = GetObservationDistance();
                // True for a new observation and for an edit without continuous-defect code 2.
                // Editing a continuous defect keeps its stored distance and skips the prompt.
                var isJWA = m_EditObservation != null;
                if (isJWA && m_EditObservation is SECOBS) {
                    isJWA = string.IsNullOrWhiteSpace(((SECOBS)m_EditObservation).OBS_CD_Code2);
                    if (!isJWA) {
                        m_Distance = (decimal)distance;
                    }
                } else if (isJWA && m_EditObservation is NODOBS) {
                    isJWA = string.IsNullOrWhiteSpace(((NODOBS)m_EditObservation).OBS_CD_Code2);
                    if (!isJWA) {
                        m_Distance = (decimal)distance;
                    }
                }

                if (TORLATIX.ValvaRia.OCR.OCR.Context.Activate) {
                    if (Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo ||
                        Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.PlaybackVideo) {
                        var fileName = Super.MainVideoContainer.PhotoFromLiveVideo(true);
                        // The bitmap is released by the using block before the photo file is
                        // deleted.
                        using (var image = new Bitmap(fileName)) {
                            using (var ocr = new TORLATIX.ValvaRia.OCR.OCR(image)) {
                                ocr.Process();
                                if (ocr.IsConverted) {
                                    distance = new decimal(ocr.Result);
                                }
                            }
                        }

                        File.Delete(fileName);
                    }
                }

                // Still -9999 means no distance was taken over, so the user is asked, with the
                // last saved distance as default when the previous one is not positive.
                if (m_Distance == -9999) {
                    distance = Super.GetOSDDistanceOrEnterDistance(alwaysPrompt <= 0 ? _lastSetDistance : alwaysPrompt, isJWA, m_ObsDialog);
                    if (!distance.HasValue) {
                        // Cancelling restores the previous distance and ends the save.
                        m_Distance = alwaysPrompt;
                        return;
                    }
                    m_Distance = (decimal)distance;
                }
            }

            // Checks the distance against the inspection's observations; all messages are shown
            // together, separated by blank lines, and the save stops.
            var result = ObservationDistanceHelper.ValidDistanceForDefect(m_ObsDialog.ObservationsModel, m_EditObservation, m_Distance);
            if (!result.IsValid) {
                VXMessageBox.Show(String.Join(Environment.NewLine + Environment.NewLine, result.Messages),
                     TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (ObsDialog.CleverScanObservationInfo != null) {
                m_MPEGPosition = ObsDialog.CleverScanObservationInfo.ObservationTime;
            }
            else {
                // Example: "PRESET:abc" saves "abc"; without the prefix the current video counter
                // is read now.
                m_MPEGPosition = m_MPEGPosition != null && m_MPEGPosition.StartsWith("PRESET:") ? m_MPEGPosition.Substring(7) : Super.MainVideoContainer.GetCurrentTimeCounter();
            }

            //--Soll Geändert werden überprüfen. keine Änderung bei kleinerem Wert -----              
            if (m_StartContDefectObservation != null) {
                decimal? startContDefectDistance = null;

                if (m_StartContDefectObservation is SECOBS sectionObservation)
                    startContDefectDistance = sectionObservation.OBS_Distance;
                else if (m_StartContDefectObservation is NODOBS nodeObservation)
                    startContDefectDistance = nodeObservation.OBS_Depth;

                // Closing a continuous defect requires a distance strictly larger than the
                // start's. Example: start 10.00 and new 8.50 are refused; a start without distance
                // is refused too.
                if (startContDefectDistance != null && startContDefectDistance < m_Distance) {
                    //Ok                                
                } else {
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "SaveCloseOpenContDefDistanceErr", "When closing an open continuous defect, the distance must be larger than the start distance at {0:0.00}", startContDefectDistance),
                       TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            //--------------------------------------------------------                
            SaveBendClockPositionAndAngle();

            //Logic for checking if the survey was abandoned
            //--------------------------------------------------------
            bool checkSectionLength = TORLATIX.ValvaRia.Database.TORLATIXCommon
                                                    .Application.Configuration.GetFirstSettingBool("GeneralSettings_SectionLengthConfirmationForAbandonedInspections", false);

            // The asset length is the node's depth to invert or the section's length.
            var nodeInspection = ObsDialog.ParentInspection as NODINSP;
            if (nodeInspection != null) {
                m_Length = nodeInspection.NODE.OBJ_DepthToInvert;
            }
            else {
                var sectionInspection = ObsDialog.ParentInspection as SECINSP;
                if (sectionInspection != null) {
                    m_Length = sectionInspection.SECTION.OBJ_Length;
                }
            }

            bool showDlgAskForLength;
            // Only a known non-zero length larger than the distance, or no length at all, leads to
            // the length question.
            if ((m_Length != null) && (m_Length != 0)) {
                showDlgAskForLength = m_Length < m_Distance;
            }
            else {
                showDlgAskForLength = true;
            }

            // Cleared before asking, so Length stays null unless the dialog is confirmed, and the
            // dialog starts at 0.
            m_Length = null;

            if (showDlgAskForLength) {

                // Asked only when the setting is on and bit value 1 is set in the type flags of
                // the base code or of the op code itself.
                if (checkSectionLength && (CurrentOpCode.BC != null) && (CoreLib.BitMaskTest(CurrentOpCode.BC.TypeFlags, 1))
                    || checkSectionLength && (CurrentOpCode != null) && (CoreLib.BitMaskTest(CurrentOpCode.TypeFlags, 1))) {
                    using (DistanceDialog distanceDialog = new DistanceDialog(m_Length ?? 0)) {
                        distanceDialog.Text = Translation.Txt(CLASS_NAME, "SurveyAbandoned_EnterLengthMessage", "Please enter the full length of the asset:");
                        distanceDialog.MinimumSize = new Size(370, 170);
                        IWin32Window main;
                        IWin32Window ownerFrom;
                        // The entry dialog owns the length dialog when present, the main form
                        // otherwise.
                        if ((ownerFrom = m_ObsDialog) != null) {
                            main = ownerFrom;
                        }
                        else {
                            main = Super.TheMainForm;
                        }
                        if (distanceDialog.ShowDialog(main) == DialogResult.OK) {
                            m_Length = distanceDialog.Distance;
                        }
                    }
                }
            }

            // Cleared before saving so the next panel build starts without the edit flag.
            OpcodeChangeOnEdit = false;
            if (m_ObsDialog.Save(false) && m_ObsDialog != null) { // m_ObsDialog will be null on $UPDATE PARAMS$ OSD Event                
                _lastSetDistance = m_Distance;
                ResetLayout();
                m_ObsDialog.ActivateSearch();
            } else {
                // A failed save restores the last saved distance, or 0 when none exists.
                m_Distance = _lastSetDistance.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Fills empty derived fields just before saving: an empty bend clock takes the first clock
        /// position, and an empty joint angle takes the value of the first field typed as displaced
        /// joint or, failing that, bend angle. Filled fields are left as they are.
        /// </summary>
        private void SaveBendClockPositionAndAngle() {
            //-------------------

            // Bend Clock Position
            var bendClockPositionStoredField = m_storedFields.FirstOrDefault(t => t.DatabaseColumnID == "OBS_BendClkH");

            // Values are copied as text into the controls, so they are saved like values typed by
            // the user.
            if (bendClockPositionStoredField != null && string.IsNullOrEmpty(bendClockPositionStoredField.GuiControl.Text)) {
                var clockPositionStoredField = m_storedFields.FirstOrDefault(t => t.DatabaseColumnID == "OBS_ClockPos1");
                if (clockPositionStoredField != null) {
                    int? clockPosition = clockPositionStoredField.GetValueInt;
                    if (clockPosition != null) {
                        bendClockPositionStoredField.GuiControl.Text = clockPosition.ToString();
                    }
                }
            }

            // Joint Angle
            var jointAngleStoredField = m_storedFields.FirstOrDefault(t => t.DatabaseColumnID == "OBS_JointAngle");
            if (jointAngleStoredField != null && string.IsNullOrEmpty(jointAngleStoredField.GuiControl.Text)) {

                // Logic to find stored field that has ParamTypeFlag.PA_JointDisplaced or ParamTypeFlag.PA_BendAngle
                var angleStoredField = m_storedFields.FirstOrDefault(t => t.CatalogParam != null && ((t.CatalogParam.TypeFlags & (long)ParamTypeFlag.PA_JointDisplaced) == (long)ParamTypeFlag.PA_JointDisplaced))
                                        ?? m_storedFields.FirstOrDefault(t => t.CatalogParam != null && ((t.CatalogParam.TypeFlags & (long)ParamTypeFlag.PA_BendAngle) == (long)ParamTypeFlag.PA_BendAngle));

                // Joint-displaced fields are preferred over bend-angle fields; a null value leaves
                // the joint angle empty.
                if (angleStoredField != null) {
                    decimal? angle = angleStoredField.GetValueDecimal;
                    if (angle != null) {
                        jointAngleStoredField.GuiControl.Text = angle.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Continuous defect validation
        /// </summary>
        /// <returns></returns>
        private bool ValidateDataForContinuousDefects() {
            IObservation startObs = m_StartContDefectObservation;
            if ((m_EditObservation != null) && (startObs == null) && (!string.IsNullOrEmpty(m_EditObservation.OBS_CD_Code1))) {
                //Edit startObs for Defect validation for saved Observations
                startObs = FindStartOfContDefect(m_EditObservation);
            }

            return true;
        }
    }
}
