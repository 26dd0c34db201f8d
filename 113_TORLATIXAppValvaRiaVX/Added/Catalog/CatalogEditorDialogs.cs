// The catalog editor's dialogs (declared nowhere; written from their callers in NewCatalogEditor): choosing a
// catalog of the catalog directory (open, delete, copy a component), a new catalog's keys, the export target
// and the about box.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    /// <summary>
    /// The catalogs of the system database's catalog directory in a list; CatalogDirectory is the chosen one.
    /// Shown with ShowMode.DELETE_MODE, OK marks the chosen catalog deleted in the directory.
    /// </summary>
    public class CatalogEditorOpen : BaseDialog
    {
        private readonly ListView m_list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private ShowMode m_mode;

        public CatalogEditorOpen(string title)
            : this(title, null)
        {
        }

        public CatalogEditorOpen(string title, ConnectionInfo defaultCatalogInfo)
            : base(title)
        {
            DefaultCatalogInfo = defaultCatalogInfo;
            m_list.Columns.Add("Key", 250);
            m_list.Columns.Add("Version", 100);
            m_list.Columns.Add("Description", 400);
            // A double click on a row works like OK: it runs Accept and then closes the modal
            // dialog with OK. With no row selected, a double click does nothing.
            m_list.DoubleClick += (s, e) => { if (CatalogDirectory != null) { Accept(); DialogResult = DialogResult.OK; } };
            midPanel.Controls.Add(m_list);
        }

        /// <summary>The connection of the catalog database the catalogs are kept in.</summary>
        public ConnectionInfo DefaultCatalogInfo { get; set; }

        /// <summary>
        /// This is the Tag of the selected row, filled in by ShowDialog. It is null when nothing is
        /// selected, which Accept and the double-click handler both check for.
        /// </summary>
        public CATDIR CatalogDirectory => m_list.SelectedItems.Count > 0 ? (CATDIR)m_list.SelectedItems[0].Tag : null;

        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            // The mode is kept so that Accept, which runs later from OK or a double click, knows
            // whether this showing is a delete.
            m_mode = showMode;
            // The list is refilled on every showing, so a catalog deleted in an earlier
            // delete-mode showing no longer appears.
            m_list.Items.Clear();
            // Only directory entries with no CDIR_Deleted date are listed. Each row shows key,
            // version and description and carries its CATDIR in Tag.
            foreach (CATDIR dir in TORLATIXCommon.Application.Environment.SystemDatabase.CATDIRS(null, "T0.CDIR_Key", 0, 0).Where(d => d.CDIR_Deleted == null))
                m_list.Items.Add(new ListViewItem(new[] { dir.CDIR_Key, dir.CDIR_Version, dir.CDIR_Description }) { Tag = dir });
            // The first catalog is preselected, so CatalogDirectory is never null while the list
            // has entries.
            if (m_list.Items.Count > 0) m_list.Items[0].Selected = true;
            return base.ShowDialog(showMode, presetMode, config);
        }

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            Accept();
        }

        private void Accept()
        {
            CATDIR dir = CatalogDirectory;
            // Outside delete mode nothing happens here, and the selection is only read back
            // through CatalogDirectory. Without a selection nothing is deleted either.
            if ((m_mode & ShowMode.DELETE_MODE) == 0 || dir == null) return;
            if (VXMessageBox.Show("Delete the catalog [" + dir.CDIR_Key + "]?", Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                // Answering No clears the dialog result. In WinForms this keeps the modal form
                // open, so the user can choose another catalog.
                DialogResult = DialogResult.None;
                return;
            }
            // The catalog is not removed. Its directory entry gets the current time as its
            // deletion mark, and the filter in ShowDialog hides it from then on.
            dir.CDIR_Deleted = DateTime.Now;
            // The mark is written through the system database's entity context, the same context
            // ShowDialog read the directory from.
            TORLATIXCommon.Application.Environment.SystemDatabase.Entity.SaveChanges();
        }
    }

    /// <summary>Chooses the catalog a component (Component: 1 profiles, 2 list classes) is copied from.</summary>
    public class CatalogEditorCopyComponent : CatalogEditorOpen
    {
        /// <summary>
        /// No default catalog connection is passed in, so DefaultCatalogInfo starts as null.
        /// </summary>
        public CatalogEditorCopyComponent(string title)
            : base(title)
        {
        }

        public int Component { get; set; }
    }

    /// <summary>The keys of a new catalog: OK writes them into the NewCatalog columns (CAT_*) and the NewProfile columns (PRO_*).</summary>
    public class CatalogEditorNew : BaseDialog
    {
        /// <summary>
        /// Country, language and object type start with preset values. Base type, custom type and
        /// description start empty.
        /// </summary>
        private readonly TextBox m_country = new TextBox { Text = "CH" };
        private readonly TextBox m_language = new TextBox { Text = "D" };
        private readonly TextBox m_baseType = new TextBox();
        private readonly TextBox m_customType = new TextBox();
        private readonly TextBox m_objectType = new TextBox { Text = "SEC" };
        private readonly TextBox m_description = new TextBox();

        public CatalogEditorNew(string title)
            : base(title)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            foreach (var pair in new[] { ("Country", m_country), ("Language", m_language), ("Base type", m_baseType), ("Custom type", m_customType), ("Object type", m_objectType), ("Description", m_description) })
            {
                table.Controls.Add(new Label { Text = pair.Item1, AutoSize = true });
                pair.Item2.Width = 300;
                table.Controls.Add(pair.Item2);
            }
            midPanel.Controls.Add(table);
        }

        public List<CatalogColumn> NewCatalog { get; set; }

        public List<CatalogColumn> NewProfile { get; set; }

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            // Lookups ignore case, so a column named CAT_COUNTRY still matches "Country".
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Country", m_country.Text },
                { "Language", m_language.Text },
                { "BaseType", m_baseType.Text },
                // A custom type's underscores would split the catalog name's keys.
                { "CustomType", m_customType.Text.Replace('_', '-') },
                { "ObjectType", m_objectType.Text },
                { "Description", m_description.Text }
            };
            // The catalog and profile columns are filled in one pass. A list that was never set
            // counts as empty.
            foreach (CatalogColumn column in (NewCatalog ?? new List<CatalogColumn>()).Concat(NewProfile ?? new List<CatalogColumn>()))
            {
                // The field name is everything after the first underscore: "CAT_Country" gives
                // "Country" and "PRO_CustomType" gives "CustomType". A name with no underscore is
                // used whole, because IndexOf returns -1 and -1 + 1 = 0. A name like
                // "CAT_Object_Type" gives "Object_Type", which matches no key.
                string field = column.Name.Substring(column.Name.IndexOf('_') + 1);
                // Only non-empty entries overwrite a column's value. A box left empty keeps
                // whatever value the column already had.
                if (values.TryGetValue(field, out object value) && !string.IsNullOrEmpty(value as string)) column.Value = value;
            }
        }
    }

    /// <summary>
    /// Where a catalog is exported to: an XML file in a target folder (schema version, encrypted or not), or
    /// another (SQLite) database file.
    /// </summary>
    public class CatalogEditorExport : BaseDialog
    {
        /// <summary>
        /// These controls are public fields, so the dialog's caller reads the chosen format,
        /// version and options straight from them.
        /// </summary>
        public RadioButton radioXml = new RadioButton { Text = "XML file, into the folder:", Checked = true, AutoSize = true };
        public TextBox textTargetFolder = new TextBox { Width = 400 };
        public RadioButton radioVersion1 = new RadioButton { Text = "Version 1 (VX_Catalog.xsd)", AutoSize = true };
        public RadioButton radioVersion2 = new RadioButton { Text = "Version 2", AutoSize = true };
        /// <summary>
        /// Version 3 is checked at the start, so one schema version is always chosen.
        /// </summary>
        public RadioButton radioVersion3 = new RadioButton { Text = "Version 3", Checked = true, AutoSize = true };
        public RadioButton radioWCCAT = new RadioButton { Text = "WCCAT.xsd", AutoSize = true };
        public CheckBox checkEncrypt = new CheckBox { Text = "Encrypt", AutoSize = true };
        public RadioButton radioOther = new RadioButton { Text = "Other database (file):", AutoSize = true };
        public CheckBox checkIgnoreTimeStamps = new CheckBox { Text = "Ignore time stamps", AutoSize = true };
        private readonly TextBox m_path = new TextBox { Width = 400 };

        public CatalogEditorExport(string title)
            : base(title)
        {
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            var versions = new FlowLayoutPanel { AutoSize = true };
            // WinForms groups radio buttons by their parent container. The four version buttons
            // sit in their own panel, so they form one group, and XML versus other database forms
            // a separate group in the outer flow panel.
            versions.Controls.AddRange(new Control[] { radioVersion1, radioVersion2, radioVersion3, radioWCCAT });
            var browse = new Button { Text = "..." };
            browse.Click += (s, e) =>
            {
                // The filter is made of description|pattern pairs: SQLite files first, then all
                // files.
                using (var dialog = new SaveFileDialog { Filter = "SQLite (*.db3;*.sqlite)|*.db3;*.sqlite|*.*|*.*" })
                    if (dialog.ShowDialog(this) == DialogResult.OK) { m_path.Text = dialog.FileName; radioOther.Checked = true; }
            };
            flow.Controls.AddRange(new Control[] { radioXml, textTargetFolder, versions, checkEncrypt, radioOther, m_path, browse, checkIgnoreTimeStamps });
            midPanel.Controls.Add(flow);
        }

        /// <summary>The other database's connection (null until a file is chosen).</summary>
        public ConnectionInfo ExportCatalogInfo { get; set; }

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            // The connection is built only when the other database is chosen and a path has been
            // entered. Otherwise ExportCatalogInfo keeps its previous value, which is null unless
            // it was set from outside. The path may also be typed in by hand.
            if (radioOther.Checked && !string.IsNullOrEmpty(m_path.Text))
                ExportCatalogInfo = new ConnectionInfo(DatabaseType.SQLite) { ServerOrPath = m_path.Text };
        }
    }

    /// <summary>The program's name, version and copyright.</summary>
    public class CatalogEditorAbout : BaseDialog
    {
        public CatalogEditorAbout(string title)
            : base(title)
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            string copyright = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;
            midPanel.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = TORLATIXCommon.Application.Title + Environment.NewLine + title + Environment.NewLine + assembly.GetName().Version + Environment.NewLine + copyright
            });
            // An information box needs only OK.
            ButtonCancelVisible = false;
        }
    }

    /// <summary>The catalog editor's settings (section [CatalogEditor]: Delete, Logging, View, Parameter, Load, Save), one ';' list each.</summary>
    public class CatalogEditorProperties : BaseDialog
    {
        private readonly string m_section;
        private readonly string[] m_keys;
        private readonly Dictionary<string, TextBox> m_values = new Dictionary<string, TextBox>();
        private BaseConfig m_config;

        /// <summary>
        /// This is the catalog editor's own section and keys. Each key gets a labelled box, in this
        /// order.
        /// </summary>
        public CatalogEditorProperties(string title)
            : this(title, "[CatalogEditor]", "Delete", "Logging", "View", "Parameter", "Load", "Save")
        {
        }

        /// <summary>
        /// The constructor is protected, so a derived dialog can edit another section with other
        /// keys through the same table and the same load and save.
        /// </summary>
        protected CatalogEditorProperties(string title, string section, params string[] keys)
            : base(title)
        {
            m_section = section;
            m_keys = keys;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            foreach (string key in keys)
            {
                table.Controls.Add(new Label { Text = key, AutoSize = true });
                var box = new TextBox { Width = 400 };
                // Each box is found again by its key when the dialog is shown and when OK is
                // pressed.
                m_values[key] = box;
                table.Controls.Add(box);
            }
            midPanel.Controls.Add(table);
        }

        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            // The config is remembered because OK writes back into the same object.
            m_config = config;
            if (config != null)
                foreach (string key in m_keys)
                    m_values[key].Text = string.Join(";", config.Get(m_section, key, null, true, true).Select(v => Convert.ToString(v)));
            return base.ShowDialog(showMode, presetMode, config);
        }

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            // A dialog shown without a config has nowhere to save, so OK changes nothing.
            if (m_config == null) return;
            foreach (string key in m_keys)
                m_config.Set(m_section, key, ConfigControl.None, m_values[key].Text.Split(';').Cast<object>().ToArray());
        }
    }

    /// <summary>
    /// This is the same about box as CatalogEditorAbout, under the rehabilitation editor's type
    /// name.
    /// </summary>
    public class RehabEditorAbout : CatalogEditorAbout
    {
        public RehabEditorAbout(string title)
            : base(title)
        {
        }
    }

    /// <summary>The fields of the section and node observations (the columns a catalog's parameters are stored in), with their type and length.</summary>
    public class CatalogEditorTest : Form
    {
        /// <summary>
        /// This is a plain form, not a BaseDialog, so it is shown without OK or Cancel buttons.
        /// </summary>
        public CatalogEditorTest()
        {
            Text = "Catalog Editor - Check Columns";
            Size = new Size(700, 500);
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add("Table", 80);
            list.Columns.Add("Field", 250);
            list.Columns.Add("Type", 120);
            list.Columns.Add("Length", 80);
            // The properties of SECOBS and NODOBS are taken from the WCUSER schema and sorted by
            // name within each table.
            foreach (string table in new[] { "SECOBS", "NODOBS" })
                foreach (UniSchemaProperty prop in DataDescriptor.SchemaWCUSER.GetSchemaObject(table).SchemaProperties.OrderBy(p => p.Name))
                    list.Items.Add(new ListViewItem(new[] { table, prop.Name, prop.DataTypeName, prop.TextMaxLength > 0 ? prop.TextMaxLength.ToString() : string.Empty }));
            Controls.Add(list);
        }
    }
}
