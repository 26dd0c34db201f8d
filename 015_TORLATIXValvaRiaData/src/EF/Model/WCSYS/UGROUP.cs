// Entity Framework entity class of the WCSYS model (table UGROUP), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="UGROUP")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class UGROUP : EntityObject
    {
        /// <summary>
        /// Sole entity key of UGROUP, non-nullable. The object context identifies tracked groups by
        /// this value, so each attached UGROUP needs a distinct UG_PK.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UG_PK
        {
            // Returns the stored key.
            get { return _UG_PK; }
            set
            {
                // Guard that suppresses both notifications when the same Guid is assigned again.
                // No other setter in UGROUP has one.
                if (_UG_PK != value)
                {
                    // Called while _UG_PK still holds the old value, so the change tracker can
                    // keep it as the original. The order of the three calls matters.
                    ReportPropertyChanging("UG_PK");
                    // The Guid overload has nothing to validate and returns the value.
                    _UG_PK = StructuralObject.SetValidValue(value, "UG_PK");
                    // Sent after the store so listeners read the new key.
                    ReportPropertyChanged("UG_PK");
                }
            }
        }
        /// <summary>
        /// Backing field of the key.
        /// </summary>
        private global::System.Guid _UG_PK;

        /// <summary>
        /// Nullable string without an equality guard. Every assignment raises changing/changed and
        /// marks UG_Key modified, even when the value is identical.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UG_Key
        {
            get { return _UG_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_Key");
                    // true is the isNullable flag, so null passes; with false, a null would raise
                    // a ConstraintException.
                    _UG_Key = StructuralObject.SetValidValue(value, true, "UG_Key");
                    ReportPropertyChanged("UG_Key");
                }
            }
        }
        private global::System.String _UG_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UG_Description
        {
            get { return _UG_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_Description");
                    _UG_Description = StructuralObject.SetValidValue(value, true, "UG_Description");
                    ReportPropertyChanged("UG_Description");
                }
            }
        }
        private global::System.String _UG_Description;

        /// <summary>
        /// Nullable Boolean. Null is kept as a third state rather than being read as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UG_IsSystem
        {
            get { return _UG_IsSystem; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_IsSystem");
                    _UG_IsSystem = StructuralObject.SetValidValue(value, "UG_IsSystem");
                    ReportPropertyChanged("UG_IsSystem");
                }
            }
        }
        private Nullable<global::System.Boolean> _UG_IsSystem;

        /// <summary>
        /// UG_Disabled is a tri-state nullable flag. Nothing in this class stops a disabled group
        /// from being used; callers must check it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UG_Disabled
        {
            get { return _UG_Disabled; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_Disabled");
                    // Pass-through for Boolean?.
                    _UG_Disabled = StructuralObject.SetValidValue(value, "UG_Disabled");
                    ReportPropertyChanged("UG_Disabled");
                }
            }
        }
        private Nullable<global::System.Boolean> _UG_Disabled;

        /// <summary>
        /// Stored as a nullable string, not as a Boolean or enum. This class does not parse or
        /// validate its content.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UG_WebAccess
        {
            get { return _UG_WebAccess; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_WebAccess");
                    _UG_WebAccess = StructuralObject.SetValidValue(value, true, "UG_WebAccess");
                    ReportPropertyChanged("UG_WebAccess");
                }
            }
        }
        private global::System.String _UG_WebAccess;

        /// <summary>
        /// UG_Timeout is a string rather than a number, so no numeric range or unit is checked.
        /// Code that needs a duration must parse it and handle null or malformed text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UG_Timeout
        {
            get { return _UG_Timeout; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_Timeout");
                    // The true flag lets null through.
                    _UG_Timeout = StructuralObject.SetValidValue(value, true, "UG_Timeout");
                    ReportPropertyChanged("UG_Timeout");
                }
            }
        }
        private global::System.String _UG_Timeout;

        /// <summary>
        /// Nullable Int32 stored without bounds. This class does not compare levels or apply them
        /// to access decisions.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> UG_Level
        {
            get { return _UG_Level; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_Level");
                    _UG_Level = StructuralObject.SetValidValue(value, "UG_Level");
                    ReportPropertyChanged("UG_Level");
                }
            }
        }
        private Nullable<global::System.Int32> _UG_Level;

        /// <summary>
        /// Nullable Guid, the same type as TYP_Lang_REF but not UGR_Lang_REF. No existence check is
        /// made against any other table.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> UG_Lang_REF
        {
            get { return _UG_Lang_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_Lang_REF");
                    // Passes the Guid? through unchanged.
                    _UG_Lang_REF = StructuralObject.SetValidValue(value, "UG_Lang_REF");
                    ReportPropertyChanged("UG_Lang_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _UG_Lang_REF;

        /// <summary>
        /// UG_Icon_ID and UG_Icon_Image are independent nullable strings. Neither is derived from
        /// or checked against the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UG_Icon_ID
        {
            get { return _UG_Icon_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_Icon_ID");
                    _UG_Icon_ID = StructuralObject.SetValidValue(value, true, "UG_Icon_ID");
                    ReportPropertyChanged("UG_Icon_ID");
                }
            }
        }
        private global::System.String _UG_Icon_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UG_Icon_Image
        {
            get { return _UG_Icon_Image; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_Icon_Image");
                    _UG_Icon_Image = StructuralObject.SetValidValue(value, true, "UG_Icon_Image");
                    ReportPropertyChanged("UG_Icon_Image");
                }
            }
        }
        private global::System.String _UG_Icon_Image;

        /// <summary>
        /// Nullable Int32 used only as a stored value. Any sorting, and the placement of nulls, is
        /// up to the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> UG_SortOrder
        {
            get { return _UG_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_SortOrder");
                    _UG_SortOrder = StructuralObject.SetValidValue(value, "UG_SortOrder");
                    ReportPropertyChanged("UG_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _UG_SortOrder;

        /// <summary>
        /// Nullable decimal with no precision check in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> UG_SysData
        {
            get { return _UG_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_SysData");
                    _UG_SysData = StructuralObject.SetValidValue(value, "UG_SysData");
                    ReportPropertyChanged("UG_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _UG_SysData;

        /// <summary>
        /// Nullable DateTime. Assigning it only changes this column; it neither deletes the group
        /// nor touches related UGRIGHTS rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> UG_Deleted
        {
            get { return _UG_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_Deleted");
                    _UG_Deleted = StructuralObject.SetValidValue(value, "UG_Deleted");
                    ReportPropertyChanged("UG_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _UG_Deleted;

        /// <summary>
        /// A DateTime? the caller must set. Like the other non-key setters, it reports a change on
        /// every assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> UG_TimeStamp
        {
            get { return _UG_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("UG_TimeStamp");
                    _UG_TimeStamp = StructuralObject.SetValidValue(value, "UG_TimeStamp");
                    ReportPropertyChanged("UG_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private Nullable<global::System.DateTime> _UG_TimeStamp;
    }
}
