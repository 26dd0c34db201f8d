// Entity Framework entity class of the WCMETA model (table DIRECTORY), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="DIRECTORY")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DIRECTORY : EntityObject
    {
        /// <summary>
        /// DIR_PK is the entity key of DIRECTORY (EntityKeyProperty=true) and cannot be null, so a
        /// new instance holds Guid.Empty until a value is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DIR_PK
        {
            get { return _DIR_PK; }
            set
            {
                // Only a differing value goes through the notification pair, so assigning the same
                // Guid again leaves change tracking untouched; Entity Framework rejects a reported
                // change to a key property of an entity it already tracks, and this check means an
                // equal value never raises that report.
                if (_DIR_PK != value)
                {
                    // ReportPropertyChanging has to come before the write, because the change
                    // tracker reads the original value while the field still holds it;
                    // ReportPropertyChanged afterwards marks the property as modified.
                    ReportPropertyChanging("DIR_PK");
                    // For a Guid, SetValidValue returns the value as given; the name argument only
                    // labels the property.
                    _DIR_PK = StructuralObject.SetValidValue(value, "DIR_PK");
                    ReportPropertyChanged("DIR_PK");
                }
            }
        }
        /// <summary>
        /// Backing field read by the getter; writing it directly instead of through the setter
        /// would skip both notifications, so the change would not be seen as modified.
        /// </summary>
        private global::System.Guid _DIR_PK;

        /// <summary>
        /// Every string property of DIRECTORY is mapped as nullable; unlike DIR_PK, this setter has
        /// no equality check, so assigning the same text still raises both notifications and marks
        /// the property modified on a tracked entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DIR_Country
        {
            get { return _DIR_Country; }
            set
            {
                {
                    ReportPropertyChanging("DIR_Country");
                    // The true argument is the isNullable flag, so a null string is accepted and
                    // stored as null instead of raising a constraint exception.
                    _DIR_Country = StructuralObject.SetValidValue(value, true, "DIR_Country");
                    ReportPropertyChanged("DIR_Country");
                }
            }
        }
        private global::System.String _DIR_Country;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DIR_City
        {
            get { return _DIR_City; }
            set
            {
                {
                    ReportPropertyChanging("DIR_City");
                    // Same nullable pattern as DIR_Country: null is stored as it is, and each
                    // assignment is reported even when the text does not change.
                    _DIR_City = StructuralObject.SetValidValue(value, true, "DIR_City");
                    ReportPropertyChanged("DIR_City");
                }
            }
        }
        private global::System.String _DIR_City;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DIR_ZipCode
        {
            get { return _DIR_ZipCode; }
            set
            {
                {
                    ReportPropertyChanging("DIR_ZipCode");
                    // Strings are stored exactly as given, with no trimming or format check, so an
                    // empty string and null remain distinct values.
                    _DIR_ZipCode = StructuralObject.SetValidValue(value, true, "DIR_ZipCode");
                    ReportPropertyChanged("DIR_ZipCode");
                }
            }
        }
        private global::System.String _DIR_ZipCode;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DIR_Street
        {
            get { return _DIR_Street; }
            set
            {
                {
                    ReportPropertyChanging("DIR_Street");
                    // Assigning null here clears the value; the notifications run the same way as
                    // for any other value.
                    _DIR_Street = StructuralObject.SetValidValue(value, true, "DIR_Street");
                    ReportPropertyChanged("DIR_Street");
                }
            }
        }
        private global::System.String _DIR_Street;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DIR_Number
        {
            get { return _DIR_Number; }
            set
            {
                {
                    ReportPropertyChanging("DIR_Number");
                    // The true flag again allows null.
                    _DIR_Number = StructuralObject.SetValidValue(value, true, "DIR_Number");
                    ReportPropertyChanged("DIR_Number");
                }
            }
        }
        private global::System.String _DIR_Number;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> DIR_SortOrder
        {
            get { return _DIR_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("DIR_SortOrder");
                    // For a nullable Int32, SetValidValue passes both null and any number through
                    // unchanged, so no range is enforced here.
                    _DIR_SortOrder = StructuralObject.SetValidValue(value, "DIR_SortOrder");
                    ReportPropertyChanged("DIR_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _DIR_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> DIR_SysData
        {
            get { return _DIR_SysData; }
            set
            {
                {
                    ReportPropertyChanging("DIR_SysData");
                    // A null decimal is kept as null rather than turned into zero, so null and 0
                    // stay distinct.
                    _DIR_SysData = StructuralObject.SetValidValue(value, "DIR_SysData");
                    ReportPropertyChanged("DIR_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _DIR_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DIR_Deleted
        {
            get { return _DIR_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("DIR_Deleted");
                    // A nullable DateTime is stored as given, including its Kind, since
                    // SetValidValue does not convert it.
                    _DIR_Deleted = StructuralObject.SetValidValue(value, "DIR_Deleted");
                    ReportPropertyChanged("DIR_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _DIR_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DIR_TimeStamp
        {
            get { return _DIR_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("DIR_TimeStamp");
                    // Like the other non-key setters, this one reports a change even when the same
                    // timestamp is assigned again.
                    _DIR_TimeStamp = StructuralObject.SetValidValue(value, "DIR_TimeStamp");
                    ReportPropertyChanged("DIR_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Backing field for DIR_TimeStamp; null until set or loaded.
        /// </summary>
        private Nullable<global::System.DateTime> _DIR_TimeStamp;
    }
}
