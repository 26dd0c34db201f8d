using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Session and administration (jobs that need no open project), first start: a user added who then signs in
    /// (a wrong password first), a window layout profile saved and deleted, the service tools, the service host's window, the about box, the
    /// licence dialogs asking the licence stand-in, exit from the menu.
    /// </summary>
    public sealed class SessionGroup : DriverGroup
    {
        /// <summary>The user the user manager adds, and the password given.</summary>
        public const string NewUser = "Inspector", NewPassword = "pipe7";

        public override IEnumerable<object> Steps()
        {
            // 6. a user added in the user manager
            Post(() => Call(Main, "OpenUsersDialog"));
            yield return ForDialog("UserManager");
            Form users = Dialog;
            Shot("users");
            Post(((Button)Get(users, "_add")).PerformClick);
            foreach (object step in Answer(NewUser)) yield return step;
            foreach (object step in Answer(NewPassword)) yield return step;
            Shot("users-added");
            Note("users listed", string.Join("|", ((ListView)Get(users, "_list")).Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.SubItems[2].Text)));
            Post(((Button)users.AcceptButton).PerformClick);
            yield return Until("users saved", () => !users.Visible);

            // log out and in as the new user: a wrong password first (refused), then the right one, remembered
            Click("MAIN_LOGIN");
            yield return ForDialog("LoginDialogView");
            Form login = Dialog;
            Shot("login");
            ((RadioButton)Get(login, "rbCustom")).Checked = true;
            ((TextBox)Get(login, "tbxUserName")).Text = NewUser;
            ((TextBox)Get(login, "tbxPassword")).Text = "wrong";
            Post(((Button)Get(login, "cmdOk")).PerformClick);
            yield return ForDialog("VXMessageBox");
            Note("wrong password", Dialog.Text + " / signed in: " + (CurrentUser ?? "nobody"));
            // the login logged the user out first: the project the Media group opened is closed with its windows
            Note("logged out", "project " + (Project == null ? "closed" : "open") + ", windows " + Main.MdiChildren.Length + " / " + Main.Text);
            Form refusal = Dialog;
            Shot("login-refused");
            Post(() => refusal.DialogResult = DialogResult.OK);
            yield return Until("refusal closed", () => !refusal.Visible);
            for (int tick = 0; tick < 4; tick++) yield return null;
            Note("login after refusal", (login.Visible ? "open" : "closed") + " / signed in: " + (CurrentUser ?? "nobody"));
            if (!login.Visible)
            {
                // (under Mono the login dialog has closed after the refusal: the user opens it again)
                Click("MAIN_LOGIN");
                yield return ForDialog("LoginDialogView");
                login = Dialog;
                ((RadioButton)Get(login, "rbCustom")).Checked = true;
                ((TextBox)Get(login, "tbxUserName")).Text = NewUser;
            }
            ((TextBox)Get(login, "tbxPassword")).Text = NewPassword;
            Post(((Button)Get(login, "cmdOk")).PerformClick);
            yield return Until("signed in", () => !login.Visible && CurrentUser == NewUser);
            Note("signed in", CurrentUser + " / " + Main.Text);

            // window layout profiles: saved as a new name, then deleted
            Post(() => Call(Main, "ExecuteTool", Tool("WINDOWS_DOCK_SAVEAS")));
            foreach (object step in Answer(" Night's view ")) yield return step;
            yield return Until("profile saved", () => Profiles().Contains("Night_s view"));
            Note("profiles saved", string.Join("|", Profiles()) + " current " + Static("TORLATIX.App.ValvaRia.VX.Super, TORLATIX.App.ValvaRia.VX", "CurrentProfile"));
            Post(() => Call(Main, "ExecuteTool", Tool("WINDOWS_DOCK_DELETEPROFILE")));
            yield return ForDialog("VXMessageBox");
            Form question = Dialog;
            Shot("profile-delete");
            Post(() => question.DialogResult = DialogResult.Yes);
            yield return Until("profile deleted", () => !Profiles().Contains("Night_s view"));
            Note("profiles deleted", string.Join("|", Profiles()));

            // service tools: the service data file
            Post(() => Call(Main, "ExecuteTool", Tool("SERVICE_TOOLS")));
            yield return ForDialog("ServiceTools");
            Form service = Dialog;
            Shot("service-tools");
            Note("service tools", string.Join("|", All(service).OfType<Label>().Select(l => l.Text).Where(t => t.StartsWith("TORLATIX"))));
            Post(((Button)Get(service, "btnCreateServiceData")).PerformClick);
            yield return ForDialog("VXMessageBox");
            Note("service data", string.Join(" ", All(Dialog).Select(c => c.Text)));
            Form serviceData = Dialog;
            Shot("service-data");
            Post(() => serviceData.DialogResult = DialogResult.OK);
            yield return Until("service data acknowledged", () => !serviceData.Visible);
            Post(() => service.Close());
            yield return Until("service tools closed", () => !service.Visible);

            // the service host's window (MAIN_SERVICEHOST): the remote publisher and subscriber (this machine, free ports)
            // typed on its settings page and saved; "Run service host" pings the service host, which none answers
            Post(() => Call(Main, "ExecuteTool", Tool("MAIN_SERVICEHOST")));
            yield return Until("the service host window", () => Window("ServiceHostMiniUI")?.Visible == true, 20);
            Form host = Window("ServiceHostMiniUI");
            var save = (Button)Get(host, "buttonSaveConfig");
            ((TabControl)Get(host, "tabControlMain")).SelectedTab = (TabPage)All(host).OfType<TabPage>().First(page => page.Contains(save));
            string publisher = "tcp://127.0.0.1:" + FreePort(), subscriber = "tcp://127.0.0.1:" + FreePort();
            ((TextBox)Get(host, "textRemotePublisher")).Text = publisher;
            ((TextBox)Get(host, "textRemoteSubscriber")).Text = subscriber;
            yield return null;
            Shot("service-host");
            Post(save.PerformClick);
            dynamic configuration = Static("TORLATIX.ServiceHost.ServiceHostHelper, TORLATIX.ServiceHost", "Configuration");
            Func<string> saved = () => ((object[])configuration.GetSetting("ServiceHostRemotePublisher"))?[0] + " " + ((object[])configuration.GetSetting("ServiceHostRemoteSubscriber"))?[0];
            yield return Until("service host settings saved", () => saved() == publisher + " " + subscriber, 10);
            Note("service host settings", saved() == publisher + " " + subscriber ? "as typed" : saved());
            Post(((ToolStripButton)Get(host, "toolButtonRunServiceHost")).PerformClick);
            yield return ForDialog("VXMessageBox", 20);
            Form noHost = Dialog;
            Note("service host run", string.Join(" ", All(noHost).Select(c => c.Text).Where(t => t.Length > 0)));
            Post(() => noHost.DialogResult = DialogResult.OK);
            yield return Until("no host acknowledged", () => !noHost.Visible);
            Post(() => host.Close());
            yield return Until("service host window closed", () => !host.Visible);

            // remote support (SUPPORT_TEAMVIEWER): the remote-support tool installed under the documents root is started
            Post(() => Call(Main, "ExecuteTool", Tool("SUPPORT_TEAMVIEWER")));
            string run = System.IO.Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));
            string[] support = null;
            yield return Until("the remote-support tool started", () => (support = System.IO.Directory.GetDirectories("/proc")
                .Select(process => new[] { System.IO.Path.GetFileName(process), Read(System.IO.Path.Combine(process, "cmdline")) })
                .FirstOrDefault(process => process[1].Contains(run) && process[1].Contains("TeamViewer.exe"))) != null, 20);
            Note("remote support", support == null ? "not started" : support[1].Substring(support[1].IndexOf(run) + run.Length).Replace('\\', '/'));
            DateTime shown = DateTime.Now.AddSeconds(2);
            yield return Until("the remote-support tool's window", () => DateTime.Now > shown, 5);
            Shot("remote-support");
            if (support != null)
                System.Diagnostics.Process.GetProcessById(int.Parse(support[0])).Kill();

            // the about box
            Post(() => Call(Main, "OpenAboutDialog"));
            yield return ForDialog("AboutBoxDialog");
            Form about = Dialog;
            Shot("about");
            Note("about", string.Join("|", All(about).OfType<Label>().Select(l => l.Text).Where(t => t.Length > 0)));
            Post(() => about.Close());
            yield return Until("about closed", () => !about.Visible);

            // 7. licence dialogs: the licence manager asks the licence stand-in for an activation code and shows its refusal
            Type handler = Type.GetType("TORLATIX.App.ValvaRia.VX.LOGIC.LicenseConfigurationHandler, TORLATIX.App.ValvaRia.VX", true);
            Type managementForm = Type.GetType("TORLATIX.Net.UI.LicenseManagementForm, TORLATIX.Net", true);
            var management = (Form)Activator.CreateInstance(managementForm);
            Post(() => Call(management, "ShowDialog", Main, Activator.CreateInstance(handler, new object[] { false })));
            yield return ForDialog("LicenseManagementForm");
            ((TextBox)Get(management, "tActivationCode")).Text = "ABCDE-12345";
            Post(((Button)Get(management, "bOk")).PerformClick);
            yield return Until("licence refusal", () => Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible && f != management && f != Main), 30);
            Form licenceRefusal = Application.OpenForms.Cast<Form>().Last(f => f.Modal && f.Visible && f != management);
            Shot("licence-refusal");
            Note("licence refusal", licenceRefusal.GetType().Name + ": " + string.Join(" ", All(licenceRefusal).Select(c => c.Text)));
            Post(() => licenceRefusal.DialogResult = DialogResult.OK);
            yield return Until("refusal acknowledged", () => !licenceRefusal.Visible);
            Note("licence manager open", management.Visible.ToString());
            Post(() => management.Close());
            yield return Until("licence manager closed", () => !management.Visible);
            Note("licence after", Licence());

            // the licence install dialog, as VX's message opens it (the key checked first)
            Post(() => Call(Main, "HandleValvariaLicenseInstallMessage", new object[] { new object[] { true } }));
            yield return ForDialog("ValvariaLicenseInstallDialog");
            Form install = Dialog;
            Shot("licence-install");
            Note("licence install", string.Join("|", All(install).Select(c => c.Text).Where(t => !string.IsNullOrWhiteSpace(t))));
            Post(() => install.Close());
            yield return Until("licence install closed", () => !install.Visible);

            // the licensing system's choice (the settings' licensing page)
            var select = (Form)Activator.CreateInstance(Type.GetType("TORLATIX.App.ValvaRia.VX.DIALOGS.SelectLicensingSystemDialog, TORLATIX.App.ValvaRia.VX", true));
            Post(() => select.ShowDialog(Main));
            yield return ForDialog("SelectLicensingSystemDialog");
            Shot("licensing-system");
            Note("licensing system", string.Join("|", All(select).OfType<ComboBox>().Select(c => c.Name + "=" + c.Text)));
            Post(() => select.Close());
            yield return Until("licensing system closed", () => !select.Visible);
            Note("licence end", Licence());

            // 5. the settings dialog: a choice on each page (the WPF proxy page is left out under Mono), saved with OK; the
            // next start shows them again (SessionAgainGroup)
            Post(() => Call(Main, "OpenMainSettingsDialog"));
            yield return ForDialog("SettingsDialog");
            Form settings = Dialog;
            foreach (object step in SettingsLoaded(settings)) yield return step;
            Note("settings before", SettingsShown(settings));
            Note("settings pages before", SettingsPagesShown(settings));
            foreach (Control choice in All(settings).Where(c => SettingsChosen.Contains(c.Name)))
            {
                if (choice is CheckBox check) check.Checked = !check.Checked;
                else if (choice is TextBox shortKey) Call(shortKey, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Shift | Keys.F7));
                else if (choice is NumericUpDown number) number.Value = 4;
                else if (choice is ComboBox patterns) patterns.SelectedIndex = patterns.FindStringExact("Object key");
                else if (choice.GetType().Name == "UltraColorPicker") ((dynamic)choice).Color = System.Drawing.Color.Red;
                else ((dynamic)choice).Value = 75;
            }
            Note("settings chosen", SettingsShown(settings));
            // auto naming: the format used where a project has none ("Value": the key as entered, so that the sections the
            // next start saves keep their keys)
            var ifEmpty = (ComboBox)Get(Get(settings, "autoNamingFormatPanel"), "cboDefaultIfEmpty");
            ifEmpty.SelectedItem = ifEmpty.Items.Cast<object>().First(format => Get(format, "Format").ToString() == "Value");
            // themes: a background image (64 x 48) chosen in the file dialog; the page's preview and the main window's
            // background (its panel pnlBackGround) show it at once
            string background = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT")), "themes", "background.png");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(background));
            using (var image = new System.Drawing.Bitmap(64, 48))
            {
                using (var paint = System.Drawing.Graphics.FromImage(image)) paint.Clear(System.Drawing.Color.Red);
                image.Save(background);
            }
            Post(() => Call(Get(settings, "themeControlPanel"), "btnSelectBackgroundImageFile_Click", null, EventArgs.Empty));
            yield return ForDialog("DialogForm");
            Form file = Dialog;
            foreach (object step in ChooseInFileDialog(file, background, "Open")) yield return step;
            yield return Until("background image chosen", () => !file.Visible && SettingsPagesShown(settings).EndsWith("background=64x48"), 10);
            Note("main background", Size(Find(Main, "pnlBackGround").BackgroundImage));
            Note("settings pages chosen", SettingsPagesShown(settings));
            yield return null;
            Shot("settings");
            Post(() => ((dynamic)Get(settings, "cmdOk")).PerformClick());
            yield return Until("settings saved", () => !settings.Visible);
            // (the dialog's message loop ends a moment after it hides: the exit waits for it, as its user would)
            for (int tick = 0; tick < 8; tick++) yield return null;

            // exit from the ribbon's menu
            Note("exit", "clicked");
            Click("MAIN_EXIT");
        }

        /// <summary>A choice on each page of the settings dialog: general, colours, data exchange, reporting, OSD overlay, live video, auto backup, media renaming, short keys, presets.</summary>
        internal static readonly string[] SettingsChosen =
        {
            "setGeneralSettings_WarnOnCancel", "setGeneralSettings_GridPageSize", "setGeneralColors_Sections", "setGeneralSettings_ImportIncompliteProjects",
            "setGeneralSettings_AttachPrintedPdf", "setOSDOverlaySettings_SecUseSeparator", "setLiveVideo_ShowVideoPrompts",
            "setGeneralSettings_AutoBackupFilesCount", "cbxAutoExecute", "cbxRenamingPattern", "setKeyboardEntryMapping_Photo", "setPresets_NewProjectsPublic"
        };

        /// <summary>What the auto naming page shows for the format used where a project has none, and the themes page's background preview.</summary>
        internal static string SettingsPagesShown(Form settings) => "if empty=" + ((ComboBox)Get(Get(settings, "autoNamingFormatPanel"), "cboDefaultIfEmpty")).Text
            + "|background=" + Size(((PictureBox)Get(Get(settings, "themeControlPanel"), "pbBackgroundImage")).Image);

        /// <summary>An image's size, or none.</summary>
        internal static string Size(System.Drawing.Image image) => image == null ? "none" : image.Width + "x" + image.Height;

        /// <summary>Waits until the settings dialog has loaded the settings and become usable (its pages' lists fill in a moment after).</summary>
        internal static IEnumerable<object> SettingsLoaded(Form settings)
        {
            yield return Until("settings loaded", () => settings.Enabled && !(bool)Get(settings, "m_IsLoading"));
            for (int tick = 0; tick < 4; tick++) yield return null;
        }

        /// <summary>What the settings dialog shows for the chosen settings.</summary>
        internal static string SettingsShown(Form settings) => string.Join("|", SettingsChosen.Select(name =>
        {
            Control choice = All(settings).First(c => c.Name == name);
            object value = choice is CheckBox check ? check.Checked : choice is NumericUpDown number ? number.Value : choice is ComboBox list ? list.Text
                : choice.GetType().GetProperty("Value")?.GetValue(choice) ?? choice.Text;
            return name + "=" + value;
        }));


        /// <summary>A process's command line (its arguments separated by spaces), or "" when it cannot be read.</summary>
        private static string Read(string file)
        {
            try { return System.IO.File.ReadAllText(file).Replace('\0', ' '); }
            catch (Exception) { return ""; }
        }

        private static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string CurrentUser =>
            ((dynamic)Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "CurrentUser"))?.UserName;

        private static List<string> Profiles()
        {
            var all = (System.Collections.IEnumerable)Static("TORLATIX.App.ValvaRia.VX.LayoutProfile, TORLATIX.App.ValvaRia.VX", "All");
            return all.Cast<object>().Select(p => (string)Get(p, "Name")).ToList();
        }

        private static string Licence()
        {
            object environment = Static("TORLATIX.ValvaRia.ValvaRiaCommon+Application, TORLATIX.ValvaRia", "Environment");
            object license = environment.GetType().GetProperty("CurrentLicense").GetValue(environment);
            return license.GetType().GetProperty("KeyMode").GetValue(license) + " valid=" + Static("TORLATIX.Core.Core+Application, TORLATIX.Core", "LicenseIsValid");
        }
    }

    /// <summary>Session jobs, second start: the user the first start added signs in.</summary>
    public sealed class SessionAgainGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            // the user the first start added signs in (the start itself signed in the operator)
            Click("MAIN_LOGIN");
            yield return ForDialog("LoginDialogView");
            Form login = Dialog;
            ((RadioButton)Get(login, "rbCustom")).Checked = true;
            ((TextBox)Get(login, "tbxUserName")).Text = SessionGroup.NewUser;
            ((TextBox)Get(login, "tbxPassword")).Text = SessionGroup.NewPassword;
            Shot("again-login");
            Post(((Button)Get(login, "cmdOk")).PerformClick);
            yield return Until("signed in", () => !login.Visible && (string)((dynamic)Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "CurrentUser"))?.UserName == SessionGroup.NewUser);
            Shot("again");
            Note("again signed in", Main.Text);

            // the settings the first start chose, shown again
            Post(() => Call(Main, "OpenMainSettingsDialog"));
            yield return ForDialog("SettingsDialog");
            Form settings = Dialog;
            foreach (object step in SessionGroup.SettingsLoaded(settings)) yield return step;
            Note("settings again", SessionGroup.SettingsShown(settings));
            Note("settings pages again", SessionGroup.SettingsPagesShown(settings));
            Note("main background again", SessionGroup.Size(Find(Main, "pnlBackGround").BackgroundImage));
            Shot("settings-again");
            Post(() => settings.Close());
            yield return Until("settings closed", () => !settings.Visible);
        }
    }
}
