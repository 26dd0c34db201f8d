// Entity Framework entity class of the WCUSER model (table USRLOG), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="USRLOG")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class USRLOG : EntityObject
    {
        /// <summary>
        /// Entity key of the row, declared non-nullable. Guid is a value type, so this property can
        /// never hold null. The attribute marks it as the single key property that the context uses
        /// to match a row to one tracked object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid L_PK
        {
            get { return _L_PK; }
            set
            {
                // Only a real change is reported. Assigning the key its current value sends no
                // notification and leaves the entity's tracked state unchanged.
                if (_L_PK != value)
                {
                    // Changing is reported before the field is overwritten, so the change tracker
                    // can still see the old value. The changed call after the store completes the
                    // pair and raises PropertyChanged for any bound listener.
                    ReportPropertyChanging("L_PK");
                    // The key passes through StructuralObject.SetValidValue before it is stored,
                    // like every other property here. The property name is given so that any
                    // validation error can name the column.
                    _L_PK = StructuralObject.SetValidValue(value, "L_PK");
                    ReportPropertyChanged("L_PK");
                }
            }
        }
        /// <summary>
        /// Writing this field directly skips both notifications, so a context tracking the entity
        /// would not see the new key.
        /// </summary>
        private global::System.Guid _L_PK;

        /// <summary>
        /// Unlike the key setter, this setter has no equality check. Every assignment, even of the
        /// value already held, sends the changing/changed pair, and a tracked entity can end up
        /// with the property marked as modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> L_Database_REF
        {
            get { return _L_Database_REF; }
            set
            {
                {
                    ReportPropertyChanging("L_Database_REF");
                    // The Nullable<Guid> overload accepts null, which matches IsNullable=true on
                    // the attribute, so clearing the reference stores null unchanged.
                    _L_Database_REF = StructuralObject.SetValidValue(value, "L_Database_REF");
                    ReportPropertyChanged("L_Database_REF");
                }
            }
        }
        /// <summary>
        /// Stores the Database reference only in the form last passed through the setter.
        /// </summary>
        private Nullable<global::System.Guid> _L_Database_REF;

        /// <summary>
        /// This is the same kind of nullable Guid as L_Database_REF. The setter has no equality
        /// check, so each write counts as a change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> L_TableDir_REF
        {
            get { return _L_TableDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("L_TableDir_REF");
                    // Null is allowed here, just as for every other _REF property.
                    _L_TableDir_REF = StructuralObject.SetValidValue(value, "L_TableDir_REF");
                    ReportPropertyChanged("L_TableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _L_TableDir_REF;

        /// <summary>
        /// This is a plain Guid column with no navigation object behind it in this class, so
        /// reading it gives only the id.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> L_Record_REF
        {
            get { return _L_Record_REF; }
            set
            {
                {
                    ReportPropertyChanging("L_Record_REF");
                    _L_Record_REF = StructuralObject.SetValidValue(value, "L_Record_REF");
                    ReportPropertyChanged("L_Record_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _L_Record_REF;

        /// <summary>
        /// Nullable Guid with the unconditional notify-then-store setter shared by every non-key
        /// property of this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> L_Reference_REF
        {
            get { return _L_Reference_REF; }
            set
            {
                {
                    ReportPropertyChanging("L_Reference_REF");
                    _L_Reference_REF = StructuralObject.SetValidValue(value, "L_Reference_REF");
                    ReportPropertyChanged("L_Reference_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _L_Reference_REF;

        /// <summary>
        /// String column, nullable both in the attribute and in the setter call below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String L_Key
        {
            get { return _L_Key; }
            set
            {
                {
                    ReportPropertyChanging("L_Key");
                    // The true argument tells SetValidValue that null is acceptable. With false, a
                    // null string would be refused with a constraint error instead of being
                    // stored.
                    _L_Key = StructuralObject.SetValidValue(value, true, "L_Key");
                    ReportPropertyChanged("L_Key");
                }
            }
        }
        private global::System.String _L_Key;

        /// <summary>
        /// A free string with no length or value check in the setter, so any text, the empty
        /// string, or null is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String L_Type
        {
            get { return _L_Type; }
            set
            {
                {
                    ReportPropertyChanging("L_Type");
                    // The same nullable-string validation as L_Key, so null passes.
                    _L_Type = StructuralObject.SetValidValue(value, true, "L_Type");
                    ReportPropertyChanged("L_Type");
                }
            }
        }
        private global::System.String _L_Type;

        /// <summary>
        /// Reported as changed on every assignment, since there is no comparison with the old
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String L_Status
        {
            get { return _L_Status; }
            set
            {
                {
                    ReportPropertyChanging("L_Status");
                    _L_Status = StructuralObject.SetValidValue(value, true, "L_Status");
                    ReportPropertyChanged("L_Status");
                }
            }
        }
        private global::System.String _L_Status;

        /// <summary>
        /// The date and time are stored exactly as passed in. The setter does no time-zone or Kind
        /// conversion and does not fill in a default.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> L_DateTime
        {
            get { return _L_DateTime; }
            set
            {
                {
                    ReportPropertyChanging("L_DateTime");
                    // The Nullable<DateTime> overload lets null through, matching the attribute.
                    _L_DateTime = StructuralObject.SetValidValue(value, "L_DateTime");
                    ReportPropertyChanged("L_DateTime");
                }
            }
        }
        private Nullable<global::System.DateTime> _L_DateTime;

        /// <summary>
        /// A string taken as given. Nothing in the setter trims or normalises it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String L_User
        {
            get { return _L_User; }
            set
            {
                {
                    ReportPropertyChanging("L_User");
                    _L_User = StructuralObject.SetValidValue(value, true, "L_User");
                    ReportPropertyChanged("L_User");
                }
            }
        }
        private global::System.String _L_User;

        /// <summary>
        /// Like L_User, this is a nullable string with no validation beyond the null flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String L_Workstation
        {
            get { return _L_Workstation; }
            set
            {
                {
                    ReportPropertyChanging("L_Workstation");
                    _L_Workstation = StructuralObject.SetValidValue(value, true, "L_Workstation");
                    ReportPropertyChanged("L_Workstation");
                }
            }
        }
        private global::System.String _L_Workstation;

        /// <summary>
        /// A nullable string column. Null and empty are both accepted and stored separately,
        /// because the setter does not map one to the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String L_Appendix
        {
            get { return _L_Appendix; }
            set
            {
                {
                    ReportPropertyChanging("L_Appendix");
                    _L_Appendix = StructuralObject.SetValidValue(value, true, "L_Appendix");
                    ReportPropertyChanged("L_Appendix");
                }
            }
        }
        private global::System.String _L_Appendix;

        /// <summary>
        /// A string, not a number, so the setter does no comparison or parsing of its content.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String L_Version
        {
            get { return _L_Version; }
            set
            {
                {
                    ReportPropertyChanging("L_Version");
                    _L_Version = StructuralObject.SetValidValue(value, true, "L_Version");
                    ReportPropertyChanged("L_Version");
                }
            }
        }
        private global::System.String _L_Version;

        /// <summary>
        /// Nullable int. Null passes through unchanged, and no range is enforced, so negative
        /// values are stored too.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> L_Count
        {
            get { return _L_Count; }
            set
            {
                {
                    ReportPropertyChanging("L_Count");
                    _L_Count = StructuralObject.SetValidValue(value, "L_Count");
                    ReportPropertyChanged("L_Count");
                }
            }
        }
        private Nullable<global::System.Int32> _L_Count;

        /// <summary>
        /// Stored independently of L_Count and L_Max. The setter does not check this value against
        /// either of them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> L_Start
        {
            get { return _L_Start; }
            set
            {
                {
                    ReportPropertyChanging("L_Start");
                    _L_Start = StructuralObject.SetValidValue(value, "L_Start");
                    ReportPropertyChanged("L_Start");
                }
            }
        }
        private Nullable<global::System.Int32> _L_Start;

        /// <summary>
        /// A nullable int with no bound check. A value below L_Start is accepted here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> L_Max
        {
            get { return _L_Max; }
            set
            {
                {
                    ReportPropertyChanging("L_Max");
                    _L_Max = StructuralObject.SetValidValue(value, "L_Max");
                    ReportPropertyChanged("L_Max");
                }
            }
        }
        private Nullable<global::System.Int32> _L_Max;

        /// <summary>
        /// A nullable int with the same unconditional setter. Zero and negative values are kept as
        /// given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> L_Step
        {
            get { return _L_Step; }
            set
            {
                {
                    ReportPropertyChanging("L_Step");
                    _L_Step = StructuralObject.SetValidValue(value, "L_Step");
                    ReportPropertyChanged("L_Step");
                }
            }
        }
        private Nullable<global::System.Int32> _L_Step;

        /// <summary>
        /// A nullable string, validated only for its null flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String L_Result
        {
            get { return _L_Result; }
            set
            {
                {
                    ReportPropertyChanging("L_Result");
                    _L_Result = StructuralObject.SetValidValue(value, true, "L_Result");
                    ReportPropertyChanged("L_Result");
                }
            }
        }
        private global::System.String _L_Result;

        /// <summary>
        /// A nullable string. Any length is accepted here, and only the database mapping can limit
        /// what a save keeps.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String L_Memo
        {
            get { return _L_Memo; }
            set
            {
                {
                    ReportPropertyChanging("L_Memo");
                    _L_Memo = StructuralObject.SetValidValue(value, true, "L_Memo");
                    ReportPropertyChanged("L_Memo");
                }
            }
        }
        private global::System.String _L_Memo;

        /// <summary>
        /// A nullable int. Duplicates across rows are not detected by this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> L_SortOrder
        {
            get { return _L_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("L_SortOrder");
                    _L_SortOrder = StructuralObject.SetValidValue(value, "L_SortOrder");
                    ReportPropertyChanged("L_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _L_SortOrder;

        /// <summary>
        /// A nullable decimal. The setter enforces no precision or scale and keeps the value in
        /// memory exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> L_SysData
        {
            get { return _L_SysData; }
            set
            {
                {
                    ReportPropertyChanging("L_SysData");
                    _L_SysData = StructuralObject.SetValidValue(value, "L_SysData");
                    ReportPropertyChanged("L_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _L_SysData;

        /// <summary>
        /// A nullable DateTime. Setting it only stores the value and raises notifications. The
        /// setter does nothing else to the entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> L_Deleted
        {
            get { return _L_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("L_Deleted");
                    _L_Deleted = StructuralObject.SetValidValue(value, "L_Deleted");
                    ReportPropertyChanged("L_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _L_Deleted;

        /// <summary>
        /// A nullable DateTime that is set through this property like any other column. No code
        /// here fills it in automatically on save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> L_TimeStamp
        {
            get { return _L_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("L_TimeStamp");
                    _L_TimeStamp = StructuralObject.SetValidValue(value, "L_TimeStamp");
                    ReportPropertyChanged("L_TimeStamp");
                }
            }
        }
        /// <summary>
        /// The last backing field. Like the others, it is meant to be changed only through its
        /// property so that notifications fire.
        /// </summary>
        private Nullable<global::System.DateTime> _L_TimeStamp;
    }
}
