using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// What a node of a BasePropertyPage stands for: its section, its key and value (key nodes and value nodes), and
    /// the error text when a value could not be written.
    /// </summary>
    public class BasePropertyEventArgs : EventArgs
    {
        public BasePropertyEventArgs(string section, string key, string value, string message = null)
        {
            Section = section;
            Key = key;
            Value = value;
            Message = message;
        }

        public string Section { get; }
        public string Key { get; }
        public string Value { get; }
        public string Message { get; }
    }

    /// <summary>
    /// Shows a configuration (BaseConfig) as a tree: its sections, their keys and each key's value. Selecting a
    /// section or key node raises SectionNodeSelected / KeyNodeSelected; a value node is edited in place
    /// (EditNodeSelected when the edit begins), and the edited value is written back with the key's own control
    /// flags and the configuration saved; a failed write raises NodeError and keeps the old value.
    /// The preset steps run in the order BeforePreset, Preset, AfterPreset; BuildTree fills the tree from DataSource.
    /// </summary>
    public class BasePropertyPage : UserControl
    {
        private const string SECTION_COLUMN = "INI_Section";
        private const string KEY_COLUMN = "INI_Key";
        private const string CONTROL_COLUMN = "INI_Control";

        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, LabelEdit = true, HideSelection = false };
        private string _title;

        public event EventHandler<BasePropertyEventArgs> SectionNodeSelected;
        public event EventHandler<BasePropertyEventArgs> KeyNodeSelected;
        public event EventHandler<BasePropertyEventArgs> EditNodeSelected;
        public event EventHandler<BasePropertyEventArgs> NodeError;

        public BasePropertyPage()
        {
            Controls.Add(_tree);
            _tree.AfterSelect += Tree_AfterSelect;
            _tree.BeforeLabelEdit += Tree_BeforeLabelEdit;
            _tree.AfterLabelEdit += Tree_AfterLabelEdit;
        }

        /// <summary>The configuration shown.</summary>
        public BaseConfig DataSource { get; set; }

        /// <summary>Called after the selected node changed (the designer may leave it null).</summary>
        public EventHandler AdvancedList_SelectedIndexChanged { get; set; }

        /// <summary>Names the tree's root after the dialog's title and holds the tree's drawing until AfterPreset.</summary>
        public void BeforePreset(string title)
        {
            _title = title;
            _tree.BeginUpdate();
        }

        /// <summary>Clears the tree.</summary>
        public void Preset()
        {
            _tree.Nodes.Clear();
        }

        public void AfterPreset()
        {
            _tree.EndUpdate();
        }

        /// <summary>Fills the tree from DataSource: one node per section, below it its keys, below each key its value.</summary>
        public void BuildTree()
        {
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            var root = _tree.Nodes.Add(string.IsNullOrEmpty(_title) ? "Configuration" : _title);
            var table = DataSource?.DataSource;
            if (table != null && table.Columns.Contains(SECTION_COLUMN))
            {
                var sections = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (DataRow row in table.Rows)
                    if (row.RowState != DataRowState.Deleted && row[SECTION_COLUMN] is string section)
                        sections.Add(section);
                foreach (var section in sections)
                {
                    var sectionNode = root.Nodes.Add(section);
                    sectionNode.Tag = new BasePropertyEventArgs(section, null, null);
                    foreach (var pair in DataSource.GetAllKeys(section, false))
                    {
                        var keyNode = sectionNode.Nodes.Add(pair.Key);
                        keyNode.Tag = new BasePropertyEventArgs(section, pair.Key, null);
                        var value = Convert.ToString(pair.Value);
                        keyNode.Nodes.Add(new TreeNode(value) { Tag = new BasePropertyEventArgs(section, pair.Key, value) });
                    }
                }
            }
            root.Expand();
            _tree.EndUpdate();
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is BasePropertyEventArgs args)
            {
                if (args.Key == null)
                    SectionNodeSelected?.Invoke(this, args);
                else if (args.Value == null)
                    KeyNodeSelected?.Invoke(this, args);
            }
            AdvancedList_SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Tree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Only values are edited; sections and keys keep their names.
            if (!(e.Node.Tag is BasePropertyEventArgs args) || args.Value == null)
            {
                e.CancelEdit = true;
                return;
            }
            EditNodeSelected?.Invoke(this, args);
        }

        private void Tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label == null || !(e.Node.Tag is BasePropertyEventArgs args) || DataSource == null)
                return;
            try
            {
                DataSource.Set(args.Section, args.Key, KeyControl(args.Section, args.Key), e.Label);
                DataSource.Save();
                e.Node.Tag = new BasePropertyEventArgs(args.Section, args.Key, e.Label);
            }
            catch (Exception ex)
            {
                e.CancelEdit = true;
                NodeError?.Invoke(this, new BasePropertyEventArgs(args.Section, args.Key, args.Value, ex.Message));
            }
        }

        /// <summary>The control flags the key is stored with (without the written-by-Set mark), so an edit stays in its scope.</summary>
        private ConfigControl KeyControl(string section, string key)
        {
            foreach (DataRow row in DataSource.DataSource.Rows)
            {
                if (row.RowState != DataRowState.Deleted
                    && string.Equals(row[SECTION_COLUMN] as string, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(row[KEY_COLUMN] as string, key, StringComparison.OrdinalIgnoreCase))
                    return (ConfigControl)(CoreLib.ToInt(row[CONTROL_COLUMN], 0) & 65535);
            }
            return ConfigControl.None;
        }
    }
}
