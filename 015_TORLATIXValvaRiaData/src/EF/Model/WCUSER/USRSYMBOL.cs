// Entity Framework entity class of the WCUSER model (table USRSYMBOL), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="USRSYMBOL")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class USRSYMBOL : EntityObject
    {
        /// <summary>
        /// Entity key of the symbol row. It is a non-nullable Guid and the one property the context
        /// uses for identity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SYM_PK
        {
            get { return _SYM_PK; }
            set
            {
                // Skips the notifications when the new key equals the stored one, so assigning the
                // same key again has no effect on tracking.
                if (_SYM_PK != value)
                {
                    // The changing notification comes first so the tracker can record the value
                    // before it is replaced. Changed follows the store.
                    ReportPropertyChanging("SYM_PK");
                    _SYM_PK = StructuralObject.SetValidValue(value, "SYM_PK");
                    ReportPropertyChanged("SYM_PK");
                }
            }
        }
        /// <summary>
        /// Assigning here instead of through SYM_PK would leave a tracking context unaware of the
        /// new key.
        /// </summary>
        private global::System.Guid _SYM_PK;

        /// <summary>
        /// Declared non-nullable, and as a Guid it cannot be null. Unlike SYM_PK, its setter
        /// reports a change on every assignment, even of the same value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SYM_Template_FK
        {
            get { return _SYM_Template_FK; }
            set
            {
                {
                    ReportPropertyChanging("SYM_Template_FK");
                    // The Guid overload of SetValidValue takes no null flag, because a value type
                    // cannot be null.
                    _SYM_Template_FK = StructuralObject.SetValidValue(value, "SYM_Template_FK");
                    ReportPropertyChanged("SYM_Template_FK");
                }
            }
        }
        private global::System.Guid _SYM_Template_FK;

        /// <summary>
        /// A nullable string key column. The setter compares nothing, so duplicates and the empty
        /// string are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SYM_Key
        {
            get { return _SYM_Key; }
            set
            {
                {
                    ReportPropertyChanging("SYM_Key");
                    _SYM_Key = StructuralObject.SetValidValue(value, true, "SYM_Key");
                    ReportPropertyChanged("SYM_Key");
                }
            }
        }
        private global::System.String _SYM_Key;

        /// <summary>
        /// A nullable string with the same unconditional notify-then-store setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SYM_Type
        {
            get { return _SYM_Type; }
            set
            {
                {
                    ReportPropertyChanging("SYM_Type");
                    _SYM_Type = StructuralObject.SetValidValue(value, true, "SYM_Type");
                    ReportPropertyChanged("SYM_Type");
                }
            }
        }
        private global::System.String _SYM_Type;

        /// <summary>
        /// Text identifier stored beside the binary image below. The setter does not tie the two
        /// together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SYM_Icon_ID
        {
            get { return _SYM_Icon_ID; }
            set
            {
                {
                    ReportPropertyChanging("SYM_Icon_ID");
                    _SYM_Icon_ID = StructuralObject.SetValidValue(value, true, "SYM_Icon_ID");
                    ReportPropertyChanged("SYM_Icon_ID");
                }
            }
        }
        private global::System.String _SYM_Icon_ID;

        /// <summary>
        /// The getter returns the stored array itself. Editing its elements in place calls no
        /// setter, so no change is reported; assign a new array to have the change noticed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] SYM_Icon_Image
        {
            get { return _SYM_Icon_Image; }
            set
            {
                {
                    ReportPropertyChanging("SYM_Icon_Image");
                    // The true argument permits a null array, matching IsNullable=true.
                    _SYM_Icon_Image = StructuralObject.SetValidValue(value, true, "SYM_Icon_Image");
                    ReportPropertyChanged("SYM_Icon_Image");
                }
            }
        }
        private global::System.Byte[] _SYM_Icon_Image;

        /// <summary>
        /// A nullable int. No range check applies, so any int, including negative values, is
        /// stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SYM_Color
        {
            get { return _SYM_Color; }
            set
            {
                {
                    ReportPropertyChanging("SYM_Color");
                    _SYM_Color = StructuralObject.SetValidValue(value, "SYM_Color");
                    ReportPropertyChanged("SYM_Color");
                }
            }
        }
        private Nullable<global::System.Int32> _SYM_Color;

        /// <summary>
        /// A nullable string naming a column. The setter does not check it against any schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SYM_Bound_Column
        {
            get { return _SYM_Bound_Column; }
            set
            {
                {
                    ReportPropertyChanging("SYM_Bound_Column");
                    _SYM_Bound_Column = StructuralObject.SetValidValue(value, true, "SYM_Bound_Column");
                    ReportPropertyChanged("SYM_Bound_Column");
                }
            }
        }
        private global::System.String _SYM_Bound_Column;

        /// <summary>
        /// Stored independently of SYM_Bound_Column. Setting one does not change or validate the
        /// other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SYM_Bound_Value
        {
            get { return _SYM_Bound_Value; }
            set
            {
                {
                    ReportPropertyChanging("SYM_Bound_Value");
                    _SYM_Bound_Value = StructuralObject.SetValidValue(value, true, "SYM_Bound_Value");
                    ReportPropertyChanged("SYM_Bound_Value");
                }
            }
        }
        private global::System.String _SYM_Bound_Value;

        /// <summary>
        /// A nullable string with no format check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SYM_ObsCode_Value
        {
            get { return _SYM_ObsCode_Value; }
            set
            {
                {
                    ReportPropertyChanging("SYM_ObsCode_Value");
                    _SYM_ObsCode_Value = StructuralObject.SetValidValue(value, true, "SYM_ObsCode_Value");
                    ReportPropertyChanged("SYM_ObsCode_Value");
                }
            }
        }
        private global::System.String _SYM_ObsCode_Value;

        /// <summary>
        /// A nullable int. The setter does not check order values for uniqueness or sequence.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SYM_SortOrder
        {
            get { return _SYM_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("SYM_SortOrder");
                    _SYM_SortOrder = StructuralObject.SetValidValue(value, "SYM_SortOrder");
                    ReportPropertyChanged("SYM_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _SYM_SortOrder;

        /// <summary>
        /// A nullable decimal, kept as assigned with no precision or scale enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SYM_SysData
        {
            get { return _SYM_SysData; }
            set
            {
                {
                    ReportPropertyChanging("SYM_SysData");
                    _SYM_SysData = StructuralObject.SetValidValue(value, "SYM_SysData");
                    ReportPropertyChanged("SYM_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _SYM_SysData;

        /// <summary>
        /// A nullable DateTime. Assigning it stores the value and raises notifications, and nothing
        /// more.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SYM_Deleted
        {
            get { return _SYM_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("SYM_Deleted");
                    _SYM_Deleted = StructuralObject.SetValidValue(value, "SYM_Deleted");
                    ReportPropertyChanged("SYM_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _SYM_Deleted;

        /// <summary>
        /// A nullable DateTime that callers must set themselves. Nothing in this class updates it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SYM_TimeStamp
        {
            get { return _SYM_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("SYM_TimeStamp");
                    _SYM_TimeStamp = StructuralObject.SetValidValue(value, "SYM_TimeStamp");
                    ReportPropertyChanged("SYM_TimeStamp");
                }
            }
        }
        /// <summary>
        /// The final backing field, written only through its property in this class.
        /// </summary>
        private Nullable<global::System.DateTime> _SYM_TimeStamp;
    }
}
