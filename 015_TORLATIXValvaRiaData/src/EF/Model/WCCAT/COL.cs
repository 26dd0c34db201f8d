// Entity Framework entity class of the WCCAT model (table COL), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="COL")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class COL : EntityObject
    {
        /// <summary>
        /// COL_PK is the entity key (EntityKeyProperty=true, not nullable). Because the class has
        /// IsReference=true, a COL object that appears twice in one DataContract graph is
        /// serialized once and referenced after that.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid COL_PK
        {
            get { return _COL_PK; }
            set
            {
                // Only a different key value enters the block, so assigning the same key raises no
                // events. The non-key setters below differ: they always report.
                if (_COL_PK != value)
                {
                    // The changing report runs while the field still holds the old key, and the
                    // changed report runs after the write. The change tracker depends on this
                    // order to keep original and current values apart.
                    ReportPropertyChanging("COL_PK");
                    _COL_PK = StructuralObject.SetValidValue(value, "COL_PK");
                    ReportPropertyChanged("COL_PK");
                }
            }
        }
        /// <summary>
        /// Backing field of the key. Binary serialization (Serializable) stores it directly, while
        /// DataContract serialization reads it through the property.
        /// </summary>
        private global::System.Guid _COL_PK;

        /// <summary>
        /// Required Guid reference (IsNullable=false) to a profile, held by value only. Nothing in
        /// this class loads or checks the row it names.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid COL_Profile_FK
        {
            get { return _COL_Profile_FK; }
            // There is no equality guard. Every assignment, even of the same Guid, raises both
            // notifications and the PropertyChanged event.
            set
            {
                
                {
                    ReportPropertyChanging("COL_Profile_FK");
                    _COL_Profile_FK = StructuralObject.SetValidValue(value, "COL_Profile_FK");
                    ReportPropertyChanged("COL_Profile_FK");
                }
            }
        }
        private global::System.Guid _COL_Profile_FK;

        /// <summary>
        /// Unlike COL_Profile_FK, this _REF member is a Nullable Guid, so a column need not point
        /// anywhere. SetValidValue accepts null and it is stored as is.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> COL_TableDir_REF
        {
            get { return _COL_TableDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_TableDir_REF");
                    // The changing and changed reports wrap this write, so the tracker sees both
                    // the old and the new reference value. Null is fine in either position.
                    _COL_TableDir_REF = StructuralObject.SetValidValue(value, "COL_TableDir_REF");
                    ReportPropertyChanged("COL_TableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _COL_TableDir_REF;

        /// <summary>
        /// Nullable Int32. The setter stores any value and does not check it against a set of
        /// allowed numbers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_DataArrayType
        {
            get { return _COL_DataArrayType; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_DataArrayType");
                    _COL_DataArrayType = StructuralObject.SetValidValue(value, "COL_DataArrayType");
                    ReportPropertyChanged("COL_DataArrayType");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_DataArrayType;

        /// <summary>
        /// This is the first of many nullable string properties. Each string setter in this class
        /// passes true as the nullable flag, so null is stored rather than rejected.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Column_ID
        {
            get { return _COL_Column_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Column_ID");
                    // The true argument must match IsNullable=true above. With false,
                    // SetValidValue would throw on a null string.
                    _COL_Column_ID = StructuralObject.SetValidValue(value, true, "COL_Column_ID");
                    ReportPropertyChanged("COL_Column_ID");
                }
            }
        }
        private global::System.String _COL_Column_ID;

        /// <summary>
        /// Export identifier held as free text. The setter makes no format or uniqueness check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Export_ID
        {
            get { return _COL_Export_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Export_ID");
                    _COL_Export_ID = StructuralObject.SetValidValue(value, true, "COL_Export_ID");
                    ReportPropertyChanged("COL_Export_ID");
                }
            }
        }
        private global::System.String _COL_Export_ID;

        /// <summary>
        /// Display text. Strings of any length are stored here, because the setter applies no
        /// length limit.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Caption
        {
            get { return _COL_Caption; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Caption");
                    _COL_Caption = StructuralObject.SetValidValue(value, true, "COL_Caption");
                    ReportPropertyChanged("COL_Caption");
                }
            }
        }
        private global::System.String _COL_Caption;

        /// <summary>
        /// Category is kept as free text, and the entity does not restrict it to a fixed list. Two
        /// different spellings are therefore two different stored values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Category
        {
            get { return _COL_Category; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Category");
                    _COL_Category = StructuralObject.SetValidValue(value, true, "COL_Category");
                    ReportPropertyChanged("COL_Category");
                }
            }
        }
        private global::System.String _COL_Category;

        /// <summary>
        /// This is text, while COL_DataArrayType above is an Int32. Nothing here converts between
        /// the two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_RefDataArrayType
        {
            get { return _COL_RefDataArrayType; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_RefDataArrayType");
                    _COL_RefDataArrayType = StructuralObject.SetValidValue(value, true, "COL_RefDataArrayType");
                    ReportPropertyChanged("COL_RefDataArrayType");
                }
            }
        }
        private global::System.String _COL_RefDataArrayType;

        /// <summary>
        /// Text reference to a column, not a Guid like COL_TableDir_REF. The entity does not
        /// resolve it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_RefColumn_ID
        {
            get { return _COL_RefColumn_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_RefColumn_ID");
                    _COL_RefColumn_ID = StructuralObject.SetValidValue(value, true, "COL_RefColumn_ID");
                    ReportPropertyChanged("COL_RefColumn_ID");
                }
            }
        }
        private global::System.String _COL_RefColumn_ID;

        /// <summary>
        /// Nullable text. As with every nullable property here, reading back null means either the
        /// property was never set or it was loaded as null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Transport
        {
            get { return _COL_Transport; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Transport");
                    _COL_Transport = StructuralObject.SetValidValue(value, true, "COL_Transport");
                    ReportPropertyChanged("COL_Transport");
                }
            }
        }
        private global::System.String _COL_Transport;

        /// <summary>
        /// Held as text, not as a Boolean like COL_Visible and COL_ReadOnly below. The entity
        /// neither parses nor restricts the string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Virtual
        {
            get { return _COL_Virtual; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Virtual");
                    _COL_Virtual = StructuralObject.SetValidValue(value, true, "COL_Virtual");
                    ReportPropertyChanged("COL_Virtual");
                }
            }
        }
        private global::System.String _COL_Virtual;

        /// <summary>
        /// Nullable Boolean with three states. A reader that needs a plain bool must decide how to
        /// treat null; for example, GetValueOrDefault() yields false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COL_Visible
        {
            get { return _COL_Visible; }
            set
            {
                
                {
                    // For a nullable Boolean, SetValidValue returns the value unchanged, including
                    // null.
                    ReportPropertyChanging("COL_Visible");
                    _COL_Visible = StructuralObject.SetValidValue(value, "COL_Visible");
                    ReportPropertyChanged("COL_Visible");
                }
            }
        }
        private Nullable<global::System.Boolean> _COL_Visible;

        /// <summary>
        /// Also three-state. The setter does not tie it to COL_Visible, so any combination of the
        /// two can be stored, including both null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COL_ReadOnly
        {
            get { return _COL_ReadOnly; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ReadOnly");
                    _COL_ReadOnly = StructuralObject.SetValidValue(value, "COL_ReadOnly");
                    ReportPropertyChanged("COL_ReadOnly");
                }
            }
        }
        private Nullable<global::System.Boolean> _COL_ReadOnly;

        /// <summary>
        /// Mandatory is a string, not a Boolean. The entity stores any text and gives it no
        /// meaning.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Mandatory
        {
            get { return _COL_Mandatory; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Mandatory");
                    _COL_Mandatory = StructuralObject.SetValidValue(value, true, "COL_Mandatory");
                    ReportPropertyChanged("COL_Mandatory");
                }
            }
        }
        private global::System.String _COL_Mandatory;

        /// <summary>
        /// Nullable Int32. The setter stores the whole number as given and neither splits nor
        /// checks its bits.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_TypeFlags
        {
            get { return _COL_TypeFlags; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_TypeFlags");
                    // Assigning 0 stores 0, not null. Only an explicit null clears this value.
                    _COL_TypeFlags = StructuralObject.SetValidValue(value, "COL_TypeFlags");
                    ReportPropertyChanged("COL_TypeFlags");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_TypeFlags;

        /// <summary>
        /// The data type is kept as text. The entity does not check it against the numeric, range
        /// or length properties that follow.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_DataType
        {
            get { return _COL_DataType; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_DataType");
                    _COL_DataType = StructuralObject.SetValidValue(value, true, "COL_DataType");
                    ReportPropertyChanged("COL_DataType");
                }
            }
        }
        private global::System.String _COL_DataType;

        /// <summary>
        /// Length is a string, not a number, so any arithmetic on it needs the caller to parse it
        /// first. Non-numeric text is stored without complaint.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Length
        {
            get { return _COL_Length; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Length");
                    // With the nullable flag set to true, assigning null here clears the length. A
                    // text such as "abc" is stored the same way as "10".
                    _COL_Length = StructuralObject.SetValidValue(value, true, "COL_Length");
                    ReportPropertyChanged("COL_Length");
                }
            }
        }
        private global::System.String _COL_Length;

        /// <summary>
        /// The setter does not compare this bound with COL_RangeTo. A row can hold RangeFrom 10 and
        /// RangeTo 5, and nothing in this class objects.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COL_RangeFrom
        {
            get { return _COL_RangeFrom; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_RangeFrom");
                    // For a nullable decimal, SetValidValue returns the value as given. Setting
                    // the bound to null clears it rather than defaulting it to zero.
                    _COL_RangeFrom = StructuralObject.SetValidValue(value, "COL_RangeFrom");
                    ReportPropertyChanged("COL_RangeFrom");
                }
            }
        }
        private Nullable<global::System.Decimal> _COL_RangeFrom;

        /// <summary>
        /// Each bound is nullable on its own, so either one can be null while the other has a
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COL_RangeTo
        {
            get { return _COL_RangeTo; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_RangeTo");
                    _COL_RangeTo = StructuralObject.SetValidValue(value, "COL_RangeTo");
                    ReportPropertyChanged("COL_RangeTo");
                }
            }
        }
        private Nullable<global::System.Decimal> _COL_RangeTo;

        /// <summary>
        /// Nullable decimal, stored as given. SetValidValue does no range check, so zero or
        /// negative values are not rejected.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COL_Steps
        {
            get { return _COL_Steps; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Steps");
                    _COL_Steps = StructuralObject.SetValidValue(value, "COL_Steps");
                    ReportPropertyChanged("COL_Steps");
                }
            }
        }
        private Nullable<global::System.Decimal> _COL_Steps;

        /// <summary>
        /// Nullable Int32 with no range check. A negative or very large number is stored unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_Precision
        {
            get { return _COL_Precision; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Precision");
                    _COL_Precision = StructuralObject.SetValidValue(value, "COL_Precision");
                    ReportPropertyChanged("COL_Precision");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_Precision;

        /// <summary>
        /// The unit is free text. The entity keeps no link between it and the decimal values above.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Unit
        {
            get { return _COL_Unit; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Unit");
                    _COL_Unit = StructuralObject.SetValidValue(value, true, "COL_Unit");
                    ReportPropertyChanged("COL_Unit");
                }
            }
        }
        private global::System.String _COL_Unit;

        /// <summary>
        /// Internal is held as text, not a Boolean. The setter keeps any string or null and
        /// attaches no meaning to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Internal
        {
            get { return _COL_Internal; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Internal");
                    _COL_Internal = StructuralObject.SetValidValue(value, true, "COL_Internal");
                    ReportPropertyChanged("COL_Internal");
                }
            }
        }
        private global::System.String _COL_Internal;

        /// <summary>
        /// Nullable Boolean. Setting it true on one COL does not clear it on any other, because the
        /// setter touches only this object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COL_Default
        {
            get { return _COL_Default; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Default");
                    _COL_Default = StructuralObject.SetValidValue(value, "COL_Default");
                    ReportPropertyChanged("COL_Default");
                }
            }
        }
        private Nullable<global::System.Boolean> _COL_Default;

        /// <summary>
        /// The input format is text. It is not compared with COL_DisplayFmt, and neither string is
        /// checked as a valid format pattern.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_InputFmt
        {
            get { return _COL_InputFmt; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_InputFmt");
                    _COL_InputFmt = StructuralObject.SetValidValue(value, true, "COL_InputFmt");
                    ReportPropertyChanged("COL_InputFmt");
                }
            }
        }
        private global::System.String _COL_InputFmt;

        /// <summary>
        /// The display format is kept apart from COL_InputFmt. Changing one leaves the other as it
        /// was.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_DisplayFmt
        {
            get { return _COL_DisplayFmt; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_DisplayFmt");
                    _COL_DisplayFmt = StructuralObject.SetValidValue(value, true, "COL_DisplayFmt");
                    ReportPropertyChanged("COL_DisplayFmt");
                }
            }
        }
        private global::System.String _COL_DisplayFmt;

        /// <summary>
        /// Second nullable Guid reference in this class, next to COL_TableDir_REF. Null means there
        /// is no target, and a non-null value is not looked up or validated here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> COL_ListClass_REF
        {
            get { return _COL_ListClass_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ListClass_REF");
                    // To clear the reference, assign null. The notifications fire for that just as
                    // for any other value.
                    _COL_ListClass_REF = StructuralObject.SetValidValue(value, "COL_ListClass_REF");
                    ReportPropertyChanged("COL_ListClass_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _COL_ListClass_REF;

        /// <summary>
        /// Tooltip text, stored exactly as assigned, with no trimming or length limit.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_ToolTip
        {
            get { return _COL_ToolTip; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ToolTip");
                    _COL_ToolTip = StructuralObject.SetValidValue(value, true, "COL_ToolTip");
                    ReportPropertyChanged("COL_ToolTip");
                }
            }
        }
        private global::System.String _COL_ToolTip;

        /// <summary>
        /// Nullable sort position. The setter accepts both duplicates across COL rows and null, so
        /// any ordering by it needs a tiebreak and a rule for nulls.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_SortOrder
        {
            get { return _COL_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_SortOrder");
                    // Like every non-key setter here, this raises notifications even when the same
                    // order number is assigned again.
                    _COL_SortOrder = StructuralObject.SetValidValue(value, "COL_SortOrder");
                    ReportPropertyChanged("COL_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_SortOrder;

        /// <summary>
        /// Nullable decimal. The setter applies no scale or range handling.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COL_SysData
        {
            get { return _COL_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_SysData");
                    _COL_SysData = StructuralObject.SetValidValue(value, "COL_SysData");
                    ReportPropertyChanged("COL_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _COL_SysData;

        /// <summary>
        /// Setting a time here only stores it and raises notifications. The object stays in its
        /// context, and this setter does not delete the row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COL_Deleted
        {
            get { return _COL_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Deleted");
                    _COL_Deleted = StructuralObject.SetValidValue(value, "COL_Deleted");
                    ReportPropertyChanged("COL_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _COL_Deleted;

        /// <summary>
        /// Ordinary nullable DateTime. The setter does not put the current time in it, so it holds
        /// only what a caller or a load supplies.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COL_TimeStamp
        {
            get { return _COL_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_TimeStamp");
                    // As in every setter here, SetValidValue runs between the two reports.
                    // Listeners to the changed event therefore already read the new value through
                    // the getter.
                    _COL_TimeStamp = StructuralObject.SetValidValue(value, "COL_TimeStamp");
                    ReportPropertyChanged("COL_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _COL_TimeStamp;
    }
}
