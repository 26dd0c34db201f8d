/*
 * Keeps one process-wide list of information rows that any code can fill through the static Add
 * and empty through Clear, and shows that list in a read-only grid when the dialog loads. Each
 * row's Kind text is fixed when Add is called, so the gKind fields must be set before rows are
 * added. On Load the grid's columns are built first and the shared list is bound after that.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Reporting;

using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.ValvaRia.Reporting.UI
{
    /// <summary>
    /// Dialog listing the collected information rows
    /// </summary>
    public partial class ReportInformation : Form
    {
        /// <summary>
        /// Static, so every dialog instance shows the same rows; they stay until Clear is called.
        /// </summary>
        protected static List<InformationRow> DataSource = new List<InformationRow>();
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.UI.ReportInformation";

        public ReportInformation()
        {
            InitializeComponent();
            Icon = VxIconProvider.GetIcon();
            // Skips the Translation lookup when the form is opened in the designer.
            if (!DesignMode)
            {
                Text = Translation.Txt(CLASS_NAME, "DialogTitle", "Report Information");
            }
        }

        /// <summary>
        /// Reset the information list
        /// </summary>
        public static void Clear()
        {
            DataSource.Clear();
        }

        /// <summary>
        /// Are there any information
        /// </summary>
        public static bool hasInformation()
        {
            return DataSource.Count > 0;
        }

        /// <summary>
        /// Adds one information
        /// </summary>
        public static void Add(InformationKind kind, string key, string remark)
        {
            // Kind is stored as translated text, so later changes to the gKind fields do not alter
            // rows that were already added.
            InformationRow dataRow = new InformationRow
            {
                Kind = TranslateKind(kind),
                Key = key,
                Remark = remark,
            };
            DataSource.Add(dataRow);
        }

        private static string TranslateKind(InformationKind kind)
        {
            // Project and unknown kinds are looked up in Translation, while Section, Lateral and
            // Node return the static gKind strings, which are empty until some caller assigns
            // them.
            switch (kind)
            {
                case InformationKind.Project:
                    return Translation.Txt(CLASS_NAME, "KindProject", "Project");
                case InformationKind.Section:
                    return gKindSection;
                case InformationKind.Lateral:
                    return gKindLateral;
                case InformationKind.Node:
                    return gKindNode;
                default:
                    return Translation.Txt(CLASS_NAME, "KindUnknown", "Unknown");
            }
        }


        /// <summary>
        /// Add columns to a data grid
        /// </summary>
        private void SetupGridColumns(DataGridView dataGrid)
        {
            // Turned off so that binding does not add a column for each public property next to
            // the three columns built here.
            dataGrid.AutoGenerateColumns = false;

            // nameof keeps the binding in step if an InformationRow property is renamed.
            DataGridAddColumn(dataGrid, Translation.Txt(CLASS_NAME, "Type", "Type"), nameof(InformationRow.Kind));
            DataGridAddColumn(dataGrid, Translation.Txt(CLASS_NAME, "Key", "Key"), nameof(InformationRow.Key));
            DataGridAddColumn(dataGrid, Translation.Txt(CLASS_NAME, "Remark", "Remark"), nameof(InformationRow.Remark));

            dataGrid.RowHeadersVisible = false;
        }

        private void DataGridAddColumn(DataGridView dataGrid, string columnName, string propertyName = null, bool columnVisible = true)
        {
            // With no propertyName, the column binds to a property named like its header text.
            DataGridViewTextBoxColumn dataGridColumn = new DataGridViewTextBoxColumn
            {
                Name = columnName,
                DataPropertyName = propertyName ?? columnName,
                Visible = columnVisible,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            dataGrid.Columns.Add(dataGridColumn);
        }

        private void FillDataGrid(DataGridView dataGrid, List<InformationRow> dataSource)
        {
            dataGrid.ClearSelection();
            dataGrid.DataSource = null;
            dataGrid.Tag = null;

            // With a null source the grid stays unbound and shows no rows.
            if (dataSource == null) return;

            // The list itself is bound, not a copy of it.
            dataGrid.DataSource = dataSource;
            dataGrid.Visible = true;
        }

        private void ReportInformation_Load(object sender, EventArgs e)
        {
            SetupGridColumns(dataGridInformation);
            FillDataGrid(dataGridInformation, DataSource);
        }

        /// <summary>
        /// Start empty, so rows of these kinds show a blank Type until callers assign text.
        /// </summary>
        public static string gKindSection = "";
        public static string gKindLateral = "";
        public static string gKindNode = "";
    }

    /// <summary>
    /// Data class of one object
    /// </summary>
    public class InformationRow
    {
        /// <summary>
        /// The three properties are bound by name to the grid columns in SetupGridColumns.
        /// </summary>
        public string Kind { get; set; }
        public string Key { get; set; }
        public string Remark { get; set; }
    }
}
