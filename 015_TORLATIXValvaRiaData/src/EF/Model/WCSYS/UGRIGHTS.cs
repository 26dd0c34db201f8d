// Entity Framework entity class of the WCSYS model (table UGRIGHTS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="UGRIGHTS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class UGRIGHTS : EntityObject
    {
        /// <summary>
        /// Single entity key of UGRIGHTS, non-nullable. Identity inside an object context rests on
        /// this value alone, so UGR_UserGroup_FK plays no part in it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UGR_PK
        {
            // Returns the stored key.
            get { return _UGR_PK; }
            set
            {
                // Skips the notifications when the same Guid is assigned again. This is the only
                // setter in the class that compares before writing.
                if (_UGR_PK != value)
                {
                    // Has to precede the write so the tracker still sees the old key as the
                    // original value.
                    ReportPropertyChanging("UGR_PK");
                    // The Guid overload simply returns its argument.
                    _UGR_PK = StructuralObject.SetValidValue(value, "UGR_PK");
                    // Raised after the write so observers read the updated key.
                    ReportPropertyChanged("UGR_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for the key.
        /// </summary>
        private global::System.Guid _UGR_PK;

        /// <summary>
        /// Declared non-nullable and not part of the key. Because the type is a plain Guid, the
        /// property always holds some Guid, and any UGRIGHTS saved without an explicit assignment
        /// carries the default value. No navigation property is declared here, so the relationship
        /// this column suggests is not checked in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UGR_UserGroup_FK
        {
            get { return _UGR_UserGroup_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_UserGroup_FK");
                    // Guid overload, pass-through.
                    _UGR_UserGroup_FK = StructuralObject.SetValidValue(value, "UGR_UserGroup_FK");
                    ReportPropertyChanged("UGR_UserGroup_FK");
                }
            }
        }
        /// <summary>
        /// Backing field.
        /// </summary>
        private global::System.Guid _UGR_UserGroup_FK;

        /// <summary>
        /// Nullable string. Nothing here enforces that UGR_Key is unique within a user group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UGR_Key
        {
            get { return _UGR_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_Key");
                    // isNullable is true, so null is stored rather than rejected.
                    _UGR_Key = StructuralObject.SetValidValue(value, true, "UGR_Key");
                    ReportPropertyChanged("UGR_Key");
                }
            }
        }
        private global::System.String _UGR_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UGR_Description
        {
            get { return _UGR_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_Description");
                    _UGR_Description = StructuralObject.SetValidValue(value, true, "UGR_Description");
                    ReportPropertyChanged("UGR_Description");
                }
            }
        }
        private global::System.String _UGR_Description;

        /// <summary>
        /// Each Allow flag is a separate nullable Boolean, so a rights row can be true, false or
        /// null for view, edit, add, delete and execute independently. This class does not combine
        /// them or make one imply another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UGR_AllowView
        {
            get { return _UGR_AllowView; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_AllowView");
                    // Pass-through for Boolean?. A null permission is stored as null, not
                    // converted to false.
                    _UGR_AllowView = StructuralObject.SetValidValue(value, "UGR_AllowView");
                    ReportPropertyChanged("UGR_AllowView");
                }
            }
        }
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private Nullable<global::System.Boolean> _UGR_AllowView;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UGR_AllowEdit
        {
            get { return _UGR_AllowEdit; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_AllowEdit");
                    // Same pattern as UGR_AllowView: no equality check, so each assignment is
                    // reported and marks the property modified.
                    _UGR_AllowEdit = StructuralObject.SetValidValue(value, "UGR_AllowEdit");
                    ReportPropertyChanged("UGR_AllowEdit");
                }
            }
        }
        private Nullable<global::System.Boolean> _UGR_AllowEdit;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UGR_AllowAdd
        {
            get { return _UGR_AllowAdd; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_AllowAdd");
                    _UGR_AllowAdd = StructuralObject.SetValidValue(value, "UGR_AllowAdd");
                    ReportPropertyChanged("UGR_AllowAdd");
                }
            }
        }
        private Nullable<global::System.Boolean> _UGR_AllowAdd;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UGR_AllowDelete
        {
            get { return _UGR_AllowDelete; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_AllowDelete");
                    _UGR_AllowDelete = StructuralObject.SetValidValue(value, "UGR_AllowDelete");
                    ReportPropertyChanged("UGR_AllowDelete");
                }
            }
        }
        private Nullable<global::System.Boolean> _UGR_AllowDelete;

        /// <summary>
        /// The last of the five permission flags. No code here derives an overall access result
        /// from them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UGR_AllowExecute
        {
            get { return _UGR_AllowExecute; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_AllowExecute");
                    _UGR_AllowExecute = StructuralObject.SetValidValue(value, "UGR_AllowExecute");
                    ReportPropertyChanged("UGR_AllowExecute");
                }
            }
        }
        private Nullable<global::System.Boolean> _UGR_AllowExecute;

        /// <summary>
        /// Unlike TYP_Lang_REF and UG_Lang_REF, which are nullable Guids, this reference is a
        /// string. It goes through the string overload and is not parsed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UGR_Lang_REF
        {
            get { return _UGR_Lang_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_Lang_REF");
                    // The true flag allows null.
                    _UGR_Lang_REF = StructuralObject.SetValidValue(value, true, "UGR_Lang_REF");
                    ReportPropertyChanged("UGR_Lang_REF");
                }
            }
        }
        private global::System.String _UGR_Lang_REF;

        /// <summary>
        /// Nullable Int32 with no range check. Negative values and null are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> UGR_SortOrder
        {
            get { return _UGR_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_SortOrder");
                    _UGR_SortOrder = StructuralObject.SetValidValue(value, "UGR_SortOrder");
                    ReportPropertyChanged("UGR_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _UGR_SortOrder;

        /// <summary>
        /// Nullable decimal stored without scale checks. Any precision limit applies only in the
        /// database column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> UGR_SysData
        {
            get { return _UGR_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_SysData");
                    // Pass-through for decimal?.
                    _UGR_SysData = StructuralObject.SetValidValue(value, "UGR_SysData");
                    ReportPropertyChanged("UGR_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _UGR_SysData;

        /// <summary>
        /// A DateTime? column. Setting it does not remove the row or affect the Allow flags in this
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> UGR_Deleted
        {
            get { return _UGR_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_Deleted");
                    _UGR_Deleted = StructuralObject.SetValidValue(value, "UGR_Deleted");
                    ReportPropertyChanged("UGR_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _UGR_Deleted;

        /// <summary>
        /// Assigning this value never happens automatically. Callers set it, and each assignment is
        /// reported as a change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> UGR_TimeStamp
        {
            get { return _UGR_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("UGR_TimeStamp");
                    _UGR_TimeStamp = StructuralObject.SetValidValue(value, "UGR_TimeStamp");
                    ReportPropertyChanged("UGR_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Null until a value is assigned.
        /// </summary>
        private Nullable<global::System.DateTime> _UGR_TimeStamp;
    }
}
