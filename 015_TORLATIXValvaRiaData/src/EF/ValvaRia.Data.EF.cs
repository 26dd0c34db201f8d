/*
 * Defines two Entity Framework entity classes, each a link row that ties a workgroup to one piece
 * of equipment or to one operator. Each row has a Guid key, two required Guid foreign keys, and
 * optional type, sort order, decimal data and timestamp columns. Every scalar setter reports the
 * change before and after storing the value, so an attached ObjectContext's change tracker records
 * each write. The navigation properties store nothing themselves and read and write through the
 * RelationshipManager, using the association names of the WCMETAModel. The static Create methods
 * fill in only the three required Guids, and callers assign the optional columns afterwards.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Maps to the WGEQX entity type in the WCMETAModel namespace. IsReference=true makes
    /// DataContract serialization keep object identity, so the cycles that navigation properties
    /// can form are written as references instead of recursing without end.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="WGEQX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class WGEQX : EntityObject
    {
        /// <summary>
        /// Assigns through the public setters, so each required value passes the same validation
        /// and change reporting as a later edit. WGEQX_Type, WGEQX_SortOrder, WGEQX_SysData and
        /// WGEQX_TimeStamp stay null until set.
        /// </summary>
        public static WGEQX CreateWGEQX(global::System.Guid wGEQX_PK, global::System.Guid wGEQX_WorkGroup_FK, global::System.Guid wGEQX_Equipment_FK)
        {
            WGEQX wGEQX = new WGEQX();
            wGEQX.WGEQX_PK = wGEQX_PK;
            wGEQX.WGEQX_WorkGroup_FK = wGEQX_WorkGroup_FK;
            wGEQX.WGEQX_Equipment_FK = wGEQX_Equipment_FK;
            return wGEQX;
        }
        /// <summary>
        /// The entity key: EntityKeyProperty=true makes this Guid the identity the context uses to
        /// track the object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WGEQX_PK
        {
            get
            {
                return _WGEQX_PK;
            }
            set
            {
                // Only the key setter compares first, so assigning the same key again skips the
                // changing/changed reports and any tracking checks tied to key members.
                if (_WGEQX_PK != value)
                {
                    ReportPropertyChanging("WGEQX_PK");
                    // For a non-nullable Guid, SetValidValue returns the value as given, because a
                    // struct cannot be null.
                    _WGEQX_PK = StructuralObject.SetValidValue(value, "WGEQX_PK");
                    ReportPropertyChanged("WGEQX_PK");
                }
            }
        }
        private global::System.Guid _WGEQX_PK;
        
        /// <summary>
        /// Required link to the workgroup. It is non-nullable, so an unset value is Guid.Empty and
        /// not null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WGEQX_WorkGroup_FK
        {
            get
            {
                return _WGEQX_WorkGroup_FK;
            }
            set
            {
                // Unlike the key, non-key setters report a change even when the new value equals
                // the old one, so the tracker may mark the property modified without a real
                // difference.
                ReportPropertyChanging("WGEQX_WorkGroup_FK");
                _WGEQX_WorkGroup_FK = StructuralObject.SetValidValue(value, "WGEQX_WorkGroup_FK");
                ReportPropertyChanged("WGEQX_WorkGroup_FK");
            }
        }
        private global::System.Guid _WGEQX_WorkGroup_FK;
        
        /// <summary>
        /// Required link to the equipment row, also non-nullable.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WGEQX_Equipment_FK
        {
            get
            {
                return _WGEQX_Equipment_FK;
            }
            set
            {
                ReportPropertyChanging("WGEQX_Equipment_FK");
                _WGEQX_Equipment_FK = StructuralObject.SetValidValue(value, "WGEQX_Equipment_FK");
                ReportPropertyChanged("WGEQX_Equipment_FK");
            }
        }
        private global::System.Guid _WGEQX_Equipment_FK;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WGEQX_Type
        {
            get
            {
                return _WGEQX_Type;
            }
            set
            {
                ReportPropertyChanging("WGEQX_Type");
                // The true argument marks the string as nullable, so null is stored. With false,
                // SetValidValue would reject a null value.
                _WGEQX_Type = StructuralObject.SetValidValue(value, true, "WGEQX_Type");
                ReportPropertyChanged("WGEQX_Type");
            }
        }
        private global::System.String _WGEQX_Type;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> WGEQX_SortOrder
        {
            get
            {
                return _WGEQX_SortOrder;
            }
            set
            {
                ReportPropertyChanging("WGEQX_SortOrder");
                // Null means no sort order is set. The setter applies no range check to the
                // integer.
                _WGEQX_SortOrder = StructuralObject.SetValidValue(value, "WGEQX_SortOrder");
                ReportPropertyChanged("WGEQX_SortOrder");
            }
        }
        private Nullable<global::System.Int32> _WGEQX_SortOrder;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> WGEQX_SysData
        {
            get
            {
                return _WGEQX_SysData;
            }
            set
            {
                ReportPropertyChanging("WGEQX_SysData");
                // A nullable decimal stored as given. The setter places no limit on precision or
                // scale.
                _WGEQX_SysData = StructuralObject.SetValidValue(value, "WGEQX_SysData");
                ReportPropertyChanged("WGEQX_SysData");
            }
        }
        private Nullable<global::System.Decimal> _WGEQX_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> WGEQX_TimeStamp
        {
            get
            {
                return _WGEQX_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("WGEQX_TimeStamp");
                // The timestamp is stored exactly as assigned. The setter does not set or change
                // it, and it does not convert between local and UTC time.
                _WGEQX_TimeStamp = StructuralObject.SetValidValue(value, "WGEQX_TimeStamp");
                ReportPropertyChanged("WGEQX_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _WGEQX_TimeStamp;
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep XML and SOAP serializers from walking into the related
        /// graph, while DataMember still includes the link in DataContract output.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_WGEQX_EQUIPMENT", "EQUIPMENT")]
        public EQUIPMENT EQUIPMENT
        {
            get
            {
                // Returns null when the related equipment has not been loaded or attached, even if
                // WGEQX_Equipment_FK holds a Guid.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQUIPMENT>("WCMETAModel.FK_WGEQX_EQUIPMENT", "EQUIPMENT").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQUIPMENT>("WCMETAModel.FK_WGEQX_EQUIPMENT", "EQUIPMENT").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference object so callers can call Load or read the EntityKey
        /// without fetching the related entity. Browsable(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EQUIPMENT> EQUIPMENTReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQUIPMENT>("WCMETAModel.FK_WGEQX_EQUIPMENT", "EQUIPMENT");
            }
            set
            {
                // A null value is ignored, so a serializer that assigns null leaves the existing
                // reference in place. A non-null value is wired in through
                // InitializeRelatedReference instead of by setting Value.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EQUIPMENT>("WCMETAModel.FK_WGEQX_EQUIPMENT", "EQUIPMENT", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_WGEQX_WORKGROUP", "WORKGROUP")]
        public WORKGROUP WORKGROUP
        {
            get
            {
                // Same lookup pattern as EQUIPMENT, using the FK_WGEQX_WORKGROUP association. The
                // result is null when nothing has been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WORKGROUP>("WCMETAModel.FK_WGEQX_WORKGROUP", "WORKGROUP").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WORKGROUP>("WCMETAModel.FK_WGEQX_WORKGROUP", "WORKGROUP").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<WORKGROUP> WORKGROUPReference
        {
            get
            {
                // Returns the reference object for the workgroup link. Each call goes back to the
                // RelationshipManager.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WORKGROUP>("WCMETAModel.FK_WGEQX_WORKGROUP", "WORKGROUP");
            }
            set
            {
                // The same null guard as EQUIPMENTReference applies, so a null assignment never
                // clears the workgroup link.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WORKGROUP>("WCMETAModel.FK_WGEQX_WORKGROUP", "WORKGROUP", value);
                }
            }
        }
    }
    
    /// <summary>
    /// Has the same structure as WGEQX, but the second foreign key points to an operator instead of
    /// equipment. It maps to entity type WGOPX in WCMETAModel.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="WGOPX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class WGOPX : EntityObject
    {
        /// <summary>
        /// Sets the key and both required foreign keys through their setters. The optional columns
        /// are left null.
        /// </summary>
        public static WGOPX CreateWGOPX(global::System.Guid wGOPX_PK, global::System.Guid wGOPX_WorkGroup_FK, global::System.Guid wGOPX_Operator_FK)
        {
            WGOPX wGOPX = new WGOPX();
            wGOPX.WGOPX_PK = wGOPX_PK;
            wGOPX.WGOPX_WorkGroup_FK = wGOPX_WorkGroup_FK;
            wGOPX.WGOPX_Operator_FK = wGOPX_Operator_FK;
            return wGOPX;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WGOPX_PK
        {
            get
            {
                return _WGOPX_PK;
            }
            set
            {
                // Equality guard on the key, so re-assigning the current Guid produces no change
                // reports.
                if (_WGOPX_PK != value)
                {
                    ReportPropertyChanging("WGOPX_PK");
                    _WGOPX_PK = StructuralObject.SetValidValue(value, "WGOPX_PK");
                    ReportPropertyChanged("WGOPX_PK");
                }
            }
        }
        private global::System.Guid _WGOPX_PK;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WGOPX_WorkGroup_FK
        {
            get
            {
                return _WGOPX_WorkGroup_FK;
            }
            set
            {
                // Reports unconditionally, so even an unchanged workgroup Guid goes through the
                // changing/changed pair.
                ReportPropertyChanging("WGOPX_WorkGroup_FK");
                _WGOPX_WorkGroup_FK = StructuralObject.SetValidValue(value, "WGOPX_WorkGroup_FK");
                ReportPropertyChanged("WGOPX_WorkGroup_FK");
            }
        }
        private global::System.Guid _WGOPX_WorkGroup_FK;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WGOPX_Operator_FK
        {
            get
            {
                return _WGOPX_Operator_FK;
            }
            set
            {
                // Required operator link. It is a non-nullable Guid, so Guid.Empty and not null is
                // what an unset value looks like.
                ReportPropertyChanging("WGOPX_Operator_FK");
                _WGOPX_Operator_FK = StructuralObject.SetValidValue(value, "WGOPX_Operator_FK");
                ReportPropertyChanged("WGOPX_Operator_FK");
            }
        }
        private global::System.Guid _WGOPX_Operator_FK;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WGOPX_Type
        {
            get
            {
                return _WGOPX_Type;
            }
            set
            {
                ReportPropertyChanging("WGOPX_Type");
                // The nullable flag passed as true lets the type string be cleared to null without
                // an exception.
                _WGOPX_Type = StructuralObject.SetValidValue(value, true, "WGOPX_Type");
                ReportPropertyChanged("WGOPX_Type");
            }
        }
        private global::System.String _WGOPX_Type;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> WGOPX_SortOrder
        {
            get
            {
                return _WGOPX_SortOrder;
            }
            set
            {
                ReportPropertyChanging("WGOPX_SortOrder");
                // An optional ordering value. Null means no order is set, and the setter does not
                // check the range.
                _WGOPX_SortOrder = StructuralObject.SetValidValue(value, "WGOPX_SortOrder");
                ReportPropertyChanged("WGOPX_SortOrder");
            }
        }
        private Nullable<global::System.Int32> _WGOPX_SortOrder;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> WGOPX_SysData
        {
            get
            {
                return _WGOPX_SysData;
            }
            set
            {
                ReportPropertyChanging("WGOPX_SysData");
                // Stores the nullable decimal as given, with no range or scale check.
                _WGOPX_SysData = StructuralObject.SetValidValue(value, "WGOPX_SysData");
                ReportPropertyChanged("WGOPX_SysData");
            }
        }
        private Nullable<global::System.Decimal> _WGOPX_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> WGOPX_TimeStamp
        {
            get
            {
                return _WGOPX_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("WGOPX_TimeStamp");
                // The setter writes only what the caller passes and does not stamp the current
                // time.
                _WGOPX_TimeStamp = StructuralObject.SetValidValue(value, "WGOPX_TimeStamp");
                ReportPropertyChanged("WGOPX_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _WGOPX_TimeStamp;
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_WGOPX_OPERATOR", "OPERATOR")]
        public OPERATOR OPERATOR
        {
            get
            {
                // Resolves the operator through the FK_WGOPX_OPERATOR association. Returns null
                // when the operator is not loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OPERATOR>("WCMETAModel.FK_WGOPX_OPERATOR", "OPERATOR").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OPERATOR>("WCMETAModel.FK_WGOPX_OPERATOR", "OPERATOR").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<OPERATOR> OPERATORReference
        {
            get
            {
                // Hands back the EntityReference for the operator link so it can be loaded
                // explicitly or its key inspected.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OPERATOR>("WCMETAModel.FK_WGOPX_OPERATOR", "OPERATOR");
            }
            set
            {
                // Null assignments are dropped, so deserializing a missing reference keeps the
                // current one in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OPERATOR>("WCMETAModel.FK_WGOPX_OPERATOR", "OPERATOR", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_WGOPX_WORKGROUP", "WORKGROUP")]
        public WORKGROUP WORKGROUP
        {
            get
            {
                // Resolves the workgroup through FK_WGOPX_WORKGROUP. This is a different
                // association from the one WGEQX uses, even though both target WORKGROUP.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WORKGROUP>("WCMETAModel.FK_WGOPX_WORKGROUP", "WORKGROUP").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WORKGROUP>("WCMETAModel.FK_WGOPX_WORKGROUP", "WORKGROUP").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<WORKGROUP> WORKGROUPReference
        {
            get
            {
                // Returns the workgroup reference object. Each call goes back to the
                // RelationshipManager.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WORKGROUP>("WCMETAModel.FK_WGOPX_WORKGROUP", "WORKGROUP");
            }
            set
            {
                // Only a non-null reference is passed to InitializeRelatedReference. A null value
                // leaves the relationship untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WORKGROUP>("WCMETAModel.FK_WGOPX_WORKGROUP", "WORKGROUP", value);
                }
            }
        }
    }
}
