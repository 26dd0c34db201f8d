/*
 * Maps one GEOAREA row of the WCUSERModel model onto an Entity Framework EntityObject, so an
 * ObjectContext can load, track and save it. Each scalar property keeps its value in a private
 * field, and every setter calls ReportPropertyChanging, stores the value, then calls
 * ReportPropertyChanged; the base class uses this fixed order to record changes. GEA_PK is the
 * only entity key, and CreateGEOAREA fills only that key, so every other column starts as null.
 * Related rows have no fields of their own: JOB, JOBReference and GEOAREAASSET read and write
 * through the RelationshipManager under two named associations. The serialization attributes let
 * instances pass through data contracts while keeping navigation properties out of XML and SOAP
 * output.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.Data.EF
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="GEOAREA")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class GEOAREA : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new GEOAREA object.
        /// </summary>
        /// <param name="gEA_PK">Initial value of the GEA_PK property.</param>
        public static GEOAREA CreateGEOAREA(global::System.Guid gEA_PK)
        {
            // The parameterless constructor leaves every property except the key at its default of
            // null until the caller sets it.
            GEOAREA gEOAREA = new GEOAREA();
            // This assignment goes through the GEA_PK setter rather than the field, so change
            // notifications still run. The field starts as Guid.Empty, so passing Guid.Empty skips
            // the setter body and raises nothing, and the key still ends up Guid.Empty.
            gEOAREA.GEA_PK = gEA_PK;
            // The new object belongs to no context; the context tracks it only after the caller
            // adds or attaches it.
            return gEOAREA;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid GEA_PK
        {
            get
            {
                return _GEA_PK;
            }
            set
            {
                // Only the key setter compares before reporting. Assigning the key its current
                // value sends no notifications, so this is harmless on a tracked entity. A real
                // change goes through change tracking, and Entity Framework does not allow the key
                // of an attached, saved entity to change.
                if (_GEA_PK != value)
                {
                    // This call must come before the field is written, so the change tracker can
                    // capture the value being replaced.
                    ReportPropertyChanging("GEA_PK");
                    // The Guid overload of SetValidValue has no null case to reject, so the value
                    // is stored as given.
                    _GEA_PK = StructuralObject.SetValidValue(value, "GEA_PK");
                    // This call closes the changing/changed pair. The change tracker rejects
                    // ReportPropertyChanged if it arrives without the earlier
                    // ReportPropertyChanging for the same property.
                    ReportPropertyChanged("GEA_PK");
                }
            }
        }
        /// <summary>
        /// This is the backing field for the key. Only the GEA_PK setter writes it, so the stored
        /// key and the tracked state stay in step.
        /// </summary>
        private global::System.Guid _GEA_PK;
        
        /// <summary>
        /// This is a plain nullable Guid. Nothing in this class links it to the JOB navigation
        /// property below, so code that changes one should check how the model maps the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> GEA_Job_REF
        {
            get
            {
                return _GEA_Job_REF;
            }
            set
            {
                // Unlike the key setter, this setter and every later scalar setter raise both
                // notifications on each assignment, even when the new value equals the old one.
                ReportPropertyChanging("GEA_Job_REF");
                // With the nullable Guid overload, null is accepted and stored as null; no other
                // check is made.
                _GEA_Job_REF = StructuralObject.SetValidValue(value, "GEA_Job_REF");
                ReportPropertyChanged("GEA_Job_REF");
            }
        }
        private Nullable<global::System.Guid> _GEA_Job_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GEA_ParcelID
        {
            get
            {
                return _GEA_ParcelID;
            }
            set
            {
                ReportPropertyChanging("GEA_ParcelID");
                // The true argument declares the property nullable, so SetValidValue accepts null
                // here. Passing false would make a null assignment throw a ConstraintException
                // instead of storing it.
                _GEA_ParcelID = StructuralObject.SetValidValue(value, true, "GEA_ParcelID");
                ReportPropertyChanged("GEA_ParcelID");
            }
        }
        private string _GEA_ParcelID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GEA_Number
        {
            get
            {
                return _GEA_Number;
            }
            set
            {
                ReportPropertyChanging("GEA_Number");
                _GEA_Number = StructuralObject.SetValidValue(value, true, "GEA_Number");
                ReportPropertyChanged("GEA_Number");
            }
        }
        private string _GEA_Number;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GEA_StreetName
        {
            get
            {
                return _GEA_StreetName;
            }
            set
            {
                ReportPropertyChanging("GEA_StreetName");
                // Same pattern as the other string columns: the string is stored as given, and the
                // setter does no trimming, casing or format checking.
                _GEA_StreetName = StructuralObject.SetValidValue(value, true, "GEA_StreetName");
                ReportPropertyChanged("GEA_StreetName");
            }
        }
        private string _GEA_StreetName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GEA_Address
        {
            get
            {
                return _GEA_Address;
            }
            set
            {
                ReportPropertyChanging("GEA_Address");
                _GEA_Address = StructuralObject.SetValidValue(value, true, "GEA_Address");
                ReportPropertyChanged("GEA_Address");
            }
        }
        private string _GEA_Address;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GEA_City
        {
            get
            {
                return _GEA_City;
            }
            set
            {
                ReportPropertyChanging("GEA_City");
                _GEA_City = StructuralObject.SetValidValue(value, true, "GEA_City");
                ReportPropertyChanged("GEA_City");
            }
        }
        private string _GEA_City;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GEA_ZipCode
        {
            get
            {
                return _GEA_ZipCode;
            }
            set
            {
                ReportPropertyChanging("GEA_ZipCode");
                // Because this is held as a string rather than a number, leading zeros and any
                // letters are kept exactly as assigned, and no postal format is checked.
                _GEA_ZipCode = StructuralObject.SetValidValue(value, true, "GEA_ZipCode");
                ReportPropertyChanged("GEA_ZipCode");
            }
        }
        private string _GEA_ZipCode;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<long> GEA_MainLineStatus
        {
            // This whole-number column is held as a 64-bit long. Null means no value was stored,
            // which is different from 0.
            get
            {
                return _GEA_MainLineStatus;
            }
            set
            {
                ReportPropertyChanging("GEA_MainLineStatus");
                // The nullable value-type overloads of SetValidValue accept null and return the
                // value unchanged, so no range is enforced here.
                _GEA_MainLineStatus = StructuralObject.SetValidValue(value, "GEA_MainLineStatus");
                ReportPropertyChanged("GEA_MainLineStatus");
            }
        }
        private Nullable<long> _GEA_MainLineStatus;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<long> GEA_LateralStatus
        {
            get
            {
                return _GEA_LateralStatus;
            }
            set
            {
                ReportPropertyChanging("GEA_LateralStatus");
                _GEA_LateralStatus = StructuralObject.SetValidValue(value, "GEA_LateralStatus");
                ReportPropertyChanged("GEA_LateralStatus");
            }
        }
        private Nullable<long> _GEA_LateralStatus;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<long> GEA_StormDrains
        {
            get
            {
                return _GEA_StormDrains;
            }
            set
            {
                ReportPropertyChanging("GEA_StormDrains");
                _GEA_StormDrains = StructuralObject.SetValidValue(value, "GEA_StormDrains");
                ReportPropertyChanged("GEA_StormDrains");
            }
        }
        private Nullable<long> _GEA_StormDrains;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<long> GEA_RearEasement
        {
            get
            {
                return _GEA_RearEasement;
            }
            set
            {
                ReportPropertyChanging("GEA_RearEasement");
                _GEA_RearEasement = StructuralObject.SetValidValue(value, "GEA_RearEasement");
                ReportPropertyChanged("GEA_RearEasement");
            }
        }
        private Nullable<long> _GEA_RearEasement;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<long> GEA_CornerEasement
        {
            get
            {
                return _GEA_CornerEasement;
            }
            set
            {
                ReportPropertyChanging("GEA_CornerEasement");
                _GEA_CornerEasement = StructuralObject.SetValidValue(value, "GEA_CornerEasement");
                ReportPropertyChanged("GEA_CornerEasement");
            }
        }
        private Nullable<long> _GEA_CornerEasement;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GEA_Shape_WKT
        {
            // The shape is stored as plain text. The setter does no parsing or geometry
            // validation, so any string, or null, is kept until save.
            get
            {
                return _GEA_Shape_WKT;
            }
            set
            {
                ReportPropertyChanging("GEA_Shape_WKT");
                _GEA_Shape_WKT = StructuralObject.SetValidValue(value, true, "GEA_Shape_WKT");
                ReportPropertyChanged("GEA_Shape_WKT");
            }
        }
        private string _GEA_Shape_WKT;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> GEA_ApprovedStatus
        {
            // This status uses a 32-bit int, unlike the long-typed status columns above, so values
            // must fit in Int32.
            get
            {
                return _GEA_ApprovedStatus;
            }
            set
            {
                ReportPropertyChanging("GEA_ApprovedStatus");
                _GEA_ApprovedStatus = StructuralObject.SetValidValue(value, "GEA_ApprovedStatus");
                ReportPropertyChanged("GEA_ApprovedStatus");
            }
        }
        private Nullable<int> _GEA_ApprovedStatus;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GEA_ReviewedBy
        {
            get
            {
                return _GEA_ReviewedBy;
            }
            set
            {
                ReportPropertyChanging("GEA_ReviewedBy");
                _GEA_ReviewedBy = StructuralObject.SetValidValue(value, true, "GEA_ReviewedBy");
                ReportPropertyChanged("GEA_ReviewedBy");
            }
        }
        private string _GEA_ReviewedBy;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> GEA_ReviewedDate
        {
            // DateTime values are stored as passed, including their Kind. This class does no
            // conversion between local and universal time.
            get
            {
                return _GEA_ReviewedDate;
            }
            set
            {
                ReportPropertyChanging("GEA_ReviewedDate");
                _GEA_ReviewedDate = StructuralObject.SetValidValue(value, "GEA_ReviewedDate");
                ReportPropertyChanged("GEA_ReviewedDate");
            }
        }
        private Nullable<global::System.DateTime> _GEA_ReviewedDate;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GEA_DispatchComments
        {
            get
            {
                return _GEA_DispatchComments;
            }
            set
            {
                ReportPropertyChanging("GEA_DispatchComments");
                // The setter does not check length. Any maximum size the column has is not
                // enforced here and can only surface when changes are saved.
                _GEA_DispatchComments = StructuralObject.SetValidValue(value, true, "GEA_DispatchComments");
                ReportPropertyChanged("GEA_DispatchComments");
            }
        }
        private string _GEA_DispatchComments;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GEA_DCSComments
        {
            get
            {
                return _GEA_DCSComments;
            }
            set
            {
                ReportPropertyChanging("GEA_DCSComments");
                _GEA_DCSComments = StructuralObject.SetValidValue(value, true, "GEA_DCSComments");
                ReportPropertyChanged("GEA_DCSComments");
            }
        }
        private string _GEA_DCSComments;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GEA_VendorComments
        {
            get
            {
                return _GEA_VendorComments;
            }
            set
            {
                ReportPropertyChanging("GEA_VendorComments");
                _GEA_VendorComments = StructuralObject.SetValidValue(value, true, "GEA_VendorComments");
                ReportPropertyChanged("GEA_VendorComments");
            }
        }
        private string _GEA_VendorComments;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> GEA_InspectionRequired
        {
            get
            {
                return _GEA_InspectionRequired;
            }
            set
            {
                ReportPropertyChanging("GEA_InspectionRequired");
                _GEA_InspectionRequired = StructuralObject.SetValidValue(value, "GEA_InspectionRequired");
                ReportPropertyChanged("GEA_InspectionRequired");
            }
        }
        private Nullable<int> _GEA_InspectionRequired;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> GEA_DCS_ApprovalStatus
        {
            get
            {
                return _GEA_DCS_ApprovalStatus;
            }
            set
            {
                ReportPropertyChanging("GEA_DCS_ApprovalStatus");
                // This setter works like GEA_ApprovedStatus, with its own backing field, so
                // setting one approval status never changes the other.
                _GEA_DCS_ApprovalStatus = StructuralObject.SetValidValue(value, "GEA_DCS_ApprovalStatus");
                ReportPropertyChanged("GEA_DCS_ApprovalStatus");
            }
        }
        private Nullable<int> _GEA_DCS_ApprovalStatus;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GEA_DCS_ReviewedBy
        {
            get
            {
                return _GEA_DCS_ReviewedBy;
            }
            set
            {
                ReportPropertyChanging("GEA_DCS_ReviewedBy");
                _GEA_DCS_ReviewedBy = StructuralObject.SetValidValue(value, true, "GEA_DCS_ReviewedBy");
                ReportPropertyChanged("GEA_DCS_ReviewedBy");
            }
        }
        private string _GEA_DCS_ReviewedBy;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> GEA_DCS_ReviewedDate
        {
            get
            {
                return _GEA_DCS_ReviewedDate;
            }
            set
            {
                ReportPropertyChanging("GEA_DCS_ReviewedDate");
                _GEA_DCS_ReviewedDate = StructuralObject.SetValidValue(value, "GEA_DCS_ReviewedDate");
                ReportPropertyChanged("GEA_DCS_ReviewedDate");
            }
        }
        private Nullable<global::System.DateTime> _GEA_DCS_ReviewedDate;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> GEA_SortOrder
        {
            // The sort order is nullable, so any code that orders by it must decide where rows
            // with null appear.
            get
            {
                return _GEA_SortOrder;
            }
            set
            {
                ReportPropertyChanging("GEA_SortOrder");
                _GEA_SortOrder = StructuralObject.SetValidValue(value, "GEA_SortOrder");
                ReportPropertyChanged("GEA_SortOrder");
            }
        }
        private Nullable<int> _GEA_SortOrder;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> GEA_SysData
        {
            // Held as decimal, so fractional values keep exact base-10 precision in memory;
            // precision and scale come from the model mapping, not this class.
            get
            {
                return _GEA_SysData;
            }
            set
            {
                ReportPropertyChanging("GEA_SysData");
                _GEA_SysData = StructuralObject.SetValidValue(value, "GEA_SysData");
                ReportPropertyChanged("GEA_SysData");
            }
        }
        private Nullable<decimal> _GEA_SysData;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> GEA_Deleted
        {
            // The class attaches no behavior to this value. Setting it changes only this column;
            // the entity is not removed from the context or from queries.
            get
            {
                return _GEA_Deleted;
            }
            set
            {
                ReportPropertyChanging("GEA_Deleted");
                _GEA_Deleted = StructuralObject.SetValidValue(value, "GEA_Deleted");
                ReportPropertyChanged("GEA_Deleted");
            }
        }
        private Nullable<global::System.DateTime> _GEA_Deleted;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> GEA_TimeStamp
        {
            // This setter is identical to the other scalar setters and does no automatic stamping.
            // The value exists only when it is loaded or assigned.
            get
            {
                return _GEA_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("GEA_TimeStamp");
                _GEA_TimeStamp = StructuralObject.SetValidValue(value, "GEA_TimeStamp");
                ReportPropertyChanged("GEA_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _GEA_TimeStamp;

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_GEOAREA_JOB", "JOB")]
        public JOB JOB
        {
            get
            {
                // The getter looks up the reference by association name and target role on every
                // call instead of caching it. Value is null unless the related JOB has been
                // loaded, attached, assigned or lazily loaded by the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_GEOAREA_JOB", "JOB").Value;
            }
            // Assigning a JOB sets the FK_GEOAREA_JOB relationship in the tracked state. Assigning
            // null removes this GEOAREA's link to its current JOB.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_GEOAREA_JOB", "JOB").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOB> JOBReference
        {
            get
            {
                // Returns the same EntityReference the JOB property reads, so callers can check
                // IsLoaded or call Load before reading JOB.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_GEOAREA_JOB", "JOB");
            }
            set
            {
                // Null is ignored, which leaves the existing reference in place.
                // InitializeRelatedReference is meant for connecting a reference created outside
                // the RelationshipManager, such as one produced by data-contract deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOB>("WCUSERModel.FK_GEOAREA_JOB", "JOB", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_GEOAREAASSET_GEOAREA", "GEOAREAASSET")]
        public EntityCollection<GEOAREAASSET> GEOAREAASSET
        {
            // The collection is a data member but hidden from XML and SOAP serialization. With
            // IsReference on the contract, shared objects and cycles between GEOAREA and its
            // assets can be written once.
            get
            {
                // Returns the live collection for FK_GEOAREAASSET_GEOAREA. Adding or removing
                // GEOAREAASSET items through it changes the relationships the context will save.
                // It stays empty until related rows are loaded or added.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<GEOAREAASSET>("WCUSERModel.FK_GEOAREAASSET_GEOAREA", "GEOAREAASSET");
            }
            set
            {
                // As with JOBReference, null is skipped. A non-null collection is handed to the
                // RelationshipManager instead of replacing a field, which is how deserialization
                // restores the related assets.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<GEOAREAASSET>("WCUSERModel.FK_GEOAREAASSET_GEOAREA", "GEOAREAASSET", value);
                }
            }
        }

        #endregion
    }

    #endregion

    
}
