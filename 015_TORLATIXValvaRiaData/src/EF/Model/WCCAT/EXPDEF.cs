// Entity Framework entity class of the WCCAT model (table EXPDEF), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="EXPDEF")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class EXPDEF : EntityObject
    {
        /// <summary>
        /// ED_PK is the key of EXPDEF, and SetValidValue passes a Guid through unchanged, so any
        /// Guid, including Guid.Empty, can be assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ED_PK
        {
            get { return _ED_PK; }
            set
            {
                // Because of this check, writing the same key value back is a no-op. It never
                // reaches the tracker, which refuses key changes on tracked entities.
                if (_ED_PK != value)
                {
                    // The Changing call comes first so the tracker can snapshot the original value
                    // while the field still holds it.
                    ReportPropertyChanging("ED_PK");
                    _ED_PK = StructuralObject.SetValidValue(value, "ED_PK");
                    ReportPropertyChanged("ED_PK");
                }
            }
        }
        private global::System.Guid _ED_PK;

        /// <summary>
        /// ED_Profile_FK links the row to a profile by value only. The database enforces that
        /// reference; this class does not check it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ED_Profile_FK
        {
            get { return _ED_Profile_FK; }
            // This setter has no check against the current value, so a repeated assignment still
            // counts as a change notification.
            set
            {
                
                {
                    ReportPropertyChanging("ED_Profile_FK");
                    _ED_Profile_FK = StructuralObject.SetValidValue(value, "ED_Profile_FK");
                    ReportPropertyChanged("ED_Profile_FK");
                }
            }
        }
        private global::System.Guid _ED_Profile_FK;

        /// <summary>
        /// ED_NameFmt is stored as plain text. The class neither parses nor checks it as a format.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ED_NameFmt
        {
            get { return _ED_NameFmt; }
            set
            {
                
                {
                    ReportPropertyChanging("ED_NameFmt");
                    // Passing true as the isNullable flag lets null through. The same call with
                    // false would throw ConstraintException for null.
                    _ED_NameFmt = StructuralObject.SetValidValue(value, true, "ED_NameFmt");
                    ReportPropertyChanged("ED_NameFmt");
                }
            }
        }
        private global::System.String _ED_NameFmt;

        /// <summary>
        /// ED_TextFmt follows the same nullable string pattern as ED_NameFmt, and null is a valid
        /// stored value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ED_TextFmt
        {
            get { return _ED_TextFmt; }
            set
            {
                
                {
                    ReportPropertyChanging("ED_TextFmt");
                    _ED_TextFmt = StructuralObject.SetValidValue(value, true, "ED_TextFmt");
                    ReportPropertyChanged("ED_TextFmt");
                }
            }
        }
        private global::System.String _ED_TextFmt;

        /// <summary>
        /// ED_SortOrder is a nullable int, and any Int32 including negatives is accepted without a
        /// range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> ED_SortOrder
        {
            get { return _ED_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("ED_SortOrder");
                    _ED_SortOrder = StructuralObject.SetValidValue(value, "ED_SortOrder");
                    ReportPropertyChanged("ED_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _ED_SortOrder;

        /// <summary>
        /// ED_SysData is a nullable decimal that is only stored and reported, never computed here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> ED_SysData
        {
            get { return _ED_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("ED_SysData");
                    _ED_SysData = StructuralObject.SetValidValue(value, "ED_SysData");
                    ReportPropertyChanged("ED_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _ED_SysData;

        /// <summary>
        /// ED_Deleted is nullable, so an unset value loads and saves as null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ED_Deleted
        {
            get { return _ED_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("ED_Deleted");
                    _ED_Deleted = StructuralObject.SetValidValue(value, "ED_Deleted");
                    ReportPropertyChanged("ED_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _ED_Deleted;

        /// <summary>
        /// ED_TimeStamp is a nullable date and time set only through this property. Nothing in the
        /// class stamps it automatically.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ED_TimeStamp
        {
            get { return _ED_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("ED_TimeStamp");
                    _ED_TimeStamp = StructuralObject.SetValidValue(value, "ED_TimeStamp");
                    ReportPropertyChanged("ED_TimeStamp");
                }
            }
        }
        /// <summary>
        /// This backing field is written only inside the setter, between the two reports, so the
        /// tracker sees each change.
        /// </summary>
        private Nullable<global::System.DateTime> _ED_TimeStamp;
    }
}
