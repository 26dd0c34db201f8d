/*
 * Edits the project export settings in the application configuration. Each folder of the file
 * structure becomes one grid row (name, export flag, include masks), and a checkbox sets verbose
 * logging. Values are read in the constructor, and OK writes them all back and saves the
 * configuration. Cancel closes the form without writing anything.
 */
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// The export wizard's settings (declared nowhere else; its settings button opens it and rereads the export
    /// plan on OK): for each folder of a project's file structure whether it is exported ([ProjectExportSettings]
    /// Folder_&lt;folder&gt;) and the file masks it includes (Mask_&lt;folder&gt;), and the verbose export log
    /// ([Setting] ProjectExportVerboseLogging), with the defaults the wizard reads them with.
    /// </summary>
    public class ExportSettings : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.ExportSettings";
        /// <summary>
        /// The columns are, in order, the folder name (read-only), the export checkbox and the
        /// masks text. Rows.Add and Save both address cells by these positions.
        /// </summary>
        private readonly DataGridView _folders = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
        private readonly CheckBox _verbose = new CheckBox { Dock = DockStyle.Bottom, Height = 28 };

        public ExportSettings()
        {
            Text = Translation.Txt(CLASS_NAME, "TxtTitle", "Export settings");
            StartPosition = FormStartPosition.CenterParent;
            Width = 560;
            Height = 460;
            _verbose.Text = Translation.Txt(CLASS_NAME, "TxtVerbose", "Verbose export log");
            _folders.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Translation.Txt(CLASS_NAME, "TxtFolder", "Folder"), ReadOnly = true, Width = 220 });
            _folders.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = Translation.Txt(CLASS_NAME, "TxtExport", "Export"), Width = 60 });
            _folders.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Translation.Txt(CLASS_NAME, "TxtMasks", "Include masks"), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            var ok = new Button { Text = Translation.Txt(CLASS_NAME, "cmdOK", "OK"), DialogResult = DialogResult.OK, Width = 90 };
            var cancel = new Button { Text = Translation.Txt(CLASS_NAME, "cmdCancel", "Cancel"), DialogResult = DialogResult.Cancel, Width = 90 };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_folders);
            Controls.Add(_verbose);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            // Save runs in the click handler, before the button's DialogResult closes the form.
            ok.Click += (s, e) => Save();

            var configuration = TORLATIXCommon.Application.Configuration;
            // The file structure is built with an empty root and is used only for its folder list,
            // so the grid has exactly one row per listed folder.
            foreach (string folder in new V9FileStructure("").FolderList)
            {
                // A folder with no stored entry is shown checked (default true), and its masks
                // default to null, which leaves the cell empty.
                bool enabled = BaseConfig.Scalar<bool>(configuration?.Get(@"[ProjectExportSettings]", "Folder_" + folder, true), 0);
                string masks = BaseConfig.Scalar<string>(configuration?.Get(@"[ProjectExportSettings]", "Mask_" + folder, null), 0);
                _folders.Rows.Add(folder, enabled, masks);
            }
            _verbose.Checked = BaseConfig.Scalar<bool>(configuration?.Get(@"[Setting]", "ProjectExportVerboseLogging", false), 0);
        }

        private void Save()
        {
            var configuration = TORLATIXCommon.Application.Configuration;
            // Without a configuration nothing is written, yet the dialog still closes with OK.
            if (configuration == null)
                return;
            foreach (DataGridViewRow row in _folders.Rows)
            {
                // The cell holds the folder name placed there by Rows.Add, so the keys written
                // match the keys read.
                string folder = (string)row.Cells[0].Value;
                // A cell with no value counts as not exported.
                configuration.Set(@"[ProjectExportSettings]", "Folder_" + folder, ConfigControl.Writeable, (bool)(row.Cells[1].Value ?? false));
                // An empty or cleared masks cell is written as an empty string, not null.
                configuration.Set(@"[ProjectExportSettings]", "Mask_" + folder, ConfigControl.Writeable, (string)row.Cells[2].Value ?? "");
            }
            configuration.Set(@"[Setting]", "ProjectExportVerboseLogging", ConfigControl.Writeable, _verbose.Checked);
            // Saved once, after every folder and the verbose flag are set.
            configuration.Save();
        }
    }
}
