// Entity Framework entity class of the WCCAT model (table BASECODE), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="BASECODE")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class BASECODE : EntityObject
    {
        /// <summary>
        /// The entity key: EntityKeyProperty=true makes BC_PK the property the ObjectContext
        /// identifies and tracks a BASECODE by, and IsNullable=false matches its Guid type, which
        /// can't hold null anyway.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid BC_PK
        {
            get { return _BC_PK; }
            set
            {
                // The key's setter alone compares first: assigning the Guid it already holds
                // raises no change notifications, whereas the other properties of this class
                // notify on every assignment.
                if (_BC_PK != value)
                {
                    // The order matters for EntityObject change tracking: ReportPropertyChanging
                    // is raised while the field still holds the old value, the field is written,
                    // then ReportPropertyChanged reports the new one.
                    ReportPropertyChanging("BC_PK");
                    // StructuralObject.SetValidValue for a non-nullable value type such as Guid
                    // returns the value unchanged, so Guid.Empty is accepted like any other key.
                    _BC_PK = StructuralObject.SetValidValue(value, "BC_PK");
                    ReportPropertyChanged("BC_PK");
                }
            }
        }
        /// <summary>
        /// Backing field read by the getter with no tracking call; writing it directly would change
        /// the value without the notifications the setter raises.
        /// </summary>
        private global::System.Guid _BC_PK;

        /// <summary>
        /// A required Guid (IsNullable=false) that is not part of the key; like every scalar here
        /// it carries DataMember, so data contract serialization, which the class opts into with
        /// DataContract, includes it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid BC_Class_FK
        {
            get { return _BC_Class_FK; }
            // No equality test here: assigning the value the property already holds still raises
            // both notifications around the write.
            set
            {
                
                {
                    ReportPropertyChanging("BC_Class_FK");
                    // SetValidValue passes any Guid through, Guid.Empty included; nothing in this
                    // setter rejects an unset value.
                    _BC_Class_FK = StructuralObject.SetValidValue(value, "BC_Class_FK");
                    ReportPropertyChanged("BC_Class_FK");
                }
            }
        }
        private global::System.Guid _BC_Class_FK;

        /// <summary>
        /// Second required Guid, with the same setter pattern and the same lack of a null state: an
        /// unassigned one reads Guid.Empty.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid BC_Catalog_FK
        {
            get { return _BC_Catalog_FK; }
            set
            {
                
                {
                    // Same three-step order as the key's setter; the property name passed to both
                    // Report calls must match the property's own name for the tracker to find it.
                    ReportPropertyChanging("BC_Catalog_FK");
                    _BC_Catalog_FK = StructuralObject.SetValidValue(value, "BC_Catalog_FK");
                    ReportPropertyChanged("BC_Catalog_FK");
                }
            }
        }
        private global::System.Guid _BC_Catalog_FK;

        /// <summary>
        /// First of the nullable strings: IsNullable=true in the attribute and the true passed to
        /// SetValidValue agree, so null is stored as null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_Ordinal
        {
            get { return _BC_Ordinal; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_Ordinal");
                    // The string overload of SetValidValue takes the nullability as its second
                    // argument; with false it would throw on null, with true as here it returns
                    // the value as given, empty strings and untrimmed text included.
                    _BC_Ordinal = StructuralObject.SetValidValue(value, true, "BC_Ordinal");
                    ReportPropertyChanged("BC_Ordinal");
                }
            }
        }
        private global::System.String _BC_Ordinal;

        /// <summary>
        /// A nullable Int32: null is a distinct stored state from 0, and the Nullable overload of
        /// SetValidValue returns either unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> BC_Level
        {
            get { return _BC_Level; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_Level");
                    _BC_Level = StructuralObject.SetValidValue(value, "BC_Level");
                    ReportPropertyChanged("BC_Level");
                }
            }
        }
        private Nullable<global::System.Int32> _BC_Level;

        /// <summary>
        /// Another nullable Int32; held as a plain number here, so any reading of it as bits or
        /// codes happens outside this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> BC_TypeFlags
        {
            get { return _BC_TypeFlags; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_TypeFlags");
                    _BC_TypeFlags = StructuralObject.SetValidValue(value, "BC_TypeFlags");
                    ReportPropertyChanged("BC_TypeFlags");
                }
            }
        }
        private Nullable<global::System.Int32> _BC_TypeFlags;

        /// <summary>
        /// The string columns from here on share one setter pattern: notify changing, store through
        /// SetValidValue with null allowed, notify changed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_Construction
        {
            get { return _BC_Construction; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_Construction");
                    _BC_Construction = StructuralObject.SetValidValue(value, true, "BC_Construction");
                    ReportPropertyChanged("BC_Construction");
                }
            }
        }
        private global::System.String _BC_Construction;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_Item
        {
            get { return _BC_Item; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_Item");
                    _BC_Item = StructuralObject.SetValidValue(value, true, "BC_Item");
                    ReportPropertyChanged("BC_Item");
                }
            }
        }
        /// <summary>
        /// Backing field of BC_Item, null until a value is assigned or loaded.
        /// </summary>
        private global::System.String _BC_Item;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_Remarks
        {
            get { return _BC_Remarks; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_Remarks");
                    _BC_Remarks = StructuralObject.SetValidValue(value, true, "BC_Remarks");
                    ReportPropertyChanged("BC_Remarks");
                }
            }
        }
        private global::System.String _BC_Remarks;

        /// <summary>
        /// Nullable string; two BASECODE instances may hold the same value here, as nothing in this
        /// class enforces uniqueness.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_Code
        {
            get { return _BC_Code; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_Code");
                    _BC_Code = StructuralObject.SetValidValue(value, true, "BC_Code");
                    ReportPropertyChanged("BC_Code");
                }
            }
        }
        private global::System.String _BC_Code;

        /// <summary>
        /// Nullable string; no length or content check is made in the setter, so the value is kept
        /// exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_AltCode
        {
            get { return _BC_AltCode; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_AltCode");
                    _BC_AltCode = StructuralObject.SetValidValue(value, true, "BC_AltCode");
                    ReportPropertyChanged("BC_AltCode");
                }
            }
        }
        private global::System.String _BC_AltCode;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_MetaCode
        {
            get { return _BC_MetaCode; }
            set
            {
                
                {
                    // The changing notification lets the tracker take the current value as the
                    // original before it is overwritten.
                    ReportPropertyChanging("BC_MetaCode");
                    _BC_MetaCode = StructuralObject.SetValidValue(value, true, "BC_MetaCode");
                    ReportPropertyChanged("BC_MetaCode");
                }
            }
        }
        private global::System.String _BC_MetaCode;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_Follower
        {
            get { return _BC_Follower; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_Follower");
                    _BC_Follower = StructuralObject.SetValidValue(value, true, "BC_Follower");
                    ReportPropertyChanged("BC_Follower");
                }
            }
        }
        private global::System.String _BC_Follower;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_ObsText
        {
            get { return _BC_ObsText; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_ObsText");
                    _BC_ObsText = StructuralObject.SetValidValue(value, true, "BC_ObsText");
                    ReportPropertyChanged("BC_ObsText");
                }
            }
        }
        /// <summary>
        /// The class is marked Serializable too, so binary serialization writes the private backing
        /// fields, this one included.
        /// </summary>
        private global::System.String _BC_ObsText;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_ObsText2
        {
            get { return _BC_ObsText2; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_ObsText2");
                    _BC_ObsText2 = StructuralObject.SetValidValue(value, true, "BC_ObsText2");
                    ReportPropertyChanged("BC_ObsText2");
                }
            }
        }
        /// <summary>
        /// Backing field; null is its default, the same as an unassigned nullable column.
        /// </summary>
        private global::System.String _BC_ObsText2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_ChildCaption
        {
            get { return _BC_ChildCaption; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_ChildCaption");
                    _BC_ChildCaption = StructuralObject.SetValidValue(value, true, "BC_ChildCaption");
                    ReportPropertyChanged("BC_ChildCaption");
                }
            }
        }
        private global::System.String _BC_ChildCaption;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_CloseCode
        {
            get { return _BC_CloseCode; }
            set
            {
                
                {
                    // Raised even when the new text equals the old one, as in every non-key setter
                    // of this class.
                    ReportPropertyChanging("BC_CloseCode");
                    _BC_CloseCode = StructuralObject.SetValidValue(value, true, "BC_CloseCode");
                    ReportPropertyChanged("BC_CloseCode");
                }
            }
        }
        private global::System.String _BC_CloseCode;

        /// <summary>
        /// Nullable string with the shared pattern; each assignment raises the PropertyChanging and
        /// PropertyChanged events of EntityObject, which bound UI or other listeners see too.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_CodeClass
        {
            get { return _BC_CodeClass; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_CodeClass");
                    _BC_CodeClass = StructuralObject.SetValidValue(value, true, "BC_CodeClass");
                    ReportPropertyChanged("BC_CodeClass");
                }
            }
        }
        private global::System.String _BC_CodeClass;

        /// <summary>
        /// Held as text, not a number: SetValidValue does no parsing, so a value is kept exactly as
        /// the caller assigns it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_Translation_ID
        {
            get { return _BC_Translation_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_Translation_ID");
                    _BC_Translation_ID = StructuralObject.SetValidValue(value, true, "BC_Translation_ID");
                    ReportPropertyChanged("BC_Translation_ID");
                }
            }
        }
        private global::System.String _BC_Translation_ID;

        /// <summary>
        /// Nullable string; the setter doesn't check its content against anything, it only stores
        /// and notifies.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_AutoPicture
        {
            get { return _BC_AutoPicture; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_AutoPicture");
                    _BC_AutoPicture = StructuralObject.SetValidValue(value, true, "BC_AutoPicture");
                    ReportPropertyChanged("BC_AutoPicture");
                }
            }
        }
        private global::System.String _BC_AutoPicture;

        /// <summary>
        /// Typed as a nullable string rather than a bool; the setter stores whatever text is
        /// assigned, null included, without converting it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BC_IsVirtual
        {
            get { return _BC_IsVirtual; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_IsVirtual");
                    _BC_IsVirtual = StructuralObject.SetValidValue(value, true, "BC_IsVirtual");
                    ReportPropertyChanged("BC_IsVirtual");
                }
            }
        }
        private global::System.String _BC_IsVirtual;

        /// <summary>
        /// A nullable Int32 with the usual setter; null and 0 stay distinct values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> BC_SortOrder
        {
            get { return _BC_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_SortOrder");
                    _BC_SortOrder = StructuralObject.SetValidValue(value, "BC_SortOrder");
                    ReportPropertyChanged("BC_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _BC_SortOrder;

        /// <summary>
        /// A nullable Decimal; SetValidValue returns it unchanged, without rounding or scaling it
        /// to any precision.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> BC_SysData
        {
            get { return _BC_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_SysData");
                    _BC_SysData = StructuralObject.SetValidValue(value, "BC_SysData");
                    ReportPropertyChanged("BC_SysData");
                }
            }
        }
        /// <summary>
        /// Backing field of the decimal; its default is null, not 0.
        /// </summary>
        private Nullable<global::System.Decimal> _BC_SysData;

        /// <summary>
        /// A nullable DateTime, stored unchanged by SetValidValue, its Kind included; null is a
        /// valid value of its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> BC_Deleted
        {
            get { return _BC_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_Deleted");
                    _BC_Deleted = StructuralObject.SetValidValue(value, "BC_Deleted");
                    ReportPropertyChanged("BC_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _BC_Deleted;

        /// <summary>
        /// Another nullable DateTime; nothing in this class fills it, so it holds only what a
        /// caller assigns or the context loads.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> BC_TimeStamp
        {
            get { return _BC_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("BC_TimeStamp");
                    _BC_TimeStamp = StructuralObject.SetValidValue(value, "BC_TimeStamp");
                    ReportPropertyChanged("BC_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Last backing field; like the others it is read and written only through its property
        /// within this class.
        /// </summary>
        private Nullable<global::System.DateTime> _BC_TimeStamp;
    }
}
