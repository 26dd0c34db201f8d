// Entity Framework entity class of the WCSYS model (table CATUX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="CATUX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CATUX : EntityObject
    {
        /// <summary>
        /// CUX_PK is the entity key of CATUX. EntityKeyProperty=true makes EF build the object's
        /// EntityKey from this member, and IsNullable=false agrees with the non-nullable Guid type.
        /// The model property is matched by this name, so renaming it breaks the mapping.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CUX_PK
        {
            get { return _CUX_PK; }
            set
            {
                // The guard skips change reporting when the key already held is assigned again.
                // Once the object is tracked with a key, the ObjectContext does not accept a
                // changed key value, so an equal reassignment must not reach
                // ReportPropertyChanging.
                if (_CUX_PK != value)
                {
                    // ReportPropertyChanging has to run before the field is overwritten so that
                    // change tracking can still read the old value. The string must equal the
                    // model property name exactly.
                    ReportPropertyChanging("CUX_PK");
                    _CUX_PK = StructuralObject.SetValidValue(value, "CUX_PK");
                    ReportPropertyChanged("CUX_PK");
                }
            }
        }
        /// <summary>
        /// Backing field. Writing it directly instead of through the property skips both change
        /// reports, so the context would not see the edit.
        /// </summary>
        private global::System.Guid _CUX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CUX_CatalogDir_FK
        {
            get { return _CUX_CatalogDir_FK; }
            // Unlike the key setter, this setter makes no equality test. Every assignment is
            // reported as a change, even one that repeats the value already held.
            set
            {
                
                {
                    ReportPropertyChanging("CUX_CatalogDir_FK");
                    _CUX_CatalogDir_FK = StructuralObject.SetValidValue(value, "CUX_CatalogDir_FK");
                    ReportPropertyChanged("CUX_CatalogDir_FK");
                }
            }
        }
        private global::System.Guid _CUX_CatalogDir_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CUX_User_FK
        {
            get { return _CUX_User_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("CUX_User_FK");
                    _CUX_User_FK = StructuralObject.SetValidValue(value, "CUX_User_FK");
                    ReportPropertyChanged("CUX_User_FK");
                }
            }
        }
        private global::System.Guid _CUX_User_FK;

        /// <summary>
        /// Nullable DateTime mapped with IsNullable=true, so null is a valid value and
        /// SetValidValue passes it through unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CUX_StartDate
        {
            get { return _CUX_StartDate; }
            set
            {
                
                {
                    ReportPropertyChanging("CUX_StartDate");
                    _CUX_StartDate = StructuralObject.SetValidValue(value, "CUX_StartDate");
                    ReportPropertyChanged("CUX_StartDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _CUX_StartDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CUX_ExpirationDate
        {
            get { return _CUX_ExpirationDate; }
            set
            {
                
                {
                    ReportPropertyChanging("CUX_ExpirationDate");
                    _CUX_ExpirationDate = StructuralObject.SetValidValue(value, "CUX_ExpirationDate");
                    ReportPropertyChanged("CUX_ExpirationDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _CUX_ExpirationDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CUX_TimeStamp
        {
            get { return _CUX_TimeStamp; }
            set
            {
                
                {
                    // The setter generates no value of its own. It stores whatever the caller
                    // gives, null included, between the two change reports.
                    ReportPropertyChanging("CUX_TimeStamp");
                    _CUX_TimeStamp = StructuralObject.SetValidValue(value, "CUX_TimeStamp");
                    ReportPropertyChanged("CUX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _CUX_TimeStamp;
    }
}
