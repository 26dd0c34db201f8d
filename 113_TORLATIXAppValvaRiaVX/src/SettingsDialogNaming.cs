/*
 * Edits one named naming convention: an ordered list of parts (fixed text, counter number,
 * date/time, GUID or field reference) that are joined into a file name or field value. The caller
 * sets NamingSection, NamingClass, NamingObject and NamingName, then calls ShowDialog with a
 * config. ShowDialog loads the part list, fills the type, field and counter choices, and shows the
 * parts in a check list above a composed example. Selecting a part loads it into the editors, and
 * editing an editor writes back into the list held by the loaded naming. OK hands that naming to
 * SetNaming, and the OnLoad flag plus numbered UpdateMatrix gates keep programmatic control
 * updates from writing back into the selected part.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;


namespace TORLATIX.App.ValvaRia.VX
{
    public class SettingsDialogNaming : BaseDialog
    {
        #region Constants

        /// <summary>
        /// Scope key for every Translation.Txt lookup in this dialog; each string is looked up
        /// under this name with its own key and an English fallback.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.SettingsDialogNaming";

        #endregion



        #region Variables

        /// <summary>
        /// Loaded from the config section in ShowDialog; the OK button hands the edited naming back
        /// to it through SetNaming.
        /// </summary>
        private NamingConvention m_convention;
        /// <summary>
        /// Naming picked by class, object and name; its Compose output fills the example box after
        /// each rebuild of the part list.
        /// </summary>
        private NamingConvention.Naming m_naming;

        /// <summary>
        /// The same list object as m_naming.Composition[m_namingName], so each edit here changes
        /// the loaded naming directly. Check-list rows are built in list order, so
        /// listComposition.SelectedIndex indexes this list.
        /// </summary>
        private List<NamingConvention.Composition> m_compositions;

        /// <summary>
        /// OnLoad suppresses every writing handler. The numbered gates are switched Off and On
        /// around programmatic updates and are checked as 2 list selection, 3 type write-back, 4
        /// text, 5 counter choice, 6 start, 7 stop, 8 step.
        /// </summary>
        private UpdateMatrix m_updateMatrix;

        /// <summary>
        /// Field choices as "TABLEKEY.Column" strings from MakeFieldLists, one array per table
        /// family; comboType_SelectedIndexChanged offers them according to NamingObject.
        /// </summary>
        private string[] m_projectFields;
        private string[] m_sectionFields;
        private string[] m_nodeFields;
        private string[] m_metaFields;

        /// <summary>
        /// Set through the public properties before ShowDialog; they select the config section, the
        /// naming and the composition key inside it.
        /// </summary>
        private string m_namingSection;
        private string m_namingClass;
        private string m_namingObject;
        private string m_namingName;

        #endregion



        #region Controls

        private System.ComponentModel.IContainer components;
        private Label labelText;
        private AdvancedCombo comboType;
        private Label labelType;
        private AdvancedCheckList listComposition;
        private TextBox textExample;
        private Label labelExample;
        private Label labelCounter;
        private NumericUpDown numericCounterStep;
        private Label labelCounterStep;
        private NumericUpDown numericCounterStop;
        private Label labelCounterStop;
        private NumericUpDown numericCounterStart;
        private Label labelCounterStart;
        private ComboBox comboText;
        private AdvancedCombo comboCounter;
        private Button buttonAdd;
        private Button buttonDelete;

        #endregion



        #region Executive methods

        /// <summary>
        /// Sets a translated default title; the overload below keeps the title passed to the base
        /// dialog.
        /// </summary>
        public SettingsDialogNaming() : base()
        {
            //
            // Required for Window Form Designer support
            //
            InitializeComponent();

            InitializeResources();

            Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtTitle", "Naming Convention");
        }

        public SettingsDialogNaming(string title)
            : base(title)
        {
            //
            // Required for Window Form Designer support
            //
            InitializeComponent();

            InitializeResources();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion



        #region Resources

        /// <summary>
        /// Runs after InitializeComponent, so anything set here overrides the designer values.
        /// </summary>
        private void InitializeResources()
        {
            this.SuspendLayout();
            //
            // SettingsDialogNaming
            //
            TopTitle = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtTopTile", "ValvaRia VX Naming Composer");
            TopRemarks = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Compose the file name or field content for objects.");
            TopLogo = global::ValvaRia.SharedResources.Resources.DialogIcon48x48("NamingComposer");
            Button2Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Counter");
            Button2Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "cmdNewCounter", "New Counter...");
            // The New Counter button is shown but stays disabled until the NUMBER part type is
            // chosen in comboType_SelectedIndexChanged.
            bottomPanel.S2Button.Enabled = false;
            bottomPanel.S2Button.Visible = true;
            ButtonOKText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "cmdOK", "OK");
            bottomPanel.OKButton.Enabled = true;
            ButtonCancelText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "cmdCancel", "Cancel");
            bottomPanel.CancelButton.Enabled = true;
            // Replaces the CheckOnClick = true that InitializeComponent assigns to the part list.
            listComposition.CheckOnClick = false;
            this.ResumeLayout(false);
        }

        #endregion



        #region ShowDialog methods

        /// <summary>
        /// Loads everything only when a config is passed; with null it opens the bare dialog. The
        /// naming properties must already be set, because they are read here to build the
        /// convention and look up the naming.
        /// </summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            if (config != null)
            {
                m_config = config;
                // Appends the naming name to the current title, e.g. "Naming Convention - [Name]".
                Title += " - [" + m_namingName + "]";
                m_convention = new NamingConvention(config, m_namingSection);
                m_naming = m_convention.GetNaming(m_namingClass, m_namingObject, m_namingName);
                // If the naming or its composition key is missing, the dialog still opens, with no
                // parts loaded and no UpdateMatrix created.
                if ((m_naming != null) && (m_naming.Composition.ContainsKey(m_namingName)))
                {
                    // OnLoad stays true through the whole setup, so filling the list and combos
                    // writes nothing back into the parts.
                    m_updateMatrix = new UpdateMatrix();
                    m_updateMatrix.OnLoad = true;
                    m_compositions = m_naming.Composition[m_namingName];
                    ShowList();
                    List<AdvancedItem> li = new List<AdvancedItem>(new AdvancedItem[] {
                        new AdvancedItem(new string[]{"TEXT"}, "TEXT"),
                        new AdvancedItem(new string[]{"NUMBER"}, "NUMBER"),
                        new AdvancedItem(new string[]{"DATETIME"}, "DATETIME"),
                        new AdvancedItem(new string[]{"GUID"}, "GUID"),
                        new AdvancedItem(new string[]{"FIELD"}, "FIELD"),
                        new AdvancedItem(new string[]{"UP_DOWN_NODEFIELD"}, "UP_DOWN_NODEFIELD"),
                        new AdvancedItem(new string[]{"DOWN_UP_NODEFIELD"}, "DOWN_UP_NODEFIELD")
                    });
                    // The item values are the Type strings stored in each composition and matched
                    // by the switch in comboType_SelectedIndexChanged.
                    comboType.DataSource = li;
                    // Filter text passed to TABLEDIRS: each criteria selects table-directory rows
                    // by schema and table key, one group per field family (project, section, node,
                    // meta).
                    string criteria = "(T0.TDIR_Schema = 'WCUSER') AND ((T0.TDIR_Key = 'PROJECT') OR (T0.TDIR_Key = 'JOB') OR (T0.TDIR_Key = 'SECTION') OR (T0.TDIR_Key = 'NODE'))";
                    m_projectFields = MakeFieldLists(criteria);
                    criteria = "(T0.TDIR_Schema = 'WCUSER') AND ((T0.TDIR_Key = 'SECINSP') OR (T0.TDIR_Key = 'SECOBS'))";
                    m_sectionFields = MakeFieldLists(criteria);
                    criteria = "(T0.TDIR_Schema = 'WCUSER') AND ((T0.TDIR_Key = 'NODINSP') OR (T0.TDIR_Key = 'NODOBS') OR (T0.TDIR_Key = 'NODBLDG') OR (T0.TDIR_Key = 'NODPART') OR (T0.TDIR_Key = 'NODENTRY'))";
                    m_nodeFields = MakeFieldLists(criteria);
                    criteria = "(T0.TDIR_Schema = 'WCMETA') AND ((T0.TDIR_Key = 'PARTICIPANT') OR (T0.TDIR_Key = 'OPERATOR') OR (T0.TDIR_Key = 'EQUIPMENT'))";
                    m_metaFields = MakeFieldLists(criteria);
                    ShowCounters();
                    // While OnLoad is set, this selection loads nothing into the editors.
                    listComposition.SelectedIndex = 0;
                    m_updateMatrix.OnLoad = false;
                    // Called explicitly once OnLoad is off, so the editors are filled from the
                    // first part.
                    listComposition_SelectedIndexChanged(listComposition, null);
                }
            }
            return base.ShowDialog();
        }

        /// <summary>
        /// Joins the table-directory rows matching the criteria with their columns on table key,
        /// giving one "TABLEKEY.Column" string per column. For example, key NODE with column X
        /// yields "NODE.X". Returns an empty array, never null, when nothing matches.
        /// </summary>
        private string[] MakeFieldLists(string criteria)
        {
            string[] list = new string[] { };
            var fields = from T0 in TORLATIXCommon.Application.Environment.SystemDatabase.TABLEDIRS(criteria, "T0.TDIR_Key")
                         join T1 in TORLATIXCommon.Application.Environment.SystemDatabase.VXCOLUMNS(null, "T0.VX_Column") on T0.TDIR_PK equals T1.VX_Table_FK
                         select new { name = T0.TDIR_Key + "." + T1.VX_Column};
            // Count() runs the query, and the foreach below runs it again to copy the names in
            // query order.
            if (fields.Count() > 0)
            {
                list = new string[fields.Count()];
                int i = 0;
                foreach (var name in fields)
                {
                    list[i++] = name.name;
                }
            }
            return list;
        }

        #endregion



        #region List methods

        /// <summary>
        /// Rebuilds the example text and the whole part list from m_compositions. This resets the
        /// list's data source, so callers hold OnLoad or gate 2 off and restore the selection
        /// afterwards.
        /// </summary>
        private void ShowList()
        {
            // Example

            textExample.Text = m_naming.Compose(m_namingName);

            // List

            object[] checkedItems = new object[m_compositions.Count];
            List<AdvancedItem> li = new List<AdvancedItem>();
            int j = 0;
            foreach (NamingConvention.Composition com in m_compositions)
            {
                if (com.Enabled)
                {
                    // The index j++ is evaluated before the right side, so the slot gets the
                    // incremented, 1-based position. For parts enabled, disabled, enabled the
                    // array is {1, 0, 3}, and 0 marks an unchecked row.
                    checkedItems[j++] = j;
                }
                else
                {
                    checkedItems[j++] = 0;
                }
                // Row text is "Type (Text) - Counter", e.g. "NUMBER (00000) - WCUSER.X", and the
                // row value is its 1-based position, matching the numbers passed to CheckItems.
                li.Add(new AdvancedItem(new string[] { com.Type + " (" + com.Text + ") - " + com.Counter }, j));
            }

            listComposition.DataSource = li;
            listComposition.CheckItems(checkedItems);
        }

        #endregion


        #region Counter methods

        /// <summary>
        /// Fills the counter combo with a leading "&lt;None&gt;" entry whose value is the empty
        /// string, followed by one entry per Counter.* setting in the [NamingConvention] section.
        /// </summary>
        private void ShowCounters()
        {
            List<AdvancedItem> li = new List<AdvancedItem>();
            li.Add(new AdvancedItem(new string[] { "<None>" }, ""));
            object[] vals = m_config.Get("[NamingConvention]", "Counter.%", "");
            if ((vals != null) && (vals.Length > 0))
            {
                foreach (object v in vals)
                {
                    object[] s;
                    // Counters are stored as lists (name, start, stop, step), as written by
                    // bottomPanel_Button2_Click. Only the first element, the name, is shown and
                    // used as the value.
                    if (BaseConfig.IsList(v))
                    {
                        s = BaseConfig.Expand(v);
                    }
                    else
                    {
                        s = new object[] { v };
                    }
                    li.Add(new AdvancedItem(new string[] { s[0]?.ToString() ?? "" }, s[0]?.ToString() ?? ""));
                }
            }
            comboCounter.DataSource = li;
        }

        #endregion



        #region ButtonClick methods

        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Creates a new counter from SettingsDialogCounter and selects it. This only happens when
        /// that dialog returns OK with a non-empty name.
        /// </summary>
        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
            SettingsDialogCounter dialog = new SettingsDialogCounter();
            if ((dialog.ShowDialog(this) == DialogResult.OK) && (!string.IsNullOrEmpty(dialog.textCounterName.Text.ToString())))
            {
                object[] vals = m_config.Get("[NamingConvention]", "Counter.%", null, false, false, true, false);
                int i = 0;
                if ((vals != null) && (vals.Length > 0))
                {
                    // Takes the key part of the last counter entry and parses the number after its
                    // first dot. For example, "Counter.4=..." gives "Counter.4", then "4", so the
                    // new key is Counter.5. With no entries or an unparsable number, i starts at 0
                    // and the key is Counter.1.
                    string[] ss = (vals[vals.Length - 1]?.ToString() ?? "").Split(new char[] { '=' });
                    if (ss.Length > 0)
                    {
                        i = CoreLib.ToInt(ss[0].Substring(ss[0].IndexOf(".") + 1), 0);
                    }
                }
                i++;
                string val = "";
                // The name gets a schema prefix from the chosen radio button, so a user counter
                // named X is stored as "WCUSER.X". With no radio checked it has no prefix.
                if (dialog.radioSystemCounter.Checked)
                {
                    val += "WCSYS.";
                }
                else if (dialog.radioUserCounter.Checked)
                {
                    val += "WCUSER.";
                }
                else if (dialog.radioMetaCounter.Checked)
                {
                    val += "WCMETA.";
                }
                val += dialog.textCounterName.Text.ToString();
                // Stores the counter as a list of name, start, stop and step, using the text from
                // the counter dialog.
                TORLATIXCommon.Application.Configuration.Set("[NamingConvention]", "Counter." + i.ToString(), ConfigControl.List, val, dialog.textStart.Text.ToString(), dialog.textStop.Text.ToString(), dialog.textStep.Text.ToString());
                // Gates 5–8 are off while the combo is refilled, so resetting its data source does
                // not write into the selected part.
                m_updateMatrix.Off(new int[] { 5, 6, 7, 8 });
                ShowCounters();
                m_updateMatrix.On(new int[] { 5, 6, 7, 8 });
                // The gates are back on at this point, so selecting the new counter runs
                // comboCounter_SelectedIndexChanged. That assigns the counter and its configured
                // start, stop and step to the selected part.
                comboCounter.SelectedValue = val;
            }
        }


        /// <summary>
        /// Edits were already made in place on m_naming, so saving only needs SetNaming. If
        /// ShowDialog loaded nothing, only the dialog result is set.
        /// </summary>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            if (m_convention != null)
            {
                m_convention.SetNaming(m_naming);
            }
            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Nothing is reverted here; edits already applied to m_compositions remain in the
        /// in-memory naming but are not passed to SetNaming.
        /// </summary>
        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
        }

        #endregion



        #region Properties

        /// <summary>
        /// These four values must be set before ShowDialog, which reads them to find the convention
        /// section, the naming, and its composition list.
        /// </summary>
        public string NamingSection
        {
            get { return m_namingSection; }
            set { m_namingSection = value; }
        }

        public string NamingClass
        {
            get { return m_namingClass; }
            set { m_namingClass = value; }
        }

        public string NamingObject
        {
            get { return m_namingObject; }
            set { m_namingObject = value; }
        }

        public string NamingName
        {
            get { return m_namingName; }
            set { m_namingName = value; }
        }
        
        #endregion



        #region UpdateList methods

        /// <summary>
        /// Loads the selected part into the editors. It runs only after loading, with gate 2 open
        /// and a row selected; handlers that rebuild the list close gate 2 so their reselection
        /// does not reload the editors.
        /// </summary>
        private void listComposition_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((!m_updateMatrix.OnLoad) && (m_updateMatrix.Is(2)) && (listComposition.SelectedIndex >= 0) && (m_compositions != null))
            {
                int index = listComposition.SelectedIndex;
                NamingConvention.Composition com = m_compositions[index];
                m_updateMatrix.Off(new int[] { 3 });
                // Gate 3 is closed, so the type handler below resets the editors for this type
                // without writing them back into the part.
                comboType.SelectedValue = com.Type;
                // Called explicitly because SelectedIndexChanged is not raised when the new type
                // equals the previous one, and the editors must still be reset.
                comboType_SelectedIndexChanged(comboType, null);
                m_updateMatrix.On(new int[] { 3 });
                m_updateMatrix.Off(new int[] { 4 });
                // Text and counter are set only after the type handler, which clears both; setting
                // them first would lose the part's values.
                comboText.Text = com.Text;
                m_updateMatrix.On(new int[] { 4 });
                m_updateMatrix.Off(new int[] { 5, 6, 7, 8 });
                if (string.IsNullOrEmpty(com.Counter))
                {
                    comboCounter.SelectedValue = "";
                    // NumericUpDown throws ArgumentOutOfRangeException for values outside
                    // Minimum..Maximum (0..1,000,000 here), so stored start, stop and step must
                    // lie in that range.
                    numericCounterStart.Value = numericCounterStop.Value = numericCounterStep.Value = 0;
                }
                else
                {
                    comboCounter.SelectedValue = com.Counter;
                    numericCounterStart.Value = com.Start;
                    numericCounterStop.Value = com.Stop;
                    numericCounterStep.Value = com.Step;
                }
                m_updateMatrix.On(new int[] { 5, 6, 7, 8 });
            }
        }


        /// <summary>
        /// Sets Enabled on the part at the selected row from the new check state, then recomposes
        /// the example. Changes made while OnLoad is set are ignored.
        /// </summary>
        private void listComposition_AfterItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!m_updateMatrix.OnLoad)
            {
                int index = listComposition.SelectedIndex;
                if ((index >= 0) && (m_compositions != null) && (m_compositions.Count > index))
                {
                    m_compositions[index].Enabled = (e.NewValue == CheckState.Checked);
                    textExample.Text = m_naming.Compose(m_namingName);
                }
            }
        }


        /// <summary>
        /// Appends a new enabled TEXT part with empty text and selects it. OnLoad is held while the
        /// list is rebuilt so the rebuild writes nothing back.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (m_compositions != null)
            {
                m_updateMatrix.OnLoad = true;
                // The last argument is the new part's 1-based position; with three parts it is 4.
                NamingConvention.Composition com = new NamingConvention.Composition("TEXT", "", true, m_compositions.Count + 1);
                m_compositions.Add(com);
                ShowList();
                m_updateMatrix.OnLoad = false;
                // Set after OnLoad is cleared, so the selection handler loads the new part into
                // the editors.
                listComposition.SelectedIndex = m_compositions.Count - 1;
            }
        }


        /// <summary>
        /// Removes the selected part, rebuilds the list and selects the first row. With no rows
        /// left, the editors keep their last values.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int index = listComposition.SelectedIndex;
            if ((index >= 0) && (m_compositions != null) && (m_compositions.Count > index))
            {
                m_updateMatrix.OnLoad = true;
                m_compositions.RemoveAt(index);
                ShowList();
                m_updateMatrix.OnLoad = false;
                if (listComposition.Items.Count > 0)
                {
                    listComposition.SelectedIndex = 0;
                    // Called explicitly because the rebuilt list may already report index 0, in
                    // which case no selection event follows.
                    listComposition_SelectedIndexChanged(listComposition, null);
                }
            }
        }


        #endregion



        #region FillItem methods

        /// <summary>
        /// Reconfigures the editors for the chosen type. Gates 4–8 are closed during the reset, so
        /// clearing text and counter writes nothing into the part. An unlisted type leaves the
        /// editors as they were, except that the counter numbers are zeroed.
        /// </summary>
        private void comboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_updateMatrix.OnLoad)
            {
                m_updateMatrix.Off(new int[] { 4, 5, 6, 7, 8 });
                string type = (comboType.SelectedValue != null) ? comboType.SelectedValue.ToString() : "";
                switch (type)
                {
                    case "TEXT":
                        labelText.Text = "Part-Text:";
                        comboText.Items.Clear();
                        comboText.Text = "";
                        comboText.Enabled = true;
                        bottomPanel.S2Button.Enabled = false;
                        comboCounter.SelectedValue = "";
                        comboCounter.Enabled = false;
                        numericCounterStart.Enabled = false;
                        numericCounterStop.Enabled = false;
                        numericCounterStep.Enabled = false;
                        break;
                    case "NUMBER":
                        labelText.Text = "Part-Format:";
                        comboText.Items.Clear();
                        comboText.Items.AddRange(new object[] { "00000", "#####" });
                        comboText.Text = "00000";
                        comboText.Enabled = true;
                        // NUMBER is the only type that enables the counter editors and the New
                        // Counter button.
                        bottomPanel.S2Button.Enabled = true;
                        comboCounter.SelectedValue = "";
                        comboCounter.Enabled = true;
                        numericCounterStart.Enabled = true;
                        numericCounterStop.Enabled = true;
                        numericCounterStep.Enabled = true;
                        break;
                    case "DATETIME":
                        labelText.Text = "Part-Format:";
                        comboText.Items.Clear();
                        comboText.Items.AddRange(new object[] { "yyyyMMdd", "yyyy" });
                        comboText.Text = "yyyyMMdd";
                        comboText.Enabled = true;
                        bottomPanel.S2Button.Enabled = false;
                        comboCounter.SelectedValue = "";
                        comboCounter.Enabled = false;
                        numericCounterStart.Enabled = false;
                        numericCounterStop.Enabled = false;
                        numericCounterStep.Enabled = false;
                        break;
                    case "GUID":
                        labelText.Text = "";
                        comboText.Items.Clear();
                        comboText.Text = "";
                        comboText.Enabled = false;
                        bottomPanel.S2Button.Enabled = false;
                        comboCounter.SelectedValue = "";
                        comboCounter.Enabled = false;
                        numericCounterStart.Enabled = false;
                        numericCounterStop.Enabled = false;
                        numericCounterStep.Enabled = false;
                        break;
                    case "UP_DOWN_NODEFIELD":
                    case "DOWN_UP_NODEFIELD":
                        labelText.Text = "Part-Field name:";
                        comboText.Items.Clear();
                        // Node-relative field types offer fields only when the object is Node; for
                        // any other object the list stays empty.
                        if (NamingObject == "Node")
                        {
                            comboText.Items.AddRange(m_projectFields);
                            comboText.Items.AddRange(m_nodeFields);
                        }
                        comboText.Text = "";
                        comboText.Enabled = true;
                        bottomPanel.S2Button.Enabled = false;
                        comboCounter.SelectedValue = "";
                        comboCounter.Enabled = false;
                        numericCounterStart.Enabled = false;
                        numericCounterStop.Enabled = false;
                        numericCounterStep.Enabled = false;
                        break;
                    case "FIELD":
                        labelText.Text = "Part-Field name:";
                        comboText.Items.Clear();
                        // Offers project fields plus the families that fit the object. Project
                        // gets all four families; an unmatched object gets no field choices.
                        switch (NamingObject)
                        {
                            case "Project":
                                comboText.Items.AddRange(m_projectFields);
                                comboText.Items.AddRange(m_sectionFields);
                                comboText.Items.AddRange(m_nodeFields);
                                comboText.Items.AddRange(m_metaFields);
                                break;
                            case "Section":
                            case "Lateral":
                                comboText.Items.AddRange(m_projectFields);
                                comboText.Items.AddRange(m_sectionFields);
                                break;
                            case "Node":
                                comboText.Items.AddRange(m_projectFields);
                                comboText.Items.AddRange(m_nodeFields);
                                break;
                            case "Meta":
                                comboText.Items.AddRange(m_projectFields);
                                comboText.Items.AddRange(m_metaFields);
                                break;
                        }
                        comboText.Text = "";
                        comboText.Enabled = true;
                        bottomPanel.S2Button.Enabled = false;
                        comboCounter.SelectedValue = "";
                        comboCounter.Enabled = false;
                        numericCounterStart.Enabled = false;
                        numericCounterStop.Enabled = false;
                        numericCounterStep.Enabled = false;
                        break;
                }
                numericCounterStart.Value = 0;
                numericCounterStop.Value = 0;
                numericCounterStep.Value = 0;
                m_updateMatrix.On(new int[] { 4, 5, 6, 7, 8 });
                // Gate 3 is open only when the user changed the type, not when the list selection
                // loaded it. In that case every editor value is written into the selected part.
                if (m_updateMatrix.Is(3))
                {
                    int index = listComposition.SelectedIndex;
                    if ((index >= 0) && (m_compositions != null) && (m_compositions.Count > index))
                    {
                        m_compositions[index].Type = (comboType.SelectedValue != null) ? (string)comboType.SelectedValue : "";
                        m_compositions[index].Text = comboText.Text;
                        m_compositions[index].Counter = (comboCounter.SelectedValue != null) ? (string)comboCounter.SelectedValue : "";
                        m_compositions[index].Start = (int)numericCounterStart.Value;
                        m_compositions[index].Stop = (int)numericCounterStop.Value;
                        m_compositions[index].Step = (int)numericCounterStep.Value;
                        // Gate 2 is closed so rebuilding the list and reselecting the row does not
                        // reload the editors over the values just saved.
                        m_updateMatrix.Off(new int[] { 2 });
                        ShowList();
                        listComposition.SelectedIndex = index;
                        m_updateMatrix.On(new int[] { 2 });
                    }
                }
            }
        }


        /// <summary>
        /// Choosing an item from the drop-down commits at once, through the same path that commits
        /// typed text when the control is validated.
        /// </summary>
        private void comboText_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_updateMatrix.OnLoad)
            {
                comboText_Validated(comboText, new EventArgs());
            }
        }


        /// <summary>
        /// Writes the editor text into the selected part and rebuilds the list so its row text and
        /// the example reflect it. Gate 4 is closed while the text is set programmatically.
        /// </summary>
        private void comboText_Validated(object sender, EventArgs e)
        {
            if ((!m_updateMatrix.OnLoad) && (m_updateMatrix.Is(4)))
            {
                int index = listComposition.SelectedIndex;
                if ((index >= 0) && (m_compositions != null) && (m_compositions.Count > index))
                {
                    m_compositions[index].Text = comboText.Text;
                    m_updateMatrix.Off(new int[] { 2 });
                    ShowList();
                    listComposition.SelectedIndex = index;
                    m_updateMatrix.On(new int[] { 2 });
                }
            }
        }


        /// <summary>
        /// Assigns the chosen counter to the selected part and replaces its start, stop and step
        /// with that counter's configured values. "&lt;None&gt;" passes the empty name.
        /// </summary>
        private void comboCounter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((!m_updateMatrix.OnLoad) && (m_updateMatrix.Is(5)))
            {
                int index = listComposition.SelectedIndex;
                if ((index >= 0) && (m_compositions != null) && (m_compositions.Count > index))
                {
                    m_compositions[index].Counter = (comboCounter.SelectedValue != null) ? (string)comboCounter.SelectedValue : "";
                    int start;
                    int stop;
                    int step;
                    m_convention.GetNamingCounter((comboCounter.SelectedValue != null) ? (string)comboCounter.SelectedValue : "", out start, out stop, out step);
                    m_compositions[index].Start = start;
                    m_compositions[index].Stop = stop;
                    m_compositions[index].Step = step;
                    // Gates 6–8 remain open here, so the numeric handlers fire and store the same
                    // values again.
                    numericCounterStart.Value = m_compositions[index].Start;
                    numericCounterStop.Value = m_compositions[index].Stop;
                    numericCounterStep.Value = m_compositions[index].Step;
                    m_updateMatrix.Off(new int[] { 2 });
                    ShowList();
                    listComposition.SelectedIndex = index;
                    m_updateMatrix.On(new int[] { 2 });
                }
            }
        }


        /// <summary>
        /// Only the start value is stored. The list is not rebuilt because the row text shows no
        /// counter numbers.
        /// </summary>
        private void numericCounterStart_ValueChanged(object sender, EventArgs e)
        {
            if ((!m_updateMatrix.OnLoad) && (m_updateMatrix.Is(6)))
            {
                int index = listComposition.SelectedIndex;
                if ((index >= 0) && (m_compositions != null) && (m_compositions.Count > index))
                {
                    m_compositions[index].Start = (int)numericCounterStart.Value;
                }
            }
        }


        /// <summary>
        /// Stores only the stop value, for the same reason as the start handler.
        /// </summary>
        private void numericCounterStop_ValueChanged(object sender, EventArgs e)
        {
            if ((!m_updateMatrix.OnLoad) && (m_updateMatrix.Is(7)))
            {
                int index = listComposition.SelectedIndex;
                if ((index >= 0) && (m_compositions != null) && (m_compositions.Count > index))
                {
                    m_compositions[index].Stop = (int)numericCounterStop.Value;
                }
            }
        }


        /// <summary>
        /// Stores only the step value, for the same reason as the start handler.
        /// </summary>
        private void numericCounterStep_ValueChanged(object sender, EventArgs e)
        {
            if ((!m_updateMatrix.OnLoad) && (m_updateMatrix.Is(8)))
            {
                int index = listComposition.SelectedIndex;
                if ((index >= 0) && (m_compositions != null) && (m_compositions.Count > index))
                {
                    m_compositions[index].Step = (int)numericCounterStep.Value;
                }
            }
        }

        #endregion



        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout and event wiring. The three counter NumericUpDowns keep the default
        /// Minimum of 0 with Maximum 1,000,000, which bounds the values the handlers above may
        /// assign.
        /// </summary>
        private void InitializeComponent()
        {
            this.listComposition = new AdvancedCheckList();
            this.labelType = new Label();
            this.comboType = new AdvancedCombo();
            this.labelText = new Label();
            this.labelCounter = new Label();
            this.labelExample = new Label();
            this.textExample = new TextBox();
            this.labelCounterStart = new Label();
            this.numericCounterStart = new NumericUpDown();
            this.numericCounterStop = new NumericUpDown();
            this.labelCounterStop = new Label();
            this.numericCounterStep = new NumericUpDown();
            this.labelCounterStep = new Label();
            this.comboText = new ComboBox();
            this.comboCounter = new AdvancedCombo();
            this.buttonAdd = new Button();
            this.buttonDelete = new Button();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCounterStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCounterStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCounterStep)).BeginInit();
            this.SuspendLayout();
            //
            // topPanel
            //
            this.topPanel.Size = new Size(784, 80);
            //
            // midPanel
            //
            this.midPanel.Controls.Add(this.buttonAdd);
            this.midPanel.Controls.Add(this.buttonDelete);
            this.midPanel.Controls.Add(this.comboCounter);
            this.midPanel.Controls.Add(this.comboText);
            this.midPanel.Controls.Add(this.numericCounterStep);
            this.midPanel.Controls.Add(this.labelCounterStep);
            this.midPanel.Controls.Add(this.numericCounterStop);
            this.midPanel.Controls.Add(this.labelCounterStop);
            this.midPanel.Controls.Add(this.numericCounterStart);
            this.midPanel.Controls.Add(this.labelCounterStart);
            this.midPanel.Controls.Add(this.textExample);
            this.midPanel.Controls.Add(this.labelExample);
            this.midPanel.Controls.Add(this.labelCounter);
            this.midPanel.Controls.Add(this.labelText);
            this.midPanel.Controls.Add(this.comboType);
            this.midPanel.Controls.Add(this.labelType);
            this.midPanel.Controls.Add(this.listComposition);
            this.midPanel.Size = new Size(784, 379);
            //
            // bottomPanel
            //
            this.bottomPanel.Location = new Point(0, 459);
            this.bottomPanel.Size = new Size(784, 80);
            //
            // listComposition
            //
            this.listComposition.CheckOnClick = true;
            this.listComposition.DisplayMember = "Display";
            this.listComposition.FormattingEnabled = true;
            this.listComposition.ImageList = null;
            this.listComposition.Location = new Point(16, 48);
            this.listComposition.Name = "listComposition";
            this.listComposition.ReadOnly = false;
            this.listComposition.SelectedDisplay = null;
            this.listComposition.SelectedText = null;
            this.listComposition.SingleSelection = false;
            this.listComposition.Size = new Size(720, 184);
            this.listComposition.TabIndex = 2;
            this.listComposition.ValueMember = "Value";
            this.listComposition.AfterItemCheck += new ItemCheckEventHandler(this.listComposition_AfterItemCheck);
            this.listComposition.SelectedIndexChanged += new EventHandler(this.listComposition_SelectedIndexChanged);
            //
            // labelType
            //
            this.labelType.AutoSize = true;
            this.labelType.Location = new Point(24, 256);
            this.labelType.Name = "labelType";
            this.labelType.Size = new Size(56, 13);
            this.labelType.TabIndex = 3;
            this.labelType.Text = "Part-Type:";
            //
            // comboType
            //
            this.comboType.DisplayMember = "Display";
            this.comboType.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboType.FormattingEnabled = true;
            this.comboType.ImageList = null;
            this.comboType.Location = new Point(144, 248);
            this.comboType.Name = "comboType";
            this.comboType.SelectedDisplay = "";
            this.comboType.Size = new Size(592, 21);
            this.comboType.TabIndex = 4;
            this.comboType.ValueMember = "Value";
            this.comboType.SelectedIndexChanged += new EventHandler(this.comboType_SelectedIndexChanged);
            //
            // labelText
            //
            this.labelText.AutoSize = true;
            this.labelText.Location = new Point(24, 288);
            this.labelText.Name = "labelText";
            this.labelText.Size = new Size(53, 13);
            this.labelText.TabIndex = 5;
            this.labelText.Text = "Part-Text:";
            //
            // labelCounter
            //
            this.labelCounter.AutoSize = true;
            this.labelCounter.Location = new Point(24, 320);
            this.labelCounter.Name = "labelCounter";
            this.labelCounter.Size = new Size(69, 13);
            this.labelCounter.TabIndex = 7;
            this.labelCounter.Text = "Part-Counter:";
            //
            // labelExample
            //
            this.labelExample.AutoSize = true;
            this.labelExample.Location = new Point(16, 16);
            this.labelExample.Name = "labelExample";
            this.labelExample.Size = new Size(50, 13);
            this.labelExample.TabIndex = 0;
            this.labelExample.Text = "Example:";
            //
            // textExample
            //
            this.textExample.Enabled = false;
            this.textExample.Location = new Point(144, 16);
            this.textExample.Name = "textExample";
            this.textExample.Size = new Size(592, 20);
            this.textExample.TabIndex = 1;
            //
            // labelCounterStart
            //
            this.labelCounterStart.AutoSize = true;
            this.labelCounterStart.Location = new Point(144, 344);
            this.labelCounterStart.Name = "labelCounterStart";
            this.labelCounterStart.Size = new Size(32, 13);
            this.labelCounterStart.TabIndex = 9;
            this.labelCounterStart.Text = "Start:";
            //
            // numericCounterStart
            //
            this.numericCounterStart.Location = new Point(200, 344);
            this.numericCounterStart.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericCounterStart.Name = "numericCounterStart";
            this.numericCounterStart.Size = new Size(120, 20);
            this.numericCounterStart.TabIndex = 10;
            this.numericCounterStart.ValueChanged += new EventHandler(this.numericCounterStart_ValueChanged);
            //
            // numericCounterStop
            //
            this.numericCounterStop.Location = new Point(400, 344);
            this.numericCounterStop.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericCounterStop.Name = "numericCounterStop";
            this.numericCounterStop.Size = new Size(120, 20);
            this.numericCounterStop.TabIndex = 12;
            this.numericCounterStop.ValueChanged += new EventHandler(this.numericCounterStop_ValueChanged);
            //
            // labelCounterStop
            //
            this.labelCounterStop.AutoSize = true;
            this.labelCounterStop.Location = new Point(344, 344);
            this.labelCounterStop.Name = "labelCounterStop";
            this.labelCounterStop.Size = new Size(32, 13);
            this.labelCounterStop.TabIndex = 11;
            this.labelCounterStop.Text = "Stop:";
            //
            // numericCounterStep
            //
            this.numericCounterStep.Location = new Point(616, 344);
            this.numericCounterStep.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericCounterStep.Name = "numericCounterStep";
            this.numericCounterStep.Size = new Size(120, 20);
            this.numericCounterStep.TabIndex = 14;
            this.numericCounterStep.ValueChanged += new EventHandler(this.numericCounterStep_ValueChanged);
            //
            // labelCounterStep
            //
            this.labelCounterStep.AutoSize = true;
            this.labelCounterStep.Location = new Point(560, 344);
            this.labelCounterStep.Name = "labelCounterStep";
            this.labelCounterStep.Size = new Size(32, 13);
            this.labelCounterStep.TabIndex = 13;
            this.labelCounterStep.Text = "Step:";
            //
            // comboText
            //
            this.comboText.FormattingEnabled = true;
            this.comboText.Location = new Point(144, 280);
            this.comboText.Name = "comboText";
            this.comboText.Size = new Size(592, 21);
            this.comboText.TabIndex = 6;
            this.comboText.SelectedIndexChanged += new EventHandler(this.comboText_SelectedIndexChanged);
            this.comboText.Validated += new EventHandler(this.comboText_Validated);
            //
            // comboCounter
            //
            this.comboCounter.DisplayMember = "Display";
            this.comboCounter.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboCounter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboCounter.FormattingEnabled = true;
            this.comboCounter.ImageList = null;
            this.comboCounter.Location = new Point(144, 312);
            this.comboCounter.Name = "comboCounter";
            this.comboCounter.SelectedDisplay = "";
            this.comboCounter.Size = new Size(592, 21);
            this.comboCounter.TabIndex = 8;
            this.comboCounter.ValueMember = "Value";
            this.comboCounter.SelectedIndexChanged += new EventHandler(this.comboCounter_SelectedIndexChanged);
            //
            // buttonAdd
            //
            this.buttonAdd.Image = Properties.Resources.add2_16x16;
            this.buttonAdd.Location = new Point(736, 48);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(32, 32);
            this.buttonAdd.TabIndex = 15;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            //
            // buttonDelete
            //
            this.buttonDelete.Image = Properties.Resources.delete2;
            this.buttonDelete.Location = new Point(736, 80);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(32, 32);
            this.buttonDelete.TabIndex = 17;
            this.buttonDelete.Text = "...";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            //
            // SettingsDialogNaming
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonHelpVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new Size(784, 539);
            this.MidPanelVisible = true;
            this.Name = "SettingsDialogNaming";
            this.Text = "SettingsDialogNaming";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            this.midPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCounterStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCounterStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCounterStep)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
