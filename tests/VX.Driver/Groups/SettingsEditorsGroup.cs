using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The contractor settings editor (MAIN_CONTRACTORSETTINGS -> NewContractorSettingsEditor) and the
    /// Miraculix mapping editor (MAIN_MIRACULIXEDITOR -> MiraculixEditorView), both left enabled by the viewer licence and
    /// clicked. Contractor settings: the start-up set (Backups/ContractorSettings.xml) given a description, a wrong
    /// (relative) target refused, a backup target typed, a file of the run's added; Tools, Backup saves the set and copies
    /// the file; the file changed, Tools, Restore copies it back; the editor closed and opened again shows the set. Then the
    /// login dialog's contractor chosen: the next login restores the set's file again.
    /// </summary>
    public sealed class SettingsEditorsGroup : DriverGroup
    {
        // the catalog and template VXInstall installs (its Program.Catalog and Program.Template)
        private static readonly Guid InstalledCatalog = new Guid("5e3a0c1d-7b11-4f0e-9a51-0c0ffee000c1"), InstalledTemplate = new Guid("5e3a0c1d-7b11-4f0e-9a51-0c0ffee00001");
        private static readonly string Run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            foreach (object step in MiraculixEditor()) yield return step;
            foreach (object step in ContractorSettings()) yield return step;
        }

        /// <summary>
        /// The Miraculix editor: the installed catalog and template chosen for sections, nodes and laterals, its
        /// Miraculix name prefix given; saved before its catalog names are given (refused), then with them into the
        /// mappings folder (Common/Config/MiraculixEditor); closed, opened again and the template chosen: the saved
        /// mapping is offered and loaded.
        /// </summary>
        private IEnumerable<object> MiraculixEditor()
        {
            ClickOrRun("MAIN_MIRACULIXEDITOR");
            yield return Until("the Miraculix editor", () => Window("MiraculixEditorView") != null, 30);
            Form editor = Window("MiraculixEditorView");
            dynamic model = Get(editor, "m_viewModel");
            Note("miraculix catalogs", string.Join(",", ((IEnumerable<dynamic>)model.Catalogs).Select(c => (string)c.Name)));
            Guid catalog = ((IEnumerable<dynamic>)model.Catalogs).Select(c => (Guid)c.Pk).First(pk => pk == InstalledCatalog);
            foreach (object step in Set(editor, "comboSectionCatalog", catalog)) yield return step;
            Note("miraculix templates", string.Join(",", ((IEnumerable<dynamic>)model.Templates).Select(t => (string)t.Name)));
            foreach (object step in Set(editor, "comboSectionTemplate", InstalledTemplate)) yield return step;
            yield return Until("the template's fields", () => model.FieldsFiltered.Count > 0, 20);
            foreach (string kind in new[] { "Node", "Latheral" })
            {
                foreach (object step in Set(editor, "combo" + kind + "Catalogs", catalog)) yield return step;
                foreach (object step in Set(editor, "combo" + kind + "Templates", InstalledTemplate)) yield return step;
            }
            // (the installed catalog's columns carry no Miraculix export names: its field list is empty)
            Note("miraculix lists", model.FieldsFiltered.Count + " template fields, " + model.CatalogFields.Count + " catalog fields");
            // saved without the catalog names: refused
            Post(((Button)Get(editor, "btnSave")).PerformClick);
            yield return ForDialog("VXMessageBox", 10);
            Note("miraculix save refused", Said(Dialog));
            Dialog.DialogResult = DialogResult.OK;
            yield return null;
            foreach (var (box, text) in new[] { ("txtCatalogBase", "WRC base"), ("txtCatalogCustom", "WRC custom"), ("txtCnamePrefix", "P1_") })
                foreach (object step in Set(editor, box, text)) yield return step;
            Shot("miraculix-editor");
            string folder = (string)Static("TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.MiraculixEditorConstants, TORLATIX.ValvaRia.DataExchange.Standards", "MappingsFolder");
            Post(((Button)Get(editor, "btnSave")).PerformClick);
            yield return ForDialog("DialogForm", 20);
            foreach (object step in ChooseInFileDialog(Dialog, Path.Combine(folder, "Sewer mapping.conf"), "Save")) yield return step;
            yield return ForDialog("VXMessageBox", 20);
            Note("miraculix saved", Said(Dialog) + " | " + string.Join(",", Directory.GetFiles(folder).Select(Path.GetFileName)));
            Dialog.DialogResult = DialogResult.OK;
            yield return null;
            var saved = System.Xml.Linq.XDocument.Load(Path.Combine(folder, "Sewer mapping.conf")).Root;
            Note("miraculix file", string.Join(" | ", new[] { "CatalogName", "TemplateName", "NodeTemplateName", "LatheralCatalogName", "CatalogBase", "CatalogCustom", "CnamePrefix" }.Select(e => (string)saved.Element(e)))
                + " | " + saved.Element("Fields").Elements().Count() + " fields");
            // (closed: under Mono the window may stay on the screen, a new one is opened beside it)
            Post(editor.Close);
            yield return null;

            // opened again, the template chosen: the saved mapping offered and loaded
            ClickOrRun("MAIN_MIRACULIXEDITOR");
            yield return Until("the Miraculix editor again", () => Window("MiraculixEditorView") != null && Window("MiraculixEditorView") != editor, 30);
            editor = Window("MiraculixEditorView");
            model = Get(editor, "m_viewModel");
            foreach (object step in Set(editor, "comboSectionCatalog", catalog)) yield return step;
            foreach (object step in Set(editor, "comboSectionTemplate", InstalledTemplate, "VXMessageBox")) yield return step;
            Note("miraculix offered", Said(Dialog));
            Dialog.DialogResult = DialogResult.Yes;
            yield return Until("the mapping loaded", () => model.CatalogBase == "WRC base", 20);
            yield return null;
            Note("miraculix reopened", string.Join(" | ", new[] { "CatalogBase", "CatalogCustom", "CnamePrefix" }.Select(p => (string)Get(model, p)))
                + " | " + model.FieldsAll.Count + " fields, " + ((dynamic)Get(editor, "gridMapping")).Rows.Count + " rows | boxes: "
                + string.Join(" | ", new[] { "txtCatalogBase", "txtCatalogCustom", "txtCnamePrefix" }.Select(f => ((Control)Get(editor, f)).Text)));
            Shot("miraculix-editor-again");
            Post(editor.Close);
            yield return null;
        }

        /// <summary>An entry of one of the editor's drop-downs chosen or a text typed, as a user leaves the field; with a dialog, that dialog awaited.</summary>
        private IEnumerable<object> Set(Form editor, string field, object value, string dialog = null)
        {
            dynamic box = Get(editor, field);
            Post(() =>
            {
                box.Value = value;
                foreach (Binding binding in ((Control)box).DataBindings)
                    binding.WriteValue();
            });
            yield return dialog == null ? null : ForDialog(dialog, 20);
        }

        private IEnumerable<object> ContractorSettings()
        {
            string crew = Path.Combine(Run, "docs", "Contractor", "crew.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(crew));
            File.WriteAllText(crew, "crew A");
            string target = Path.Combine(Run, "contractor-backup");

            ClickOrRun("MAIN_CONTRACTORSETTINGS");
            yield return Until("the contractor settings editor", () => Window("NewContractorSettingsEditor") != null, 30);
            Form editor = Window("NewContractorSettingsEditor");
            string set = (string)Get(editor, "m_contractorSettingsFile");
            Note("contractor set", Path.GetFileName(Path.GetDirectoryName(set)) + "/" + Path.GetFileName(set) + " " + File.Exists(set));
            // (its default source and target are the Windows folders C:\Users\Public\Documents\TORLATIX and C:\: the documents root typed)
            TypeInto((Control)Get(editor, "textSource"), Path.Combine(Run, "docs"));
            TypeInto((Control)Get(editor, "textDescription"), "Night shift crew");
            // a relative target: refused, the field set back
            Post(() => TypeInto((Control)Get(editor, "textTarget"), "contractor-backup"));
            yield return ForDialog("VXMessageBox", 10);
            string refused = Said(Dialog);
            Dialog.DialogResult = DialogResult.OK;
            yield return null;
            Note("contractor wrong target", refused + " | " + ((Control)Get(editor, "textTarget")).Text);
            Post(() => TypeInto((Control)Get(editor, "textTarget"), target));
            yield return null;
            // Edit, Add file: Mono's open dialog given the file
            Post(() => Call(editor, "menuMainEditAddFile_Click", editor, EventArgs.Empty));
            yield return ForDialog("DialogForm", 20);
            Form files = Dialog;
            foreach (object step in ChooseInFileDialog(files, crew, "Open")) yield return step;
            var grid = (DataGridView)Get(editor, "dataGridView");
            yield return Until("the file listed", () => grid.Rows.Count > 0, 10);
            Shot("contractor-settings");
            // Tools, Backup: the set saved, the file copied under the target
            Post(() => Call(editor, "menuMainToolsBackup_Click", editor, EventArgs.Empty));
            yield return ForDialog("VXMessageBox", 20);
            Note("contractor backup", Said(Dialog) + " | "
                + string.Join(",", Directory.GetFiles(target, "*", SearchOption.AllDirectories).Select(f => f.Substring(target.Length) + ": " + File.ReadAllText(f))));
            Dialog.DialogResult = DialogResult.OK;
            yield return null;
            Note("contractor set saved", SetFile(set));
            // Tools, Restore: the changed file copied back from the backup
            File.WriteAllText(crew, "crew B");
            Post(() => Call(editor, "menuMainToolsRestore_Click", editor, EventArgs.Empty));
            yield return ForDialog("VXMessageBox", 20);
            Note("contractor restore", Said(Dialog) + " | " + File.ReadAllText(crew));
            Dialog.DialogResult = DialogResult.OK;
            yield return null;
            // closed (its question answered Yes) and opened again: the set as saved
            Post(editor.Close);
            yield return ForDialog("VXMessageBox", 10);
            Dialog.DialogResult = DialogResult.Yes;
            yield return Until("the editor closed", () => editor.IsDisposed || !editor.Visible, 10);
            ClickOrRun("MAIN_CONTRACTORSETTINGS");
            yield return Until("the editor again", () => Window("NewContractorSettingsEditor") != null, 30);
            editor = Window("NewContractorSettingsEditor");
            grid = (DataGridView)Get(editor, "dataGridView");
            yield return null;
            Note("contractor reopened", string.Join(" | ", new[] { "textName", "textDescription", "textTarget" }.Select(f => ((Control)Get(editor, f)).Text.Replace(Run, "<run>")))
                + " | " + string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["IL_Type"].Value + " " + Convert.ToString(r.Cells["IL_FilePath"].Value).Replace(Run, "<run>"))));
            Shot("contractor-settings-again");
            Post(editor.Close);
            yield return ForDialog("VXMessageBox", 10);
            Dialog.DialogResult = DialogResult.Yes;
            yield return Until("the editor closed again", () => editor.IsDisposed || !editor.Visible, 10);

            // the login dialog lists the sets of the backups folder as contractors: the set chosen, the login restores it
            File.WriteAllText(crew, "crew C");
            Click("MAIN_LOGIN");
            yield return ForDialog("LoginDialogView");
            Form login = Dialog;
            var contractors = (ToolStripComboBox)Get(login, "availableContractors");
            Note("login contractors", string.Join(",", contractors.Items.Cast<object>()));
            contractors.SelectedItem = "ContractorSettings";
            Shot("login-contractor");
            Post(((Button)Get(login, "cmdOk")).PerformClick);
            yield return Until("signed in, the file restored", () => !login.Visible && File.ReadAllText(crew) == "crew A", 60);
            Note("contractor login restore", File.ReadAllText(crew));
        }

        /// <summary>The set as its file holds it: the name, description and target, and the items.</summary>
        private static string SetFile(string file)
        {
            var set = new System.Data.DataSet();
            set.ReadXml(file);
            var row = set.Tables["BackupRestore"].Rows[0];
            return string.Join(" | ", new[] { "BAK_Name", "BAK_Description", "BAK_Target" }.Select(c => Convert.ToString(row[c]).Replace(Run, "<run>")))
                + " | " + string.Join(",", set.Tables["ItemList"].Rows.Cast<System.Data.DataRow>().Select(r => r["IL_Type"] + " " + Convert.ToString(r["IL_FilePath"]).Replace(Run, "<run>")));
        }

        /// <summary>What a message box says.</summary>
        private static string Said(Form box) => string.Join(" ", All(box).Where(c => c.Visible && c is Label).Select(c => c.Text));

        /// <summary>Clicks the ribbon tool where the licence leaves it enabled, else runs its case of ExecuteTool.</summary>
        private void ClickOrRun(string key)
        {
            ToolStripItem tool = VxDriver.Items(Main.MainMenuStrip.Items).FirstOrDefault(i => i.Name == key);
            if (tool != null && tool.Enabled)
                Click(key);
            else
                RunTool(key);
        }
    }
}
