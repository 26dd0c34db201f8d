using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// Represents a template condition action setting.
    /// </summary>
    public class TemplateConditionAction
    {
        /// <summary>
        /// A dictionary which contains all setted values.
        /// </summary>
        private Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// Creates a template condition action relative to the provided values.
        /// </summary>
        /// <param name="mandatory"></param>
        /// <param name="readOnly"></param>
        /// <param name="visible"></param>
        /// <param name="caption"></param>
        /// <param name="valueSet"></param>
        /// <param name="colorExpression"></param>
        /// <param name="observations"></param>
        /// <param name="connections"></param>
        /// <returns></returns>
        public static TemplateConditionAction Create(bool? mandatory = null, bool? readOnly = null, bool? visible = null, string caption = null, string valueSet = null, string colorExpression = null, bool? observations = null, bool? connections = null)
        {
            TemplateConditionAction c = new TemplateConditionAction();
            // Only arguments that are not null are assigned, so omitted settings stay unspecified
            // and are neither serialised nor returned by GetApplyingActions.
            if (mandatory != null) c.Mandatory = mandatory.Value;
            if (readOnly != null) c.ReadOnly = readOnly.Value;
            if (visible != null) c.Visible = visible.Value;
            if (caption != null) c.Caption = caption;
            if (valueSet != null) c.ValueSet = valueSet;
            if (colorExpression != null) c.ColorExpression = colorExpression;
            if (observations != null) c.Observations = observations.Value;
            if (connections != null) c.Connections = connections.Value;
            return c;
        }

        /// <summary>
        /// Sets a property value.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="name"></param>
        private void SetValue<T>(T value, [CallerMemberName] string name = "")
        {
            // Removing before adding keeps Dictionary.Add from throwing on a repeated key, so
            // setting a property twice replaces the earlier value instead of failing.
            if (_values.ContainsKey(name))
                _values.Remove(name);
            _values.Add(name, value);
        }

        /// <summary>
        /// Obtains a property value.
        /// </summary>
        /// <param name="name"></param>
        private T GetValue<T>([CallerMemberName] string name = "")
        {
            object value;
            // A property never set reads as default(T): false for the flags and null for the
            // strings. The Is...Specified members tell such a default apart from an explicit false
            // or null.
            if (!_values.TryGetValue(name, out value))
                value = default(T);
            // The cast assumes the stored object matches T; every property stores through SetValue
            // with its own type, so the key name and the type must stay paired.
            return (T)value;
        }

        /// <summary>
        /// A value which determines if the boud object property is by-default mandatory or not.
        /// </summary>
        [XmlAttribute]
        public bool Mandatory
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// A value which determines if bound object property is readonly or not.
        /// </summary>
        [XmlAttribute]
        public bool ReadOnly
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// A value which determines if bound object property is by default visible or not.
        /// </summary>
        [XmlAttribute]
        public bool Visible
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// A value set name applied to the bound object.
        /// </summary>
        [XmlAttribute]
        public string ValueSet
        {
            get => GetValue<string>();
            set
            {
                // The literal text "NULL" (any case, surrounding spaces ignored) stores a null
                // value set and also raises ResetValue; any other value, null included, lowers
                // ResetValue. The ValueSet key is stored either way, so IsValueSetSpecified
                // becomes true even for "NULL".
                if (value?.Trim()?.ToUpper() == "NULL")
                {
                    SetValue<string>(null);
                    // The key is passed explicitly because CallerMemberName would otherwise record
                    // this call under "ValueSet".
                    SetValue(true, "ResetValue");
                }
                else
                {
                    SetValue(value);
                    SetValue(false, "ResetValue");
                }
            }
        }

        /// <summary>
        /// An expression which determines the bound object property caption.
        /// </summary>
        /// <remarks>
        /// Captions can employ identifiers from the bound object itself (whenever it is possible). Typical expressions look like: TV{StartHouseNumber}-TV{EndHouseNumber}.
        /// </remarks>
        [XmlAttribute]
        public string Caption
        {
            get => GetValue<string>();
            set
            {
                // "NULL" in any case clears the caption to null but keeps the key, so the property
                // still counts as specified and is still serialised, as an absent attribute value.
                if (value?.Trim()?.ToUpper() == "NULL")
                {
                    SetValue<string>(null);
                }
                else
                {
                    SetValue(value);
                }
            }
        }

        /// <summary>
        /// An expression that determines the color of the bound object user interface.
        /// </summary>
        /// <remarks>
        /// The expression is a string that represents the color. Valid formats are:
        /// • the integer value of the color, e.g. "16776960"
        /// • the HEX value of the color preceded by '#', e.g. "#ff0000"
        /// • the name of the color, e.g. "Red"
        /// </remarks>
        [XmlAttribute]
        public string ColorExpression
        {
            get => GetValue<string>();
            set
            {
                if (value?.Trim()?.ToUpper() == "NULL")
                {
                    SetValue<string>(null);
                }
                else
                {
                    SetValue(value);
                }
            }
        }

        /// <summary>
        /// A value which determines if observation are accessible for the current object.
        /// </summary>
        [XmlAttribute]
        public bool Observations
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// A value which determines if connections are accessible for the current object.
        /// </summary>
        [XmlAttribute]
        public bool Connections
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// a value which determines if default values must be resetted.
        /// </summary>
        [XmlAttribute]
        public bool ResetValue
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// A value which determines if is <see cref="Mandatory"/> is specified or not.
        /// </summary>
        [XmlIgnore]
        public bool IsMandatorySpecified
        {
            get => _values.ContainsKey("Mandatory");
        }

        /// <summary>
        /// A value which determines if is <see cref="ReadOnly"/> is specified or not.
        /// </summary>
        [XmlIgnore]
        public bool IsReadOnlySpecified
        {
            get => _values.ContainsKey("ReadOnly");
        }

        /// <summary>
        /// A value which determines if is <see cref="Visible"/> is specified or not.
        /// </summary>
        [XmlIgnore]
        public bool IsVisibleSpecified
        {
            get => _values.ContainsKey("Visible");
        }

        /// <summary>
        /// A value which determines if is <see cref="Caption"/> is specified or not.
        /// </summary>
        [XmlIgnore]
        public bool IsCaptionSpecified
        {
            get => _values.ContainsKey("Caption");
        }

        /// <summary>
        /// A value which determines if is <see cref="ValueSet"/> is specified or not.
        /// </summary>
        [XmlIgnore]
        public bool IsValueSetSpecified
        {
            get => _values.ContainsKey("ValueSet");
        }

        /// <summary>
        /// A value which determines if is <see cref="ColorExpression"/> is specified or not.
        /// </summary>
        [XmlIgnore]
        public bool IsColorExpressionSpecified
        {
            get => _values.ContainsKey("ColorExpression");
        }

        /// <summary>
        /// A value which determines if is <see cref="Observations"/> is specified or not.
        /// </summary>
        [XmlIgnore]
        public bool IsObservationsSpecified
        {
            get => _values.ContainsKey("Observations");
        }

        /// <summary>
        /// A value which determines if is <see cref="Connections"/> is specified or not.
        /// </summary>
        [XmlIgnore]
        public bool IsConnectionsSpecified
        {
            get => _values.ContainsKey("Connections");
        }

        /// <summary>
        /// A value which determines if is <see cref="ResetValue"/> is specified or not.
        /// </summary>
        [XmlIgnore]
        public bool IsResetValueSpecified
        {
            get => _values.ContainsKey("ResetValue");
        }

        /// <summary>
        /// Returns a copy of all specified values.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, object> GetApplyingActions()
        {
            // This is a shallow copy: callers can add or remove entries without touching this
            // instance, but the values themselves are shared.
            return _values.ToDictionary(t => t.Key, t => t.Value);
        }

        /// <summary>
        /// Try to obtains the color object contained in <see cref="ColorExpression"/>.
        /// </summary>
        /// <returns></returns>
        public Color? GetColorFromExpression()
        {
            // Both checks are needed: a ColorExpression set to null or "NULL" is specified but
            // holds null.
            if (IsColorExpressionSpecified && ColorExpression != null)
            {
                int val;
                // A plain integer is read as a packed ARGB value. For example "16776960" is
                // 0x00FFFF00, which gives alpha 0, so the colour is yellow but fully transparent.
                if (int.TryParse(ColorExpression, out val))
                {
                    return Color.FromArgb(val);
                }
                else if (ColorExpression.Contains("#") && int.TryParse(ColorExpression.Substring(ColorExpression.IndexOf("#") + 1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val))
                {
                    return Color.FromArgb(val);
                }
                else
                {
                    // Anything else is tried as a colour name such as "Red". An unknown name
                    // throws inside the converter, and that is turned into a null result instead
                    // of an exception.
                    ColorConverter converter = new ColorConverter();
                    try
                    {
                        return (Color)converter.ConvertFromInvariantString(ColorExpression);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Determines if is <see cref="Mandatory"/> should be serialized or not.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeMandatory()
        {
            // XmlSerializer calls the ShouldSerialize methods by naming convention, so only
            // properties that were set are written. On deserialising, each attribute read goes
            // through its setter and becomes specified again.
            return _values.ContainsKey("Mandatory");
        }

        /// <summary>
        /// Determines if is <see cref="ReadOnly"/> should be serialized or not.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeReadOnly()
        {
            return _values.ContainsKey("ReadOnly");
        }

        /// <summary>
        /// Determines if is <see cref="Visible"/> should be serialized or not.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeVisible()
        {
            return _values.ContainsKey("Visible");
        }

        /// <summary>
        /// Determines if is <see cref="ValueSet"/> should be serialized or not.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeValueSet()
        {
            return _values.ContainsKey("ValueSet");
        }

        /// <summary>
        /// Determines if is <see cref="Caption"/> should be serialized or not.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeCaption()
        {
            return _values.ContainsKey("Caption");
        }

        /// <summary>
        /// Determines if is <see cref="ColorExpression"/> should be serialized or not.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeColorExpression()
        {
            return _values.ContainsKey("ColorExpression");
        }

        /// <summary>
        /// Determines if is <see cref="Observations"/> should be serialized or not.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeObservations()
        {
            return _values.ContainsKey("Observations");
        }

        /// <summary>
        /// Determines if is <see cref="Connections"/> should be serialized or not.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeConnections()
        {
            return _values.ContainsKey("Connections");
        }

        /// <summary>
        /// Determines if is <see cref="ResetValue"/> should be serialized or not.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeResetValue()
        {
            // ResetValue is written whenever ValueSet was assigned, because the ValueSet setter
            // always stores it.
            return _values.ContainsKey("ResetValue");
        }
    }
}
