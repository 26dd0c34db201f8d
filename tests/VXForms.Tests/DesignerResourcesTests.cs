/*
 * Checks that forms and controls from the program's assemblies can be built and shown with the
 * images and resources their designers load. Any exception while one is being constructed or shown
 * fails its case. A static constructor points the program's root, data folders and configuration
 * at a temporary folder of this class's own. Each test instance then reinstalls that environment
 * as the application's current one, because other tests in the project replace it. A dictionary of
 * factories feeds the theory that shows each form once. Three facts drive single windows,
 * answering the dialogs they raise through a timer or an Application.Idle handler. Types that
 * cannot be opened here only have their resource set read.
 */
using System;
using System.Collections.Concurrent;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Database;
using Xunit;
using VXApp = TORLATIX.App.ValvaRia.VX;
using WR = TORLATIX.ValvaRia;

namespace VXForms.Tests
{
    /// <summary>
    /// Forms and controls whose designer reads images, icons and image lists from the .resx of their type: each opens,
    /// its resources found under its type's name.
    /// </summary>
    public class DesignerResourcesTests
    {
        /// <summary>
        /// The folder the test assembly runs from, where the schema files and the translations are
        /// looked up.
        /// </summary>
        static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        static readonly TORLATIXCommon.Environment Env = new TORLATIXCommon.Environment();
        /// <summary>
        /// Built once in the static constructor, after the environment's paths are set, and shared
        /// by every test instance.
        /// </summary>
        static readonly ProgramConfig Config;

        static DesignerResourcesTests()
        {
            // The program's root is the folder it runs from; the translations are looked up there.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Bin;
            // The program's data folders and settings as VX's start sets them (Shared.Init), in a folder of the test's own.
            Env.SetDataRoot(Path.Combine(Path.GetTempPath(), "vxforms-" + Guid.NewGuid().ToString("N")));
            Env.SetConfigPath(Path.Combine("ValvaRiaVX", "Config"));
            Env.SetResourcesPath(Path.Combine("Common", "Resources"));
            Env.SetLogoPath(Path.Combine("Common", "Logo"));
            // The configuration is made only after the data, config, resources and logo paths are
            // set on Env. The GIS settings path is then copied from Env.ConfigPath, so it follows
            // those paths.
            Config = new ProgramConfig(null, "Program.config");
            TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Settings.SettingsProvider.Instance.SettingsPath = Env.ConfigPath;
            // the validator's rule sets folder (RulesetEditorForm lists it)
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX", "Common", "DataValidator"));
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test. It puts the
        /// shared Env and Config back as the global environment, configuration and BaseConfig,
        /// whatever an earlier test set there.
        /// </summary>
        public DesignerResourcesTests()
        {
            // other tests of this project give the program an environment of their own
            TORLATIXCommon.Application.Environment = Env;
            TORLATIXCommon.Application.Configuration = Config;
            BaseConfig.Instance = Config;
        }

        /// <summary>
        /// Returns a fresh path in the temp folder, a Guid followed by name, after the callback has
        /// written the file. For example, ".png" gives a path ending in .png that the callback
        /// fills with a picture.
        /// </summary>
        static string TempFile(string name, Action<string> write)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + name);
            write(path);
            return path;
        }

        /// <summary>A form its own assembly keeps to itself (the program creates it there).</summary>
        static Control Internal(Type ofAssembly, string name, params object[] args) =>
            (Control)Activator.CreateInstance(ofAssembly.Assembly.GetType(name, true), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);

