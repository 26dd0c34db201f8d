/*
 * Tests the WizardUI base class through a two-step subclass that fills its protected hooks. The
 * steps table names a data panel and a summary panel, and HideAllPanels and ShowPanel switch the
 * subclass's own panel. On the summary, btnNext_Click runs the work instead of moving on. Public
 * wrappers expose protected state and buttons, so the tests can click Next, Finish and list
 * entries and check where the wizard stands.
 */
using System.Windows.Forms;
using TORLATIX.Core.UI;
using Xunit;

namespace CoreUI.Tests
{
    public class WizardTests
    {
        public WizardTests() => UiTest.Init();

        /// <summary>A two-step wizard as the product's wizards are built: a data step, then the summary whose Next runs the work.</summary>
        private sealed class TwoStepWizard : WizardUI
        {
            /// <summary>
            /// Added to panContent before Init runs, so it is in place when the first step is
            /// shown.
            /// </summary>
            public readonly Panel panData = new Panel { Dock = DockStyle.Fill };
            public bool WorkDone;

            public TwoStepWizard()
            {
                panContent.Controls.Add(panData);
                m_mainTitle = "Export";
                // Init comes last, after the content panel and the title are set.
                Init();
            }

            protected override void FillStepsTable()
            {
                base.FillStepsTable();
                // Registers the two steps in order, index 0 "panData" and index 1 "panSummary";
                // the two entries differ in their last flag.
                AddPanel(0, 1, "Data", "panData", true);
                AddPanel(1, 1, "Summary", "panSummary", false);
            }

            protected override void HideAllPanels()
            {
                base.HideAllPanels();
                // The base hides its own panels, so the subclass hides panData itself; otherwise
                // it would stay visible under the summary.
                panData.Visible = false;
            }

            protected override void ShowPanel()
            {
                // panData is made visible before the base shows the step; the summary table is
                // filled afterwards and cleared first, so a repeated visit still leaves one row.
                if (m_currentPanel == "panData")
                    panData.Visible = true;
                base.ShowPanel();
                if (m_currentPanel == "panSummary")
                {
                    m_summary.Rows.Clear();
                    AddInfoToSummaryTable("Target", "out.xml");
                }
            }

            protected override void btnNext_Click(object sender, System.EventArgs e)
            {
                // Until the summary is on screen, Next behaves as the base does and moves on.
                if (!m_panSummaryOnLoaded)
                {
                    base.btnNext_Click(sender, e);
                    return;
                }
                // Enables the buttons, records the work, then sets the finish text and success
                // message; the test expects Finish to be enabled after this.
                SetAllButtonEnable();
                WorkDone = true;
                m_finishText = "Done";
                SetSuccessfulMessage();
            }

            public string Current => m_currentPanel;
            public int SummaryRows => m_summary.Rows.Count;
            public bool OnSummary => m_panSummaryOnLoaded;
            public void Next() => btnNext.PerformClick();
            public void Finish() => btnFinish.PerformClick();
            public bool CanFinish => btnFinish.Enabled;
            public bool CanGoBack => btnBack.Enabled;

            public void PickStep(int index)
            {
                // Sets the list selection and calls the click handler directly, as a mouse click
                // on the list would.
                libSteps.SelectedIndex = index;
                libSteps_Click(libSteps, System.EventArgs.Empty);
            }
        }

        [Fact]
        public void WizardGoesFromItsStepsToTheSummaryAndRunsItsWorkThere()
        {
            using (var wizard = new TwoStepWizard())
            {
                wizard.Show();
                Assert.Equal("panData", wizard.Current);
                Assert.Equal("Export", wizard.Text);
                Assert.False(wizard.CanGoBack);
                Assert.False(wizard.CanFinish);

                wizard.Next();
                Assert.Equal("panSummary", wizard.Current);
                Assert.True(wizard.OnSummary);
                // One row: the "Target" line added in ShowPanel.
                Assert.Equal(1, wizard.SummaryRows);
                Assert.False(wizard.WorkDone);

                // The second Next, on the summary, runs the work rather than advancing.
                wizard.Next();
                Assert.True(wizard.WorkDone);
                Assert.True(wizard.CanFinish);

                wizard.Finish();
                Assert.True(wizard.IsFinished);
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }
        }

        [Fact]
        public void AStepNotYetReachedCannotBePickedInTheList()
        {
            using (var wizard = new TwoStepWizard())
            {
                wizard.Show();
                // Step 1 has not been reached yet, so picking it leaves the wizard on the data
                // step.
                wizard.PickStep(1);
                Assert.Equal("panData", wizard.Current);

                wizard.Next();
                // From the summary, picking step 0 goes back to the data panel and clears the
                // summary flag.
                wizard.PickStep(0);
                Assert.Equal("panData", wizard.Current);
                Assert.False(wizard.OnSummary);
            }
        }
    }
}
