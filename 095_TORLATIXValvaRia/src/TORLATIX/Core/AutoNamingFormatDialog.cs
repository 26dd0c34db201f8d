/*
 * Modal dialog for editing a naming format as a list of rows, each either literal text or a data
 * field picked from a dropdown. The caller sets Format, which parses the string into rows held in
 * a BindingList bound to the grid. It then picks a field list with PrepareNodeFieldsDropdown or
 * PrepareSectionFieldsDropdown, shows the dialog and, after OK, reads Format back as the rows
 * joined with fields wrapped in braces. Grid events keep the row list and the Value editor in step
 * with each row's type, and OK closes only when every row is filled and free of braces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using ValvaRia.SharedResources;

namespace TORLATIX.Core
{
    public class AutoNamingFormatDialog : UI.DialogBase
    {
        /// <summary>
        /// Scope key passed to every Translation.Txt lookup in this dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.AutoNaming.AutoNamingFormatDialog";
        /// <summary>
        /// Column keys; Type and Value match the row model's property names, and Action is the
        /// per-row delete button column.
        /// </summary>
        private const string COLUMN_TYPE = "Type";
        private const string COLUMN_VALUE = "Value";
        private const string COLUMN_ACTION = "Action";

        /// <summary>
        /// Makes Dispose unhook handlers and release the grid only once.
        /// </summary>
        private bool m_isDisposed;

        /// <summary>
        /// The rows being edited; bound as the grid's data source, so adding, removing or clearing
        /// here updates the grid, and Format reads and writes only this list.
        /// </summary>
        private BindingList<AutoNamingFormatDialogModel> m_model = new BindingList<AutoNamingFormatDialogModel>();
        private System.ComponentModel.IContainer components;
        private UltraGrid gridFormats;
        private TORLATIX.Core.UI.ButtonBase btnAddReplacement;

        /// <summary>
        /// Order matters: the grid and its columns must exist before binding, translating captions
        /// and attaching value lists.
        /// </summary>
        public AutoNamingFormatDialog()
        {
            InitializeComponent();
            gridFormats.DataSource = m_model;

            InitializeTranslations();
            PrepareUI();
        }

        /// <summary>
        /// The Type column offers the two row kinds with translated labels while storing the enum
        /// value in the row; the delete and add buttons get their icons here.
        /// </summary>
        private void PrepareUI()
        {
            var typeDropDownItems = new ValueList();
            typeDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = AutoNamingFormatDialogModel.FormatItemType.Text, DisplayText = Translation.Txt(CLASS_NAME, "TypeOptionText", "Text") });
            typeDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = AutoNamingFormatDialogModel.FormatItemType.Field, DisplayText = Translation.Txt(CLASS_NAME, "TypeOptionField", "Data Field") });
            this.gridFormats.DisplayLayout.Bands[0].Columns[COLUMN_TYPE].ValueList = typeDropDownItems;

            this.gridFormats.DisplayLayout.Bands[0].Columns[COLUMN_ACTION].CellButtonAppearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon16x16("Delete");
            this.btnAddReplacement.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("New");
        }

        /// <summary>
        /// Round-trips between a format string and the rows: text is kept as is and each field is a
        /// key inside braces, e.g. rows Text "A-" and Field "OBJ_Group" give "A-{OBJ_Group}".
        /// </summary>
        public string Format
        {
            get
            {
                var format = new System.Text.StringBuilder();

                foreach (var item in m_model)
                {
                    if (item.Type == AutoNamingFormatDialogModel.FormatItemType.Text)
                    {
                        format.Append(item.Value);
                    }
                    else if (item.Type == AutoNamingFormatDialogModel.FormatItemType.Field)
                    {
                        format.Append("{");
                        format.Append(item.Value);
                        format.Append("}");
                    }
                }

                return format.ToString();
            }
            set
            {
                // Setting replaces all rows; text between fields becomes Text rows and brace
                // contents become Field rows.
                m_model.Clear();

                int i = 0;
                // A null or empty value skips the loop and ends with one blank Text row below.
                var endIndex = value?.Length ?? 0;
                while (i < endIndex)
                {
                    var firstBracketIndex = value.IndexOf('{', i);

                    // No further field: the rest of the string becomes one Text row, and the
                    // method returns without the empty-list check because a row was just added.
                    if (firstBracketIndex < 0)
                    {
                        m_model.Add(new AutoNamingFormatDialogModel() { Type = AutoNamingFormatDialogModel.FormatItemType.Text, Value = value.Substring(i, endIndex - i) });
                        return;
                    }
                    else
                    {
                        // Text before the brace becomes its own row, so "A{B}C" yields Text A,
                        // then Field B, then Text C on the next pass.
                        if (firstBracketIndex > i)
                        {
                            m_model.Add(new AutoNamingFormatDialogModel() { Type = AutoNamingFormatDialogModel.FormatItemType.Text, Value = value.Substring(i, firstBracketIndex - i) });
                            i = firstBracketIndex;
                        }

                        var closingBracket = value.IndexOf('}', firstBracketIndex);

                        // An unmatched '{' stops parsing; rows already added stay, and the text
                        // from that brace onward is not kept.
                        if (closingBracket < 0)
                        {
                            // Invalid format
                            return;
                        }

                        // Takes the text between the braces, which is empty for "{}"; nesting is
                        // not handled, since the first '}' after the '{' closes it.
                        var containedValue = value.Substring(firstBracketIndex + 1, closingBracket - firstBracketIndex - 1);
                        m_model.Add(new AutoNamingFormatDialogModel() { Type = AutoNamingFormatDialogModel.FormatItemType.Field, Value = containedValue });

                        // Resume after the closing brace; when that brace ends the string, the
                        // loop ends.
                        i = closingBracket + 1;
                    }
                }

                // Leaves the grid with one editable row rather than none.
                if (m_model.Count == 0)
                {
                    var model = new AutoNamingFormatDialogModel
                    {
                        Type = AutoNamingFormatDialogModel.FormatItemType.Text,
                    };
                    m_model.Add(model);
                }
            }
        }

        /// <summary>
        /// Points the Value dropdown at node field keys; each item stores the key used inside
        /// braces and shows a translated label. Calling the section variant afterwards replaces
        /// this list.
        /// </summary>
        public void PrepareNodeFieldsDropdown()
        {
            var valueDropDownItems = new ValueList();
            valueDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = "OBJ_Group", DisplayText = Translation.Txt(CLASS_NAME, "ValueOptionGroup", "Group") });
            valueDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = "OBJ_AssetNumber", DisplayText = Translation.Txt(CLASS_NAME, "ValueOptionAssetNumber", "Asset Number") });
            valueDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = "OBJ_GroupNo", DisplayText = Translation.Txt(CLASS_NAME, "ValueOptionGroupNo", "Group No") });
            this.gridFormats.DisplayLayout.Bands[0].Columns[COLUMN_VALUE].ValueList = valueDropDownItems;
        }

        /// <summary>
        /// Section field keys for the same Value dropdown; whichever of these two is called decides
        /// which keys Field rows can pick.
        /// </summary>
        public void PrepareSectionFieldsDropdown()
        {
            var valueDropDownItems = new ValueList();
            valueDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = "OBJ_FromNode_REF", DisplayText = Translation.Txt(CLASS_NAME, "ValueOptionNodeFromKey", "From Node") });
            valueDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = "OBJ_ToNode_REF", DisplayText = Translation.Txt(CLASS_NAME, "ValueOptionNodeToKey", "To Node") });
            valueDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = "START_NODE_KEY", DisplayText = Translation.Txt(CLASS_NAME, "ValueOptionStartNodeKey", "Start Node") });
            valueDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = "END_NODE_KEY", DisplayText = Translation.Txt(CLASS_NAME, "ValueOptionNedNodeKey", "End Node") });
            valueDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = "OBJ_AssetNumber", DisplayText = Translation.Txt(CLASS_NAME, "ValueOptionAssetNumber", "Asset Number") });
            valueDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = "OBJ_Group", DisplayText = Translation.Txt(CLASS_NAME, "ValueOptionGroup", "Group") });
            valueDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = "OBJ_GroupNo", DisplayText = Translation.Txt(CLASS_NAME, "ValueOptionGroupNo", "Group No") });
            valueDropDownItems.ValueListItems.Add(new ValueListItem() { DataValue = "OBJ_PLRSuffix", DisplayText = Translation.Txt(CLASS_NAME, "ValueOptionPlRSuffix", "PLR Suffix") });
            this.gridFormats.DisplayLayout.Bands[0].Columns[COLUMN_VALUE].ValueList = valueDropDownItems;
        }

        /// <summary>
        /// Matches headers by their untranslated captions, the column keys, so this only works
        /// before any caption is changed; Action's caption is empty and is left alone.
        /// </summary>
        private void InitializeTranslations()
        {
            this.Text = Translation.Txt(CLASS_NAME, "Title", "Set Default Format");

            foreach (var column in gridFormats.DisplayLayout.Bands[0].Columns)
            {
                switch (column.Header.Caption)
                {
                    case COLUMN_TYPE: column.Header.Caption = Translation.Txt(CLASS_NAME, "ColumnType", COLUMN_TYPE); break;
                    case COLUMN_VALUE: column.Header.Caption = Translation.Txt(CLASS_NAME, "ColumnValue", COLUMN_VALUE); break;
                }
            }
        }

        private void ultraButton1_Click(object sender, EventArgs e)
        {
            m_model.Clear();
        }

        /// <summary>
        /// Appends a blank Text row, which OK will reject until it gets a value or is removed.
        /// </summary>
        private void btnAddReplacement_Click(object sender, EventArgs e)
        {
            var model = new AutoNamingFormatDialogModel
            {
                Type = AutoNamingFormatDialogModel.FormatItemType.Text,
            };
            m_model.Add(model);
        }

        /// <summary>
        /// Only the Action button deletes; it removes the row's bound model item, and the
        /// BindingList drops the grid row.
        /// </summary>
        private void gridFormats_ClickCellButton(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key != COLUMN_ACTION) return;

            m_model.Remove(e.Cell.Row.ListObject as AutoNamingFormatDialogModel);
        }

        /// <summary>
        /// Checks rows in order and reports only the first problem; braces are refused because
        /// Format would read them back as field markers. The dialog stays open unless every row
        /// passes.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            var valid = true;

            foreach (var formatItem in m_model)
            {
                if (string.IsNullOrEmpty(formatItem.Value))
                {
                    var caption = Translation.Txt(CLASS_NAME, "MessageBoxInvalidDataCaption", "Invalid Data");
                    var message = Translation.Txt(CLASS_NAME, "MessageBoxInvalidDataMessage", "Please fill data for all rows or remove empty ones.");
                    TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(this, message, caption);
                    valid = false;
                    break;
                }
                else if (formatItem.Value.Contains("{") || formatItem.Value.Contains("}"))
                {
                    var caption = Translation.Txt(CLASS_NAME, "MessageBoxInvalidDataCaption", "Invalid Data");
                    var message = Translation.Txt(CLASS_NAME, "MessageBoxInvalidDataMessageRemoveBracklets", "Please remove all '{{' and '}}' characters");
                    TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(this, message, caption);
                    valid = false;
                    break;
                }
            }

            if (valid)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// The Value column style is shared by all rows, so it is switched each time a cell
        /// activates: a dropdown limited to the field list for Field rows, free text for Text rows.
        /// </summary>
        private void gridFormats_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            var itemType = (e.Cell.Row.ListObject as AutoNamingFormatDialogModel).Type;

            if (itemType == AutoNamingFormatDialogModel.FormatItemType.Field)
            {
                this.gridFormats.DisplayLayout.Bands[0].Columns[COLUMN_VALUE].Style = ColumnStyle.DropDownList;
            }
            else
            {
                this.gridFormats.DisplayLayout.Bands[0].Columns[COLUMN_VALUE].Style = ColumnStyle.Edit;
            }
        }

        /// <summary>
        /// Changing a row's type clears its value, so typed text is not kept as a field key or the
        /// other way round.
        /// </summary>
        private void gridFormats_CellChange(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == COLUMN_TYPE)
            {
                ((AutoNamingFormatDialogModel)e.Cell.Row.ListObject).Value = string.Empty;
            }
        }

        /// <summary>
        /// Unhooks the handlers wired in InitializeComponent and disposes the grid once; the base
        /// class is still told to dispose on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!m_isDisposed)
            {
                m_isDisposed = true;

                if (disposing)
                {
                    this.cmdOk.Click -= new EventHandler(this.cmdOk_Click);
                    this.gridFormats.CellChange -= new CellEventHandler(this.gridFormats_CellChange);
                    this.gridFormats.ClickCellButton -= new CellEventHandler(this.gridFormats_ClickCellButton);
                    this.gridFormats.BeforeCellActivate -= new CancelableCellEventHandler(this.gridFormats_BeforeCellActivate);
                    this.btnAddReplacement.Click -= new EventHandler(this.btnAddReplacement_Click);

                    this.gridFormats.Dispose();
                    components?.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the band with its three columns, hides unused base dialog
        /// buttons, and wires the grid and button events that Dispose later removes.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(COLUMN_TYPE);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(COLUMN_VALUE);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(COLUMN_ACTION, 0);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.gridFormats = new UltraGrid();
            this.btnAddReplacement = new TORLATIX.Core.UI.ButtonBase();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormats)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(523, 4);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            this.cmdDelete.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(319, 4);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(421, 4);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnAddReplacement);
            this.panelBottom.Location = new System.Drawing.Point(0, 348);
            this.panelBottom.Size = new System.Drawing.Size(627, 50);
            this.panelBottom.Controls.SetChildIndex(this.cmdCancel, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOk, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdHelp, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdSave, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdDelete, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOpenFile, 0);
            this.panelBottom.Controls.SetChildIndex(this.btnAddReplacement, 0);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.gridFormats);
            this.panelContent.Size = new System.Drawing.Size(627, 312);
            // 
            // gridFormats
            // 
            this.gridFormats.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn1.Width = 122;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn2.Width = 464;
            ultraGridColumn3.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            ultraGridColumn3.Header.Caption = "";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.MaxWidth = 20;
            ultraGridColumn3.MinWidth = 20;
            ultraGridColumn3.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn3.Width = 20;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
            this.gridFormats.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridFormats.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.gridFormats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFormats.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gridFormats.Location = new System.Drawing.Point(0, 0);
            this.gridFormats.Name = "gridFormats";
            this.gridFormats.Size = new System.Drawing.Size(627, 312);
            this.gridFormats.TabIndex = 1;
            this.gridFormats.Text = "ultraGrid1";
            this.gridFormats.CellChange += new CellEventHandler(this.gridFormats_CellChange);
            this.gridFormats.ClickCellButton += new CellEventHandler(this.gridFormats_ClickCellButton);
            this.gridFormats.BeforeCellActivate += new CancelableCellEventHandler(this.gridFormats_BeforeCellActivate);
            // 
            // btnAddReplacement
            // 
            this.btnAddReplacement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnAddReplacement.Appearance = appearance5;
            this.btnAddReplacement.ImageSize = new System.Drawing.Size(32, 32);
            this.btnAddReplacement.Location = new System.Drawing.Point(3, 0);
            this.btnAddReplacement.Name = "btnAddReplacement";
            this.btnAddReplacement.Size = new System.Drawing.Size(48, 48);
            this.btnAddReplacement.TabIndex = 6;
            this.btnAddReplacement.TooltipText = "";
            this.btnAddReplacement.TooltipTitle = "";
            this.btnAddReplacement.Click += new System.EventHandler(this.btnAddReplacement_Click);
            // 
            // AutoNamingFormatDialog
            // 
            this.ClientSize = new System.Drawing.Size(627, 398);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoNamingFormatDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFormats)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
