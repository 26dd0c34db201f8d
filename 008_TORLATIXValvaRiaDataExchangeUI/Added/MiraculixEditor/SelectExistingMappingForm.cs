/*
 * Shows the given mappings in a detail list, one row per MappingFileBaseInfo with its catalog,
 * template, modification date and file path. Each row's Tag holds the object it shows. OK and a
 * double-click both run Accept, which reads the selected row's Tag. If mappings is null, the list
 * is empty.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services;

namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    /// <summary>
    /// Lets the user pick one of several mapping files that fit the chosen catalogs; OK with a
    /// selected row returns it in SelectedRow.
    /// </summary>
    public class SelectExistingMappingForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor.SelectExistingMappingForm";

        /// <summary>
        /// MultiSelect is false, so at most one row is selected. HideSelection is false, so the
        /// selected row stays highlighted while focus is on OK.
        /// </summary>
        private readonly ListView listMappings = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        public MappingFileBaseInfo SelectedRow { get; private set; }

        public SelectExistingMappingForm(string title, string message, MappingFileBaseInfo[] mappings)
        {
            Text = title;
            Icon = VxIconProvider.GetIcon();
            StartPosition = FormStartPosition.CenterParent;
            Width = 640;
            Height = 360;

            listMappings.Columns.Add(Translation.Txt(CLASS_NAME, "columnCatalog", "Catalog"), 150);
            listMappings.Columns.Add(Translation.Txt(CLASS_NAME, "columnTemplate", "Template"), 150);
            listMappings.Columns.Add(Translation.Txt(CLASS_NAME, "columnModified", "Modified"), 120);
            listMappings.Columns.Add(Translation.Txt(CLASS_NAME, "columnFile", "File"), 200);
            // A null array is treated as an empty one.
            foreach (var mapping in mappings ?? new MappingFileBaseInfo[0])
            {
                // ModificationDate is shown in the current culture's format.
                listMappings.Items.Add(new ListViewItem(new[] { mapping.CatalogName, mapping.TemplateName, mapping.ModificationDate.ToString(), mapping.FilePath }) { Tag = mapping });
            }
            listMappings.DoubleClick += (s, e) => Accept();

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var btnCancel = new Button { Text = Translation.Txt(CLASS_NAME, "btnCancel", "Cancel"), DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = Translation.Txt(CLASS_NAME, "btnOk", "OK") };
            btnOk.Click += (s, e) => Accept();
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            CancelButton = btnCancel;

            // Docked controls added later take their edge first. The buttons take the bottom and
            // the label the top, and the list, added first, fills the space left between them.
            Controls.Add(listMappings);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = message, Height = 24 });
            Controls.Add(buttons);
        }

        private void Accept()
        {
            // With nothing selected this sets SelectedRow to null and leaves DialogResult
            // unchanged, so the dialog stays open.
            SelectedRow = listMappings.SelectedItems.Cast<ListViewItem>().Select(x => x.Tag as MappingFileBaseInfo).FirstOrDefault();
            if (SelectedRow != null)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