        /// <summary>The scan explorer's player on the Elecard control (its stand-in, found as the player looks for it beside the program), with a picture's settings.</summary>
        static TORLATIX.ScanEx.clsElecardPlayer Player()
        {
            // The player looks for its library in an Elecard folder beside
            // Application.StartupPath, so an empty MpegPlayer.dll is written there before Init.
            // Init's result is then asserted to be the empty string.
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Elecard"));
            File.WriteAllText(Path.Combine(Application.StartupPath, "Elecard", "MpegPlayer.dll"), "");
            var player = new TORLATIX.ScanEx.clsElecardPlayer();
            Assert.Equal("", player.Init(IntPtr.Zero));
            player.Brightness = 20;
            player.Gamma = 1.0;
            player.PlaybackRate = 1.0;
            player.Video_AspectX = 16;
            player.Video_AspectY = 9;
            // Duration gets the double 12.0 and InputString gets "clip.mpg". The cast to object
            // gives both branches of the conditional one type.
            foreach (TORLATIX.ScanEx.ParamID read in new[] { TORLATIX.ScanEx.ParamID.Duration, TORLATIX.ScanEx.ParamID.InputString })
                player.SetParam(read, read == TORLATIX.ScanEx.ParamID.Duration ? (object)12.0 : "clip.mpg");
            return player;
        }

