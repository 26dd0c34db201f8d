/*
 * Maps one JOBPOSMM row of the WCUSERModel model onto an Entity Framework EntityObject that the
 * ObjectContext can track. CreateJOBPOSMM fills the four non-nullable columns through their
 * property setters. Each scalar setter then runs the same sequence: a partial Changing hook,
 * ReportPropertyChanging, validation through StructuralObject.SetValidValue, ReportPropertyChanged
 * and a partial Changed hook. The context uses the two Report calls to track changes. The JOBPOS
 * and JOBPOSReference properties both reach the single related JOBPOS through the
 * RelationshipManager, using the FK_JOBPOSMM_JOBPOS relationship.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace TORLATIX.ValvaRia.Data.EF
{
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBPOSMM")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class JOBPOSMM : EntityObject
    {
        /// <summary>
        /// Assigns each argument through its public property, not its field, so validation and
        /// change notification apply exactly as for any later assignment. Arguments are set in
        /// parameter order, so a failure leaves the partly built object unreturned. For example,
        /// CreateJOBPOSMM(pk, fk, null, "a.txt") throws in the OMM_Type setter, because that column
        /// is not nullable, and OMM_FileName is never reached. Optional columns keep their defaults
        /// (null) until set.
        /// </summary>
        public static JOBPOSMM CreateJOBPOSMM(global::System.Guid oMM_PK, global::System.Guid oMM_JobPos_FK, global::System.String oMM_Type, global::System.String oMM_FileName)
        {
            // The new object is not attached to any context; the caller must add it before it is
            // saved or tracked.
            JOBPOSMM jOBPOSMM = new JOBPOSMM();
            jOBPOSMM.OMM_PK = oMM_PK;
            jOBPOSMM.OMM_JobPos_FK = oMM_JobPos_FK;
            jOBPOSMM.OMM_Type = oMM_Type;
            jOBPOSMM.OMM_FileName = oMM_FileName;
            return jOBPOSMM;
        }
        #region Primitive Properties
        
        /// <summary>
        /// EntityKeyProperty=true makes this Guid the entity key. The key identifies the instance
        /// in the context, so it should be settled before the entity is attached.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OMM_PK
        {
            get
            {
                return _OMM_PK;
            }
            set
            {
                // Only the key setter compares before assigning, so reassigning the current key is
                // a silent no-op. Entity Framework rejects key changes on a tracked entity, and
                // this check keeps an equal reassignment, such as during deserialization, from
                // triggering that rejection.
                if (_OMM_PK != value)
                {
                    // The Changing hook runs before ReportPropertyChanging, so it still sees the
                    // old value in _OMM_PK while receiving the new one as its argument.
                    OnOMM_PKChanging(value);
                    ReportPropertyChanging("OMM_PK");
                    // For a Guid there is no null case, so SetValidValue just returns the value;
                    // the call keeps every setter uniform.
                    _OMM_PK = StructuralObject.SetValidValue(value, "OMM_PK");
                    ReportPropertyChanged("OMM_PK");
                    OnOMM_PKChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the key; written only by the setter above so notifications are never
        /// skipped.
        /// </summary>
        private global::System.Guid _OMM_PK;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OMM_JobPos_FK
        {
            get
            {
                return _OMM_JobPos_FK;
            }
            set
            {
                // Unlike the key, this setter does not compare values, so assigning the same Guid
                // still raises both notifications and both hooks.
                OnOMM_JobPos_FKChanging(value);
                ReportPropertyChanging("OMM_JobPos_FK");
                // This scalar holds the JobPos Guid as a plain value; this class does not itself
                // copy it into or out of the JOBPOS navigation property.
                _OMM_JobPos_FK = StructuralObject.SetValidValue(value, "OMM_JobPos_FK");
                ReportPropertyChanged("OMM_JobPos_FK");
                OnOMM_JobPos_FKChanged();
            }
        }
        private global::System.Guid _OMM_JobPos_FK;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String OMM_Type
        {
            get
            {
                return _OMM_Type;
            }
            set
            {
                OnOMM_TypeChanging(value);
                ReportPropertyChanging("OMM_Type");
                // The false argument marks the column non-nullable: a null value makes
                // SetValidValue throw before the field changes, while an empty string is accepted.
                _OMM_Type = StructuralObject.SetValidValue(value, false, "OMM_Type");
                ReportPropertyChanged("OMM_Type");
                OnOMM_TypeChanged();
            }
        }
        private global::System.String _OMM_Type;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_Key
        {
            get
            {
                return _OMM_Key;
            }
            set
            {
                OnOMM_KeyChanging(value);
                ReportPropertyChanging("OMM_Key");
                // Passing true lets null through, matching IsNullable=true on the attribute; no
                // length or format check is made here.
                _OMM_Key = StructuralObject.SetValidValue(value, true, "OMM_Key");
                ReportPropertyChanged("OMM_Key");
                OnOMM_KeyChanged();
            }
        }
        private global::System.String _OMM_Key;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OMM_FileNo
        {
            get
            {
                return _OMM_FileNo;
            }
            set
            {
                OnOMM_FileNoChanging(value);
                ReportPropertyChanging("OMM_FileNo");
                // Any int or null is accepted; no range is enforced on the number in this class.
                _OMM_FileNo = StructuralObject.SetValidValue(value, "OMM_FileNo");
                ReportPropertyChanged("OMM_FileNo");
                OnOMM_FileNoChanged();
            }
        }
        private Nullable<global::System.Int32> _OMM_FileNo;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OMM_HostDir_REF
        {
            get
            {
                return _OMM_HostDir_REF;
            }
            set
            {
                OnOMM_HostDir_REFChanging(value);
                ReportPropertyChanging("OMM_HostDir_REF");
                // Stored only as a nullable Guid; no navigation property in this class is bound to
                // it.
                _OMM_HostDir_REF = StructuralObject.SetValidValue(value, "OMM_HostDir_REF");
                ReportPropertyChanged("OMM_HostDir_REF");
                OnOMM_HostDir_REFChanged();
            }
        }
        private Nullable<global::System.Guid> _OMM_HostDir_REF;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_FilePath
        {
            get
            {
                return _OMM_FilePath;
            }
            set
            {
                OnOMM_FilePathChanging(value);
                ReportPropertyChanging("OMM_FilePath");
                // Nullable string stored as given; nothing here normalizes or checks the path.
                _OMM_FilePath = StructuralObject.SetValidValue(value, true, "OMM_FilePath");
                ReportPropertyChanged("OMM_FilePath");
                OnOMM_FilePathChanged();
            }
        }
        private global::System.String _OMM_FilePath;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String OMM_FileName
        {
            get
            {
                return _OMM_FileName;
            }
            set
            {
                OnOMM_FileNameChanging(value);
                ReportPropertyChanging("OMM_FileName");
                // Like OMM_Type, this column is non-nullable, so null throws here and
                // CreateJOBPOSMM requires a non-null file name.
                _OMM_FileName = StructuralObject.SetValidValue(value, false, "OMM_FileName");
                ReportPropertyChanged("OMM_FileName");
                OnOMM_FileNameChanged();
            }
        }
        private global::System.String _OMM_FileName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_FileType
        {
            get
            {
                return _OMM_FileType;
            }
            set
            {
                OnOMM_FileTypeChanging(value);
                ReportPropertyChanging("OMM_FileType");
                // Nullable, with no check against OMM_FileName or any list of types.
                _OMM_FileType = StructuralObject.SetValidValue(value, true, "OMM_FileType");
                ReportPropertyChanged("OMM_FileType");
                OnOMM_FileTypeChanged();
            }
        }
        private global::System.String _OMM_FileType;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OMM_CreationDate
        {
            get
            {
                return _OMM_CreationDate;
            }
            set
            {
                OnOMM_CreationDateChanging(value);
                ReportPropertyChanging("OMM_CreationDate");
                // The DateTime is stored as given, Kind included; no time zone conversion happens
                // in this class.
                _OMM_CreationDate = StructuralObject.SetValidValue(value, "OMM_CreationDate");
                ReportPropertyChanged("OMM_CreationDate");
                OnOMM_CreationDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _OMM_CreationDate;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_TargetDisk
        {
            get
            {
                return _OMM_TargetDisk;
            }
            set
            {
                OnOMM_TargetDiskChanging(value);
                ReportPropertyChanging("OMM_TargetDisk");
                // OMM_TargetDisk and OMM_TargetName are independent nullable strings; nothing here
                // requires both to be set together.
                _OMM_TargetDisk = StructuralObject.SetValidValue(value, true, "OMM_TargetDisk");
                ReportPropertyChanged("OMM_TargetDisk");
                OnOMM_TargetDiskChanged();
            }
        }
        private global::System.String _OMM_TargetDisk;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_TargetName
        {
            get
            {
                return _OMM_TargetName;
            }
            set
            {
                OnOMM_TargetNameChanging(value);
                ReportPropertyChanging("OMM_TargetName");
                _OMM_TargetName = StructuralObject.SetValidValue(value, true, "OMM_TargetName");
                ReportPropertyChanged("OMM_TargetName");
                OnOMM_TargetNameChanged();
            }
        }
        private global::System.String _OMM_TargetName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_ID
        {
            get
            {
                return _OMM_ID;
            }
            set
            {
                OnOMM_IDChanging(value);
                ReportPropertyChanging("OMM_ID");
                // Despite its name this is not the entity key (EntityKeyProperty=false); OMM_PK
                // is, and OMM_ID accepts null and duplicates as far as this class is concerned.
                _OMM_ID = StructuralObject.SetValidValue(value, true, "OMM_ID");
                ReportPropertyChanged("OMM_ID");
                OnOMM_IDChanged();
            }
        }
        private global::System.String _OMM_ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OMM_SortOrder
        {
            get
            {
                return _OMM_SortOrder;
            }
            set
            {
                OnOMM_SortOrderChanging(value);
                ReportPropertyChanging("OMM_SortOrder");
                // Null is allowed, so callers ordering by this value must decide where rows
                // without a sort order fall.
                _OMM_SortOrder = StructuralObject.SetValidValue(value, "OMM_SortOrder");
                ReportPropertyChanged("OMM_SortOrder");
                OnOMM_SortOrderChanged();
            }
        }
        private Nullable<global::System.Int32> _OMM_SortOrder;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OMM_SysData
        {
            get
            {
                return _OMM_SysData;
            }
            set
            {
                OnOMM_SysDataChanging(value);
                ReportPropertyChanging("OMM_SysData");
                // Any decimal or null passes; scale and precision are left to the store mapping.
                _OMM_SysData = StructuralObject.SetValidValue(value, "OMM_SysData");
                ReportPropertyChanged("OMM_SysData");
                OnOMM_SysDataChanged();
            }
        }
        private Nullable<global::System.Decimal> _OMM_SysData;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OMM_Deleted
        {
            get
            {
                return _OMM_Deleted;
            }
            set
            {
                OnOMM_DeletedChanging(value);
                ReportPropertyChanging("OMM_Deleted");
                // Stored like any other nullable date; no code in this class reads it or filters
                // on it.
                _OMM_Deleted = StructuralObject.SetValidValue(value, "OMM_Deleted");
                ReportPropertyChanged("OMM_Deleted");
                OnOMM_DeletedChanged();
            }
        }
        private Nullable<global::System.DateTime> _OMM_Deleted;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OMM_TimeStamp
        {
            get
            {
                return _OMM_TimeStamp;
            }
            set
            {
                OnOMM_TimeStampChanging(value);
                ReportPropertyChanging("OMM_TimeStamp");
                // Declared as an ordinary settable nullable DateTime with the same setter sequence
                // as the other columns.
                _OMM_TimeStamp = StructuralObject.SetValidValue(value, "OMM_TimeStamp");
                ReportPropertyChanged("OMM_TimeStamp");
                OnOMM_TimeStampChanged();
            }
        }
        private Nullable<global::System.DateTime> _OMM_TimeStamp;

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related JOBPOS out of XML and SOAP serialization,
        /// while DataMember includes it in data contract serialization. IsReference=true on the
        /// class lets that graph keep shared references and cycles.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOSMM_JOBPOS", "JOBPOS")]
        public JOBPOS JOBPOS
        {
            get
            {
                // Returns the Value of the relationship's EntityReference, which is null when no
                // JOBPOS is associated or the related entity has not been loaded into the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSMM_JOBPOS", "JOBPOS").Value;
            }
            // Assigning an entity sets the relationship through the RelationshipManager, and
            // assigning null removes it; the context records the change as a relationship change.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSMM_JOBPOS", "JOBPOS").Value = value;
            }
        }
        
        /// <summary>
        /// Browsable(false) hides the raw reference from designers and property grids. Code uses
        /// this property to call Load, test IsLoaded or read EntityKey without touching the related
        /// entity itself.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOBPOS> JOBPOSReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSMM_JOBPOS", "JOBPOS");
            }
            set
            {
                // A null assignment is ignored rather than clearing anything. A non-null
                // reference, for example one rebuilt by data contract deserialization, is attached
                // as this entity's reference for the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSMM_JOBPOS", "JOBPOS", value);
                }
            }
        }

        #endregion
        #region Partial Methods
        
        /// <summary>
        /// Each setter calls its Changing and Changed pair. An implementation in another part of
        /// this partial class can validate the incoming value or react to the stored one; where no
        /// part implements a pair, C# drops those calls entirely.
        /// </summary>
        partial void OnOMM_PKChanging(global::System.Guid value);
        partial void OnOMM_PKChanged();
        partial void OnOMM_JobPos_FKChanging(global::System.Guid value);
        partial void OnOMM_JobPos_FKChanged();
        partial void OnOMM_TypeChanging(global::System.String value);
        partial void OnOMM_TypeChanged();
        partial void OnOMM_KeyChanging(global::System.String value);
        partial void OnOMM_KeyChanged();
        partial void OnOMM_FileNoChanging(Nullable<global::System.Int32> value);
        partial void OnOMM_FileNoChanged();
        partial void OnOMM_HostDir_REFChanging(Nullable<global::System.Guid> value);
        partial void OnOMM_HostDir_REFChanged();
        partial void OnOMM_FilePathChanging(global::System.String value);
        partial void OnOMM_FilePathChanged();
        partial void OnOMM_FileNameChanging(global::System.String value);
        partial void OnOMM_FileNameChanged();
        partial void OnOMM_FileTypeChanging(global::System.String value);
        partial void OnOMM_FileTypeChanged();
        partial void OnOMM_CreationDateChanging(Nullable<global::System.DateTime> value);
        partial void OnOMM_CreationDateChanged();
        partial void OnOMM_TargetDiskChanging(global::System.String value);
        partial void OnOMM_TargetDiskChanged();
        partial void OnOMM_TargetNameChanging(global::System.String value);
        partial void OnOMM_TargetNameChanged();
        partial void OnOMM_IDChanging(global::System.String value);
        partial void OnOMM_IDChanged();
        partial void OnOMM_SortOrderChanging(Nullable<global::System.Int32> value);
        partial void OnOMM_SortOrderChanged();
        partial void OnOMM_SysDataChanging(Nullable<global::System.Decimal> value);
        partial void OnOMM_SysDataChanged();
        partial void OnOMM_DeletedChanging(Nullable<global::System.DateTime> value);
        partial void OnOMM_DeletedChanged();
        partial void OnOMM_TimeStampChanging(Nullable<global::System.DateTime> value);
        partial void OnOMM_TimeStampChanged();

        #endregion
    }
}
