/*
 * Defines two change-tracked Entity Framework entity classes, WORKGROUP and WORKPROC, that are
 * bound to the "WCMETAModel" conceptual model through the EdmEntityType and EdmScalarProperty
 * attributes. Each scalar property keeps its value in a private field. Every setter follows the
 * same sequence: a partial "Changing" hook, ReportPropertyChanging, validation through
 * StructuralObject.SetValidValue, ReportPropertyChanged, then a partial "Changed" hook, so the
 * change tracker and any PropertyChanged listeners see each write. Collection properties are read
 * through the entity's RelationshipManager and are not stored in fields. Each class also offers a
 * static factory for its required values, a ToString that returns its key text, and a TimeStamp
 * alias.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace TORLATIX.ValvaRia.Data.EF
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="WORKGROUP")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class WORKGROUP : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new WORKGROUP object.
        /// </summary>
        /// <param name="wG_PK">Initial value of the WG_PK property.</param>
        /// <param name="wG_Key">Initial value of the WG_Key property.</param>
        /// <param name="wG_Type">Initial value of the WG_Type property.</param>
        public static WORKGROUP CreateWORKGROUP(global::System.Guid wG_PK, global::System.String wG_Key, global::System.String wG_Type)
        {
            // The factory sets only the non-nullable members, WG_PK, WG_Key and WG_Type, and every
            // other property stays null. The values go through the public setters, so the same
            // validation applies here as anywhere else: a null wG_Key or wG_Type is rejected by
            // SetValidValue, and the new object is never returned.
            WORKGROUP workGROUP = new WORKGROUP();
            // Setting the key here takes the setter's inequality branch only when wG_PK differs
            // from the field's default value, because the field was just default-initialised.
            workGROUP.WG_PK = wG_PK;
            workGROUP.WG_Key = wG_Key;
            workGROUP.WG_Type = wG_Type;
            // The returned object is not attached to any context, so adding it to one is up to the
            // caller.
            return workGROUP;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WG_PK
        {
            // The getter returns the backing field directly, with no lookup or loading. The value
            // is whatever the factory, a setter, or entity materialisation last stored.
            get
            {
                return _WG_PK;
            }
            set
            {
                // Only this key property compares the old and new values before doing anything.
                // Assigning the same Guid again skips the hooks and raises no change
                // notifications. A real change still reaches ReportPropertyChanging, and the
                // change tracker refuses to alter the key of an entity that a context is already
                // tracking.
                if (_WG_PK != value)
                {
                    // The partial hook runs before the tracker is told anything. If no other part
                    // of this partial class implements OnWG_PKChanging, the call has no effect.
                    OnWG_PKChanging(value);
                    // Reporting before the field is overwritten lets the change tracker read the
                    // old value while it is still in place. Moving this call after the assignment
                    // would record the new value as the original.
                    ReportPropertyChanging("WG_PK");
                    // For a non-nullable Guid, SetValidValue has nothing to reject, so it simply
                    // passes the value through. The name string must match the model's property
                    // name exactly, like every name string in these setters.
                    _WG_PK = StructuralObject.SetValidValue(value, "WG_PK");
                    // Reported only after the field holds the new value, so PropertyChanged
                    // listeners and the tracker read the updated state.
                    ReportPropertyChanged("WG_PK");
                    OnWG_PKChanged();
                }
            }
        }
        /// <summary>
        /// Holds the entity key. The EntityKeyProperty=true attribute on WG_PK is what marks it as
        /// the identity the context uses to track this object.
        /// </summary>
        private global::System.Guid _WG_PK;
        /// <summary>
        /// These two declarations are optional extension points for another part of the partial
        /// class. Without an implementation, both calls in the setter do nothing.
        /// </summary>
        partial void OnWG_PKChanging(global::System.Guid value);
        partial void OnWG_PKChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String WG_Key
        {
            get
            {
                return _WG_Key;
            }
            set
            {
                // Unlike WG_PK, this setter has no equality check. Assigning the current text
                // again still runs both hooks and both Report calls.
                OnWG_KeyChanging(value);
                ReportPropertyChanging("WG_Key");
                // Passing false tells SetValidValue that null is not allowed, matching
                // IsNullable=false on the attribute. A null assignment throws before the field
                // changes, although OnWG_KeyChanging and ReportPropertyChanging have already run
                // by then.
                _WG_Key = StructuralObject.SetValidValue(value, false, "WG_Key");
                ReportPropertyChanged("WG_Key");
                OnWG_KeyChanged();
            }
        }
        /// <summary>
        /// Also returned by ToString. When this field is null, which is only possible before any
        /// assignment, ToString returns an empty string.
        /// </summary>
        private global::System.String _WG_Key;
        partial void OnWG_KeyChanging(global::System.String value);
        partial void OnWG_KeyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String WG_Type
        {
            get
            {
                return _WG_Type;
            }
            set
            {
                // WG_Type is the third value the factory requires, and it follows the same
                // non-null rule as WG_Key.
                OnWG_TypeChanging(value);
                ReportPropertyChanging("WG_Type");
                // Null is rejected here just as it is for WG_Key. An empty string is not null and
                // passes.
                _WG_Type = StructuralObject.SetValidValue(value, false, "WG_Type");
                ReportPropertyChanged("WG_Type");
                OnWG_TypeChanged();
            }
        }
        private global::System.String _WG_Type;
        partial void OnWG_TypeChanging(global::System.String value);
        partial void OnWG_TypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WG_Number
        {
            get
            {
                return _WG_Number;
            }
            set
            {
                // The setter is the same as the required strings except for the validation flag
                // below.
                OnWG_NumberChanging(value);
                ReportPropertyChanging("WG_Number");
                // Passing true allows null, matching IsNullable=true, so clearing the number is a
                // valid assignment.
                _WG_Number = StructuralObject.SetValidValue(value, true, "WG_Number");
                ReportPropertyChanged("WG_Number");
                OnWG_NumberChanged();
            }
        }
        private global::System.String _WG_Number;
        partial void OnWG_NumberChanging(global::System.String value);
        partial void OnWG_NumberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WG_Responsibe
        {
            get
            {
                return _WG_Responsibe;
            }
            set
            {
                // The property name is spelled WG_Responsibe in the C# member, in the
                // attribute-bound model name and in both Report calls. Renaming only one of them
                // would break the link to the model property.
                OnWG_ResponsibeChanging(value);
                ReportPropertyChanging("WG_Responsibe");
                // Null is accepted, so the field may be cleared.
                _WG_Responsibe = StructuralObject.SetValidValue(value, true, "WG_Responsibe");
                ReportPropertyChanged("WG_Responsibe");
                OnWG_ResponsibeChanged();
            }
        }
        private global::System.String _WG_Responsibe;
        partial void OnWG_ResponsibeChanging(global::System.String value);
        partial void OnWG_ResponsibeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WG_Description
        {
            get
            {
                return _WG_Description;
            }
            set
            {
                OnWG_DescriptionChanging(value);
                ReportPropertyChanging("WG_Description");
                // Nullable text with no length or content check in this class. Any limits would
                // come from the model or the database.
                _WG_Description = StructuralObject.SetValidValue(value, true, "WG_Description");
                ReportPropertyChanged("WG_Description");
                OnWG_DescriptionChanged();
            }
        }
        private global::System.String _WG_Description;
        partial void OnWG_DescriptionChanging(global::System.String value);
        partial void OnWG_DescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> WG_NoOfOperators
        {
            get
            {
                return _WG_NoOfOperators;
            }
            set
            {
                // A nullable Int32 that raises the hooks even when the value is unchanged, like
                // the other non-key setters.
                OnWG_NoOfOperatorsChanging(value);
                ReportPropertyChanging("WG_NoOfOperators");
                // This overload takes the nullable int as it is. No range check is applied, so
                // negative counts are not rejected here.
                _WG_NoOfOperators = StructuralObject.SetValidValue(value, "WG_NoOfOperators");
                ReportPropertyChanged("WG_NoOfOperators");
                OnWG_NoOfOperatorsChanged();
            }
        }
        private Nullable<global::System.Int32> _WG_NoOfOperators;
        partial void OnWG_NoOfOperatorsChanging(Nullable<global::System.Int32> value);
        partial void OnWG_NoOfOperatorsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> WG_NoOfEquipments
        {
            get
            {
                return _WG_NoOfEquipments;
            }
            set
            {
                OnWG_NoOfEquipmentsChanging(value);
                ReportPropertyChanging("WG_NoOfEquipments");
                // This count behaves the same way as WG_NoOfOperators.
                _WG_NoOfEquipments = StructuralObject.SetValidValue(value, "WG_NoOfEquipments");
                ReportPropertyChanged("WG_NoOfEquipments");
                OnWG_NoOfEquipmentsChanged();
            }
        }
        /// <summary>
        /// Nothing in this class keeps this count in step with the number of items in the WGEQX
        /// collection. The two are independent values.
        /// </summary>
        private Nullable<global::System.Int32> _WG_NoOfEquipments;
        partial void OnWG_NoOfEquipmentsChanging(Nullable<global::System.Int32> value);
        partial void OnWG_NoOfEquipmentsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> WG_Equipment_REF
        {
            get
            {
                return _WG_Equipment_REF;
            }
            set
            {
                OnWG_Equipment_REFChanging(value);
                ReportPropertyChanging("WG_Equipment_REF");
                // This reference is stored only as a plain nullable Guid. No navigation property
                // in this class resolves it to another entity, so the context does not enforce
                // that it points at an existing row.
                _WG_Equipment_REF = StructuralObject.SetValidValue(value, "WG_Equipment_REF");
                ReportPropertyChanged("WG_Equipment_REF");
                OnWG_Equipment_REFChanged();
            }
        }
        private Nullable<global::System.Guid> _WG_Equipment_REF;
        partial void OnWG_Equipment_REFChanging(Nullable<global::System.Guid> value);
        partial void OnWG_Equipment_REFChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> WG_Operator_REF
        {
            get
            {
                return _WG_Operator_REF;
            }
            set
            {
                OnWG_Operator_REFChanging(value);
                ReportPropertyChanging("WG_Operator_REF");
                // Like WG_Equipment_REF, this is a bare nullable Guid with no matching navigation
                // property in this class.
                _WG_Operator_REF = StructuralObject.SetValidValue(value, "WG_Operator_REF");
                ReportPropertyChanged("WG_Operator_REF");
                OnWG_Operator_REFChanged();
            }
        }
        private Nullable<global::System.Guid> _WG_Operator_REF;
        partial void OnWG_Operator_REFChanging(Nullable<global::System.Guid> value);
        partial void OnWG_Operator_REFChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WG_ExportType
        {
            get
            {
                return _WG_ExportType;
            }
            set
            {
                OnWG_ExportTypeChanging(value);
                ReportPropertyChanging("WG_ExportType");
                // The export-related strings (type, host, folder, user, password) are all optional
                // and are stored exactly as assigned, with only the null check that SetValidValue
                // applies.
                _WG_ExportType = StructuralObject.SetValidValue(value, true, "WG_ExportType");
                ReportPropertyChanged("WG_ExportType");
                OnWG_ExportTypeChanged();
            }
        }
        private global::System.String _WG_ExportType;
        partial void OnWG_ExportTypeChanging(global::System.String value);
        partial void OnWG_ExportTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WG_ExportHost
        {
            get
            {
                return _WG_ExportHost;
            }
            set
            {
                OnWG_ExportHostChanging(value);
                ReportPropertyChanging("WG_ExportHost");
                // Host text is not parsed or checked for format here.
                _WG_ExportHost = StructuralObject.SetValidValue(value, true, "WG_ExportHost");
                ReportPropertyChanged("WG_ExportHost");
                OnWG_ExportHostChanged();
            }
        }
        private global::System.String _WG_ExportHost;
        partial void OnWG_ExportHostChanging(global::System.String value);
        partial void OnWG_ExportHostChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WG_ExportFolder
        {
            get
            {
                return _WG_ExportFolder;
            }
            set
            {
                OnWG_ExportFolderChanging(value);
                ReportPropertyChanging("WG_ExportFolder");
                // As with the other optional strings, null and empty values both pass.
                _WG_ExportFolder = StructuralObject.SetValidValue(value, true, "WG_ExportFolder");
                ReportPropertyChanged("WG_ExportFolder");
                OnWG_ExportFolderChanged();
            }
        }
        private global::System.String _WG_ExportFolder;
        partial void OnWG_ExportFolderChanging(global::System.String value);
        partial void OnWG_ExportFolderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WG_ExportUser
        {
            get
            {
                return _WG_ExportUser;
            }
            set
            {
                OnWG_ExportUserChanging(value);
                ReportPropertyChanging("WG_ExportUser");
                _WG_ExportUser = StructuralObject.SetValidValue(value, true, "WG_ExportUser");
                ReportPropertyChanged("WG_ExportUser");
                OnWG_ExportUserChanged();
            }
        }
        private global::System.String _WG_ExportUser;
        partial void OnWG_ExportUserChanging(global::System.String value);
        partial void OnWG_ExportUserChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WG_ExportPassword
        {
            get
            {
                return _WG_ExportPassword;
            }
            set
            {
                OnWG_ExportPasswordChanging(value);
                ReportPropertyChanging("WG_ExportPassword");
                // Nullable, so a workgroup may exist without this value.
                _WG_ExportPassword = StructuralObject.SetValidValue(value, true, "WG_ExportPassword");
                ReportPropertyChanged("WG_ExportPassword");
                OnWG_ExportPasswordChanged();
            }
        }
        private global::System.String _WG_ExportPassword;
        partial void OnWG_ExportPasswordChanging(global::System.String value);
        partial void OnWG_ExportPasswordChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WG_MessageType
        {
            get
            {
                return _WG_MessageType;
            }
            set
            {
                OnWG_MessageTypeChanging(value);
                ReportPropertyChanging("WG_MessageType");
                // The message type and receiver strings are optional and are not checked against
                // each other in this class.
                _WG_MessageType = StructuralObject.SetValidValue(value, true, "WG_MessageType");
                ReportPropertyChanged("WG_MessageType");
                OnWG_MessageTypeChanged();
            }
        }
        private global::System.String _WG_MessageType;
        partial void OnWG_MessageTypeChanging(global::System.String value);
        partial void OnWG_MessageTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WG_MessageReceiver
        {
            get
            {
                return _WG_MessageReceiver;
            }
            set
            {
                OnWG_MessageReceiverChanging(value);
                ReportPropertyChanging("WG_MessageReceiver");
                // Null is accepted.
                _WG_MessageReceiver = StructuralObject.SetValidValue(value, true, "WG_MessageReceiver");
                ReportPropertyChanged("WG_MessageReceiver");
                OnWG_MessageReceiverChanged();
            }
        }
        private global::System.String _WG_MessageReceiver;
        partial void OnWG_MessageReceiverChanging(global::System.String value);
        partial void OnWG_MessageReceiverChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WG_PlanName
        {
            get
            {
                return _WG_PlanName;
            }
            set
            {
                OnWG_PlanNameChanging(value);
                ReportPropertyChanging("WG_PlanName");
                // Null is accepted.
                _WG_PlanName = StructuralObject.SetValidValue(value, true, "WG_PlanName");
                ReportPropertyChanged("WG_PlanName");
                OnWG_PlanNameChanged();
            }
        }
        private global::System.String _WG_PlanName;
        partial void OnWG_PlanNameChanging(global::System.String value);
        partial void OnWG_PlanNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> WG_SortOrder
        {
            get
            {
                return _WG_SortOrder;
            }
            set
            {
                OnWG_SortOrderChanging(value);
                ReportPropertyChanging("WG_SortOrder");
                // This class only stores the sort value. Nothing here orders workgroups by it, and
                // nulls or duplicates across workgroups are not prevented.
                _WG_SortOrder = StructuralObject.SetValidValue(value, "WG_SortOrder");
                ReportPropertyChanged("WG_SortOrder");
                OnWG_SortOrderChanged();
            }
        }
        private Nullable<global::System.Int32> _WG_SortOrder;
        partial void OnWG_SortOrderChanging(Nullable<global::System.Int32> value);
        partial void OnWG_SortOrderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> WG_SysData
        {
            get
            {
                return _WG_SysData;
            }
            set
            {
                OnWG_SysDataChanging(value);
                ReportPropertyChanging("WG_SysData");
                // A nullable Decimal with no scale or precision handling in this class. Rounding,
                // if any, depends on the model and the database column.
                _WG_SysData = StructuralObject.SetValidValue(value, "WG_SysData");
                ReportPropertyChanged("WG_SysData");
                OnWG_SysDataChanged();
            }
        }
        private Nullable<global::System.Decimal> _WG_SysData;
        partial void OnWG_SysDataChanging(Nullable<global::System.Decimal> value);
        partial void OnWG_SysDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> WG_Deleted
        {
            get
            {
                return _WG_Deleted;
            }
            set
            {
                OnWG_DeletedChanging(value);
                ReportPropertyChanging("WG_Deleted");
                // A nullable DateTime that this class stores without interpreting it. Setting it
                // does not remove the entity or change its state in the context beyond the usual
                // property change.
                _WG_Deleted = StructuralObject.SetValidValue(value, "WG_Deleted");
                ReportPropertyChanged("WG_Deleted");
                OnWG_DeletedChanged();
            }
        }
        private Nullable<global::System.DateTime> _WG_Deleted;
        partial void OnWG_DeletedChanging(Nullable<global::System.DateTime> value);
        partial void OnWG_DeletedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> WG_TimeStamp
        {
            get
            {
                return _WG_TimeStamp;
            }
            set
            {
                OnWG_TimeStampChanging(value);
                ReportPropertyChanging("WG_TimeStamp");
                // Also written by the TimeStamp alias below, so both paths raise the same change
                // notifications.
                _WG_TimeStamp = StructuralObject.SetValidValue(value, "WG_TimeStamp");
                ReportPropertyChanged("WG_TimeStamp");
                OnWG_TimeStampChanged();
            }
        }
        private Nullable<global::System.DateTime> _WG_TimeStamp;
        partial void OnWG_TimeStampChanging(Nullable<global::System.DateTime> value);
        partial void OnWG_TimeStampChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_WGEQX_WORKGROUP", "WGEQX")]
        public EntityCollection<WGEQX> WGEQX
        {
            get
            {
                // The RelationshipManager creates or returns the tracked collection for the
                // "WCMETAModel.FK_WGEQX_WORKGROUP" association, with this entity at the other end
                // from the "WGEQX" role. The association and role strings must match the model's
                // metadata exactly. XmlIgnore and SoapIgnore leave this collection out of XML and
                // SOAP serialization, while DataMember keeps it in DataContract serialization.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WGEQX>("WCMETAModel.FK_WGEQX_WORKGROUP", "WGEQX");
            }
            set
            {
                // A null assignment is ignored, so setting null leaves the existing collection in
                // place. A non-null collection is handed to the RelationshipManager to become this
                // end of the association.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WGEQX>("WCMETAModel.FK_WGEQX_WORKGROUP", "WGEQX", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_WGOPX_WORKGROUP", "WGOPX")]
        public EntityCollection<WGOPX> WGOPX
        {
            get
            {
                // Resolved in the same way as WGEQX, but through the FK_WGOPX_WORKGROUP
                // association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WGOPX>("WCMETAModel.FK_WGOPX_WORKGROUP", "WGOPX");
            }
            set
            {
                // As with WGEQX, a null assignment changes nothing.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WGOPX>("WCMETAModel.FK_WGOPX_WORKGROUP", "WGOPX", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_WGWPX_WORKGROUP", "WGWPX")]
        public EntityCollection<WGWPX> WGWPX
        {
            get
            {
                // WGWPX entities also appear in WORKPROC through a second association,
                // FK_WGWPX_WORKPROC. The same WGWPX type therefore sits between a workgroup and a
                // work process, and each side reaches it through its own association name.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WGWPX>("WCMETAModel.FK_WGWPX_WORKGROUP", "WGWPX");
            }
            set
            {
                // Null is ignored here, as in the other collection setters.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WGWPX>("WCMETAModel.FK_WGWPX_WORKGROUP", "WGWPX", value);
                }
            }
        }

        #endregion

        #region ToString
        #region Method Override

        /// <summary>
        /// Gives the key text as the display form of a workgroup. The result is never null, which
        /// lets callers bind or concatenate it without a null check.
        /// </summary>
        public override string ToString()
        {
            // Start from an empty string so that a null key gives "" rather than null.
            var retVal = string.Empty;

            // For example, with WG_Key = "A7" the method returns "A7". With WG_Key still unset
            // (null), it returns "".
            if (WG_Key != null)
            {
                retVal = WG_Key;
            }

            return retVal;
        }
        /// <summary>
        /// An alias with no field of its own. Reads return WG_TimeStamp, and writes go through
        /// WG_TimeStamp's setter, so hooks, change tracking and notifications still fire. It
        /// carries no EdmScalarProperty or DataMember attribute, so it is not a model property and
        /// takes no part in DataContract serialization.
        /// </summary>
        public DateTime? TimeStamp
        { 
            get { return this.WG_TimeStamp; }
            // Notifications from this write are reported under the name "WG_TimeStamp", not
            // "TimeStamp", so a listener watching for "TimeStamp" will not see the change.
            set { this.WG_TimeStamp = value; }
        }
        #endregion
        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="WORKPROC")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class WORKPROC : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new WORKPROC object.
        /// </summary>
        /// <param name="wP_PK">Initial value of the WP_PK property.</param>
        /// <param name="wP_Key">Initial value of the WP_Key property.</param>
        public static WORKPROC CreateWORKPROC(global::System.Guid wP_PK, global::System.String wP_Key)
        {
            // The WORKPROC factory sets only its two non-nullable values. Unlike CreateWORKGROUP,
            // it has no type string to set. A null wP_Key is rejected by the WP_Key setter.
            WORKPROC workPROC = new WORKPROC();
            workPROC.WP_PK = wP_PK;
            workPROC.WP_Key = wP_Key;
            // The returned object is detached, and every optional property on it is null.
            return workPROC;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WP_PK
        {
            // The getter returns the stored key directly.
            get
            {
                return _WP_PK;
            }
            set
            {
                // As with WG_PK, the equality guard makes assigning the same key again a no-op. A
                // real change still goes through ReportPropertyChanging, and the tracker refuses
                // it for an entity that a context is already tracking.
                if (_WP_PK != value)
                {
                    OnWP_PKChanging(value);
                    ReportPropertyChanging("WP_PK");
                    // A Guid cannot be null, so SetValidValue passes the value through unchanged.
                    _WP_PK = StructuralObject.SetValidValue(value, "WP_PK");
                    ReportPropertyChanged("WP_PK");
                    OnWP_PKChanged();
                }
            }
        }
        /// <summary>
        /// The EntityKeyProperty=true attribute on WP_PK marks this field's property as the
        /// identity for WORKPROC within the context.
        /// </summary>
        private global::System.Guid _WP_PK;
        partial void OnWP_PKChanging(global::System.Guid value);
        partial void OnWP_PKChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String WP_Key
        {
            get
            {
                return _WP_Key;
            }
            set
            {
                // No equality check here, so assigning the current value again still runs the
                // hooks and the Report calls.
                OnWP_KeyChanging(value);
                ReportPropertyChanging("WP_Key");
                // false makes null invalid, matching IsNullable=false. ToString also depends on
                // this value.
                _WP_Key = StructuralObject.SetValidValue(value, false, "WP_Key");
                ReportPropertyChanged("WP_Key");
                OnWP_KeyChanged();
            }
        }
        private global::System.String _WP_Key;
        partial void OnWP_KeyChanging(global::System.String value);
        partial void OnWP_KeyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> WP_Number
        {
            get
            {
                return _WP_Number;
            }
            set
            {
                // WP_Number is a nullable Int64, while the workgroup's WG_Number is a string.
                // Values moving between the two need an explicit conversion.
                OnWP_NumberChanging(value);
                ReportPropertyChanging("WP_Number");
                // No range check is applied to the Int64, so any long value or null is stored.
                _WP_Number = StructuralObject.SetValidValue(value, "WP_Number");
                ReportPropertyChanged("WP_Number");
                OnWP_NumberChanged();
            }
        }
        private Nullable<global::System.Int64> _WP_Number;
        partial void OnWP_NumberChanging(Nullable<global::System.Int64> value);
        partial void OnWP_NumberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WP_Description
        {
            get
            {
                return _WP_Description;
            }
            set
            {
                OnWP_DescriptionChanging(value);
                ReportPropertyChanging("WP_Description");
                // Optional text that is stored as given.
                _WP_Description = StructuralObject.SetValidValue(value, true, "WP_Description");
                ReportPropertyChanged("WP_Description");
                OnWP_DescriptionChanged();
            }
        }
        private global::System.String _WP_Description;
        partial void OnWP_DescriptionChanging(global::System.String value);
        partial void OnWP_DescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> WP_Template_REF
        {
            get
            {
                return _WP_Template_REF;
            }
            set
            {
                OnWP_Template_REFChanging(value);
                ReportPropertyChanging("WP_Template_REF");
                // A plain nullable Guid with no navigation property in this class. The referenced
                // row is neither loaded nor checked for existence here.
                _WP_Template_REF = StructuralObject.SetValidValue(value, "WP_Template_REF");
                ReportPropertyChanged("WP_Template_REF");
                OnWP_Template_REFChanged();
            }
        }
        private Nullable<global::System.Guid> _WP_Template_REF;
        partial void OnWP_Template_REFChanging(Nullable<global::System.Guid> value);
        partial void OnWP_Template_REFChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> WP_SortOrder
        {
            get
            {
                return _WP_SortOrder;
            }
            set
            {
                OnWP_SortOrderChanging(value);
                ReportPropertyChanging("WP_SortOrder");
                // Only stored here. Duplicates and nulls across work processes are not prevented
                // in this class.
                _WP_SortOrder = StructuralObject.SetValidValue(value, "WP_SortOrder");
                ReportPropertyChanged("WP_SortOrder");
                OnWP_SortOrderChanged();
            }
        }
        private Nullable<global::System.Int32> _WP_SortOrder;
        partial void OnWP_SortOrderChanging(Nullable<global::System.Int32> value);
        partial void OnWP_SortOrderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> WP_SysData
        {
            get
            {
                return _WP_SysData;
            }
            set
            {
                OnWP_SysDataChanging(value);
                ReportPropertyChanging("WP_SysData");
                // Stored without rounding in this class.
                _WP_SysData = StructuralObject.SetValidValue(value, "WP_SysData");
                ReportPropertyChanged("WP_SysData");
                OnWP_SysDataChanged();
            }
        }
        private Nullable<global::System.Decimal> _WP_SysData;
        partial void OnWP_SysDataChanging(Nullable<global::System.Decimal> value);
        partial void OnWP_SysDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> WP_Deleted
        {
            get
            {
                return _WP_Deleted;
            }
            set
            {
                OnWP_DeletedChanging(value);
                ReportPropertyChanging("WP_Deleted");
                // Stored as a plain nullable value. Assigning it neither deletes the entity nor
                // detaches it from the context.
                _WP_Deleted = StructuralObject.SetValidValue(value, "WP_Deleted");
                ReportPropertyChanged("WP_Deleted");
                OnWP_DeletedChanged();
            }
        }
        private Nullable<global::System.DateTime> _WP_Deleted;
        partial void OnWP_DeletedChanging(Nullable<global::System.DateTime> value);
        partial void OnWP_DeletedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> WP_TimeStamp
        {
            get
            {
                return _WP_TimeStamp;
            }
            set
            {
                OnWP_TimeStampChanging(value);
                ReportPropertyChanging("WP_TimeStamp");
                // Also written by the TimeStamp alias of this class.
                _WP_TimeStamp = StructuralObject.SetValidValue(value, "WP_TimeStamp");
                ReportPropertyChanged("WP_TimeStamp");
                OnWP_TimeStampChanged();
            }
        }
        private Nullable<global::System.DateTime> _WP_TimeStamp;
        partial void OnWP_TimeStampChanging(Nullable<global::System.DateTime> value);
        partial void OnWP_TimeStampChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> WP_Color
        {
            get
            {
                return _WP_Color;
            }
            set
            {
                OnWP_ColorChanging(value);
                ReportPropertyChanging("WP_Color");
                // A nullable Int32. This class attaches no meaning to the number and does not
                // check its range.
                _WP_Color = StructuralObject.SetValidValue(value, "WP_Color");
                ReportPropertyChanged("WP_Color");
                OnWP_ColorChanged();
            }
        }
        /// <summary>
        /// Not used by ToString or by any other member shown in this class.
        /// </summary>
        private Nullable<global::System.Int32> _WP_Color;
        partial void OnWP_ColorChanging(Nullable<global::System.Int32> value);
        partial void OnWP_ColorChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_WGWPX_WORKPROC", "WGWPX")]
        public EntityCollection<WGWPX> WGWPX
        {
            get
            {
                // Resolves the WORKPROC end of the WGWPX link through
                // "WCMETAModel.FK_WGWPX_WORKPROC". That is a different association from the one
                // WORKGROUP.WGWPX uses, although both return collections of the same type.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WGWPX>("WCMETAModel.FK_WGWPX_WORKPROC", "WGWPX");
            }
            set
            {
                // Null assignments are ignored, so the existing collection stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WGWPX>("WCMETAModel.FK_WGWPX_WORKPROC", "WGWPX", value);
                }
            }
        }

        #endregion

        #region ToString
        #region Method Override

        /// <summary>
        /// Works like WORKGROUP.ToString. It returns WP_Key, or "" when the key is null, and never
        /// returns null.
        /// </summary>
        public override string ToString()
        {
            var retVal = string.Empty;

            // For example, WP_Key = "P-12" gives "P-12", and an unset key gives "".
            if (WP_Key != null)
            {
                retVal = WP_Key;
            }

            return retVal;
        }

        /// <summary>
        /// Forwards to WP_TimeStamp in both directions. Change notifications are raised under
        /// "WP_TimeStamp". The alias has no model or DataMember attribute, so only WP_TimeStamp is
        /// mapped and serialized.
        /// </summary>
        public DateTime? TimeStamp
        { 
            get { return this.WP_TimeStamp; }
            set { this.WP_TimeStamp = value; }
        }
        #endregion
        #endregion
    }

    #endregion
    
}