        /// <summary>
        /// Maps a case name to a factory, not to an instance. Nothing is built when the class
        /// loads, and each theory case constructs its form fresh. A new entry here becomes a new
        /// case through Names.
        /// </summary>
        static readonly Dictionary<string, Func<Control>> Opened = new Dictionary<string, Func<Control>>
        {
            ["frmLabel"] = () => Internal(typeof(TORLATIX.AlnoLor.clsValidation), "TORLATIX.AlnoLor.frmLabel"),
            ["ProjectDownloaderSettings"] = () => new TORLATIX.App.ValvaRia.Transfer.ProjectDownloaderSettings(),
            ["LoginProperties"] = () => new TORLATIX.Data.UI.LoginProperties(),
            ["AutocadVersionDialog"] = () => new TORLATIX.App.AlnoLor.VX.AutocadVersionDialog(),
            ["InfoDialog"] = () => new TORLATIX.App.AlnoLor.VX.InfoDialog(),
            ["PlanTransform"] = () => new TORLATIX.App.AlnoLor.VX.Features.Plan.PlanTransform(),
            ["ModifiedEntriesReport"] = () => new WR.DataExchange.UI.Forms.ModifiedEntriesReport(),
            ["WebScanManager"] = () => new WR.AI.UI.WebScanner.WebScanManager(),
            ["dlgExport"] = () => new TORLATIX.LaserScan.Reporting.dlgExport(null, null),
            ["ClassColorTemplatesForm"] = () => new WR.Reporting.UI.Controls.ClassColorTemplatesForm(new List<WR.Reporting.Models.ClassColorTemplateModel>(), "", false),
            ["CustomCoverPageForm"] = () => new WR.Reporting.UI.Controls.CustomCoverPageForm(),
            ["VXVideoMessageBox"] = () => new TORLATIX.Core.UI.MessageDialogs.VXVideoMessageBox(),
            ["ctlOSDPanel"] = () => new TORLATIX.MiraRio.UI.ctlOSDPanel(),
            ["TransferToValvaRiaForm"] = () => new WR.SDK.GIS.UI.TansferTo.TransferToValvaRiaForm(),
            ["HiddenColumnsForm"] = () => new WR.LightTemplateEditor.HiddenColumnsForm(new List<WR.LightTemplateEditor.HiddenColumnRowModel>(), Guid.NewGuid()),
            ["DialogInput"] = () => new WR.LOGIC.DialogInput(),
            ["CustomPatternEditor"] = () => new WR.LOGIC.MiscTools.MediaRenaming.UI.CustomPatternEditor(WR.LOGIC.MiscTools.MediaRenaming.UI.CustomPatternEditor.ObjectType.SEC_LAT),
            ["ErrorNotificationDialog"] = () => new WR.LOGIC.MiscTools.MediaRenaming.UI.ErrorNotificationDialog(new ConcurrentBag<string> { "a file could not be renamed" }),
            ["ReportRenamingSettings"] = () => new WR.LOGIC.MiscTools.MediaRenaming.UI.ReportRenamingSettings(),
            ["AutoNamingDialog"] = () => new TORLATIX.Core.AutoNamingDialog(),
            ["LateralJapanDialog"] = () => new PluginReportJapan.Dialogs.LateralJapanDialog(new PluginReportJapan.Models.LateralJapanModel { Key = "L1", Material = "PVC", Diameter = 150, GroundDistance = 1.2m }, new List<string>()),
            ["SectionJapanDialog"] = () => new PluginReportJapan.Dialogs.SectionJapanDialog(new PluginReportJapan.Models.SectionJapanModel(), new List<string>()),
            ["ValidationReviewForm"] = () => new VXApp.CONTENT_EDITORS.ValidationReviewForm(),
            ["DeleteMediaDialog"] = () => new VXApp.DeleteMediaDialog(),
            ["DeleteEntityObjectDialog"] = () => new VXApp.DIALOGS.DeleteEntityObjectDialog(new List<EntityObject>(), null, null, null),
            ["MoveInspectionDialog"] = () => new VXApp.DIALOGS.MoveInspectionDialog(TORLATIX.Core.SewerItemType.Section),
            ["ReportGeneratorConfigDialog"] = () => new VXApp.DIALOGS.ReportGeneratorConfigDialog(),
            ["TransferDataDialog"] = () => new VXApp.DIALOGS.TransferDataDialog(),
            ["EditObservationRemarksListDialog"] = () => new VXApp.EditObservationRemarksListDialog(TempFile(".txt", p => File.WriteAllText(p, "remark one\r\nremark two\r\n"))),
            ["ObservationPhotoTakingDialog"] = () => new VXApp.ObservationPhotoTakingDialog(),
            ["CountdownDialog"] = () => new VXApp.CountdownDialog(),
            ["JointCounterDialog"] = () => new VXApp.JointCounterDialog(),
            ["AttachScanActionsDialog"] = () => Internal(typeof(VXApp.MainForm), "TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Ui.AttachScanActionsDialog"),
            ["CleverScanBulkImportForm"] = () => new VXApp.LOGIC.CleverScanBulkImport.CleverScanBulkImportForm(),
            ["CopyDataDialog"] = () => new VXApp.LOGIC.CopyObject.CopyDataDialog(typeof(WR.Data.EF.SECTION)),
            ["SelectJobForSectionsDialog"] = () => new VXApp.LOGIC.Ddms.SelectJobForSectionsDialog(),
            ["selectPipeForm"] = () => new VXApp.selectPipeForm(),
            ["VariantRecordControl"] = () => new VXApp.UI.AutoCreateLateral.VariantRecordControl(),
            ["BackupRestore"] = () => new VXApp.UI.BackupRestore(Path.GetTempPath()),
            ["PagingControl"] = () => new VXApp.UI.PagingControl(),
            ["PictureDrawingToolWindow"] = () => new VXApp.UI.PictureDrawingToolWindow(),
            ["PicturePreview"] = () => new VXApp.UI.PicturePreview(TempFile(".png", p => { using (var b = new Bitmap(64, 48)) b.Save(p, ImageFormat.Png); })),
            ["WorkOrderJobOverviewDialog"] = () => new VXApp.WorkOrderJobOverviewDialog(),
            ["UserInputDialog"] = () => new PluginJalbelor.Dialogs.UserInputDialog(),
            ["MetaDBIndexEditor"] = () => new TORLATIX.App.ValvaRia.MetaDB.MetaDBIndexEditor(),
            ["DuplicatesFinderView"] = () => new PluginDuplicatesFinder.Views.DuplicatesFinderView(new TORLATIX.ValvaRia.Plugin.PluginMiscToolsModel()),
            ["RulesetEditorForm"] = () => new WR.Validator.Forms.RulesetEditorForm(),
            ["UserQuestionControl"] = () => new ValvaRia.Measurement3D.UI.UserQuestionControl(),
            ["dlgVideoProp"] = () => new dlgVideoProp(Player()),
            ["ServiceHostMiniUI"] = () => new TORLATIX.ServiceHost.ServiceHostMiniUI(),
        };

