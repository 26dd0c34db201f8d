// Entity Framework entity class of the WCCAT model (table CATALOG), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="CATALOG")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CATALOG : EntityObject
    {
        /// <summary>
        /// Marks CAT_PK as the entity key of the WCCATModel CATALOG type and as non-nullable. The
        /// object context tells tracked CATALOG instances apart by this value alone, so each
        /// instance in one context needs its own CAT_PK.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CAT_PK
        {
            get { return _CAT_PK; }
            set
            {
                // The equality guard lets a caller assign the key's current value again without
                // any notification. For example, setting CAT_PK to the Guid it already holds skips
                // both Report calls. EF refuses a real key change on an entity the context already
                // tracks, and this guard keeps a same-value assignment clear of that.
                if (_CAT_PK != value)
                {
                    // This call has to run before the field is written, because the change tracker
                    // reads the old value here. For a key property on an attached entity, EF
                    // throws at this point instead of letting the new value through.
                    ReportPropertyChanging("CAT_PK");
                    // A Guid can't be null, so SetValidValue has nothing to reject and returns the
                    // value as given. The property name only labels a validation error.
                    _CAT_PK = StructuralObject.SetValidValue(value, "CAT_PK");
                    // Completes the notification pair: it marks CAT_PK modified in the state entry
                    // and raises PropertyChanged for listeners. Both calls must stay, in this
                    // order, or change tracking loses the edit.
                    ReportPropertyChanged("CAT_PK");
                }
            }
        }
        /// <summary>
        /// Backing field returned by the getter. In this class it is written only through the
        /// setter above, so each change made through the property reaches the context.
        /// </summary>
        private global::System.Guid _CAT_PK;

        /// <summary>
        /// Nullable both in the model attribute and in the CLR type. A CATALOG left without a value
        /// here is saved with NULL in this column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CAT_Catalog_REF
        {
            get { return _CAT_Catalog_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Catalog_REF");
                    // For a Guid?, SetValidValue returns null and non-null values unchanged.
                    // Nothing here checks that the Guid matches an existing row.
                    _CAT_Catalog_REF = StructuralObject.SetValidValue(value, "CAT_Catalog_REF");
                    ReportPropertyChanged("CAT_Catalog_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CAT_Catalog_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CAT_Profile_REF
        {
            get { return _CAT_Profile_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Profile_REF");
                    // Same pass-through as CAT_Catalog_REF: a null CAT_Profile_REF is accepted
                    // here and saved as NULL.
                    _CAT_Profile_REF = StructuralObject.SetValidValue(value, "CAT_Profile_REF");
                    ReportPropertyChanged("CAT_Profile_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CAT_Profile_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CAT_Ordinal
        {
            get { return _CAT_Ordinal; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Ordinal");
                    _CAT_Ordinal = StructuralObject.SetValidValue(value, "CAT_Ordinal");
                    ReportPropertyChanged("CAT_Ordinal");
                }
            }
        }
        private Nullable<global::System.Int32> _CAT_Ordinal;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CAT_Country
        {
            get { return _CAT_Country; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Country");
                    // The true argument declares the string nullable, which matches
                    // IsNullable=true on the attribute. With false, a null would raise a
                    // ConstraintException. For example, CAT_Country = null stores null and is
                    // saved as NULL.
                    _CAT_Country = StructuralObject.SetValidValue(value, true, "CAT_Country");
                    ReportPropertyChanged("CAT_Country");
                }
            }
        }
        private global::System.String _CAT_Country;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CAT_Language
        {
            get { return _CAT_Language; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Language");
                    // SetValidValue checks strings only for null. It doesn't trim them or check
                    // their length, so "de" and " de " are kept as two different values.
                    _CAT_Language = StructuralObject.SetValidValue(value, true, "CAT_Language");
                    ReportPropertyChanged("CAT_Language");
                }
            }
        }
        private global::System.String _CAT_Language;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CAT_ObjectType
        {
            get { return _CAT_ObjectType; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_ObjectType");
                    // CAT_ObjectType, CAT_BaseType and CAT_CustomType take any text. Nothing in
                    // this class limits them to a fixed set, so any such check has to happen
                    // before assignment.
                    _CAT_ObjectType = StructuralObject.SetValidValue(value, true, "CAT_ObjectType");
                    ReportPropertyChanged("CAT_ObjectType");
                }
            }
        }
        private global::System.String _CAT_ObjectType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CAT_BaseType
        {
            get { return _CAT_BaseType; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_BaseType");
                    _CAT_BaseType = StructuralObject.SetValidValue(value, true, "CAT_BaseType");
                    ReportPropertyChanged("CAT_BaseType");
                }
            }
        }
        private global::System.String _CAT_BaseType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CAT_CustomType
        {
            get { return _CAT_CustomType; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_CustomType");
                    _CAT_CustomType = StructuralObject.SetValidValue(value, true, "CAT_CustomType");
                    ReportPropertyChanged("CAT_CustomType");
                }
            }
        }
        private global::System.String _CAT_CustomType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CAT_Version
        {
            get { return _CAT_Version; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Version");
                    // CAT_Version is text, so ordering compares characters rather than numbers.
                    // For example, "10" sorts before "9" because '1' is less than '9'.
                    _CAT_Version = StructuralObject.SetValidValue(value, true, "CAT_Version");
                    ReportPropertyChanged("CAT_Version");
                }
            }
        }
        private global::System.String _CAT_Version;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CAT_Created
        {
            get { return _CAT_Created; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Created");
                    // A DateTime? passes through unchanged, Kind included. Neither the getter nor
                    // the setter converts it to or from UTC.
                    _CAT_Created = StructuralObject.SetValidValue(value, "CAT_Created");
                    ReportPropertyChanged("CAT_Created");
                }
            }
        }
        private Nullable<global::System.DateTime> _CAT_Created;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CAT_Updated
        {
            get { return _CAT_Updated; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Updated");
                    // CAT_Updated is a string, while CAT_Created is a DateTime?. The two can't be
                    // compared or sorted together unless the string is parsed first.
                    _CAT_Updated = StructuralObject.SetValidValue(value, true, "CAT_Updated");
                    ReportPropertyChanged("CAT_Updated");
                }
            }
        }
        private global::System.String _CAT_Updated;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CAT_Description
        {
            get { return _CAT_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Description");
                    _CAT_Description = StructuralObject.SetValidValue(value, true, "CAT_Description");
                    ReportPropertyChanged("CAT_Description");
                }
            }
        }
        private global::System.String _CAT_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CAT_Publisher
        {
            get { return _CAT_Publisher; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Publisher");
                    _CAT_Publisher = StructuralObject.SetValidValue(value, true, "CAT_Publisher");
                    ReportPropertyChanged("CAT_Publisher");
                }
            }
        }
        private global::System.String _CAT_Publisher;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CAT_Copyright
        {
            get { return _CAT_Copyright; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Copyright");
                    _CAT_Copyright = StructuralObject.SetValidValue(value, true, "CAT_Copyright");
                    ReportPropertyChanged("CAT_Copyright");
                }
            }
        }
        private global::System.String _CAT_Copyright;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CAT_IsCustom
        {
            get { return _CAT_IsCustom; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_IsCustom");
                    // A bool? holds three states: true, false and null. Code that reads
                    // CAT_IsCustom must handle null as well, for example with GetValueOrDefault(),
                    // which turns null into false.
                    _CAT_IsCustom = StructuralObject.SetValidValue(value, "CAT_IsCustom");
                    ReportPropertyChanged("CAT_IsCustom");
                }
            }
        }
        private Nullable<global::System.Boolean> _CAT_IsCustom;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CAT_IsInstalled
        {
            get { return _CAT_IsInstalled; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_IsInstalled");
                    _CAT_IsInstalled = StructuralObject.SetValidValue(value, "CAT_IsInstalled");
                    ReportPropertyChanged("CAT_IsInstalled");
                }
            }
        }
        private Nullable<global::System.Boolean> _CAT_IsInstalled;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CAT_IsCloned
        {
            get { return _CAT_IsCloned; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_IsCloned");
                    // CAT_IsCloned is a string, unlike the bool? flags beside it. It can't be
                    // tested as true or false without comparing text.
                    _CAT_IsCloned = StructuralObject.SetValidValue(value, true, "CAT_IsCloned");
                    ReportPropertyChanged("CAT_IsCloned");
                }
            }
        }
        private global::System.String _CAT_IsCloned;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CAT_AllowEdit
        {
            get { return _CAT_AllowEdit; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_AllowEdit");
                    _CAT_AllowEdit = StructuralObject.SetValidValue(value, "CAT_AllowEdit");
                    ReportPropertyChanged("CAT_AllowEdit");
                }
            }
        }
        private Nullable<global::System.Boolean> _CAT_AllowEdit;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CAT_Style
        {
            get { return _CAT_Style; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Style");
                    // CAT_Style is an int? stored as given. The class attaches no meaning to any
                    // number, and null stays distinct from 0.
                    _CAT_Style = StructuralObject.SetValidValue(value, "CAT_Style");
                    ReportPropertyChanged("CAT_Style");
                }
            }
        }
        private Nullable<global::System.Int32> _CAT_Style;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CAT_SortOrder
        {
            get { return _CAT_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_SortOrder");
                    // A null CAT_SortOrder has no place among the numbers, so sorting code needs a
                    // rule for it. For example, GetValueOrDefault(int.MaxValue) puts unset rows
                    // last.
                    _CAT_SortOrder = StructuralObject.SetValidValue(value, "CAT_SortOrder");
                    ReportPropertyChanged("CAT_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _CAT_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CAT_SysData
        {
            get { return _CAT_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_SysData");
                    // A decimal? is passed through as given. This line does no rounding, scaling
                    // or range check.
                    _CAT_SysData = StructuralObject.SetValidValue(value, "CAT_SysData");
                    ReportPropertyChanged("CAT_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _CAT_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CAT_Deleted
        {
            get { return _CAT_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_Deleted");
                    // CAT_Deleted is an ordinary DateTime? like CAT_Created. The class only stores
                    // it and doesn't filter or hide rows by it.
                    _CAT_Deleted = StructuralObject.SetValidValue(value, "CAT_Deleted");
                    ReportPropertyChanged("CAT_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _CAT_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CAT_TimeStamp
        {
            get { return _CAT_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CAT_TimeStamp");
                    // The class never assigns CAT_TimeStamp itself. Its value comes from the
                    // caller or from the row loaded out of the database.
                    _CAT_TimeStamp = StructuralObject.SetValidValue(value, "CAT_TimeStamp");
                    ReportPropertyChanged("CAT_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _CAT_TimeStamp;
    }
}
