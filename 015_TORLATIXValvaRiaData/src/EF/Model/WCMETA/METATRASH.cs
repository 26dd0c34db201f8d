// Entity Framework entity class of the WCMETA model (table METATRASH), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="METATRASH")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class METATRASH : EntityObject
    {
        /// <summary>
        /// Entity key of the row, mapped as non-nullable; an instance that is never assigned keeps
        /// Guid.Empty as its key value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid T_PK
        {
            get { return _T_PK; }
            set
            {
                // Only this setter compares values first, so assigning the current key again
                // raises no notifications and leaves change tracking untouched.
                if (_T_PK != value)
                {
                    // Changing is reported before the field is overwritten, so the change tracker
                    // can still read the old value; Changed afterwards lets it record the new one,
                    // which is why the two calls must bracket the assignment.
                    ReportPropertyChanging("T_PK");
                    // For a Guid, SetValidValue has no null case to check and returns the value as
                    // given.
                    _T_PK = StructuralObject.SetValidValue(value, "T_PK");
                    ReportPropertyChanged("T_PK");
                }
            }
        }
        /// <summary>
        /// Backing field read and written only through the property, so every change passes through
        /// the notification calls.
        /// </summary>
        private global::System.Guid _T_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String T_Type
        {
            get { return _T_Type; }
            // Unlike the key, this and every later setter report a change on each assignment, even
            // when the new value equals the old one.
            set
            {
                {
                    ReportPropertyChanging("T_Type");
                    // The true argument declares the column nullable, so null is stored as is;
                    // passing false would make null raise a constraint error instead.
                    _T_Type = StructuralObject.SetValidValue(value, true, "T_Type");
                    ReportPropertyChanged("T_Type");
                }
            }
        }
        private global::System.String _T_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> T_UndoPoint
        {
            get { return _T_UndoPoint; }
            set
            {
                {
                    ReportPropertyChanging("T_UndoPoint");
                    // Nullable DateTime passes through unchanged, null included.
                    _T_UndoPoint = StructuralObject.SetValidValue(value, "T_UndoPoint");
                    ReportPropertyChanged("T_UndoPoint");
                }
            }
        }
        private Nullable<global::System.DateTime> _T_UndoPoint;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String T_User
        {
            get { return _T_User; }
            set
            {
                {
                    ReportPropertyChanging("T_User");
                    // Same nullable string handling as T_Type: null or any text is accepted
                    // without length checks here.
                    _T_User = StructuralObject.SetValidValue(value, true, "T_User");
                    ReportPropertyChanged("T_User");
                }
            }
        }
        private global::System.String _T_User;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String T_Workstation
        {
            get { return _T_Workstation; }
            set
            {
                {
                    ReportPropertyChanging("T_Workstation");
                    // Nullable string with the same validation rule as the other string columns.
                    _T_Workstation = StructuralObject.SetValidValue(value, true, "T_Workstation");
                    ReportPropertyChanged("T_Workstation");
                }
            }
        }
        private global::System.String _T_Workstation;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String T_Memo
        {
            get { return _T_Memo; }
            set
            {
                {
                    ReportPropertyChanging("T_Memo");
                    // Any string, including null, is kept as given.
                    _T_Memo = StructuralObject.SetValidValue(value, true, "T_Memo");
                    ReportPropertyChanged("T_Memo");
                }
            }
        }
        private global::System.String _T_Memo;

        /// <summary>
        /// Mapped as not nullable, yet a Guid is a value type, so an entity created without setting
        /// it carries Guid.Empty here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid T_TableDir_REF
        {
            get { return _T_TableDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("T_TableDir_REF");
                    // No equality guard, so reassigning the same Guid still reports a
                    // modification.
                    _T_TableDir_REF = StructuralObject.SetValidValue(value, "T_TableDir_REF");
                    ReportPropertyChanged("T_TableDir_REF");
                }
            }
        }
        private global::System.Guid _T_TableDir_REF;

        /// <summary>
        /// Non-nullable Guid like T_TableDir_REF; Guid.Empty is its default when never assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid T_Record_REF
        {
            get { return _T_Record_REF; }
            set
            {
                {
                    ReportPropertyChanging("T_Record_REF");
                    // Setting this always raises the changing and changed notifications, whatever
                    // the previous value.
                    _T_Record_REF = StructuralObject.SetValidValue(value, "T_Record_REF");
                    ReportPropertyChanged("T_Record_REF");
                }
            }
        }
        private global::System.Guid _T_Record_REF;

        /// <summary>
        /// Unlike the two Guid columns above, this one may be null, so a row can exist without this
        /// reference.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> T_Reference_REF
        {
            get { return _T_Reference_REF; }
            set
            {
                {
                    ReportPropertyChanging("T_Reference_REF");
                    // A null Guid? is stored as null; SetValidValue returns the nullable value
                    // unchanged.
                    _T_Reference_REF = StructuralObject.SetValidValue(value, "T_Reference_REF");
                    ReportPropertyChanged("T_Reference_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _T_Reference_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String T_State
        {
            get { return _T_State; }
            set
            {
                {
                    // Nullable string; null and empty text are both accepted and kept distinct.
                    ReportPropertyChanging("T_State");
                    _T_State = StructuralObject.SetValidValue(value, true, "T_State");
                    ReportPropertyChanged("T_State");
                }
            }
        }
        private global::System.String _T_State;

        /// <summary>
        /// Decimal column that may be null; no range or precision check is applied by the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> T_SysData
        {
            get { return _T_SysData; }
            set
            {
                {
                    ReportPropertyChanging("T_SysData");
                    // The nullable decimal overload of SetValidValue returns its input, so
                    // precision limits of the column are not enforced at this point.
                    _T_SysData = StructuralObject.SetValidValue(value, "T_SysData");
                    ReportPropertyChanged("T_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _T_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> T_TimeStamp
        {
            // Read straight from the backing field with no conversion of DateTime kind.
            get { return _T_TimeStamp; }
            set
            {
                {
                    // As with the other non-key properties, each assignment is reported, so
                    // setting the same time again still marks the property changed.
                    ReportPropertyChanging("T_TimeStamp");
                    _T_TimeStamp = StructuralObject.SetValidValue(value, "T_TimeStamp");
                    ReportPropertyChanged("T_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Backing field for the nullable time value, null until assigned or loaded.
        /// </summary>
        private Nullable<global::System.DateTime> _T_TimeStamp;
    }
}
