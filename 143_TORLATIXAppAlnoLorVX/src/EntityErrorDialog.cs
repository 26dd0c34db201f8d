/*
 * Shows a read-only grid of entity errors that the caller supplies as WCEntityError_Bind rows. The
 * caller must set DataSource and SelectedRow before showing the dialog: Load builds the columns
 * and binds DataSource, and Shown then selects the row whose hidden Key matches SelectedRow.
 * Clicking a cell's content passes that row's Guid to mainform.RequestSelectEntity.
 * EntityWithErrors pairs an entity with its set of errors and orders entities by table name, then
 * by ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Core3d;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.MQ;

namespace TORLATIX.App.AlnoLor.VX
{
    /// <summary>
    /// One grid row. Its property names double as column names and data property names, so the grid
    /// code refers to them through nameof.
    /// </summary>
    public class WCEntityError_Bind
    {
        public string Kind { get; set; }
        public string ID { get; set; }
        public string Error { get; set; }
        public Guid Key { get; set; }
    }

    internal class EntityWithErrors : IComparable<EntityWithErrors>
    {
        public WCEntity wcentity;
        public HashSet<EntityError> errors;

        public int CompareTo(EntityWithErrors other)
        {
            // Orders by table name first. Only when two table names are equal does the
            // culture-sensitive string order of ID decide.
            int res = this.wcentity.GetTableName().CompareTo(other.wcentity.GetTableName());
            if (res != 0)
                return res;

            return this.ID.CompareTo(other.ID);
        }

        public Guid Key { get { return wcentity.m_id; } }
        public string Kind { get { return wcentity.GetTableName(); } }
        public string ID
        {
            get
            {
                if (wcentity is WCSection)
                    return (wcentity as WCSection).name;

                if (wcentity is WCNode)
                    return (wcentity as WCNode).name;

                // Entities that are neither sections nor nodes use the first 13 characters of the
                // GUID's default string form, for example "1b4e28ba-2fa1" (8 hex digits, a dash, 4
                // hex digits).
                return Key.ToString().Substring(0, 13);
            }
        }
    }

    public partial class EntityErrorDialog : Form
    {
        /// <summary>
        /// Used only to forward cell clicks to the main window's selection.
        /// </summary>
        MainForm mainform;

        public List<WCEntityError_Bind> DataSource { get; set; }
        public Guid SelectedRow { get; set; }

        public EntityErrorDialog(MainForm mainform)
        {
            this.mainform = mainform;

            InitializeComponent();

            var extracted = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            Icon = extracted;
            // In design mode the icon extracted from the executable is kept and nothing more runs.
            if (this.DesignMode)
                return;

            // GetHicon creates an unmanaged handle that Icon.FromHandle does not own. The icon is
            // cloned so it outlives the handle, which is then freed on Windows.
            IntPtr hicon = Properties.Resources.AlnoLor.GetHicon();
            using (var fromHandle = Icon.FromHandle(hicon))
                Icon = (System.Drawing.Icon)fromHandle.Clone();
            // Mono on Linux has no user32 DestroyIcon; there the handle is not a Win32 icon.
            if (System.Environment.OSVersion.Platform == PlatformID.Win32NT)
                DestroyIcon(hicon);
            // The extracted icon has been replaced by this point, so it can be released.
            extracted.Dispose();
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        private void SetupGridColumns(DataGridView dataGrid)
        {
            // With auto-generation off, the grid shows only the four columns added here, in this
            // order.
            dataGrid.AutoGenerateColumns = false;
            DataGridAddColumn(dataGrid, nameof(WCEntityError_Bind.Kind));
            DataGridAddColumn(dataGrid, nameof(WCEntityError_Bind.ID));
            DataGridAddColumn(dataGrid, nameof(WCEntityError_Bind.Error));
            DataGridAddColumn(dataGrid, nameof(WCEntityError_Bind.Key), false);    // Hidden column, because we need the key inside cellClick event handler.

            dataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGrid.RowHeadersVisible = false;
            dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGrid.ReadOnly = true;
        }

        private void DataGridAddColumn(DataGridView dataGrid, string name, bool columnVisible = true)
        {
            var column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.DataPropertyName = name;
            column.Visible = columnVisible;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column);
        }

        private void FillDataGrid(DataGridView dataGrid, List<WCEntityError_Bind> dataSource)
        {
            // Drops any earlier binding and Tag before rebinding. A null list leaves the grid
            // empty.
            dataGrid.ClearSelection();
            dataGrid.DataSource = null;
            dataGrid.Tag = null;

            if (dataSource == null)
                return;
          
            dataGrid.DataSource = dataSource;
            dataGrid.Visible = true;
        }

        private void EntityErrorDialog_Load(object sender, EventArgs e)
        {
            SetupGridColumns(this.dataGridErrors);
            FillDataGrid(this.dataGridErrors, DataSource);
        }

        private void EntityErrorDialog_Shown(object sender, EventArgs e)
        {
            // Guid.Empty means no row is preselected. Otherwise the selection is cleared first, so
            // that only the matching row ends up selected.
            if (SelectedRow != Guid.Empty)
            {
                dataGridErrors.ClearSelection();
                // If several rows share the key, the first one wins. If no row matches, nothing is
                // selected.
                var row = dataGridErrors.Rows.OfType<DataGridViewRow>().Where(x => (Guid)x.Cells[nameof(WCEntityError_Bind.Key)].Value == this.SelectedRow).FirstOrDefault();
                if (row != null)
                    row.Selected = true;
            }
        }

        private void dataGridErrors_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header row, which has no Key.
            if (e.RowIndex < 0)
                return;
            mainform.RequestSelectEntity((Guid)this.dataGridErrors.Rows[e.RowIndex].Cells[nameof(WCEntityError_Bind.Key)].Value);
        }
    }
}
