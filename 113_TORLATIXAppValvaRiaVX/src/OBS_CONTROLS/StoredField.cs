/*
 * Wraps one observation field defined by a catalog parameter and, when it has one, bound to a
 * WinForms control. Setting CatalogParam copies the mandatory and visible flags and the column ID.
 * Setting CatalogColumnID upper-cases the ID and maps it to a database column, which also fixes
 * the field's value type. GetValue reads the bound control, falling back to the typed getters when
 * none is attached, and SetValue writes a value into the control. Subclasses read a clock-range
 * control or return fixed values instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.App.ValvaRia.VX.OBS_CONTROLS
{
    public class StoredField
    {
        /// <summary>
        /// Value kind set by TranslateColumnID.
        /// </summary>
        public enum FieldType
        {
            t_unknown,
            t_string,
            t_int,
            t_decimal,
            t_bool
        }
        private Param m_catalogParam;
        private string m_catalogColumnID;

        public StoredField()
        {
            Type = FieldType.t_unknown;
            Mandatory = false;
            // This runs TranslateColumnID, so Type is t_string after construction, replacing the
            // t_unknown set above.
            CatalogColumnID = string.Empty;
            DatabaseColumnID = string.Empty;
            ParamType = default(ParamTypeFlag);
        }

        /// <summary>
        /// Chains to the default constructor first, so the parameter's settings overwrite the
        /// defaults.
        /// </summary>
        public StoredField(Param param) : this()
        {
            CatalogParam = param;
        }

        public override string ToString()
        {
            return GetType().Name + " " + DatabaseColumnID;
        }

        public Param CatalogParam
        {
            get => m_catalogParam;
            set
            {
                m_catalogParam = value;
                // A null parameter resets to not mandatory, visible and an empty column ID, but
                // leaves ParamType as it was.
                Mandatory = m_catalogParam != null ? m_catalogParam.Mandatory : false;
                Visible = m_catalogParam != null ? m_catalogParam.Visible : true;
                // Goes through the CatalogColumnID setter, which also sets DatabaseColumnID and
                // Type.
                CatalogColumnID = m_catalogParam != null ? m_catalogParam.Column_ID : "";
                if (m_catalogParam != null)
                {
                    ParamType = (ParamTypeFlag)m_catalogParam.TypeFlags;
                }
            }
        } // of CatalogParam

        /// <summary>
        /// The base returns empty text; the clock subclass overrides this with its clock value.
        /// </summary>
        public virtual string GetObsTextValue
        {
            get { return ""; }
        }

        public bool Mandatory { get; protected set; }
        public bool Visible { get; protected set; }
        public FieldType Type { get; protected set; }

        public virtual Control GuiControl { get; set; }

        /// <summary>
        /// A cast, not a conversion: GetValue must return a string or null here.
        /// </summary>
        public virtual string GetValueString => (string)GetValue();
        /// <summary>
        /// Convert.ToBoolean turns null into false, and a checkbox's 1 or 0 into true or false.
        /// </summary>
        public virtual bool GetValueBool => Convert.ToBoolean(GetValue());
                                           
        public virtual int? GetValueInt
        {
            get
            {
                object intValue = GetValue();
                if (intValue == null)
                    return null;
                // Text is parsed, and text that does not parse gives null; an int passes through;
                // any other type throws NotImplementedException.
                if (intValue is string)
                {
                    int int2;
                    if (!int.TryParse((string)intValue, out int2))
                        return null;
                    return int2;
                }
                else if (intValue is int)
                    return (int)intValue;
                else
                    throw new NotImplementedException();
            }
        }

        public virtual decimal? GetValueDecimal
        {
            get
            {
                object objValue = GetValue();
                if (objValue == null)
                    return null;
                if (objValue is ObsParamListItem)
                    objValue = ((ObsParamListItem)objValue).Internal ?? ((ObsParamListItem)objValue).Key;
                string strValue = Convert.ToString(objValue).Trim();
                // Blank text or a lone decimal separator means no value rather than a conversion
                // error.
                if (strValue == "" || strValue == "." || strValue == ",")
                    return null;
                // Converts the object rather than the trimmed text, so text goes through the
                // current culture's decimal rules.
                return Convert.ToDecimal(objValue);
            }
        } // of GetValueDecimal


        public ParamTypeFlag ParamType { get; set; }

        public string CatalogColumnID
        {
            get { return m_catalogColumnID; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Null becomes empty and IDs are upper-cased, so matching in the switch ignores
                // case: "col_id_aj" maps to OBS_AtJoint with t_bool.
                m_catalogColumnID = value.ToUpperInvariant();
                DatabaseColumnID = TranslateColumnID(m_catalogColumnID);
            }
        }
        public string DatabaseColumnID { get; protected set; }
 
        /// <summary>
        /// Maps a catalog column ID to its database column and sets Type as a side effect. Unknown
        /// IDs pass through unchanged as t_string, so "OBS_X" stays "OBS_X".
        /// </summary>
        protected string TranslateColumnID(string catalogColumnID)
        {
            switch (catalogColumnID)
            {
                case "COL_ID_AT_STEP": Type = FieldType.t_bool; return "OBS_AtStep";
                case "COL_ID_AJ": Type = FieldType.t_bool; return "OBS_AtJoint";
                // Remarks and memo both map to the same database column.
                case "COL_ID_REMARKS":
                case "COL_ID_MEMO": Type = FieldType.t_string; return "OBS_Memo";
                case "COL_ID_ENTRY": Type = FieldType.t_string; return "OBS_Entry_REF";
                case "COL_ID_CD": Type = FieldType.t_string; return "OBS_CD_Code2";

                case "COL_ID_CLK1": Type = FieldType.t_int; return "OBS_ClockPos1";
                case "COL_ID_CLK2": Type = FieldType.t_int; return "OBS_ClockPos2";
                case "COL_ID_CLASS": Type = FieldType.t_string; return "OBS_Class";
                case "COL_ID_CHAR1": Type = FieldType.t_string; return "OBS_Char1";
                case "COL_ID_CHAR2": Type = FieldType.t_string; return "OBS_Char2";
                // Quantities are kept as strings; TryUnitColumnID derives their unit columns from
                // these names.
                case "COL_ID_QUANT1": Type = FieldType.t_string; return "OBS_Q1_Value";
                case "COL_ID_QUANT2": Type = FieldType.t_string; return "OBS_Q2_Value";
                case "COL_ID_QUANT3": Type = FieldType.t_string; return "OBS_Q3_Value";

                case "COL_ID_OTHER1": Type = FieldType.t_string; return "OBS_O1_Value";
                case "COL_ID_OTHER2": Type = FieldType.t_string; return "OBS_O2_Value";
                case "COL_ID_OTHER3": Type = FieldType.t_string; return "OBS_O3_Value";

                case "COL_ID_NP":
                case "COL_ID_NODE_PART": Type = FieldType.t_string; return "OBS_PartType";
                case "COL_ID_WATERLEVEL": Type = FieldType.t_decimal; return "OBS_WaterLevel";
                case "COL_ID_GRADE": Type = FieldType.t_decimal; return "OBS_RateValue";
                case "COL_ID_SHAPE_CHANGE": Type = FieldType.t_string; return "OBS_ShapeChange";
                case "COL_ID_MATERIAL_CHANGE": Type = FieldType.t_string; return "OBS_MaterialChange";
                case "COL_ID_DIM_CHANGE": Type = FieldType.t_string; return "OBS_DimChange";
                // The #...# IDs name computed values rather than catalog columns.
                case "#JOINTANGLE#": Type = FieldType.t_decimal; return "OBS_JointAngle";
                case "#BENDCLOCK#": Type = FieldType.t_decimal; return "OBS_BendClkH";
                case "#LATERALTYPE#": Type = FieldType.t_int; return "V_OBS_LateralType";

                // User columns arrive already named; only the casing lost to upper-casing is
                // restored.
                case "OBS_U1_VALUE": Type = FieldType.t_string; return "OBS_U1_Value";
                case "OBS_U2_VALUE": Type = FieldType.t_string; return "OBS_U2_Value";
                case "OBS_U3_VALUE": Type = FieldType.t_string; return "OBS_U3_Value";

                case "COL_ID_REHAB_PRIO": Type = FieldType.t_string; return "OBS_Priority";

                default:
                    Type = FieldType.t_string;
                    return catalogColumnID;
            } // of switch
        } // of TranslateColumnID

        /// <summary>
        /// Reads the bound control by its kind. A checkbox gives 1 or 0, a combo box its item,
        /// value or text, and a clock range its int. Any other control gives its text when not
        /// blank. With no control, the typed getter for Type is used.
        /// </summary>
        public object GetValue()
        {
            Control control = GuiControl;
            if (control == null)
                return GetValueByType();
            CheckBox checkBox = control as CheckBox;
            if (checkBox != null)
                return (checkBox.Checked ? 1 : 0);
            ComboBox comboBox = control as ComboBox;
            if (comboBox != null)
            {
                // Image items are returned whole, ahead of any bound value.
                if (comboBox.SelectedItem is ImageSelectionListItem)
                    return comboBox.SelectedItem;
                // The remaining combo box fallbacks run in order: bound value, selected item,
                // typed text, then selected text, else null.
                if (comboBox.ValueMember != null && comboBox.SelectedValue != null)
                    return comboBox.SelectedValue;
                if (comboBox.SelectedIndex >= 0)
                    return comboBox.SelectedItem;
                if (comboBox.Text != "")
                    return comboBox.Text;
                if (comboBox.SelectedText != "")
                    return comboBox.SelectedText;
                return null;
            }
            // A clock range is read through GetValueInt, which StoredFieldGraphicClock overrides
            // to read the control.
            if (control is ClockRange)
                return GetValueInt;
            if (control != null && !string.IsNullOrWhiteSpace(control.Text))
                return control.Text;
            return null;
        }

        /// <summary>
        /// Used only when no control is bound; t_unknown gives null.
        /// </summary>
        private object GetValueByType()
        {
            switch (Type)
            {
                case FieldType.t_string:
                    return GetValueString;
                case FieldType.t_int:
                    return GetValueInt;
                case FieldType.t_decimal:
                    return GetValueDecimal;
                case FieldType.t_bool:
                    return GetValueBool;
                default:
                    return null;
            }
        } // of GetValueByType
           
        public virtual void SetValue(object valObject, string paramDataType)
        {
            Control control = GuiControl;
            if (control == null)
                return;
            // Auto-complete controls are never written here.
            AutoCompleteControl acc = control as AutoCompleteControl;
            if (acc != null)
                return;
            CheckBox checkBox = control as CheckBox;
            if (checkBox != null)
            {
                // Null leaves the checkbox as it is.
                if (valObject == null)
                    return;
                // A string checks the box only when it is "1"; any other value only when it equals
                // boolean true.
                if (valObject is string)
                    checkBox.Checked = valObject.Equals("1");
                else
                    checkBox.Checked = valObject.Equals(true);
                return;
            }
            ComboBox comboBox = control as ComboBox;
            if (comboBox != null && acc == null)
            {
                if (valObject == null) //CANCEL
                {
                    comboBox.SelectedItem = null;
                    return;
                }
                // INT values are normalized before matching, so "03" becomes "3" and matches an
                // item keyed "3".
                if (paramDataType == "INT") valObject = Convert.ToInt32(valObject);
                valObject = valObject.ToString();
                if (comboBox.Items.Count > 0)
                {
                    // The first item's type decides how every item is matched.
                    if (comboBox.Items[0] is ObsParamListItem)
                    {
                        foreach (ObsParamListItem item in comboBox.Items)
                        {
                            // For each item the Internal code is tried before the Key, and the
                            // first match ends the search.
                            if (!string.IsNullOrEmpty(item.Internal) && item.Internal.Equals(valObject))
                            {
                                comboBox.SelectedItem = item;
                                break;
                            }
                            else if (!string.IsNullOrEmpty(item.Key) && item.Key.Equals(valObject))
                            {
                                comboBox.SelectedItem = item;
                                break;
                            }
                        }
                    }
                    else if (comboBox.Items[0] is ImageSelectionListItem)
                    {
                        // A non-string value matches only items whose value is null or a blank
                        // string.
                        string stringValue = valObject as string ?? string.Empty;
                        foreach (ImageSelectionListItem item in comboBox.Items)
                        {
                            if ((item.Value as string ?? string.Empty) == stringValue)
                            {
                                comboBox.SelectedItem = item;
                                break;
                            }
                        }
                    }
                    else if (comboBox.Items[0] is string && paramDataType == "TXT")
                        comboBox.SelectedItem = valObject;
                    else if (comboBox.Items[0] is KeyValuePair<int, string> && ParamType == default(ParamTypeFlag))//For YES/NO parameters
                    {
                        // Yes/no lists are matched by integer key through a List<KeyValuePair<int,
                        // string>> DataSource; any other DataSource leaves the selection
                        // unchanged.
                        int intValue = Convert.ToInt32(valObject);
                        int? pairIndex = (comboBox.DataSource as List<KeyValuePair<int, string>>)?.FindIndex(d => d.Key == intValue);
                        if (pairIndex != null && pairIndex >= 0)
                        {
                            comboBox.SelectedIndex = (int)pairIndex;
                        }
                    }
                }
                // Only a null selection triggers this, so when nothing matched but an item was
                // already selected, that earlier item stays selected.
                if (comboBox.SelectedItem == null && !String.IsNullOrEmpty(valObject.ToString()))
                {
                    comboBox.Text = valObject.ToString();
                }
            }
            else
            {
                // Other controls take the value's text, or empty text for null.
                control.Text = (valObject != null ? valObject.ToString() : "");
            }
        } // of SetValue

        /// <summary>
        /// Quantity columns map to unit columns by swapping every Q for U, so OBS_Q1_Value gives
        /// OBS_U1_Value; other columns return false with an empty ID.
        /// </summary>
        public bool TryUnitColumnID(out string unitColumnID)
        {
            unitColumnID = string.Empty;
            if (!DatabaseColumnID.StartsWith("OBS_Q"))
                return false;
            unitColumnID = DatabaseColumnID.Replace("Q", "U");
            return true;
        } // of TryUnitColumnID
    } // of class StoredField

    /// <summary>
    /// Binds a ClockRange control and reads or writes one of its two clock positions, chosen by the
    /// database column.
    /// </summary>
    public class StoredFieldGraphicClock : StoredField
    {
        protected ClockRange m_clockControl;
        public override Control GuiControl
        {
            get { return base.GuiControl; }
            set
            {
                base.GuiControl = value;
                // Any control that is not a ClockRange leaves m_clockControl null.
                m_clockControl = value as ClockRange;
            }
        }
        public override string GetObsTextValue
        {
            get
            {
                int? val = GetValueInt;
                return val == null ? "" : val.ToString();
            }
        }

        public override int? GetValueInt
        {
            get
            {
                // Clock2 is read only for OBS_ClockPos2, and every other column reads Clock1;
                // values outside 1 to 12, such as the -1 set for unknown, give null.
                int value = m_clockControl.Clock1;
                if (DatabaseColumnID == "OBS_ClockPos2")
                    value = m_clockControl.Clock2;
                return value >= 1 && value <= 12 ? value : (int?)null;
            }
        }

        public override void SetValue(object valObject, string paramDataType)
        {
            int value; // in case of null value set the control to unknown
            if (valObject == null)
                value = -1;
            else if (!(valObject is int))
            {
                // Text that does not parse leaves the control unchanged.
                if (!int.TryParse(valObject.ToString(), out value))
                    return;
            }
            else
                value = (int)valObject;
            // Clock1 is written only for OBS_ClockPos1, and every other column writes Clock2, the
            // opposite default to the getter.
            if (DatabaseColumnID == "OBS_ClockPos1")
                m_clockControl.Clock1 = value;
            else
                m_clockControl.Clock2 = value;
            m_clockControl.UpdateState();
        }
    } // of StoredFieldGraphicClock



    /// <summary>
    /// Returns a string set in code instead of reading a control.
    /// </summary>
    public class StoredFieldFixedString : StoredField
    {
        public string Value { get; set; }

        public override string GetValueString => Value;

        public override string ToString()
        {
 	        return base.ToString() + " " + Value;
        }
    } // of StoredFieldFixedString

    // If necessary, see comments in catalog files
    public class StoredFieldFixedInt : StoredField
    {
        public int Value { get; set; }

        /// <summary>
        /// The fixed value replaces any control reading for integer access.
        /// </summary>
        public override int? GetValueInt => Value;

        public override string ToString()
        {
            return base.ToString() + " " + Value.ToString();
        }
    } // of StoredFieldFixedInt


    // If necessary, see comments in catalog files
    public class StoredFieldFixedBool : StoredField
    {
        public bool Value { get; set; }

        /// <summary>
        /// The fixed value replaces any control reading for boolean access.
        /// </summary>
        public override bool GetValueBool => Value;

        public override string ToString()
        {
            return base.ToString() + " " + Value.ToString();
        }
    } // of StoredFieldFixedBool

    // If necessary, see comments in catalog files
    public class StoredFieldFixedDecimal : StoredField
    {
        public decimal Value { get; set; }

        /// <summary>
        /// The fixed value replaces any control reading for decimal access.
        /// </summary>
        public override decimal? GetValueDecimal => Value;

        public override string ToString()
        {
            return base.ToString() + " " + Value.ToString();
        }
    } // of StoredFieldFixedDecimal
} // of namespace
