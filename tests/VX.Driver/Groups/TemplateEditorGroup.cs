using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The template editor (MAIN_TEMPLATES: RunFunction_TemplateEditor, a template document with its editor):
    /// the installed catalog chosen in the document's tree imports its templates (the installed Sewer.xml and its
    /// lanes-for-drains variant) into the system database; the template chosen in the editor, a column's width changed and
    /// saved; the document closed and opened again: the width read back from the editor and from the system database,
    /// then set back and saved.
    /// </summary>
    public sealed class TemplateEditorGroup : DriverGroup
    {
        /// <summary>The section list's view (grid_s) of the installed template.</summary>
        private static readonly Guid SectionList = new Guid("5e3a0c1d-7b11-4f0e-9a51-0c0ffee00100");

        public override IEnumerable<object> Steps()
        {
            Form document = null;
            foreach (object step in OpenDocument(d => document = d)) yield return step;
            dynamic tree = Get(document, "navigatorTree");
            TreeNode type = ((TreeNodeCollection)tree.Root).Cast<TreeNode>().FirstOrDefault(n => n.Text == "WRC");
            Note("template tree", string.Join(",", ((TreeNodeCollection)tree.Root).Cast<TreeNode>().Select(n => n.Text)));
            Func<TreeNode> catalogNode = () => type?.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.GetType().Name == "NavigatorTreeNode" && Convert.ToString(Get(n, "DataOrigin")) == "CatalogDir");
            // (the node's children loaded as its expansion loads them, NavigatorTree.FillChildren, and the catalog's
            // selection handed on as the tree's AfterSelect does: under Mono the tree's own expansion hung VX now and then)
            Post(() => Call((object)tree, "FillChildren", type));
            yield return Until("the catalogs of the base type", () => catalogNode() != null, 10);
            TreeNode catalog = catalogNode();
            Note("template catalog", catalog?.Text ?? "(none)");
            Post(() => Call((object)tree, "OnNodeSelected", catalog));
            yield return Until("the catalog's templates", () => Templates(document).Items.Count > 0, 30);
            Note("templates", string.Join(",", Templates(document).Items.Cast<dynamic>().Select(t => (string)t.TPL_Key)));
            Note("template width", Width());

            foreach (object step in ChangeWidth(document, "140")) yield return step;
            Note("template saved", Width());
            document.Close();
            yield return Until("the template document closed", () => document.IsDisposed || !document.Visible, 10);

            // opened again: the list's length column shows the width saved; set back
            foreach (object step in OpenDocument(d => document = d)) yield return step;
            foreach (object step in ChangeWidth(document, "0")) yield return step;
            Note("template set back", Width());
            document.Close();
            yield return Until("the template document closed", () => document.IsDisposed || !document.Visible, 10);
        }

        /// <summary>The template document opened as MAIN_TEMPLATES's handler opens it.</summary>
        private IEnumerable<object> OpenDocument(Action<Form> opened)
        {
            Post(() => Call(Main, "RunFunction_TemplateEditor"));
            Func<Form> document = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Document" && !f.IsDisposed && f.Visible);
            yield return Until("the template document", () => document() != null && ((dynamic)document()).DocumentEditor != null, 30);
            yield return null;
            opened(document());
        }

        private static ListBox Templates(Form document) => (ListBox)All(document).First(c => c is ListBox && c.Parent?.GetType().Name == "TemplateContentEditor");

        /// <summary>
        /// The installed template chosen in the editor's list, the width of the section list's length column (the grid's
        /// row of grid_s and OBJ_Length) noted as shown and typed over, Save pressed.
        /// </summary>
        private IEnumerable<object> ChangeWidth(Form document, string width)
        {
            ListBox templates = Templates(document);
            yield return Until("the templates listed", () => templates.Items.Count > 0, 30);
            templates.SelectedIndex = templates.Items.Cast<dynamic>().ToList().FindIndex(t => (string)t.TPL_Key == "WRC_MSCC5_UK");
            yield return null;
            var grid = (DataGridView)All(document).First(c => c is DataGridView && c.Parent?.GetType().Name == "TemplateContentEditor");
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["COL_Bound_Column"].Value) == "OBJ_Length" && (Guid)r.Cells["COL_ProgView_FK"].Value == SectionList);
            Note("template width shown", Convert.ToString(row.Cells["COL_Width"].Value) + " of " + grid.Rows.Count + " columns");
            // (the cell's new value, as the grid's edit hands it on to its row's column)
            grid.CurrentCell = row.Cells["COL_Width"];
            row.Cells["COL_Width"].Value = int.Parse(width);
            Shot("template-editor-" + width);
            Post(() => Button(document, "Save").PerformClick());
            yield return null;
            yield return null;
        }

        /// <summary>The width of the section list's length column in each template of the system database, read from its file.</summary>
        private static string Width()
        {
            // (the layout's system database: <run>/docs/sys, beside the projects folder of the run's project)
            string file = System.IO.Path.GetFullPath(System.IO.Path.Combine(Environment.GetEnvironmentVariable("VX_PROJECT"), "..", "..", "..", "..", "docs", "sys", "WCSYS.DB3"));
            return ObjectDialogsGroup.RowsOf(file, "select t.TPL_Key || ': ' || c.COL_Width from SYSCOL c join SYSTPL t on t.TPL_PK = c.COL_Template_FK where c.COL_ProgView_FK = @p0 and c.COL_Bound_Column = 'OBJ_Length' order by t.TPL_Key", SectionList.ToString());
        }
    }
}
