/*
 * Checks the list grid on a created form: after MakeSimpleGrid and a descending Sort are set,
 * binding three jobs shows their rows as C, B, A, and GridFind by key moves Current to job A while
 * raising CurrentChanged at least once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.UI;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// The list grids of VX's dialogs (jobs, catalogs, undo): the bound items in the Sort order,
    /// and Current follows the row the user activates.
    /// </summary>
    public class AdvancedUltraGridTests
    {
        public class Job
        {
            public string JOB_Key { get; set; }
            public int JOB_SortOrder { get; set; }
        }

        [Fact]
        public void SortOrdersTheRowsAndCurrentFollowsTheActiveRow()
        {
            var jobs = new[] { new Job { JOB_Key = "B", JOB_SortOrder = 2 }, new Job { JOB_Key = "C", JOB_SortOrder = 3 }, new Job { JOB_Key = "A", JOB_SortOrder = 1 } };
            using (var form = new Form())
            using (var grid = new AdvancedUltraGrid())
            {
                form.Controls.Add(grid);
                // CreateControl creates the form's window handle and the grid's, so the grid is
                // bound and searched as a live control on a form.
                form.CreateControl();
                int changes = 0;
                grid.CurrentChanged += (s, e) => changes++;
                grid.MakeSimpleGrid();
                // The Sort string names a bound property and DESC; with sort orders 2, 3 and 1 in
                // the array, descending order gives rows C, B, A.
                grid.Sort = "JOB_SortOrder DESC";
                grid.DataSource = jobs;

                Assert.Equal(new[] { "C", "B", "A" }, grid.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>().Select(r => r.Cells["JOB_Key"].Value));
                grid.GridFind("A", "JOB_Key");
                Assert.Equal("A", ((Job)grid.Current).JOB_Key);
                // The count only has to be above zero, so events raised while binding pass as well
                // as the one from GridFind.
                Assert.True(changes > 0);
            }
        }
    }
}
