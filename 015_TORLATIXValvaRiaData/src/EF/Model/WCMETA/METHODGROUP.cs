// Entity Framework entity class of the WCMETA model (table METHODGROUP), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="METHODGROUP")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class METHODGROUP : EntityObject
    {
        /// <summary>
        /// MG_PK is the entity key and the only member here declared non-nullable. Every other
        /// scalar may hold null. The context tracks at most one METHODGROUP per MG_PK value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MG_PK
        {
            get { return _MG_PK; }
            set
            {
                // The guard skips same-value assignments. Re-setting the key on a tracked group
                // therefore neither marks it modified nor triggers Entity Framework's refusal to
                // change the key of an attached entity.
                if (_MG_PK != value)
                {
                    ReportPropertyChanging("MG_PK");
                    // SetValidValue returns the Guid unchanged, so the field always ends up
                    // holding exactly the assigned key.
                    _MG_PK = StructuralObject.SetValidValue(value, "MG_PK");
                    ReportPropertyChanged("MG_PK");
                }
            }
        }
        private global::System.Guid _MG_PK;

        /// <summary>
        /// MG_Rehab_FK is an ordinary nullable Guid scalar. The REHABILITATION navigation property
        /// below goes through the association FK_METHODGROUP_REHABILITATION instead. No code in
        /// this class copies values between the two, so any syncing is left to Entity Framework.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MG_Rehab_FK
        {
            get { return _MG_Rehab_FK; }
            set
            {
                {
                    ReportPropertyChanging("MG_Rehab_FK");
                    // A null MG_Rehab_FK is accepted and stored as null.
                    _MG_Rehab_FK = StructuralObject.SetValidValue(value, "MG_Rehab_FK");
                    ReportPropertyChanged("MG_Rehab_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _MG_Rehab_FK;

        /// <summary>
        /// MG_MethodGroup_REF has no navigation property in this class. Nothing here loads,
        /// resolves or checks the value it holds, so callers must look up whatever it refers to
        /// themselves.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MG_MethodGroup_REF
        {
            get { return _MG_MethodGroup_REF; }
            set
            {
                {
                    ReportPropertyChanging("MG_MethodGroup_REF");
                    // Every assignment raises both notifications, even with an unchanged value, so
                    // a tracked group is marked modified each time this setter runs.
                    _MG_MethodGroup_REF = StructuralObject.SetValidValue(value, "MG_MethodGroup_REF");
                    ReportPropertyChanged("MG_MethodGroup_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MG_MethodGroup_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MG_Key
        {
            get { return _MG_Key; }
            set
            {
                {
                    ReportPropertyChanging("MG_Key");
                    // Every string column in this class passes true to SetValidValue, so null is
                    // always accepted. No length limit is checked here, so an overlong string
                    // fails only when the store rejects it.
                    _MG_Key = StructuralObject.SetValidValue(value, true, "MG_Key");
                    ReportPropertyChanged("MG_Key");
                }
            }
        }
        private global::System.String _MG_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MG_Type
        {
            get { return _MG_Type; }
            set
            {
                {
                    ReportPropertyChanging("MG_Type");
                    // MG_Type is stored as the caller's raw string. Nothing in this class
                    // restricts it to a set of values.
                    _MG_Type = StructuralObject.SetValidValue(value, true, "MG_Type");
                    ReportPropertyChanged("MG_Type");
                }
            }
        }
        private global::System.String _MG_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MG_CostType
        {
            get { return _MG_CostType; }
            set
            {
                {
                    ReportPropertyChanging("MG_CostType");
                    _MG_CostType = StructuralObject.SetValidValue(value, true, "MG_CostType");
                    ReportPropertyChanged("MG_CostType");
                }
            }
        }
        private global::System.String _MG_CostType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MG_EvalGroup
        {
            get { return _MG_EvalGroup; }
            set
            {
                {
                    ReportPropertyChanging("MG_EvalGroup");
                    _MG_EvalGroup = StructuralObject.SetValidValue(value, true, "MG_EvalGroup");
                    ReportPropertyChanged("MG_EvalGroup");
                }
            }
        }
        private global::System.String _MG_EvalGroup;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MG_DefectGroup
        {
            get { return _MG_DefectGroup; }
            set
            {
                {
                    ReportPropertyChanging("MG_DefectGroup");
                    _MG_DefectGroup = StructuralObject.SetValidValue(value, true, "MG_DefectGroup");
                    ReportPropertyChanged("MG_DefectGroup");
                }
            }
        }
        private global::System.String _MG_DefectGroup;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MG_Number
        {
            get { return _MG_Number; }
            set
            {
                {
                    ReportPropertyChanging("MG_Number");
                    // Nullable Int32 columns such as MG_Number keep null distinct from 0.
                    _MG_Number = StructuralObject.SetValidValue(value, "MG_Number");
                    ReportPropertyChanged("MG_Number");
                }
            }
        }
        private Nullable<global::System.Int32> _MG_Number;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MG_Position
        {
            get { return _MG_Position; }
            set
            {
                {
                    ReportPropertyChanging("MG_Position");
                    // MG_Position is a string, unlike the Int32 MG_Number and MG_SortOrder, so
                    // ordering by it compares text rather than numbers.
                    _MG_Position = StructuralObject.SetValidValue(value, true, "MG_Position");
                    ReportPropertyChanged("MG_Position");
                }
            }
        }
        private global::System.String _MG_Position;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MG_Text1
        {
            get { return _MG_Text1; }
            set
            {
                {
                    ReportPropertyChanging("MG_Text1");
                    _MG_Text1 = StructuralObject.SetValidValue(value, true, "MG_Text1");
                    ReportPropertyChanged("MG_Text1");
                }
            }
        }
        private global::System.String _MG_Text1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MG_Text2
        {
            get { return _MG_Text2; }
            set
            {
                {
                    ReportPropertyChanging("MG_Text2");
                    _MG_Text2 = StructuralObject.SetValidValue(value, true, "MG_Text2");
                    ReportPropertyChanged("MG_Text2");
                }
            }
        }
        private global::System.String _MG_Text2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MG_Text3
        {
            get { return _MG_Text3; }
            set
            {
                {
                    ReportPropertyChanging("MG_Text3");
                    _MG_Text3 = StructuralObject.SetValidValue(value, true, "MG_Text3");
                    ReportPropertyChanged("MG_Text3");
                }
            }
        }
        private global::System.String _MG_Text3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MG_Lifetime
        {
            get { return _MG_Lifetime; }
            set
            {
                {
                    ReportPropertyChanging("MG_Lifetime");
                    // For a decimal, SetValidValue does no precision or scale check. Any rounding
                    // or rejection happens only when the value reaches the store.
                    _MG_Lifetime = StructuralObject.SetValidValue(value, "MG_Lifetime");
                    ReportPropertyChanged("MG_Lifetime");
                }
            }
        }
        private Nullable<global::System.Decimal> _MG_Lifetime;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MG_Level
        {
            get { return _MG_Level; }
            set
            {
                {
                    ReportPropertyChanging("MG_Level");
                    _MG_Level = StructuralObject.SetValidValue(value, "MG_Level");
                    ReportPropertyChanged("MG_Level");
                }
            }
        }
        private Nullable<global::System.Int32> _MG_Level;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MG_Standard
        {
            get { return _MG_Standard; }
            set
            {
                {
                    ReportPropertyChanging("MG_Standard");
                    _MG_Standard = StructuralObject.SetValidValue(value, true, "MG_Standard");
                    ReportPropertyChanged("MG_Standard");
                }
            }
        }
        private global::System.String _MG_Standard;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MG_Color
        {
            get { return _MG_Color; }
            set
            {
                {
                    ReportPropertyChanging("MG_Color");
                    // The Int32 in MG_Color is stored exactly as assigned. This class neither
                    // interprets it nor limits its range.
                    _MG_Color = StructuralObject.SetValidValue(value, "MG_Color");
                    ReportPropertyChanged("MG_Color");
                }
            }
        }
        private Nullable<global::System.Int32> _MG_Color;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MG_Symbol
        {
            get { return _MG_Symbol; }
            set
            {
                {
                    ReportPropertyChanging("MG_Symbol");
                    _MG_Symbol = StructuralObject.SetValidValue(value, true, "MG_Symbol");
                    ReportPropertyChanged("MG_Symbol");
                }
            }
        }
        private global::System.String _MG_Symbol;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MG_Memo
        {
            get { return _MG_Memo; }
            set
            {
                {
                    ReportPropertyChanging("MG_Memo");
                    _MG_Memo = StructuralObject.SetValidValue(value, true, "MG_Memo");
                    ReportPropertyChanged("MG_Memo");
                }
            }
        }
        private global::System.String _MG_Memo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MG_SmDgX_REF
        {
            // Like MG_MethodGroup_REF, MG_SmDgX_REF is a bare nullable Guid with no navigation
            // property, so nothing here follows it to another entity.
            get { return _MG_SmDgX_REF; }
            set
            {
                {
                    ReportPropertyChanging("MG_SmDgX_REF");
                    _MG_SmDgX_REF = StructuralObject.SetValidValue(value, "MG_SmDgX_REF");
                    ReportPropertyChanged("MG_SmDgX_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MG_SmDgX_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MG_SortOrder
        {
            get { return _MG_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("MG_SortOrder");
                    // MG_SortOrder is only a stored number. The EntityCollection properties below
                    // keep their own order and do not sort by it.
                    _MG_SortOrder = StructuralObject.SetValidValue(value, "MG_SortOrder");
                    ReportPropertyChanged("MG_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _MG_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MG_SysData
        {
            get { return _MG_SysData; }
            set
            {
                {
                    ReportPropertyChanging("MG_SysData");
                    // MG_SysData is a nullable decimal, stored as assigned with the same lack of
                    // scale checking as MG_Lifetime.
                    _MG_SysData = StructuralObject.SetValidValue(value, "MG_SysData");
                    ReportPropertyChanged("MG_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _MG_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MG_Deleted
        {
            get { return _MG_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("MG_Deleted");
                    // Assigning MG_Deleted only updates this column. Nothing in this class hides,
                    // detaches or deletes the group or its related rows because of it.
                    _MG_Deleted = StructuralObject.SetValidValue(value, "MG_Deleted");
                    ReportPropertyChanged("MG_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _MG_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MG_TimeStamp
        {
            get { return _MG_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("MG_TimeStamp");
                    _MG_TimeStamp = StructuralObject.SetValidValue(value, "MG_TimeStamp");
                    ReportPropertyChanged("MG_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _MG_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the XML and SOAP serializers out of the navigation graph,
        /// while DataMember includes it for DataContractSerializer. With IsReference=true on the
        /// class, that serializer writes repeated objects as references, so the cycles METHODGROUP
        /// to MGMGX to METHODGROUP terminate.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_METHODGROUP_REHABILITATION", "REHABILITATION")]
        public REHABILITATION REHABILITATION
        {
            // The getter returns the Value of the EntityReference for this association. It is null
            // when no related REHABILITATION is available to the context.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<REHABILITATION>("WCMETAModel.FK_METHODGROUP_REHABILITATION", "REHABILITATION").Value; }
            // Setting Value changes the relationship in the state manager. Assigning null removes
            // this group's relationship to its REHABILITATION.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<REHABILITATION>("WCMETAModel.FK_METHODGROUP_REHABILITATION", "REHABILITATION").Value = value; }
        }

        /// <summary>
        /// Browsable(false) hides this property from designers and property grids. It exposes the
        /// EntityReference itself, whose Load, IsLoaded and EntityKey members let callers load or
        /// inspect the relation without touching REHABILITATION.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<REHABILITATION> REHABILITATIONReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<REHABILITATION>("WCMETAModel.FK_METHODGROUP_REHABILITATION", "REHABILITATION"); }
            set
            {
                // A null assignment is ignored, so a deserializer passing null cannot drop the
                // existing reference. A non-null value is installed through
                // InitializeRelatedReference rather than by setting Value.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<REHABILITATION>("WCMETAModel.FK_METHODGROUP_REHABILITATION", "REHABILITATION", value);
                }
            }
        }

        /// <summary>
        /// MGMGX uses the association FK_MGMGX_MMX_Child_FK, the same one MGMGX.METHODGROUP
        /// navigates. A link row therefore appears in this collection on the group that its
        /// METHODGROUP property points to.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_MGMGX_MMX_Child_FK", "MGMGX")]
        public EntityCollection<MGMGX> MGMGX
        {
            // GetRelatedCollection hands back the relationship manager's own collection for this
            // association and creates it on first use. Callers add to or remove from it rather
            // than replace it, and each change alters the relationship.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MGMGX>("WCMETAModel.FK_MGMGX_MMX_Child_FK", "MGMGX"); }
            set
            {
                // Null is skipped here as well. Only a non-null collection, such as one produced
                // by deserialization, is wired in through InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MGMGX>("WCMETAModel.FK_MGMGX_MMX_Child_FK", "MGMGX", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_MGMGX_MMX_Parent_FK", "MGMGX")]
        public EntityCollection<MGMGX> MGMGX1
        {
            // MGMGX1 uses FK_MGMGX_MMX_Parent_FK, the association of MGMGX.METHODGROUP1. The two
            // collections are told apart only by the association name in these strings, not by the
            // property names.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MGMGX>("WCMETAModel.FK_MGMGX_MMX_Parent_FK", "MGMGX"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MGMGX>("WCMETAModel.FK_MGMGX_MMX_Parent_FK", "MGMGX", value);
                }
            }
        }

        /// <summary>
        /// MGSMX is the collection end of the association FK_MGSMX_METHODGROUP. It follows the same
        /// get and set pattern as the MGMGX collections.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_MGSMX_METHODGROUP", "MGSMX")]
        public EntityCollection<MGSMX> MGSMX
        {
            // The association and role strings must match the model exactly. A mismatch compiles
            // but fails when the relationship manager is first asked for this end.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MGSMX>("WCMETAModel.FK_MGSMX_METHODGROUP", "MGSMX"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MGSMX>("WCMETAModel.FK_MGSMX_METHODGROUP", "MGSMX", value);
                }
            }
        }
    }
}
