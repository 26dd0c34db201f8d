using TORLATIX.ValvaRia.SDK.GIS.Exceptions;
using TORLATIX.ValvaRia.SDK.GIS.Exceptions.General;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.ColumnRestrictions;
using TORLATIX.ValvaRia.Template.ColumnRestrictions.GroupLevelNames;
using System.Diagnostics.CodeAnalysis;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    /// <summary>
    /// Describes one attribute field of a map object: key, type, lookups and visibility derived
    /// from a template.
    /// </summary>
    public class ShapeFieldDefinition
    {
        public enum FieldType { Integer, Double, DateTime, String, Guid, Boolean, ChildrenCollection }
        public enum LookupTypes { None, ComboList, ComboTextBox }
        private string? _key;
        private string? _templateKey;
        private string? _templateDisplayPropertyName;
        private FieldType _type;

        public ShapeFieldDefinition()
        {
        }
        public ShapeFieldDefinition(string key, string caption, FieldType type, int length = 0, bool hidden = false)
        {
            Key = key;
            Caption = caption;
            Type = type;
            Length = length;
            IsHidden = hidden;
        }
        public ShapeFieldDefinition(string key, FieldType type, int length = 0, bool updateDataType = false, bool hidden = false, string? templateColumnKey = null, string? templateColumnDisplayProperty = null, bool isDynamic = false)
        {
            Key = key;
            Caption = key;
            Type = type;
            Length = length;
            IsHidden = hidden;
            _templateKey = templateColumnKey;
            IsDynamic = isDynamic;
            UpdateDatatypeFromTemplate = updateDataType;
            _templateDisplayPropertyName = templateColumnDisplayProperty;
        }

        public ShapeFieldDefinition(string key, Type dataType)
        {
            Key = key;
            Caption = string.Empty;
            DataType = dataType;
            // ChildrenCollection has no case in UpdateDataType, so the DataType passed in stays as
            // given.
            Type = FieldType.ChildrenCollection; // last because type selector may update data type
        }

        public string? DBKey { get; set; }
        public string Caption { get; set; } = null!;

        public Type? DataType { get; set; }

        /// <summary>
        /// Field lenght. Useful for String typefield definitions, to limit value max size (character count).
        /// </summary>
        public int Length { get; set; }
        /// <summary>
        /// When a field is marked as dynamic, the layer will ensure the
        /// parameter is available for the feature // value. Will default value if not present
        /// </summary>
        public bool IsDynamic { get; set; }
        public bool IsChildrenList => (Type == FieldType.ChildrenCollection);

        /// <summary>
        /// Can be modified by code. Field invisibility in user interface.
        /// </summary>
        public bool IsHidden { get; set; }

        /// <summary>
        /// Set when class is used to be displayed in user interface (GIS, ValvaRiaOnline connected to defined template). 
        /// Can not be modified by user, unlike the IsHidden attribute (the parameter can be present or absent in template file).
        /// </summary>
        public bool IsDefinedInTemplate { get; set; }

        /// <summary>
        /// Column is present in template, isn't visible thanks to restrictions. Cannot be set by user directly.
        /// </summary>
        public bool IsHiddenInTemplate { get; set; }

        public bool ReadOnly { get; set; }

        public string? DisplayFormat { get; internal set; }

        public TemplateUnits Unit { get; internal set; }

        public List<KeyValuePair<string, string>>? Lookup { get; internal set; }
        public LookupTypes LookupType { get; internal set; } = LookupTypes.None;
        public bool UpdateDatatypeFromTemplate { get; private set; }

        public FieldType Type
        {
            get => _type;
            set
            {
                _type = value;
                UpdateDataType();
            }
        }

        public string Key
        {
            get => _key!;
            set
            {
                _key = value;
                // DBKey always follows Key, so it is recomputed on every assignment.
                DBKey = PrepareKey(_key);
            }
        }
        public string TemplateKey
        {
            // Falls back to Key when no template column key was given or it is blank.
            get => string.IsNullOrWhiteSpace(_templateKey) ? _key! : _templateKey;
            set => _templateKey = value;
        }

        public string? TemplateDisplateProperty
        {
            get => _templateDisplayPropertyName;
            set => _templateDisplayPropertyName = value;
        }

        /// <summary>
        /// Example: "Depth (m)" becomes "Depth__m_". Spaces are replaced before TrimEnd runs, so
        /// only other trailing whitespace, such as tabs, is trimmed.
        /// </summary>
        public static string PrepareKey(string text) => text.Replace("(", "_").Replace(")", "_").Replace("[", "_").Replace("]", "_").Replace(" ", "_").Replace(".", "_").TrimEnd();

        /// <summary>
        /// A missing restriction hides the field. A simple restriction, or one without group
        /// levels, gives a null mask and leaves the field visible.
        /// </summary>
        public void UpdateFieldVisibility(TemplateRestrictionVisibility? restrictionVisibility, int userRestrictionsLevel)
        {
            if (TemplateRestrictionToGroupLevel(restrictionVisibility, out int? groupLevel))
            {
                IsHiddenInTemplate = !HasRequiredRestrictionLevel(groupLevel, userRestrictionsLevel);
            }
            else
            {
                IsHiddenInTemplate = true;
            }
        }

        /// <summary>
        /// Used to determine if a template column is compatible with this GIS Object field definition.
        /// </summary>
        /// <param name="templateColumnProperty">The container template property for the column.</param>
        /// <returns>True if template property defines field content.</returns>
        public bool IsMatchingTemplateColumn(TemplateBoundProperty templateColumnProperty)
        {
            // The display property is compared only when this field names one and the template
            // column refers to another object. Otherwise the key match alone decides.
            return
                templateColumnProperty.PropertyName == TemplateKey
                && (string.IsNullOrEmpty(TemplateDisplateProperty) || templateColumnProperty.RefersTo == null || templateColumnProperty.RefersTo.DisplayPropertyName == TemplateDisplateProperty);
        }

        [return: MaybeNull]
        internal object? ExtractValue(string value) => Type switch
        {
            FieldType.Double => ToDouble(value),
            FieldType.Integer => ToInteger(value),
            FieldType.DateTime => ToDateTime(value),
            _ => value,
        };

        [return: MaybeNull]
        private object? ToDouble(string text) => double.TryParse(text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out double value) ? value : null;

        [return: MaybeNull]
        private object? ToInteger(string text) => int.TryParse(text, out int value) ? value : null;

        [return: MaybeNull]
        private object? ToDateTime(string text) => DateTime.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime value) ? value : null;

        public override string ToString() => $"{Key} | {Caption} | {Type}";

        private void UpdateDataType()
        {
            // Guid fields are carried as strings. ChildrenCollection leaves DataType untouched.
            switch (Type)
            {
                case FieldType.String:
                    DataType = typeof(string);
                    break;
                case FieldType.Guid:
                    DataType = typeof(string);
                    break;
                case FieldType.Double:
                    DataType = typeof(double);
                    break;
                case FieldType.Integer:
                    DataType = typeof(int);
                    break;
                case FieldType.DateTime:
                    DataType = typeof(DateTime);
                    break;
                case FieldType.Boolean:
                    DataType = typeof(bool);
                    break;
            }
        }

        /// <summary>
        /// Returns false only for a missing restriction. Otherwise groupLevel holds a bit mask with
        /// Level1 as bit 0 up to Level11 as bit 10, or null when no levels apply.
        /// </summary>
        private bool TemplateRestrictionToGroupLevel(TemplateRestrictionVisibility? restrictionVisibility, out int? groupLevel)
        {
            if (restrictionVisibility == null)
            {
                // this case is not entirely clear, but covers the case when column restriction is not present
                // normally each leaf column should have IsShown value - and should not be simple

                groupLevel = null;
                return false;
            }

            if (restrictionVisibility.Simple || restrictionVisibility.GroupLevel == null)
            {
                groupLevel = null;
                return true;
            }

            // Example: Level1 and Level3 set give 1 + 4 = 5.
            int level = 0;
            if (restrictionVisibility.GroupLevel.Level1) level += 1;
            if (restrictionVisibility.GroupLevel.Level2) level += 2;
            if (restrictionVisibility.GroupLevel.Level3) level += 4;
            if (restrictionVisibility.GroupLevel.Level4) level += 8;
            if (restrictionVisibility.GroupLevel.Level5) level += 16;
            if (restrictionVisibility.GroupLevel.Level6) level += 32;
            if (restrictionVisibility.GroupLevel.Level7) level += 64;
            if (restrictionVisibility.GroupLevel.Level8) level += 128;
            if (restrictionVisibility.GroupLevel.Level9) level += 256;
            if (restrictionVisibility.GroupLevel.Level10) level += 512;
            if (restrictionVisibility.GroupLevel.Level11) level += 1024;

            groupLevel = level;
            return true;
        }

        /// <summary>
        /// A null mask always passes. Otherwise the level, counted from 1, selects one bit of the
        /// mask.
        /// </summary>
        private bool HasRequiredRestrictionLevel(int? userRestrictionLevelMask, int requiredRestrictionLevel)
        {
            if (userRestrictionLevelMask == null)
            {
                // when user has no restriction, everything passes
                // in this case template mask should be null too
                return true;
            }

            // Example: level 3 gives 1 << 2 = 4, and mask 5 & 4 is non-zero, so the check passes.
            int requiredMask = 1 << (requiredRestrictionLevel - 1);
            return (userRestrictionLevelMask & requiredMask) != 0;
        }
    }
}
