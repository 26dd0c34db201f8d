/*
 * A dialog that edits the [MetaDBEditor] settings. ShowDialog stores the mode and the config, and
 * LoadFromConfig sets each control from the value array of its key, reading by position. On OK
 * each key's array is written back in the same positions. The config is saved only in
 * ApplyPresetsAndSave mode. Without a config the dialog shows its defaults, and OK writes nothing.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.App.ValvaRia.MetaDB
{
    /// <summary>
    /// The program properties (File > Properties): the [MetaDBEditor] keys the main form reads in
    /// InitializeSettings, each written back with its values in the order read there.
    /// </summary>
    public class MetaDBProperties : BaseDialog
    {
        /// <summary>
        /// Passed to Translation.Txt with each text key and its English text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.MetaDB.MetaDBProperties";
        /// <summary>
        /// The brackets are part of the section name that is passed to Get and Set.
        /// </summary>
        private const string SECTION = "[MetaDBEditor]";

        /// <summary>
        /// Stacks the controls in one column without wrapping, and scrolls once they are taller
        /// than the dialog.
        /// </summary>
        private readonly FlowLayoutPanel m_panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(8) };
        private readonly CheckBox m_dateTimeFilter = new CheckBox { AutoSize = true };
        private readonly RadioButton m_dateIso = new RadioButton { AutoSize = true };
        private readonly RadioButton m_dateTime = new RadioButton { AutoSize = true };
        private readonly RadioButton m_combosStandard = new RadioButton { AutoSize = true };
        private readonly RadioButton m_combosClever = new RadioButton { AutoSize = true };
        private readonly RadioButton m_combosOnDemand = new RadioButton { AutoSize = true };
        private readonly CheckBox m_loadOnDemand = new CheckBox { AutoSize = true };
        /// <summary>
        /// Limited to 1 to 1000000 rows with 1000 as the start value. LoadFromConfig keeps a stored
        /// count within this range.
        /// </summary>
        private readonly NumericUpDown m_loadAtOnce = new NumericUpDown { Minimum = 1, Maximum = 1000000, Value = 1000 };
        private readonly CheckBox m_allowSystemDirectory = new CheckBox { AutoSize = true };
        private readonly CheckBox m_autoObjectKey = new CheckBox { AutoSize = true };
        private readonly TextBox m_autoObjectKeyCaption = new TextBox { Width = 200 };
        private readonly CheckBox m_autoMetaKey = new CheckBox { AutoSize = true };
        private readonly TextBox m_autoMetaKeyCaption = new TextBox { Width = 200 };
        private readonly TextBox m_vxExecutable = new TextBox { Width = 360 };
        private readonly RadioButton m_vxLoadNever = new RadioButton { AutoSize = true };
        private readonly RadioButton m_vxLoadOnce = new RadioButton { AutoSize = true };
        private readonly RadioButton m_vxLoadAlways = new RadioButton { AutoSize = true };

        /// <summary>
        /// Only the texts and the layout are built here. The values are filled in by ShowDialog
        /// through LoadFromConfig.
        /// </summary>
        public MetaDBProperties(string title)
            : base(title)
        {
            TopTitle = title;
            Width = 480;
            Height = 640;
            m_dateTimeFilter.Text = Translation.Txt(CLASS_NAME, "TxtDateTimeFilter", "Filter by date/time columns");
            m_dateIso.Text = Translation.Txt(CLASS_NAME, "TxtDateIso", "Dates as ISO (yyyy-MM-dd)");
            m_dateTime.Text = Translation.Txt(CLASS_NAME, "TxtDateTime", "Dates as date/time");
            m_combosStandard.Text = Translation.Txt(CLASS_NAME, "TxtCombosStandard", "Filter lists as standard combo boxes");
            m_combosClever.Text = Translation.Txt(CLASS_NAME, "TxtCombosClever", "Filter lists as clever combo boxes (slower)");
            m_combosOnDemand.Text = Translation.Txt(CLASS_NAME, "TxtCombosOnDemand", "Filter lists loaded on demand");
            m_loadOnDemand.Text = Translation.Txt(CLASS_NAME, "TxtLoadOnDemand", "Load the index on demand, rows at once:");
            m_allowSystemDirectory.Text = Translation.Txt(CLASS_NAME, "TxtAllowSystemDirectory", "Allow indexing from the system directory");
            m_autoObjectKey.Text = Translation.Txt(CLASS_NAME, "TxtAutoObjectKey", "Automatic object key column, caption:");
            m_autoMetaKey.Text = Translation.Txt(CLASS_NAME, "TxtAutoMetaKey", "Automatic meta key column, caption:");
            m_vxLoadNever.Text = Translation.Txt(CLASS_NAME, "TxtVxLoadNever", "Do not start ValvaRia VX");
            m_vxLoadOnce.Text = Translation.Txt(CLASS_NAME, "TxtVxLoadOnce", "Start ValvaRia VX once");
            m_vxLoadAlways.Text = Translation.Txt(CLASS_NAME, "TxtVxLoadAlways", "Start ValvaRia VX always");

            // The order of this array is the top-to-bottom order of the controls in the dialog.
            m_panel.Controls.AddRange(new Control[]
            {
                m_dateTimeFilter, Group(m_dateIso, m_dateTime),
                Group(m_combosStandard, m_combosClever, m_combosOnDemand),
                m_loadOnDemand, m_loadAtOnce, m_allowSystemDirectory,
                m_autoObjectKey, m_autoObjectKeyCaption, m_autoMetaKey, m_autoMetaKeyCaption,
                new Label { AutoSize = true, Text = Translation.Txt(CLASS_NAME, "TxtVxExecutable", "ValvaRia VX program:") },
                m_vxExecutable, Group(m_vxLoadNever, m_vxLoadOnce, m_vxLoadAlways)
            });
            midPanel.Controls.Add(m_panel);
        }

        /// <summary>
        /// Radio buttons in the same container exclude each other, so each group gets its own
        /// panel. That way the date, filter list and VX start choices are independent.
        /// </summary>
        private static Control Group(params RadioButton[] buttons)
        {
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            panel.Controls.AddRange(buttons);
            return panel;
        }

        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            // Stored before LoadFromConfig because Keys reads m_config, and the OK handler later
            // reads m_presetMode.
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;
            LoadFromConfig();
            return base.ShowDialog(showMode, presetMode, config);
        }

        private object[] Keys(string key)
        {
            // Gives an empty array when there is no config or the key yields null, so At can index
            // without a null check.
            return m_config?.Get(SECTION, key, null, true, true, false, false) ?? new object[0];
        }

        private static object At(object[] keys, int index)
        {
            // A position beyond the stored values gives null, which the callers pass on to CoreLib
            // conversions.
            return keys.Length > index ? keys[index] : null;
        }

        private void LoadFromConfig()
        {
            // DateTimeFilter holds three positions: 0 is the filter, 1 is ISO and 2 is date/time.
            // Position 1 is not read, because ISO is set as the opposite of position 2. For
            // example, {true, true, false} gives the filter on with ISO dates.
            object[] keys = Keys("DateTimeFilter");
            m_dateTimeFilter.Checked = CoreLib.ToBool(At(keys, 0));
            m_dateTime.Checked = CoreLib.ToBool(At(keys, 2));
            m_dateIso.Checked = !m_dateTime.Checked;

            keys = Keys("FilterCombos");
            // On demand is the default, and each later true position replaces the choice. The last
            // true position wins, so {true, false, true} ends on on demand.
            m_combosOnDemand.Checked = true;
            if (CoreLib.ToBool(At(keys, 0))) m_combosStandard.Checked = true;
            if (CoreLib.ToBool(At(keys, 1))) m_combosClever.Checked = true;
            if (CoreLib.ToBool(At(keys, 2))) m_combosOnDemand.Checked = true;

            keys = Keys("LoadStrategy");
            // Position 0 is written on OK but never read here; on demand comes from position 1.
            m_loadOnDemand.Checked = CoreLib.ToBool(At(keys, 1));
            // A count above the maximum is cut down, for example 5000000 becomes 1000000. A zero,
            // a negative count or a missing position leaves the current value.
            if (CoreLib.ToInt(At(keys, 2)) > 0) m_loadAtOnce.Value = Math.Min(m_loadAtOnce.Maximum, CoreLib.ToInt(At(keys, 2)));

            m_allowSystemDirectory.Checked = CoreLib.ToBool(At(Keys("AllowSystemDirectory"), 0));

            keys = Keys("AutoCreate");
            // With no AutoCreate values the object key starts checked, and with fewer than three
            // the meta key does. For example, {false, "Obj"} gives the object key off and the meta
            // key on.
            m_autoObjectKey.Checked = keys.Length == 0 || CoreLib.ToBool(At(keys, 0));
            m_autoObjectKeyCaption.Text = At(keys, 1)?.ToString() ?? "";
            m_autoMetaKey.Checked = keys.Length < 3 || CoreLib.ToBool(At(keys, 2));
            m_autoMetaKeyCaption.Text = At(keys, 3)?.ToString() ?? "";

            keys = Keys("ValvaRiaVXLoad");
            // Position 0 is the VX program path, and position 1 (never) is not read. Never is the
            // default, and a true once and then a true always each replace it.
            m_vxExecutable.Text = At(keys, 0)?.ToString() ?? "";
            m_vxLoadNever.Checked = true;
            if (CoreLib.ToBool(At(keys, 2))) m_vxLoadOnce.Checked = true;
            if (CoreLib.ToBool(At(keys, 3))) m_vxLoadAlways.Checked = true;
        }

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            // Without a config OK changes no stored setting.
            if (m_config == null)
                return;
            m_config.Set(SECTION, "DateTimeFilter", ConfigControl.CheckBox, m_dateTimeFilter.Checked, m_dateIso.Checked, m_dateTime.Checked);
            m_config.Set(SECTION, "FilterCombos", ConfigControl.CheckBox, m_combosStandard.Checked, m_combosClever.Checked, m_combosOnDemand.Checked);
            // Position 0 is written as the opposite of on demand, the value that LoadFromConfig
            // skips.
            m_config.Set(SECTION, "LoadStrategy", ConfigControl.CheckBox, !m_loadOnDemand.Checked, m_loadOnDemand.Checked, (int)m_loadAtOnce.Value);
            m_config.Set(SECTION, "AllowSystemDirectory", ConfigControl.CheckBox, m_allowSystemDirectory.Checked);
            m_config.Set(SECTION, "AutoCreate", ConfigControl.CheckBox, m_autoObjectKey.Checked, m_autoObjectKeyCaption.Text, m_autoMetaKey.Checked, m_autoMetaKeyCaption.Text);
            m_config.Set(SECTION, "ValvaRiaVXLoad", ConfigControl.TextBox, m_vxExecutable.Text, m_vxLoadNever.Checked, m_vxLoadOnce.Checked, m_vxLoadAlways.Checked);
            // In the other preset modes the values are set in the config but not saved here.
            if (m_presetMode == PresetMode.ApplyPresetsAndSave)
                m_config.Save();
        }
    }
}
