/*
 * Builds a renaming pattern from an ordered list of fields and keeps the result in PatternModel.
 * On Load, the ObjectType given to the constructor decides which catalogs LoadDatabaseFields
 * fills: customFields for special entries and dbFields for database columns, both keyed by
 * lowercase key. LoadFieldList shows the catalogs, and LoadPattern turns PatternModel.Pattern back
 * into listPattern items by looking each braced key up in them. Every edit to listPattern ends in
 * RefreshCurrentPattern, which replaces PatternModel with one built from the items in list order.
 * A caller sets PatternModel after construction and before the form loads, and checks
 * DialogResult, because Cancel does not restore the edited model.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.MediaRenaming;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    /// <summary>
    /// The property controls created in listPattern_SelectedIndexChanged are each given this form.
    /// UpdatePatternField is the public method that takes a changed field model from outside.
    /// </summary>
    public class CustomPatternEditor : Form, IEditor
    {
        /// <summary>
        /// Chooses the catalog mix in LoadDatabaseFields. NODE, NODEPDF and NODEINSPPDF load the
        /// node catalogs with the restricted special fields. SEC_LAT, SECLATPDF and SECLATINSPPDF
        /// load the section catalogs with all special fields. UNKNOWN matches no case, so both
        /// catalogs stay empty and a loaded pattern keeps only its free text.
        /// </summary>
        public enum ObjectType { NODE, SEC_LAT, NODEPDF, SECLATPDF, NODEINSPPDF, SECLATINSPPDF, UNKNOWN }

        /// <summary>
        /// Passed as the first argument to every Translation.Txt call in this form, together with a
        /// per-text key and an English string, so all texts of the form share one scope value.
        /// </summary>
        private const string CLASS_NAME = "PluginProjectMediaFilesRenaming.SettingsPanelControl.CustomPatternEditor";
        /// <summary>
        /// Special entries keyed by lowercase Key: sequence, random number, media creation time,
        /// operator, free text, the node IDs and inspection time. The Load handler fills it through
        /// LoadSpecialFields and LoadInspectionSpecialFields. These entries are always listed ahead
        /// of the database fields and are not affected by the search box.
        /// </summary>
        public Dictionary<string, CustomFieldModel> customFields;
        /// <summary>
        /// Database column entries keyed by the lowercase column key, filled on Load through the
        /// catalog overload of AddDBField. LoadFieldList shows them sorted by Name and filtered by
        /// the search box, and LoadPattern resolves braced keys against them.
        /// </summary>
        public Dictionary<string, CustomFieldModel> dbFields;
        /// <summary>
        /// Set once in the constructor and read only by LoadDatabaseFields, so changing it after
        /// Load has no effect on the catalogs.
        /// </summary>
        private ObjectType m_type;

        /// <summary>
        /// Each RefreshCurrentPattern replaces this with a new instance, so a reference taken
        /// before an edit does not follow later edits. LoadPattern reads it once, on Load, and
        /// parses nothing when it is null.
        /// </summary>
        public PatternModel PatternModel { get; set; }

        /// <summary>
        /// Builds the controls and an empty pattern. The catalogs stay empty until the Load event,
        /// so the field list and any saved pattern appear only once the form is shown.
        /// </summary>
        public CustomPatternEditor(ObjectType type)
        {
            // Must run first, because ApplyTranslation and RefreshCurrentPattern write to controls
            // that exist only after this call.
            InitializeComponent();
            // Runs after the designer code so the translated texts replace the designer's literal
            // captions, such as "Fields" on lblFieldList.
            ApplyTranslation();
            // Both dictionaries start empty here and are filled in the Load handler, so code that
            // reads them before Load sees no entries.
            this.customFields = new Dictionary<string, CustomFieldModel>();
            this.dbFields = new Dictionary<string, CustomFieldModel>();
            this.m_type = type;
            // With listPattern still empty, this sets PatternModel to a model with an empty
            // Pattern and an empty parameter array. A pattern to edit therefore has to be assigned
            // to PatternModel after the constructor returns and before Load.
            this.RefreshCurrentPattern();
        }

        /// <summary>
        /// Overwrites designer texts with translated ones. lblCurrentPattern, the image-only
        /// buttons and the search box keep what the designer gave them.
        /// </summary>
        private void ApplyTranslation()
        {
            // The English strings passed here differ from the designer values for lblFieldList,
            // groupBox1 and label1, so those captions change even without a translation.
            this.Text = Translation.Txt(CLASS_NAME, "CustomPatternEditorDialogTitle", "Custom Pattern Editor");
            this.lblPattern.Text = Translation.Txt(CLASS_NAME, "PatternLabel", "Pattern");
            this.lblFieldList.Text = Translation.Txt(CLASS_NAME, "FieldListLabel", "Available fields");
            this.btnReset.Text = Translation.Txt(CLASS_NAME, "ResetButtonText", "Reset");
            this.groupBox1.Text = Translation.Txt(CLASS_NAME, "PropertiesGroupText", "Selected field properties");
            this.label1.Text = Translation.Txt(CLASS_NAME, "SearchLabel", "Search:");
        }



        /// <summary>
        /// Closes with Cancel. PatternModel still holds every edit made so far, so only the
        /// DialogResult tells the caller whether the edits were confirmed.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Closes with OK. No extra work is needed here, because RefreshCurrentPattern has already
        /// brought PatternModel up to date after every edit.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Appends the double-clicked catalog field to the end of the pattern and then rebuilds the
        /// pattern text.
        /// </summary>
        private void listFields_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on empty list space leaves SelectedItem null; returning here avoids
            // building a model from null.
            if (this.listFields.SelectedItem == null)
            {
                return;
            }
            // A new model is built from the catalog entry, so the same field can be added several
            // times. Each list item is then a separate object for its own property settings.
            this.listPattern.Items.Add(new CustomFieldModel((CustomFieldModel)this.listFields.SelectedItem));
            this.RefreshCurrentPattern();
        }

        /// <summary>
        /// Concatenates each item's Pattern in list order into PatternModel.Pattern and collects
        /// one PatternParameters entry per item, so entry i always belongs to item i. For example,
        /// items whose Pattern values are "P1" and "P2" give the Pattern "P1P2" and a two-entry
        /// array. An empty list gives an empty Pattern and an empty array.
        /// </summary>
        public void RefreshCurrentPattern()
        {
            // Plain concatenation: an item whose Pattern is null adds nothing, since string plus
            // null yields the left operand.
            string text = "";
            // A fresh model is built on every call instead of editing the old one, so no text or
            // parameters from earlier item orders survive.
            this.PatternModel = new PatternModel();
            List<string[]> list = new List<string[]>();
            // listPattern only ever receives CustomFieldModel objects (from the double-click
            // handler, AddTextField, the lookup overload of AddDBField and the swaps), so the cast
            // in this foreach holds.
            foreach (CustomFieldModel customFieldModel in this.listPattern.Items)
            {
                text += customFieldModel.Pattern;
                // Null arrays are added as they are, which keeps the count equal to the item
                // count. LoadPattern relies on that positional match when it hands each parsed
                // field its parameters.
                list.Add(customFieldModel.PatternParameters);
            }
            this.PatternModel.Pattern = text;
            // Built in the same pass as the text, so the array and the concatenated Pattern follow
            // the same item order.
            this.PatternModel.PatternParameters = list.ToArray();
            // The read-only box shows PatternDisplayFormat, not the raw Pattern string.
            this.txtCurrentPattern.Text = this.PatternModel.PatternDisplayFormat;
        }

        /// <summary>
        /// The order matters. The catalogs must exist before LoadFieldList shows them and before
        /// LoadPattern resolves braced keys. Otherwise every field of a saved pattern would be
        /// dropped and only its free text kept.
        /// </summary>
        private void CustomPatternEditor_Load(object sender, EventArgs e)
        {
            // LoadSpecialFields and LoadInspectionSpecialFields use Dictionary.Add, which throws
            // on a key already present, so customFields is emptied before they run.
            this.customFields.Clear();
            // Fills both catalogs for m_type; the two calls below depend on it.
            this.LoadDatabaseFields();
            this.LoadFieldList();
            // LoadPattern appends to listPattern without clearing it, and the list is empty when
            // the form first loads.
            this.LoadPattern();
        }

        /// <summary>
        /// Rebuilds listFields from scratch. Special fields come first, in dictionary enumeration
        /// order, followed by database fields sorted by Name. When the search box has text, a
        /// database field is kept only if its Name contains that text, ignoring case. Runs on Load
        /// and on every change of the search text.
        /// </summary>
        private void LoadFieldList()
        {
            // Clearing first keeps repeated calls from stacking duplicate entries.
            this.listFields.Items.Clear();
            foreach (CustomFieldModel value in this.customFields.Values)
            {
                this.listFields.Items.Add(value);
            }
            // For database fields Name equals the column key (see the catalog AddDBField), so this
            // sorts by key. With the INS_, JOB_, OBJ_ and OBS_ prefixes, the groups come out in
            // that order.
            List<CustomFieldModel> list = (from c in this.dbFields.Values
                                           orderby c.Name
                                           select c).ToList<CustomFieldModel>();
            // Only database fields are filtered. Special fields were added above and stay visible
            // whatever is typed.
            if (!string.IsNullOrEmpty(this.searchText.Text))
            {
                // Both sides are lowercased, so the match ignores case. Typing "depth" in a NODE
                // editor keeps, among others, OBJ_DepthToInvert and OBS_DepthToGo.
                list = (from f in list
                        select f).Where(f => f.Name.ToLower().Contains(this.searchText.Text.ToLower())).ToList<CustomFieldModel>();
            }
            // Database fields are appended after the special fields, so the list always starts
            // with the special entries.
            foreach (CustomFieldModel item in list)
            {
                this.listFields.Items.Add(item);
            }
        }

        /// <summary>
        /// Parses PatternModel.Pattern back into listPattern items, one character at a time, with
        /// three flags: free text outside braces, key after '{', and property after the first ':'
        /// or ',' inside braces. For example, "A-{seq}_{INS_StartDate:yyyy}" gives a text item
        /// "A-", the seq special field, a text item "_", and INS_StartDate with property "yyyy".
        /// The two fields take PatternParameters[1] and [3]. The method ends by rebuilding
        /// PatternModel from the new items.
        /// </summary>
        private void LoadPattern()
        {
            // inText starts true, so characters before the first brace are gathered as free text.
            bool inKey = false;
            bool inProperty = false;
            bool inText = true;
            string key = "";
            string property = "";
            string freeText = "";
            // Counts the segments consumed so far, text and fields alike, and selects each field's
            // entry in PatternParameters.
            int segmentIndex = 0;
            // With a null PatternModel, the lifted comparison against a null length is false. The
            // loop then never runs, and only an empty free-text flush and a refresh follow.
            for (int i = 0; i < this.PatternModel?.Pattern.Length; i++)
            {
                char c = this.PatternModel.Pattern[i];
                if (c == '{')
                {
                    // Inside a key, characters go to key instead of freeText. A second '{' before
                    // '}' resets nothing, so "{a{b}" yields the key "ab".
                    inKey = true;
                    inText = false;
                    // Free text accumulated before this brace is flushed as its own item. It only
                    // counts as a segment when non-empty, which keeps segmentIndex aligned with
                    // how RefreshCurrentPattern wrote the parameters.
                    if (!string.IsNullOrEmpty(freeText))
                    {
                        this.AddTextField(freeText);
                        segmentIndex++;
                    }
                    // Reset here as well, so free text never spans a field: the text before and
                    // the text after "{seq}" become two separate items.
                    freeText = "";
                }
                else if (c == '}')
                {
                    // Closing a field resets all three flags, so the characters that follow count
                    // as free text again.
                    inKey = false;
                    inProperty = false;
                    // Stays null when the saved model has no parameters; AddDBField then stores
                    // null on the new item.
                    string[] parameters = null;
                    // A null or empty array gives every field null parameters. A non-empty array
                    // needs an entry at every segment index reached, or the indexer throws.
                    if (this.PatternModel.PatternParameters != null && this.PatternModel.PatternParameters.Length != 0)
                    {
                        // With "A-{seq}", the text "A-" was segment 0, so seq reads
                        // PatternParameters[1].
                        parameters = this.PatternModel.PatternParameters[segmentIndex];
                    }
                    // The field is added even with an empty property. A key found in neither
                    // dictionary adds nothing, yet segmentIndex still advances past it.
                    this.AddDBField(key, property, parameters);
                    property = "";
                    key = "";
                    inText = true;
                    segmentIndex++;
                }
                else if (c.In(new char[]{':', ','}) & inKey)
                {
                    // Only the first ':' or ',' inside braces switches to the property. inKey is
                    // false afterwards, so later separators skip this branch and the property
                    // keeps growing until '}'. For example, "{OBJ_Key:a,b}" gives the key
                    // "OBJ_Key" and the property "ab", because the separators themselves are never
                    // kept.
                    inProperty = true;
                    inKey = false;
                }
                // The five delimiter characters are never stored anywhere. Free text and
                // properties therefore cannot carry '#', ':' or ',', and '#' is dropped from keys
                // too; for example, "x#y{seq}" yields the free text "xy".
                if (!c.In(new char[]{'#', '{', '}', ':', ','}))
                {
                    if (inKey && c != '#')
                    {
                        key += c.ToString();
                    }
                    // A character reaches at most one buffer. inProperty and inKey are never both
                    // true, and inText is false inside braces.
                    if (inProperty)
                    {
                        property += c.ToString();
                    }
                    if (inText)
                    {
                        // Characters outside braces accumulate until the next '{' or the end of
                        // the pattern.
                        freeText += c.ToString();
                    }
                }
            }
            // Flushes the text after the last '}', or the whole pattern when it has no braces.
            // AddTextField ignores an empty remainder, so a pattern ending in '}' adds nothing
            // here.
            this.AddTextField(freeText);
            // Rebuilds PatternModel from the parsed items, so afterwards it reflects only what the
            // parser could resolve against the loaded catalogs.
            this.RefreshCurrentPattern();
        }

        /// <summary>
        /// Adds one free-text item whose Key holds the literal segment text. Only LoadPattern calls
        /// this; free text added from the field list instead comes from the catalog entry built in
        /// LoadSpecialFields.
        /// </summary>
        private void AddTextField(string text)
        {
            // Empty text is skipped, so adjacent fields such as "{a}{b}" create no empty text item
            // between them.
            if (!string.IsNullOrEmpty(text))
            {
                // Name here is the fixed English "Free text", not the translated label given to
                // the catalog's free-text entry.
                CustomFieldModel customFieldModel = new CustomFieldModel
                {
                    IsKeyField = false,
                    Name = "Free text",
                    Type = CustomFieldModel.CustomFieldType.TEXT,
                    Key = ""
                };
                // The initializer first sets Key to "", and it is then overwritten with the
                // segment text.
                customFieldModel.Key = text;
                // Appended at the end. LoadPattern calls this in pattern order, so items appear in
                // the same order as the saved text.
                this.listPattern.Items.Add(customFieldModel);
            }
        }

        /// <summary>
        /// Resolves one braced key from a saved pattern against both catalogs, ignoring case, and
        /// appends a new item carrying the saved property and parameters. Special keys have no
        /// OBJ_, INS_, OBS_ or JOB_ prefix, while every column key has one, so at most one of the
        /// two branches matches. A key found in neither catalog adds nothing.
        /// </summary>
        private void AddDBField(string key, string property, string[] parameters)
        {
            // Lowercasing matches how both catalogs store their keys, so "{obj_key}" and
            // "{OBJ_KEY}" resolve to the same column.
            if (this.customFields.ContainsKey(key.ToLower()))
            {
                // The item is built from the catalog entry and then given the saved parameters and
                // property on the new instance, so each pattern item carries its own settings.
                CustomFieldModel customFieldModel = new CustomFieldModel(this.customFields[key.ToLower()])
                {
                    PatternParameters = parameters,
                    Property = property
                };
                this.listPattern.Items.Add(customFieldModel);
            }
            if (this.dbFields.ContainsKey(key.ToLower()))
            {
                CustomFieldModel customFieldModel2 = new CustomFieldModel(this.dbFields[key.ToLower()])
                {
                    PatternParameters = parameters,
                    Property = property
                };
                this.listPattern.Items.Add(customFieldModel2);
            }
        }

        /// <summary>
        /// Fills the catalogs for m_type. NODEPDF and SECLATPDF load only special, object and
        /// inspection fields. NODEINSPPDF and SECLATINSPPDF add the inspection-time field and job
        /// fields. NODE and SEC_LAT add observation and job fields instead.
        /// </summary>
        private void LoadDatabaseFields()
        {
            // UNKNOWN, like any value without a case, falls through and leaves both catalogs
            // empty.
            switch (this.m_type)
            {
                case ObjectType.NODEPDF:
                    // true leaves out the upstream, downstream, start and end node ID special
                    // fields, as in every node case.
                    this.LoadSpecialFields(true);
                    this.LoadNodeFields();
                    this.LoadNodeInspectionFields();
                    break;
                case ObjectType.NODEINSPPDF:
                    this.LoadInspectionSpecialFields();
                    // Runs after LoadInspectionSpecialFields. The keys differ, so neither Add
                    // throws.
                    this.LoadSpecialFields(true);
                    this.LoadNodeFields();
                    this.LoadNodeInspectionFields();
                    // Job fields come with the inspection-time field here, while NODEPDF gets
                    // neither.
                    this.LoadJobFields();
                    break;
                case ObjectType.NODE:
                    this.LoadSpecialFields(true);
                    this.LoadNodeFields();
                    this.LoadNodeInspectionFields();
                    // Among the node types, only NODE offers observation fields.
                    this.LoadNodeObservationFields();
                    this.LoadJobFields();
                    break;
                case ObjectType.SECLATPDF:
                    // false registers all nine special fields, as in every section case.
                    this.LoadSpecialFields(false);
                    this.LoadSectionFields();
                    this.LoadSectionInspectionFields();
                    break;
                case ObjectType.SECLATINSPPDF:
                    this.LoadInspectionSpecialFields();
                    this.LoadSpecialFields(false);
                    this.LoadSectionFields();
                    this.LoadSectionInspectionFields();
                    this.LoadJobFields();
                    break;
                case ObjectType.SEC_LAT:
                    this.LoadSpecialFields(false);
                    this.LoadSectionFields();
                    this.LoadSectionInspectionFields();
                    // Among the section types, only SEC_LAT offers observation fields.
                    this.LoadSectionObservationFields();
                    this.LoadJobFields();
                    break;
            }
        }

        /// <summary>
        /// Observation column keys for SEC_LAT editors. The OBS_ keys repeat many names from
        /// LoadNodeObservationFields. Dictionary.Add in AddDBField never sees those repeats, only
        /// because no ObjectType loads both lists.
        /// </summary>
        private void LoadSectionObservationFields()
        {
            // The description "Section obs" is stored on each entry but plays no part in matching;
            // saved patterns refer to the field by the first argument alone.
            this.AddDBField("OBS_ReverseInsp", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_Distance", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_DistanceToGo", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_Class", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_OpCode", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Observation", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_VideoCtr", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_FrameRate", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_TimeFrame", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_TimeCtr", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_ClockPos1", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_ClockPos2", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_Char1", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Char2", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_C1_Value", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_C2_Value", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_Q1_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Q2_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Q3_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_U1_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_U2_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_U3_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_O1_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_O2_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_O3_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_CD_Code1", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_CD_Code2", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_ContDefectLength", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_Control", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_Altitude", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_BendClkH", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_JointAngle", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_TangentAngle", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_WaterLevel", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_MaterialChange", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_ShapeChange", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_DimChange", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Severity", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_RateValue", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_RateText", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            // DATETIME entries such as this one open DateFieldProperty when selected in the
            // pattern; NONE entries show an empty properties panel.
            this.AddDBField("OBS_RateDate", CustomFieldModel.CustomFieldType.DATETIME, "Section obs");
            this.AddDBField("OBS_RateVisa", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Priority", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Demand", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_DemandDate", CustomFieldModel.CustomFieldType.DATETIME, "Section obs");
            this.AddDBField("OBS_Observer", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_GradeH", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_ScoreH", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_GradeS", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_ScoreS", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_GradeO", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_ScoreO", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_CodeTypeFlags", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_Spare1", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Spare2", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Spare3", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Spare4", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Spare5", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Spare6", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Spare7", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Spare8", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Spare9", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Spare10", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_GAEBStatus", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_MERGEStatus", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_WORKStatus", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_Memo", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_SortOrder", CustomFieldModel.CustomFieldType.NONE, "Section obs");
            this.AddDBField("OBS_OtherRef", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
            this.AddDBField("OBS_ID", CustomFieldModel.CustomFieldType.DBTEXT, "Section obs");
        }

        /// <summary>
        /// Observation column keys for NODE editors. OBS_Depth, OBS_DepthToGo and OBS_PartType
        /// exist only here, while OBS_DistanceToGo and OBS_ReverseInsp exist only in the section
        /// list. A pattern using one of them therefore resolves only in an editor of the matching
        /// ObjectType.
        /// </summary>
        private void LoadNodeObservationFields()
        {
            this.AddDBField("OBS_Depth", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_ClockPos1", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_ClockPos2", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_Class", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_OpCode", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Observation", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_VideoCtr", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_FrameRate", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_TimeFrame", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_TimeCtr", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Char1", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Char2", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_C1_Value", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_C2_Value", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_Q1_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Q2_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Q3_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_U1_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_U2_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_U3_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_O1_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_O2_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_O3_Value", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_CD_Code1", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_CD_Code2", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_ContDefectLength", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_Altitude", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_BendClkH", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_JointAngle", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_TangentAngle", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_WaterLevel", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_MaterialChange", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_ShapeChange", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_DimChange", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_PartType", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Severity", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_RateValue", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_RateText", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_RateDate", CustomFieldModel.CustomFieldType.DATETIME, "Node obs");
            this.AddDBField("OBS_RateVisa", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Priority", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Demand", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_DemandDate", CustomFieldModel.CustomFieldType.DATETIME, "Node obs");
            this.AddDBField("OBS_Observer", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_GradeH", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_ScoreH", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_GradeS", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_ScoreS", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_GradeO", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_ScoreO", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_CodeTypeFlags", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_Spare1", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Spare2", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Spare3", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Spare4", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Spare5", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Spare6", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Spare7", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Spare8", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Spare9", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Spare10", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_Memo", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_SortOrder", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_DepthToGo", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_Distance", CustomFieldModel.CustomFieldType.NONE, "Node obs");
            this.AddDBField("OBS_OtherRef", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
            this.AddDBField("OBS_ID", CustomFieldModel.CustomFieldType.DBTEXT, "Node obs");
        }

        /// <summary>
        /// Inspection column keys for all three node ObjectTypes, described as "nodeinsp". They
        /// share many INS_ names with LoadSectionInspectionFields, but the two lists are never
        /// loaded together.
        /// </summary>
        private void LoadNodeInspectionFields()
        {
            // Registered as "ins_key", which is what both "{INS_Key}" and "{ins_key}" in a saved
            // pattern resolve to.
            this.AddDBField("INS_Key", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Type", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Standard", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_StandardVersion", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_OrigStandard", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            // StartDate, StartTime, EndDate and EndTime are all DATETIME, so each opens the date
            // editor when used in a pattern.
            this.AddDBField("INS_StartDate", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_StartTime", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_EndDate", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_EndTime", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_State", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Operating", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_AbortReason", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Certificate", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Method", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Purpose", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Drainage", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_CameraPreset", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_Weather", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Temperature", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Atmosphere", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_EvalType", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_EvalDate", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_Cleaned", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_CleanedMethod", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_CleanedDate", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_Flushed", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_Sucked", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_Rehab", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_RehabMethod", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_RehabDate", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_Priority", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Verified", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_Condition", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_MaterialOrigin", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_ShapeOrigin", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_ContractNumber", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_SheetNumber", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_MapNumber", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_RapportNumber", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_RapportType", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Demand", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_DemandDate", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_Observer", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Pressure", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_Rate", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_RateManual", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_RateText", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_RateDate", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_RateVisa", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_HighestGrade", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_RunOff", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_EvidenceSurcharge", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_TidalInfluence", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_StatDrainage", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_StatWaterLevel", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_StatWaterType", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_StatProtArea", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_StatSoilType", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_StatGroundWater", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_StatStatePoints", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_StatHydraulicCoeff", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_StatDrainCoeff", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_StatWaterCoeff", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_StatConstrType", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_StatYearBuiltCoeff", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_StatOverlapCoeff", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_StatTrafficGrade", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_StatTrafficFlow", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_PhotoMedia", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_PhotoRef", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_VideoMedia", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_VideoRef", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_VideoType", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_RadialRef", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_AxialRef", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_ReverseSetup", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_Memo", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_SoftwareName", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_SoftwareVersion", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Geo_ProcessDescription", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Geo_ObjArt", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_Geo_ObjectType", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Geo_PositionAccuracy", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Geo_HeightAccuracy", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Geo_Comment", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_TransformMatrix", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Spare1", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Spare2", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Spare3", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Spare4", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Spare5", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Spare6", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Spare7", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Spare8", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Spare9", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Spare10", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            // Spare11 to Spare13 are DATETIME and Spare14 to Spare16 are NONE. In a pattern, the
            // first three open the date editor and the last three show an empty properties panel.
            this.AddDBField("INS_Spare11", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_Spare12", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_Spare13", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_Spare14", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_Spare15", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_Spare16", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_ReviewedBy", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_ReviewerCertificateNumber", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_ConsequenceOfFailure", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_ImpExpCtrl", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_SortOrder", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_EvidenceVermin", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_DepthSurcharge", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_DepthFlow", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_DepthSilt", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_LastCleaned", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_LastRepaired", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_DataSource", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_SurfaceCondition", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_RequiresAttention", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            // One of only two INSPECTION_DIR entries; the other is in the section inspection list.
            // This type selects InspectionDirProperty in listPattern_SelectedIndexChanged.
            this.AddDBField("INS_InspectionDir", CustomFieldModel.CustomFieldType.INSPECTION_DIR, "nodeinsp");
            this.AddDBField("INS_InspectedLength", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_OtherSource", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_ReviewDate", CustomFieldModel.CustomFieldType.DATETIME, "nodeinsp");
            this.AddDBField("INS_StartYear", CustomFieldModel.CustomFieldType.NONE, "nodeinsp");
            this.AddDBField("INS_ConstructionNo", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_GroupNo", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Municipality", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_OrderNumber", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_OrderType", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_ProjectNo", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_SurveyType", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
            this.AddDBField("INS_Difficulty", CustomFieldModel.CustomFieldType.DBTEXT, "nodeinsp");
        }

        /// <summary>
        /// Object column keys for every node ObjectType. These OBJ_ keys overlap LoadSectionFields,
        /// and no ObjectType loads both lists.
        /// </summary>
        private void LoadNodeFields()
        {
            // The Name, the Key and the dictionary key all come from this string. Changing it
            // changes what a saved pattern must contain for this field to resolve.
            this.AddDBField("OBJ_PK", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Key", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Type", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Zone", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_SubZone", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Network", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Group", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Number", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_State", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_DepthToInvert", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_RimToInvert", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_GradeToInvert", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_RimToGrade", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_RimToGradeExposed", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_Material", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Shape", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Size1", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_Size2", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_Unit", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Profile", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_ProfileState", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_OldKey", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_AssetNumber", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Importance", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Certificate", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Condition", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_NodeType", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_ConnectionType", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Situation", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Locality", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_System", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Usage", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_FlowControl", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_WasteWaterType", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Drainage", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Protection", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_ProtectionMaterial", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Sealing", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_GroundWater", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_WaterLevelProtection", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Surface", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_SurfaceType", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_SurfaceInflow", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Catchment", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_FloodArea", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_ProtectionArea", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_CountryKey", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Country", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_DistrictKey", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_District", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_CommunityKey", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Community", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_CityKey", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_City", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_StreetKey", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Street", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_DivisionKey", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Division", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Map", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_VerticalDatum", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_LabelX", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_LabelY", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_SoilType", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Ownership", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_LandOwner", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Measuring", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_ReducingSlab", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Benching", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Rating", CustomFieldModel.CustomFieldType.NONE, "node");
            // The construction, renew and startup dates are DATETIME and get the date property
            // editor; the text variant of the construction year stays DBTEXT.
            this.AddDBField("OBJ_ConstructionDate", CustomFieldModel.CustomFieldType.DATETIME, "node");
            this.AddDBField("OBJ_ConstructionYearText", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_RenewDate", CustomFieldModel.CustomFieldType.DATETIME, "node");
            this.AddDBField("OBJ_StartupDate", CustomFieldModel.CustomFieldType.DATETIME, "node");
            this.AddDBField("OBJ_ConstrGrossCost", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_StateSubsidies", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_RehabDemand", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_TransformMatrix", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Geo_ProcessDescription", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Geo_ObjArt", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_Geo_ObjectType", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Geo_PositionAccuracy", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Geo_HeightAccuracy", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Geo_Comment", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Spare1", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Spare2", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Spare3", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Spare4", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Spare5", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Spare6", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Spare7", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Spare8", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Spare9", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Spare10", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            // Same Spare11 to Spare16 split as in the inspection lists: three DATETIME, then three
            // NONE.
            this.AddDBField("OBJ_Spare11", CustomFieldModel.CustomFieldType.DATETIME, "node");
            this.AddDBField("OBJ_Spare12", CustomFieldModel.CustomFieldType.DATETIME, "node");
            this.AddDBField("OBJ_Spare13", CustomFieldModel.CustomFieldType.DATETIME, "node");
            this.AddDBField("OBJ_Spare14", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_Spare15", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_Spare16", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_Inclination", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_FunctionMask", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_RetainIncidence", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_EntryCount", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_Access", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_AccessCount", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_Memo", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_DataState", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Difficulty", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_GroupNo", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_WorkGroup", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_SortOrder", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_RouteNumber", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Headwall", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_StepsExist", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_StepsCount", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_LaddersExist", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_LaddersCount", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_LandingExist", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_LandingCount", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_FlowDevice", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_FlowDeviceType", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Sign", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Guardrail", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_SafetyChain", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_SafetyBar", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Sump", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Trapped", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Vortex", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Vent", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Channel", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_ConstructionStyle", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Lining", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_LiningMaterial", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_LiningType", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_CoverDuty", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_CoverShape", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_CoverMaterial", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_CoverHinge", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_CoverLock", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_CoversCount", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_SideEntry", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_RegularCourses", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_SoffitStyle", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_ClientKey", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_NodeInvert", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_NodeID", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_PointID", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_PointName", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_CoF", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_DimBST", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_MaterialBST", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Size3", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_Size4", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_FlapValue", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Orifice", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_SluiceGate", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Weir", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Screens", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Penstock", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Flume", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Baffle", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_HangWall", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Grating", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Throttle", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_HandStop", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_PriorityRegister", CustomFieldModel.CustomFieldType.DBTEXT, "node");
            this.AddDBField("OBJ_Offset", CustomFieldModel.CustomFieldType.NONE, "node");
            this.AddDBField("OBJ_AccessPoint", CustomFieldModel.CustomFieldType.DBTEXT, "node");
        }

        /// <summary>
        /// Job column keys, loaded for NODE, SEC_LAT, NODEINSPPDF and SECLATINSPPDF. No description
        /// is passed, so each entry takes the parameter's default value.
        /// </summary>
        private void LoadJobFields()
        {
            // JOB_Number is NONE, while the key and text columns are DBTEXT and the two dates
            // DATETIME. Their properties panels differ accordingly.
            this.AddDBField("JOB_Key", CustomFieldModel.CustomFieldType.DBTEXT);
            this.AddDBField("JOB_JobId", CustomFieldModel.CustomFieldType.DBTEXT);
            this.AddDBField("JOB_Project", CustomFieldModel.CustomFieldType.DBTEXT);
            this.AddDBField("JOB_Number", CustomFieldModel.CustomFieldType.NONE);
            this.AddDBField("JOB_Description", CustomFieldModel.CustomFieldType.DBTEXT);
            this.AddDBField("JOB_Date", CustomFieldModel.CustomFieldType.DATETIME);
            this.AddDBField("JOB_EstimatedEndDate", CustomFieldModel.CustomFieldType.DATETIME);
            this.AddDBField("JOB_Purpose", CustomFieldModel.CustomFieldType.DBTEXT);
            this.AddDBField("JOB_YourSign", CustomFieldModel.CustomFieldType.DBTEXT);
        }

        /// <summary>
        /// Inspection column keys for section editors, described as "secinsp". Beyond the names
        /// shared with the node list, it adds section-only keys such as INS_StartManhole,
        /// INS_EstimatedLength and the joint test counts. A pattern using those loses them when
        /// opened in a node editor.
        /// </summary>
        private void LoadSectionInspectionFields()
        {
            this.AddDBField("INS_Key", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Type", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Standard", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_StandardVersion", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_OrigStandard", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Number", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_StartDate", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_StartTime", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_EndDate", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_EndTime", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_State", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_ProcessingState", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_ProcessingMemo", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Operating", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_AbortReason", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Certificate", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_StartManhole", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            // Same INSPECTION_DIR type as the node list's entry, so the direction field gets its
            // own property editor for sections too.
            this.AddDBField("INS_InspectionDir", CustomFieldModel.CustomFieldType.INSPECTION_DIR, "secinsp");
            this.AddDBField("INS_EstimatedLength", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_InspectedLength", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_Method", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Purpose", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Drainage", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_CameraPreset", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_Weather", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Temperature", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Atmosphere", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_EvalType", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_EvalDate", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_Cleaned", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_CleanedMethod", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_CleanedDate", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_Flushed", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_Sucked", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_Rehab", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_RehabMethod", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_RehabDate", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_Priority", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Verified", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_FromNodeDepthCust", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_ToNodeDepthCust", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_HeightMeaLocationOperator", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_HeightMeaLocationClient", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_InfoQuality", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_HeightDiff", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_HeightQuality", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_ErrorValue", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_CorrectionValue", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_MaterialOrigin", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_ShapeOrigin", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_ContractNumber", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_SheetNumber", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_MapNumber", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_RapportNumber", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_RapportType", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Demand", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_DemandDate", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_Observer", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Pressure", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_RateValue", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_RateManual", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_RateText", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_RateDate", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_RateVisa", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_HighestGrade", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_TidalInfluence", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_StatDrainage", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_StatWaterLevel", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_StatWaterType", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_StatProtArea", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_StatSoilType", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_StatGroundWater", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_StatStatePoints", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_StatHydraulicCoeff", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_StatDrainCoeff", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_StatWaterCoeff", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_StatConstrType", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_StatYearBuiltCoeff", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_StatOverlapCoeff", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_StatTrafficGrade", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_StatTrafficFlow", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_PhotoMedia", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_PhotoRef", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_VideoMedia", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_VideoRef", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_VideoType", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_RadialRef", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_AxialRef", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_ReverseSetup", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_Memo", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_SoftwareName", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_SoftwareVersion", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_EndObject", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_EndObjectType", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Geo_ProcessDescription", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Geo_ObjArt", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_Geo_ObjectType", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Geo_PositionAccuracy", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Geo_HeightAccuracy", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Geo_Comment", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_TransformMatrix", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Spare1", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Spare2", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Spare3", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Spare4", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Spare5", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Spare6", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Spare7", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Spare8", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Spare9", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Spare10", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Spare11", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_Spare12", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_Spare13", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_Spare14", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_Spare15", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_Spare16", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_Material", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Shape", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Size1", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_Size2", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_Height", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_DimBST", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_MaterialBST", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_ReviewedBy", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_ReviewerCertificateNumber", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_ConsequenceOfFailure", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Sat", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_SatInUse", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_SatNo", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Repair", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Documentation", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_ReviewDate", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_StartYear", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_ProjectNo", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_ConstructionNo", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_GroupNo", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Municipality", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_SectionType", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_OrderNumber", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_OrderType", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Present", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_SurveyType", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Difficulty", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_Usage", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_ImpExpCtrl", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_SortOrder", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_LastCleaned", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_LastRepaired", CustomFieldModel.CustomFieldType.DATETIME, "secinsp");
            this.AddDBField("INS_DataSource", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_SurfaceCondition", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_RequiresAttention", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
            this.AddDBField("INS_JointsTested", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_JointsPassed", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_JointsFailed", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_TotalGallonsUsed", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_StructuralManualGrade", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_ServiceManualGrade", CustomFieldModel.CustomFieldType.NONE, "secinsp");
            this.AddDBField("INS_OtherSource", CustomFieldModel.CustomFieldType.DBTEXT, "secinsp");
        } 

        /// <summary>
        /// Object column keys for SEC_LAT, SECLATPDF and SECLATINSPPDF editors.
        /// </summary>
        private void LoadSectionFields()
        {
            // OBJ_PK starts both object lists, so "{OBJ_PK}" resolves in node and section editors
            // alike, against whichever list the ObjectType loaded.
            this.AddDBField("OBJ_PK", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Key", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Type", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Zone", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_SubZone", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Network", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Group", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_PLRSuffix", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_OldKey", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Number", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_State", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_AssetNumber", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Certificate", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Importance", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Length", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_CMPLength", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_RealLength", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_LengthRef", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_PropertyLine", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_CleanOut", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_CleanOutRimInvert", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_TapLocation", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_LibraryID", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Shape", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Size1", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Size2", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Unit", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Profile", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_ProfileState", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Drainage", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_DrainageArea", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_WasteWaterType", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_ForeignWater", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_GroundWater", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_SectionType", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Situation", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Locality", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Usage", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_System", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Ownership", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_FlowDir", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_CountryKey", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Country", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_DistrictKey", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_District", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_CommunityKey", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Community", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_CityKey", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_City", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_StreetKey", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Street", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_DivisionKey", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Division", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_FromNodeDepth", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_ToNodeDepth", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_GroundDistance", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_FromMap", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_ToMap", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_MidDepth", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_VerticalDatum", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Catchment", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_FloodArea", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_ProtectionArea", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_AreaFixed", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_AreaRoof", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_AreaTotal", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_PipeType", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_PipeLength", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_PipeHeightOrDia", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_PipeJointLength", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_PipeThickness", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_PipeCount", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_ConnectionType", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Fixing", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_ConnectionName", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Material", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Protection", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_ProtectionMaterial", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_WaterLevelProtection", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_WaterFlow", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_WaterConsumption", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Lining", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_LiningType", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_LiningMaterial", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Storage", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Rating", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_RatedPressure", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_PressTestProcess", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Declination", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Surface", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Coverage", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_SoilType", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_ChannelGully", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_ChannelType", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_FrictionCoefficient", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_RoughnessCoefficient", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_ConstructionDate", CustomFieldModel.CustomFieldType.DATETIME, "Section");
            this.AddDBField("OBJ_ConstructionYearText", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_StartupDate", CustomFieldModel.CustomFieldType.DATETIME, "Section");
            this.AddDBField("OBJ_RenewDate", CustomFieldModel.CustomFieldType.DATETIME, "Section");
            this.AddDBField("OBJ_Population", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_TakeOffReference", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_FinalCategory", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Criticality", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_JointingMethod", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_CoatingMethod", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_AccessPoint", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_InflowDryWater", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_InflowForeignWater", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_InflowWasteWater", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_InflowIndustryWater", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_InflowRainWater", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_InflowDomesticWater", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_InflowCraftWater", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_InspInterval", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_FlushInterval", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_RepairCostFactor", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_OverallCostFactor", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Measuring", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_RetainIncidence", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_AltCoord1", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_AltCoord2", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_AltNode1", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_AltNode2", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Distance", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Offset", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_ClockPos", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_AxialAngle", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_TangentAngle", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_TransformMatrix", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Shape_WKT", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Geo_ProcessDescription", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Geo_ObjArt", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Geo_ObjectType", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Geo_PositionAccuracy", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Geo_HeightAccuracy", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Geo_Comment", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Spare1", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Spare2", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Spare3", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Spare4", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Spare5", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Spare6", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Spare7", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Spare8", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Spare9", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Spare10", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            // Spare11 to Spare13 are DATETIME and Spare14 to Spare20 are NONE. This is the only
            // list that goes up to Spare20.
            this.AddDBField("OBJ_Spare11", CustomFieldModel.CustomFieldType.DATETIME, "Section");
            this.AddDBField("OBJ_Spare12", CustomFieldModel.CustomFieldType.DATETIME, "Section");
            this.AddDBField("OBJ_Spare13", CustomFieldModel.CustomFieldType.DATETIME, "Section");
            this.AddDBField("OBJ_Spare14", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Spare15", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Spare16", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Spare17", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Spare18", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Spare19", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Spare20", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_FunctionMask", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Memo", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_DataState", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Inclination", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Difficulty", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_GroupNo", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_SatType", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_SatSoilType", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_WorkGroup", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_GAEBStatus", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_MERGEStatus", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_WORKStatus", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_LegOrder", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_SortOrder", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_FromNodeInvert", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_ToNodeInvert", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_ClientKey", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Outfall", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Perforated", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Porous", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_LandOwner", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_FlowCertainty", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_ConnectionCertainty", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_RouteNumber", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_SectionID", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_SectionName", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_SewerID", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_SewerName", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_BuildingID", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_FromConnectionPointName", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_FromConnectionPointID", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_ToConnectionPointName", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_ToConnectionPointID", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Complex_Shape", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_CoF", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_MaterialBST", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_DimBST", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_Size3", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_Size4", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_PriorityRegister", CustomFieldModel.CustomFieldType.DBTEXT, "Section");
            this.AddDBField("OBJ_FromOffset", CustomFieldModel.CustomFieldType.NONE, "Section");
            this.AddDBField("OBJ_ToOffset", CustomFieldModel.CustomFieldType.NONE, "Section");
     }

        /// <summary>
        /// The catalog overload: registers one database column under its lowercase key, while Name
        /// and Key keep the given case; Name is what the field list sorts and searches.
        /// Dictionary.Add throws ArgumentException on a repeated lowercase key, so a key may appear
        /// only once across the loaders called for one ObjectType.
        /// </summary>
        private void AddDBField(string key, CustomFieldModel.CustomFieldType type, string description = "")
        {
            // The lowercase dictionary key is what the lookup overload of AddDBField searches,
            // which makes braced keys in a saved pattern case-insensitive.
            this.dbFields.Add(key.ToLower(), new CustomFieldModel
            {
                IsKeyField = true,
                Name = key,
                Type = type,
                Key = key,
                IsDBField = true,
                Description = description,

            });
        }

        /// <summary>
        /// Adds the single inspection-time special field. Only the NODEINSPPDF and SECLATINSPPDF
        /// cases call it, and Load clears customFields first, because a second Add of the same key
        /// would throw.
        /// </summary>
        private void LoadInspectionSpecialFields()
        {
            // Stored under "instime", so "{InsTime}" in a pattern resolves only in the two editors
            // that load this field. As a DATETIME entry, it gets the date property editor.
            CustomFieldModel customFieldModel = new CustomFieldModel
            {
                IsKeyField = true,
                Name = "Inspection time",
                Type = CustomFieldModel.CustomFieldType.DATETIME,
                Key = "InsTime"
            };
            this.customFields.Add(customFieldModel.Key.ToLower(), customFieldModel);
        }

        /// <summary>
        /// Builds nine special-field models and registers five of them for every caller. The four
        /// node-ID fields are added only when restricted is false, which LoadDatabaseFields passes
        /// for section ObjectTypes. Names come from Translation.Txt, so unlike database fields, the
        /// shown Name of these entries can differ from their Key.
        /// </summary>
        private void LoadSpecialFields(bool restricted = false)
        {
            // The only SEQUENCE entry in any catalog, so it alone opens SequenceFieldProperty when
            // selected in the pattern.
            CustomFieldModel customFieldModel = new CustomFieldModel
            {
                IsKeyField = true,
                Name = Translation.Txt(CLASS_NAME, "SequenceFieldLabel", "Sequence"),
                Type = CustomFieldModel.CustomFieldType.SEQUENCE,
                Key = "seq",
            };
            // Catalog free-text entry: IsKeyField is false and the type is TEXT, which opens
            // TextFieldProperty when a copy of it is selected in the pattern.
            CustomFieldModel customFieldModel2 = new CustomFieldModel
            {
                IsKeyField = false,
                Name = Translation.Txt(CLASS_NAME, "TexFieldLabel", "Free text"),
                Type = CustomFieldModel.CustomFieldType.TEXT,
                Key = ""
            };
            // rnd is NONE, so selecting it in the pattern shows no property editor. The same holds
            // for the operator and node-ID entries.
            CustomFieldModel customFieldModel3 = new CustomFieldModel
            {
                IsKeyField = true,
                Name = Translation.Txt(CLASS_NAME, "RandomFieldLabel", "Random number"),
                Type = CustomFieldModel.CustomFieldType.NONE,
                Key = "rnd"
            };
            // The four node-ID entries are registered only for section editors. A pattern using
            // "{UpstreamNodeId}" therefore loses that field when it is opened in a node editor.
            CustomFieldModel customFieldModel4 = new CustomFieldModel
            {
                IsKeyField = true,
                Name = Translation.Txt(CLASS_NAME, "UpStreamFieldLabel", "Upstream node ID"),
                Type = CustomFieldModel.CustomFieldType.NONE,
                Key = "UpstreamNodeId"
            };
            CustomFieldModel customFieldModel5 = new CustomFieldModel
            {
                IsKeyField = true,
                Name = Translation.Txt(CLASS_NAME, "DownStreamFieldLabel", "Downstream node ID"),
                Type = CustomFieldModel.CustomFieldType.NONE,
                Key = "DownstreamNodeId"
            };
            // DATETIME, so the media creation time shares the date property editor with the
            // DATETIME database columns.
            CustomFieldModel customFieldModel6 = new CustomFieldModel
            {
                IsKeyField = true,
                Name = Translation.Txt(CLASS_NAME, "MediaCreationTimeFieldLabel", "Media creation time"),
                Type = CustomFieldModel.CustomFieldType.DATETIME,
                Key = "MediaCreationTime"
            };
            CustomFieldModel customFieldModel7 = new CustomFieldModel
            {
                IsKeyField = true,
                Name = Translation.Txt(CLASS_NAME, "StartNodeFieldLabel", "Start Node ID"),
                Type = CustomFieldModel.CustomFieldType.NONE,
                Key = "StartNodeId"
            };
            CustomFieldModel customFieldModel8 = new CustomFieldModel
            {
                IsKeyField = true,
                Name = Translation.Txt(CLASS_NAME, "EndNodeFieldLabel", "End Node ID"),
                Type = CustomFieldModel.CustomFieldType.NONE,
                Key = "EndNodeId"
            };
            // OperatorKey is among the five entries registered for every ObjectType that loads
            // special fields.
            CustomFieldModel customFieldModel9 = new CustomFieldModel
            {
                IsKeyField = true,
                Name = Translation.Txt(CLASS_NAME, "OperatorFieldLabel", "Operator"),
                Type = CustomFieldModel.CustomFieldType.NONE,
                Key = "OperatorKey"
            };
            // Each registration goes through Dictionary.Add, so a key already present throws. The
            // Load handler clears customFields before this runs.
            this.customFields.Add(customFieldModel6.Key.ToLower(), customFieldModel6);
            this.customFields.Add(customFieldModel9.Key.ToLower(), customFieldModel9);
            this.customFields.Add(customFieldModel3.Key.ToLower(), customFieldModel3);
            this.customFields.Add(customFieldModel.Key.ToLower(), customFieldModel);
            // The free-text entry is registered like the others, so it sits in the field list and
            // can be added any number of times.
            this.customFields.Add(customFieldModel2.Key.ToLower(), customFieldModel2);
            // restricted is true for node ObjectTypes, so models 4, 5, 7 and 8 are built there but
            // not registered.
            if (!restricted)
            {
                this.customFields.Add(customFieldModel4.Key.ToLower(), customFieldModel4);
                this.customFields.Add(customFieldModel5.Key.ToLower(), customFieldModel5);
                this.customFields.Add(customFieldModel7.Key.ToLower(), customFieldModel7);
                this.customFields.Add(customFieldModel8.Key.ToLower(), customFieldModel8);
            }
        }

        /// <summary>
        /// Removes the selected pattern item and rebuilds the pattern.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so the button then does nothing.
            if (this.listPattern.SelectedIndex > -1)
            {
                string key = ((CustomFieldModel)this.listPattern.SelectedItem).Key;
                // Removing shifts the later items up by one. RefreshCurrentPattern then rebuilds
                // PatternParameters from the remaining items, so positions stay matched.
                this.listPattern.Items.RemoveAt(this.listPattern.SelectedIndex);
                this.RefreshCurrentPattern();
            }
        }

        /// <summary>
        /// Moves the selected pattern item one place up by swapping it with its predecessor. For
        /// example, [A, B, C] with C selected (index 2) becomes [A, C, B] with index 1 selected.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.listPattern.SelectedIndex;
            // Index 0 has no predecessor and -1 means no selection; both skip the swap, though the
            // pattern is still rebuilt below.
            if (selectedIndex > 0)
            {
                // The predecessor is held in a temporary, because assigning to Items at an index
                // replaces the object stored there.
                CustomFieldModel value = (CustomFieldModel)this.listPattern.Items[selectedIndex - 1];
                this.listPattern.Items[selectedIndex - 1] = this.listPattern.Items[selectedIndex];
                this.listPattern.Items[selectedIndex] = value;
                // Keeps the moved item selected, so repeated clicks keep moving it up. The index
                // change raises SelectedIndexChanged, which rebuilds the properties panel for that
                // item.
                this.listPattern.SelectedIndex = selectedIndex - 1;
            }
            // After a swap, this reorders both the Pattern text and PatternParameters to match the
            // new item order.
            this.RefreshCurrentPattern();
        }

        /// <summary>
        /// Takes a changed field model from outside. It acts only while a pattern item is selected
        /// and ends by rebuilding PatternModel from the list.
        /// </summary>
        public void UpdatePatternField(CustomFieldModel f)
        {
            if (this.listPattern.SelectedIndex > -1)
            {
                this.listPattern.SelectedItem = new CustomFieldModel(f);
                this.RefreshCurrentPattern();
            }
        }

        /// <summary>
        /// Moves the selected pattern item one place down by swapping it with its successor. For
        /// example, [A, B, C] with A selected becomes [B, A, C] with index 1 selected.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.listPattern.SelectedIndex;
            // The bound Count - 2 ensures a successor exists. With three items, index 1 swaps with
            // index 2, but index 2 does not move, and -1 is excluded by the first test.
            if (selectedIndex >= 0 && selectedIndex <= this.listPattern.Items.Count - 2)
            {
                CustomFieldModel value = (CustomFieldModel)this.listPattern.Items[selectedIndex + 1];
                this.listPattern.Items[selectedIndex + 1] = this.listPattern.Items[selectedIndex];
                this.listPattern.Items[selectedIndex] = value;
                // Keeps the moved item selected, so repeated clicks keep moving it down.
                this.listPattern.SelectedIndex = selectedIndex + 1;
            }
            // After a swap, this brings the Pattern text and PatternParameters into the new order.
            this.RefreshCurrentPattern();
        }

        /// <summary>
        /// Empties the pattern. RefreshCurrentPattern then leaves PatternModel with an empty
        /// Pattern and an empty parameter array.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            this.listPattern.Items.Clear();
            this.RefreshCurrentPattern();
        }

        /// <summary>
        /// Shows the property editor matching the selected item's Type in panel1. Each editor gets
        /// the selected model and this form.
        /// </summary>
        private void listPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared on every selection change, so at most one editor is shown, and no earlier
            // editor stays visible when the new item has none.
            this.panel1.Controls.Clear();
            if (this.listPattern.SelectedIndex > -1)
            {
                CustomFieldModel customFieldModel = (CustomFieldModel)this.listPattern.SelectedItem;
                // SEQUENCE, TEXT, DBTEXT, DATETIME and INSPECTION_DIR each have an editor. NONE
                // and any other type match no case, which leaves the panel empty.
                switch (customFieldModel.Type)
                {
                    case CustomFieldModel.CustomFieldType.SEQUENCE:
                        {
                            // Only the catalog seq entry, and copies of it, carry this type.
                            SequenceFieldProperty c = new SequenceFieldProperty(customFieldModel, this);
                            this.panel1.Controls.Add(c);
                            return;
                        }
                    // Free-text items, whether copied from the catalog entry or created by
                    // AddTextField while parsing.
                    case CustomFieldModel.CustomFieldType.TEXT:
                        {
                            TextFieldProperty c2 = new TextFieldProperty(customFieldModel, this);
                            this.panel1.Controls.Add(c2);
                            return;
                        }
                    case CustomFieldModel.CustomFieldType.DBTEXT:
                        {
                            DbTextFieldProperty c3 = new DbTextFieldProperty(customFieldModel, this);
                            this.panel1.Controls.Add(c3);
                            return;
                        }
                    // Database date columns, plus the media creation time and inspection time
                    // special fields.
                    case CustomFieldModel.CustomFieldType.DATETIME:
                        {
                            DateFieldProperty c4 = new DateFieldProperty(customFieldModel, this);
                            this.panel1.Controls.Add(c4);
                            return;
                        }
                    // Only INS_InspectionDir has this type. It is the last case, so break here has
                    // the same effect as return in the others.
                    case CustomFieldModel.CustomFieldType.INSPECTION_DIR:
                        {
                            InspectionDirProperty c5 = new InspectionDirProperty(customFieldModel, this);
                            this.panel1.Controls.Add(c5);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole field list on every change of the search text; the special fields
        /// reappear unfiltered each time.
        /// </summary>
        private void searchText_TextChanged(object sender, EventArgs e)
        {
            this.LoadFieldList();
        }

        /// <summary>
        /// Disposes the designer container when disposing; base.Dispose then releases the form and
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is checked for null before it is disposed.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomPatternEditor));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.listFields = new System.Windows.Forms.ListBox();
            this.lblPattern = new System.Windows.Forms.Label();
            this.lblFieldList = new System.Windows.Forms.Label();
            this.listPattern = new System.Windows.Forms.ListBox();
            this.lblCurrentPattern = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtCurrentPattern = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.searchText = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(579, 440);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(97, 40);
            this.btnClose.TabIndex = 0;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(478, 440);
            this.btnSave.Margin = new System.Windows.Forms.Padding(2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(97, 40);
            this.btnSave.TabIndex = 1;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // listFields
            // 
            this.listFields.FormattingEnabled = true;
            this.listFields.Location = new System.Drawing.Point(415, 76);
            this.listFields.Margin = new System.Windows.Forms.Padding(2);
            this.listFields.Name = "listFields";
            this.listFields.Size = new System.Drawing.Size(254, 186);
            this.listFields.TabIndex = 2;
            this.listFields.DoubleClick += new System.EventHandler(this.listFields_DoubleClick);
            // 
            // lblPattern
            // 
            this.lblPattern.AutoSize = true;
            this.lblPattern.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPattern.Location = new System.Drawing.Point(10, 61);
            this.lblPattern.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPattern.Name = "lblPattern";
            this.lblPattern.Size = new System.Drawing.Size(48, 13);
            this.lblPattern.TabIndex = 4;
            this.lblPattern.Text = "Pattern";
            // 
            // lblFieldList
            // 
            this.lblFieldList.AutoSize = true;
            this.lblFieldList.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFieldList.Location = new System.Drawing.Point(412, 60);
            this.lblFieldList.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFieldList.Name = "lblFieldList";
            this.lblFieldList.Size = new System.Drawing.Size(40, 13);
            this.lblFieldList.TabIndex = 6;
            this.lblFieldList.Text = "Fields";
            // 
            // listPattern
            // 
            this.listPattern.FormattingEnabled = true;
            this.listPattern.Location = new System.Drawing.Point(9, 77);
            this.listPattern.Margin = new System.Windows.Forms.Padding(2);
            this.listPattern.Name = "listPattern";
            this.listPattern.Size = new System.Drawing.Size(372, 121);
            this.listPattern.TabIndex = 7;
            this.listPattern.SelectedIndexChanged += new System.EventHandler(this.listPattern_SelectedIndexChanged);
            // 
            // lblCurrentPattern
            // 
            this.lblCurrentPattern.AutoSize = true;
            this.lblCurrentPattern.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCurrentPattern.Font = new System.Drawing.Font("Courier New", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPattern.Location = new System.Drawing.Point(0, 0);
            this.lblCurrentPattern.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCurrentPattern.Name = "lblCurrentPattern";
            this.lblCurrentPattern.Size = new System.Drawing.Size(0, 14);
            this.lblCurrentPattern.TabIndex = 8;
            this.lblCurrentPattern.Visible = false;
            // 
            // btnReset
            // 
            this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
            this.btnReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReset.Location = new System.Drawing.Point(276, 199);
            this.btnReset.Margin = new System.Windows.Forms.Padding(2);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(104, 28);
            this.btnReset.TabIndex = 9;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
            this.btnRemove.Location = new System.Drawing.Point(9, 202);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(2);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(24, 22);
            this.btnRemove.TabIndex = 10;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(38, 202);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(24, 22);
            this.button1.TabIndex = 11;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(66, 202);
            this.button2.Margin = new System.Windows.Forms.Padding(2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(24, 22);
            this.button2.TabIndex = 12;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(8, 229);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(403, 250);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Properties";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(12, 19);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(386, 240);
            this.panel1.TabIndex = 0;
            // 
            // txtCurrentPattern
            // 
            this.txtCurrentPattern.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtCurrentPattern.Font = new System.Drawing.Font("Courier New", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCurrentPattern.ForeColor = System.Drawing.SystemColors.Window;
            this.txtCurrentPattern.Location = new System.Drawing.Point(8, 9);
            this.txtCurrentPattern.Margin = new System.Windows.Forms.Padding(2);
            this.txtCurrentPattern.Multiline = true;
            this.txtCurrentPattern.Name = "txtCurrentPattern";
            this.txtCurrentPattern.ReadOnly = true;
            this.txtCurrentPattern.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCurrentPattern.Size = new System.Drawing.Size(662, 50);
            this.txtCurrentPattern.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(416, 270);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Search: ";
            // 
            // searchText
            // 
            this.searchText.Location = new System.Drawing.Point(502, 267);
            this.searchText.Margin = new System.Windows.Forms.Padding(2);
            this.searchText.Name = "searchText";
            this.searchText.Size = new System.Drawing.Size(166, 20);
            this.searchText.TabIndex = 16;
            this.searchText.TextChanged += new System.EventHandler(this.searchText_TextChanged);
            // 
            // CustomPatternEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 490);
            this.Controls.Add(this.searchText);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCurrentPattern);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.lblCurrentPattern);
            this.Controls.Add(this.listPattern);
            this.Controls.Add(this.lblFieldList);
            this.Controls.Add(this.lblPattern);
            this.Controls.Add(this.listFields);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "CustomPatternEditor";
            this.ShowInTaskbar = false;
            this.Text = "Custom Pattern Editor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.CustomPatternEditor_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Container released by the Dispose override when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Closes with DialogResult.Cancel through btnClose_Click.
        /// </summary>
        private Button btnClose;
        /// <summary>
        /// Closes with DialogResult.OK through btnSave_Click.
        /// </summary>
        private Button btnSave;
        /// <summary>
        /// Catalog list that the user double-clicks to append fields; LoadFieldList rebuilds it.
        /// </summary>
        private ListBox listFields;
        private Label lblPattern;
        private Label lblFieldList;
        /// <summary>
        /// Ordered pattern items. Their order is the order of the segments in PatternModel.Pattern
        /// and of the entries in PatternParameters.
        /// </summary>
        private ListBox listPattern;
        private Label lblCurrentPattern;
        /// <summary>
        /// Clears the whole pattern through btnReset_Click; its caption is translated in
        /// ApplyTranslation.
        /// </summary>
        private Button btnReset;
        /// <summary>
        /// Removes the selected pattern item through btnRemove_Click.
        /// </summary>
        private Button btnRemove;
        /// <summary>
        /// Move-up button, handled by button1_Click.
        /// </summary>
        private Button button1;
        /// <summary>
        /// Move-down button, handled by button2_Click.
        /// </summary>
        private Button button2;
        /// <summary>
        /// Frames panel1; its caption is translated in ApplyTranslation.
        /// </summary>
        private GroupBox groupBox1;
        /// <summary>
        /// Hosts the one property editor for the selected pattern item; cleared on every selection
        /// change.
        /// </summary>
        private Panel panel1;
        /// <summary>
        /// Read-only display of PatternModel.PatternDisplayFormat, rewritten by every
        /// RefreshCurrentPattern.
        /// </summary>
        private TextBox txtCurrentPattern;
        /// <summary>
        /// Caption of the search box, translated in ApplyTranslation.
        /// </summary>
        private Label label1;
        /// <summary>
        /// Filter for database fields only; each change of its text calls LoadFieldList.
        /// </summary>
        private TextBox searchText;
    }
}
