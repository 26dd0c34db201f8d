/*
 * Defines an Entity Framework object-context entity mapped to the NODHIST type of the WCUSERModel
 * model, with a Guid key, a required Guid and a required string, and optional text, date, Guid,
 * integer and decimal columns. Every property setter brackets its field write with
 * ReportPropertyChanging and ReportPropertyChanged, so the owning context's change tracker sees
 * the old value before it is replaced. CreateNODHIST fills the three non-nullable members in one
 * call. The NODE and NODEReference properties both reach the NODE end of the FK_NODHIST_NODE
 * relationship through the entity's RelationshipManager.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// IsReference=true makes the data contract serializer keep object identity, so an entity
    /// reachable twice in one graph, for example through NODE and back, is written once and
    /// referenced.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="NODHIST")]
    public class NODHIST : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new NODHIST object.
        /// </summary>
        /// <param name="h_PK">Initial value of the H_PK property.</param>
        /// <param name="h_Node_FK">Initial value of the H_Node_FK property.</param>
        /// <param name="h_Type">Initial value of the H_Type property.</param>
        public static NODHIST CreateNODHIST(global::System.Guid h_PK, global::System.Guid h_Node_FK, global::System.String h_Type)
        {
            // Only the three non-nullable members are set; every nullable member keeps its default
            // of null. The setters run as normal, so a null h_Type throws here instead of at save
            // time.
            NODHIST nODHIST = new NODHIST();
            nODHIST.H_PK = h_PK;
            nODHIST.H_Node_FK = h_Node_FK;
            nODHIST.H_Type = h_Type;
            return nODHIST;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// EntityKeyProperty=true marks this Guid as the entity key that the context uses to
        /// identify the row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid H_PK
        {
            get
            {
                return _H_PK;
            }
            set
            {
                // Unlike the other setters, this one skips the notifications when the value is
                // unchanged. Assigning the same key again therefore raises no events and leaves
                // the tracked state as it was.
                if (_H_PK != value)
                {
                    // Changing must be reported before the field is overwritten so the change
                    // tracker can capture the original value. Changed is reported after the write,
                    // which marks the property as modified.
                    ReportPropertyChanging("H_PK");
                    _H_PK = StructuralObject.SetValidValue(value, "H_PK");
                    ReportPropertyChanged("H_PK");
                }
            }
        }
        private global::System.Guid _H_PK;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid H_Node_FK
        {
            get
            {
                return _H_Node_FK;
            }
            set
            {
                // There is no equality check here, so assigning the current value still raises
                // both notifications.
                ReportPropertyChanging("H_Node_FK");
                // This Guid is only stored as a scalar. Nothing in this setter updates the related
                // NODE reference.
                _H_Node_FK = StructuralObject.SetValidValue(value, "H_Node_FK");
                ReportPropertyChanged("H_Node_FK");
            }
        }
        private global::System.Guid _H_Node_FK;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String H_Type
        {
            get
            {
                return _H_Type;
            }
            set
            {
                ReportPropertyChanging("H_Type");
                // The false argument declares the string non-nullable. The library's SetValidValue
                // throws a ConstraintException on null, so the field is never null after a
                // successful set.
                _H_Type = StructuralObject.SetValidValue(value, false, "H_Type");
                ReportPropertyChanged("H_Type");
            }
        }
        private global::System.String _H_Type;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_ShortText
        {
            get
            {
                return _H_ShortText;
            }
            set
            {
                ReportPropertyChanging("H_ShortText");
                // The true argument allows null, so null is stored as given. The same applies to
                // every other optional string property below.
                _H_ShortText = StructuralObject.SetValidValue(value, true, "H_ShortText");
                ReportPropertyChanged("H_ShortText");
            }
        }
        private global::System.String _H_ShortText;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Status
        {
            get
            {
                return _H_Status;
            }
            set
            {
                ReportPropertyChanging("H_Status");
                _H_Status = StructuralObject.SetValidValue(value, true, "H_Status");
                ReportPropertyChanged("H_Status");
            }
        }
        private global::System.String _H_Status;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> H_EnteringDate
        {
            get
            {
                return _H_EnteringDate;
            }
            set
            {
                ReportPropertyChanging("H_EnteringDate");
                // Nullable value types go through the overload without a nullability flag, because
                // null is already a valid value of the property type.
                _H_EnteringDate = StructuralObject.SetValidValue(value, "H_EnteringDate");
                ReportPropertyChanged("H_EnteringDate");
            }
        }
        private Nullable<global::System.DateTime> _H_EnteringDate;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_PersonEntering
        {
            get
            {
                return _H_PersonEntering;
            }
            set
            {
                ReportPropertyChanging("H_PersonEntering");
                _H_PersonEntering = StructuralObject.SetValidValue(value, true, "H_PersonEntering");
                ReportPropertyChanged("H_PersonEntering");
            }
        }
        private global::System.String _H_PersonEntering;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Concerning
        {
            get
            {
                return _H_Concerning;
            }
            set
            {
                ReportPropertyChanging("H_Concerning");
                _H_Concerning = StructuralObject.SetValidValue(value, true, "H_Concerning");
                ReportPropertyChanged("H_Concerning");
            }
        }
        private global::System.String _H_Concerning;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Responsible
        {
            get
            {
                return _H_Responsible;
            }
            set
            {
                ReportPropertyChanging("H_Responsible");
                _H_Responsible = StructuralObject.SetValidValue(value, true, "H_Responsible");
                ReportPropertyChanged("H_Responsible");
            }
        }
        private global::System.String _H_Responsible;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> H_Contact_REF
        {
            get
            {
                return _H_Contact_REF;
            }
            set
            {
                ReportPropertyChanging("H_Contact_REF");
                // This optional Guid is only a scalar value. No navigation property in this class
                // is tied to it.
                _H_Contact_REF = StructuralObject.SetValidValue(value, "H_Contact_REF");
                ReportPropertyChanged("H_Contact_REF");
            }
        }
        private Nullable<global::System.Guid> _H_Contact_REF;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Memo
        {
            get
            {
                return _H_Memo;
            }
            set
            {
                ReportPropertyChanging("H_Memo");
                _H_Memo = StructuralObject.SetValidValue(value, true, "H_Memo");
                ReportPropertyChanged("H_Memo");
            }
        }
        private global::System.String _H_Memo;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> H_ValidThrough
        {
            get
            {
                return _H_ValidThrough;
            }
            set
            {
                ReportPropertyChanging("H_ValidThrough");
                _H_ValidThrough = StructuralObject.SetValidValue(value, "H_ValidThrough");
                ReportPropertyChanged("H_ValidThrough");
            }
        }
        private Nullable<global::System.DateTime> _H_ValidThrough;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> H_SortOrder
        {
            get
            {
                return _H_SortOrder;
            }
            set
            {
                ReportPropertyChanging("H_SortOrder");
                // Null means no value is stored, and it stays distinct from 0.
                _H_SortOrder = StructuralObject.SetValidValue(value, "H_SortOrder");
                ReportPropertyChanged("H_SortOrder");
            }
        }
        private Nullable<global::System.Int32> _H_SortOrder;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> H_SysData
        {
            get
            {
                return _H_SysData;
            }
            set
            {
                ReportPropertyChanging("H_SysData");
                _H_SysData = StructuralObject.SetValidValue(value, "H_SysData");
                ReportPropertyChanged("H_SysData");
            }
        }
        private Nullable<global::System.Decimal> _H_SysData;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> H_Deleted
        {
            get
            {
                return _H_Deleted;
            }
            set
            {
                ReportPropertyChanging("H_Deleted");
                _H_Deleted = StructuralObject.SetValidValue(value, "H_Deleted");
                ReportPropertyChanged("H_Deleted");
            }
        }
        private Nullable<global::System.DateTime> _H_Deleted;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> H_TimeStamp
        {
            get
            {
                return _H_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("H_TimeStamp");
                _H_TimeStamp = StructuralObject.SetValidValue(value, "H_TimeStamp");
                ReportPropertyChanged("H_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _H_TimeStamp;

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related NODE out of XML and SOAP serialization.
        /// DataMember still includes it in data contract serialization, where IsReference handles
        /// cycles.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODHIST_NODE", "NODE")]
        public NODE NODE
        {
            get
            {
                // This returns Value of the reference object that NODEReference also returns. The
                // result is null when no NODE is related or the related NODE has not been loaded
                // into the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODHIST_NODE", "NODE").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODHIST_NODE", "NODE").Value = value;
            }
        }
        /// <summary>
        /// Browsable(false) hides the raw reference object from designer property grids. Code
        /// should normally use NODE for the related entity.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NODE> NODEReference
        {
            get
            {
                // Both properties ask the RelationshipManager for the same relationship name and
                // end, so NODE and NODEReference see the same related NODE.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODHIST_NODE", "NODE");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place. A
                // non-null reference is attached to this entity's relationship manager through
                // InitializeRelatedReference instead of being copied value by value.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODE>("WCUSERModel.FK_NODHIST_NODE", "NODE", value);
                }
            }
        }

        #endregion

    }
}
