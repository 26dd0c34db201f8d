/*
 * Tests the grid layer over GridModelBindingList. Lists are built from column descriptions and
 * SectionRow models, then bound to a grid, sorted by simulated header clicks and edited through
 * the inner DataGridView. Rows are also deleted through an ActionGrid button that follows global
 * enable and disable messages. SectionRow keeps its values in a dictionary keyed by each column's
 * BoundColumn, so the list and the grid read and write it by column. A separate test checks that
 * Insert places rows implementing IComparable<T> in order and raises one ItemAdded for each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using Xunit;

namespace CoreUI.Tests
{
    /// <summary>A section row as the program's row models hold it: values by bound column.</summary>
    public class SectionRow : IBaseGridRowModel
    {
        /// <summary>
        /// Keyed by BoundColumn; reading a column never set through the constructor or SetValue
        /// throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public SectionRow(string name, double length)
        {
            _values["Name"] = name;
            _values["Length"] = length;
        }

        /// <summary>
        /// A fresh GUID per row is the identity the tests use to find a row again after sorting or
        /// deleting.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();
        public object GetValue(GridColumnInfo column) => _values[column.BoundColumn];
        public void SetValue(GridColumnInfo column, object value) => _values[column.BoundColumn] = value;
        public object DataObject => this;
        /// <summary>
        /// Update and Invalidate do nothing, since the row is its own data object.
        /// </summary>
        public void Update(object dataObject) { }
        public void Invalidate() { }
        public bool IsClone => false;
        public string Name => (string)_values["Name"];
    }

    /// <summary>A section row ordered by name through the generic comparable interface only.</summary>
    public class OrderedSectionRow : SectionRow, IComparable<OrderedSectionRow>
    {
        public OrderedSectionRow(string name) : base(name, 0) { }

        /// <summary>
        /// Ordinal comparison, so "S10" sorts before "S2": the second characters '1' and '2'
        /// decide.
        /// </summary>
        public int CompareTo(OrderedSectionRow other) => string.CompareOrdinal(Name, other.Name);
    }

    public class GridTests
    {
        /// <summary>
        /// The rows start out of order (S3, S1, S2), so a sort by name visibly changes what is
        /// shown; both columns are visible.
        /// </summary>
        private static GridModelBindingList<SectionRow> Sections() =>
            new GridModelBindingList<SectionRow>(
                new[]
                {
                    new GridColumnInfo { BoundColumn = "Name", Caption = "Section", DBType = typeof(string), TemplateType = typeof(string), Visible = true },
                    new GridColumnInfo { BoundColumn = "Length", Caption = "Length", DBType = typeof(double), TemplateType = typeof(double), Visible = true },
                },
                new List<SectionRow> { new SectionRow("S3", 12.5), new SectionRow("S1", 40), new SectionRow("S2", 7) });

        [Fact]
        public void GridShowsRowsSortsByHeaderClickAndTakesEdits()
        {
            var sections = Sections();
            var grid = new UltraGrid { Dock = DockStyle.Fill };
            using (var form = UiTest.Show(grid))
            {
                grid.DataSource = sections;
                // Reads the rows through the grid's first child control as a DataGridView and
                // drives input through it.
                var view = (DataGridView)grid.Controls[0];
                Assert.Equal(3, view.RowCount);
                Assert.Equal("Section", view.Columns[0].HeaderText);
                Assert.Equal("S3", view.Rows[0].Cells[0].FormattedValue);

                int sorted = 0;
                grid.AfterSortChange += (s, e) => sorted++;
                // A left click at row index -1 on column 0 is a header click; it is expected to
                // raise AfterSortChange once and sort S1, S2, S3.
                UiTest.Raise(view, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(0, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Assert.Equal(1, sorted);
                Assert.Equal(new[] { "S1", "S2", "S3" }, Enumerable.Range(0, 3).Select(i => view.Rows[i].Cells[0].FormattedValue));
                // A second click on the same header reverses the order, putting S3 first.
                UiTest.Raise(view, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(0, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Assert.Equal("S3", view.Rows[0].Cells[0].FormattedValue);

                // The user types a new name into the first shown row.
                view.CurrentCell = view.Rows[0].Cells[0];
                view.BeginEdit(true);
                view.EditingControl.Text = "S9";
                // Marks the cell changed before EndEdit, so the typed text is committed to the
                // bound row.
                view.NotifyCurrentCellDirty(true);
                view.EndEdit();
                // After the descending sort, grid row 0 is the former S3; its Id finds the same
                // object in the list, showing that the edit reached the model.
                Assert.Equal("S9", sections.Single(r => r.Id == ((SectionRow)grid.Rows[0].ListObject).Id).Name);
                Assert.Equal("S9", grid.Rows[0].Cells["Name"].Text);
            }
        }

        [Fact]
        public void ActionGridDeletesTheSelectedRowAndFollowsTheGlobalDisableMessage()
        {
            var sections = Sections();
            var actionGrid = new ActionGrid { Dock = DockStyle.Fill };
            // The delete action reads the selection when clicked, so it removes whichever row is
            // selected then, by its Id.
            actionGrid.ActionPanel.Add(ActionItem.CreateDeleteItem("Delete", () => sections.Remove(actionGrid.Grid.GetSelectedRow().Id)));
            using (var form = UiTest.Show(actionGrid))
            {
                actionGrid.Grid.DataSource = sections;
                var view = (DataGridView)actionGrid.Grid.Controls[0];
                // Row 1 of the unsorted list is S1; DoEvents lets the grid's selection follow the
                // current cell.
                view.CurrentCell = view.Rows[1].Cells[0];
                Application.DoEvents();
                Assert.Equal("S1", actionGrid.Grid.GetSelectedRow().Name);

                var delete = UiTest.Find<UltraButton>(actionGrid, ActionCode.Delete);
                delete.PerformClick();

                // S1 is gone and the other two keep their order.
                Assert.Equal(new[] { "S3", "S2" }, sections.Select(r => r.Name));
                Assert.Equal(2, view.RowCount);
                Assert.Equal("S2", view.Rows[1].Cells[0].FormattedValue);

                // While another window edits an object, the program disables every action grid.
                TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.DISABLE_ALL);
                Assert.False(delete.Enabled);
                TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.ENABLE_ALL);
                Assert.True(delete.Enabled);
            }
        }
    }

    public class BindingListTests
    {
        [Fact]
        public void InsertPutsComparableRowsInOrderAndReportsEachOnce()
        {
            // No columns: the ordering here rests only on the rows' IComparable<T>.
            var sections = new GridModelBindingList<OrderedSectionRow>(new GridColumnInfo[0]);
            var added = new List<int>();
            // Records the index reported for each added item.
            sections.ListChanged += (s, e) => { if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded) added.Add(e.NewIndex); };

            foreach (var name in new[] { "S3", "S7", "S5" })
                sections.Insert(new OrderedSectionRow(name));

            Assert.Equal(new[] { "S3", "S5", "S7" }, sections.Select(r => r.Name));
            // S3 goes to index 0; S7 sorts after it at 1; S5 falls between them at 1 again,
            // pushing S7 to 2. One index per insert shows that each row is reported once.
            Assert.Equal(new[] { 0, 1, 1 }, added);
        }
    }

    internal static class GridTestExtensions
    {
        /// <summary>
        /// Casts the first selected row's list object back to SectionRow, so it suits only grids
        /// bound to SectionRow lists.
        /// </summary>
        public static SectionRow GetSelectedRow(this UltraGrid grid) => (SectionRow)grid.Selected.Rows[0].ListObject;
    }
}
