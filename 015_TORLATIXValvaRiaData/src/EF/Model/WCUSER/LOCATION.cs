// Entity Framework entity class of the WCUSER model (table LOCATION), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LOCATION")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LOCATION : EntityObject
    {
        /// <summary>
        /// LOC_PK is the single key property and the only one declared non-nullable. Every other
        /// LOCATION column is optional, so this class requires nothing but the key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid LOC_PK
        {
            get { return _LOC_PK; }
            set
            {
                // Comparing first means that assigning the same Guid raises no notification. Only
                // a real change goes on to ReportPropertyChanging, which is where EF rejects key
                // edits on an entity already tracked with a permanent key.
                if (_LOC_PK != value)
                {
                    // The changing report has to come before the write so the tracker can capture
                    // the old key value.
                    ReportPropertyChanging("LOC_PK");
                    // Guid is a value type, so null can never arrive here, and SetValidValue
                    // returns the value as given.
                    _LOC_PK = StructuralObject.SetValidValue(value, "LOC_PK");
                    ReportPropertyChanged("LOC_PK");
                }
            }
        }
        /// <summary>
        /// The EntityKey is taken from this field when the entity is added or attached. Changing
        /// the field directly bypasses tracking.
        /// </summary>
        private global::System.Guid _LOC_PK;

        /// <summary>
        /// Because the class uses DataContract with IsReference=true, serialization keeps object
        /// identity, and DataMember makes it read and write each value through the property rather
        /// than the field.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_Key
        {
            get { return _LOC_Key; }
            // Unlike LOC_PK, this setter and all the setters after it have no equality check, so
            // writing an unchanged value still raises both notifications.
            set
            {
                {
                    ReportPropertyChanging("LOC_Key");
                    // With allowNull set to true, null clears the key instead of throwing. Empty
                    // strings are stored too, because SetValidValue checks only for null.
                    _LOC_Key = StructuralObject.SetValidValue(value, true, "LOC_Key");
                    ReportPropertyChanged("LOC_Key");
                }
            }
        }
        private global::System.String _LOC_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_Type
        {
            get { return _LOC_Type; }
            set
            {
                {
                    ReportPropertyChanging("LOC_Type");
                    // Each setter passes its own property name, and the tracker uses that name to
                    // find the member, so a mismatch would break change reporting.
                    _LOC_Type = StructuralObject.SetValidValue(value, true, "LOC_Type");
                    ReportPropertyChanged("LOC_Type");
                }
            }
        }
        private global::System.String _LOC_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_CountryKey
        {
            get { return _LOC_CountryKey; }
            set
            {
                {
                    // LOC_CountryKey and LOC_CountryName are separate columns with separate
                    // setters, and setting one never changes the other. Nothing in this class
                    // keeps the pair in step.
                    ReportPropertyChanging("LOC_CountryKey");
                    _LOC_CountryKey = StructuralObject.SetValidValue(value, true, "LOC_CountryKey");
                    ReportPropertyChanged("LOC_CountryKey");
                }
            }
        }
        private global::System.String _LOC_CountryKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_CountryName
        {
            get { return _LOC_CountryName; }
            set
            {
                {
                    ReportPropertyChanging("LOC_CountryName");
                    // Setting LOC_CountryName reports a change for that property only, so
                    // LOC_CountryKey keeps its old value and its tracked state.
                    _LOC_CountryName = StructuralObject.SetValidValue(value, true, "LOC_CountryName");
                    ReportPropertyChanged("LOC_CountryName");
                }
            }
        }
        private global::System.String _LOC_CountryName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_DistrictKey
        {
            get { return _LOC_DistrictKey; }
            set
            {
                {
                    ReportPropertyChanging("LOC_DistrictKey");
                    // The district, community, city and street pairs that follow are independent
                    // in the same way, and each property is tracked on its own.
                    _LOC_DistrictKey = StructuralObject.SetValidValue(value, true, "LOC_DistrictKey");
                    ReportPropertyChanged("LOC_DistrictKey");
                }
            }
        }
        private global::System.String _LOC_DistrictKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_District
        {
            get { return _LOC_District; }
            set
            {
                {
                    // For example, assigning "North" to LOC_District on a tracked entity reports
                    // it as changing, stores "North", and then reports it as changed.
                    // LOC_DistrictKey stays as it was.
                    ReportPropertyChanging("LOC_District");
                    _LOC_District = StructuralObject.SetValidValue(value, true, "LOC_District");
                    ReportPropertyChanged("LOC_District");
                }
            }
        }
        private global::System.String _LOC_District;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_CommunityKey
        {
            get { return _LOC_CommunityKey; }
            set
            {
                {
                    // LOC_CommunityKey follows the same steps as the other nullable strings:
                    // report the change, validate with nulls allowed, then report it as changed.
                    ReportPropertyChanging("LOC_CommunityKey");
                    _LOC_CommunityKey = StructuralObject.SetValidValue(value, true, "LOC_CommunityKey");
                    ReportPropertyChanged("LOC_CommunityKey");
                }
            }
        }
        private global::System.String _LOC_CommunityKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_Community
        {
            get { return _LOC_Community; }
            set
            {
                {
                    ReportPropertyChanging("LOC_Community");
                    // The notifications run synchronously inside the setter, so PropertyChanged
                    // handlers finish before the assignment returns.
                    _LOC_Community = StructuralObject.SetValidValue(value, true, "LOC_Community");
                    ReportPropertyChanged("LOC_Community");
                }
            }
        }
        private global::System.String _LOC_Community;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_CityKey
        {
            get { return _LOC_CityKey; }
            set
            {
                {
                    ReportPropertyChanging("LOC_CityKey");
                    // LOC_CityKey can be null or empty regardless of what LOC_CityName holds.
                    _LOC_CityKey = StructuralObject.SetValidValue(value, true, "LOC_CityKey");
                    ReportPropertyChanged("LOC_CityKey");
                }
            }
        }
        private global::System.String _LOC_CityKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_CityName
        {
            get { return _LOC_CityName; }
            set
            {
                {
                    ReportPropertyChanging("LOC_CityName");
                    // LOC_CityName is stored exactly as given, with no trimming or case change.
                    _LOC_CityName = StructuralObject.SetValidValue(value, true, "LOC_CityName");
                    ReportPropertyChanged("LOC_CityName");
                }
            }
        }
        private global::System.String _LOC_CityName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_StreetKey
        {
            get { return _LOC_StreetKey; }
            set
            {
                {
                    ReportPropertyChanging("LOC_StreetKey");
                    // LOC_StreetKey is checked only for null, which is allowed, so any string
                    // value reaches the field.
                    _LOC_StreetKey = StructuralObject.SetValidValue(value, true, "LOC_StreetKey");
                    ReportPropertyChanged("LOC_StreetKey");
                }
            }
        }
        private global::System.String _LOC_StreetKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_StreetName
        {
            get { return _LOC_StreetName; }
            set
            {
                {
                    ReportPropertyChanging("LOC_StreetName");
                    // The setter makes no comparison first, so assigning the same street name
                    // twice reports two changes.
                    _LOC_StreetName = StructuralObject.SetValidValue(value, true, "LOC_StreetName");
                    ReportPropertyChanged("LOC_StreetName");
                }
            }
        }
        private global::System.String _LOC_StreetName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_Division
        {
            get { return _LOC_Division; }
            set
            {
                {
                    ReportPropertyChanging("LOC_Division");
                    // LOC_Division has no key counterpart in this class and is a plain nullable
                    // string.
                    _LOC_Division = StructuralObject.SetValidValue(value, true, "LOC_Division");
                    ReportPropertyChanged("LOC_Division");
                }
            }
        }
        private global::System.String _LOC_Division;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_Ownership
        {
            get { return _LOC_Ownership; }
            set
            {
                {
                    ReportPropertyChanging("LOC_Ownership");
                    // LOC_Ownership is stored exactly as given, null included.
                    _LOC_Ownership = StructuralObject.SetValidValue(value, true, "LOC_Ownership");
                    ReportPropertyChanged("LOC_Ownership");
                }
            }
        }
        private global::System.String _LOC_Ownership;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LOC_Memo
        {
            get { return _LOC_Memo; }
            set
            {
                {
                    ReportPropertyChanging("LOC_Memo");
                    // SetValidValue checks only for null, so a memo of any length reaches the
                    // field here.
                    _LOC_Memo = StructuralObject.SetValidValue(value, true, "LOC_Memo");
                    ReportPropertyChanged("LOC_Memo");
                }
            }
        }
        private global::System.String _LOC_Memo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> LOC_SortOrder
        {
            get { return _LOC_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("LOC_SortOrder");
                    // The int? overload takes no allowNull flag because the type itself decides
                    // nullability. Null and any int value, negative ones included, are stored.
                    _LOC_SortOrder = StructuralObject.SetValidValue(value, "LOC_SortOrder");
                    ReportPropertyChanged("LOC_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _LOC_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> LOC_SysData
        {
            get { return _LOC_SysData; }
            set
            {
                {
                    ReportPropertyChanging("LOC_SysData");
                    // The decimal? value is neither rounded nor checked for scale here, and it is
                    // stored as given.
                    _LOC_SysData = StructuralObject.SetValidValue(value, "LOC_SysData");
                    ReportPropertyChanged("LOC_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _LOC_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LOC_Deleted
        {
            get { return _LOC_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("LOC_Deleted");
                    // Setting LOC_Deleted to a date or back to null are both ordinary scalar
                    // changes, and this class attaches no other behaviour to either.
                    _LOC_Deleted = StructuralObject.SetValidValue(value, "LOC_Deleted");
                    ReportPropertyChanged("LOC_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _LOC_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LOC_TimeStamp
        {
            get { return _LOC_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("LOC_TimeStamp");
                    // Only this setter writes LOC_TimeStamp in this class, and nothing here fills
                    // it in on save.
                    _LOC_TimeStamp = StructuralObject.SetValidValue(value, "LOC_TimeStamp");
                    ReportPropertyChanged("LOC_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Like the other backing fields, this one is read and written by serialization only
        /// through its property.
        /// </summary>
        private Nullable<global::System.DateTime> _LOC_TimeStamp;
    }
}
