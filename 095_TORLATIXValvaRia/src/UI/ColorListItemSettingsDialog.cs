/*
 * Shows a modal dialog where the user picks one of three bound database fields and edits the
 * colours of that field's value list items. Checking a radio button starts the load. For each
 * distinct template used by a non-deleted inspection, the column bound to that field is found. Its
 * template value list is merged with stored USRLIST rows for the dialog's object type, saved
 * colours from the section colour settings file are applied, and the result is written back. Lists
 * are kept per column so that a colour picked in the grid reaches every item with the same
 * caption, both in the settings file and in the database.
 */
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Core.UI;
using ButtonBase = TORLATIX.Core.UI.ButtonBase;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace TORLATIX.ValvaRia.UI
{
    public class ColorListItemSettingsDialog : Form
    {
        /// <summary>
        /// Scope key for every Translation.Txt lookup in this dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.ListItemColorSettingsDialog";
        /// <summary>
        /// Object type the colours are edited for; its integer value, turned into a Guid by
        /// CoreLib.IntToGuid, becomes the LIST_Variant_REF of edited items.
        /// </summary>
        private readonly MainObjectType _sectionType;

        private System.ComponentModel.IContainer components;
        private BaseGridEditor valueListEditor;
        private BindingNavigator bindingNavigator;
        private BindingNavigator bindingNavigator1;
        private BindingNavigator bindingNavigator2;
        private Panel panelButtons;
        private ColorDialog colorDialog;
        private ButtonBase btnOK;
        private Panel panelOptions;
        private Panel panelFields;
        private Panel panel2;
        private RadioButton rbObjSectionType;
        private RadioButton rbObjDrainage;
        private RadioButton rbObjUsage;
        private Panel panel1;
        private Label lblSelectDatabaseField;

        /// <summary>
        /// Grid columns bound by DataPropertyName to the matching USRLIST properties.
        /// </summary>
        private readonly DataGridViewTextBoxColumn LIST_Caption = new DataGridViewTextBoxColumn();
        private readonly DataGridViewTextBoxColumn LIST_Color = new DataGridViewTextBoxColumn();

        /// <summary>
        /// Lists loaded for the currently checked field, one per template column. The
        /// CheckedChanged handler clears and refills it, and the colour button handler reads it to
        /// spread a picked colour across templates.
        /// </summary>
        private Dictionary<TemplateColumn, List<USRLIST>> m_userListsByTemplateColumn = new Dictionary<TemplateColumn, List<USRLIST>>();

        /// <summary>
        /// Order matters: the grid columns must exist before SelectCorrectField checks a radio
        /// button, because checking one raises CheckedChanged and binds data into the grid.
        /// </summary>
        public ColorListItemSettingsDialog(MainObjectType objectType, string selectedDatabaseField)
        {
            SelectedDatabaseField = selectedDatabaseField;
            _sectionType = objectType;
            InitializeComponent();
            InitializeTranslations();
            PrepareListEditorColumns();
            SelectCorrectField();
        }

        /// <summary>
        /// Walks panel2's controls from last to first, so the designer order (usage, drainage,
        /// section type) is visited top-down and rbObjSectionType at index 0 comes last. A button
        /// is hidden when the current template section has no column bound to its Tag. The button
        /// whose Tag matches SelectedDatabaseField (ignoring case) gets checked. If nothing matched
        /// before index 0, rbObjSectionType is checked as the fallback, even when it is hidden.
        /// </summary>
        private void SelectCorrectField()
        {
            bool isSelected = false;
            for (int i = panel2.Controls.Count - 1; i >= 0; i--)
            {
                if (!(panel2.Controls[i] is RadioButton tmpButton))
                {
                    continue;
                }

                string fieldName = Convert.ToString(tmpButton.Tag);
                tmpButton.Visible = GetTemplateColumn(fieldName) != null;
                if ((tmpButton.Visible &&
                     fieldName.Equals(SelectedDatabaseField, StringComparison.OrdinalIgnoreCase)) ||
                    i == 0 && !isSelected)
                {
                    tmpButton.Checked = true;
                    isSelected = true;
                }
            }
        }

        private void InitializeTranslations()
        {
            Text = Translation.Txt(CLASS_NAME, "TitleLabel", "Section Type Colour");
            rbObjUsage.Text = Translation.Txt(CLASS_NAME, "ObjUsageRadioButtonLabel", "OBJ_Usage (US)");
            rbObjSectionType.Text = Translation.Txt(CLASS_NAME, "ObjSectionTypeRadioButtonLabel", "OBJ_SectionType (Default)");
            rbObjDrainage.Text = Translation.Txt(CLASS_NAME, "rbObjDrainageRadioButtonLabel", "OBJ_Drainage");
            lblSelectDatabaseField.Text = Translation.Txt(CLASS_NAME, "SelectDatabaseFieldLabel", "Select database field:");
        }

        private void PrepareListEditorColumns()
        {
            PrepareListColumn_Caption();
            PrepareListColumn_Color();
        }

        private void PrepareListColumn_Caption()
        {
            LIST_Caption.DataPropertyName = "LIST_Caption";
            LIST_Caption.HeaderText = Translation.Txt(CLASS_NAME, "TxtListCaption", "Caption");
            LIST_Caption.Name = "LIST_Caption";
            LIST_Caption.Width = 200;
            LIST_Caption.ReadOnly = true;
            LIST_Caption.SortMode = DataGridViewColumnSortMode.Programmatic;
            valueListEditor.Grid.Columns.Add(LIST_Caption);
        }

        private void PrepareListColumn_Color()
        {
            LIST_Color.DataPropertyName = "LIST_Color";
            LIST_Color.HeaderText = Translation.Txt(CLASS_NAME, "TxtListColor", "Color");
            LIST_Color.Name = "LIST_Color";
            LIST_Color.Width = 100;
            LIST_Color.SortMode = DataGridViewColumnSortMode.NotSortable;

            valueListEditor.Grid.Columns.Add(LIST_Color);

            valueListEditor.ButtonCells = new string[]
            {
                "LIST_Color"
            };
            valueListEditor.ContextMenuVisible = false;
        }

        /// <summary>
        /// Returns null for a null column, or when the template section has no value list of that
        /// name. Otherwise, inside one database context, it builds the merged list, applies saved
        /// colours and saves, returning the list that was saved.
        /// </summary>
        private static List<USRLIST> FillListItemGrid(TemplateColumn templateColumn, MainObjectType objectType)
        {
            if (templateColumn == null)
            {
                return null;
            }

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                List<USRLIST> valueListItemsToUpdate = GetValueListItemsToUpdate(templateColumn, objectType, context);
                var colorSectionData =
                    SectionColorSettingsHelper.RestoreSectionColorSettings(
                        TORLATIXCommon.Application.Environment.SectionColorSettingsPath, templateColumn.ValueListName);

                if (valueListItemsToUpdate != null)
                {
                    // Only saved entries whose Type string equals the object type's integer are
                    // applied; for an object type of value 2, only entries with Type "2" are used.
                    foreach (SectionColorSettingsHelper.SectionColorData @where in colorSectionData.Where(
                        s => s.Type == ((int)objectType).ToString()))
                    {
                        UpdateItemsWithSavedColorsData(@where, valueListItemsToUpdate, objectType);
                    }

                    SaveModifiedValueListItem(valueListItemsToUpdate, context);
                }

                return valueListItemsToUpdate;
            });
        }

        /// <summary>
        /// Finds the item whose caption equals the saved Key and whose variant is this object type.
        /// For Section it also accepts a null variant. A colour is written only when the saved
        /// Value parses as an int and differs from the current one (a null current colour counts as
        /// different). The variant is then set from the saved Type, or from 1 when Type does not
        /// parse.
        /// </summary>
        private static void UpdateItemsWithSavedColorsData(SectionColorSettingsHelper.SectionColorData sectionColor,
            List<USRLIST> usrList, MainObjectType objectType)
        {
            Guid typeGuid = CoreLib.IntToGuid((int)objectType);
            USRLIST valueListItem = usrList.FirstOrDefault(item =>
                item.LIST_Caption == sectionColor.Key && (item.LIST_Variant_REF == typeGuid ||
                item.LIST_Variant_REF == null && objectType == MainObjectType.Section));

            if (!int.TryParse(sectionColor.Type, out int intVariant))
            {
                intVariant = 1;
            }

            if (valueListItem != null && int.TryParse(sectionColor.Value, out int color))
            {
                if (!valueListItem.LIST_Color.Equals(color))
                {
                    valueListItem.LIST_Color = color;
                    valueListItem.LIST_Variant_REF = CoreLib.IntToGuid(intVariant);
                }
            }
        }

        /// <summary>
        /// Merges stored rows with the template's list. Example: stored captions {A, B} and
        /// template captions {A, B, C} give stored A and B plus a new C, tagged with this object
        /// type's variant. New items are detached until SaveModifiedValueListItem adds them.
        /// </summary>
        private static List<USRLIST> GetValueListItemsToUpdate(TemplateColumn templateColumn,
            MainObjectType objectType, WCUSEREntities context)
        {
            Guid guidKey = CoreLib.IntToGuid((int)objectType);
            List<USRLIST> valueListItem = context.USRLIST.Where(u =>
                u.LIST_Name == templateColumn.ValueListName &&
                u.LIST_Variant_REF == guidKey).ToList();
            List<USRLIST> valueList = GetValueList(templateColumn.ValueListName);
            if (valueList == null)
            {
                return null;
            }
            if (valueListItem == null)
            {
                return valueList;
            }

            HashSet<string> existingValues = new HashSet<string>(valueListItem.Select(u => u.LIST_Caption));

            foreach (USRLIST userListItem in valueList.Where(v => !existingValues.Contains(v.LIST_Caption)))
            {
                userListItem.LIST_Variant_REF = CoreLib.IntToGuid((int)objectType);
                valueListItem.Add(userListItem);
            }

            return valueListItem;
        }

        /// <summary>
        /// Builds new, unsaved USRLIST objects from the current template section's value list,
        /// ordered by OrdinalIndex, each with a fresh key. The caption is taken from the first
        /// value entry and the colour is stored as ARGB, or null when there is none.
        /// LIST_Variant_REF is left unset here.
        /// </summary>
        public static List<USRLIST> GetValueList(string dataSource)
        {
            TemplateValueList valueList =
                WCProject.CurrentProject.CurrentTemplateSection.ValueLists.FirstOrDefault(t => t.Name == dataSource);
            if (valueList == null)
            {
                return null;
            }

            return valueList.Items.OrderBy(t => t.OrdinalIndex).Select(t =>
            {
                USRLIST usrListItem = new USRLIST()
                {
                    LIST_PK = Guid.NewGuid(),
                    LIST_Caption = t.Value.Items.FirstOrDefault()?.Value,
                    LIST_Color = t.Color?.Color.ToArgb(),
                    LIST_Internal = t.InternalKey,
                    LIST_Item = t.Key,
                    LIST_Name = dataSource,
                    LIST_SortOrder = t.OrdinalIndex
                };
                return usrListItem;
            }).ToList();
        }

        /// <summary>
        /// First column, across all views of the current template section, whose bound column
        /// equals the name exactly; returns null when there is none.
        /// </summary>
        public static TemplateColumn GetTemplateColumn(string column)
        {
            return WCProject.CurrentProject.CurrentTemplateSection.Views.SelectMany(x => x.Columns).FirstOrDefault(x => x.GetBoundColumn() == column);
        }

        /// <summary>
        /// One entry per distinct template referenced by a non-deleted inspection. An entry is null
        /// when that template has no column bound to the name; FillListItemGrid returns null for
        /// such entries and the caller skips them.
        /// </summary>
        public static List<TemplateColumn> GetTemplateColumns(string column)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                    context.SECINSP.Where(i => i.INS_Deleted == null).Select(i => i.INS_Template_REF).Distinct().ToList())
                .Select(inspRef => TemplateCatalogProvider.GetWCTemplate(inspRef.Value).Views.SelectMany(x => x.Columns)
                    .FirstOrDefault(x => x.GetBoundColumn() == column)).ToList();
        }

        /// <summary>
        /// Sets back and fore colour to the same ARGB value, so the number is hidden and the cell
        /// shows only a swatch. Rows with a null colour keep the default style.
        /// </summary>
        private void valueListEditor_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DataGridViewRow row = valueListEditor.Grid.Rows[e.RowIndex];
            if (row.Cells["LIST_Color"].Value != null)
            {
                Color color = Color.FromArgb((int)row.Cells["LIST_Color"].Value);
                row.Cells["LIST_Color"].Style.BackColor = color;
                row.Cells["LIST_Color"].Style.ForeColor = color;
            }
        }

        /// <summary>
        /// Opens the colour dialog preset to the cell's colour. On OK it writes the ARGB value into
        /// the cell. Then every loaded item in any template's list with the same caption gets that
        /// colour and this dialog's variant, and is saved one by one to the settings file and the
        /// database.
        /// </summary>
        private void valueListEditor_CellButtonClick(object sender, EventArgs e)
        {
            DataGridViewCell cell = valueListEditor.Grid.CurrentCell;

            // Only handle color picker button clicks (for color editors)
            if (cell.OwningColumn.Name == "LIST_Color")
            {
                if ((cell.Value != null) && !string.IsNullOrEmpty(cell.Value.ToString()))
                {
                    colorDialog.Color = Color.FromArgb(Convert.ToInt32(cell.Value));
                }

                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewRow row = valueListEditor.Grid.CurrentRow;
                    int argb = colorDialog.Color.ToArgb();
                    row.Cells["LIST_Color"].Value = argb;

                    foreach (var item in m_userListsByTemplateColumn.Values.SelectMany(i => i).Where(i => i.LIST_Caption == row.Cells["LIST_Caption"].Value as string))
                    {
                        item.LIST_Color = argb;
                        item.LIST_Variant_REF = CoreLib.IntToGuid((int)_sectionType);
                        SectionColorSettingsHelper.SaveSectionColorSetting(
                            TORLATIXCommon.Application.Environment.SectionColorSettingsPath, item);
                        SaveModifiedValueListItem(item);
                    }
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires for both the button being unchecked and the one being checked; only
        /// the checked one reloads.
        /// </summary>
        private void RadioButtonOption_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton tmpButton = (RadioButton)sender;
            if (!tmpButton.Checked)
            {
                return;
            }

            // Clearing the source first leaves the grid empty when no column yields a list.
            valueListEditor.Binding.DataSource = null;
            string fieldName = Convert.ToString(tmpButton.Tag);
            List<TemplateColumn> columns = GetTemplateColumns(fieldName);
            SelectedDatabaseField = fieldName;
            m_userListsByTemplateColumn.Clear();
            foreach (TemplateColumn column in columns)
            {
                // Sorted by LIST_Item. Each non-null list replaces the grid's source, so the grid
                // shows the last one loaded, while all loaded lists stay in the dictionary.
                List<USRLIST> alllist = FillListItemGrid(column, _sectionType)?.OrderBy(x => x.LIST_Item).ToList();
                if (alllist == null)
                {
                    continue;
                }

                // A column already present keeps the list it got first.
                if (!m_userListsByTemplateColumn.ContainsKey(column))
                {
                    m_userListsByTemplateColumn.Add(column, alllist);
                }

                valueListEditor.Binding.DataSource = alllist;
            }
        }

        /// <summary>
        /// Starts as the caller's value and follows the Tag of whichever radio button was checked
        /// last, so callers can read the final choice after the dialog closes.
        /// </summary>
        public string SelectedDatabaseField { get; private set; }

        /// <summary>
        /// For a new project, applies saved colours for the three fields in the current template
        /// section, for both Section and Lateral, and saves them. Fields without a column are
        /// skipped inside FillListItemGrid.
        /// </summary>
        public static void RestoreSectionColorSettingsNewProject()
        {
            List<string> datasource = new List<string>();
            datasource.Add("OBJ_Usage");
            datasource.Add("OBJ_Drainage");
            datasource.Add("OBJ_SectionType");

            foreach (string s in datasource)
            {
                TemplateColumn templateColumn = GetTemplateColumn(s);
                FillListItemGrid(templateColumn, MainObjectType.Section);
                FillListItemGrid(templateColumn, MainObjectType.Lateral);
            }
        }

        /// <summary>
        /// Only detached items, the ones newly built from the template, are added to the context.
        /// Rows loaded from the context are already tracked, so their changed colours are saved as
        /// well.
        /// </summary>
        private static void SaveModifiedValueListItem(List<USRLIST> usrListItems, WCUSEREntities context)
        {
            usrListItems.Where(u => u.EntityState == System.Data.Entity.EntityState.Detached).ForEach(t => context.USRLIST.AddObject(t));
            context.SaveChanges(false);
        }

        /// <summary>
        /// Uses its own database context. It looks up a row by name, caption and variant. When one
        /// exists, only its colour is copied; otherwise the passed item itself is added.
        /// </summary>
        public static void SaveModifiedValueListItem(USRLIST usrListItem)
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                USRLIST item = context.USRLIST.FirstOrDefault(t => t.LIST_Name == usrListItem.LIST_Name && t.LIST_Caption == usrListItem.LIST_Caption && t.LIST_Variant_REF == usrListItem.LIST_Variant_REF);
                if (item == null)
                {
                    context.USRLIST.AddObject(usrListItem);
                }
                else
                {
                    item.LIST_Color = usrListItem.LIST_Color;
                }
                context.SaveChanges(false);
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each radio button's Tag holds the bound field name read by
        /// SelectCorrectField and the CheckedChanged handler. Adding rbObjSectionType to panel2
        /// first gives it index 0, which makes it the fallback choice.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorListItemSettingsDialog));
            panelButtons = new Panel();
            btnOK = new ButtonBase();
            valueListEditor = new BaseGridEditor();
            bindingNavigator = new BindingNavigator();
            bindingNavigator1 = new BindingNavigator();
            bindingNavigator2 = new BindingNavigator();
            colorDialog = new ColorDialog();
            panelOptions = new Panel();
            panel2 = new Panel();
            rbObjSectionType = new RadioButton();
            rbObjDrainage = new RadioButton();
            rbObjUsage = new RadioButton();
            panel1 = new Panel();
            lblSelectDatabaseField = new Label();
            panelFields = new Panel();
            panelButtons.SuspendLayout();
            valueListEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bindingNavigator).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindingNavigator1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindingNavigator2).BeginInit();
            panelOptions.SuspendLayout();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            panelFields.SuspendLayout();
            SuspendLayout();
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(btnOK);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new Point(0, 364);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(408, 48);
            panelButtons.TabIndex = 7;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            appearance1.Image = resources.GetObject("appearance1.Image");
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            btnOK.Appearance = appearance1;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Function = ButtonBase.FunctionType.OK;
            btnOK.ImageSize = new Size(32, 32);
            btnOK.Location = new Point(304, 2);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(100, 44);
            btnOK.TabIndex = 0;
            btnOK.TooltipText = "";
            btnOK.TooltipTitle = "";
            // 
            // valueListEditor
            // 
            valueListEditor.AdvancedList_SelectedIndexChanged = null;
            valueListEditor.ButtonCells = null;
            valueListEditor.CellReadOnly = false;
            valueListEditor.ContextMenuVisible = false;
            valueListEditor.Controls.Add(bindingNavigator);
            valueListEditor.Controls.Add(bindingNavigator1);
            valueListEditor.Controls.Add(bindingNavigator2);
            valueListEditor.ControlsAddAllowed = false;
            valueListEditor.ControlsDeleteAllowed = false;
            valueListEditor.ControlsInsertAllowed = false;
            valueListEditor.ControlsSpecial1 = "Special 1";
            valueListEditor.ControlsSpecial2 = "Special 2";
            valueListEditor.ControlsSpecial3 = "Special 3";
            valueListEditor.ControlsSpecial4 = "Special 4";
            valueListEditor.DataSource = null;
            valueListEditor.Dock = DockStyle.Fill;
            valueListEditor.EnableReorder = false;
            valueListEditor.GridAddAllowed = false;
            valueListEditor.GridDeletellowed = false;
            valueListEditor.Location = new Point(0, 0);
            valueListEditor.Margin = new Padding(0);
            valueListEditor.Name = "valueListEditor";
            valueListEditor.NavigatorVisible = false;
            valueListEditor.Orientation = Orientation.Horizontal;
            valueListEditor.PerformEvents = true;
            valueListEditor.RowSortingAllowed = true;
            valueListEditor.Size = new Size(408, 289);
            valueListEditor.TabIndex = 6;
            valueListEditor.CellButtonClick += new EventHandler(valueListEditor_CellButtonClick);
            valueListEditor.RowPrePaint += new DataGridViewRowPrePaintEventHandler(valueListEditor_RowPrePaint);
            // 
            // bindingNavigator
            // 
            bindingNavigator.AddNewItem = null;
            bindingNavigator.CountItem = null;
            bindingNavigator.DeleteItem = null;
            bindingNavigator.Dock = DockStyle.Bottom;
            bindingNavigator.Location = new Point(0, 375);
            bindingNavigator.MoveFirstItem = null;
            bindingNavigator.MoveLastItem = null;
            bindingNavigator.MoveNextItem = null;
            bindingNavigator.MovePreviousItem = null;
            bindingNavigator.Name = "bindingNavigator";
            bindingNavigator.PositionItem = null;
            bindingNavigator.Size = new Size(640, 25);
            bindingNavigator.TabIndex = 1;
            bindingNavigator.Text = "bindingNavigator";
            bindingNavigator.Visible = false;
            // 
            // bindingNavigator1
            // 
            bindingNavigator1.AddNewItem = null;
            bindingNavigator1.CountItem = null;
            bindingNavigator1.DeleteItem = null;
            bindingNavigator1.Dock = DockStyle.Bottom;
            bindingNavigator1.Location = new Point(0, 375);
            bindingNavigator1.MoveFirstItem = null;
            bindingNavigator1.MoveLastItem = null;
            bindingNavigator1.MoveNextItem = null;
            bindingNavigator1.MovePreviousItem = null;
            bindingNavigator1.Name = "bindingNavigator1";
            bindingNavigator1.PositionItem = null;
            bindingNavigator1.Size = new Size(640, 25);
            bindingNavigator1.TabIndex = 1;
            bindingNavigator1.Text = "bindingNavigator1";
            bindingNavigator1.Visible = false;
            // 
            // bindingNavigator2
            // 
            bindingNavigator2.AddNewItem = null;
            bindingNavigator2.CountItem = null;
            bindingNavigator2.DeleteItem = null;
            bindingNavigator2.Dock = DockStyle.Bottom;
            bindingNavigator2.Location = new Point(0, 375);
            bindingNavigator2.MoveFirstItem = null;
            bindingNavigator2.MoveLastItem = null;
            bindingNavigator2.MoveNextItem = null;
            bindingNavigator2.MovePreviousItem = null;
            bindingNavigator2.Name = "bindingNavigator2";
            bindingNavigator2.PositionItem = null;
            bindingNavigator2.Size = new Size(640, 25);
            bindingNavigator2.TabIndex = 1;
            bindingNavigator2.Text = "bindingNavigator2";
            bindingNavigator2.Visible = false;
            // 
            // panelOptions
            // 
            panelOptions.AutoSize = true;
            panelOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelOptions.BackColor = SystemColors.Window;
            panelOptions.Controls.Add(panel2);
            panelOptions.Controls.Add(panel1);
            panelOptions.Dock = DockStyle.Top;
            panelOptions.Location = new Point(0, 0);
            panelOptions.Name = "panelOptions";
            panelOptions.Size = new Size(408, 75);
            panelOptions.TabIndex = 8;
            // 
            // panel2
            // 
            panel2.AutoSize = true;
            panel2.Controls.Add(rbObjSectionType);
            panel2.Controls.Add(rbObjDrainage);
            panel2.Controls.Add(rbObjUsage);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(121, 0);
            panel2.Name = "panel2";
            panel2.Padding = new Padding(6);
            panel2.Size = new Size(287, 75);
            panel2.TabIndex = 5;
            // 
            // rbObjSectionType
            // 
            rbObjSectionType.AutoSize = true;
            rbObjSectionType.Dock = DockStyle.Top;
            rbObjSectionType.Location = new Point(6, 48);
            rbObjSectionType.Name = "rbObjSectionType";
            rbObjSectionType.Padding = new Padding(0, 0, 0, 4);
            rbObjSectionType.Size = new Size(275, 21);
            rbObjSectionType.TabIndex = 6;
            rbObjSectionType.Tag = "OBJ_SectionType";
            rbObjSectionType.Text = "OBJ_SectionType (Default)";
            rbObjSectionType.UseVisualStyleBackColor = true;
            rbObjSectionType.CheckedChanged += new EventHandler(RadioButtonOption_CheckedChanged);
            // 
            // rbObjDrainage
            // 
            rbObjDrainage.AutoSize = true;
            rbObjDrainage.Dock = DockStyle.Top;
            rbObjDrainage.Location = new Point(6, 27);
            rbObjDrainage.Name = "rbObjDrainage";
            rbObjDrainage.Padding = new Padding(0, 0, 0, 4);
            rbObjDrainage.Size = new Size(275, 21);
            rbObjDrainage.TabIndex = 5;
            rbObjDrainage.TabStop = true;
            rbObjDrainage.Tag = "OBJ_Drainage";
            rbObjDrainage.Text = "OBJ_Drainage";
            rbObjDrainage.UseVisualStyleBackColor = true;
            rbObjDrainage.CheckedChanged += new EventHandler(RadioButtonOption_CheckedChanged);
            // 
            // rbObjUsage
            // 
            rbObjUsage.AutoSize = true;
            rbObjUsage.Dock = DockStyle.Top;
            rbObjUsage.Location = new Point(6, 6);
            rbObjUsage.Name = "rbObjUsage";
            rbObjUsage.Padding = new Padding(0, 0, 0, 4);
            rbObjUsage.Size = new Size(275, 21);
            rbObjUsage.TabIndex = 4;
            rbObjUsage.Tag = "OBJ_Usage";
            rbObjUsage.Text = "OBJ_Usage (US)";
            rbObjUsage.UseVisualStyleBackColor = true;
            rbObjUsage.CheckedChanged += new EventHandler(RadioButtonOption_CheckedChanged);
            // 
            // panel1
            // 
            panel1.AutoSize = true;
            panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel1.Controls.Add(lblSelectDatabaseField);
            panel1.Dock = DockStyle.Left;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(6);
            panel1.Size = new Size(121, 75);
            panel1.TabIndex = 4;
            // 
            // lblSelectDatabaseField
            // 
            lblSelectDatabaseField.AutoSize = true;
            lblSelectDatabaseField.Dock = DockStyle.Fill;
            lblSelectDatabaseField.Location = new Point(6, 6);
            lblSelectDatabaseField.Name = "lblSelectDatabaseField";
            lblSelectDatabaseField.Size = new Size(109, 13);
            lblSelectDatabaseField.TabIndex = 1;
            lblSelectDatabaseField.Text = "Select database field:";
            // 
            // panelFields
            // 
            panelFields.Controls.Add(valueListEditor);
            panelFields.Dock = DockStyle.Fill;
            panelFields.Location = new Point(0, 75);
            panelFields.Name = "panelFields";
            panelFields.Size = new Size(408, 289);
            panelFields.TabIndex = 9;
            // 
            // ColorListItemSettingsDialog
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(408, 412);
            ControlBox = false;
            Controls.Add(panelFields);
            Controls.Add(panelOptions);
            Controls.Add(panelButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ColorListItemSettingsDialog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Color section type";
            panelButtons.ResumeLayout(false);
            valueListEditor.ResumeLayout(false);
            valueListEditor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bindingNavigator).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindingNavigator1).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindingNavigator2).EndInit();
            panelOptions.ResumeLayout(false);
            panelOptions.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panelFields.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
