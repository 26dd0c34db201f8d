// Entity Framework entity class of the WCUSER model (table LEG), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LEG")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LEG : EntityObject
    {
        /// <summary>
        /// The getter returns the backing field, and the setter places the field write between
        /// ReportPropertyChanging and ReportPropertyChanged. The ObjectContext change tracker and
        /// any PropertyChanging or PropertyChanged handlers see the edit through these two calls.
        /// IsNullable=true matches the Nullable&lt;DateTime&gt; type, so null is a legal stored
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LEG_Deleted
        {
            get { return _LEG_Deleted; }
            // No comparison guards this setter, so assigning the value it already holds still
            // raises both change notifications.
            set
            {
                
                {
                    // This must run before the field is overwritten, because the tracker reads the
                    // current value here to keep it as the original value.
                    ReportPropertyChanging("LEG_Deleted");
                    // For a nullable struct, SetValidValue passes null through unchanged, so
                    // clearing the date simply stores null.
                    _LEG_Deleted = StructuralObject.SetValidValue(value, "LEG_Deleted");
                    // This is raised only after the new value is stored, so a handler that reads
                    // LEG_Deleted sees the new value.
                    ReportPropertyChanged("LEG_Deleted");
                }
            }
        }
        /// <summary>
        /// Writing the backing field directly skips both notifications and leaves the tracker
        /// unaware of the change.
        /// </summary>
        private Nullable<global::System.DateTime> _LEG_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LEG_Description
        {
            get { return _LEG_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("LEG_Description");
                    // The true argument allows null, so a null description is stored as null; the
                    // same call with false would throw for a null string.
                    _LEG_Description = StructuralObject.SetValidValue(value, true, "LEG_Description");
                    ReportPropertyChanged("LEG_Description");
                }
            }
        }
        private global::System.String _LEG_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LEG_Key
        {
            get { return _LEG_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("LEG_Key");
                    // LEG_Key accepts null as well, because allowNull is passed as true. It is not
                    // the entity key, which is LEG_PK.
                    _LEG_Key = StructuralObject.SetValidValue(value, true, "LEG_Key");
                    ReportPropertyChanged("LEG_Key");
                }
            }
        }
        private global::System.String _LEG_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> LEG_Length
        {
            get { return _LEG_Length; }
            set
            {
                
                {
                    // For example, setting LEG_Length to 12.5 reports the change, stores 12.5, and
                    // then reports it as changed. Setting it to null stores null.
                    ReportPropertyChanging("LEG_Length");
                    _LEG_Length = StructuralObject.SetValidValue(value, "LEG_Length");
                    ReportPropertyChanged("LEG_Length");
                }
            }
        }
        private Nullable<global::System.Decimal> _LEG_Length;

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid LEG_PK
        {
            get { return _LEG_PK; }
            set
            {
                // In LEG, only the key setter compares before writing, so reassigning the same
                // Guid raises nothing. A real change reaches ReportPropertyChanging, where EF
                // refuses key edits on an entity already tracked with a permanent key.
                if (_LEG_PK != value)
                {
                    ReportPropertyChanging("LEG_PK");
                    _LEG_PK = StructuralObject.SetValidValue(value, "LEG_PK");
                    ReportPropertyChanged("LEG_PK");
                }
            }
        }
        /// <summary>
        /// The ObjectContext builds the EntityKey from this value when the entity is added or
        /// attached.
        /// </summary>
        private global::System.Guid _LEG_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> LEG_SortOrder
        {
            get { return _LEG_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("LEG_SortOrder");
                    // SetValidValue leaves an int? as given and checks no range, so null, negative
                    // and large values are all stored as they are.
                    _LEG_SortOrder = StructuralObject.SetValidValue(value, "LEG_SortOrder");
                    ReportPropertyChanged("LEG_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _LEG_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> LEG_SysData
        {
            get { return _LEG_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("LEG_SysData");
                    // The string passed here is the property name the tracker looks up, so it has
                    // to match the mapped property name exactly.
                    _LEG_SysData = StructuralObject.SetValidValue(value, "LEG_SysData");
                    ReportPropertyChanged("LEG_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _LEG_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LEG_TimeStamp
        {
            get { return _LEG_TimeStamp; }
            set
            {
                
                {
                    // LEG_TimeStamp is an ordinary nullable DateTime scalar, and nothing in this
                    // class sets it on its own.
                    ReportPropertyChanging("LEG_TimeStamp");
                    _LEG_TimeStamp = StructuralObject.SetValidValue(value, "LEG_TimeStamp");
                    ReportPropertyChanged("LEG_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _LEG_TimeStamp;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LEG_Type
        {
            get { return _LEG_Type; }
            set
            {
                
                {
                    // Like every string setter here, LEG_Type passes allowNull=true, so a null
                    // value is stored without an exception.
                    ReportPropertyChanging("LEG_Type");
                    _LEG_Type = StructuralObject.SetValidValue(value, true, "LEG_Type");
                    ReportPropertyChanged("LEG_Type");
                }
            }
        }
        private global::System.String _LEG_Type;
    }
}
