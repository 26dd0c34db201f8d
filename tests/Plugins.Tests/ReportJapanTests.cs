using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Plugin;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>
    /// 096's plug-in as VX runs it on a JSWA project: after a section is saved its dialog takes the section's comment
    /// and check list; when an observation has created a lateral, its dialog takes the lateral's name, material (from
    /// the template's list), diameter and ground distance. The dialogs are answered as a user would.
    /// </summary>
    public class ReportJapanTests
    {
        private static readonly Guid Template = Guid.NewGuid();
        private static readonly Guid Section = Guid.NewGuid();
        private static readonly Guid Lateral = Guid.NewGuid();

        static ReportJapanTests()
        {
            // the plug-in's settings, as its setting panel saves them, in the config folder the host gives it
            string config = Directory.CreateDirectory(Path.Combine(PluginHost.Root, "Config", "ReportJapan")).FullName;
            File.WriteAllText(Path.Combine(config, "Settings.xml"), "<ReportJapanSettings><CheckList><Item>Cover</Item><Item>Joints</Item><Item>Roots</Item></CheckList>"
                + "<ShowDialogAfterSavingSection>true</ShowDialogAfterSavingSection></ReportJapanSettings>");
            // the JSWA template: its section detail view takes the material from the list MAT
            string templates = Directory.CreateDirectory(Path.Combine(PluginHost.Root, "Templates")).FullName;
            File.WriteAllText(Path.Combine(templates, "jswa.xml"), $@"<Template ModelVersion=""3.0""><SupportedIdentifiers><TemplateIdentifier Id=""{Template}"" Language=""ja"" SystemOfUnits=""Metric"" /></SupportedIdentifiers>
<View Name=""detail_s""><Column><ValueListName>MAT</ValueListName><BoundProperty PropertyName=""OBJ_Material"" /></Column></View>
<ValueList Name=""MAT"">{string.Concat(new[] { "VU", "HP", "PE" }.Select(m => $@"<ValueListItem Key=""{m}""><Captions><TextItem>{m}</TextItem></Captions></ValueListItem>"))}</ValueList><Name>JSWA</Name></Template>");
            File.WriteAllText(Path.Combine(templates, "WCTemplate.toc"), $@"<WCTemplateTOC><IdNameRelation TemplateId=""{Template}"" FileXml=""jswa.xml"" Key=""JSWA"" Version=""1"" SystemOfUnits=""Metric""><AssignedCatalog CatalogId=""{Guid.NewGuid()}"" Country=""JP"" Language=""ja"" /></IdNameRelation></WCTemplateTOC>");
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = templates;
        }

        private static void Project(WCUSEREntities context)
        {
            var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "Tokyo" };
            context.AddToSECTION(new SECTION { OBJ_PK = Section, OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_SortOrder = 1, OBJ_Spare1 = "010", PROJECT = project });
            context.AddToSECTION(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S2", OBJ_Type = "SEC", OBJ_SortOrder = 2, PROJECT = project });
            context.AddToSECTION(new SECTION { OBJ_PK = Lateral, OBJ_Key = "L1", OBJ_Type = "LAT", OBJ_SortOrder = 3, OBJ_Material = "VU", OBJ_Size1 = 150, PROJECT = project });
        }

        /// <summary>VX raises the hook with the project's databases, the saved section and its template.</summary>
        private static void Raise(ConnectionInfo info, Guid section, PluginExecutionType hook, Action<UserDatabase> afterwards = null)
        {
            using (var userDb = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
            {
                PluginHost.Get("ReportJapan");   // the host has loaded the plug-ins, 096's among them
                PluginRunner.RunPlugins(new PluginContext(new PluginModelSaveProjectData { CurrentUserDatabase = userDb, CurrentSectionId = section, CurrentTemplateKey = "JSWA", CurrentTemplateId = Template }, hook));
                afterwards?.Invoke(userDb);
            }
        }

        /// <summary>The user: once the dialog named is open, works it (on the dialog's thread, as clicks come).</summary>
        private static void Answer(string dialog, Action<Form> user)
        {
            new Thread(() =>
            {
                for (int i = 0; i < 300; i++, Thread.Sleep(100))
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == dialog && f.Visible);
                    if (form == null) continue;
                    form.BeginInvoke(new Action(() => user(form)));
                    return;
                }
            }) { IsBackground = true }.Start();
        }

        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        [Fact]
        public void After_a_section_is_saved_its_dialog_writes_the_comment_and_the_ticked_checks()
        {
            ConnectionInfo info = ReorderPictureTests.NewProject(Project);
            string[] shown = null;
            Answer("SectionJapanDialog", dialog =>
            {
                var checks = Find<CheckedListBox>(dialog, "clbCheckList");
                shown = checks.Items.Cast<string>().Select((s, i) => s + "=" + checks.GetItemChecked(i)).ToArray();
                checks.SetItemChecked(0, true);
                checks.SetItemChecked(1, false);
                checks.SetItemChecked(2, true);
                // ten lines pasted: the comment keeps eight
                var comment = Find<TextBox>(dialog, "tbComment");
                comment.Focus();
                comment.Text = string.Join(Environment.NewLine, Enumerable.Range(1, 10).Select(n => "crack " + n));
                Find<Button>(dialog, "btnSave").Focus();
                Find<Button>(dialog, "btnSave").PerformClick();
            });

            // VX's section view saves the section, runs the plug-ins, then stores its context's changes
            Raise(info, Section, PluginExecutionType.SaveSection, userDb => userDb.Entity.SaveChanges());

            Assert.Equal(new[] { "Cover=False", "Joints=True", "Roots=False" }, shown);
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                SECTION s1 = context.SECTION.Single(s => s.OBJ_Key == "S1");
                Assert.Equal("101", s1.OBJ_Spare1);
                Assert.Equal(string.Join(Environment.NewLine, Enumerable.Range(1, 8).Select(n => "crack " + n)), s1.OBJ_Memo);
                Assert.Null(context.SECTION.Single(s => s.OBJ_Key == "S2").OBJ_Spare1);
            }
            // the Japan section report prints the ticks against the list the plug-in gives it
            var report = new PluginModelJapanReport();
            PluginRunner.RunPlugins(new PluginContext(report, PluginExecutionType.ReportsAdded));
            Assert.Equal(new[] { "Cover", "Joints", "Roots" }, report.FieldsToCheck);
        }

        [Fact]
        public void A_lateral_made_from_an_observation_gets_its_name_material_diameter_and_ground_distance_from_its_dialog()
        {
            ConnectionInfo info = ReorderPictureTests.NewProject(Project);
            string materials = null, shown = null;
            Answer("LateralJapanDialog", dialog =>
            {
                dynamic material = dialog.Controls.Find("ucMaterial", true).Single();
                shown = ((dynamic)dialog.Controls.Find("uteName", true).Single()).Value + " " + material.Value + " " + ((dynamic)dialog.Controls.Find("uneDiameter", true).Single()).Value;
                materials = string.Join(",", ((System.Collections.IEnumerable)material.Rows).Cast<dynamic>().Select(r => (string)r.ListObject.ToString()));
                ((dynamic)dialog.Controls.Find("uteName", true).Single()).Value = "L1-a";
                material.Value = "PE";
                ((dynamic)dialog.Controls.Find("uneDiameter", true).Single()).Value = 200m;
                ((dynamic)dialog.Controls.Find("uneGroundDistance", true).Single()).Value = 1.5m;
                dialog.ValidateChildren();
                Find<Button>(dialog, "buttonOK1").PerformClick();
            });

            // VX's observation entry raises the hook for the lateral an observation created
            Raise(info, Lateral, PluginExecutionType.OnSaveSectionInspectionData);

            Assert.Equal("L1 VU 150", shown);
            Assert.Equal("VU,HP,PE", materials);
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                SECTION lateral = context.SECTION.Single(s => s.OBJ_PK == Lateral);
                Assert.Equal("L1-a", lateral.OBJ_Key);
                Assert.Equal("PE", lateral.OBJ_Material);
                Assert.Equal(200m, lateral.OBJ_Size1);
                Assert.Equal(1.5m, lateral.OBJ_GroundDistance);
            }
        }
    }
}
