/*
 * Drives the program's modal dialogs the way a user would. Each dialog test starts a blocking Show
 * call and answers it from an Application.Idle handler, which runs while the dialog's message loop
 * waits. The handler finds the visible dialog among the open forms, reads what it shows and clicks
 * a button found by control name. The handler is removed in finally, so a failing test leaves no
 * handler behind for the next one. The constructor runs UiTest.Init to set the application root
 * path before any dialog loads. The last two tests cover a desktop alert and a coordinate-system
 * picker.
 */
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using TatukGIS.NDK;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.CoordinateSystemHandling;
using TORLATIX.Core.UI.MessageDialogs;
using Xunit;

namespace CoreUI.Tests
{
    public class DialogTests
    {
        public DialogTests() => UiTest.Init();

        [Fact]
        public void LongTextMessageBoxReturnsTheButtonTheUserPressed()
        {
            // Stays null until the dialog has been answered, and doubles as the guard that makes
            // the Idle handler act once, because Idle keeps firing while the dialog closes.
            string shownText = null;
            Application.Idle += Answer;
            try
            {
                var result = LongTextMessageBox.Show("Line one\nLine two", "Report", "Header", MessageBoxButtons.OKCancel);
                Assert.Equal(DialogResult.Cancel, result);
                Assert.Equal("Line one\nLine two", shownText);
            }
            finally { Application.Idle -= Answer; }

            void Answer(object sender, System.EventArgs e)
            {
                // Idle can fire before the dialog is visible, so a missing or hidden dialog just
                // waits for the next idle pass.
                var dialog = Application.OpenForms.OfType<LongTextMessageBox>().FirstOrDefault(f => f.Visible);
                if (dialog == null || shownText != null) return;
                shownText = UiTest.Find<RichTextBox>(dialog, "textBox").Text;
                // Pressing Cancel is expected to make Show return DialogResult.Cancel.
                UiTest.Find<UltraButton>(dialog, "cmdCancel").PerformClick();
            }
        }

        [Fact]
        public void VXMessageBoxAnswersNoWhenNoIsPressedOnAYesNoQuestion()
        {
            string shownText = null;
            Application.Idle += Answer;
            try
            {
                var result = VXMessageBox.Show("Delete the section?", "Sections", MessageBoxButtons.YesNo);
                Assert.Equal(DialogResult.No, result);
                Assert.Equal("Delete the section?", shownText);
            }
            finally { Application.Idle -= Answer; }

            void Answer(object sender, System.EventArgs e)
            {
                var dialog = Application.OpenForms.OfType<VXMessageBox>().FirstOrDefault(f => f.Visible);
                if (dialog == null || shownText != null) return;
                // The message label must carry the question text unchanged.
                shownText = UiTest.Find<Label>(dialog, "m_messageLabel").Text;
                UiTest.Find<TORLATIX.Core.UI.ButtonBase>(dialog, "m_buttonNo").PerformClick();
            }
        }

        [Fact]
        public void VXMessageBoxAnswersRetryOrIgnoreOnAnAbortRetryIgnoreQuestion()
        {
            // Holds the name of the button to press for the next dialog; a null value means
            // nothing is left to press.
            string press = null;
            Application.Idle += Answer;
            try
            {
                // On an Abort/Retry/Ignore question, the test expects the button named m_buttonOK
                // to answer Retry and the one named m_buttonCancel to answer Ignore.
                press = "m_buttonOK";
                Assert.Equal(DialogResult.Retry, VXMessageBox.Show("Saving failed.", "Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error));
                press = "m_buttonCancel";
                Assert.Equal(DialogResult.Ignore, VXMessageBox.Show("Saving failed.", "Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error));
            }
            finally { Application.Idle -= Answer; }

            void Answer(object sender, System.EventArgs e)
            {
                var dialog = Application.OpenForms.OfType<VXMessageBox>().FirstOrDefault(f => f.Visible);
                if (dialog == null || press == null) return;
                // The name is copied and cleared before the click, so later Idle passes while this
                // dialog closes press nothing, and the next Show waits for its own name.
                var button = press;
                press = null;
                UiTest.Find<TORLATIX.Core.UI.ButtonBase>(dialog, button).PerformClick();
            }
        }

        [Fact]
        public void DesktopAlertShowsTheMessageAndRunsTheClickAction()
        {
            bool clicked = false;
            // The click action only sets a flag, so the test can see that it ran.
            var popup = new InfoPopup(Screen.PrimaryScreen, "Upload finished", () => clicked = true, "Transfer", InfoPopup.Type.Info);
            popup.Show();
            // DoEvents lets the non-modal popup create and show its alert form before the search
            // by caption.
            Application.DoEvents();
            // Last picks the newest open form carrying the popup's caption.
            var alert = Application.OpenForms.Cast<Form>().Last(f => f.Text == "Transfer");
            var text = alert.Controls.OfType<LinkLabel>().Single();
            Assert.Equal("Upload finished", text.Text);

            // OnClick is protected, so it is raised through reflection, as a user click would
            // raise it.
            UiTest.Raise(text, "OnClick", System.EventArgs.Empty);
            Assert.True(clicked);
            alert.Close();
        }

        [Fact]
        public void CoordinateSystemDialogListsSystemsAndReturnsTheChoice()
        {
            var list = new TGIS_CSProjectedCoordinateSystemList();
            // Reads every projected system from the library's list by index as a WKT object, to
            // load them all into the dialog.
            var systems = Enumerable.Range(0, (int)list.Count()).Select(i => (TGIS_CSAbstract)list.get_WKTObject(i)).ToList();
            using (var dialog = new ChangeCoordinateSystemDialog())
            {
                dialog.LoadCoordinateSystems(systems);
                string[] offered = null;
                // ExecuteDialog blocks, so the answering steps are queued to run once the dialog
                // is shown.
                UiTest.WhenShown(dialog, () =>
                {
                    var combo = UiTest.Find<ComboBox>(dialog, "comboBox1");
                    Assert.Equal("ETRS89 UTM zone 32N", combo.Text);
                    // The test expects the combo to hold every loaded system after the drop-down
                    // event, and picks one of them by its friendly name.
                    UiTest.Raise(combo, "OnDropDown", System.EventArgs.Empty);
                    offered = combo.Items.Cast<TGIS_CSAbstract>().Select(s => s.FriendlyName).ToArray();
                    combo.SelectedIndex = offered.ToList().IndexOf("DHDN 3 degree Gauss Kruger zone 3");
                    UiTest.Find<UltraButton>(dialog, "cmdOk").PerformClick();
                });

                // EPSG 25832 is passed as the current system; the test expects it preselected and
                // shown as "ETRS89 UTM zone 32N".
                var result = dialog.ExecuteDialog(null, TGIS_CSFactory.ByEPSG(25832));

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(systems.Count, offered.Length);
                // The chosen DHDN zone 3 entry is expected to come back as EPSG 31467.
                Assert.Equal(31467, dialog.SelectedCoordinateSystem.EPSG);
            }
        }
    }
}
