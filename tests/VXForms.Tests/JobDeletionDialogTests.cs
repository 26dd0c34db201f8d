using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.EF;
using Xunit;
using VXApp = TORLATIX.App.ValvaRia.VX;

namespace VXForms.Tests
{
    /// <summary>The dialog that deletes a job still used by inspections, merging them into another job or deleting them.</summary>
    public class JobDeletionDialogTests
    {
        /// <summary>OK with the merge option but no job chosen to merge with left the dialog disabled by an invalid cast.</summary>
        [Fact]
        public void OK_without_a_job_to_merge_with_keeps_the_dialog_open_for_a_choice()
        {
            using (var dialog = new VXApp.JobDeletionDialog())
            {
                typeof(VXApp.JobDeletionDialog).GetMethod("SetMergableJobs", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dialog, new object[] { new List<JOB>() });
                dialog.Show();
                ((Button)dialog.AcceptButton).PerformClick();
                Assert.True(dialog.Enabled);
                Assert.True(dialog.Visible);
            }
        }
    }
}
