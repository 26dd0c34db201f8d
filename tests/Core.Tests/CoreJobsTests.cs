/*
 * Tests core library services one at a time: logging to a file and to a remote logger, settings in
 * config and ini files, translations, automatic key naming, command rule files, program switches,
 * backups, mailslot debug messages, registry setup, recent-item lists, dongle access, numeric
 * input checks, a preferences dialog, shell messages, number parsing, paging, unit conversion and
 * binary files. Several services keep static state, such as the remote logger, the translation
 * language and the install root. The remote logger and the thread culture are reset in finally
 * blocks. Files, registry keys and lists get unique names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using TORLATIX.Core;
using TORLATIX.Core.Autonaming;
using TORLATIX.Core.COMMAND;
using TORLATIX.Core.Logs;
using Xunit;

namespace CoreLibraryTests
{
    public class CoreJobsTests
    {
        /// <summary>
        /// Runs once before the first test, so text lookups in the tests resolve against this root.
        /// </summary>
        static CoreJobsTests()
        {
            // The program's install layout: ...\TORLATIX\<program folder>; the texts are looked up from there.
            VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "CoreTests_Install", "TORLATIX");
        }

        /// <summary>
        /// Each call gives a new folder with a Guid in its name, so tests that write files never
        /// share one.
        /// </summary>
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "CoreTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void LoggerWritesToItsLogFile()
        {
            // The Info line is formatted with its argument; the Debug line is below level Info and
            // must not appear.
            Logger.Get("CoreJobsTests", VXComponent.VXDatabase).Info("project opened: {0}", "North");
            Logger.Get("CoreJobsTests", VXComponent.VXDatabase).Debug("not written at level Info");

            // The path is read relative to the application base directory. A logger with another
            // name but the same component gives the same file, as the assertions show.
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Logger.Get("x", VXComponent.VXDatabase).LogFilePath));
            Assert.Contains("[INFO] [VXDatabase] CoreJobsTests: project opened: North", text);
            Assert.DoesNotContain("not written", text);
        }

        /// <summary>
        /// Records what the logger forwards, prefixed by kind, so the test can check order and
        /// content.
        /// </summary>
        private sealed class CollectingRemoteLogger : IRemoteLogger
        {
            public readonly List<string> Sent = new List<string>();
            public void Exception(LogEntry logEntry, Exception ex = null) => Sent.Add("exception: " + logEntry.Content);
            public void Error(LogEntry logEntry) => Sent.Add("error: " + logEntry.Content);
            public void PlayerInfo(string playerTypeStr) => Sent.Add("player: " + playerTypeStr);
        }

        [Fact]
        public void LoggedErrorsAndExceptionsReachTheMonitoringsRemoteLogger()
        {
            var remote = new CollectingRemoteLogger();
            // The remote logger is static; the finally block removes it so that later log calls,
            // here and in other tests, do not reach the collector.
            Logger.SetRemoteLogger(remote);
            try
            {
                var logger = Logger.Get("CoreJobsTests", VXComponent.VXDatabase);
                logger.Info("only local");
                logger.Error("database locked");
                // The text "save" is placed before the exception text, giving "save:
                // System.InvalidOperationException: boom".
                logger.Exception(new InvalidOperationException("boom"), "save");
            }
            finally { Logger.SetRemoteLogger(null); }
            Logger.Get("CoreJobsTests", VXComponent.VXDatabase).Error("after the monitoring stopped");

            // Two entries only: the Info call stays local, and the Error logged after removal
            // reaches no collector.
            Assert.Equal(2, remote.Sent.Count);
            Assert.Equal("error: database locked", remote.Sent[0]);
            Assert.StartsWith("exception: save: System.InvalidOperationException: boom", remote.Sent[1]);
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            string dir = NewFolder();
            // Both instances point at Test.config in the same folder, so the second reads what the
            // first saved.
            var config = new BaseConfig(null, "Test.config", dir);
            config.SetSetting("GeneralAutoNaming_SectionDefaultKeyFormat", ConfigControl.SaveLocal, "{OBJ_FromNode_REF}/{OBJ_ToNode_REF}");
            config.SetSetting("GeneralAutoNaming_Format", ConfigControl.SaveLocal, 99);
            Assert.True(config.Save());

            var reread = new BaseConfig(null, "Test.config", dir);
            Assert.Equal("{OBJ_FromNode_REF}/{OBJ_ToNode_REF}", reread.GetFirstSettingString("GeneralAutoNaming_SectionDefaultKeyFormat"));
            Assert.Equal(99, reread.GetFirstSettingInt("GeneralAutoNaming_Format"));
        }

        [Fact]
        public void IniSettingsAreWrittenAndRead()
        {
            string dir = NewFolder();
            // An empty middle argument puts Device.ini directly into dir, as the path read below
            // shows.
            var cfg = new clsConfiguration(dir, "", "Device.ini");
            Assert.True(cfg.Set("Camera", "Name", "Pan tilt"));
            cfg.Set("Camera", "Zoom", 12);

            var reread = new clsConfiguration(dir, "", "Device.ini");
            // The integer is written as plain text "Zoom=12" and read back as the string "12"; a
            // missing key returns the given default "none".
            Assert.Contains("Zoom=12", File.ReadAllText(Path.Combine(dir, "Device.ini")));
            Assert.Equal("Pan tilt", reread.GetString("Camera", "Name", ""));
            Assert.Equal("12", reread.GetString("Camera", "Zoom", ""));
            Assert.Equal("none", reread.GetString("Camera", "Missing", "none"));
        }

        [Fact]
        public void TextsAreTranslatedByLanguage()
        {
            string file = Path.Combine(NewFolder(), "VXTranslation.lng");
            // The header row names the key column and one column per language; keys join form,
            // kind and control, and each text cell is stored encrypted with CryptoLib.
            File.WriteAllLines(file, new[]
            {
                "KEY;ENG;DEU",
                "TESTFORM.Txt.btnOpen;" + Core.CryptoLib.EncryptString("Open") + ";" + Core.CryptoLib.EncryptString("Öffnen"),
                "TESTFORM.Msg.NotFound;" + Core.CryptoLib.EncryptString("{0} not found") + ";" + Core.CryptoLib.EncryptString("{0} nicht gefunden"),
            });
            Assert.True(Translation.Initialize(file));

            Translation.ChangeLanguage("DEU");
            // The key is stored as TESTFORM while the call uses TestForm, so the form name matches
            // regardless of case.
            Assert.Equal("Öffnen", Translation.Txt("TestForm", "btnOpen", "Open?"));
            // {0} is filled from the argument N1 in the German text, not in the default.
            Assert.Equal("N1 nicht gefunden", Translation.Msg("TestForm", "NotFound", "{0} missing", "N1"));
            // There is no entry for btnClose, so the default text is returned.
            Assert.Equal("Close", Translation.Txt("TestForm", "btnClose", "Close"));
        }

        [Fact]
        public void LanguageFileTextsReplaceTheDefaults()
        {
            string file = Path.Combine(NewFolder(), "German.lng");
            // The file is written as UTF-16 in an ini-like layout. The quotes around btnOpen's
            // value are dropped, and {1} and {2} take the first and second arguments, 3 and 7.
            File.WriteAllText(file, "[frmMain]\r\nbtnOpen=\"Öffnen\"\r\nlblFound=Gefunden: {1} von {2}\r\n", System.Text.Encoding.Unicode);
            var translation = new clsTranslation();

            Assert.True(translation.OpenLanguageFile(file, clsTranslation.enmLanguages.GERMANY));
            Assert.Equal("Öffnen", translation.Translate("frmMain", "btnOpen", "Open"));
            Assert.Equal("Gefunden: 3 von 7", translation.Translate("frmMain", "lblFound", "Found {1} of {2}", 3, 7));
            Assert.Equal("Close", translation.Translate("frmMain", "btnClose", "Close"));
        }

        [Fact]
        public void ALanguageSetByItsNameBecomesTheCurrentLanguage()
        {
            string dir = NewFolder();
            File.WriteAllText(Path.Combine(dir, "GERMANY_Test.lng"), "[frmMain]\r\nbtnOpen=\"Öffnen\"\r\n", System.Text.Encoding.Unicode);
            // With the name Test, GERMANY_Test.lng is the file that SetCurrentLanguage("GERMANY")
            // is expected to find in dir.
            var translation = new clsTranslation(dir, "Test");
            var announced = new List<clsTranslation.enmLanguages>();
            translation.LanguageChange += language => announced.Add(language);

            Assert.True(translation.SetCurrentLanguage("GERMANY"));
            Assert.Equal(clsTranslation.enmLanguages.GERMANY, translation.GetCurrentLanguage());
            // The event fires once, carrying the new language.
            Assert.Equal(clsTranslation.enmLanguages.GERMANY, Assert.Single(announced));
        }

        [Fact]
        public void SectionsAreNamedByTheCustomFormat()
        {
            // Placeholders in braces are replaced by the values of the same name:
            // {OBJ_FromNode_REF}-{OBJ_ToNode_REF} gives MH1-MH2, and N{OBJ_GroupNo} gives N7.
            var model = new AutoNamingFormatsModel { AutoNamingFormat = 99, SectionCustomKey = "{OBJ_FromNode_REF}-{OBJ_ToNode_REF}", NodeCustomKey = "N{OBJ_GroupNo}" };
            var naming = new CustomAutonaming(model);
            var values = new Dictionary<string, string> { { "OBJ_FromNode_REF", "MH1" }, { "OBJ_ToNode_REF", "MH2" }, { "OBJ_GroupNo", "7" } };

            Assert.Equal("MH1-MH2", naming.GetDefaultSectionKey(values, false));
            Assert.Equal("N7", naming.GetDefaultNodeKey(values));
            Assert.False(naming.HasStartEndNodeReference(false));

            // The naming object reads the model on each call, so a format changed after
            // construction takes effect; UpstreamNode gives the from-node value MH1.
            model.AutoNamingFormat = (int)AutoNaming.AutoNameFormat.UpstreamNode;
            Assert.Equal("MH1", naming.GetDefaultSectionKey(values, false));
        }

        [Fact]
        public void TimeRandomAndUuidFormatsMakeKeysWithoutDataFields()
        {
            var model = new AutoNamingFormatsModel { AutoNamingFormat = (int)AutoNaming.AutoNameFormat.DateTime };
            var naming = new CustomAutonaming(model);
            var none = new Dictionary<string, string>();

            // The DateTime format gives 14 digits and uses no data fields, so its parameter list
            // is empty.
            Assert.Matches(@"^\d{14}$", naming.GetDefaultSectionKey(none, false));
            Assert.Empty(naming.GetSectionAutonamingParameters());
            model.AutoNamingFormat = (int)AutoNaming.AutoNameFormat.RandomString;
            // Two random keys made in a row must differ.
            Assert.NotEqual(naming.GetDefaultSectionKey(none, true), naming.GetDefaultSectionKey(none, true));
            model.AutoNamingFormat = (int)AutoNaming.AutoNameFormat.FixPreset_UUID;
            Assert.True(Guid.TryParse(naming.GetDefaultNodeKey(none), out _));

            // A project without a format takes the fallback format given.
            model.AutoNamingFormat = (int)AutoNaming.AutoNameFormat.None;
            // With format None, the fallback passed as the third argument decides; DateTimeV2
            // gives 17 digits.
            Assert.Matches(@"^\d{17}$", naming.GetDefaultSectionKey(none, false, AutoNaming.AutoNameFormat.DateTimeV2));
        }

        [Fact]
        public void CommandRulesAreSavedAndRead()
        {
            string file = Path.Combine(NewFolder(), "master.cmd");
            // The reader is a second, empty instance, so the single rule it holds must come from
            // the file.
            var writer = new CommandReaderWriter<MasterRule>();
            var rule = new MasterRule();
            rule.RuleMasterPath = @"D:\Master";
            rule.RulePriority = 3;
            writer.AddRule(rule);
            Assert.True(writer.Save(file));

            var reader = new CommandReaderWriter<MasterRule>();
            Assert.True(reader.Read(file));
            MasterRule read = reader.Rules.Single();
            Assert.Equal(@"D:\Master", read.RuleMasterPath);
            Assert.Equal(3, read.RulePriority);
        }

        [Fact]
        public void ProgramSwitchesAreRead()
        {
            // Switch values follow a colon or an equals sign; the value after "=" is kept whole,
            // slashes included.
            Core.CommandLine.Process(new[] { "/viewer", "/port:5601", "/wcsys=/data/wcsys.db3" });
            Assert.True(Core.CommandLine.ViewerMode);
            Assert.Equal(5601, Core.CommandLine.MQPort);
            Assert.Equal("/data/wcsys.db3", Core.CommandLine.WCSysPath);
        }

        [Fact]
        public void EncryptedSettingValuesComeBack()
        {
            // The value holds a comma and a quote; the encoded form must hide the text and still
            // decode back unchanged.
            string stored = BaseConfig.Encode("pa,ss\"word", true);
            Assert.DoesNotContain("word", stored);
            Assert.Equal("pa,ss\"word", BaseConfig.Decode(stored, true));
        }

        [Fact]
        public void ProjectDatabaseIsBackedUp()
        {
            // MakeBackup looks for the database at DB\Project.db3 below the project folder; a
            // folder without it gives an empty result below.
            string project = NewFolder();
            Directory.CreateDirectory(Path.Combine(project, "DB"));
            File.WriteAllText(Path.Combine(project, "DB", "Project.db3"), "data");

            // The returned backup folder holds a copy of the database and is named in the message.
            string backup = ValvaRia.Backup.BackupDatabase.MakeBackup(project, out string message);

            Assert.True(ValvaRia.Backup.BackupDatabase.IsBackupOk(backup));
            Assert.Equal("data", File.ReadAllText(Path.Combine(backup, "Project.db3")));
            Assert.Contains(backup, message);
            Assert.Equal("", ValvaRia.Backup.BackupDatabase.MakeBackup(NewFolder(), out message));
        }

        [Fact]
        public void LogMessagesReachTheDebugMonitorSlot()
        {
            var monitorSlot = new TORLATIX.Core.Comm.Mailslot();
            // CreateMailslot returns 0 on success; the slot has to exist before the message is
            // written, or it could not receive it.
            Assert.Equal(0, monitorSlot.CreateMailslot("MLMailSlotDataToDebug"));
            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warn, clsCore.enmClassTypes.System, "Sender", "Run", "pipe blocked");

                var texts = new List<string>();
                byte[] data = null;
                // The loop drains the slot until a read fails or returns no bytes; each message
                // has four header bytes, so its text starts at offset 4 and is read minus 4 bytes
                // long.
                while (monitorSlot.ReadData(ref data, out uint read) == 0 && read > 0)
                {
                    Assert.Equal(0, data[0]); // WriteText command
                    texts.Add(System.Text.Encoding.Default.GetString(data, 4, (int)read - 4));
                }
                // The text ends with sender, method, message type and text; other messages may
                // also sit in the slot, hence Contains.
                Assert.Contains(texts, t => t.EndsWith("Sender.Run(): LT02, Warning: pipe blocked"));
            }
            finally
            {
                // Closing in finally releases the slot even when an assertion fails.
                monitorSlot.Close();
            }
        }

        [Fact]
        public void LicensingRegistryKeyIsCreated()
        {
            // A Guid in the key name keeps runs apart, and the key is deleted at the end; writing
            // under LocalMachine needs administrator rights.
            string key = @"SOFTWARE\TORLATIX\CoreTests" + Guid.NewGuid().ToString("N");
            TORLATIX.Licensing.RegConfig.RegistryTools.PrepareInitialRegistryConfig(key);
            using (var created = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key))
                Assert.NotNull(created);
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKey(key);
        }

        [Fact]
        public void RecentItemsAreKeptInOrderAndSaved()
        {
            string list = "Projects" + Guid.NewGuid().ToString("N");
            var mru = new clsMRU();
            // A unique list name keeps entries left in the shared MruTest.ini by other runs out of
            // this list.
            mru.Init("MruTest.ini", list);
            mru.Select("North");
            mru.Select("South");
            mru.Select("North");
            mru.Save();

            var reread = new clsMRU();
            reread.Init("MruTest.ini", list);
            // Selecting North, South, North keeps North only once; the saved list reads back as
            // North, South.
            Assert.Equal(new[] { "North", "South" }, reread.MRUList);
        }

        [Fact]
        public void NoDongleIsFound()
        {
            // The test expects no dongle to be attached: login throws a plain Exception and the
            // availability check reports false.
            var ex = Assert.Throws<Exception>(() => Hardlock.Login(HLModuleAddr.ValvaRia_Default, HLAccessType.LOCAL_DEVICE));
            Assert.Contains("no Hardlock", ex.Message);
            Assert.False(Hardlock.IsDongleAvailable());
        }

        [Fact]
        public void NumbersAreCheckedAgainstRangeAndStep()
        {
            var box = new TORLATIX.ValvaRia.WinFormsControls.TextBoxValidateNumeric();
            // Range 0 to 10 in steps of 0.5: 3.5 is seven steps from 0 and valid, 3.3 lies between
            // steps, 12 is above 10, and an empty text fails when a value is mandatory.
            box.SetValueRestrictions(0m, 10m, 0.5m);
            box.Text = "3.5";
            Assert.True(box.IsValid());
            box.Text = "3.3";
            Assert.False(box.IsValid());
            box.Text = "12";
            Assert.False(box.IsValid());
            box.Text = "";
            Assert.False(box.IsValid(mandatory: true));
        }

        [Fact]
        public void ControlTextAndAutomationNameComeFromTheTranslationCall()
        {
            var label = new System.Windows.Forms.Label();
            // The text comes from evaluating the call, which finds no entry and gives the default
            // "Name"; the accessible name is its key, "ProjectForm.Tip.lblName".
            ValvaRia.UIExtensions.RanorexExtensions.SetTextRanorex(label, () => Translation.Tip("ProjectForm", "lblName", "Name"));
            Assert.Equal("Name", label.Text);
            Assert.Equal("ProjectForm.Tip.lblName", label.AccessibleName);
        }

        [Fact]
        public void PhotoAssistantPreferencesAreTakenOnOk()
        {
            var prefs = new TORLATIX.PhotoAssistant.Core.clsPrefs { pipeDiameterMM = 300, fovYDEG = 60f };
            // prefs is passed by ref; the dialog's controls are non-public properties reached
            // through reflection.
            var dialog = new TORLATIX.PhotoAssistant.Core.dlgPrefs(ref prefs);
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            T Control<T>(string name) => (T)typeof(TORLATIX.PhotoAssistant.Core.dlgPrefs).GetProperty(name, flags).GetValue(dialog);
            Control<System.Windows.Forms.RadioButton>("radUnitFT").Checked = true;
            Control<System.Windows.Forms.TextBox>("txtPipeDiameterMM").Text = "12";
            Control<System.Windows.Forms.TextBox>("txtFOV").Text = "45";

            // btnOK_Click is non-public and is called directly, without showing the form.
            typeof(TORLATIX.PhotoAssistant.Core.dlgPrefs).GetMethod("btnOK_Click", flags).Invoke(dialog, new object[] { null, EventArgs.Empty });

            // The entry 12 comes back as 305 under the feet unit, so the dialog converts the
            // diameter before storing it; the field of view is taken as typed.
            Assert.Equal(305, prefs.pipeDiameterMM);
            Assert.Equal(clsUC.enmMeasureUnit.eFt, prefs.unit);
            Assert.Equal(45f, prefs.fovYDEG);
        }

        [Fact]
        public void ShellOpenMessageCarriesIdAndCommand()
        {
            // The command contains quotes and must come back unchanged from the command element,
            // under messageid 901.
            string message = VXFileLoader.XmlWCMessage.CreateShellOpenMessage("/shell \"p.wcp\" /select \"AB12\"");
            var doc = new XmlDocument();
            doc.LoadXml(message);
            XmlNode wcmessage = doc.DocumentElement.SelectSingleNode("wcmessage");
            Assert.Equal("901", wcmessage.SelectSingleNode("messageid").InnerText);
            Assert.Equal("/shell \"p.wcp\" /select \"AB12\"", wcmessage.SelectSingleNode("command").InnerText);
        }

        [Fact]
        public void DecimalSettingsComeBackUnderACommaCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as the decimal separator, so 7.25 must survive writing and
            // reading under it; the finally block restores the thread's culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var config = new BaseConfig(null, "Test.config", NewFolder());
                config.SetSetting("FontSize", ConfigControl.SaveLocal, 7.25m);
                Assert.Equal(7.25m, config.GetSetting("FontSize")[0]);
                Assert.Equal(7.25f, config.GetFirstSettingFloat("FontSize"));
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void NegatedAndMonthConditionsCompareAsAsked()
        {
            // A negated Equals on two equal values gives false.
            Assert.False(Condition.CreateNot(Condition.CompareTypes.Equals, "S-01").Compare("S-01"));
            Assert.False(Condition.Create(Condition.CompareTypes.Equals, new DateTime(2020, 3, 5), Condition.ValuePart.Month).Compare(new DateTime(2021, 3, 9)));
        }

        [Fact]
        public void IntegerTextBeyondInt32GivesNull()
        {
            // 9999999999 is above int.MaxValue, 2147483647, so the conversion gives null.
            Assert.Null("9999999999".ToInteger(System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void CopiedAutoNamingFormatsKeepTheCustomFormats()
        {
            var model = new AutoNamingFormatsModel { AutoNamingFormat = (int)AutoNaming.AutoNameFormat.DateTime, DefaultIfEmptyAutoNamingFormat = (int)AutoNaming.AutoNameFormat.UpstreamNode, SectionCustomKey = "{OBJ_FromNode_REF}/{OBJ_ToNode_REF}" };
            // The copy keeps the custom section key and the fallback format after its own format
            // is changed.
            var copy = model.Clone();
            copy.AutoNamingFormat = (int)AutoNaming.AutoNameFormat.Custom;
            Assert.Equal("{OBJ_FromNode_REF}/{OBJ_ToNode_REF}", copy.SectionCustomKey);
            Assert.Equal((int)AutoNaming.AutoNameFormat.UpstreamNode, copy.DefaultIfEmptyAutoNamingFormat);
        }

        [Fact]
        public void PagedItemsEndingAtAPageBoundaryAreEnumeratedOnce()
        {
            var list = new PagingList(10);
            // The handler fills only page 1, with pageSize entries; a count of ten non-null items
            // shows that items ending exactly at the page end appear once.
            list.RequestPage += (sender, page, pageSize, fromIndex, toIndex, container) =>
            {
                if (page == 1)
                    for (int i = 0; i < pageSize; i++) container[i] = "item " + i;
            };
            Assert.Equal(10, list.Cast<object>().Count(o => o != null));
        }

        [Fact]
        public void LengthsInMilesAreConvertedToYards()
        {
            // One mile is 1760 yards.
            Assert.Equal(1760m, TORLATIX.Core.Units.UnitConverter.Convert(1m, "mi", "yd"));
        }

        [Fact]
        public void LargeNumbersParseToZero()
        {
            // 3000000000 is above int.MaxValue, so NumLib.ToInt gives 0.
            Assert.Equal(0, NumLib.ToInt("3000000000"));
        }

        [Fact]
        public void StoredWindowRectangleWithTextGivesTheDefault()
        {
            string dir = NewFolder();
            var cfg = new clsConfiguration(dir, "", "Device.ini");
            // One of the four parts is not a number, so GetRectangle returns the default rectangle
            // passed in.
            cfg.Set("Form", "frmRect", "10;20;wide;200");
            var def = new System.Drawing.Rectangle(1, 2, 300, 400);
            Assert.Equal(def, new clsConfiguration(dir, "", "Device.ini").GetRectangle("Form", "frmRect", def));
        }

        [Fact]
        public void LargeIntegersKeepEveryDigit()
        {
            // 16777217 is the smallest positive integer a float cannot hold exactly, so the parse
            // must not pass through float; int.MaxValue checks the top of the range.
            Assert.Equal(16777217, clsNum.ToInt("16777217"));
            Assert.Equal(int.MaxValue, clsNum.ToInt("2147483647"));
        }

        [Fact]
        public void ProTouchKeyIsEmptyWithoutItsLogFolder()
        {
            // The first assertion ties the empty key to the missing folder under local application
            // data.
            Assert.False(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ValvaRia ProTouch")));
            Assert.Equal("", clsCoreUtils.FindProTouchFrameStorageKey());
        }

        [Fact]
        public void BinaryFilesGiveBackSavedFiltersButNoOtherTypes()
        {
            string dir = NewFolder();
            string filterFile = Path.Combine(dir, "filter.bin");
            var filter = new TORLATIX.Core.VX.LOGIC.VXFilter.VXFilterQueryDefinition
            {
                Name = "Damaged",
                NodeQuery = true,
                Conditions = new List<TORLATIX.Core.VX.LOGIC.VXFilter.VXFilterQueryCondition> { new TORLATIX.Core.VX.LOGIC.VXFilter.VXFilterQueryCondition { Column = "SEC_Length" } }
            };
            // WriteFile and ReadFile round-trip the filter with its name, flag and conditions.
            TORLATIX.Core.Serialization.Binary.WriteFile(filterFile, filter);
            var read = (TORLATIX.Core.VX.LOGIC.VXFilter.VXFilterQueryDefinition)TORLATIX.Core.Serialization.Binary.ReadFile(filterFile);
            Assert.Equal("Damaged", read.Name);
            Assert.True(read.NodeQuery);
            Assert.Equal("SEC_Length", read.Conditions.Single().Column);

            string uriFile = Path.Combine(dir, "uri.bin");
            TORLATIX.Core.Serialization.Binary.WriteFile(uriFile, new Uri("http://example.org/"));
            // A Uri writes without error, but reading it back throws SerializationException, from
            // a file as well as from a stream.
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => TORLATIX.Core.Serialization.Binary.ReadFile(uriFile));
            using (var stream = new MemoryStream())
            {
                TORLATIX.Core.Serialization.Binary.WriteStream(stream, new Uri("http://example.org/"));
                // Writing leaves the stream at its end, so it is rewound before reading.
                stream.Position = 0;
                Assert.Throws<System.Runtime.Serialization.SerializationException>(() => TORLATIX.Core.Serialization.Binary.ReadStream(stream));
            }
        }
    }
}
