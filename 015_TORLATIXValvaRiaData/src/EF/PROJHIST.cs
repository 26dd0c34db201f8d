/*
 * Defines an Entity Framework ObjectContext-style entity that the "WCUSERModel" conceptual model
 * maps as PROJHIST, with scalar columns and a navigation reference to PROJECT. Each scalar setter
 * brackets its field write with ReportPropertyChanging and ReportPropertyChanged, so the change
 * tracker inherited from EntityObject sees every assignment. StructuralObject.SetValidValue checks
 * each value on the way in, and rejects null for non-nullable strings. The PROJECT link is not
 * stored in a field here; it is read and written through the RelationshipManager under the
 * relationship "WCUSERModel.FK_PROJHIST_PROJECT". The serialization attributes let the same object
 * travel through DataContract serialization as a reference-preserving graph.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="PROJHIST")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class PROJHIST : EntityObject
    {
        /// <summary>
        /// Create a new PROJHIST object.
        /// </summary>
        /// <param name="h_PK">Initial value of the H_PK property.</param>
        /// <param name="h_Project_FK">Initial value of the H_Project_FK property.</param>
        /// <param name="h_Type">Initial value of the H_Type property.</param>
        public static PROJHIST CreatePROJHIST(global::System.Guid h_PK, global::System.Guid h_Project_FK, global::System.String h_Type)
        {
            // The object initializer runs the public setters, so the values pass the same
            // validation and change reporting as later assignments. A null h_Type therefore throws
            // here, because H_Type is non-nullable. The new object is only constructed and is not
            // attached to any context.
            return new PROJHIST {
                H_PK = h_PK, 
                H_Project_FK = h_Project_FK, 
                H_Type = h_Type};
        }
        #region Primitive Properties

        /// <summary>
        /// Backing field for the entity key; it starts as Guid.Empty until H_PK is set.
        /// </summary>
        private global::System.Guid _H_PK;
        /// <summary>
        /// No Metadata Documentation available.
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
                // Equal values skip notification entirely. For example, CreatePROJHIST(Guid.Empty,
                // ...) leaves the field at its default Guid.Empty and raises no change events for
                // the key. Any other Guid goes through the full changing and changed pair.
                if (_H_PK != value)
                {
                    ReportPropertyChanging("H_PK");
                    // For a Guid, SetValidValue has nothing to reject, so the value is stored as
                    // given.
                    _H_PK = StructuralObject.SetValidValue(value, "H_PK");
                    ReportPropertyChanged("H_PK");
                }
            }
        }

        /// <summary>
        /// Non-nullable scalar that stores the project Guid as a column value. It lives beside, and
        /// separately from, the PROJECT navigation reference further down.
        /// </summary>
        private global::System.Guid _H_Project_FK;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid H_Project_FK
        {
            get
            {
                return _H_Project_FK;
            }
            set
            {
                // Unlike H_PK, this setter has no equality check, so assigning the current value
                // still reports a change to the tracker. The same holds for every other scalar
                // setter below.
                ReportPropertyChanging("H_Project_FK");
                _H_Project_FK = StructuralObject.SetValidValue(value, "H_Project_FK");
                ReportPropertyChanged("H_Project_FK");
            }
        }

        /// <summary>
        /// Nullable Guid; null and any Guid value are both accepted unchanged.
        /// </summary>
        private Nullable<global::System.Guid> _H_TechAsst_REF;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> H_TechAsst_REF
        {
            get
            {
                return _H_TechAsst_REF;
            }
            set
            {
                ReportPropertyChanging("H_TechAsst_REF");
                _H_TechAsst_REF = StructuralObject.SetValidValue(value, "H_TechAsst_REF");
                ReportPropertyChanged("H_TechAsst_REF");
            }
        }

        /// <summary>
        /// Backing field for the required string passed to CreatePROJHIST.
        /// </summary>
        private global::System.String _H_Type;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // The false argument marks the property as non-nullable, so assigning null throws.
                // Because the exception is raised after ReportPropertyChanging has already run,
                // ReportPropertyChanged is not reached.
                _H_Type = StructuralObject.SetValidValue(value, false, "H_Type");
                ReportPropertyChanged("H_Type");
            }
        }

        /// <summary>
        /// Nullable string; it is set through the overload that takes the nullability flag.
        /// </summary>
        private global::System.String _H_ShortText;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // The true argument lets null through, so clearing the property is allowed. The
                // same pattern applies to H_Status, H_PersonEntering, H_Concerning, H_Responsible
                // and H_Memo.
                _H_ShortText = StructuralObject.SetValidValue(value, true, "H_ShortText");
                ReportPropertyChanged("H_ShortText");
            }
        }

        private global::System.String _H_Status;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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

        /// <summary>
        /// Nullable DateTime; SetValidValue passes both null and any date through unchanged.
        /// </summary>
        private Nullable<global::System.DateTime> _H_EnteringDate;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                _H_EnteringDate = StructuralObject.SetValidValue(value, "H_EnteringDate");
                ReportPropertyChanged("H_EnteringDate");
            }
        }

        private global::System.String _H_PersonEntering;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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

        private global::System.String _H_Concerning;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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

        private global::System.String _H_Responsible;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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

        /// <summary>
        /// Nullable Guid with the same setter pattern as H_TechAsst_REF.
        /// </summary>
        private Nullable<global::System.Guid> _H_Contact_REF;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                _H_Contact_REF = StructuralObject.SetValidValue(value, "H_Contact_REF");
                ReportPropertyChanged("H_Contact_REF");
            }
        }

        private global::System.String _H_Memo;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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

        private Nullable<global::System.DateTime> _H_ValidThrough;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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

        /// <summary>
        /// Nullable int; any value, including negatives and null, is stored as given.
        /// </summary>
        private Nullable<global::System.Int32> _H_SortOrder;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                _H_SortOrder = StructuralObject.SetValidValue(value, "H_SortOrder");
                ReportPropertyChanged("H_SortOrder");
            }
        }

        /// <summary>
        /// Nullable decimal stored as given, with the usual change reporting.
        /// </summary>
        private Nullable<global::System.Decimal> _H_SysData;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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

        /// <summary>
        /// Nullable DateTime with the same change-tracked setter as the other date fields.
        /// </summary>
        private Nullable<global::System.DateTime> _H_Deleted;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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

        /// <summary>
        /// Last scalar property; it follows the same nullable DateTime pattern.
        /// </summary>
        private Nullable<global::System.DateTime> _H_TimeStamp;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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

        #endregion


        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_PROJHIST_PROJECT", "PROJECT")]
		public PROJECT PROJECT
		{
            // Reads the related PROJECT through the relationship manager rather than a local
            // field. The result can be null if no related entity is set or loaded.
            get
            {
                // The relationship name and role string must match the model metadata exactly, and
                // the same pair is repeated in each accessor in this region. Assigning Value
                // changes the association itself, and the change tracker records that change.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROJECT>("WCUSERModel.FK_PROJHIST_PROJECT", "PROJECT").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROJECT>("WCUSERModel.FK_PROJHIST_PROJECT", "PROJECT").Value = value;
            }
		}
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PROJECT> PROJECTReference
        {
            get
            {
                // Returns the EntityReference wrapper, which lets callers work with the
                // association as an object rather than only with the related PROJECT.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROJECT>("WCUSERModel.FK_PROJHIST_PROJECT", "PROJECT");
            }
            set
            {
                // A null assignment is ignored, so the existing reference stays in place. Only a
                // non-null reference is handed to InitializeRelatedReference, which attaches it
                // under the same relationship and role.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PROJECT>("WCUSERModel.FK_PROJHIST_PROJECT", "PROJECT", value);
                }
            }
        }

        #endregion

    }
}
