// Entity Framework entity class of the WCUSER model (table LSHIST), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LSHIST")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LSHIST : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid H_PK
        {
            get { return _H_PK; }
            set
            {
                if (_H_PK != value)
                {
                    ReportPropertyChanging("H_PK");
                    _H_PK = StructuralObject.SetValidValue(value, "H_PK");
                    ReportPropertyChanged("H_PK");
                }
            }
        }
        private global::System.Guid _H_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid H_LateralSection_FK
        {
            get { return _H_LateralSection_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("H_LateralSection_FK");
                    _H_LateralSection_FK = StructuralObject.SetValidValue(value, "H_LateralSection_FK");
                    ReportPropertyChanged("H_LateralSection_FK");
                }
            }
        }
        private global::System.Guid _H_LateralSection_FK;

        /// <summary>
        /// H_Type is a nullable String, as are the other String properties of LSHIST; null, an
        /// empty string and any text are all stored as given, and the setter checks no length or
        /// content.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Type
        {
            get { return _H_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("H_Type");
                    // The true argument is the nullable flag: with false, SetValidValue would
                    // throw a ConstraintException for null, while true lets null through
                    // unchanged.
                    _H_Type = StructuralObject.SetValidValue(value, true, "H_Type");
                    ReportPropertyChanged("H_Type");
                }
            }
        }
        private global::System.String _H_Type;

        /// <summary>
        /// H_ShortText follows the same nullable String pattern; how short the text is depends on
        /// whoever assigns it, since nothing here limits the length.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_ShortText
        {
            get { return _H_ShortText; }
            set
            {
                
                {
                    ReportPropertyChanging("H_ShortText");
                    _H_ShortText = StructuralObject.SetValidValue(value, true, "H_ShortText");
                    ReportPropertyChanged("H_ShortText");
                }
            }
        }
        private global::System.String _H_ShortText;

        /// <summary>
        /// H_Status is free text rather than a number or enum, so no set of allowed values is
        /// enforced here; any string or null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Status
        {
            get { return _H_Status; }
            set
            {
                
                {
                    ReportPropertyChanging("H_Status");
                    _H_Status = StructuralObject.SetValidValue(value, true, "H_Status");
                    ReportPropertyChanged("H_Status");
                }
            }
        }
        private global::System.String _H_Status;

        /// <summary>
        /// H_EnteringDate is a Nullable&lt;DateTime&gt; that accepts null; the setter neither
        /// truncates the time part nor converts its DateTimeKind.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> H_EnteringDate
        {
            get { return _H_EnteringDate; }
            set
            {
                
                {
                    ReportPropertyChanging("H_EnteringDate");
                    _H_EnteringDate = StructuralObject.SetValidValue(value, "H_EnteringDate");
                    ReportPropertyChanged("H_EnteringDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _H_EnteringDate;

        /// <summary>
        /// H_PersonEntering is a plain nullable String; the class does not fill it in itself, so it
        /// holds only what callers assign.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_PersonEntering
        {
            get { return _H_PersonEntering; }
            set
            {
                
                {
                    ReportPropertyChanging("H_PersonEntering");
                    _H_PersonEntering = StructuralObject.SetValidValue(value, true, "H_PersonEntering");
                    ReportPropertyChanged("H_PersonEntering");
                }
            }
        }
        private global::System.String _H_PersonEntering;

        /// <summary>
        /// H_Concerning and H_Responsible are independent nullable Strings; setting one leaves the
        /// other unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Concerning
        {
            get { return _H_Concerning; }
            set
            {
                
                {
                    ReportPropertyChanging("H_Concerning");
                    _H_Concerning = StructuralObject.SetValidValue(value, true, "H_Concerning");
                    ReportPropertyChanged("H_Concerning");
                }
            }
        }
        private global::System.String _H_Concerning;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Responsible
        {
            get { return _H_Responsible; }
            set
            {
                
                {
                    ReportPropertyChanging("H_Responsible");
                    _H_Responsible = StructuralObject.SetValidValue(value, true, "H_Responsible");
                    ReportPropertyChanged("H_Responsible");
                }
            }
        }
        private global::System.String _H_Responsible;

        /// <summary>
        /// H_Contact_REF is a nullable Guid; the setter only stores the value and does not check
        /// that any row with this Guid exists.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> H_Contact_REF
        {
            get { return _H_Contact_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("H_Contact_REF");
                    _H_Contact_REF = StructuralObject.SetValidValue(value, "H_Contact_REF");
                    ReportPropertyChanged("H_Contact_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _H_Contact_REF;

        /// <summary>
        /// H_Memo takes text of any length through the setter, and null clears it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Memo
        {
            get { return _H_Memo; }
            set
            {
                
                {
                    ReportPropertyChanging("H_Memo");
                    _H_Memo = StructuralObject.SetValidValue(value, true, "H_Memo");
                    ReportPropertyChanged("H_Memo");
                }
            }
        }
        private global::System.String _H_Memo;

        /// <summary>
        /// H_ValidThrough is a nullable DateTime with no relation enforced to H_EnteringDate, so it
        /// can hold an earlier date.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> H_ValidThrough
        {
            get { return _H_ValidThrough; }
            set
            {
                
                {
                    ReportPropertyChanging("H_ValidThrough");
                    _H_ValidThrough = StructuralObject.SetValidValue(value, "H_ValidThrough");
                    ReportPropertyChanged("H_ValidThrough");
                }
            }
        }
        private Nullable<global::System.DateTime> _H_ValidThrough;

        /// <summary>
        /// H_SortOrder is only stored; nothing here orders rows by it or keeps values unique across
        /// rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> H_SortOrder
        {
            get { return _H_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("H_SortOrder");
                    _H_SortOrder = StructuralObject.SetValidValue(value, "H_SortOrder");
                    ReportPropertyChanged("H_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _H_SortOrder;

        /// <summary>
        /// SetValidValue passes a Decimal? through unchanged, so H_SysData gets no precision or
        /// scale check in this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> H_SysData
        {
            get { return _H_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("H_SysData");
                    _H_SysData = StructuralObject.SetValidValue(value, "H_SysData");
                    ReportPropertyChanged("H_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _H_SysData;

        /// <summary>
        /// H_Deleted is a nullable DateTime like the others. Assigning it deletes nothing, and the
        /// setter treats null and a date alike.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> H_Deleted
        {
            get { return _H_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("H_Deleted");
                    _H_Deleted = StructuralObject.SetValidValue(value, "H_Deleted");
                    ReportPropertyChanged("H_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _H_Deleted;

        /// <summary>
        /// The setter stores only the DateTime? it is given; nothing in this class sets H_TimeStamp
        /// to the current time.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> H_TimeStamp
        {
            get { return _H_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("H_TimeStamp");
                    _H_TimeStamp = StructuralObject.SetValidValue(value, "H_TimeStamp");
                    ReportPropertyChanged("H_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _H_TimeStamp;
    }
}
