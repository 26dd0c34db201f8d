// Entity Framework entity class of the WCSYS model (table WEBTOKEN), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="WEBTOKEN")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class WEBTOKEN : EntityObject
    {
        /// <summary>
        /// Entity key of the token row: EntityKeyProperty=true makes Entity Framework build the
        /// object's EntityKey from this value. IsNullable=false matches the non-nullable Guid. A
        /// new instance holds Guid.Empty until a value is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WT_PK
        {
            get { return _WT_PK; }
            set
            {
                // Only a different value is reported. Under ObjectContext change tracking, the key
                // of an attached entity outside the Added state may not change, so reassigning the
                // current key must stay silent.
                if (_WT_PK != value)
                {
                    // ReportPropertyChanging must run before the field write so the tracker can
                    // record the original value. ReportPropertyChanged must run after it so the
                    // property is marked modified. Both name strings must match the property name
                    // in the model.
                    ReportPropertyChanging("WT_PK");
                    _WT_PK = StructuralObject.SetValidValue(value, "WT_PK");
                    ReportPropertyChanged("WT_PK");
                }
            }
        }
        private global::System.Guid _WT_PK;

        /// <summary>
        /// Required Guid. Its setter has no equality check, only a plain block, so assigning the
        /// value it already holds still sends both change reports to the tracker and to any
        /// PropertyChanged listeners.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WT_User_FK
        {
            get { return _WT_User_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("WT_User_FK");
                    _WT_User_FK = StructuralObject.SetValidValue(value, "WT_User_FK");
                    ReportPropertyChanged("WT_User_FK");
                }
            }
        }
        private global::System.Guid _WT_User_FK;

        /// <summary>
        /// Nullable DateTime. SetValidValue passes null through unchanged, so a row can be saved
        /// with no value here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> WT_LastAccess
        {
            get { return _WT_LastAccess; }
            set
            {
                
                {
                    ReportPropertyChanging("WT_LastAccess");
                    _WT_LastAccess = StructuralObject.SetValidValue(value, "WT_LastAccess");
                    ReportPropertyChanged("WT_LastAccess");
                }
            }
        }
        private Nullable<global::System.DateTime> _WT_LastAccess;

        /// <summary>
        /// Declared as Nullable&lt;decimal&gt; with IsNullable=true, so a NULL column is read back
        /// as null rather than as 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> WT_SysData
        {
            get { return _WT_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("WT_SysData");
                    _WT_SysData = StructuralObject.SetValidValue(value, "WT_SysData");
                    ReportPropertyChanged("WT_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _WT_SysData;

        /// <summary>
        /// Like the other nullable dates here, the setter stores whatever arrives, null included.
        /// This class does not read or act on the stored value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> WT_Deleted
        {
            get { return _WT_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("WT_Deleted");
                    _WT_Deleted = StructuralObject.SetValidValue(value, "WT_Deleted");
                    ReportPropertyChanged("WT_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _WT_Deleted;

        /// <summary>
        /// Nothing in this class fills this in automatically; it changes only when a caller assigns
        /// it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> WT_TimeStamp
        {
            get { return _WT_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("WT_TimeStamp");
                    _WT_TimeStamp = StructuralObject.SetValidValue(value, "WT_TimeStamp");
                    ReportPropertyChanged("WT_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _WT_TimeStamp;
    }
}
