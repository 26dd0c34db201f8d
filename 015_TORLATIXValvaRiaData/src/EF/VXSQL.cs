/*
 * Defines an Entity Framework ObjectContext entity (an EntityObject) mapped to type VXSQL in the
 * WCSYSModel model. It holds a Guid key, two nullable Guids, text and date columns, an order
 * number, and references to one VXCFG and one VXTABLE. Every scalar setter places its assignment
 * between ReportPropertyChanging and ReportPropertyChanged, so the context's change tracker sees
 * both the old and the new value. The navigation members keep no fields of their own; they read
 * and write through the RelationshipManager, keyed by association and role names that must match
 * the model. CreateVXSQL fills in the three members the model marks non-nullable.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// IsReference=true makes DataContractSerializer keep object identity, so an entity reached
    /// twice through navigation properties is written once and referenced after that.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="VXSQL")]
    [DataContract(IsReference=true)]
    public class VXSQL : EntityObject
    {
        /// <summary>
        /// Fills only the key and the two non-nullable strings; for example, passing null for
        /// vX_SQL makes the VX_SQL setter throw before any instance is returned.
        /// </summary>
        public static VXSQL CreateVXSQL(System.Guid vX_PK, string vX_Type, string vX_SQL)
        {
            return new VXSQL() { VX_PK = vX_PK, VX_Type = vX_Type, VX_SQL = vX_SQL};
        }

        /// <summary>
        /// EntityKeyProperty=true marks this as the identity the context uses to tell entities
        /// apart.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid VX_PK
        {
            get
            {
                return _VX_PK;
            }
            set
            {
                // Only the key setter skips equal values, so reassigning the same Guid raises no
                // notifications; every other setter reports a change even when the value is the
                // same.
                if (_VX_PK != value)
                {
                    // Changing must come before the field write and Changed after it, so the
                    // tracker can capture the original value first.
                    ReportPropertyChanging("VX_PK");
                    _VX_PK = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("VX_PK");
                }
            }
        }
        private global::System.Guid _VX_PK;
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> VX_Table_FK
        {
            get
            {
                return _VX_Table_FK;
            }
            set
            {
                ReportPropertyChanging("VX_Table_FK");
                // For nullable value types SetValidValue passes the value through, so null here
                // clears the column.
                _VX_Table_FK = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VX_Table_FK");
            }
        }
        private Nullable<global::System.Guid> _VX_Table_FK;
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> VX_Config_FK
        {
            get
            {
                return _VX_Config_FK;
            }
            set
            {
                ReportPropertyChanging("VX_Config_FK");
                _VX_Config_FK = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VX_Config_FK");
            }
        }
        private Nullable<global::System.Guid> _VX_Config_FK;
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string VX_Name
        {
            get
            {
                return _VX_Name;
            }
            set
            {
                ReportPropertyChanging("VX_Name");
                // The true argument allows null, matching IsNullable=true in the attribute above.
                _VX_Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("VX_Name");
            }
        }
        private string _VX_Name;
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> VX_Date
        {
            get
            {
                return _VX_Date;
            }
            set
            {
                ReportPropertyChanging("VX_Date");
                _VX_Date = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VX_Date");
            }
        }
        private Nullable<global::System.DateTime> _VX_Date;
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string VX_Description
        {
            get
            {
                return _VX_Description;
            }
            set
            {
                ReportPropertyChanging("VX_Description");
                _VX_Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("VX_Description");
            }
        }
        private string _VX_Description;
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> VX_CreationOrder
        {
            get
            {
                return _VX_CreationOrder;
            }
            set
            {
                ReportPropertyChanging("VX_CreationOrder");
                _VX_CreationOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VX_CreationOrder");
            }
        }
        private Nullable<int> _VX_CreationOrder;
        
        /// <summary>
        /// VX_Type and VX_SQL are the only strings marked non-nullable, and their setters pass
        /// false to SetValidValue to enforce this.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string VX_Type
        {
            get
            {
                return _VX_Type;
            }
            set
            {
                ReportPropertyChanging("VX_Type");
                // With false, a null value makes SetValidValue throw a ConstraintException after
                // ReportPropertyChanging has run but before the field is written, so the old value
                // stays.
                _VX_Type = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("VX_Type");
            }
        }
        private string _VX_Type;
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string VX_SQL
        {
            get
            {
                return _VX_SQL;
            }
            set
            {
                ReportPropertyChanging("VX_SQL");
                _VX_SQL = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("VX_SQL");
            }
        }
        private string _VX_SQL;
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> VX_TimeStamp
        {
            get
            {
                return _VX_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("VX_TimeStamp");
                _VX_TimeStamp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VX_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _VX_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep XML and SOAP serializers from walking into the related
        /// entity, while DataMember still includes it for DataContract serialization.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCSYSModel", "FK_VXSQL_VXCFG", "VXCFG")]
        public VXCFG VXCFG
        {
            get
            {
                // Returns the reference's current Value; the association name
                // "WCSYSModel.FK_VXSQL_VXCFG" and role "VXCFG" must match the model, or the lookup
                // fails.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VXCFG>("WCSYSModel.FK_VXSQL_VXCFG", "VXCFG").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VXCFG>("WCSYSModel.FK_VXSQL_VXCFG", "VXCFG").Value = value;
            }
        }
        
        /// <summary>
        /// Exposes the EntityReference itself, which gives access to its loading and relationship
        /// state; Browsable(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VXCFG> VXCFGReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VXCFG>("WCSYSModel.FK_VXSQL_VXCFG", "VXCFG");
            }
            set
            {
                // A null assignment is ignored and leaves the existing reference in place; to
                // remove the related entity, set the VXCFG property's Value to null instead.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VXCFG>("WCSYSModel.FK_VXSQL_VXCFG", "VXCFG", value);
                }
            }
        }

        /// <summary>
        /// Works the same way as VXCFG but goes through the FK_VXSQL_VXTABLE association, so the
        /// two relationships are tracked independently.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCSYSModel", "FK_VXSQL_VXTABLE", "VXTABLE")]
        public VXTABLE VXTABLE
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VXTABLE>("WCSYSModel.FK_VXSQL_VXTABLE", "VXTABLE").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VXTABLE>("WCSYSModel.FK_VXSQL_VXTABLE", "VXTABLE").Value = value;
            }
        }
        
        /// <summary>
        /// Reference-level access to the VXTABLE relationship, hidden from designers in the same
        /// way as VXCFGReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VXTABLE> VXTABLEReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VXTABLE>("WCSYSModel.FK_VXSQL_VXTABLE", "VXTABLE");
            }
            set
            {
                // As with VXCFGReference, only a non-null reference is initialized; assigning null
                // changes nothing.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VXTABLE>("WCSYSModel.FK_VXSQL_VXTABLE", "VXTABLE", value);
                }
            }
        }
    }
}
