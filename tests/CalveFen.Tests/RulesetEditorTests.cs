/*
 * Drives the Windows Forms rule set editor in code against files written to a temporary folder,
 * then reads the results back through the validator library and the validation service. Each test
 * writes a base rule set and an extension that names it in basedon. It switches the current
 * directory to the temporary folder so the DataValidator layout below it is used, and restores it
 * in finally. Two tests also write a program configuration whose last sign-in connection points at
 * a SQLite system database. The tests cover saving and reopening a new extension rule, checking
 * data against it, an extension adding a scope, and the id of a first rule in an empty scope.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalveFen.Validation;
using CalveFen.Validation.DataProviders;
using CalveFen.Validation.Ruleset;
using CalveFen.Validation.Services;
using CalveFen.Validation.Services.RulesetValidation;
using TORLATIX.ValvaRia.Validator.Forms;
using Xunit;

namespace CalveFen.Tests
{
    /// <summary>037's Validator UI: its rule set editor (133) makes a rule in an extension of a basic rule set, saves it, and CalveFen checks a data set against it.</summary>
    public class RulesetEditorTests
    {
        /// <summary>
        /// Searches the whole control tree by name. Single throws if the name is missing or
        /// repeated, so a renamed control fails the test at once.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Processes pending window messages twenty times, so handlers raised by Show, clicks and
        /// selection changes have run before the next step reads the form.
        /// </summary>
        private static void Pump()
        {
            for (int i = 0; i < 20; i++)
                Application.DoEvents();
        }

        [Fact]
        public void TheEditorListsTheRuleSetsAndARuleMadeInAnExtensionChecksTheDataSet()
        {
            // Points the program root at the test output folder, without a trailing separator,
            // before any editor is created.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            // the editor reads <common documents>\TORLATIX\...; Mono's common documents folder is empty, so that is below the working folder
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ruleset-editor-" + Path.GetRandomFileName())).FullName;
            string rules = Directory.CreateDirectory(Path.Combine(dir, "TORLATIX", "Common", "DataValidator")).FullName;
            // The base set has one PipelineGeometry scope with rule 1, which warns when USNodeName
            // is empty, and a nested obs scope with no rules.
            File.WriteAllText(Path.Combine(rules, "Validation_Pipes.xml"), @"<wcvalidation><settings><version>1.0</version><title>Pipes</title></settings>
  <rules scope=""PipelineGeometry"" infoexpr=""Pipe {Name}"">
    <rule id=""1"" description=""Upstream node""><check field=""USNodeName"" compare=""NOTEMPTY"" /><fail level=""warn"">No upstream node</fail></rule>
    <rules scope=""obs"" infoexpr=""Observation"" />
  </rules>
</wcvalidation>");
            // an extension as the editor's "new extension" writes it
            string extension = Path.Combine(rules, "Validation_MyPipes.xml");
            File.WriteAllText(extension, "<wcvalidationextension><settings><version>1.0</version><basedon>Validation_Pipes.xml</basedon><title>MyPipes</title></settings></wcvalidationextension>");
            // the program configuration's last sign-in connection: a system database whose data dictionary offers the field names
            string config = Directory.CreateDirectory(Path.Combine(dir, "TORLATIX", "ValvaRiaVX", "Config")).FullName;
            // The item's text names SQLite, the temporary folder and WCSYS.DB3, and LastDirectory
            // selects that connection by its key Local.
            File.WriteAllText(Path.Combine(config, "Program.config"), "<wcconfig><Connection name=\"[Connection]\"><item key=\"Local\" Control=\"3\">{{SQLite," + dir +
                ",WCSYS.DB3,,,False,False,}}</item></Connection><Login name=\"[Login]\"><item key=\"LastDirectory\" Control=\"3\">Local</item></Login></wcconfig>");
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(dir, "WCSYS.DB3")))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // The data dictionary offers a single column, OBJ_Key of the SECTION table.
                    command.CommandText = "CREATE TABLE TABLEDIR (TDIR_PK TEXT, TDIR_Key TEXT); CREATE TABLE VXCOLUMN (VX_Column TEXT, VX_Table_FK TEXT);" +
                        "INSERT INTO TABLEDIR VALUES ('t1', 'SECTION'); INSERT INTO VXCOLUMN VALUES ('OBJ_Key', 't1')";
                    command.ExecuteNonQuery();
                }
            }
            // Clearing the pools releases the database file, so the editor can open it and the
            // folder can be deleted at the end.
            SQLiteConnection.ClearAllPools();
            string working = Environment.CurrentDirectory;
            // The current directory is process-wide, so it is put back in finally even when an
            // assertion fails.
            Environment.CurrentDirectory = dir;
            try
            {
                using (var form = new RulesetEditorForm())
                {
                    form.Show();
                    Pump();
                    // Only the base set is listed among rule sets and only the extension among
                    // extensions, each shown by its title.
                    Assert.Equal(new[] { "Pipes" }, Find<ListBox>(form, "lstRulesets").Items.Cast<object>().Select(i => Find<ListBox>(form, "lstRulesets").GetItemText(i)).ToArray());
                    var extensions = Find<ListBox>(form, "lstExtensions");
                    Assert.Equal(new[] { "MyPipes" }, extensions.Items.Cast<object>().Select(i => extensions.GetItemText(i)).ToArray());

                    // edit the extension, a new rule: Diameter in 150..1000 by 50, an error
                    extensions.SelectedIndex = 0;
                    Find<Button>(form, "cmdExtensionsEdit").PerformClick();
                    Pump();
                    // The rule is made in the extension opened for editing. The editor assigns its
                    // id, which is checked after the file is loaded again.
                    Find<Button>(form, "cmdRuleNew").PerformClick();
                    Pump();
                    Find<TextBox>(form, "txtRuleDescription").Text = "Diameter";
                    Find<RadioButton>(form, "optRuleFailLevelError").Checked = true;
                    Find<TextBox>(form, "txtRuleFailText").Text = "Diameter out of range";
                    // The check grid is bound to a DataTable, so a row added to the table becomes
                    // a check; From, To and Step are given as decimals.
                    var checks = (DataTable)Find<DataGridView>(form, "grdRuleChecks").DataSource;
                    DataRow check = checks.NewRow();
                    check["Field"] = "Diameter";
                    check["Compare"] = "Range";
                    check["From"] = 150m;
                    check["To"] = 1000m;
                    check["Step"] = 50m;
                    checks.Rows.Add(check);
                    // Pressing OK is what writes the extension; the loading below reads the file
                    // from disk.
                    Find<Button>(form, "buttonOK1").PerformClick();
                    Pump();
                }

                // Loading the extension brings in its base set as well. Both base scopes come back
                // in base order, and the new rule sits in the first scope with IsExtended set and
                // id 601.
                var reopened = TORLATIX.ValvaRia.Validator.Validation.CreateFromFile(extension);
                Assert.Equal(new[] { "PipelineGeometry", "obs" }, reopened.Scopes.Select(s => s.Name).ToArray());
                Assert.Equal("Diameter out of range", reopened.Scopes[0].Rules.Single(r => r.Id == 601 && r.IsExtended).FailureMessage);

                // opened again in the editor: the extension's rule 601 shows its message and check
                using (var form = new RulesetEditorForm())
                {
                    form.Show();
                    Pump();
                    Find<ListBox>(form, "lstExtensions").SelectedIndex = 0;
                    Find<Button>(form, "cmdExtensionsEdit").PerformClick();
                    Pump();
                    var ruleGrid = Find<DataGridView>(form, "grdRules");
                    // The extension rule follows base rule 1 in the grid, so the last row selects
                    // it.
                    ruleGrid.Rows[ruleGrid.Rows.Count - 1].Selected = true;
                    Pump();
                    Assert.Equal("601", Find<TextBox>(form, "txtRuleId").Text);
                    Assert.Equal("Diameter out of range", Find<TextBox>(form, "txtRuleFailText").Text);
                    DataRow shown = ((DataTable)Find<DataGridView>(form, "grdRuleChecks").DataSource).Rows[0];
                    // The saved decimals must come back as 150, 1000 and 50 when joined as text.
                    Assert.Equal("Diameter|Range|150|1000|50", string.Join("|", shown["Field"], shown["Compare"], shown["From"], shown["To"], shown["Step"]));
                }

                string data = Path.Combine(dir, "data.xml");
                // Two pipes: H1 has upstream node S1 and width 300; H2 has no upstream node and
                // width 1225.
                File.WriteAllText(data, "<Identifikation><Datenkollektive><Stammdatenkollektiv>" +
                    "<AbwassertechnischeAnlage><Objektbezeichnung>H1</Objektbezeichnung><Objektart>1</Objektart><KantenTyp>0</KantenTyp><Profilbreite>300</Profilbreite><KnotenAblauf>S1</KnotenAblauf></AbwassertechnischeAnlage>" +
                    "<AbwassertechnischeAnlage><Objektbezeichnung>H2</Objektbezeichnung><Objektart>1</Objektart><KantenTyp>0</KantenTyp><Profilbreite>1225</Profilbreite></AbwassertechnischeAnlage>" +
                    "</Stammdatenkollektiv></Datenkollektive></Identifikation>");
                // Checks the XML data against the extension file, drops successes, and formats
                // each remaining result as scope info, rule id, severity and message.
                var failures = new ValidationExecutionContext(new RulesetValidationService(), new XmlValidationDataProvider(data))
                    .Validate(new RulesetValidationConfig { RulesetFilePath = extension }, null).Cast<RulesetValidationResult>()
                    .Where(r => r.Severity != ValidationResultSeverity.Success).Select(r => $"{r.ScopeInfo}: #{r.RuleId} {r.Severity} {r.Message}").ToArray();
                // H1 must pass both rules, and 300 lies within 150 to 1000 at 150 plus three steps
                // of 50. H2 must fail rule 1 as a warning and rule 601 as an error, and 1225 lies
                // above 1000.
                Assert.Equal(new[] { "Pipe H2: #1 Warning No upstream node", "Pipe H2: #601 Error Diameter out of range" }, failures);
            }
            finally
            {
                Environment.CurrentDirectory = working;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AnExtensionMayAddAScopeTheBaseRuleSetLacks()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ruleset-editor-" + Path.GetRandomFileName())).FullName;
            string rules = Directory.CreateDirectory(Path.Combine(dir, "TORLATIX", "Common", "DataValidator")).FullName;
            File.WriteAllText(Path.Combine(rules, "Validation_Pipes.xml"), @"<wcvalidation><settings><version>1.0</version><title>Pipes</title></settings>
  <rules scope=""PipelineGeometry""><rules scope=""obs"" /></rules>
</wcvalidation>");
            string extension = Path.Combine(rules, "Validation_MyPipes.xml");
            // The extension adds a jobpos scope the base set lacks, holding rule 1001.
            File.WriteAllText(extension, @"<wcvalidationextension><settings><version>1.0</version><basedon>Validation_Pipes.xml</basedon><title>MyPipes</title></settings>
  <rules scope=""jobpos""><rule id=""1001"" description=""Position""><check field=""JOP_Key"" compare=""NOTEMPTY"" /></rule></rules>
</wcvalidationextension>");
            string working = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                var validation = TORLATIX.ValvaRia.Validator.Validation.CreateFromFile(extension);
                // The added scope comes third, after the two base scopes in base order, and keeps
                // its single rule.
                Assert.Equal(new[] { "PipelineGeometry", "obs", "jobpos" }, validation.Scopes.Select(s => s.Name).ToArray());
                Assert.Equal(1001, validation.Scopes[2].Rules.Single().Id);
            }
            finally
            {
                Environment.CurrentDirectory = working;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TheFirstRuleOfAnEmptyScopeInAnExtensionGetsTheExtensionId()
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ruleset-editor-" + Path.GetRandomFileName())).FullName;
            string rules = Directory.CreateDirectory(Path.Combine(dir, "TORLATIX", "Common", "DataValidator")).FullName;
            File.WriteAllText(Path.Combine(rules, "Validation_Pipes.xml"), @"<wcvalidation><settings><version>1.0</version><title>Pipes</title></settings>
  <rules scope=""PipelineGeometry""><rule id=""1"" description=""Upstream node""><check field=""USNodeName"" compare=""NOTEMPTY"" /></rule><rules scope=""obs"" /></rules>
</wcvalidation>");
            File.WriteAllText(Path.Combine(rules, "Validation_MyPipes.xml"), "<wcvalidationextension><settings><version>1.0</version><basedon>Validation_Pipes.xml</basedon><title>MyPipes</title></settings></wcvalidationextension>");
            // the last sign-in connection the editor reads its field names from
            string config = Directory.CreateDirectory(Path.Combine(dir, "TORLATIX", "ValvaRiaVX", "Config")).FullName;
            File.WriteAllText(Path.Combine(config, "Program.config"), "<wcconfig><Connection name=\"[Connection]\"><item key=\"Local\" Control=\"3\">{{SQLite," + dir +
                ",WCSYS.DB3,,,False,False,}}</item></Connection><Login name=\"[Login]\"><item key=\"LastDirectory\" Control=\"3\">Local</item></Login></wcconfig>");
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(dir, "WCSYS.DB3")))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // Both dictionary tables are empty, so the editor can open the system database
                    // but finds no field names.
                    command.CommandText = "CREATE TABLE TABLEDIR (TDIR_PK TEXT, TDIR_Key TEXT); CREATE TABLE VXCOLUMN (VX_Column TEXT, VX_Table_FK TEXT)";
                    command.ExecuteNonQuery();
                }
            }
            SQLiteConnection.ClearAllPools();
            string working = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                using (var form = new RulesetEditorForm())
                {
                    form.Show();
                    Pump();
                    Find<ListBox>(form, "lstExtensions").SelectedIndex = 0;
                    Find<Button>(form, "cmdExtensionsEdit").PerformClick();
                    Pump();
                    // the observations scope has no rule yet
                    Find<ComboBox>(form, "cboScope").SelectedIndex = 1;
                    Pump();
                    Find<Button>(form, "cmdRuleNew").PerformClick();
                    Pump();
                    // The first rule made in the empty obs scope must get 801, while the first
                    // test's rule in the PipelineGeometry scope got 601.
                    Assert.Equal("801", Find<TextBox>(form, "txtRuleId").Text);
                }
            }
            finally
            {
                Environment.CurrentDirectory = working;
                Directory.Delete(dir, true);
            }
        }
    }
}
