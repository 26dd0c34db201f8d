/*
 * Lists the keys that had to be shortened, one row per entry with four columns (object type,
 * field, full key, shortened key). The dialog only reports: nothing in the list can be edited, and
 * its single OK button closes it with DialogResult.OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;

namespace TORLATIX.Core
{
    /// <summary>
    /// Shown by AutoNamingControl after a key regeneration that had to shorten keys: each shortened
    /// value with its object type and field, before and after.
    /// </summary>
    public class AutoNamingDuplicatedKeysDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.Core.AutoNamingDuplicatedKeysDialog";

        public AutoNamingDuplicatedKeysDialog(List<TruncatedKeyData> truncatedKeys)
        {
            Text = Translation.Txt(CLASS_NAME, "Title", "Shortened keys");
            ClientSize = new Size(640, 360);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;

            var info = new Label
            {
                Dock = DockStyle.Top,
                Height = 36,
                Text = Translation.Txt(CLASS_NAME, "Info", "These keys were longer than their field allows and were shortened:")
            };
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
            list.Columns.Add(Translation.Txt(CLASS_NAME, "ItemType", "Object"), 120);
            list.Columns.Add(Translation.Txt(CLASS_NAME, "Field", "Field"), 120);
            list.Columns.Add(Translation.Txt(CLASS_NAME, "Value", "Key"), 190);
            list.Columns.Add(Translation.Txt(CLASS_NAME, "TrimmedValue", "Shortened key"), 190);
            // Rows follow the order of the given list, and an empty list gives an empty table; the
            // list must not be null, since foreach is run on it directly.
            foreach (var key in truncatedKeys)
                list.Items.Add(new ListViewItem(new[] { key.ItemType, key.Field, key.Value, key.TrimmedValue }));

            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            var ok = new Button { Text = Translation.Txt(CLASS_NAME, "OK", "OK"), DialogResult = DialogResult.OK, Size = new Size(85, 28), Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            // The button sits 8 pixels from the right edge of the panel's width at this point. Its
            // right anchor keeps that margin once the docked panel widens to the form.
            ok.Location = new Point(buttons.Width - ok.Width - 8, 6);
            buttons.Controls.Add(ok);
            // OK is both the accept and the cancel button, so Enter and Esc also close the dialog
            // with DialogResult.OK.
            AcceptButton = CancelButton = ok;

            // The Fill control is added first because docking lays controls out from the last
            // added. The bottom panel and top label take their space first, and the list gets the
            // rest.
            Controls.Add(list);
            Controls.Add(info);
            Controls.Add(buttons);
        }
    }
}
