// The observation catalog editor's small dialogs (declared nowhere; written from their callers in
// ObservationCatalogEditor.TabsAndToolbars/.LogAndTrash/.SearchAndMeta.cs): editing a rating's code mask or formulas, restoring a deleted record
// from the trash, and confirming a code type that other catalogs use with another meaning.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    /// <summary>Base of the rating dialogs: the catalog, the current profile and the rating row edited.</summary>
    public class CatalogEditorRatingDialog : BaseDialog
    {
        protected readonly TableLayoutPanel m_table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };

        public CatalogEditorRatingDialog(string title)
            : base(title)
        {
            midPanel.Controls.Add(m_table);
        }

        public CatalogBase CatalogBase { get; set; }
        public DataRow CurrentProfile { get; set; }
        public DataRow RatingFormula { get; set; }

        protected TextBox AddText(string caption)
        {
            var box = new TextBox { Width = 500, Multiline = true, Height = 60, ScrollBars = ScrollBars.Vertical };
            m_table.Controls.Add(new Label { Text = caption, AutoSize = true });
            m_table.Controls.Add(box);
            return box;
        }

        /// <summary>The rating row's value of the first column whose name ends with the suffix.</summary>
        protected string Field(string suffix)
        {
            DataColumn column = RatingFormula?.Table.Columns.Cast<DataColumn>().FirstOrDefault(c => c.ColumnName.EndsWith(suffix, StringComparison.Ordinal));
            return column == null ? string.Empty : Convert.ToString(RatingFormula[column]);
        }
    }

    public class CatalogEditorEditCodeMask : CatalogEditorRatingDialog
    {
        public TextBox textTextCodeMask;

        public CatalogEditorEditCodeMask(string title)
            : base(title)
        {
            textTextCodeMask = AddText("Code mask");
        }

        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            textTextCodeMask.Text = Field("_CodeMask");
            return base.ShowDialog(showMode, presetMode, config);
        }
    }

    /// <summary>ShowMode.GradeRating edits a rating's grade and score formulas, ShowMode.ParamRating a rating formula.</summary>
    public class CatalogEditorEditFormula : CatalogEditorRatingDialog
    {
        public TextBox textGradeFormula;
        public TextBox textScoreFormula;
        public TextBox textFormula;

        public CatalogEditorEditFormula(string title)
            : base(title)
        {
            textGradeFormula = AddText("Grade formula");
            textScoreFormula = AddText("Score formula");
            textFormula = AddText("Formula");
        }

        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            bool grade = (showMode & ShowMode.GradeRating) == ShowMode.GradeRating;
            textGradeFormula.Text = Field("_Grade");
            textScoreFormula.Text = Field("_Score");
            textFormula.Text = Field("_Formula");
            textGradeFormula.Enabled = textScoreFormula.Enabled = grade;
            textFormula.Enabled = !grade;
            return base.ShowDialog(showMode, presetMode, config);
        }
    }

    /// <summary>Shows the deleted record of the trash entry (Table, Filter) before it is restored.</summary>
    public class CatalogEditorUndoDelete : BaseDialog
    {
        private readonly DataGridView m_grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public CatalogEditorUndoDelete(string title)
            : base(title)
        {
            midPanel.Controls.Add(m_grid);
        }

        public CatalogBase CatalogBase { get; set; }
        public string Table { get; set; }
        public string Prefix { get; set; }
        public string Filter { get; set; }

        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            m_grid.DataSource = new DataView(CatalogBase.Tables[Table], Filter, null, DataViewRowState.CurrentRows);
            TopRemarks = "Restore this record of [" + Table + "]?";
            return base.ShowDialog(showMode, presetMode, config);
        }
    }

    /// <summary>Lists the catalogs whose code type of the same flag means something else; OK keeps the type, Cancel takes it back.</summary>
    public class CatalogEditorTypeConflicts : BaseDialog
    {
        private readonly ListView m_list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public CatalogEditorTypeConflicts()
            : base("Catalog Editor - Type Conflicts")
        {
            m_list.Columns.Add("Catalog", 300);
            m_list.Columns.Add("Code type", 300);
            midPanel.Controls.Add(m_list);
        }

        public CatalogDatabase CatalogDatabase { get; set; }
        public List<AdvancedItem> ConflictTypes { get; set; }
        public Guid CurrentCatalogPK { get; set; }
        public long CurrentCodeType { get; set; }
        public string CurrentTypeCaption { get; set; }

        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            TopTitle = CurrentTypeCaption;
            TopRemarks = "Type flag " + CurrentCodeType + " is used with another description in these catalogs:";
            m_list.Items.Clear();
            foreach (AdvancedItem item in ConflictTypes ?? new List<AdvancedItem>())
                m_list.Items.Add(new ListViewItem(item.Texts) { Tag = item.Value });
            return base.ShowDialog(showMode, presetMode, config);
        }
    }

    public static class ListCloneExtensions
    {
        /// <summary>A copy of the list (the same items), so a column's entries can change without touching the source list.</summary>
        public static List<T> Clone<T>(this List<T> items)
        {
            return items == null ? null : new List<T>(items);
        }
    }
}
