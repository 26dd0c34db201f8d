// Entity Framework entity class of the WCUSER model (table SUBSCRIPTION), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SUBSCRIPTION")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SUBSCRIPTION : EntityObject
    {
        /// <summary>
        /// SUB_PK, not SUB_Key, is the entity key of SUBSCRIPTION. It is the one property marked
        /// EntityKeyProperty=true and the one declared non-nullable.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SUB_PK
        {
            get { return _SUB_PK; }
            set
            {
                // Setting the key to its current value is a no-op without notifications. A
                // different value is reported, which EF refuses for an attached entity outside the
                // Added state.
                if (_SUB_PK != value)
                {
                    ReportPropertyChanging("SUB_PK");
                    _SUB_PK = StructuralObject.SetValidValue(value, "SUB_PK");
                    ReportPropertyChanged("SUB_PK");
                }
            }
        }
        private global::System.Guid _SUB_PK;

        /// <summary>
        /// Despite its name, SUB_Key plays no part in the entity key. It is an ordinary nullable
        /// string, and the class does nothing to keep it unique.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SUB_Key
        {
            get { return _SUB_Key; }
            set
            {
                
                {
                    // Reported before the write, like every setter here, so tracking sees the old
                    // value first.
                    ReportPropertyChanging("SUB_Key");
                    _SUB_Key = StructuralObject.SetValidValue(value, true, "SUB_Key");
                    ReportPropertyChanged("SUB_Key");
                }
            }
        }
        private global::System.String _SUB_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SUB_Type
        {
            get { return _SUB_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_Type");
                    _SUB_Type = StructuralObject.SetValidValue(value, true, "SUB_Type");
                    ReportPropertyChanged("SUB_Type");
                }
            }
        }
        private global::System.String _SUB_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SUB_Description
        {
            get { return _SUB_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_Description");
                    _SUB_Description = StructuralObject.SetValidValue(value, true, "SUB_Description");
                    ReportPropertyChanged("SUB_Description");
                }
            }
        }
        private global::System.String _SUB_Description;

        /// <summary>
        /// The version is kept as a string, so comparing two versions is textual unless the caller
        /// parses them. In an ordinal comparison, "10" sorts before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SUB_Version
        {
            get { return _SUB_Version; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_Version");
                    _SUB_Version = StructuralObject.SetValidValue(value, true, "SUB_Version");
                    ReportPropertyChanged("SUB_Version");
                }
            }
        }
        private global::System.String _SUB_Version;

        /// <summary>
        /// The start and end dates are independent nullable values. Neither setter checks the
        /// other, so an end date earlier than the start date is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SUB_StartDate
        {
            get { return _SUB_StartDate; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_StartDate");
                    _SUB_StartDate = StructuralObject.SetValidValue(value, "SUB_StartDate");
                    ReportPropertyChanged("SUB_StartDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _SUB_StartDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SUB_EndDate
        {
            // Returns null when no end date has been set, so callers must handle an open end.
            get { return _SUB_EndDate; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_EndDate");
                    _SUB_EndDate = StructuralObject.SetValidValue(value, "SUB_EndDate");
                    ReportPropertyChanged("SUB_EndDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _SUB_EndDate;

        /// <summary>
        /// The getter hands out the stored array itself. Changing its elements in place never runs
        /// the setter, so no change is reported. Assign a new array to have the change tracked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] SUB_ReleasedBy
        {
            get { return _SUB_ReleasedBy; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_ReleasedBy");
                    // This is the byte-array overload of SetValidValue. The true allows null, so
                    // clearing SUB_ReleasedBy with null is accepted.
                    _SUB_ReleasedBy = StructuralObject.SetValidValue(value, true, "SUB_ReleasedBy");
                    ReportPropertyChanged("SUB_ReleasedBy");
                }
            }
        }
        private global::System.Byte[] _SUB_ReleasedBy;

        /// <summary>
        /// SUB_RenewedOn and SUB_RenewedBy have separate setters that do not update each other, so
        /// a caller must set both to record them together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SUB_RenewedOn
        {
            get { return _SUB_RenewedOn; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_RenewedOn");
                    _SUB_RenewedOn = StructuralObject.SetValidValue(value, "SUB_RenewedOn");
                    ReportPropertyChanged("SUB_RenewedOn");
                }
            }
        }
        private Nullable<global::System.DateTime> _SUB_RenewedOn;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SUB_RenewedBy
        {
            get { return _SUB_RenewedBy; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_RenewedBy");
                    // The string is stored as given after the null check, without trimming or
                    // validation of its content.
                    _SUB_RenewedBy = StructuralObject.SetValidValue(value, true, "SUB_RenewedBy");
                    ReportPropertyChanged("SUB_RenewedBy");
                }
            }
        }
        private global::System.String _SUB_RenewedBy;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SUB_InspName
        {
            // Returns the stored name unchanged, or null if it was never set.
            get { return _SUB_InspName; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_InspName");
                    _SUB_InspName = StructuralObject.SetValidValue(value, true, "SUB_InspName");
                    ReportPropertyChanged("SUB_InspName");
                }
            }
        }
        private global::System.String _SUB_InspName;

        /// <summary>
        /// The link is plain text: the setter does not parse or validate it as a URI, and null is
        /// allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SUB_WebLink
        {
            get { return _SUB_WebLink; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_WebLink");
                    _SUB_WebLink = StructuralObject.SetValidValue(value, true, "SUB_WebLink");
                    ReportPropertyChanged("SUB_WebLink");
                }
            }
        }
        private global::System.String _SUB_WebLink;

        /// <summary>
        /// Any Int32 or null is stored. Equal sort values across rows are not prevented here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SUB_SortOrder
        {
            get { return _SUB_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_SortOrder");
                    _SUB_SortOrder = StructuralObject.SetValidValue(value, "SUB_SortOrder");
                    ReportPropertyChanged("SUB_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _SUB_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SUB_SysData
        {
            // Returns the nullable decimal as stored, with no rounding applied in this class.
            get { return _SUB_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_SysData");
                    _SUB_SysData = StructuralObject.SetValidValue(value, "SUB_SysData");
                    ReportPropertyChanged("SUB_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _SUB_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SUB_Deleted
        {
            get { return _SUB_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("SUB_Deleted");
                    // Only SetValidValue stands between the assigned value and the field. For a
                    // nullable DateTime, null passes straight through.
                    _SUB_Deleted = StructuralObject.SetValidValue(value, "SUB_Deleted");
                    ReportPropertyChanged("SUB_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _SUB_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SUB_TimeStamp
        {
            get { return _SUB_TimeStamp; }
            set
            {
                
                {
                    // This timestamp is an ordinary scalar set by callers. The setter does not
                    // fill it in automatically when other properties change.
                    ReportPropertyChanging("SUB_TimeStamp");
                    _SUB_TimeStamp = StructuralObject.SetValidValue(value, "SUB_TimeStamp");
                    ReportPropertyChanged("SUB_TimeStamp");
                }
            }
        }
        /// <summary>
        /// This backing field of SUB_TimeStamp is written only through the setter above.
        /// </summary>
        private Nullable<global::System.DateTime> _SUB_TimeStamp;
    }
}
