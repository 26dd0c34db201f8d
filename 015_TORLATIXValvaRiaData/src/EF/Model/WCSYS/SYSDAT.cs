// Entity Framework entity class of the WCSYS model (table SYSDAT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="SYSDAT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SYSDAT : EntityObject
    {
        /// <summary>
        /// DAT_PK is the entity key of SYSDAT (EntityKeyProperty=true, IsNullable=false), so every
        /// SYSDAT instance is identified by this Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DAT_PK
        {
            get { return _DAT_PK; }
            set
            {
                // The comparison keeps a same-value assignment from reaching
                // ReportPropertyChanging; EF rejects changes to a tracked entity's key, so e.g.
                // setting DAT_PK to its current Guid on an attached object does nothing rather
                // than fail.
                if (_DAT_PK != value)
                {
                    // Changing is reported before the write and changed after it, so the tracker
                    // sees the old value before it is replaced.
                    ReportPropertyChanging("DAT_PK");
                    _DAT_PK = StructuralObject.SetValidValue(value, "DAT_PK");
                    ReportPropertyChanged("DAT_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for the key; it changes only through the guarded setter above.
        /// </summary>
        private global::System.Guid _DAT_PK;

        /// <summary>
        /// DAT_Type is an optional Int32; null is kept as null and not turned into zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> DAT_Type
        {
            get { return _DAT_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("DAT_Type");
                    _DAT_Type = StructuralObject.SetValidValue(value, "DAT_Type");
                    ReportPropertyChanged("DAT_Type");
                }
            }
        }
        private Nullable<global::System.Int32> _DAT_Type;

        /// <summary>
        /// DAT_Description is an optional string; strings are reference types, so nullability is
        /// enforced by SetValidValue, not by the CLR type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DAT_Description
        {
            get { return _DAT_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("DAT_Description");
                    // The true argument tells SetValidValue that null is allowed, so assigning
                    // null stores null; with false a null would be rejected.
                    _DAT_Description = StructuralObject.SetValidValue(value, true, "DAT_Description");
                    ReportPropertyChanged("DAT_Description");
                }
            }
        }
        private global::System.String _DAT_Description;

        /// <summary>
        /// DAT_Table_ID is an optional string column with the same null-allowing validation as
        /// DAT_Description.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DAT_Table_ID
        {
            get { return _DAT_Table_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("DAT_Table_ID");
                    // Passing true keeps null a legal value here; this must match IsNullable=true
                    // on the attribute above.
                    _DAT_Table_ID = StructuralObject.SetValidValue(value, true, "DAT_Table_ID");
                    ReportPropertyChanged("DAT_Table_ID");
                }
            }
        }
        private global::System.String _DAT_Table_ID;

        /// <summary>
        /// DAT_Collective is a third optional string, validated with null allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DAT_Collective
        {
            get { return _DAT_Collective; }
            set
            {
                
                {
                    ReportPropertyChanging("DAT_Collective");
                    _DAT_Collective = StructuralObject.SetValidValue(value, true, "DAT_Collective");
                    ReportPropertyChanged("DAT_Collective");
                }
            }
        }
        private global::System.String _DAT_Collective;

        /// <summary>
        /// DAT_SortOrder is an optional Int32; a null value carries no order, and this setter does
        /// not check the range or uniqueness of the number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> DAT_SortOrder
        {
            get { return _DAT_SortOrder; }
            set
            {
                
                {
                    // Like every non-key setter here, this reports a change even when the new
                    // value equals the stored one.
                    ReportPropertyChanging("DAT_SortOrder");
                    _DAT_SortOrder = StructuralObject.SetValidValue(value, "DAT_SortOrder");
                    ReportPropertyChanged("DAT_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _DAT_SortOrder;

        /// <summary>
        /// DAT_SysData is an optional decimal, handled like CTX_SysData in SYSCTX.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> DAT_SysData
        {
            get { return _DAT_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("DAT_SysData");
                    _DAT_SysData = StructuralObject.SetValidValue(value, "DAT_SysData");
                    ReportPropertyChanged("DAT_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _DAT_SysData;

        /// <summary>
        /// DAT_Deleted is an optional DateTime; null is a legal value and is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DAT_Deleted
        {
            get { return _DAT_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("DAT_Deleted");
                    _DAT_Deleted = StructuralObject.SetValidValue(value, "DAT_Deleted");
                    ReportPropertyChanged("DAT_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _DAT_Deleted;

        /// <summary>
        /// DAT_TimeStamp is an optional DateTime; the setter stores whatever value it is given and
        /// does not set the time itself.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DAT_TimeStamp
        {
            get { return _DAT_TimeStamp; }
            set
            {
                
                {
                    // Same order as the other setters: changing notification, validated write,
                    // changed notification, so the tracker records both the old and the new value.
                    ReportPropertyChanging("DAT_TimeStamp");
                    _DAT_TimeStamp = StructuralObject.SetValidValue(value, "DAT_TimeStamp");
                    ReportPropertyChanged("DAT_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Backing field for DAT_TimeStamp; it is only written inside the notification pair of its
        /// setter.
        /// </summary>
        private Nullable<global::System.DateTime> _DAT_TimeStamp;
    }
}
