// Entity Framework entity class of the WCMETA model (table METACOL), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="METACOL")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class METACOL : EntityObject
    {
        /// <summary>
        /// Entity key of METACOL: EntityKeyProperty=true and IsNullable=false, so MC_PK alone
        /// identifies an instance in an ObjectContext.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MC_PK
        {
            get { return _MC_PK; }
            set
            {
                // Only key setters compare first. Assigning the current MC_PK returns without
                // notifications, whereas every other setter in METACOL notifies on each
                // assignment.
                if (_MC_PK != value)
                {
                    ReportPropertyChanging("MC_PK");
                    // Guid overload of SetValidValue; no nullability flag is needed, since a Guid
                    // cannot be null.
                    _MC_PK = StructuralObject.SetValidValue(value, "MC_PK");
                    ReportPropertyChanged("MC_PK");
                }
            }
        }
        private global::System.Guid _MC_PK;

        /// <summary>
        /// Optional Guid reference: Nullable&lt;Guid&gt; with IsNullable=true, so null is accepted.
        /// Nothing here checks that a set value matches an existing row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MC_TableDir_REF
        {
            get { return _MC_TableDir_REF; }
            set
            {
                {
                    // Notifications wrap the write as in every setter, so the tracker of an
                    // attached entity sees both the old and the new reference.
                    ReportPropertyChanging("MC_TableDir_REF");
                    _MC_TableDir_REF = StructuralObject.SetValidValue(value, "MC_TableDir_REF");
                    ReportPropertyChanged("MC_TableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MC_TableDir_REF;

        /// <summary>
        /// MC_Column and MC_IndexCol are separate nullable strings; no setter checks that they
        /// agree or that either is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MC_Column
        {
            get { return _MC_Column; }
            set
            {
                {
                    ReportPropertyChanging("MC_Column");
                    // true is the isNullable flag; with false, SetValidValue would throw on null.
                    _MC_Column = StructuralObject.SetValidValue(value, true, "MC_Column");
                    ReportPropertyChanged("MC_Column");
                }
            }
        }
        private global::System.String _MC_Column;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MC_IndexCol
        {
            get { return _MC_IndexCol; }
            set
            {
                {
                    ReportPropertyChanging("MC_IndexCol");
                    _MC_IndexCol = StructuralObject.SetValidValue(value, true, "MC_IndexCol");
                    ReportPropertyChanged("MC_IndexCol");
                }
            }
        }
        private global::System.String _MC_IndexCol;

        /// <summary>
        /// Nullable string, stored as assigned without trimming or length check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MC_Caption
        {
            get { return _MC_Caption; }
            set
            {
                {
                    ReportPropertyChanging("MC_Caption");
                    _MC_Caption = StructuralObject.SetValidValue(value, true, "MC_Caption");
                    ReportPropertyChanged("MC_Caption");
                }
            }
        }
        private global::System.String _MC_Caption;

        /// <summary>
        /// Nullable Int32 with no bounds check: 0, negatives and null are all stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MC_DisplayLength
        {
            get { return _MC_DisplayLength; }
            set
            {
                {
                    ReportPropertyChanging("MC_DisplayLength");
                    // A null display length is not turned into a default here; readers must handle
                    // it.
                    _MC_DisplayLength = StructuralObject.SetValidValue(value, "MC_DisplayLength");
                    ReportPropertyChanged("MC_DisplayLength");
                }
            }
        }
        private Nullable<global::System.Int32> _MC_DisplayLength;

        /// <summary>
        /// MC_ControlType is free text, not an enum, so any string is accepted and no list of
        /// allowed types is enforced in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MC_ControlType
        {
            get { return _MC_ControlType; }
            set
            {
                {
                    ReportPropertyChanging("MC_ControlType");
                    _MC_ControlType = StructuralObject.SetValidValue(value, true, "MC_ControlType");
                    ReportPropertyChanged("MC_ControlType");
                }
            }
        }
        private global::System.String _MC_ControlType;

        /// <summary>
        /// Nullable&lt;bool&gt; gives three states: null, true and false. Readers must choose a
        /// meaning for null; for example, MC_Visible == true is false for null, while MC_Visible !=
        /// false is true for null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> MC_Visible
        {
            get { return _MC_Visible; }
            set
            {
                {
                    ReportPropertyChanging("MC_Visible");
                    // The Nullable<bool> overload passes null through unchanged.
                    _MC_Visible = StructuralObject.SetValidValue(value, "MC_Visible");
                    ReportPropertyChanged("MC_Visible");
                }
            }
        }
        private Nullable<global::System.Boolean> _MC_Visible;

        /// <summary>
        /// Nullable Int32; duplicate sort positions across rows are not prevented here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MC_SortOrder
        {
            get { return _MC_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("MC_SortOrder");
                    _MC_SortOrder = StructuralObject.SetValidValue(value, "MC_SortOrder");
                    ReportPropertyChanged("MC_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _MC_SortOrder;

        /// <summary>
        /// Nullable Decimal, stored without rounding.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MC_SysData
        {
            get { return _MC_SysData; }
            set
            {
                {
                    ReportPropertyChanging("MC_SysData");
                    _MC_SysData = StructuralObject.SetValidValue(value, "MC_SysData");
                    ReportPropertyChanged("MC_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _MC_SysData;

        /// <summary>
        /// Nullable DateTime; the class does not relate it to MC_TimeStamp.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MC_Deleted
        {
            get { return _MC_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("MC_Deleted");
                    _MC_Deleted = StructuralObject.SetValidValue(value, "MC_Deleted");
                    ReportPropertyChanged("MC_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _MC_Deleted;

        /// <summary>
        /// MC_TimeStamp changes only when code assigns it; this class never refreshes it by itself.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MC_TimeStamp
        {
            get { return _MC_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("MC_TimeStamp");
                    // Each assignment raises both notifications, even when the new DateTime equals
                    // the stored one.
                    _MC_TimeStamp = StructuralObject.SetValidValue(value, "MC_TimeStamp");
                    ReportPropertyChanged("MC_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _MC_TimeStamp;
    }
}
