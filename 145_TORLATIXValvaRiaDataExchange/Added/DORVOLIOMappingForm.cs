// The GIS field mapping dialog of the DORVOLIO settings pages, declared by no folder: written from
// its caller (GISAndMappingSettings.OpenMappingForm) and the mapping file the imports read
// (GisMappingHelper.ReadMappingFile: an XML list of MappingItem, which must map OBJ_Key).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common
{
    /// <summary>
    /// One row per VX column with the GIS field it takes its value from. Opens with the mapping the
    /// file holds; the section key (OBJ_Key) is offered the GIS foreign key field when unmapped. OK
    /// writes the mapped rows back to the file.
    /// </summary>
    public class DORVOLIOMappingForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common.DORVOLIOMappingForm";
        /// <summary>
        /// The one VX column that falls back to the GIS foreign key field when the file maps
        /// nothing to it; the comparison is exact and case-sensitive.
        /// </summary>
        private const string SectionKeyColumn = "OBJ_Key";

        /// <summary>
        /// Rows are created only by FillAsync, one per VX column, and only the GIS cell can be
        /// edited.
        /// </summary>
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            RowHeadersVisible = false,
        };
        private readonly DataGridViewTextBoxColumn _vxColumn = new DataGridViewTextBoxColumn { ReadOnly = true };
        /// <summary>
        /// A combo cell whose value is not among its items makes the grid raise a DataError, which
        /// is why FillAsync also adds the names already saved in the file to the choices.
        /// </summary>
        private readonly DataGridViewComboBoxColumn _gisColumn = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton };
        /// <summary>
        /// The FormClosing handler checks this DialogResult, so Cancel or closing the window leaves
        /// the file untouched.
        /// </summary>
        private readonly Button _ok = new Button { DialogResult = DialogResult.OK, Dock = DockStyle.Right };
        private readonly Button _cancel = new Button { DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

        /// <summary>
        /// All four are read only when the form loads, so they must be set before it is shown; a
        /// null delegate or column list gives no choices or no rows.
        /// </summary>
        public string MappingFilePath { get; set; }
        public List<GridColumnInfo> VxColumns { get; set; }
        public Func<Task<GISFields>> GetFieldsForMappingDelegateAsync { get; set; }
        public Func<Task<string>> GetGISForeignKeyDelegateAsync { get; set; }

        public DORVOLIOMappingForm()
        {
            Text = Translation.Txt(CLASS_NAME, "Caption", "GIS field mapping");
            Width = 600;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;
            _vxColumn.HeaderText = Translation.Txt(CLASS_NAME, "VxColumn", "ValvaRia VX column");
            _gisColumn.HeaderText = Translation.Txt(CLASS_NAME, "GisField", "GIS field");
            _ok.Text = Translation.Txt(CLASS_NAME, "OK", "OK");
            _cancel.Text = Translation.Txt(CLASS_NAME, "Cancel", "Cancel");
            _grid.Columns.Add(_vxColumn);
            _grid.Columns.Add(_gisColumn);
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(_ok);
            buttons.Controls.Add(_cancel);
            Controls.Add(_grid);
            Controls.Add(buttons);
            AcceptButton = _ok;
            CancelButton = _cancel;
            // The rows appear only after both delegates have completed.
            Load += async (s, e) => await FillAsync();
            FormClosing += (s, e) =>
            {
                // The file is rewritten completely from the grid.
                if (DialogResult == DialogResult.OK)
                    Save();
            };
        }

        /// <summary>The mapping the file holds; none when there is no file yet.</summary>
        private List<MappingItem> ReadMapping()
        {
            // With no path or no file, every row starts unmapped except OBJ_Key.
            if (string.IsNullOrEmpty(MappingFilePath) || !File.Exists(MappingFilePath))
                return new List<MappingItem>();
            // The file is an XML-serialized List<MappingItem>, and a null result becomes an empty
            // list.
            using (var stream = File.OpenRead(MappingFilePath))
                return (List<MappingItem>)new XmlSerializer(typeof(List<MappingItem>)).Deserialize(stream) ?? new List<MappingItem>();
        }

        /// <summary>The rows whose GIS field is chosen, in the order of the VX columns.</summary>
        private List<MappingItem> GetMapping()
        {
            // Tag holds the bound column name, while the first cell shows only a caption. A row
            // set to the blank choice is dropped, so clearing a cell removes that mapping from the
            // file.
            return _grid.Rows.Cast<DataGridViewRow>()
                .Where(r => !string.IsNullOrEmpty(r.Cells[1].Value as string))
                .Select(r => new MappingItem { VxColumn = (string)r.Tag, MappedColumn = (string)r.Cells[1].Value })
                .ToList();
        }

        private async Task FillAsync()
        {
            var fields = new List<string>();
            string foreignKey = null;
            try
            {
                if (GetFieldsForMappingDelegateAsync != null)
                    fields = (await GetFieldsForMappingDelegateAsync())?.Fields?.Select(f => f.Name).Where(n => !string.IsNullOrEmpty(n)).ToList() ?? fields;
                if (GetGISForeignKeyDelegateAsync != null)
                    foreignKey = await GetGISForeignKeyDelegateAsync();
            }
            catch (Exception ex)
            {
                // After a failure in either delegate the form keeps whatever was read before it,
                // so the grid is still filled from the file.
                MessageBox.Show(this, Translation.Txt(CLASS_NAME, "FieldsFailed", "The GIS fields could not be read: {0}", ex.Message), Text);
            }

            var mapping = ReadMapping();
            // The blank first entry lets the user clear a cell.
            var choices = new List<string> { string.Empty };
            // Example: if GIS gives A and B and the file maps X to B and Y to C, the choices are
            // "", A, B, C, so names the GIS no longer reports stay selectable.
            choices.AddRange(fields.Concat(mapping.Select(m => m.MappedColumn)).Where(n => !string.IsNullOrEmpty(n)).Distinct());
            if (!string.IsNullOrEmpty(foreignKey) && !choices.Contains(foreignKey))
                choices.Add(foreignKey);
            _gisColumn.DataSource = choices;

            foreach (var column in VxColumns ?? new List<GridColumnInfo>())
            {
                // If the file lists a VX column twice, the first entry wins.
                var mapped = mapping.FirstOrDefault(m => m.VxColumn == column.BoundColumn)?.MappedColumn;
                // This applies only when the file has no entry for OBJ_Key; if the foreign key is
                // also null, the row stays blank.
                if (mapped == null && column.BoundColumn == SectionKeyColumn)
                    mapped = foreignKey;
                // An empty caption shows the bound column name instead.
                var index = _grid.Rows.Add(string.IsNullOrEmpty(column.Caption) ? column.BoundColumn : column.Caption, mapped ?? string.Empty);
                _grid.Rows[index].Tag = column.BoundColumn;
            }
        }

        private void Save()
        {
            var directory = Path.GetDirectoryName(MappingFilePath);
            // A bare file name has no directory part, and the file is then created relative to the
            // current directory.
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);
            // File.Create overwrites any existing file.
            using (var stream = File.Create(MappingFilePath))
                new XmlSerializer(typeof(List<MappingItem>)).Serialize(stream, GetMapping());
        }
    }
}
