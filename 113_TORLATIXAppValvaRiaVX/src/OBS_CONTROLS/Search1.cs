/*
 * Provides a panel for picking an operation code. Typing in a text box filters the catalog's codes
 * into a list grid, an upper grid shows ContDefect observations, and each pick is handed to the
 * owning ObservationEntryDialog through OpenCode or ActionOpenContDefect. LoadFromCatalogHelper
 * must run before any typing, filtering or shortcut edit, because all of these read
 * m_CatalogHelper. m_GridOpCodes holds the rows bound to the list grid. Shortcut rows, built from
 * a comma-separated user setting, are placed ahead of it with an empty CodePK and an "NN:" prefix
 * so the selection handlers can tell them apart. m_displayedShortCutsCount counts those leading
 * rows so they are painted ivory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.OBS_CONTROLS
{
    internal class Search1 : UserControl
    {
        /// <summary>
        /// Row type bound to dataGridList. Its properties become grid columns, and
        /// LoadFromCatalogHelper hides every column except Code and Text, though the handlers still
        /// read CodePK from its cell.
        /// </summary>
        class GridOpCode : IComparable<GridOpCode>
        {
            public string Code { get; set; }
            public string Text { get; set; }
            /// <summary>
            /// Catalog key passed to OpenCode. Guid.Empty marks shortcut rows, which is how
            /// UpdateShortcutEntries finds and strips them before rebuilding.
            /// </summary>
            public Guid CodePK { get; set; }

            public int CompareTo(GridOpCode other)
            {
                // Used by List.Sort in CreateGridOpcodes, so catalog rows are ordered by Code with
                // the culture-sensitive string comparison.
                return this.Code.CompareTo(other.Code);
            }
        }

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.OBS_CONTROLS.Search1";
        private CatalogHelper m_CatalogHelper = null;
        /// <summary>
        /// Current data source of dataGridList. Each filter builds a new list rather than editing
        /// this one, so every change ends by reassigning DataSource.
        /// </summary>
        private List<GridOpCode> m_GridOpCodes = null;
        /// <summary>
        /// Stops the Dispose override from running its cleanup a second time.
        /// </summary>
        private bool IsDisposed_Search1 { get; set; }

        /// <summary>
        /// Maps an ObsParamListItem Key to its Internal value. txtOpCode_KeyDown looks up only the
        /// first typed character here, and the text box upper-cases input, so only single
        /// upper-case keys can be reached from the keyboard.
        /// </summary>
        private Dictionary<string, string> m_contDefectObsKind = new Dictionary<string, string>();

        /// <summary>
        /// Receives every pick. The private parameterless constructor leaves it null, and Dispose
        /// clears it.
        /// </summary>
        private ObservationEntryDialog m_ObsDialog;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelOpCodeEntry;
        private System.Windows.Forms.TextBox txtOpCode;
        private System.Windows.Forms.SplitContainer split;
        private System.Windows.Forms.DataGridView gridContDefects;
        private System.Windows.Forms.DataGridView dataGridList;

        /// <summary>
        /// Splitter distance of the ContDefect split, as text. A value that does not parse as an
        /// integer is ignored, so "abc" leaves the splitter where it is while "120" moves it to
        /// 120.
        /// </summary>
        public string ContDefectSize
        {
            get { return split.SplitterDistance.ToString(); }
            set
            {
                if (!int.TryParse(value, out int newSplitterDistance))
                    return;
                split.SplitterDistance = newSplitterDistance;
            }
        }

        /// <summary>
        /// Passes null, so no ContDefect context menu or keyboard keys are set up.
        /// </summary>
        private Search1() : base()
        {
            Initialize(null);
        }

        public Search1(ObservationEntryDialog obsDlg, List<ObsParamListItem> contDefectObsKind)
        {
            m_ObsDialog = obsDlg;
            Initialize(contDefectObsKind);
        }

        /// <summary>
        /// components is created first because InitializeContDefect hands it the context menu,
        /// which is then disposed with this control. In design mode the event handlers and the menu
        /// are skipped.
        /// </summary>
        private void Initialize(List<ObsParamListItem> contDefectObsKind)
        {
            components = new Container();
            InitializeComponent();
            if (!DesignMode)
            {
                InitializeEventHandlers();
                InitializeContDefect(contDefectObsKind);
            }
        }

        /// <summary>
        /// Builds the right-click menu of gridContDefects with one item per kind whose Internal is
        /// not "1". Each item's Tag carries Internal and becomes the kind passed to
        /// ActionOpenContDefect. Those same kinds are recorded in m_contDefectObsKind for typed
        /// entry. A null or empty list, or a list in which every kind is skipped, leaves the grid
        /// without a menu.
        /// </summary>
        private void InitializeContDefect(List<ObsParamListItem> contDefectObsKind)
        {
            if (contDefectObsKind == null || contDefectObsKind.Count == 0) return;

            List<System.Windows.Forms.ToolStripMenuItem> items = new List<ToolStripMenuItem>();
            foreach (ObsParamListItem obsKind in contDefectObsKind)
            {
                if (obsKind.Internal == "1") continue;

                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Size = new Size(152, 22);
                menuItem.Text = obsKind.Caption;
                menuItem.Tag = obsKind.Internal;
                menuItem.Click += contDefectMenuItem_Click;
                items.Add(menuItem);

                // If two kinds share a Key, the later one overwrites the earlier.
                m_contDefectObsKind[obsKind.Key] = obsKind.Internal;
            }

            if (items.Count == 0) return;

            System.Windows.Forms.ContextMenuStrip contextMenuStrip_ContDefect = new ContextMenuStrip(this.components);
            contextMenuStrip_ContDefect.SuspendLayout();
            contextMenuStrip_ContDefect.ShowImageMargin = false;
            contextMenuStrip_ContDefect.Size = new System.Drawing.Size(153, 70);
            contextMenuStrip_ContDefect.Items.AddRange(items.ToArray());
            contextMenuStrip_ContDefect.ResumeLayout(false);
            this.gridContDefects.ContextMenuStrip = contextMenuStrip_ContDefect;
        }

        private void InitializeEventHandlers()
        {
            this.dataGridList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridList_CellDoubleClick);
            this.dataGridList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridList_CellFormatting);
            this.txtOpCode.TextChanged += new EventHandler(txtOpCode_TextChanged);
            this.txtOpCode.KeyDown += new KeyEventHandler(txtOpCode_KeyDown);
            this.gridContDefects.DoubleClick += new System.EventHandler(this.gridContDefects_DoubleClick);
            this.gridContDefects.KeyDown += new KeyEventHandler(gridContDefects_KeyDown);
        }

        public void SetProfileFont(Font font)
        {
            if (font == null)
                return;

            this.txtOpCode.Font = font;
            this.gridContDefects.Font = font;
            this.dataGridList.Font = font;
        }

        /// <summary>
        /// References are cleared before the disposing check, so they are dropped on both paths.
        /// Removing a freshly created delegate works because delegates compare equal by target and
        /// method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed_Search1)
                return;

            IsDisposed_Search1 = true;
            m_CatalogHelper = null;
            m_GridOpCodes = null;
            m_ObsDialog = null;
            if (disposing)
            {
                this.dataGridList.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridList_CellDoubleClick);
                this.dataGridList.CellFormatting -= new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridList_CellFormatting);
                this.txtOpCode.TextChanged -= new EventHandler(this.txtOpCode_TextChanged);
                this.txtOpCode.KeyDown -= new KeyEventHandler(this.txtOpCode_KeyDown);
                this.gridContDefects.DoubleClick -= new System.EventHandler(this.gridContDefects_DoubleClick);
                this.gridContDefects.KeyDown -= new KeyEventHandler(this.gridContDefects_KeyDown);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Number of leading rows in dataGridList that are shortcut rows. It is reset by
        /// FilterCodesList and recounted by UpdateShortcutEntries.
        /// </summary>
        int m_displayedShortCutsCount = 0;

        /// <summary>
        /// With a count of 3, rows 0, 1 and 2 get the ivory background and catalog rows keep the
        /// default.
        /// </summary>
        private void dataGridList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < m_displayedShortCutsCount)
                e.CellStyle.BackColor = Color.Ivory;
        }

        /// <summary>
        /// Return closes the selected defect. Suppressing the key stops the grid from also moving
        /// its selection to the next row.
        /// </summary>
        private void gridContDefects_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CloseContDefect();

                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        private void gridContDefects_DoubleClick(object sender, EventArgs e)
        {
            CloseContDefect();
        }

        /// <summary>
        /// Double-click and Return both route here and pass the fixed kind "9" instead of a menu
        /// Tag.
        /// </summary>
        private void CloseContDefect()
        {
            ActionOpenContDefect("9");
        }

        private void contDefectMenuItem_Click(object sender, EventArgs e)
        {
            // Tag holds the Internal string stored in InitializeContDefect.
            ActionOpenContDefect((sender as System.Windows.Forms.ToolStripMenuItem).Tag as string);
        }

        /// <summary>
        /// MultiSelect is off, so the first selected row is the only one.
        /// </summary>
        private void ActionOpenContDefect(string contDefectObsKind)
        {
            if (this.gridContDefects.SelectedRows == null || this.gridContDefects.SelectedRows.Count == 0)
                return;
            ActionOpenContDefect(this.gridContDefects.SelectedRows[0], contDefectObsKind);
        }

        /// <summary>
        /// Sizes the top pane to fit all visible rows plus the splitter and the scrollbar, capped
        /// at half the split height. With a height of 400, a splitter width of 4 and a scrollbar
        /// height of 17, three 22-pixel rows give 66+4+17-1 = 86, while ten rows give 240, which is
        /// capped to 200. The handler then unsubscribes itself, so it acts only on the first resize
        /// after SetContDefects.
        /// </summary>
        private void Split_SizeChanged(object sender, EventArgs e)
        {
            int half = split.Height / 2;
            int rowHeight = gridContDefects.Rows.GetRowsHeight(System.Windows.Forms.DataGridViewElementStates.Visible) + split.SplitterWidth + SystemInformation.HorizontalScrollBarHeight - 1;
            split.SplitterDistance = (rowHeight > half) ? (half) : rowHeight;
            split.SizeChanged -= Split_SizeChanged;
        }

        private void ActionOpenContDefect(DataGridViewRow dataGridViewRow, string contDefectObsKind)
        {
            // A null row, which is what findCDWithNum returns on a miss, or a row whose item is
            // not an IObservation, does nothing.
            if (dataGridViewRow?.DataBoundItem is IObservation observation)
                m_ObsDialog.ActionOpenContDefect(observation, contDefectObsKind);
        }

        private void dataGridList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Shortcut rows read "NN:code", so the text after the first colon is opened without a
            // key. "03:BAB" opens "BAB". Catalog rows pass their Code together with CodePK.
            string code = dataGridList.Rows[e.RowIndex].Cells["Code"].Value.ToString();
            if (code.Contains(":"))
            {
                code = code.Substring(code.IndexOf(":") + 1);
                m_ObsDialog.OpenCode(code);
            }
            else
            {
                m_ObsDialog.OpenCode(code, (Guid?)dataGridList.Rows[e.RowIndex].Cells["CodePK"].Value);
            }
        }

        /// <summary>
        /// With an empty list, Return reads the text as a ContDefect reference. It must be 2 or 3
        /// characters, the first must be a key in m_contDefectObsKind, and the rest must be an
        /// integer. If "A" is a key, "A12" opens defect number 12 with A's kind. Otherwise Up and
        /// Down move through the list and Return opens the selected code.
        /// </summary>
        private void txtOpCode_KeyDown(object sender, KeyEventArgs e)
        {
            int i = 0;
            if (dataGridList.Rows.Count == 0)
            {
                if (e.KeyCode.Equals(Keys.Return))
                {
                    // Maybe we want to open a continuous defect?
                    string cdCode = txtOpCode.Text;
                    if (!string.IsNullOrWhiteSpace(cdCode))
                    {
                        if (cdCode.Length == 2 || cdCode.Length == 3)
                        {
                            if (m_contDefectObsKind.TryGetValue(cdCode.Substring(0, 1), out string obsKind))
                            {
                                if (int.TryParse(cdCode.Substring(1), out int cdNum))
                                {
                                    ActionOpenContDefect(findCDWithNum(cdNum), obsKind);
                                }
                            }
                        }
                    }
                }
                return;
            }

            // The currently selected row is the starting point for Up and Down.
            i = dataGridList.SelectedRows[0].Index;
            // Up wraps from the first row to the last. The view scrolls only when the new row lies
            // outside the displayed range. With modifier keys held, the text box keeps its default
            // behaviour.
            if (e.KeyCode.Equals(Keys.Up) && !e.Shift && !e.Alt && !e.Control)
            {
                i--;
                if (i < 0)
                    i = (dataGridList.Rows.Count - 1);
                dataGridList.Rows[i].Selected = true;
                if (i < dataGridList.FirstDisplayedScrollingRowIndex || i >= (dataGridList.FirstDisplayedScrollingRowIndex + dataGridList.DisplayedRowCount(false)))
                    dataGridList.FirstDisplayedScrollingRowIndex = i;
                // Suppressing the key keeps the text box caret from moving as well.
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
            else if (e.KeyCode.Equals(Keys.Down) && !e.Shift && !e.Alt && !e.Control)
            {
                i++;
                if (i > dataGridList.Rows.Count - 1)
                    i = 0;
                dataGridList.Rows[i].Selected = true;
                if (i < dataGridList.FirstDisplayedScrollingRowIndex || i >= (dataGridList.FirstDisplayedScrollingRowIndex + dataGridList.DisplayedRowCount(false)))
                    dataGridList.FirstDisplayedScrollingRowIndex = i;
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
            else if (e.KeyCode.Equals(Keys.Return))
            {
                // There should be a empty codelist at the beginning, which should be taken if the user pressed RETURN without 
                // any matching code in the grid. This means the user wants to insert a remark without a code.
                if (!string.IsNullOrEmpty(txtOpCode.Text) || OpcodesGridHasEmptyCode())
                {
                    // Reached with typed text, or with empty text when the current list holds an
                    // empty-code row. The row is opened the same way as on a double-click.
                    var selectedRows = dataGridList.SelectedRows;
                    if (selectedRows.Count == 0)
                        return;
                    DataGridViewCellCollection dataGridViewCellCollection = dataGridList.Rows[(selectedRows[0]).Index].Cells;
                    string code = dataGridViewCellCollection["Code"].Value.ToString();
                    if (code.Contains(":"))
                    {
                        code = code.Substring(code.IndexOf(":") + 1);
                        m_ObsDialog.OpenCode(code);
                    }
                    else
                    {
                        m_ObsDialog.OpenCode(code, (Guid?)dataGridViewCellCollection["CodePK"].Value);
                    }
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
            }
        }

        private bool OpcodesGridHasEmptyCode()
        {
            if (m_GridOpCodes == null)
                return false;

            // True when any current row has a null or whitespace Code.
            return m_GridOpCodes.Any(i => string.IsNullOrWhiteSpace(i.Code));
        }

        /// <summary>
        /// Returns the first upper-grid row whose OBS_CD_Code1 is exactly 3 characters and whose
        /// last two characters parse to cdNum, or null if none match. The first character is not
        /// compared, so typing "A7" gives cdNum 7 and matches a row coded "B07".
        /// </summary>
        private DataGridViewRow findCDWithNum(int cdNum)
        {
            foreach (DataGridViewRow row in gridContDefects.Rows)
            {
                var cellValue = row.Cells["OBS_CD_Code1"].Value;
                if (cellValue != null)
                {
                    string opCd = cellValue.ToString();
                    if (!string.IsNullOrWhiteSpace(opCd) && opCd.Length == 3)
                    {
                        if (int.TryParse(opCd.Substring(1), out int code))
                        {
                            if (code == cdNum)
                            {
                                return row;
                            }
                        }
                    }
                }
            }
            return null;
        }

        private void txtOpCode_TextChanged(object sender, EventArgs e)
        {
            FilterCodesList();
        }

        /// <summary>
        /// With filterToCodes, it lists catalog codes that start with any given prefix. Otherwise
        /// it lists codes that start with the typed text, and empty text matches every code with a
        /// non-null Code. Rows are rebuilt through CreateGridOpcodes and then rebound.
        /// </summary>
        private void FilterCodesList(string[] filterToCodes = null)
        {
            string opCodeToFind = txtOpCode.Text;
            int shortcutEntryNum = -1;
            var opCodes = filterToCodes != null ?
                m_CatalogHelper.OpCodes_FindAll(item => item.Code != null && filterToCodes.Any(code => item.Code.StartsWith(code, StringComparison.OrdinalIgnoreCase))) :
                m_CatalogHelper.OpCodes_FindAll(item => item.Code != null && item.Code.StartsWith(opCodeToFind, StringComparison.OrdinalIgnoreCase));
            // Stays null here, so typed searches are never limited to a code class.
            Guid? codeClass = null;
            // Integer text picks a single shortcut. "2" lists codes starting with "2" headed by
            // the second shortcut, and "-1" parses too and shows all shortcuts.
            if (int.TryParse(opCodeToFind, out shortcutEntryNum))
            {
                m_GridOpCodes = CreateGridOpcodes(opCodes, codeClass);
                UpdateShortcutEntries(shortcutEntryNum);
            }
            else
            {
                m_GridOpCodes = CreateGridOpcodes(opCodes, codeClass);
                // When no code matches by prefix, the search falls back to codes whose Text
                // contains the typed string, ignoring case. With filterToCodes set, the prefix
                // search is repeated under invariant-culture comparison instead.
                if (m_GridOpCodes.Count == 0)
                {
                    IEnumerable<CatalogHelper.OpCode> foundOpCodes = filterToCodes != null ?
                        m_CatalogHelper.OpCodes_FindAll(item => item.Code != null && filterToCodes.Any(code => item.Code.StartsWith(code, StringComparison.InvariantCultureIgnoreCase))) :
                        m_CatalogHelper.OpCodes_FindAll(item => item.Text.IndexOf(opCodeToFind, 0, StringComparison.InvariantCultureIgnoreCase) >= 0);
                    opCodes = foundOpCodes;
                    opCodes = foundOpCodes;
                    m_GridOpCodes = CreateGridOpcodes(opCodes, codeClass);
                }
                // Non-numeric, non-empty text shows no shortcuts. Empty text shows all of them.
                m_displayedShortCutsCount = 0;
                if (opCodeToFind == "")
                    UpdateShortcutEntries();
            }
            dataGridList.DataSource = m_GridOpCodes;
        }

        /// <summary>
        /// Setting Text to "" raises TextChanged, which filters. When the text is already empty no
        /// event fires, so the list is filtered directly.
        /// </summary>
        public void ClearTxtOpCode()
        {
            if (txtOpCode.Text != "")
                txtOpCode.Text = "";
            else
                FilterCodesList();
        }

        public void SelectTxtOpCode()
        {
            txtOpCode.Select();
        }

        public void FilterToFolowingCodes(string code)
        {
            // Limits the list to the follower prefixes of the given code. If the code or its
            // followers are missing, the list stays as it is.
            var followingCodes = GetFollowingCodes(m_CatalogHelper.GetOpCode(code));
            if (followingCodes != null)
                FilterCodesList(followingCodes);
        }

        string[] GetFollowingCodes(CatalogHelper.OpCode opCode)
        {
            // The most specific present level wins: CE3, then CE2, then CE1. If that level's
            // Follower is null, null is returned without trying a lower level. A Follower of
            // "BAA,BAB" yields the prefixes "BAA" and "BAB", with any spaces kept.
            if (opCode == null)
                return null;
            if (opCode.CE3 != null)           // Code level 3 
            {
                if (opCode.CE3.Follower != null)
                    return opCode.CE3.Follower.Split(',');
                else
                    return null;
            }
            else if (opCode.CE2 != null)     // Code level 2
            {
                if (opCode.CE2.Follower != null)
                    return opCode.CE2.Follower.Split(',');
                else
                    return null;
            }
            else if (opCode.CE1 != null)     // Code level 1
            {
                if (opCode.CE1.Follower != null)
                    return opCode.CE1.Follower.Split(',');
                else
                    return null;
            }
            return null;
        }

        List<GridOpCode> CreateGridOpcodes(IEnumerable<CatalogHelper.OpCode> catalogHelperOpcodes, Guid? codeClass = null)
        {
            // Drops codes whose CC is virtual. When codeClass is given, it keeps only codes whose
            // CC.Key equals it. The rest are projected into rows and sorted by Code.
            var filteredDataSource = catalogHelperOpcodes.Where(delegate (CatalogHelper.OpCode code) { return !code.CC.IsVirtual; });
            if (codeClass != null)
                filteredDataSource = filteredDataSource.Where(delegate (CatalogHelper.OpCode code) { return code.CC.Key.Equals(codeClass); });
            var gridOpCode = filteredDataSource.Select(chOpcode => new GridOpCode { Code = chOpcode.Code, CodePK = chOpcode.CodePK, Text = chOpcode.Text }).ToList();
            gridOpCode.Sort();
            return gridOpCode;
        }

        /// <summary>
        /// Loads the shortcut setting, builds the full code list, places all shortcuts ahead of it
        /// and binds the result. Code is then sized to its content, Text fills the remaining width
        /// and every other column is hidden.
        /// </summary>
        public void LoadFromCatalogHelper(CatalogHelper catalog, Guid? codeClass = null)
        {
            m_CatalogHelper = catalog;
            LoadShortcutEntries();

            m_GridOpCodes = CreateGridOpcodes(catalog.OpCodes, codeClass);

            UpdateShortcutEntries();
            dataGridList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridList.DataSource = m_GridOpCodes;
            foreach (DataGridViewColumn column in dataGridList.Columns)
            {
                if (column.Name.Equals("Code"))
                {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    continue;
                }
                if (!column.Name.Equals("Code"))
                    if (!column.Name.Equals("Text"))
                        column.Visible = false;
            }
        }

        /// <summary>
        /// Columns are added only on the first non-empty call, and later calls only rebind. The
        /// depth-or-distance choice is therefore fixed by the first item of that first call.
        /// </summary>
        bool m_generateContDefectColumns = true;
        public void SetContDefects(List<object> contDefects)
        {
            // An empty list collapses the top pane, leaving the whole height to the code list.
            if (contDefects.Count > 0)
            {
                split.Panel1Collapsed = false;

                gridContDefects.AutoGenerateColumns = false;
                gridContDefects.DataSource = contDefects;

                if (m_generateContDefectColumns)
                {
                    m_generateContDefectColumns = false;

                    Color backColor = UISettings.Current.GeneralColors_OpenContDefect;
                    gridContDefects.BackgroundColor = backColor;
                    // The selection colour is the background scaled by 0.66 per channel, so
                    // (200,150,90) becomes (132,99,59).
                    gridContDefects.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb((int)(backColor.R * 0.66), (int)(backColor.G * 0.66), (int)(backColor.B * 0.66));

                    DataGridViewTextBoxColumn col;

                    col = new DataGridViewTextBoxColumn();
                    col.DataPropertyName = "OBS_SortOrder";
                    col.DefaultCellStyle = new DataGridViewCellStyle { Format = "0" };
                    gridContDefects.Columns.Add(col);

                    col = new DataGridViewTextBoxColumn();
                    col.DefaultCellStyle = new DataGridViewCellStyle { Format = "0.00", Alignment = DataGridViewContentAlignment.MiddleRight };
                    // NODOBS items show OBS_Depth and all others show OBS_Distance, formatted with
                    // two decimals.
                    col.DataPropertyName = (contDefects[0] is NODOBS) ? "OBS_Depth" : "OBS_Distance";
                    gridContDefects.Columns.Add(col);

                    col = new DataGridViewTextBoxColumn();
                    col.DataPropertyName = "OBS_OpCode";
                    gridContDefects.Columns.Add(col);

                    col = new DataGridViewTextBoxColumn();
                    col.Name = "OBS_CD_Code1";             // The original datatable column name is larger because the NODOBS data is an object instead of a datarow
                    col.DataPropertyName = col.Name;
                    gridContDefects.Columns.Add(col);

                    col = new DataGridViewTextBoxColumn();
                    col.DataPropertyName = "OBS_Observation";
                    gridContDefects.Columns.Add(col);
                }
                this.gridContDefects.Refresh();
                this.gridContDefects.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

                // After initialization adjust the height to the required size, but only once. 
                // If the user changes the row size we don't want that to change again.
                split.SizeChanged += Split_SizeChanged;
            }
            else
                split.Panel1Collapsed = true;
        }

        private string ShorcutIniKey()
        {
            // One shortcut list is kept per catalog. A catalog named "Main" uses the key
            // "ObsShortcut_Main".
            return string.Format("ObsShortcut_{0}", m_CatalogHelper.Catalog.Name);
        }

        private string m_ShortcutEntries = "";

        /// <summary>
        /// Re-reads the stored setting and splits it on commas, dropping empty entries. It then
        /// applies modify, joins the list again and saves it. Finally it rebuilds the shortcut rows
        /// of the current list and rebinds.
        /// </summary>
        private void ModifyShortcutList(Action<List<string>> modify)
        {
            string shortCutKey = ShorcutIniKey();
            m_ShortcutEntries = TORLATIXCommon.Application.Configuration.GetFirstSettingString(shortCutKey, "");

            List<string> lstEntries = m_ShortcutEntries.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList<String>();
            modify(lstEntries);
            m_ShortcutEntries = string.Join(",", lstEntries);

            // Save the new list as a single user setting
            TORLATIXCommon.Application.Configuration.SetSetting(shortCutKey, TORLATIX.Core.ConfigControl.User, m_ShortcutEntries);

            // Reload the newly created list
            UpdateShortcutEntries();
            dataGridList.DataSource = m_GridOpCodes;
        }

        public void AddNewShortcut(string code)
        {
            // Adds the code only if it is absent, compared case-sensitively.
            ModifyShortcutList(lst =>
            {
                if (lst.IndexOf(code) == -1)
                    lst.Add(code);
            });
        }

        public void RemoveShortcut(string code)
        {
            ModifyShortcutList(lst =>
            {
                // Removes the first occurrence. A missing code still causes the unchanged list to
                // be saved.
                lst.Remove(code);
            });
        }

        public void ShortcutMoveUp(string code)
        {
            ModifyShortcutList(lst => ListUpDown(lst, code, -1));
        }

        public void ShortcutMoveDown(string code)
        {
            ModifyShortcutList(lst => ListUpDown(lst, code, 1));
        }

        /// <summary>
        /// Removes the code and reinserts it with the index clamped to the list. Moving "A" up in
        /// A,B,C removes it at 0, clamps -1 to 0 and leaves A,B,C unchanged. Moving "C" down clamps
        /// 3 to 2 and keeps it last.
        /// </summary>
        private void ListUpDown(List<string> lst, string code, int deltaIndex)
        {
            var oldIdx = lst.IndexOf(code);
            if (oldIdx == -1) return;

            lst.RemoveAt(oldIdx);
            var newIdx = oldIdx + deltaIndex;
            newIdx = Math.Min(newIdx, lst.Count);
            newIdx = Math.Max(newIdx, 0);
            lst.Insert(newIdx, code);
        }


        private void LoadShortcutEntries()
        {
            string shortCutKey = ShorcutIniKey();
            // Caches the stored list for UpdateShortcutEntries.
            m_ShortcutEntries = TORLATIXCommon.Application.Configuration.GetFirstSettingString(shortCutKey, "");
        }

        /// <summary>
        /// Update the codes list with the shortcut entries.
        /// <param name="selectEntry">Select a codes shortcut entry (1...10), based on the 0...9 defintions of the shortcuts.
        ///      A selection will show only this shortcut entry, a unselection (-1) will show all shortcut entries. </param>
        /// </summary>
        private void UpdateShortcutEntries(int selectEntry = -1)
        {
            int entryNumber = 0;
            m_displayedShortCutsCount = 0;
            // Removes every row with an empty CodePK, which includes earlier shortcut rows, so
            // repeated calls do not stack them.
            m_GridOpCodes = m_GridOpCodes.Where(go => go.CodePK != Guid.Empty).ToList();
            List<GridOpCode> newCodes = new List<GridOpCode>();
            foreach (string entry in m_ShortcutEntries.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Entries are numbered from 1, so selectEntry 1 picks the first stored entry.
                entryNumber++;
                if (selectEntry == -1 || selectEntry == entryNumber)
                {
                    string opCodeText = "";
                    // The row text comes from the op code, then the base code, then the char
                    // extension. If none is found the text stays empty.
                    CatalogHelper.OpCode opCode = m_CatalogHelper.GetOpCode(entry);
                    if (opCode != null)
                    {
                        opCodeText = opCode.Text;
                    }
                    else
                    {
                        var bc = m_CatalogHelper.Catalog.BaseCodeByCode(entry);
                        if (bc != null)
                        {
                            opCodeText = bc.Item;
                        }
                        else
                        {
                            var cx = m_CatalogHelper.Catalog.CharExtByCode(entry);
                            if (cx != null)
                            {
                                opCodeText = cx.Item;
                            }
                        }
                    }

                    // The third entry "BAB" becomes "03:BAB". The handlers strip everything up to
                    // the first colon before opening it.
                    newCodes.Add(new GridOpCode { Code = string.Format("{0:00}:{1}", entryNumber, entry), CodePK = Guid.Empty, Text = opCodeText });
                    m_displayedShortCutsCount++;
                }
            }

            // When no shortcut is shown, m_GridOpCodes keeps the stripped list as it is.
            if (m_displayedShortCutsCount > 0)
            {
                // There can be codes marked with X somewhere in the catalog. These are "temporary" codes which have no codeclass.
                // The user may create them in the observation dialog with the section code dialog. They need to appear in the code list,
                // so we will display them together with the shortcut entries. Only in that case shall they be displayed.
                newCodes.AddRange(m_GridOpCodes);
                m_GridOpCodes = newCodes;
            }
        }

        /// <summary>
        /// Builds the layout. An upper-casing text box sits in a padded panel docked at the top.
        /// Below it, a horizontal split keeps the ContDefect grid in the fixed top pane and the
        /// code list in the bottom pane. Both grids are read-only, have no headers and allow a
        /// single full-row selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelOpCodeEntry = new System.Windows.Forms.Panel();
            this.txtOpCode = new System.Windows.Forms.TextBox();
            this.split = new System.Windows.Forms.SplitContainer();
            this.gridContDefects = new System.Windows.Forms.DataGridView();
            this.dataGridList = new System.Windows.Forms.DataGridView();
            this.panelOpCodeEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContDefects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridList)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOpCodeEntry
            // 
            this.panelOpCodeEntry.Controls.Add(this.txtOpCode);
            this.panelOpCodeEntry.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOpCodeEntry.Location = new System.Drawing.Point(0, 0);
            this.panelOpCodeEntry.Name = "panelOpCodeEntry";
            this.panelOpCodeEntry.Padding = new System.Windows.Forms.Padding(4);
            this.panelOpCodeEntry.Size = new System.Drawing.Size(217, 32);
            this.panelOpCodeEntry.TabIndex = 0;
            // 
            // txtOpCode
            // 
            this.txtOpCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOpCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOpCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOpCode.Location = new System.Drawing.Point(4, 4);
            this.txtOpCode.Name = "txtOpCode";
            this.txtOpCode.Size = new System.Drawing.Size(209, 22);
            this.txtOpCode.TabIndex = 0;
            // 
            // split
            // 
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.split.Location = new System.Drawing.Point(0, 32);
            this.split.Name = "split";
            this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.split.Panel1.Controls.Add(this.gridContDefects);
            this.split.Panel2.Controls.Add(this.dataGridList);
            this.split.Size = new System.Drawing.Size(217, 379);
            this.split.SplitterDistance = 69;
            this.split.TabIndex = 3;
            // 
            // gridContDefects
            // 
            this.gridContDefects.AllowUserToAddRows = false;
            this.gridContDefects.AllowUserToDeleteRows = false;
            this.gridContDefects.AllowUserToResizeColumns = false;
            this.gridContDefects.AllowUserToResizeRows = false;
            this.gridContDefects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            this.gridContDefects.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.gridContDefects.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridContDefects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridContDefects.ColumnHeadersVisible = false;
            this.gridContDefects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridContDefects.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridContDefects.EnableHeadersVisualStyles = false;
            this.gridContDefects.Location = new System.Drawing.Point(0, 0);
            this.gridContDefects.MultiSelect = false;
            this.gridContDefects.Name = "gridContDefects";
            this.gridContDefects.ReadOnly = true;
            this.gridContDefects.RowHeadersVisible = false;
            this.gridContDefects.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridContDefects.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.gridContDefects.RowTemplate.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(1);
            this.gridContDefects.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridContDefects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridContDefects.Size = new System.Drawing.Size(217, 69);
            this.gridContDefects.TabIndex = 1;
            // 
            // dataGridList
            // 
            this.dataGridList.AllowUserToAddRows = false;
            this.dataGridList.AllowUserToDeleteRows = false;
            this.dataGridList.AllowUserToResizeColumns = false;
            this.dataGridList.AllowUserToResizeRows = false;
            this.dataGridList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader;
            this.dataGridList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dataGridList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridList.ColumnHeadersVisible = false;
            this.dataGridList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridList.EnableHeadersVisualStyles = false;
            this.dataGridList.Location = new System.Drawing.Point(0, 0);
            this.dataGridList.MultiSelect = false;
            this.dataGridList.Name = "dataGridList";
            this.dataGridList.ReadOnly = true;
            this.dataGridList.RowHeadersVisible = false;
            this.dataGridList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridList.RowTemplate.Height = 24;
            this.dataGridList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridList.Size = new System.Drawing.Size(217, 306);
            this.dataGridList.TabIndex = 1;
            // 
            // Search1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.split);
            this.Controls.Add(this.panelOpCodeEntry);
            this.Name = "Search1";
            this.Size = new System.Drawing.Size(217, 411);
            this.panelOpCodeEntry.ResumeLayout(false);
            this.panelOpCodeEntry.PerformLayout();
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
            this.split.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridContDefects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
