// Entity Framework entity class of the WCSYS model (table WEBSPOOL), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="WEBSPOOL")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class WEBSPOOL : EntityObject
    {
        /// <summary>
        /// WS_Deleted is a plain nullable date. This class stores and reports it like any other
        /// column and gives it no special meaning.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> WS_Deleted
        {
            get { return _WS_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("WS_Deleted");
                    _WS_Deleted = StructuralObject.SetValidValue(value, "WS_Deleted");
                    ReportPropertyChanged("WS_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _WS_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WS_Job_ID
        {
            get { return _WS_Job_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("WS_Job_ID");
                    // The true flag lets WS_Job_ID be null, in line with IsNullable=true on the
                    // attribute; a null value is stored as given.
                    _WS_Job_ID = StructuralObject.SetValidValue(value, true, "WS_Job_ID");
                    ReportPropertyChanged("WS_Job_ID");
                }
            }
        }
        private global::System.String _WS_Job_ID;

        /// <summary>
        /// WS_PK is the only property of WEBSPOOL marked as entity key, so it alone decides the
        /// identity of a tracked WEBSPOOL.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WS_PK
        {
            get { return _WS_PK; }
            set
            {
                // Only a Guid that differs from the stored one passes through the notify-and-store
                // steps, so reassigning the current key leaves the change state as it was.
                if (_WS_PK != value)
                {
                    // The changing notification must come before the field is written so the old
                    // key can still be read; the changed notification follows the store.
                    ReportPropertyChanging("WS_PK");
                    _WS_PK = StructuralObject.SetValidValue(value, "WS_PK");
                    ReportPropertyChanged("WS_PK");
                }
            }
        }
        private global::System.Guid _WS_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WS_Remarks
        {
            get { return _WS_Remarks; }
            set
            {
                
                {
                    ReportPropertyChanging("WS_Remarks");
                    _WS_Remarks = StructuralObject.SetValidValue(value, true, "WS_Remarks");
                    ReportPropertyChanged("WS_Remarks");
                }
            }
        }
        private global::System.String _WS_Remarks;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WS_ReportType
        {
            get { return _WS_ReportType; }
            set
            {
                
                {
                    ReportPropertyChanging("WS_ReportType");
                    _WS_ReportType = StructuralObject.SetValidValue(value, true, "WS_ReportType");
                    ReportPropertyChanged("WS_ReportType");
                }
            }
        }
        private global::System.String _WS_ReportType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> WS_Session_ID
        {
            get { return _WS_Session_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("WS_Session_ID");
                    // WS_Session_ID is a nullable Guid, so unlike WS_PK it can be left null.
                    // SetValidValue returns it unchanged.
                    _WS_Session_ID = StructuralObject.SetValidValue(value, "WS_Session_ID");
                    ReportPropertyChanged("WS_Session_ID");
                }
            }
        }
        private Nullable<global::System.Guid> _WS_Session_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> WS_SpoolDate
        {
            get { return _WS_SpoolDate; }
            set
            {
                
                {
                    ReportPropertyChanging("WS_SpoolDate");
                    _WS_SpoolDate = StructuralObject.SetValidValue(value, "WS_SpoolDate");
                    ReportPropertyChanged("WS_SpoolDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _WS_SpoolDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> WS_SysData
        {
            get { return _WS_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("WS_SysData");
                    // WS_SysData is a nullable decimal, and null is kept distinct from zero.
                    // SetValidValue passes the value through without range checks.
                    _WS_SysData = StructuralObject.SetValidValue(value, "WS_SysData");
                    ReportPropertyChanged("WS_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _WS_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> WS_TimeStamp
        {
            get { return _WS_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("WS_TimeStamp");
                    _WS_TimeStamp = StructuralObject.SetValidValue(value, "WS_TimeStamp");
                    ReportPropertyChanged("WS_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _WS_TimeStamp;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WS_User_ID
        {
            get { return _WS_User_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("WS_User_ID");
                    _WS_User_ID = StructuralObject.SetValidValue(value, true, "WS_User_ID");
                    ReportPropertyChanged("WS_User_ID");
                }
            }
        }
        private global::System.String _WS_User_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WS_WebDavPath
        {
            get { return _WS_WebDavPath; }
            set
            {
                
                {
                    ReportPropertyChanging("WS_WebDavPath");
                    _WS_WebDavPath = StructuralObject.SetValidValue(value, true, "WS_WebDavPath");
                    ReportPropertyChanged("WS_WebDavPath");
                }
            }
        }
        private global::System.String _WS_WebDavPath;

        /// <summary>
        /// IsNullable=false matches the value type Guid, so null can never reach this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CUX_CatalogDir_FK
        {
            get { return _CUX_CatalogDir_FK; }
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

        /// <summary>
        /// Despite its name, CUX_PK has EntityKeyProperty=false, so it does not take part in the
        /// entity's identity; two objects with the same CUX_PK but different WS_PK count as
        /// different entities.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CUX_PK
        {
            get { return _CUX_PK; }
            set
            {
                
                {
                    ReportPropertyChanging("CUX_PK");
                    _CUX_PK = StructuralObject.SetValidValue(value, "CUX_PK");
                    ReportPropertyChanged("CUX_PK");
                }
            }
        }
        private global::System.Guid _CUX_PK;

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
        public Nullable<global::System.DateTime> CUX_TimeStamp
        {
            get { return _CUX_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CUX_TimeStamp");
                    _CUX_TimeStamp = StructuralObject.SetValidValue(value, "CUX_TimeStamp");
                    ReportPropertyChanged("CUX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _CUX_TimeStamp;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CUX_User_FK
        {
            get { return _CUX_User_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("CUX_User_FK");
                    // This keeps the same changing-store-changed order as every other setter, so
                    // the old value is still readable when the first notification fires.
                    _CUX_User_FK = StructuralObject.SetValidValue(value, "CUX_User_FK");
                    ReportPropertyChanged("CUX_User_FK");
                }
            }
        }
        private global::System.Guid _CUX_User_FK;
    }
}
