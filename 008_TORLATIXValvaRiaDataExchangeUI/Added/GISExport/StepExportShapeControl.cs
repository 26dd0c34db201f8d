/*
 * Builds a grid with three columns (file name, type and mapping) and three buttons, Add, Delete
 * and Refresh mappings, which pass their work to an ExportShapePresenter. Through
 * IExportShapeView.Show, the presenter hands over a view model. Show fills the drop-down lists of
 * the Type and Mapping columns from the view model's collections and binds the grid to its
 * Configuration list. ValidateModel and GetModel first end any pending cell edit, so a value the
 * user has just chosen reaches the bound MappingConfiguration, and then read that same list.
 * GetModel needs Show to have run first, because _viewModel is set only there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.GISExport
{
    /// <summary>
    /// The export wizard's shape mapping step: one row per exported file (its name, its kind and the
    /// saved mapping that fills it), kept in the presenter's model, which the wizard hands to the GIS
    /// and DDMS exports.
    /// </summary>
    public class StepExportShapeControl : UserControl, IExportShapeView
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.GISExport.StepExportShapeControl";

        /// <summary>
        /// Because AutoGenerateColumns is false, only the three columns added in the constructor
        /// appear, each bound to its property by DataPropertyName.
        /// </summary>
        private readonly DataGridView gridConfiguration = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly DataGridViewComboBoxColumn columnExtension = new DataGridViewComboBoxColumn { DataPropertyName = nameof(MappingConfiguration.ExportExtension) };
        /// <summary>
        /// A combo cell whose bound value is missing from the column's DataSource list makes the
        /// grid raise DataError. For this reason SetMappings always offers an empty entry.
        /// </summary>
        private readonly DataGridViewComboBoxColumn columnMapping = new DataGridViewComboBoxColumn { DataPropertyName = nameof(MappingConfiguration.MappingFile) };
        private readonly ExportShapePresenter _presenter;
        private ExportShapeViewModel _viewModel;

        public StepExportShapeControl()
        {
            gridConfiguration.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(MappingConfiguration.ExportFileName), HeaderText = Translation.Txt(CLASS_NAME, "columnFileName", "File name") });
            columnExtension.HeaderText = Translation.Txt(CLASS_NAME, "columnExtension", "Type");
            columnMapping.HeaderText = Translation.Txt(CLASS_NAME, "columnMapping", "Mapping");
            gridConfiguration.Columns.Add(columnExtension);
            gridConfiguration.Columns.Add(columnMapping);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            var btnAdd = new Button { Text = Translation.Txt(CLASS_NAME, "btnAdd", "Add"), AutoSize = true };
            var btnDelete = new Button { Text = Translation.Txt(CLASS_NAME, "btnDelete", "Delete"), AutoSize = true };
            var btnRefresh = new Button { Text = Translation.Txt(CLASS_NAME, "btnRefresh", "Refresh mappings"), AutoSize = true };
            // The Add and Delete lambdas read _presenter only when a button is clicked, after the
            // constructor has assigned it.
            btnAdd.Click += (s, e) => _presenter.CreateEmptyItem();
            btnDelete.Click += (s, e) =>
            {
                // Delete does nothing when no row is current or when the current row is not bound
                // to a MappingConfiguration.
                if (gridConfiguration.CurrentRow?.DataBoundItem is MappingConfiguration item)
                    _presenter.Delete(item);
            };
            btnRefresh.Click += (s, e) => SetMappings(_presenter.RefreshAvailableMappingsCollection());
            buttons.Controls.AddRange(new Control[] { btnAdd, btnDelete, btnRefresh });

            Controls.Add(gridConfiguration);
            Controls.Add(buttons);

            // Created last, once the grid and both combo columns exist, because Show fills those
            // columns.
            _presenter = new ExportShapePresenter(this);
        }

        void IExportShapeView.Show(ExportShapeViewModel viewModel)
        {
            _viewModel = viewModel;
            // Convert.ToString turns a null DataValue into an empty string, so the list holds no
            // null entries.
            columnExtension.DataSource = viewModel.ExtensionsCollection.Select(x => Convert.ToString(x.DataValue)).ToList();
            SetMappings(viewModel.AvailableMappingsCollection);
            Refresh(viewModel.Configuration);
        }

        public void Refresh(List<MappingConfiguration> configuration)
        {
            // Clearing DataSource first makes the grid rebind even when the same list is passed
            // again. A plain List raises no change events, so the grid does not see added or
            // removed items until this rebinding.
            gridConfiguration.DataSource = null;
            gridConfiguration.DataSource = new BindingSource { DataSource = configuration };
        }

        private void SetMappings(Infragistics.Win.ValueListItem[] mappings)
        {
            // The empty entry keeps a row without a mapping showable.
            columnMapping.DataSource = new[] { string.Empty }.Concat(mappings.Select(x => Convert.ToString(x.DataValue))).ToList();
        }

        /// <summary>
        /// Valid when there is at least one row and every row names its file or its mapping.
        /// </summary>
        public bool ValidateModel()
        {
            // Commits the cell being edited, so a value chosen but not yet left still counts in
            // the check.
            gridConfiguration.EndEdit();
            // Returns false before Show has run or when the list is empty.
            return _viewModel != null && _viewModel.Configuration.Count > 0 && _viewModel.Configuration.All(x => x.IsItemValid());
        }

        public IList<MappingConfiguration> GetModel()
        {
            gridConfiguration.EndEdit();
            // Returns the list the grid edits, not a copy.
            return _viewModel.Configuration;
        }
    }
}
