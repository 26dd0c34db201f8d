/*
 * Drives the licensing library against a local server process that refuses every request. It
 * covers activation through the licence dialog, deactivation after a file import, the
 * expiry-reminder schedule and the key-selection list. Each test instance starts its own
 * RefusingServer and routes message-box texts into a list. An Application.Idle handler clicks OK
 * on visible notification forms, so the modal notices do not block the test thread. Several values
 * set here are process-wide (the Net handler and functions, the documents root, the working
 * directory).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.Net.UI;
using Xunit;

namespace Licensing.Tests
{
    public class LicensingTests : IDisposable
    {
        /// <summary>
        /// Started in the constructor, so each test gets a fresh server process, port and documents
        /// root. Dispose stops the process and deletes the root.
        /// </summary>
        private readonly RefusingServer server = new RefusingServer();
        /// <summary>
        /// Collects the texts handed to Net.MessageBoxHandler. The activation test uses its count
        /// both to decide when to act and to check that exactly one refusal was shown.
        /// </summary>
        private readonly List<string> messages = new List<string>();

        public LicensingTests()
        {
            Net.MessageBoxHandler = messages.Add;
            // The licence notices are modal: answer each one with OK, as the user does.
            Application.Idle += AnswerNotices;
        }

        public void Dispose()
        {
            Application.Idle -= AnswerNotices;
            server.Dispose();
        }

        /// <summary>
        /// The forms are copied with ToList before clicking. A clicked notice can close and leave
        /// Application.OpenForms while it is being enumerated, which would throw.
        /// </summary>
        private static void AnswerNotices(object sender, EventArgs e)
        {
            foreach (var notice in Application.OpenForms.OfType<NotificationForm>().Where(f => f.Visible).ToList())
                notice.AcceptButton.PerformClick();
        }

        [Fact]
        public void LicenceDialogActivationIsRefusedAndShown()
        {
            // With no licence on this machine, CheckKey is expected to leave the viewer mode. The
            // dialog then starts from that mode.
            var net = new Net(false);
            net.CheckKey();
            Assert.Equal(LicMode.Viewer, net.KeyMode);

            var handler = new ConfigurationHandler(net);
            bool closedByItself = true;
            using (var dialog = new LicenseManagementForm())
            {
                // Declared null first so the lambda can unsubscribe itself by name. It runs on
                // every idle tick while ShowDialog pumps messages. On the first visible tick with
                // no message and an empty code field, it types a code and clicks OK. Once a
                // message has arrived, it unhooks, records that the test closed the dialog and
                // closes it, which ends ShowDialog.
                EventHandler enterCode = null;
                enterCode = (s, e) =>
                {
                    // Idle can fire before the modal dialog is shown or after it closed; nothing
                    // is done then.
                    if (!dialog.Visible) return;
                    if (messages.Count == 0 && Field<TextBox>(dialog, "tActivationCode").Text.Length == 0)
                    {
                        Field<TextBox>(dialog, "tActivationCode").Text = "ABCDE-12345";
                        Field<Button>(dialog, "bOk").PerformClick();
                    }
                    else if (messages.Count > 0)
                    {
                        Application.Idle -= enterCode;
                        closedByItself = false;
                        dialog.Close();
                    }
                };
                Application.Idle += enterCode;
                dialog.ShowDialog(null, handler);
            }

            // The activation was refused: the dialog said so and stayed open, no licence came in.
            Assert.False(closedByItself);
            Assert.Single(messages);
            Assert.NotEqual(LicMode.Valid, net.KeyMode);
            // The refused activation must also leave module checks unlicensed, here for section
            // entry.
            Assert.NotEqual(LicResult.Valid, net.CheckModule(Modules.SectionEntry).Value);
            // The dialog asked the licence server, which refused.
            server.WaitFor("refused");
            Assert.Contains("refused GET", server.Output);
        }

        [Fact]
        public void DeactivationIsRefusedAndTheImportedLicenceGivesNoFeatures()
        {
            // The licence cache lies in the common documents, which Mono leaves empty: the
            // working directory then.
            string directory = Environment.CurrentDirectory;
            // CurrentDirectory is process-wide, so it is restored in finally even when an
            // assertion fails.
            Environment.CurrentDirectory = server.DocumentsRoot;
            try
            {
                string licenceFile = Path.Combine(server.DocumentsRoot, "licence.xml");
                // A plain XML licence file. The test expects that importing it leaves the key mode
                // below valid and the feature unlicensed.
                File.WriteAllText(licenceFile, "<License><Key>12345</Key><Valid>true</Valid></License>");
                var net = new Net(false);
                net.GetLicenseFromFile(licenceFile);
                Assert.NotEqual(LicMode.Valid, net.KeyMode);
                Assert.False(net.HasLicenseForFeature((int)Modules.SectionEntry));

                var result = net.DeactivateLicense();

                Assert.Equal(Net.DeactivateLicenseResult.DeactivationStatus.FailedServerResponseFailed, result.Status);
                server.WaitFor("refused POST");
                Assert.Contains("refused POST", server.Output);
            }
            finally
            {
                Environment.CurrentDirectory = directory;
            }
        }

        [Fact]
        public void ExpiryReminderShowsOnReminderDaysAndCatchesUpOnce()
        {
            var stored = new Dictionary<string, string>();
            // Both functions are static on Net and keep the reminder state in this dictionary
            // under section+key. Each call below therefore sees what the earlier calls saved, so
            // the order of the calls carries the test. The finally block resets both functions.
            Net.SaveParamFunc = (section, key, value) => stored[section + key] = value;
            Net.GetConfigFunc = (section, key) => stored.TryGetValue(section + key, out var v) ? v : null;
            try
            {
                Assert.False(Net.ShouldDisplayExpirationMessage(30, out _));
                Assert.True(Net.ShouldDisplayExpirationMessage(5, out int days));
                Assert.Equal(5, days);
                Assert.True(Net.ShouldDisplayExpirationMessage(21, out days));
                Assert.Equal(21, days);
                // 19 days left after a start-free stretch: the missed 21-day reminder is shown once.
                Net.ShouldDisplayExpirationMessage(30, out _);
                Assert.True(Net.ShouldDisplayExpirationMessage(19, out days));
                Assert.Equal(21, days);
                Assert.False(Net.ShouldDisplayExpirationMessage(18, out _));
            }
            finally
            {
                Net.SaveParamFunc = null;
                Net.GetConfigFunc = null;
            }
        }

        [Fact]
        public void KeyListShowsServiceAndHostInTheirColumns()
        {
            // A key's value is "type|host|service"; the columns are key, location, service, host.
            var keys = new Dictionary<string, string> { { "K-1", "NETLM|server7|LicenceService" } };
            using (var form = new KeySelectionForm(keys, "WORKSTATION"))
            {
                var row = Field<ListView>(form, "listView").Items[0];
                Assert.Equal("LicenceService", row.SubItems[2].Text);
                Assert.Contains("server7", row.SubItems[3].Text);
            }
        }

        /// <summary>The dialog's control of that field (the control names are hidden texts).</summary>
        private static T Field<T>(Form form, string name) =>
            (T)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);

        /// <summary>The configuration the program hands to the licence dialog, kept in memory.</summary>
        private sealed class ConfigurationHandler : ILicenseConfigurationHandler
        {
            private readonly Dictionary<string, object> values = new Dictionary<string, object>();

            public ConfigurationHandler(Net license) => License = license;

            public bool GetAliasMode => false;
            public Net License { get; }
            public string ActivationCode => string.Empty;
            public Font GetFont(Control control) => control.Font;
            /// <summary>
            /// Entries are keyed section/key and read back through ToString; anything never written
            /// reads as null.
            /// </summary>
            public string ReadFromConfiguration(string section, string key) => values.TryGetValue(section + "/" + key, out var v) ? v?.ToString() : null;
            public void WriteToConfiguration(string key, object value) => values[key] = value;
            public void WriteToConfiguration(string section, string key, object value) => values[section + "/" + key] = value;
            public void SaveConfiguration() { }
        }
    }
}
