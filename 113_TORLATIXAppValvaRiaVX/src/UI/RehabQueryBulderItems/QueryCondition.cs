/*
 * A WinForms row control that edits one query condition. The row holds an AND/OR toggle, open and
 * close bracket toggles, a field picker, an operator picker and a value box. Picking a field
 * refills the operator list from RehabQueryParser by field type, and refills the value list from a
 * template value list, from live NODE rows, or with nothing. Each user change builds a new
 * RehabQueryCondition from the current control state and passes it to OnQueryChanged. Tag carries
 * the row's sequence number, which GetMyIndex unboxes, so Tag must hold an int before any change
 * is reported.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.ValvaRia.Template;
using static TORLATIX.ValvaRia.WCProject;
using Infragistics.Win.Misc;
using System.Drawing;
using System.Linq;
using ValvaRia.Core.Models.Conditions;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems
{
    public partial class QueryCondition : UserControl, IKeyReceiverControl 
    {
        /// <summary>
        /// System text colour at alpha 100 of 255; a bracket button shows it while its count is
        /// zero and switches to full ControlText once it is set.
        /// </summary>
        private Color _semiTransForeColor = Color.FromArgb(100, SystemColors.ControlText.R, SystemColors.ControlText.G,
                                                           SystemColors.ControlText.B);
        
        /// <summary>
        /// Clicking toggles a count only between 0 and 1, but LoadCondition copies any byte value
        /// from a saved condition.
        /// </summary>
        private byte _openBracketCount = 0;
        private byte _closeBracketCount = 0;
        /// <summary>
        /// True for the leading row: its AND/OR button is hidden, GetLogicalOperator returns null
        /// and FindControlByTextAndSendChar never flips the toggle.
        /// </summary>
        private bool _first;
        private WCTemplate _template;
        /// <summary>
        /// Maps each value-box item (the dictionary key) to its stored value; for referenced fields
        /// that is OBJ_Key to OBJ_PK text. It is null when the field has neither source, and every
        /// reported condition carries it.
        /// </summary>
        private Dictionary<string, string> _valueList;
        /// <summary>
        /// Last type given to SetOperatorCombo; the KeyPress filter reads it to decide whether the
        /// value box is numeric.
        /// </summary>
        private TemplateColumnDataType _fieldType;

        /// <summary>
        /// Public delegate field, called null-safely after every field, operator, value, bracket or
        /// AND/OR change.
        /// </summary>
        public Action<QueryArgs<IRehabQueryComponent>> OnQueryChanged;
        
        /// <summary>
        /// Treats the row as the first one, so the AND/OR button is hidden.
        /// </summary>
        public QueryCondition()
        {
            InitializeComponent();
            InitializeControl(true);
            InitializeHandler();
        }

        /// <summary>
        /// With first false the AND/OR button stays visible and starts as OR.
        /// </summary>
        public QueryCondition(bool first)
        {
            InitializeComponent();
            InitializeControl(first);
            InitializeHandler();
        }

        /// <summary>
        /// The designer wires the three button clicks; these are the remaining handlers, and
        /// QueryCondition_OnHandleDestroyed detaches the same set.
        /// </summary>
        private void InitializeHandler()
        {
            this.HandleDestroyed += QueryCondition_OnHandleDestroyed;
            fieldComboBox.SelectedIndexChanged += FieldComboBox_SelectedIndexChanged;
            operatorComboBox.SelectedIndexChanged += OperatorComboBox_SelectedIndexChanged;
            valueAutoCompleteControl.KeyPress += ValueAutoCompleteControl_KeyPress;
            valueAutoCompleteControl.TextChanged += ValueAutoCompleteControl_TextChanged;
        }

        private void QueryCondition_OnHandleDestroyed(object sender, EventArgs e)
        {
            // RecreatingHandle is true while WinForms rebuilds the window handle of a control that
            // lives on, so the handlers must stay attached.
            if (RecreatingHandle)
            {
                return;
            }
            this.HandleDestroyed -= QueryCondition_OnHandleDestroyed;
            fieldComboBox.SelectedIndexChanged -= FieldComboBox_SelectedIndexChanged;
            operatorComboBox.SelectedIndexChanged -= OperatorComboBox_SelectedIndexChanged;
            valueAutoCompleteControl.KeyPress -= ValueAutoCompleteControl_KeyPress;
            valueAutoCompleteControl.TextChanged -= ValueAutoCompleteControl_TextChanged;
        }

        /// <summary>
        /// Selecting index 0 raises FieldComboBox_SelectedIndexChanged; an empty array leaves no
        /// field selected and reports the row as it is, so the builder lists every row in its place.
        /// </summary>
        public void ResetFieldComboBoxItems(QueryConditionField[] items)
        {
            fieldComboBox.Items.Clear();
            // With caption "Depth", name "DEPTH" and a referenced property "Name", the list shows
            // "Depth (DEPTH|Name)"; without a reference, "Depth (DEPTH)".
            fieldComboBox.DisplayMember = nameof(QueryConditionField.ComboBoxDisplayMember);
            fieldComboBox.ValueMember = nameof(QueryConditionField.FieldName);
            fieldComboBox.Items.AddRange(items);
            if (items.Length > 0)
            {
                fieldComboBox.SelectedIndex = 0;
            }
            else
            {
                OnQueryChanged?.Invoke(new QueryArgs<IRehabQueryComponent>(GetQueryCondition()));
            }
        }

        /// <summary>
        /// Colours the value box background, despite the method name.
        /// </summary>
        public void SetValueComboBorderColor(Color color)
        {
            valueAutoCompleteControl.BackColor = color;
        }

        /// <summary>
        /// Case-insensitive substring test across all four control texts, including the AND/OR
        /// button even when it is hidden on the first row; null or empty input gives false.
        /// </summary>
        public bool FindWord(string wordToCheck)
        {
            return !string.IsNullOrEmpty(wordToCheck) &&
                   (orAndBtn.Text.IndexOf(wordToCheck, StringComparison.OrdinalIgnoreCase) > -1 ||
                    fieldComboBox.Text.IndexOf(wordToCheck, StringComparison.OrdinalIgnoreCase) > -1 ||
                    operatorComboBox.Text.IndexOf(wordToCheck, StringComparison.OrdinalIgnoreCase) > -1 ||
                    valueAutoCompleteControl.Text.IndexOf(wordToCheck, StringComparison.OrdinalIgnoreCase) > -1);
        }

        /// <summary>
        /// On a non-first row a match on the AND/OR text flips the toggle and sends nothing.
        /// Otherwise focus moves to the first matching control of field, operator and value, in
        /// that order. The character is then sent to whatever holds focus, even when nothing
        /// matched.
        /// </summary>
        public void FindControlByTextAndSendChar(string text, char c)
        {
            if (!_first && orAndBtn.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) > -1)
            {
                orAndCheck_Click(orAndBtn, new EventArgs());
                return;
            }
            if (fieldComboBox.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) > -1)
            {
                fieldComboBox.Focus();
            }
            else if (operatorComboBox.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) > -1)
            {
                operatorComboBox.Focus();
            }
            else if (valueAutoCompleteControl.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) > -1)
            {
                valueAutoCompleteControl.Focus();
            }

            SendKeys.Send(new string(new char[] { c }));
        }

        /// <summary>
        /// Throws unless Tag holds a boxed int, as LoadCondition sets it.
        /// </summary>
        internal int GetMyIndex()
        {
            return (int) Tag;
        }

        #region Handlers

        private void FieldComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any other item clears both dependent lists and their text, so the reported condition
            // carries no operator or value.
            if (fieldComboBox.Items[fieldComboBox.SelectedIndex] is QueryConditionField field)
            {
                // Values are filled before operators: setting the operator index raises
                // OperatorComboBox_SelectedIndexChanged, which reports once while the value list
                // is already in place, before the final report below.
                SetValuesCombo(field);
                SetOperatorCombo(field.FieldType);
            }
            else
            {
                valueAutoCompleteControl.Items.Clear();
                valueAutoCompleteControl.ResetText();
                operatorComboBox.Items.Clear();
                operatorComboBox.ResetText();
            }
            OnQueryChanged?.Invoke(new QueryArgs<IRehabQueryComponent>(GetQueryCondition()));
        }

        private void OperatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The IS NULL and IS NOT NULL operators take no operand, so the value box is disabled
            // and GetFieldValue reports null for them.
            string operatorValue = (string)operatorComboBox.Items[operatorComboBox.SelectedIndex];
            if (operatorValue == "IS NOT NULL" || operatorValue == "IS NULL")
            {
                if (valueAutoCompleteControl.Enabled)
                {
                    valueAutoCompleteControl.Enabled = false;
                }
            }
            else
            {
                if (!valueAutoCompleteControl.Enabled)
                {
                    valueAutoCompleteControl.Enabled = true;
                }
            }

            OnQueryChanged?.Invoke(new QueryArgs<IRehabQueryComponent>(GetQueryCondition()));
        }

        private void SetValuesCombo(QueryConditionField field)
        {
            // With a template value list, the list is read from the template last stored by
            // SetTemplate.
            if (!string.IsNullOrEmpty(field.ValueListName))
            {
                _valueList = RehabQueryParser.GetValueList(_template, field.ValueListName);
                valueAutoCompleteControl.Items.Clear();
                valueAutoCompleteControl.ValueMember = "Key";
                valueAutoCompleteControl.DisplayMember = "Value";
                valueAutoCompleteControl.Items.AddRange(_valueList.Keys.ToArray());
                valueAutoCompleteControl.SelectedIndex = 0;
            }
            else if (field.FieldRefersTo != null)
            {
                // Referenced fields list every NODE row whose OBJ_Deleted is null; ToDictionary
                // throws if two such rows share an OBJ_Key.
                _valueList = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc<Dictionary<string, string>>((context) =>
                {
                    return context.NODE.Where((n) => n.OBJ_Deleted == null).ToDictionary((k) => k.OBJ_Key, 
                        (v)=> v.OBJ_PK.ToString());
                });
                valueAutoCompleteControl.Items.Clear();
                valueAutoCompleteControl.ValueMember = "Key";
                valueAutoCompleteControl.DisplayMember = "Value";
                valueAutoCompleteControl.Items.AddRange(_valueList.Keys.ToArray());
                // Guarded because the node query can return no rows.
                if (valueAutoCompleteControl.Items.Count > 0)
                {
                    valueAutoCompleteControl.SelectedIndex = 0;
                }
            }
            else
            {
                _valueList = null;
                valueAutoCompleteControl.Items.Clear();
                valueAutoCompleteControl.ResetText();
            }
        }

        private void SetOperatorCombo(TemplateColumnDataType fieldType)
        {
            // Stored before the list is filled so the numeric key filter follows the newly chosen
            // field.
            _fieldType = fieldType;
            operatorComboBox.Items.Clear();
            operatorComboBox.Items.AddRange(
                RehabQueryParser.GetOperatorValues(_fieldType));
            // Selecting index 0 after Clear raises the operator handler, which sets the value
            // box's enabled state and reports the condition; this needs at least one operator for
            // the type.
            operatorComboBox.SelectedIndex = 0;
        }

        private void ValueAutoCompleteControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // For Double and Integer fields, control keys, digits and the first character of the
            // current culture's decimal separator pass. A second separator is rejected: with
            // en-US, "3.5" can be typed but a further "." is blocked, as are letters and "-".
            if (_fieldType == TemplateColumnDataType.Double || _fieldType == TemplateColumnDataType.Integer)
            {
                if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0])
                {
                    e.Handled = true;
                }

                if (e.KeyChar == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0] && valueAutoCompleteControl.Text.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]) > -1)
                {
                    e.Handled = true;
                }
            }
        }

        private void ValueAutoCompleteControl_TextChanged(object sender, EventArgs e)
        {
            // Reports on every text change, so typing a value produces one report per keystroke.
            OnQueryChanged?.Invoke(new QueryArgs<IRehabQueryComponent>(GetQueryCondition()));
        }

        #endregion

        #region Control Methods

        private void InitializeControl(bool first)
        {
            bracketClose.ForeColor = _semiTransForeColor;
            bracketOpen.ForeColor = _semiTransForeColor;
            // Starts as OR to match the designer text; GetLogicalOperator reads the Tag, not the
            // text.
            orAndBtn.Tag = EQueryCondition.OR;

            this._first = first;
            if (first)
            {
                orAndBtn.Hide();
            }
        }

        private void bracketClose_Click(object sender, EventArgs e)
        {
            HandleBracket(bracketClose, ref _closeBracketCount);
            OnQueryChanged?.Invoke(new QueryArgs<IRehabQueryComponent>(GetQueryCondition()));
        }

        private void bracketOpen_Click(object sender, EventArgs e)
        {
            HandleBracket(bracketOpen, ref _openBracketCount);
            OnQueryChanged?.Invoke(new QueryArgs<IRehabQueryComponent>(GetQueryCondition()));
        }

        /// <summary>
        /// A count above zero resets to 0 and dims the button; otherwise it becomes 1. A loaded
        /// count of 2 therefore drops to 0 on one click.
        /// </summary>
        private void HandleBracket(UltraButton button, ref byte count)
        {
            if (count > 0)
            {
                count = 0;
                button.ForeColor = _semiTransForeColor;
            }
            else
            {
                count++;
                button.ForeColor = SystemColors.ControlText;
            }
        }

        private void orAndCheck_Click(object sender, EventArgs e)
        {
            // Text and Tag change together because FindWord and FindControlByTextAndSendChar match
            // on the text while GetLogicalOperator reads the Tag.
            if (orAndBtn.Text == "OR")
            {
                orAndBtn.Text = "AND";
                orAndBtn.Tag = EQueryCondition.AND;
            }
            else
            {
                orAndBtn.Text = "OR";
                orAndBtn.Tag = EQueryCondition.OR;
            }
            OnQueryChanged?.Invoke(new QueryArgs<IRehabQueryComponent>(GetQueryCondition()));
        }

        internal void SetTemplate(WCTemplate currentTemplateSection)
        {
            _template = currentTemplateSection;
        }

        #endregion

        /// <summary>
        /// A non-empty textValue replaces the selected field with one that has only a caption, so
        /// the name is null and the type is the default.
        /// </summary>
        private RehabQueryCondition GetQueryCondition(string textValue = null)
        {
            QueryConditionField fieldItem;
            if (string.IsNullOrEmpty(textValue))
            {
                fieldItem = fieldComboBox.SelectedItem as QueryConditionField;
            }
            else
            {
                fieldItem = new QueryConditionField() {FieldCaption = textValue};
            }

            // Null when no operator is selected; GetFieldValue then returns the value box's
            // SelectedValue.
            string conditionOperator = (string)operatorComboBox.SelectedItem;
            return new RehabQueryCondition(
                GetLogicalOperator(),
                GetMyIndex(),
                fieldItem?.FieldName,
                fieldItem?.FieldCaption,
                fieldItem?.FieldType ?? default(TemplateColumnDataType),
                conditionOperator,
                GetFieldValue(conditionOperator),
                QueryComponentType.IF, _valueList, _openBracketCount, _closeBracketCount);
        }

        private EQueryCondition? GetLogicalOperator()
        {
            // The first row has no connective to the row before it.
            if (_first)
            {
                return null;
            }

            if (orAndBtn.Tag == null)
            {
                return null;
            }

            return (EQueryCondition)orAndBtn.Tag;
        }

        private string GetFieldValue(string operatorValue)
        {
            if (operatorValue == "IS NOT NULL" || operatorValue == "IS NULL")
            {
                return null;
            }

            return valueAutoCompleteControl.SelectedValue;
        }

        /// <summary>
        /// A null LogicalOperator marks the row as first.
        /// </summary>
        internal void LoadCondition(RehabQueryCondition condition)
        {
            if (condition.LogicalOperator == null)
            {
                _first = true;
                orAndBtn.Hide();
            }
            else
            {
                orAndBtn.Visible = true;
                orAndBtn.Text = condition.LogicalOperator ==
                                EQueryCondition.OR
                    ? "OR"
                    : "AND";
                orAndBtn.Tag = condition.LogicalOperator;
            }

            _openBracketCount = condition.OpenBracketCount;
            // Any stored count above zero shows the button at full colour.
            if (_openBracketCount > 0)
            {
                bracketOpen.ForeColor = SystemColors.ControlText;
            }

            _closeBracketCount = condition.CloseBracketCount;
            if (_closeBracketCount > 0)
            {
                bracketClose.ForeColor = SystemColors.ControlText;
            }

            // Tag is set before the combos because selecting a field raises handlers that call
            // GetMyIndex. The field is loaded first, since it refills the operator and value lists
            // that the next two calls search.
            Tag = condition.SequenceNumber;
            LoadValueToCombo(fieldComboBox, condition.FieldName);
            LoadValueToCombo(operatorComboBox, condition.ConditionOperator);
            LoadValueToCombo(valueAutoCompleteControl, condition.FieldValue);
        }

        /// <summary>
        /// Selects the first item that is either a QueryConditionField with this FieldName or a
        /// string equal to it; no match leaves the selection unchanged. An empty list takes the
        /// text directly, e.g. a value box with no value list.
        /// </summary>
        internal void LoadValueToCombo(ComboBox combo, string fieldName)
        {
            if (combo.Items.Count > 0)
            {
                for (int i = 0; i < combo.Items.Count; i++)
                {
                    if (combo.Items[i] is QueryConditionField field &&
                        field.FieldName == fieldName)
                    {
                        combo.SelectedIndex = i;
                        break;
                    }
                    else
                    {
                        if (combo.Items[i] is string sfield && sfield == fieldName)
                        {
                            combo.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            else
            {
                combo.Text = fieldName;
            }
        }
    }

    /// <summary>
    /// Item type of the field combo; FieldName is what LoadValueToCombo matches and what the
    /// condition reports.
    /// </summary>
    public class QueryConditionField
    {
        public string ComboBoxDisplayMember => $"{FieldCaption} ({FieldName}{(FieldRefersTo != null ? $"|{FieldRefersTo.DisplayPropertyName}" : string.Empty)})";
        public string FieldCaption { get; set; }
        public string FieldName { get; set; }
        public TemplateColumnDataType FieldType { get; set; }
        public string ValueListName { get; set; }
        /// <summary>
        /// When set, the value box lists live NODE rows and the display text gains "|" plus
        /// DisplayPropertyName.
        /// </summary>
        public BoundProperty FieldRefersTo { get; set; }
    }
}
