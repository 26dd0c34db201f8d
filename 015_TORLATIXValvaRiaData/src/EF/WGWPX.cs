/*
 * Defines an Entity Framework entity in the WCMETAModel model. Each instance holds a Guid key, two
 * nullable Guid reference values, a set of nullable string settings for export and messaging, a
 * sort order, a decimal value and two nullable timestamps. Every scalar setter follows the same
 * order: ReportPropertyChanging, then StructuralObject.SetValidValue into the backing field, then
 * ReportPropertyChanged, so the change tracker sees both the old and new value. The WORKGROUP and
 * WORKPROC navigation properties keep no fields of their own. They read and write through the
 * entity's RelationshipManager, so related objects live in that shared relationship state.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    #region Entities
    
    /// <summary>
    /// EdmEntityTypeAttribute binds this class to the model type by namespace and name, so renaming
    /// either string breaks the mapping. DataContract with IsReference=true makes the data contract
    /// serializer keep object identity, so two references to the same related entity are written
    /// once and can form cycles without endless recursion.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="WGWPX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class WGWPX : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new WGWPX Entity.
        /// </summary>
        /// <param name="wWX_PK">Initial value of the WWX_PK property.</param>
        public static WGWPX CreateWGWPX(global::System.Guid wWX_PK)
        {
            // The factory sets only the key; every other property keeps its default, null for all
            // nullable members. For example, CreateWGWPX(Guid.NewGuid()) returns an entity that is
            // not attached to any context, has a fresh key and has no scalar values or related
            // objects.
            WGWPX wGWPX = new WGWPX();
            wGWPX.WWX_PK = wWX_PK;
            return wGWPX;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// EntityKeyProperty=true marks this as the entity key. IsNullable=false matches the
        /// non-nullable Guid type. Changing the key of an entity that is already tracked is
        /// generally rejected by the framework, so set it before attaching.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WWX_PK
        {
            get
            {
                return _WWX_PK;
            }
            set
            {
                // Unlike the other setters, the key setter skips notifications when the value is
                // unchanged. Assigning the same Guid twice raises nothing, while assigning a
                // different Guid raises both the changing and changed events.
                if (_WWX_PK != value)
                {
                    ReportPropertyChanging("WWX_PK");
                    // The non-nullable Guid overload of SetValidValue has no null case to check
                    // here; it just returns the value to store.
                    _WWX_PK = StructuralObject.SetValidValue(value, "WWX_PK");
                    ReportPropertyChanged("WWX_PK");
                }
            }
        }
        private global::System.Guid _WWX_PK;
        /// <summary>
        /// Backing field for WWX_WorkGroup_REF, declared ahead of its property. The position of a
        /// field has no effect on behaviour.
        /// </summary>
        private global::System.Guid? _WWX_WorkGroup_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Guid? WWX_WorkGroup_REF
        {
            get
            {
                return _WWX_WorkGroup_REF;
            }
            set
            {
                // This setter raises notifications even when the new value equals the old one. For
                // a tracked entity, that can mark the property as modified. Nothing in this class
                // copies between this value and the WORKGROUP navigation property.
                ReportPropertyChanging("WWX_WorkGroup_REF");
                _WWX_WorkGroup_REF = StructuralObject.SetValidValue(value, "WWX_WorkGroup_REF");
                ReportPropertyChanged("WWX_WorkGroup_REF");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Guid? WWX_WorkProc_REF
        {
            get
            {
                return _WWX_WorkProc_REF;
            }
            set
            {
                // Works like WWX_WorkGroup_REF. Nothing in this class ties this value to the
                // WORKPROC navigation property, so code that sets one should not expect the other
                // to change here.
                ReportPropertyChanging("WWX_WorkProc_REF");
                _WWX_WorkProc_REF = StructuralObject.SetValidValue(value, "WWX_WorkProc_REF");
                ReportPropertyChanged("WWX_WorkProc_REF");
            }
        }
        private global::System.Guid? _WWX_WorkProc_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WWX_WorkGroup
        {
            get
            {
                return _WWX_WorkGroup;
            }
            set
            {
                ReportPropertyChanging("WWX_WorkGroup");
                // The true argument tells SetValidValue that null is allowed, matching
                // IsNullable=true on the attribute. With false, a null string would be rejected
                // with an exception.
                _WWX_WorkGroup = StructuralObject.SetValidValue(value, true, "WWX_WorkGroup");
                ReportPropertyChanged("WWX_WorkGroup");
            }
        }
        private global::System.String _WWX_WorkGroup;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WWX_WorkProc
        {
            get
            {
                return _WWX_WorkProc;
            }
            set
            {
                ReportPropertyChanging("WWX_WorkProc");
                _WWX_WorkProc = StructuralObject.SetValidValue(value, true, "WWX_WorkProc");
                ReportPropertyChanged("WWX_WorkProc");
            }
        }
        private global::System.String _WWX_WorkProc;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WWX_Login
        {
            get
            {
                return _WWX_Login;
            }
            set
            {
                ReportPropertyChanging("WWX_Login");
                // Like every string member here, this is nullable and is stored as given. No
                // trimming or length check is applied in this class.
                _WWX_Login = StructuralObject.SetValidValue(value, true, "WWX_Login");
                ReportPropertyChanged("WWX_Login");
            }
        }
        private global::System.String _WWX_Login;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WWX_ExportType
        {
            get
            {
                return _WWX_ExportType;
            }
            set
            {
                ReportPropertyChanging("WWX_ExportType");
                _WWX_ExportType = StructuralObject.SetValidValue(value, true, "WWX_ExportType");
                ReportPropertyChanged("WWX_ExportType");
            }
        }
        private global::System.String _WWX_ExportType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WWX_ExportHost
        {
            get
            {
                return _WWX_ExportHost;
            }
            set
            {
                ReportPropertyChanging("WWX_ExportHost");
                _WWX_ExportHost = StructuralObject.SetValidValue(value, true, "WWX_ExportHost");
                ReportPropertyChanged("WWX_ExportHost");
            }
        }
        private global::System.String _WWX_ExportHost;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WWX_ExportFolder
        {
            get
            {
                return _WWX_ExportFolder;
            }
            set
            {
                ReportPropertyChanging("WWX_ExportFolder");
                _WWX_ExportFolder = StructuralObject.SetValidValue(value, true, "WWX_ExportFolder");
                ReportPropertyChanged("WWX_ExportFolder");
            }
        }
        private global::System.String _WWX_ExportFolder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WWX_ExportUser
        {
            get
            {
                return _WWX_ExportUser;
            }
            set
            {
                ReportPropertyChanging("WWX_ExportUser");
                _WWX_ExportUser = StructuralObject.SetValidValue(value, true, "WWX_ExportUser");
                ReportPropertyChanged("WWX_ExportUser");
            }
        }
        private global::System.String _WWX_ExportUser;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WWX_ExportPassword
        {
            get
            {
                return _WWX_ExportPassword;
            }
            set
            {
                ReportPropertyChanging("WWX_ExportPassword");
                // This value is held in plain form and, through DataMemberAttribute, is included
                // when the entity is serialized by the data contract serializer, like every other
                // scalar here.
                _WWX_ExportPassword = StructuralObject.SetValidValue(value, true, "WWX_ExportPassword");
                ReportPropertyChanged("WWX_ExportPassword");
            }
        }
        private global::System.String _WWX_ExportPassword;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WWX_MessageType
        {
            get
            {
                return _WWX_MessageType;
            }
            set
            {
                ReportPropertyChanging("WWX_MessageType");
                _WWX_MessageType = StructuralObject.SetValidValue(value, true, "WWX_MessageType");
                ReportPropertyChanged("WWX_MessageType");
            }
        }
        private global::System.String _WWX_MessageType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WWX_MessageReceiver
        {
            get
            {
                return _WWX_MessageReceiver;
            }
            set
            {
                ReportPropertyChanging("WWX_MessageReceiver");
                _WWX_MessageReceiver = StructuralObject.SetValidValue(value, true, "WWX_MessageReceiver");
                ReportPropertyChanged("WWX_MessageReceiver");
            }
        }
        private global::System.String _WWX_MessageReceiver;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WWX_PlanName
        {
            get
            {
                return _WWX_PlanName;
            }
            set
            {
                ReportPropertyChanging("WWX_PlanName");
                _WWX_PlanName = StructuralObject.SetValidValue(value, true, "WWX_PlanName");
                ReportPropertyChanged("WWX_PlanName");
            }
        }
        private global::System.String _WWX_PlanName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Int32? WWX_SortOrder
        {
            get
            {
                return _WWX_SortOrder;
            }
            set
            {
                ReportPropertyChanging("WWX_SortOrder");
                // The nullable Int32 overload lets null through unchanged. Any ordering built on
                // this value has to decide where null rows fall.
                _WWX_SortOrder = StructuralObject.SetValidValue(value, "WWX_SortOrder");
                ReportPropertyChanged("WWX_SortOrder");
            }
        }
        private global::System.Int32? _WWX_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Decimal? WWX_SysData
        {
            get
            {
                return _WWX_SysData;
            }
            set
            {
                ReportPropertyChanging("WWX_SysData");
                // Uses the nullable Decimal overload, so null and any decimal value are stored as
                // given.
                _WWX_SysData = StructuralObject.SetValidValue(value, "WWX_SysData");
                ReportPropertyChanged("WWX_SysData");
            }
        }
        private global::System.Decimal? _WWX_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.DateTime? WWX_Deleted
        {
            get
            {
                return _WWX_Deleted;
            }
            set
            {
                // A nullable DateTime. A null value and a set timestamp are stored the same way,
                // and this class gives neither any extra meaning.
                ReportPropertyChanging("WWX_Deleted");
                _WWX_Deleted = StructuralObject.SetValidValue(value, "WWX_Deleted");
                ReportPropertyChanged("WWX_Deleted");
            }
        }
        private global::System.DateTime? _WWX_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.DateTime? WWX_TimeStamp
        {
            get
            {
                return _WWX_TimeStamp;
            }
            set
            {
                // Stored like WWX_Deleted. Nothing in this class fills the value in automatically,
                // so callers must set it themselves.
                ReportPropertyChanging("WWX_TimeStamp");
                _WWX_TimeStamp = StructuralObject.SetValidValue(value, "WWX_TimeStamp");
                ReportPropertyChanged("WWX_TimeStamp");
            }
        }
        private global::System.DateTime? _WWX_TimeStamp;
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related WORKGROUP out of XML and SOAP serialization.
        /// DataMemberAttribute still includes it for the data contract serializer, where
        /// IsReference on the class preserves shared references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_WGWPX_WORKGROUP", "WORKGROUP")]
        public WORKGROUP WORKGROUP
        {
            get
            {
                // Returns the Value of the EntityReference for the FK_WGWPX_WORKGROUP
                // relationship. This is null when no related object is present in the relationship
                // state, for example when it has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WORKGROUP>("WCMETAModel.FK_WGWPX_WORKGROUP", "WORKGROUP").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WORKGROUP>("WCMETAModel.FK_WGWPX_WORKGROUP", "WORKGROUP").Value = value;
            }
        }
    
        /// <summary>
        /// The Reference property exposes the EntityReference itself, so callers can load it or
        /// inspect its state. BrowsableAttribute(false) hides it from designers and property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<WORKGROUP> WORKGROUPReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WORKGROUP>("WCMETAModel.FK_WGWPX_WORKGROUP", "WORKGROUP");
            }
            set
            {
                // A null assignment is skipped, so the existing reference object stays in place. A
                // non-null reference is handed to InitializeRelatedReference, which lets a
                // serializer restore the relationship on a deserialized entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WORKGROUP>("WCMETAModel.FK_WGWPX_WORKGROUP", "WORKGROUP", value);
                }
            }
        }

        /// <summary>
        /// Mirrors WORKGROUP but goes through the FK_WGWPX_WORKPROC relationship. It is also
        /// excluded from XML and SOAP serialization but kept for the data contract serializer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_WGWPX_WORKPROC", "WORKPROC")]
        public WORKPROC WORKPROC
        {
            get
            {
                // Reads the related WORKPROC from the relationship manager rather than from a
                // field. A related object that has not been loaded comes back as null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WORKPROC>("WCMETAModel.FK_WGWPX_WORKPROC", "WORKPROC").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WORKPROC>("WCMETAModel.FK_WGWPX_WORKPROC", "WORKPROC").Value = value;
            }
        }
    
        /// <summary>
        /// Exposes the EntityReference for WORKPROC and is hidden from designers in the same way as
        /// WORKGROUPReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<WORKPROC> WORKPROCReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WORKPROC>("WCMETAModel.FK_WGWPX_WORKPROC", "WORKPROC");
            }
            set
            {
                // As with WORKGROUPReference, a null assignment is ignored rather than clearing
                // the reference. Only a non-null reference reaches InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WORKPROC>("WCMETAModel.FK_WGWPX_WORKPROC", "WORKPROC", value);
                }
            }
        }

        #endregion

    }
    
    #endregion
    
}
