// Entity Framework entity class of the WCMETA model (table TOFP), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="TOFP")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class TOFP : EntityObject
    {
        /// <summary>
        /// TP_PK is the entity key (EntityKeyProperty=true): the context identifies each tracked
        /// TOFP by this Guid, and one context cannot track two objects with the same value at once.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid TP_PK
        {
            get { return _TP_PK; }
            set
            {
                // Only this setter compares before reporting. Reassigning the current key
                // therefore raises no change notification. This matters because the change tracker
                // refuses a new key value for an entity already attached with its key, and a
                // different value on such an entity can still throw at ReportPropertyChanging.
                if (_TP_PK != value)
                {
                    // Changing is reported before the field is written so the tracker can capture
                    // the original value; Changed after the write lets it mark the property
                    // modified and raise PropertyChanged.
                    ReportPropertyChanging("TP_PK");
                    // SetValidValue for a Guid has no null case to check and returns the value
                    // unchanged.
                    _TP_PK = StructuralObject.SetValidValue(value, "TP_PK");
                    ReportPropertyChanged("TP_PK");
                }
            }
        }
        /// <summary>
        /// Written only by the TP_PK setter, so every key change passes both notifications.
        /// </summary>
        private global::System.Guid _TP_PK;

        /// <summary>
        /// DataMember on each scalar lets DataContractSerializer write it; with IsReference=true on
        /// the class, a TOFP met twice in one object graph is written once and then referenced.
        /// Nullable int; null is a valid stored value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TP_FirstTerm
        {
            get { return _TP_FirstTerm; }
            // From here on no setter tests for equality: every assignment, even of the value
            // already held, reports Changing and Changed, so the tracker is told of a change and
            // the property can be marked modified.
            set
            {
                {
                    ReportPropertyChanging("TP_FirstTerm");
                    // For Nullable<int>, SetValidValue lets null through, matching IsNullable=true
                    // above.
                    _TP_FirstTerm = StructuralObject.SetValidValue(value, "TP_FirstTerm");
                    ReportPropertyChanged("TP_FirstTerm");
                }
            }
        }
        private Nullable<global::System.Int32> _TP_FirstTerm;

        /// <summary>
        /// Besides the key, this is the only scalar of this class declared non-nullable; its plain
        /// decimal type cannot hold null either, so a newly constructed TOFP carries 0 here until a
        /// value is set or loaded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal TP_FirstDiscount
        {
            get { return _TP_FirstDiscount; }
            set
            {
                {
                    ReportPropertyChanging("TP_FirstDiscount");
                    _TP_FirstDiscount = StructuralObject.SetValidValue(value, "TP_FirstDiscount");
                    ReportPropertyChanged("TP_FirstDiscount");
                }
            }
        }
        private global::System.Decimal _TP_FirstDiscount;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TP_FirstText
        {
            get { return _TP_FirstText; }
            set
            {
                {
                    ReportPropertyChanging("TP_FirstText");
                    // The true argument is the nullable flag of SetValidValue: null is stored as
                    // is, whereas false would make a null throw. No length is checked here.
                    _TP_FirstText = StructuralObject.SetValidValue(value, true, "TP_FirstText");
                    ReportPropertyChanged("TP_FirstText");
                }
            }
        }
        private global::System.String _TP_FirstText;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TP_FirstDays
        {
            get { return _TP_FirstDays; }
            set
            {
                {
                    ReportPropertyChanging("TP_FirstDays");
                    // Same nullable string handling as TP_FirstText; null clears the column.
                    _TP_FirstDays = StructuralObject.SetValidValue(value, true, "TP_FirstDays");
                    ReportPropertyChanged("TP_FirstDays");
                }
            }
        }
        private global::System.String _TP_FirstDays;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TP_2ndTerm
        {
            get { return _TP_2ndTerm; }
            set
            {
                {
                    ReportPropertyChanging("TP_2ndTerm");
                    _TP_2ndTerm = StructuralObject.SetValidValue(value, "TP_2ndTerm");
                    ReportPropertyChanged("TP_2ndTerm");
                }
            }
        }
        private Nullable<global::System.Int32> _TP_2ndTerm;

        /// <summary>
        /// Unlike TP_FirstDiscount, this discount is Nullable&lt;decimal&gt; with IsNullable=true,
        /// so it reads null rather than 0 until set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TP_2ndDiscount
        {
            get { return _TP_2ndDiscount; }
            set
            {
                {
                    ReportPropertyChanging("TP_2ndDiscount");
                    _TP_2ndDiscount = StructuralObject.SetValidValue(value, "TP_2ndDiscount");
                    ReportPropertyChanged("TP_2ndDiscount");
                }
            }
        }
        private Nullable<global::System.Decimal> _TP_2ndDiscount;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TP_2ndText
        {
            get { return _TP_2ndText; }
            set
            {
                {
                    ReportPropertyChanging("TP_2ndText");
                    _TP_2ndText = StructuralObject.SetValidValue(value, true, "TP_2ndText");
                    ReportPropertyChanged("TP_2ndText");
                }
            }
        }
        private global::System.String _TP_2ndText;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TP_2ndDays
        {
            get { return _TP_2ndDays; }
            set
            {
                {
                    ReportPropertyChanging("TP_2ndDays");
                    _TP_2ndDays = StructuralObject.SetValidValue(value, true, "TP_2ndDays");
                    ReportPropertyChanged("TP_2ndDays");
                }
            }
        }
        private global::System.String _TP_2ndDays;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TP_SortOrder
        {
            get { return _TP_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("TP_SortOrder");
                    // No range is enforced: SetValidValue passes any int, negative ones included,
                    // or null.
                    _TP_SortOrder = StructuralObject.SetValidValue(value, "TP_SortOrder");
                    ReportPropertyChanged("TP_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _TP_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TP_SysData
        {
            get { return _TP_SysData; }
            set
            {
                {
                    ReportPropertyChanging("TP_SysData");
                    _TP_SysData = StructuralObject.SetValidValue(value, "TP_SysData");
                    ReportPropertyChanged("TP_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _TP_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TP_Deleted
        {
            get { return _TP_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("TP_Deleted");
                    // DateTime values, including their Kind, are stored exactly as given; nothing
                    // here converts to or from UTC.
                    _TP_Deleted = StructuralObject.SetValidValue(value, "TP_Deleted");
                    ReportPropertyChanged("TP_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _TP_Deleted;

        /// <summary>
        /// Nothing in this class assigns TP_TimeStamp itself; like every other column, it changes
        /// only through its setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TP_TimeStamp
        {
            get { return _TP_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("TP_TimeStamp");
                    _TP_TimeStamp = StructuralObject.SetValidValue(value, "TP_TimeStamp");
                    ReportPropertyChanged("TP_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _TP_TimeStamp;
    }
}
