/*
 * Maps one row of the WCUSERModel DOCU entity set to an Entity Framework EntityObject, with a
 * creation helper, one change-tracked property per column, a collection of related DOCUX entities,
 * and a few display helpers. Each scalar setter runs the same sequence: its partial Changing hook,
 * ReportPropertyChanging, validation and storage in a private field through
 * StructuralObject.SetValidValue, ReportPropertyChanged, then its partial Changed hook. The DOC_PK
 * key setter differs from the other setters in one way: it does nothing when the new value equals
 * the current one. The relationship manager inherited from EntityObject holds the DOCUX
 * collection, and ToString, Display and the TimeStamp alias are built from the scalar properties.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Data.EF {
    
    
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="DOCU")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DOCU : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new DOCU object.
        /// </summary>
        /// <param name="dOC_PK">Initial value of the DOC_PK property.</param>
        /// <param name="dOC_Type">Initial value of the DOC_Type property.</param>
        /// <param name="dOC_FileName">Initial value of the DOC_FileName property.</param>
        public static DOCU CreateDOCU(global::System.Guid dOC_PK, global::System.String dOC_Type, global::System.String dOC_FileName)
        {
            // Fills only the key and the two string columns the model marks as non-nullable; every
            // other column keeps its default, which is null for the nullable ones. A null type or
            // file name is rejected by the non-nullable SetValidValue check in those setters, so
            // an instance from here cannot hold null in either of them.
            DOCU dOCU = new DOCU();
            // Assigning through the property rather than the field runs the full
            // change-notification path, including the partial hooks for each of the three columns.
            dOCU.DOC_PK = dOC_PK;
            dOCU.DOC_Type = dOC_Type;
            dOCU.DOC_FileName = dOC_FileName;
            return dOCU;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DOC_PK
        {
            get
            {
                return _DOC_PK;
            }
            set
            {
                // This equality check exists only on the key property. Setting DOC_PK to the value
                // it already holds raises no hooks and no change notifications. Every other setter
                // in this class notifies even when the value does not change.
                if (_DOC_PK != value)
                {
                    // The Changing hook runs before ReportPropertyChanging and before the field is
                    // written, so an implementation of it in another part of this partial class
                    // still sees the old value in _DOC_PK.
                    OnDOC_PKChanging(value);
                    // ReportPropertyChanging must come before the write so the change tracker can
                    // see the value as it was before the assignment.
                    ReportPropertyChanging("DOC_PK");
                    // The Guid overload of SetValidValue takes no nullability flag because a
                    // non-nullable Guid cannot be null.
                    _DOC_PK = StructuralObject.SetValidValue(value, "DOC_PK");
                    ReportPropertyChanged("DOC_PK");
                    OnDOC_PKChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key. Until the factory or the setter assigns it, it holds
        /// Guid.Empty.
        /// </summary>
        private global::System.Guid _DOC_PK;
        /// <summary>
        /// Partial hook declarations like this one have no body here; if no other part of the class
        /// implements them, the calls to them in the setter are dropped under C# partial-method
        /// rules.
        /// </summary>
        partial void OnDOC_PKChanging(global::System.Guid value);
        partial void OnDOC_PKChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> DOC_TableDir_REF
        {
            get
            {
                return _DOC_TableDir_REF;
            }
            set
            {
                // Unlike the key setter, this one has no equality check, so assigning the current
                // value still fires both hooks and both change reports.
                OnDOC_TableDir_REFChanging(value);
                ReportPropertyChanging("DOC_TableDir_REF");
                // A null here is accepted because the column is declared nullable, so clearing the
                // reference is a valid assignment.
                _DOC_TableDir_REF = StructuralObject.SetValidValue(value, "DOC_TableDir_REF");
                ReportPropertyChanged("DOC_TableDir_REF");
                OnDOC_TableDir_REFChanged();
            }
        }
        private Nullable<global::System.Guid> _DOC_TableDir_REF;
        partial void OnDOC_TableDir_REFChanging(Nullable<global::System.Guid> value);
        partial void OnDOC_TableDir_REFChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> DOC_Record_REF
        {
            get
            {
                return _DOC_Record_REF;
            }
            set
            {
                OnDOC_Record_REFChanging(value);
                ReportPropertyChanging("DOC_Record_REF");
                _DOC_Record_REF = StructuralObject.SetValidValue(value, "DOC_Record_REF");
                ReportPropertyChanged("DOC_Record_REF");
                OnDOC_Record_REFChanged();
            }
        }
        private Nullable<global::System.Guid> _DOC_Record_REF;
        partial void OnDOC_Record_REFChanging(Nullable<global::System.Guid> value);
        partial void OnDOC_Record_REFChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DOC_Type
        {
            get
            {
                return _DOC_Type;
            }
            set
            {
                OnDOC_TypeChanging(value);
                ReportPropertyChanging("DOC_Type");
                // The false flag passed to SetValidValue marks the string as non-nullable,
                // matching IsNullable=false on the attribute above. A null assigned here is
                // rejected before the field changes, and ReportPropertyChanged is then never
                // reached.
                _DOC_Type = StructuralObject.SetValidValue(value, false, "DOC_Type");
                ReportPropertyChanged("DOC_Type");
                OnDOC_TypeChanged();
            }
        }
        private global::System.String _DOC_Type;
        partial void OnDOC_TypeChanging(global::System.String value);
        partial void OnDOC_TypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Version
        {
            get
            {
                return _DOC_Version;
            }
            set
            {
                OnDOC_VersionChanging(value);
                ReportPropertyChanging("DOC_Version");
                // Here the flag is true, so null is a valid value for this column. This setter and
                // the other nullable string setters in the class pass true in the same position.
                _DOC_Version = StructuralObject.SetValidValue(value, true, "DOC_Version");
                ReportPropertyChanged("DOC_Version");
                OnDOC_VersionChanged();
            }
        }
        private global::System.String _DOC_Version;
        partial void OnDOC_VersionChanging(global::System.String value);
        partial void OnDOC_VersionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Key
        {
            get
            {
                return _DOC_Key;
            }
            set
            {
                OnDOC_KeyChanging(value);
                ReportPropertyChanging("DOC_Key");
                // Same nullable string path as DOC_Version: null is stored as is, and change
                // notifications fire on every assignment.
                _DOC_Key = StructuralObject.SetValidValue(value, true, "DOC_Key");
                ReportPropertyChanged("DOC_Key");
                OnDOC_KeyChanged();
            }
        }
        private global::System.String _DOC_Key;
        partial void OnDOC_KeyChanging(global::System.String value);
        partial void OnDOC_KeyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Description
        {
            get
            {
                return _DOC_Description;
            }
            set
            {
                OnDOC_DescriptionChanging(value);
                ReportPropertyChanging("DOC_Description");
                _DOC_Description = StructuralObject.SetValidValue(value, true, "DOC_Description");
                ReportPropertyChanged("DOC_Description");
                OnDOC_DescriptionChanged();
            }
        }
        private global::System.String _DOC_Description;
        partial void OnDOC_DescriptionChanging(global::System.String value);
        partial void OnDOC_DescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> DOC_HostDir_REF
        {
            get
            {
                return _DOC_HostDir_REF;
            }
            set
            {
                OnDOC_HostDir_REFChanging(value);
                ReportPropertyChanging("DOC_HostDir_REF");
                // Nullable Guid reference stored the same way as DOC_TableDir_REF; a null value
                // clears it.
                _DOC_HostDir_REF = StructuralObject.SetValidValue(value, "DOC_HostDir_REF");
                ReportPropertyChanged("DOC_HostDir_REF");
                OnDOC_HostDir_REFChanged();
            }
        }
        private Nullable<global::System.Guid> _DOC_HostDir_REF;
        partial void OnDOC_HostDir_REFChanging(Nullable<global::System.Guid> value);
        partial void OnDOC_HostDir_REFChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_FilePath
        {
            get
            {
                return _DOC_FilePath;
            }
            set
            {
                OnDOC_FilePathChanging(value);
                ReportPropertyChanging("DOC_FilePath");
                // Nullable string; unlike DOC_FileName, a null path is allowed.
                _DOC_FilePath = StructuralObject.SetValidValue(value, true, "DOC_FilePath");
                ReportPropertyChanged("DOC_FilePath");
                OnDOC_FilePathChanged();
            }
        }
        private global::System.String _DOC_FilePath;
        partial void OnDOC_FilePathChanging(global::System.String value);
        partial void OnDOC_FilePathChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DOC_FileName
        {
            get
            {
                return _DOC_FileName;
            }
            set
            {
                OnDOC_FileNameChanging(value);
                ReportPropertyChanging("DOC_FileName");
                // Second non-nullable string column besides DOC_Type. The false flag makes
                // SetValidValue reject null, and ToString depends on this value being present
                // because it is the base that the other parts are added to.
                _DOC_FileName = StructuralObject.SetValidValue(value, false, "DOC_FileName");
                ReportPropertyChanged("DOC_FileName");
                OnDOC_FileNameChanged();
            }
        }
        private global::System.String _DOC_FileName;
        partial void OnDOC_FileNameChanging(global::System.String value);
        partial void OnDOC_FileNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_FileType
        {
            get
            {
                return _DOC_FileType;
            }
            set
            {
                OnDOC_FileTypeChanging(value);
                ReportPropertyChanging("DOC_FileType");
                _DOC_FileType = StructuralObject.SetValidValue(value, true, "DOC_FileType");
                ReportPropertyChanged("DOC_FileType");
                OnDOC_FileTypeChanged();
            }
        }
        private global::System.String _DOC_FileType;
        partial void OnDOC_FileTypeChanging(global::System.String value);
        partial void OnDOC_FileTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Source
        {
            get
            {
                return _DOC_Source;
            }
            set
            {
                OnDOC_SourceChanging(value);
                ReportPropertyChanging("DOC_Source");
                _DOC_Source = StructuralObject.SetValidValue(value, true, "DOC_Source");
                ReportPropertyChanged("DOC_Source");
                OnDOC_SourceChanged();
            }
        }
        private global::System.String _DOC_Source;
        partial void OnDOC_SourceChanging(global::System.String value);
        partial void OnDOC_SourceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Process
        {
            get
            {
                return _DOC_Process;
            }
            set
            {
                OnDOC_ProcessChanging(value);
                ReportPropertyChanging("DOC_Process");
                _DOC_Process = StructuralObject.SetValidValue(value, true, "DOC_Process");
                ReportPropertyChanged("DOC_Process");
                OnDOC_ProcessChanged();
            }
        }
        private global::System.String _DOC_Process;
        partial void OnDOC_ProcessChanging(global::System.String value);
        partial void OnDOC_ProcessChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DOC_CreationDate
        {
            get
            {
                return _DOC_CreationDate;
            }
            set
            {
                OnDOC_CreationDateChanging(value);
                ReportPropertyChanging("DOC_CreationDate");
                // Date and time of creation are stored as two separate nullable DateTime columns,
                // each written independently. Setting one does not touch the other.
                _DOC_CreationDate = StructuralObject.SetValidValue(value, "DOC_CreationDate");
                ReportPropertyChanged("DOC_CreationDate");
                OnDOC_CreationDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _DOC_CreationDate;
        partial void OnDOC_CreationDateChanging(Nullable<global::System.DateTime> value);
        partial void OnDOC_CreationDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DOC_CreationTime
        {
            get
            {
                return _DOC_CreationTime;
            }
            set
            {
                OnDOC_CreationTimeChanging(value);
                ReportPropertyChanging("DOC_CreationTime");
                // Independent of DOC_CreationDate; a caller that needs both must assign both.
                _DOC_CreationTime = StructuralObject.SetValidValue(value, "DOC_CreationTime");
                ReportPropertyChanged("DOC_CreationTime");
                OnDOC_CreationTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _DOC_CreationTime;
        partial void OnDOC_CreationTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnDOC_CreationTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Creator
        {
            get
            {
                return _DOC_Creator;
            }
            set
            {
                OnDOC_CreatorChanging(value);
                ReportPropertyChanging("DOC_Creator");
                _DOC_Creator = StructuralObject.SetValidValue(value, true, "DOC_Creator");
                ReportPropertyChanged("DOC_Creator");
                OnDOC_CreatorChanged();
            }
        }
        private global::System.String _DOC_Creator;
        partial void OnDOC_CreatorChanging(global::System.String value);
        partial void OnDOC_CreatorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_State
        {
            get
            {
                return _DOC_State;
            }
            set
            {
                OnDOC_StateChanging(value);
                ReportPropertyChanging("DOC_State");
                // Stored as free text; this class applies no set of allowed values.
                _DOC_State = StructuralObject.SetValidValue(value, true, "DOC_State");
                ReportPropertyChanged("DOC_State");
                OnDOC_StateChanged();
            }
        }
        private global::System.String _DOC_State;
        partial void OnDOC_StateChanging(global::System.String value);
        partial void OnDOC_StateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> DOC_TestJournal
        {
            get
            {
                return _DOC_TestJournal;
            }
            set
            {
                OnDOC_TestJournalChanging(value);
                ReportPropertyChanging("DOC_TestJournal");
                // Nullable Int32; null and any int value pass SetValidValue unchanged.
                _DOC_TestJournal = StructuralObject.SetValidValue(value, "DOC_TestJournal");
                ReportPropertyChanged("DOC_TestJournal");
                OnDOC_TestJournalChanged();
            }
        }
        private Nullable<global::System.Int32> _DOC_TestJournal;
        partial void OnDOC_TestJournalChanging(Nullable<global::System.Int32> value);
        partial void OnDOC_TestJournalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_MetaData
        {
            get
            {
                return _DOC_MetaData;
            }
            set
            {
                OnDOC_MetaDataChanging(value);
                ReportPropertyChanging("DOC_MetaData");
                // Nullable string, kept as given; this class does not parse or check its content.
                _DOC_MetaData = StructuralObject.SetValidValue(value, true, "DOC_MetaData");
                ReportPropertyChanged("DOC_MetaData");
                OnDOC_MetaDataChanged();
            }
        }
        private global::System.String _DOC_MetaData;
        partial void OnDOC_MetaDataChanging(global::System.String value);
        partial void OnDOC_MetaDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] DOC_Preview
        {
            get
            {
                // This getter is the only one that passes its field through
                // StructuralObject.GetValidValue instead of returning the field directly. It uses
                // the byte-array overload of that call.
                return StructuralObject.GetValidValue(_DOC_Preview);
            }
            set
            {
                OnDOC_PreviewChanging(value);
                ReportPropertyChanging("DOC_Preview");
                // The byte-array SetValidValue overload takes the same nullability flag as the
                // string overloads; true allows a null preview.
                _DOC_Preview = StructuralObject.SetValidValue(value, true, "DOC_Preview");
                ReportPropertyChanged("DOC_Preview");
                OnDOC_PreviewChanged();
            }
        }
        private global::System.Byte[] _DOC_Preview;
        partial void OnDOC_PreviewChanging(global::System.Byte[] value);
        partial void OnDOC_PreviewChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Memo
        {
            get
            {
                return _DOC_Memo;
            }
            set
            {
                OnDOC_MemoChanging(value);
                ReportPropertyChanging("DOC_Memo");
                _DOC_Memo = StructuralObject.SetValidValue(value, true, "DOC_Memo");
                ReportPropertyChanged("DOC_Memo");
                OnDOC_MemoChanged();
            }
        }
        private global::System.String _DOC_Memo;
        partial void OnDOC_MemoChanging(global::System.String value);
        partial void OnDOC_MemoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Foreign_REF
        {
            get
            {
                return _DOC_Foreign_REF;
            }
            set
            {
                OnDOC_Foreign_REFChanging(value);
                ReportPropertyChanging("DOC_Foreign_REF");
                // Despite the _REF suffix this reference is a nullable string, not a Guid like the
                // other reference columns.
                _DOC_Foreign_REF = StructuralObject.SetValidValue(value, true, "DOC_Foreign_REF");
                ReportPropertyChanged("DOC_Foreign_REF");
                OnDOC_Foreign_REFChanged();
            }
        }
        private global::System.String _DOC_Foreign_REF;
        partial void OnDOC_Foreign_REFChanging(global::System.String value);
        partial void OnDOC_Foreign_REFChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> DOC_SortOrder
        {
            get
            {
                return _DOC_SortOrder;
            }
            set
            {
                OnDOC_SortOrderChanging(value);
                ReportPropertyChanging("DOC_SortOrder");
                // Nullable Int32. Null means no order is set, and this class does not compare or
                // sort by it.
                _DOC_SortOrder = StructuralObject.SetValidValue(value, "DOC_SortOrder");
                ReportPropertyChanged("DOC_SortOrder");
                OnDOC_SortOrderChanged();
            }
        }
        private Nullable<global::System.Int32> _DOC_SortOrder;
        partial void OnDOC_SortOrderChanging(Nullable<global::System.Int32> value);
        partial void OnDOC_SortOrderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> DOC_SysData
        {
            get
            {
                return _DOC_SysData;
            }
            set
            {
                OnDOC_SysDataChanging(value);
                ReportPropertyChanging("DOC_SysData");
                // Nullable Decimal stored through the decimal overload of SetValidValue without
                // range checks here.
                _DOC_SysData = StructuralObject.SetValidValue(value, "DOC_SysData");
                ReportPropertyChanged("DOC_SysData");
                OnDOC_SysDataChanged();
            }
        }
        private Nullable<global::System.Decimal> _DOC_SysData;
        partial void OnDOC_SysDataChanging(Nullable<global::System.Decimal> value);
        partial void OnDOC_SysDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DOC_Deleted
        {
            get
            {
                return _DOC_Deleted;
            }
            set
            {
                OnDOC_DeletedChanging(value);
                ReportPropertyChanging("DOC_Deleted");
                // A nullable DateTime; this class gives no meaning to null or non-null beyond
                // storing it.
                _DOC_Deleted = StructuralObject.SetValidValue(value, "DOC_Deleted");
                ReportPropertyChanged("DOC_Deleted");
                OnDOC_DeletedChanged();
            }
        }
        private Nullable<global::System.DateTime> _DOC_Deleted;
        partial void OnDOC_DeletedChanging(Nullable<global::System.DateTime> value);
        partial void OnDOC_DeletedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DOC_TimeStamp
        {
            get
            {
                return _DOC_TimeStamp;
            }
            set
            {
                OnDOC_TimeStampChanging(value);
                ReportPropertyChanging("DOC_TimeStamp");
                // The TimeStamp alias property further down writes through this setter, so both
                // paths raise the same hooks and change reports.
                _DOC_TimeStamp = StructuralObject.SetValidValue(value, "DOC_TimeStamp");
                ReportPropertyChanged("DOC_TimeStamp");
                OnDOC_TimeStampChanged();
            }
        }
        private Nullable<global::System.DateTime> _DOC_TimeStamp;
        partial void OnDOC_TimeStampChanging(Nullable<global::System.DateTime> value);
        partial void OnDOC_TimeStampChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_DOCUX_DOCU", "DOCUX")]
        public EntityCollection<global::TORLATIX.ValvaRia.Data.EF.DOCUX> DOCUX
        {
            get
            {
                // The collection is not kept in a field. The getter asks the relationship manager
                // for it by relationship name and target role each time, so the DOCUX entities it
                // holds are tracked by Entity Framework rather than by this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::TORLATIX.ValvaRia.Data.EF.DOCUX>("WCUSERModel.FK_DOCUX_DOCU", "DOCUX");
            }
            set
            {
                // A null assignment is ignored, leaving any existing collection in place. A
                // non-null collection is handed to InitializeRelatedCollection under the same
                // relationship name and role that the getter uses.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::TORLATIX.ValvaRia.Data.EF.DOCUX>("WCUSERModel.FK_DOCUX_DOCU", "DOCUX", value);
                }
            }
        }

        #endregion
        #region Override
        /// <summary>
        /// ReadOnlyAttribute marks the property as read-only for component-model consumers such as
        /// property grids and binding. It has no setter anyway.
        /// </summary>
        [global::System.ComponentModel.ReadOnly(true)]
        public System.Guid Value
        {
            // Exposes the entity key under a generic name, so code that binds by Value gets
            // DOC_PK.
            get
            {
                return this.DOC_PK;
            }
        }

        /// <summary>
        /// Read-only pair to Value for binding; the text comes from ToString, so changing ToString
        /// changes what is displayed.
        /// </summary>
        [global::System.ComponentModel.ReadOnly(true)]
        public System.String Display
        {
            get
            {
                return this.ToString();
            }
        }

        public override string ToString()
        {
            // Starts from DOC_FileName and chains two AddWithoutNull calls from TORLATIX.Core. The
            // first receives the " (" prefix, the description and the ")" suffix, and the second
            // receives the ", " separator and the creator. The order of the pieces is therefore
            // file name, description, creator.
            return this.DOC_FileName.AddWithoutNull(" (", this.DOC_Description, ")").AddWithoutNull(", ", this.DOC_Creator);
        }
        #endregion  

        #region DateProerty
        /// <summary>
        /// überlagern damit der Anwender nicht TimeStamp sieht.
        /// </summary>
        public Nullable<DateTime> TimeStamp
        {
            // Alias for DOC_TimeStamp with no field of its own. Reads return the same nullable
            // value, and writes go through the DOC_TimeStamp setter with its hooks and change
            // tracking.
            get {return DOC_TimeStamp;}
            set {DOC_TimeStamp = value;}
        }

        #endregion
    }

    #endregion

}
