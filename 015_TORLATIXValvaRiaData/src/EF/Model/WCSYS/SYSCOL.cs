// Entity Framework entity class of the WCSYS model (table SYSCOL), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="SYSCOL")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SYSCOL : EntityObject
    {
        /// <summary>
        /// Represents one SYSCOL entity of the WCSYSModel conceptual model as an EntityObject that
        /// an ObjectContext can track, with each column in a private backing field behind a public
        /// property. In this declaration, values reach the fields only through the setters. Each
        /// setter calls ReportPropertyChanging, stores the value through
        /// StructuralObject.SetValidValue, then calls ReportPropertyChanged, so the change tracker
        /// and PropertyChanging/PropertyChanged listeners see every edit in that order. COL_PK is
        /// the sole entity key and the only setter that compares before reporting. COL_PK,
        /// COL_ProgView_FK, COL_Template_FK and COL_Valid are non-nullable in the model, and every
        /// other property accepts null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_AccessLevel
        {
            // Reading returns the field as stored and never calls into the tracker, so a read has
            // no effect on entity state.
            get { return _COL_AccessLevel; }
            // The three steps sit in a bare block with no condition, so assigning the value
            // already held still runs both notifications; of all the setters here, only COL_PK
            // checks for equality first.
            set
            {
                
                {
                    // This call must come while the field still holds the old value: for an
                    // attached entity the tracker reads the property here to keep its original
                    // value, then raises PropertyChanging.
                    ReportPropertyChanging("COL_AccessLevel");
                    // For Nullable<int>, SetValidValue hands back its argument as given, so null
                    // stays null and 42 stays 42; the name argument serves only the message of a
                    // failing check.
                    _COL_AccessLevel = StructuralObject.SetValidValue(value, "COL_AccessLevel");
                    // Reporting after the store lets the tracker and PropertyChanged listeners
                    // read the new value; moving this above the assignment would publish the old
                    // value as current.
                    ReportPropertyChanged("COL_AccessLevel");
                }
            }
        }
        /// <summary>
        /// Starts as null, a state the model allows since the attribute above sets IsNullable=true.
        /// </summary>
        private Nullable<global::System.Int32> _COL_AccessLevel;

        /// <summary>
        /// The EdmScalarProperty attribute binds this CLR property to the model property of the
        /// same name, so a rename must change the model, the property and the three name strings in
        /// its setter together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_BackColor
        {
            get { return _COL_BackColor; }
            set
            {
                
                {
                    // The literal must equal the property name exactly; a mismatch makes the
                    // tracker reject the call instead of recording a change for COL_BackColor.
                    ReportPropertyChanging("COL_BackColor");
                    _COL_BackColor = StructuralObject.SetValidValue(value, "COL_BackColor");
                    ReportPropertyChanged("COL_BackColor");
                }
            }
        }
        /// <summary>
        /// No range check applies on the way in, so a negative int or int.MaxValue is stored
        /// unchanged.
        /// </summary>
        private Nullable<global::System.Int32> _COL_BackColor;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> COL_BasedOn_REF
        {
            get { return _COL_BasedOn_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_BasedOn_REF");
                    // The Nullable<Guid> overload lets null through, unlike COL_ProgView_FK and
                    // COL_Template_FK further down, whose plain Guid type cannot hold null at all.
                    _COL_BasedOn_REF = StructuralObject.SetValidValue(value, "COL_BasedOn_REF");
                    ReportPropertyChanged("COL_BasedOn_REF");
                }
            }
        }
        /// <summary>
        /// Null is a legal stored state here and reads back as null through the getter above.
        /// </summary>
        private Nullable<global::System.Guid> _COL_BasedOn_REF;

        /// <summary>
        /// IsNullable=true in this attribute pairs with the true passed to SetValidValue below; the
        /// attribute describes the model, while the flag is what the setter itself enforces, so the
        /// two must agree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Bound_Column
        {
            get { return _COL_Bound_Column; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Bound_Column");
                    // Passing true lets null through; with false, a null would make SetValidValue
                    // throw ConstraintException after ReportPropertyChanging had run but before
                    // the field or ReportPropertyChanged were reached.
                    _COL_Bound_Column = StructuralObject.SetValidValue(value, true, "COL_Bound_Column");
                    ReportPropertyChanged("COL_Bound_Column");
                }
            }
        }
        /// <summary>
        /// Holds the string passed in, with no trimming or length check applied by the setter.
        /// </summary>
        private global::System.String _COL_Bound_Column;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> COL_Bound_TableDir_REF
        {
            // A read right after a set returns exactly what SetValidValue handed back, which for
            // this type is the assigned value.
            get { return _COL_Bound_TableDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Bound_TableDir_REF");
                    // Any Guid or null is stored; the setter does not check that the Guid matches
                    // another entity's key.
                    _COL_Bound_TableDir_REF = StructuralObject.SetValidValue(value, "COL_Bound_TableDir_REF");
                    ReportPropertyChanged("COL_Bound_TableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _COL_Bound_TableDir_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Caption
        {
            get { return _COL_Caption; }
            // Assigning the same caption twice reports two changes, because nothing compares old
            // and new text before the notifications run.
            set
            {
                
                {
                    ReportPropertyChanging("COL_Caption");
                    // With true as the nullability flag, both null and any other string reach the
                    // field, and no length limit is applied here.
                    _COL_Caption = StructuralObject.SetValidValue(value, true, "COL_Caption");
                    ReportPropertyChanged("COL_Caption");
                }
            }
        }
        private global::System.String _COL_Caption;

        /// <summary>
        /// The model flag and the Nullable&lt;int&gt; type agree on accepting null, so null
        /// assigned here can be stored without an exception.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_Category
        {
            get { return _COL_Category; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Category");
                    // SetValidValue returns its argument for Nullable<int>, so the stored value
                    // equals the assigned one in every case.
                    _COL_Category = StructuralObject.SetValidValue(value, "COL_Category");
                    ReportPropertyChanged("COL_Category");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_Category;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_ColIndex
        {
            get { return _COL_ColIndex; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ColIndex");
                    // Each notification carries only this property's name, so listeners can tell a
                    // COL_ColIndex change from a COL_RowIndex change even though the two share the
                    // same type and setter shape.
                    _COL_ColIndex = StructuralObject.SetValidValue(value, "COL_ColIndex");
                    ReportPropertyChanged("COL_ColIndex");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_ColIndex;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_ColorCondition
        {
            get { return _COL_ColorCondition; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ColorCondition");
                    // Stored verbatim; the setter neither parses nor evaluates the text.
                    _COL_ColorCondition = StructuralObject.SetValidValue(value, true, "COL_ColorCondition");
                    ReportPropertyChanged("COL_ColorCondition");
                }
            }
        }
        private global::System.String _COL_ColorCondition;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> COL_Column_REF
        {
            get { return _COL_Column_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Column_REF");
                    // Null or any Guid is stored without checks, and nothing here ties this value
                    // to COL_PK or to any other property.
                    _COL_Column_REF = StructuralObject.SetValidValue(value, "COL_Column_REF");
                    ReportPropertyChanged("COL_Column_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _COL_Column_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Condition
        {
            get { return _COL_Condition; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Condition");
                    // Like COL_ColorCondition, the text passes the nullable string path unchanged
                    // and is not parsed.
                    _COL_Condition = StructuralObject.SetValidValue(value, true, "COL_Condition");
                    ReportPropertyChanged("COL_Condition");
                }
            }
        }
        private global::System.String _COL_Condition;

        /// <summary>
        /// The three COL_ControlInitValue properties are independent: setting one raises
        /// notifications only for its own name and leaves the other two as they were.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_ControlInitValue1
        {
            get { return _COL_ControlInitValue1; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ControlInitValue1");
                    _COL_ControlInitValue1 = StructuralObject.SetValidValue(value, true, "COL_ControlInitValue1");
                    ReportPropertyChanged("COL_ControlInitValue1");
                }
            }
        }
        private global::System.String _COL_ControlInitValue1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_ControlInitValue2
        {
            get { return _COL_ControlInitValue2; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ControlInitValue2");
                    // Passes the same nullable string path as COL_ControlInitValue1, so null and
                    // any text are accepted.
                    _COL_ControlInitValue2 = StructuralObject.SetValidValue(value, true, "COL_ControlInitValue2");
                    ReportPropertyChanged("COL_ControlInitValue2");
                }
            }
        }
        private global::System.String _COL_ControlInitValue2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_ControlInitValue3
        {
            get { return _COL_ControlInitValue3; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ControlInitValue3");
                    _COL_ControlInitValue3 = StructuralObject.SetValidValue(value, true, "COL_ControlInitValue3");
                    ReportPropertyChanged("COL_ControlInitValue3");
                }
            }
        }
        /// <summary>
        /// Defaults to null, like the other two COL_ControlInitValue fields, until a value is
        /// assigned.
        /// </summary>
        private global::System.String _COL_ControlInitValue3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_ControlType
        {
            get { return _COL_ControlType; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ControlType");
                    // No check against a set of allowed values: any int, negative ones included,
                    // or null is stored.
                    _COL_ControlType = StructuralObject.SetValidValue(value, "COL_ControlType");
                    ReportPropertyChanged("COL_ControlType");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_ControlType;

        /// <summary>
        /// This property and the COL_DataSource properties after it are stored separately, and no
        /// setter keeps them consistent with one another; setting four of them yields four
        /// notification pairs.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_DataSource
        {
            get { return _COL_DataSource; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_DataSource");
                    _COL_DataSource = StructuralObject.SetValidValue(value, true, "COL_DataSource");
                    ReportPropertyChanged("COL_DataSource");
                }
            }
        }
        private global::System.String _COL_DataSource;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_DataSourceDisplay
        {
            get { return _COL_DataSourceDisplay; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_DataSourceDisplay");
                    // Nullable string path; no link to COL_DataSource is checked when this
                    // changes.
                    _COL_DataSourceDisplay = StructuralObject.SetValidValue(value, true, "COL_DataSourceDisplay");
                    ReportPropertyChanged("COL_DataSourceDisplay");
                }
            }
        }
        private global::System.String _COL_DataSourceDisplay;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_DataSourceField
        {
            get { return _COL_DataSourceField; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_DataSourceField");
                    // Stored as given, with null accepted because of the true flag.
                    _COL_DataSourceField = StructuralObject.SetValidValue(value, true, "COL_DataSourceField");
                    ReportPropertyChanged("COL_DataSourceField");
                }
            }
        }
        private global::System.String _COL_DataSourceField;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_DataSourceFilter
        {
            get { return _COL_DataSourceFilter; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_DataSourceFilter");
                    // The text is stored as given, and the setter runs no syntax check on it.
                    _COL_DataSourceFilter = StructuralObject.SetValidValue(value, true, "COL_DataSourceFilter");
                    ReportPropertyChanged("COL_DataSourceFilter");
                }
            }
        }
        private global::System.String _COL_DataSourceFilter;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_DataSourceSortField
        {
            get { return _COL_DataSourceSortField; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_DataSourceSortField");
                    // Nullable string; the setter does not check it against COL_DataSourceField or
                    // any other property.
                    _COL_DataSourceSortField = StructuralObject.SetValidValue(value, true, "COL_DataSourceSortField");
                    ReportPropertyChanged("COL_DataSourceSortField");
                }
            }
        }
        private global::System.String _COL_DataSourceSortField;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_DataSourceType
        {
            get { return _COL_DataSourceType; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_DataSourceType");
                    // Any int or null is stored; no comparison with the string properties of the
                    // same group is made.
                    _COL_DataSourceType = StructuralObject.SetValidValue(value, "COL_DataSourceType");
                    ReportPropertyChanged("COL_DataSourceType");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_DataSourceType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_DataSourceVariant
        {
            get { return _COL_DataSourceVariant; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_DataSourceVariant");
                    // Null and any text are stored unchanged through the nullable string overload.
                    _COL_DataSourceVariant = StructuralObject.SetValidValue(value, true, "COL_DataSourceVariant");
                    ReportPropertyChanged("COL_DataSourceVariant");
                }
            }
        }
        private global::System.String _COL_DataSourceVariant;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_DataType
        {
            get { return _COL_DataType; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_DataType");
                    // A nullable string with no check against a list of values; SetValidValue only
                    // enforces the null rule.
                    _COL_DataType = StructuralObject.SetValidValue(value, true, "COL_DataType");
                    ReportPropertyChanged("COL_DataType");
                }
            }
        }
        private global::System.String _COL_DataType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Default
        {
            get { return _COL_Default; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Default");
                    // Held as a string whatever the content, so no conversion to another type
                    // happens in this setter.
                    _COL_Default = StructuralObject.SetValidValue(value, true, "COL_Default");
                    ReportPropertyChanged("COL_Default");
                }
            }
        }
        private global::System.String _COL_Default;

        /// <summary>
        /// Null is a valid stored state for this DateTime column, matching IsNullable=true.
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
                    // SetValidValue hands a DateTime back as given, without converting its Kind or
                    // truncating it.
                    _COL_Deleted = StructuralObject.SetValidValue(value, "COL_Deleted");
                    ReportPropertyChanged("COL_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _COL_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_DisplayFmt
        {
            get { return _COL_DisplayFmt; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_DisplayFmt");
                    // Stored verbatim; the setter does not try to apply or validate the format
                    // text.
                    _COL_DisplayFmt = StructuralObject.SetValidValue(value, true, "COL_DisplayFmt");
                    ReportPropertyChanged("COL_DisplayFmt");
                }
            }
        }
        private global::System.String _COL_DisplayFmt;

        /// <summary>
        /// Three states are possible here, true, false or null, and all three are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COL_EvalObjColor
        {
            get { return _COL_EvalObjColor; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_EvalObjColor");
                    _COL_EvalObjColor = StructuralObject.SetValidValue(value, "COL_EvalObjColor");
                    ReportPropertyChanged("COL_EvalObjColor");
                }
            }
        }
        private Nullable<global::System.Boolean> _COL_EvalObjColor;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COL_EvalObjSymbol
        {
            get { return _COL_EvalObjSymbol; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_EvalObjSymbol");
                    // Independent of COL_EvalObjColor; setting one does not change or report the
                    // other.
                    _COL_EvalObjSymbol = StructuralObject.SetValidValue(value, "COL_EvalObjSymbol");
                    ReportPropertyChanged("COL_EvalObjSymbol");
                }
            }
        }
        private Nullable<global::System.Boolean> _COL_EvalObjSymbol;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Export_ID
        {
            get { return _COL_Export_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Export_ID");
                    // Nullable string path; no uniqueness check is made, so two entities can hold
                    // the same text.
                    _COL_Export_ID = StructuralObject.SetValidValue(value, true, "COL_Export_ID");
                    ReportPropertyChanged("COL_Export_ID");
                }
            }
        }
        private global::System.String _COL_Export_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_ExportMap
        {
            get { return _COL_ExportMap; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ExportMap");
                    // Passes through SetValidValue with the true flag, so null clears the value
                    // without an exception.
                    _COL_ExportMap = StructuralObject.SetValidValue(value, true, "COL_ExportMap");
                    ReportPropertyChanged("COL_ExportMap");
                }
            }
        }
        private global::System.String _COL_ExportMap;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Font1
        {
            get { return _COL_Font1; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Font1");
                    // The three COL_Font properties are separate strings, each reporting only its
                    // own name when set.
                    _COL_Font1 = StructuralObject.SetValidValue(value, true, "COL_Font1");
                    ReportPropertyChanged("COL_Font1");
                }
            }
        }
        private global::System.String _COL_Font1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Font2
        {
            get { return _COL_Font2; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Font2");
                    _COL_Font2 = StructuralObject.SetValidValue(value, true, "COL_Font2");
                    ReportPropertyChanged("COL_Font2");
                }
            }
        }
        private global::System.String _COL_Font2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Font3
        {
            get { return _COL_Font3; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Font3");
                    // Same nullable string path as COL_Font1 and COL_Font2, so null is accepted.
                    _COL_Font3 = StructuralObject.SetValidValue(value, true, "COL_Font3");
                    ReportPropertyChanged("COL_Font3");
                }
            }
        }
        private global::System.String _COL_Font3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_ForeColor
        {
            get { return _COL_ForeColor; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ForeColor");
                    // Any int, negative ones included, is stored unchanged, since no range or
                    // format check runs here.
                    _COL_ForeColor = StructuralObject.SetValidValue(value, "COL_ForeColor");
                    ReportPropertyChanged("COL_ForeColor");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_ForeColor;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_GroupLevel
        {
            get { return _COL_GroupLevel; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_GroupLevel");
                    // Nullable int with no bounds enforced in the setter.
                    _COL_GroupLevel = StructuralObject.SetValidValue(value, "COL_GroupLevel");
                    ReportPropertyChanged("COL_GroupLevel");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_GroupLevel;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_Height
        {
            get { return _COL_Height; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Height");
                    // Negative values and zero pass through unchanged; no size check is applied.
                    _COL_Height = StructuralObject.SetValidValue(value, "COL_Height");
                    ReportPropertyChanged("COL_Height");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_Height;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_ImportMap
        {
            get { return _COL_ImportMap; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ImportMap");
                    // Stored as given; unlike COL_ExportMap, nothing relates the two, so each
                    // needs its own assignment.
                    _COL_ImportMap = StructuralObject.SetValidValue(value, true, "COL_ImportMap");
                    ReportPropertyChanged("COL_ImportMap");
                }
            }
        }
        private global::System.String _COL_ImportMap;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_InputFmt
        {
            get { return _COL_InputFmt; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_InputFmt");
                    // Text stored as given, with no check that it agrees with COL_DisplayFmt.
                    _COL_InputFmt = StructuralObject.SetValidValue(value, true, "COL_InputFmt");
                    ReportPropertyChanged("COL_InputFmt");
                }
            }
        }
        private global::System.String _COL_InputFmt;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_Left
        {
            get { return _COL_Left; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Left");
                    // Any int or null is accepted; the setter does not compare it with COL_Width
                    // or any other position value.
                    _COL_Left = StructuralObject.SetValidValue(value, "COL_Left");
                    ReportPropertyChanged("COL_Left");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_Left;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_Length
        {
            get { return _COL_Length; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Length");
                    // COL_Length and COL_MinLength are set independently, so a COL_MinLength of 10
                    // with a COL_Length of 5 is accepted by both setters.
                    _COL_Length = StructuralObject.SetValidValue(value, "COL_Length");
                    ReportPropertyChanged("COL_Length");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_Length;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COL_Mandatory
        {
            get { return _COL_Mandatory; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Mandatory");
                    // Nullable bool, so null is a third stored state beside true and false.
                    _COL_Mandatory = StructuralObject.SetValidValue(value, "COL_Mandatory");
                    ReportPropertyChanged("COL_Mandatory");
                }
            }
        }
        private Nullable<global::System.Boolean> _COL_Mandatory;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Mapping_ID
        {
            get { return _COL_Mapping_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Mapping_ID");
                    // Nullable string with no uniqueness or format check in the setter.
                    _COL_Mapping_ID = StructuralObject.SetValidValue(value, true, "COL_Mapping_ID");
                    ReportPropertyChanged("COL_Mapping_ID");
                }
            }
        }
        private global::System.String _COL_Mapping_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_MinLength
        {
            get { return _COL_MinLength; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_MinLength");
                    // See COL_Length: no ordering between the two is enforced here.
                    _COL_MinLength = StructuralObject.SetValidValue(value, "COL_MinLength");
                    ReportPropertyChanged("COL_MinLength");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_MinLength;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COL_Multiplier
        {
            get { return _COL_Multiplier; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Multiplier");
                    // For a decimal the setter neither rounds nor scales, so 1.2345m is held in
                    // the field as 1.2345m.
                    _COL_Multiplier = StructuralObject.SetValidValue(value, "COL_Multiplier");
                    ReportPropertyChanged("COL_Multiplier");
                }
            }
        }
        private Nullable<global::System.Decimal> _COL_Multiplier;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_PasswordChar
        {
            get { return _COL_PasswordChar; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_PasswordChar");
                    // Declared as a string, so text of any length, null included, is accepted; the
                    // setter does not restrict it to one character.
                    _COL_PasswordChar = StructuralObject.SetValidValue(value, true, "COL_PasswordChar");
                    ReportPropertyChanged("COL_PasswordChar");
                }
            }
        }
        private global::System.String _COL_PasswordChar;

        /// <summary>
        /// The only property with EntityKeyProperty=true, so its value forms the EntityKey by which
        /// a context identifies this entity; IsNullable=false matches the non-nullable Guid type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid COL_PK
        {
            get { return _COL_PK; }
            set
            {
                // This is the only setter that compares first: assigning the Guid already held
                // skips both notifications. That matters because the tracker throws
                // InvalidOperationException when a key property of an entity tracked in a state
                // other than Added or Detached is reported as changing, so re-setting the same key
                // stays harmless.
                if (_COL_PK != value)
                {
                    ReportPropertyChanging("COL_PK");
                    // The plain Guid overload returns the value as given, and null cannot occur
                    // because Guid is a value type.
                    _COL_PK = StructuralObject.SetValidValue(value, "COL_PK");
                    ReportPropertyChanged("COL_PK");
                }
            }
        }
        private global::System.Guid _COL_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_Precision
        {
            get { return _COL_Precision; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Precision");
                    // Nullable int stored unchanged; it is not compared with COL_Length or
                    // COL_Multiplier.
                    _COL_Precision = StructuralObject.SetValidValue(value, "COL_Precision");
                    ReportPropertyChanged("COL_Precision");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_Precision;

        /// <summary>
        /// Required in the model and typed as a plain Guid, but unlike COL_PK this is not a key, so
        /// its setter reports changes without comparing and the tracker accepts a changed value on
        /// an attached entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid COL_ProgView_FK
        {
            get { return _COL_ProgView_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ProgView_FK");
                    _COL_ProgView_FK = StructuralObject.SetValidValue(value, "COL_ProgView_FK");
                    ReportPropertyChanged("COL_ProgView_FK");
                }
            }
        }
        private global::System.Guid _COL_ProgView_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COL_RangeFrom
        {
            get { return _COL_RangeFrom; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_RangeFrom");
                    // COL_RangeFrom and COL_RangeTo are set independently, so a COL_RangeFrom of
                    // 10 with a COL_RangeTo of 5 is accepted by both setters.
                    _COL_RangeFrom = StructuralObject.SetValidValue(value, "COL_RangeFrom");
                    ReportPropertyChanged("COL_RangeFrom");
                }
            }
        }
        private Nullable<global::System.Decimal> _COL_RangeFrom;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COL_RangeTo
        {
            get { return _COL_RangeTo; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_RangeTo");
                    // Decimal stored as assigned; see COL_RangeFrom for the lack of ordering
                    // between the two.
                    _COL_RangeTo = StructuralObject.SetValidValue(value, "COL_RangeTo");
                    ReportPropertyChanged("COL_RangeTo");
                }
            }
        }
        private Nullable<global::System.Decimal> _COL_RangeTo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COL_ReadOnly
        {
            get { return _COL_ReadOnly; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ReadOnly");
                    // Nullable bool: true, false and null are all stored as given.
                    _COL_ReadOnly = StructuralObject.SetValidValue(value, "COL_ReadOnly");
                    ReportPropertyChanged("COL_ReadOnly");
                }
            }
        }
        private Nullable<global::System.Boolean> _COL_ReadOnly;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_RowIndex
        {
            get { return _COL_RowIndex; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_RowIndex");
                    // Any int or null is stored; no relation to COL_ColIndex or COL_TabIndex is
                    // enforced.
                    _COL_RowIndex = StructuralObject.SetValidValue(value, "COL_RowIndex");
                    ReportPropertyChanged("COL_RowIndex");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_RowIndex;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_SortOrder
        {
            get { return _COL_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_SortOrder");
                    // Nothing here keeps sort values unique across entities, so duplicates are
                    // stored as given.
                    _COL_SortOrder = StructuralObject.SetValidValue(value, "COL_SortOrder");
                    ReportPropertyChanged("COL_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_State
        {
            get { return _COL_State; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_State");
                    // Nullable string; it is not derived from COL_StateBits, and the two are
                    // stored separately.
                    _COL_State = StructuralObject.SetValidValue(value, true, "COL_State");
                    ReportPropertyChanged("COL_State");
                }
            }
        }
        private global::System.String _COL_State;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_StateBits
        {
            get { return _COL_StateBits; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_StateBits");
                    // Stored as a plain Nullable<int>; the setter does not split or test
                    // individual bits.
                    _COL_StateBits = StructuralObject.SetValidValue(value, "COL_StateBits");
                    ReportPropertyChanged("COL_StateBits");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_StateBits;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COL_Steps
        {
            get { return _COL_Steps; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Steps");
                    // Decimal passed through unchanged; zero and negative values are accepted.
                    _COL_Steps = StructuralObject.SetValidValue(value, "COL_Steps");
                    ReportPropertyChanged("COL_Steps");
                }
            }
        }
        private Nullable<global::System.Decimal> _COL_Steps;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> COL_SubViewOrField
        {
            get { return _COL_SubViewOrField; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_SubViewOrField");
                    // Nullable Guid with no check against other entities, like the other Guid
                    // reference properties.
                    _COL_SubViewOrField = StructuralObject.SetValidValue(value, "COL_SubViewOrField");
                    ReportPropertyChanged("COL_SubViewOrField");
                }
            }
        }
        private Nullable<global::System.Guid> _COL_SubViewOrField;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COL_SysData
        {
            get { return _COL_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_SysData");
                    // Nullable decimal, stored as assigned with no scaling.
                    _COL_SysData = StructuralObject.SetValidValue(value, "COL_SysData");
                    ReportPropertyChanged("COL_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _COL_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_TabIndex
        {
            get { return _COL_TabIndex; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_TabIndex");
                    // Any int or null is accepted, and duplicates across entities are not
                    // detected.
                    _COL_TabIndex = StructuralObject.SetValidValue(value, "COL_TabIndex");
                    ReportPropertyChanged("COL_TabIndex");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_TabIndex;

        /// <summary>
        /// Required like COL_ProgView_FK and set the same way: a plain Guid, no equality check, and
        /// a notification pair on each assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid COL_Template_FK
        {
            get { return _COL_Template_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Template_FK");
                    _COL_Template_FK = StructuralObject.SetValidValue(value, "COL_Template_FK");
                    ReportPropertyChanged("COL_Template_FK");
                }
            }
        }
        /// <summary>
        /// With [Serializable] on the class, a binary formatter copies backing fields such as this
        /// one directly, so binary deserialization skips the setter and its notifications, while
        /// DataContractSerializer sets the DataMember property and runs the setter.
        /// </summary>
        private global::System.Guid _COL_Template_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_TextAlign
        {
            get { return _COL_TextAlign; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_TextAlign");
                    // Nullable int stored as given; no set of allowed values is checked.
                    _COL_TextAlign = StructuralObject.SetValidValue(value, "COL_TextAlign");
                    ReportPropertyChanged("COL_TextAlign");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_TextAlign;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_TextRange
        {
            get { return _COL_TextRange; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_TextRange");
                    // Nullable string stored verbatim; unlike COL_RangeFrom and COL_RangeTo, it is
                    // not numeric, so no decimal handling applies.
                    _COL_TextRange = StructuralObject.SetValidValue(value, true, "COL_TextRange");
                    ReportPropertyChanged("COL_TextRange");
                }
            }
        }
        private global::System.String _COL_TextRange;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COL_TimeStamp
        {
            get { return _COL_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_TimeStamp");
                    // Nullable DateTime passed through unchanged; nothing in this class updates it
                    // when other properties change, so callers must assign it themselves.
                    _COL_TimeStamp = StructuralObject.SetValidValue(value, "COL_TimeStamp");
                    ReportPropertyChanged("COL_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _COL_TimeStamp;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_ToolTip
        {
            get { return _COL_ToolTip; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ToolTip");
                    // Nullable string stored as given, with null accepted.
                    _COL_ToolTip = StructuralObject.SetValidValue(value, true, "COL_ToolTip");
                    ReportPropertyChanged("COL_ToolTip");
                }
            }
        }
        private global::System.String _COL_ToolTip;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_Top
        {
            get { return _COL_Top; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Top");
                    // Any int or null is stored; it is not compared with COL_Height or COL_Left.
                    _COL_Top = StructuralObject.SetValidValue(value, "COL_Top");
                    ReportPropertyChanged("COL_Top");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_Top;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_TransferTo
        {
            get { return _COL_TransferTo; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_TransferTo");
                    // Nullable string, independent of COL_ValueTransfer; setting one does not
                    // touch the other.
                    _COL_TransferTo = StructuralObject.SetValidValue(value, true, "COL_TransferTo");
                    ReportPropertyChanged("COL_TransferTo");
                }
            }
        }
        private global::System.String _COL_TransferTo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_Unit
        {
            get { return _COL_Unit; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Unit");
                    // Stored verbatim through the nullable string overload.
                    _COL_Unit = StructuralObject.SetValidValue(value, true, "COL_Unit");
                    ReportPropertyChanged("COL_Unit");
                }
            }
        }
        private global::System.String _COL_Unit;

        /// <summary>
        /// Non-nullable bool in both the model and the CLR type, so a new instance holds false
        /// until this is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean COL_Valid
        {
            get { return _COL_Valid; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Valid");
                    // SetValidValue returns a bool as given; without an equality check, assigning
                    // false over false still reports a change.
                    _COL_Valid = StructuralObject.SetValidValue(value, "COL_Valid");
                    ReportPropertyChanged("COL_Valid");
                }
            }
        }
        private global::System.Boolean _COL_Valid;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COL_ValueTransfer
        {
            get { return _COL_ValueTransfer; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_ValueTransfer");
                    // Nullable bool, so null is stored as a third state beside true and false.
                    _COL_ValueTransfer = StructuralObject.SetValidValue(value, "COL_ValueTransfer");
                    ReportPropertyChanged("COL_ValueTransfer");
                }
            }
        }
        private Nullable<global::System.Boolean> _COL_ValueTransfer;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COL_Virtual
        {
            get { return _COL_Virtual; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Virtual");
                    // Nullable bool with no link to COL_VirtualExpression: setting either leaves
                    // the other as it was.
                    _COL_Virtual = StructuralObject.SetValidValue(value, "COL_Virtual");
                    ReportPropertyChanged("COL_Virtual");
                }
            }
        }
        private Nullable<global::System.Boolean> _COL_Virtual;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COL_VirtualExpression
        {
            get { return _COL_VirtualExpression; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_VirtualExpression");
                    // The expression text is stored, not evaluated, so invalid text is accepted by
                    // the setter.
                    _COL_VirtualExpression = StructuralObject.SetValidValue(value, true, "COL_VirtualExpression");
                    ReportPropertyChanged("COL_VirtualExpression");
                }
            }
        }
        private global::System.String _COL_VirtualExpression;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COL_Visible
        {
            get { return _COL_Visible; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Visible");
                    // Three-state value stored as given; null is not turned into true or false.
                    _COL_Visible = StructuralObject.SetValidValue(value, "COL_Visible");
                    ReportPropertyChanged("COL_Visible");
                }
            }
        }
        private Nullable<global::System.Boolean> _COL_Visible;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COL_Width
        {
            get { return _COL_Width; }
            set
            {
                
                {
                    ReportPropertyChanging("COL_Width");
                    // Negative or zero widths pass through unchanged; no size check runs here.
                    _COL_Width = StructuralObject.SetValidValue(value, "COL_Width");
                    ReportPropertyChanged("COL_Width");
                }
            }
        }
        private Nullable<global::System.Int32> _COL_Width;

        /// <summary>
        /// The V_COL_ properties are mapped and tracked like the COL_ ones: same attributes, same
        /// nullable string setter path.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_COL_HasValueList
        {
            get { return _V_COL_HasValueList; }
            set
            {
                
                {
                    ReportPropertyChanging("V_COL_HasValueList");
                    // Null and any text are stored through the true flag, with a notification pair
                    // on each assignment.
                    _V_COL_HasValueList = StructuralObject.SetValidValue(value, true, "V_COL_HasValueList");
                    ReportPropertyChanged("V_COL_HasValueList");
                }
            }
        }
        private global::System.String _V_COL_HasValueList;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_COL_IsStandalone
        {
            get { return _V_COL_IsStandalone; }
            set
            {
                
                {
                    ReportPropertyChanging("V_COL_IsStandalone");
                    // Nullable string; the setter does not restrict it to particular values.
                    _V_COL_IsStandalone = StructuralObject.SetValidValue(value, true, "V_COL_IsStandalone");
                    ReportPropertyChanged("V_COL_IsStandalone");
                }
            }
        }
        private global::System.String _V_COL_IsStandalone;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_COL_ProgViewType
        {
            get { return _V_COL_ProgViewType; }
            set
            {
                
                {
                    ReportPropertyChanging("V_COL_ProgViewType");
                    // Stored verbatim, independent of COL_ProgView_FK; nothing here keeps the two
                    // consistent.
                    _V_COL_ProgViewType = StructuralObject.SetValidValue(value, true, "V_COL_ProgViewType");
                    ReportPropertyChanged("V_COL_ProgViewType");
                }
            }
        }
        private global::System.String _V_COL_ProgViewType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_COL_Source
        {
            get { return _V_COL_Source; }
            set
            {
                
                {
                    ReportPropertyChanging("V_COL_Source");
                    // Same nullable string path as the other V_COL_ setters: null and any text are
                    // accepted and reported.
                    _V_COL_Source = StructuralObject.SetValidValue(value, true, "V_COL_Source");
                    ReportPropertyChanged("V_COL_Source");
                }
            }
        }
        /// <summary>
        /// Starts as null and changes only through the setter above, with the serialization paths
        /// noted at COL_Template_FK as the exception.
        /// </summary>
        private global::System.String _V_COL_Source;
    }
}
