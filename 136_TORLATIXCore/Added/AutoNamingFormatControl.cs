/*
 * Edits an auto naming model through a two-column grid of labelled rows: one combo for the format,
 * one for the format used when a key would be empty, and five text boxes for custom key and asset
 * number formats. ShowModel copies the model into the controls, and the event handlers copy user
 * changes back into it. The m_showing flag separates the two directions, so that ShowModel's own
 * assignments are not written back. Picking a format also re-runs ShowModel, which makes the text
 * boxes editable only for Custom.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.Core
{
    /// <summary>
    /// Edits an AutoNamingFormatsModel: the format picked from the presets or Custom, and the key and asset
    /// number formats of sections, laterals and nodes. A preset shows its format texts read-only; Custom lets
    /// them be typed (a text with data fields in braces). With ShowDefaultIfEmptyOptions the format used when
    /// a key would come out empty is offered too.
    /// </summary>
    public class AutoNamingFormatControl : UserControl
    {
        /// <summary>
        /// Section name under which Translation.Txt looks up the row labels.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.Core.AutoNamingFormatControl";

        private readonly ComboBox cboFormat = NewCombo();
        /// <summary>
        /// Offers only the preset formats, because Custom is filtered out when its items are added.
        /// </summary>
        private readonly ComboBox cboDefaultIfEmpty = NewCombo();
        /// <summary>
        /// Kept so that ShowDefaultIfEmptyOptions can hide this label together with its combo.
        /// </summary>
        private readonly Label lblDefaultIfEmpty;
        private readonly TextBox txtSectionKey = new TextBox();
        private readonly TextBox txtSectionAssetNumber = new TextBox();
        private readonly TextBox txtLateralKey = new TextBox();
        private readonly TextBox txtLateralAssetNumber = new TextBox();
        private readonly TextBox txtNodeKey = new TextBox();
        /// <summary>
        /// May be null, in which case ShowModel disables both combos and clears the boxes.
        /// </summary>
        private AutoNamingFormatsModel m_model;
        /// <summary>
        /// True while ShowModel writes into the controls; without it, setting
        /// cboFormat.SelectedItem would fire its handler and call ShowModel again from inside
        /// ShowModel.
        /// </summary>
        private bool m_showing;

        public AutoNamingFormatControl()
        {
            // The grid fills across two columns, so each AddRow call puts its label in column 0,
            // sized to the text, and its control in column 1, which takes the rest of the width.
            var layout = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(layout, Translation.Txt(CLASS_NAME, "lblFormat", "Auto naming:"), cboFormat);
            lblDefaultIfEmpty = AddRow(layout, Translation.Txt(CLASS_NAME, "lblDefaultIfEmpty", "If empty:"), cboDefaultIfEmpty);
            AddRow(layout, Translation.Txt(CLASS_NAME, "lblSectionKey", "Section key:"), txtSectionKey);
            AddRow(layout, Translation.Txt(CLASS_NAME, "lblSectionAssetNumber", "Section asset number:"), txtSectionAssetNumber);
            AddRow(layout, Translation.Txt(CLASS_NAME, "lblLateralKey", "Lateral key:"), txtLateralKey);
            AddRow(layout, Translation.Txt(CLASS_NAME, "lblLateralAssetNumber", "Lateral asset number:"), txtLateralAssetNumber);
            AddRow(layout, Translation.Txt(CLASS_NAME, "lblNodeKey", "Node key:"), txtNodeKey);
            Controls.Add(layout);

            // One item per enum value, in enum order; both combos hold the same item objects.
            var formats = Enum.GetValues(typeof(AutoNaming.AutoNameFormat)).Cast<AutoNaming.AutoNameFormat>()
                .Select(f => new FormatItem(f)).ToArray();
            cboFormat.Items.AddRange(formats);
            cboDefaultIfEmpty.Items.AddRange(formats.Where(f => f.Format != AutoNaming.AutoNameFormat.Custom).ToArray());
            // After the format is stored as its int, ShowModel runs again so that the boxes turn
            // editable exactly when Custom was picked.
            cboFormat.SelectedIndexChanged += (s, e) => { if (!m_showing && m_model != null) { m_model.AutoNamingFormat = (int)((FormatItem)cboFormat.SelectedItem).Format; ShowModel(); } };
            cboDefaultIfEmpty.SelectedIndexChanged += (s, e) => { if (!m_showing && m_model != null) m_model.DefaultIfEmptyAutoNamingFormat = (int)((FormatItem)cboDefaultIfEmpty.SelectedItem).Format; };
            // Edit drops the typed text unless the model's format is Custom.
            txtSectionKey.TextChanged += (s, e) => Edit(m => m.SectionCustomKey = txtSectionKey.Text);
            txtSectionAssetNumber.TextChanged += (s, e) => Edit(m => m.SectionCustomAssetNumber = txtSectionAssetNumber.Text);
            txtLateralKey.TextChanged += (s, e) => Edit(m => m.LateralCustomKey = txtLateralKey.Text);
            txtLateralAssetNumber.TextChanged += (s, e) => Edit(m => m.LateralCustomAssetNumber = txtLateralAssetNumber.Text);
            txtNodeKey.TextChanged += (s, e) => Edit(m => m.NodeCustomKey = txtNodeKey.Text);
            ShowDefaultIfEmptyOptions = true;
            // There is no model yet at this point, so the combos start disabled and the boxes
            // start empty.
            ShowModel();
        }

        /// <summary>The formats edited; the control writes the user's choices into it.</summary>
        public AutoNamingFormatsModel Model
        {
            get { return m_model; }
            set
            {
                m_model = value;
                ShowModel();
            }
        }

        public bool ShowDefaultIfEmptyOptions
        {
            get { return cboDefaultIfEmpty.Visible; }
            set { cboDefaultIfEmpty.Visible = lblDefaultIfEmpty.Visible = value; }
        }

        private void Edit(Action<AutoNamingFormatsModel> apply)
        {
            // For example, with a preset stored in AutoNamingFormat, a text change is not applied
            // to the model.
            if (!m_showing && m_model != null && m_model.AutoNamingFormat == (int)AutoNaming.AutoNameFormat.Custom)
                apply(m_model);
        }

        private void ShowModel()
        {
            m_showing = true;
            bool custom = m_model != null && m_model.AutoNamingFormat == (int)AutoNaming.AutoNameFormat.Custom;
            cboFormat.Enabled = cboDefaultIfEmpty.Enabled = m_model != null;
            // FirstOrDefault gives null when the model is null or holds an int that matches no
            // enum value, which leaves the combo with nothing selected.
            cboFormat.SelectedItem = cboFormat.Items.Cast<FormatItem>().FirstOrDefault(f => m_model != null && (int)f.Format == m_model.AutoNamingFormat);
            // A stored Custom value also ends up with nothing selected here, since this combo has
            // no Custom item.
            cboDefaultIfEmpty.SelectedItem = cboDefaultIfEmpty.Items.Cast<FormatItem>().FirstOrDefault(f => m_model != null && (int)f.Format == m_model.DefaultIfEmptyAutoNamingFormat);
            // With no model, null is assigned and the box shows empty text.
            txtSectionKey.Text = m_model?.SectionCustomKey;
            txtSectionAssetNumber.Text = m_model?.SectionCustomAssetNumber;
            txtLateralKey.Text = m_model?.LateralCustomKey;
            txtLateralAssetNumber.Text = m_model?.LateralCustomAssetNumber;
            txtNodeKey.Text = m_model?.NodeCustomKey;
            foreach (var box in new[] { txtSectionKey, txtSectionAssetNumber, txtLateralKey, txtLateralAssetNumber, txtNodeKey })
                box.ReadOnly = !custom;
            m_showing = false;
        }

        private static ComboBox NewCombo()
        {
            // DropDownList allows no typed text, so SelectedItem is always one of the FormatItems
            // or null.
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        }

        private static Label AddRow(TableLayoutPanel layout, string text, Control control)
        {
            var label = new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) };
            control.Dock = DockStyle.Fill;
            layout.Controls.Add(label);
            layout.Controls.Add(control);
            return label;
        }

        /// <summary>
        /// Wraps a format so that the combo, which shows each item's ToString, displays the
        /// format's text rather than the enum name.
        /// </summary>
        private sealed class FormatItem
        {
            public FormatItem(AutoNaming.AutoNameFormat format) { Format = format; }
            public AutoNaming.AutoNameFormat Format { get; }
            public override string ToString() { return AutoNaming.GetAutoNameFormatText(Format); }
        }
    }
}
