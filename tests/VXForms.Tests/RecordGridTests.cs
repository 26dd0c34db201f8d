/*
 * Tests the GridEdit and GridList wrappers around an Infragistics UltraGrid over JOB records. Both
 * use three template columns: a mandatory Key, a plain Number and a read-only Id. Each grid is
 * docked in a form that is shown and given a message pass before use. In the edit grid, typed
 * values stay in the grid until UpdateData raises BeforeSave, which can cancel, and then
 * AfterSave; CancelData restores the grid. In the list grid, BeforeRecordChange can refuse a move,
 * AfterRecordChange reports the new record, and cell edits go straight to the record.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace VXForms.Tests
{
    /// <summary>The object windows' record grids: the list shows records and moves between them, the edit grid edits one.</summary>
    public class RecordGridTests
    {
        /// <summary>
        /// Every column is visible and gets its own new key.
        /// </summary>
        private static USRCOL Col(string bound, string caption, bool mandatory = false, bool readOnly = false) =>
            new USRCOL { COL_PK = Guid.NewGuid(), COL_Bound_Column = bound, COL_Caption = caption, COL_Mandatory = mandatory, COL_ReadOnly = readOnly, COL_Visible = true };

        private static readonly USRCOL[] Columns = { Col("JOB_Key", "Key", mandatory: true), Col("JOB_Number", "Number"), Col("JOB_PK", "Id", readOnly: true) };

        private static T Shown<T>(T grid) where T : GridBase
        {
            var form = new Form();
            grid.Dock = DockStyle.Fill;
            form.Controls.Add(grid);
            form.Show();
            // Lets pending window messages run, so the grid is created and laid out before the
            // test touches it.
            Application.DoEvents();
            return grid;
        }

        [Fact]
        public void EditGrid_TypedValuesReachTheRecordOnlyOnASaveNobodyCancels()
        {
            var job = new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_Number = "7" };
            var grid = Shown(new GridEdit());
            // The record type is set first, then the view, then the record.
            grid.InitializeDataSource(null, typeof(JOB));
            grid.SetView(new WCTemplate(), Columns, "detail_job", System.Drawing.Color.Empty);
            grid.EditRecord(job);

            var row = grid.UltraGrid.Rows[0];
            Assert.Equal("J1", row.Cells["JOB_Key"].Value);
            Assert.Equal("Key", grid.UltraGrid.DisplayLayout.Bands[0].Columns["JOB_Key"].Header.Caption);
            // The read-only Id column becomes NoEdit in the grid.
            Assert.Equal(Activation.NoEdit, grid.UltraGrid.DisplayLayout.Bands[0].Columns["JOB_PK"].CellActivation);

            row.Cells["JOB_Key"].Value = "";
            Assert.True(grid.DataModified);
            Assert.Equal("J1", job.JOB_Key);
            // An empty mandatory cell counts as missing, and it is reported by its caption, not
            // its bound name.
            Assert.Equal(new[] { "Key" }, grid.GetMissingMandatoryFields());

            // The handler reads this flag on every save, so one handler serves both the cancelled
            // save and the save that goes through.
            bool cancel = true;
            GridEdit.EditRecordEventArgs before = null, after = null;
            grid.BeforeSave += e => { before = e; e.Cancel = cancel; };
            grid.AfterSave += e => after = e;
            // A cancelled BeforeSave makes UpdateData return false; AfterSave is not raised and
            // the record keeps "J1".
            Assert.False(grid.UpdateData());
            Assert.False(before.AllMandatoryFieldsFilled);
            Assert.Equal("J1", job.JOB_Key);
            Assert.Null(after);

            row.Cells["JOB_Key"].Value = "J2";
            cancel = false;
            Assert.True(grid.UpdateData());
            Assert.Equal("J2", job.JOB_Key);
            Assert.Equal("7", job.JOB_Number);
            // Only Key differs from the record, so it is the only changed column; Number "7" was
            // untouched.
            Assert.Equal(new[] { "JOB_Key" }, after.ChangedColumns.Select(c => c.GridCol.Key));
            Assert.False(grid.DataModified);

            row.Cells["JOB_Number"].Value = "8";
            grid.CancelData();
            // CancelData puts the record's "7" back into the grid, and the record itself was never
            // changed.
            Assert.Equal("7", grid.UltraGrid.Rows[0].Cells["JOB_Number"].Value);
            Assert.Equal("7", job.JOB_Number);
        }

        [Fact]
        public void ListGrid_RowChangeAskedFirstAndKeptWhenRefused()
        {
            var jobs = new[] { new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "A" }, new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "B" } };
            var grid = Shown(new GridList());
            grid.InitializeDataSource(null, typeof(JOB));
            grid.SetView(new WCTemplate(), Columns, "grid_job", System.Drawing.Color.Empty);
            grid.ShowRecords(jobs);
            Assert.Equal(2, grid.UltraGrid.Rows.Count);

            object changedTo = null;
            bool refuse = false;
            // Both events use delegates with an out parameter; the handler returns whatever refuse
            // holds at that moment.
            grid.BeforeRecordChange += (Type t, out bool cancel) => cancel = refuse;
            grid.AfterRecordChange += (object record, out bool cancel) => { changedTo = record; cancel = false; };

            grid.CurrentObject = jobs[0];
            Assert.Same(jobs[0], changedTo);
            refuse = true;
            // Moving by key is refused, so the current record stays jobs[0].
            grid.CurrentObjectKey = jobs[1].JOB_PK;
            Assert.Same(jobs[0], grid.CurrentObject);
            refuse = false;
            grid.MoveNext();
            Assert.Same(jobs[1], grid.CurrentObject);
            Assert.Same(jobs[1], changedTo);
            // Indexes are zero-based, so B, the second record, is at 1.
            Assert.Equal(1, grid.FindIndexByPk(jobs[1].JOB_PK));

            grid.UltraGrid.Rows[0].Cells["JOB_Key"].Value = "A2";
            // Unlike the edit grid, the list grid writes a typed value to the record at once.
            Assert.Equal("A2", jobs[0].JOB_Key);
        }
    }
}
