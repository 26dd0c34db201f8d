/*
 * Builds a JobChecker by reflection with one lateral and the node at its end, then runs its
 * private ResolveLateralsJobs to check that a lateral with one stored job keeps that job although
 * the node carries a different default job. The private nested Section and Node types are created
 * through their non-public constructors and put straight into the checker's _laterals and _nodes
 * dictionaries. A message box, if one is shown, is closed on the next idle pass and its text kept,
 * and the test expects none.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using VXApp = TORLATIX.App.ValvaRia.VX;

namespace VXForms.Tests
{
    /// <summary>The job assignment check (DDMS_JOB_CHECKER): the jobs it gives sections, laterals and nodes.</summary>
    public class JobCheckerTests
    {
        /// <summary>A lateral whose inspections all hold one job lost it to the job flagged on its end node.</summary>
        [Fact]
        public void A_lateral_with_one_stored_job_keeps_it()
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            Type type = typeof(VXApp.JointCounterDialog).Assembly.GetType("TORLATIX.App.ValvaRia.VX.LOGIC.Ddms.JobChecker", true);
            object checker = Activator.CreateInstance(type, true);
            Guid stored = Guid.NewGuid(), nodeId = Guid.NewGuid();
            // The stored job is the third argument, and nodeId as the last one ties the lateral to
            // the node stored under that key below.
            object lateral = Activator.CreateInstance(type.GetNestedType("Section", BindingFlags.NonPublic), Guid.NewGuid(), "L1", stored, Guid.Empty, Guid.Empty, nodeId);
            object node = Activator.CreateInstance(type.GetNestedType("Node", BindingFlags.NonPublic), nodeId, "N1", false, Guid.Empty, null);
            // A default job on the end node that differs from the stored one, the case where the
            // lateral lost its job.
            node.GetType().GetProperty("DefaultJob").SetValue(node, Guid.NewGuid());
            ((IDictionary)type.GetField("_laterals", flags).GetValue(checker))[Guid.NewGuid()] = lateral;
            ((IDictionary)type.GetField("_nodes", flags).GetValue(checker))[nodeId] = node;

            string told = null;
            // A modal box runs its own message loop, which raises Application.Idle; without
            // Dismiss such a box would block the test.
            Application.Idle += Dismiss;
            try
            {
                Assert.True((bool)type.GetMethod("ResolveLateralsJobs", flags).Invoke(checker, new object[] { null }));
            }
            finally
            {
                // Detached so the handler cannot close dialogs of later tests.
                Application.Idle -= Dismiss;
            }
            // told stays null only when no message box became visible.
            Assert.Null(told);
            Assert.Equal(stored, lateral.GetType().GetProperty("ResolvedJobId").GetValue(lateral));

            void Dismiss(object sender, EventArgs e)
            {
                var box = Application.OpenForms.OfType<TORLATIX.Core.UI.MessageDialogs.VXMessageBox>().FirstOrDefault(f => f.Visible);
                if (box == null) return;
                told = box.Controls.Find("m_messageLabel", true).Single().Text;
                box.Close();
            }
        }
    }
}