        /// <summary>
        /// Each key wrapped as a one-element argument array, the shape MemberData hands to the
        /// theory's name parameter.
        /// </summary>
        public static IEnumerable<object[]> Names => Opened.Keys.Select(k => new object[] { k });

        [Theory]
        [MemberData(nameof(Names))]
        public void OpensWithTheImagesItsDesignerReads(string name)
        {
            // The using disposes the built control, or the form itself when the factory returns a
            // Form.
            using (Control control = Opened[name]())
            {
                // A bare control cannot be shown on its own, so it is placed in a new host Form
                // through the collection initializer on Controls.
                Form form = control as Form ?? new Form { Controls = { control } };
                form.Show();
                // One pass of the message loop, so the load, layout and paint handlers run, and
                // read their resources, before the form is closed.
                Application.DoEvents();
                form.Close();
                // Only a host form made here is disposed here. When the control is the form, the
                // using above already disposes it.
                if (form != control)
                    form.Dispose();
            }
        }

        /// <summary>
        /// The work group downloader (017's window) at its start: it offers the work groups of the global meta database (the
        /// program's default, GlobalMeta.db3 in its data folder) and, with no download settings, asks for them at once (its
        /// settings dialog over it; cancelled, it says so in red).
        /// </summary>
        [Fact]
        public void TheDownloaderOffersTheWorkGroupsAndAsksForItsSettings()
        {
            // The database definitions and schema folder must be set before the SQLite file is
            // created, because its schema is converted from the CSDL under
            // DataConnector.MetaResourcePath.
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
            Directory.CreateDirectory(Env.DataPath);
            // Creates GlobalMeta.db3 in Env.DataPath, the data folder the downloader reads by
            // default. The directory is created first because the temporary data root may not
            // exist yet.
            UniDataProvider.CreateSQLiteDb(Path.Combine(Env.DataPath, "GlobalMeta.db3"), UniSchemaConverter.ConvertEFCSDLDefinition(
                Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCMETA.csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml")));
            var meta = new MetaDatabase(new DataConnector(new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { DataSource = Env.DataPath, DatabaseName = "GlobalMeta.db3" }), "WCMETA"));
            // One work group, "North", is committed, so the downloader's combo box has exactly one
            // item to offer.
            meta.Insert(meta.NewWorkGroup("North"));
            meta.Commit();

            // Records events in order. The assertion expects the settings dialog first, then the
            // downloader's state, so the dialog must have appeared and been cancelled before the
            // downloader's state is read.
            var seen = new List<string>();
            // A WinForms timer ticks on the UI thread only while messages are pumped: during Show,
            // DoEvents or a dialog's own loop. So the handler can reach the settings dialog while
            // it is open over the downloader.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Acts only on a visible settings dialog. The timer is stopped before Cancel
                    // is clicked, so the dialog is handled once even if ticks keep arriving.
                    var settings = Application.OpenForms.OfType<TORLATIX.App.ValvaRia.Transfer.ProjectDownloaderSettings>().FirstOrDefault(f => f.Visible);
                    if (settings == null)
                        return;
                    timer.Stop();
                    seen.Add("settings");
                    ((Button)settings.Controls.Find("buttonCancel", true).Single()).PerformClick();
                };
                timer.Start();
                using (var downloader = new TORLATIX.App.ValvaRia.Transfer.ProjectDownloader())
                {
                    downloader.Show();
                    Application.DoEvents();
                    var groups = (ComboBox)downloader.Controls.Find("comboWorkGroup", true).Single();
                    Label said = (Label)downloader.Controls.Find("labelTransferFile", true).Single();
                    // Joins the offered items, the selected text, the label's text and its colour
                    // name. With one group and no settings this gives "North|North|Downloader
                    // settings not configured!|Red".
                    seen.Add(string.Join(",", groups.Items.Cast<object>()) + "|" + groups.Text + "|" + said.Text + "|" + said.ForeColor.Name);
                    downloader.Close();
                }
            }
            Assert.Equal(new[] { "settings", "North|North|Downloader settings not configured!|Red" }, seen);
        }

        /// <summary>The FTP folder window (the transfer window's "FTP folder..."), on a host where nothing answers: it tells of the failed connection, lists nothing and offers no delete.</summary>
        [Fact]
        public void TheFtpFolderWindowOpensWithoutAServer()
        {
            // Port 1 on the loopback address, where nothing answers, so the window's connection
            // attempt fails.
            var ftp = new TORLATIX.ValvaRia.Transfer.ValvaRiaTransferSettings { FtpHostname = "ftp://127.0.0.1:1", FtpUsername = "anonymous", FtpPassword = "", FtpRemoteDir = "/projects/" };
            string told = null;
            // Subscribed before the window is built, because the error box appears while it opens.
            // It is removed after one DoEvents, because Application.Idle is static and would
            // otherwise stay attached for later tests.
            Application.Idle += Dismiss;
            using (var folder = new TORLATIX.ValvaRia.Transfer.UI.FTPForm(ftp))
            {
                folder.Show();
                Application.DoEvents();
                Application.Idle -= Dismiss;
                Assert.Equal("Error connecting to the FTP server.", told);
                Assert.Equal("FTP directory /projects/ at ftp://127.0.0.1:1", folder.Text);
                Assert.Empty(((ListView)folder.Controls.Find("listViewFTP", true).Single()).Items);
                Assert.False(folder.Controls.Find("btnDelete", true).Single().Enabled);
                folder.Close();
            }

            // Local function capturing told. It stores the visible message box's label text and
            // closes the box, and does nothing while no box is shown.
            void Dismiss(object sender, EventArgs e)
            {
                var box = Application.OpenForms.OfType<TORLATIX.Core.UI.MessageDialogs.VXMessageBox>().FirstOrDefault(f => f.Visible);
                if (box == null) return;
                told = box.Controls.Find("m_messageLabel", true).Single().Text;
                box.Close();
            }
        }

        /// <summary>The distance dialog confirmed as it opens gives back the distance it was given, to the three places the program keeps.</summary>
        [Fact]
        public void TheDistanceDialogConfirmedUnchangedKeepsTheDistance()
        {
            // A value with three decimal places, compared exactly as a decimal after OK is clicked
            // without any edit.
            using (var dialog = new VXApp.DIALOGS.DistanceDialog(1.235m))
            {
                dialog.Show();
                ((Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick();
                Assert.Equal(1.235m, dialog.Distance);
            }
        }

        /// <summary>Forms that need more than this test has to open (a running program, its project, global meta database, catalog, player or naming patterns).</summary>
        public static IEnumerable<object[]> NotOpenedHere => new[]
        {
            typeof(WR.LOGIC.MiscTools.MediaRenaming.UI.MediaRenamingSettingsPanelView), typeof(WR.UI.NewProject.NewProjectSettingsControl),
            typeof(VXApp.MultiCombineInspectionDialog),
            typeof(VXApp.NewInspectionDialog), typeof(VXApp.GlobalMetaForm), typeof(VXApp.MainForm).Assembly.GetType("TORLATIX.App.ValvaRia.VX.ObservationEntryDialog"),
            typeof(VXApp.UI.ProjectView.Node.NodeWizard), typeof(VXApp.WorkOrderMassplanningDialog),
        }.Select(t => new object[] { t });

        [Theory]
        [MemberData(nameof(NotOpenedHere))]
        public void TheResourcesItsDesignerReadsAreThere(Type form)
        {
            // ComponentResourceManager finds the resources embedded under the type's full name, as
            // the designer's generated code does. A non-empty invariant set shows the .resx was
            // compiled into the assembly without opening the form.
            var set = new ComponentResourceManager(form).GetResourceSet(CultureInfo.InvariantCulture, true, true);
            Assert.NotEmpty(set.Cast<DictionaryEntry>());
        }
    }
}
