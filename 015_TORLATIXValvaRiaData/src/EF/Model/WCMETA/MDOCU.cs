// Entity Framework entity class of the WCMETA model (table MDOCU), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="MDOCU")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class MDOCU : EntityObject
    {
        /// <summary>
        /// Marked as the entity key (EntityKeyProperty=true, IsNullable=false), this Guid alone
        /// forms the EntityKey by which an ObjectContext identifies an MDOCU instance. Two
        /// instances with the same DOC_PK count as the same row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DOC_PK
        {
            // Returns the backing field directly; nothing is loaded or converted on read.
            get { return _DOC_PK; }
            set
            {
                // Only the key setter compares before notifying. Assigning the Guid already held
                // returns without any notification, so DOC_PK = DOC_PK does nothing, while every
                // other setter in this class reports on each assignment.
                if (_DOC_PK != value)
                {
                    // This must run before the field is written so the change tracker can take the
                    // old value. The string has to equal the EDM property name, because that is
                    // how the member is looked up.
                    ReportPropertyChanging("DOC_PK");
                    // The Guid overload of SetValidValue has no nullability flag because a Guid
                    // cannot be null; its return value is what gets stored.
                    _DOC_PK = StructuralObject.SetValidValue(value, "DOC_PK");
                    // Raised after the write, closing the pair opened by ReportPropertyChanging;
                    // listeners on PropertyChanged read the new value at this point.
                    ReportPropertyChanged("DOC_PK");
                }
            }
        }
        private global::System.Guid _DOC_PK;

        /// <summary>
        /// Optional Guid reference: with Nullable&lt;Guid&gt; and IsNullable=true, null is accepted
        /// and stored. Nothing in this class checks that a non-null value matches an existing row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> DOC_TableDir_REF
        {
            get { return _DOC_TableDir_REF; }
            // Unlike DOC_PK, this setter has no equality test, so each assignment, even of the
            // current value, raises both notifications. The same holds for every non-key setter
            // below.
            set
            {
                
                {
                    ReportPropertyChanging("DOC_TableDir_REF");
                    // The Nullable<Guid> overload passes null through, so clearing the reference
                    // is just assigning null.
                    _DOC_TableDir_REF = StructuralObject.SetValidValue(value, "DOC_TableDir_REF");
                    ReportPropertyChanged("DOC_TableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _DOC_TableDir_REF;

        /// <summary>
        /// Second optional Guid reference, handled like DOC_TableDir_REF. This class does not tie
        /// the two together, so either can be set while the other is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> DOC_Record_REF
        {
            get { return _DOC_Record_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_Record_REF");
                    _DOC_Record_REF = StructuralObject.SetValidValue(value, "DOC_Record_REF");
                    ReportPropertyChanged("DOC_Record_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _DOC_Record_REF;

        /// <summary>
        /// First of the string columns; IsNullable=true in the attribute matches the true flag
        /// passed to SetValidValue in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Type
        {
            get { return _DOC_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_Type");
                    // The middle argument is the isNullable flag. With true, null is stored as
                    // given, whereas false would make SetValidValue throw on null; no length or
                    // content check is made in this setter.
                    _DOC_Type = StructuralObject.SetValidValue(value, true, "DOC_Type");
                    ReportPropertyChanged("DOC_Type");
                }
            }
        }
        private global::System.String _DOC_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Version
        {
            get { return _DOC_Version; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_Version");
                    // DOC_Version is text, so versions compare as strings: under ordinal
                    // comparison "10" orders before "9", and numeric ordering needs parsing by the
                    // caller.
                    _DOC_Version = StructuralObject.SetValidValue(value, true, "DOC_Version");
                    ReportPropertyChanged("DOC_Version");
                }
            }
        }
        private global::System.String _DOC_Version;

        /// <summary>
        /// Despite the name, DOC_Key is not part of the entity key, since only DOC_PK carries
        /// EntityKeyProperty=true. This class therefore lets several rows hold the same DOC_Key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Key
        {
            get { return _DOC_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_Key");
                    _DOC_Key = StructuralObject.SetValidValue(value, true, "DOC_Key");
                    ReportPropertyChanged("DOC_Key");
                }
            }
        }
        private global::System.String _DOC_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Description
        {
            get { return _DOC_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_Description");
                    _DOC_Description = StructuralObject.SetValidValue(value, true, "DOC_Description");
                    ReportPropertyChanged("DOC_Description");
                }
            }
        }
        private global::System.String _DOC_Description;

        /// <summary>
        /// Third optional Guid reference, with the same null handling as DOC_TableDir_REF and
        /// DOC_Record_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> DOC_HostDir_REF
        {
            get { return _DOC_HostDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_HostDir_REF");
                    _DOC_HostDir_REF = StructuralObject.SetValidValue(value, "DOC_HostDir_REF");
                    ReportPropertyChanged("DOC_HostDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _DOC_HostDir_REF;

        /// <summary>
        /// DOC_FilePath, DOC_FileName and DOC_FileType are three unrelated strings here. No setter
        /// derives one from another or checks that they agree, so callers must keep them
        /// consistent.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_FilePath
        {
            get { return _DOC_FilePath; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_FilePath");
                    // Each of these three setters reports its own change, so assigning all three
                    // raises three changing/changed pairs.
                    _DOC_FilePath = StructuralObject.SetValidValue(value, true, "DOC_FilePath");
                    ReportPropertyChanged("DOC_FilePath");
                }
            }
        }
        private global::System.String _DOC_FilePath;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_FileName
        {
            get { return _DOC_FileName; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_FileName");
                    _DOC_FileName = StructuralObject.SetValidValue(value, true, "DOC_FileName");
                    ReportPropertyChanged("DOC_FileName");
                }
            }
        }
        private global::System.String _DOC_FileName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_FileType
        {
            get { return _DOC_FileType; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_FileType");
                    _DOC_FileType = StructuralObject.SetValidValue(value, true, "DOC_FileType");
                    ReportPropertyChanged("DOC_FileType");
                }
            }
        }
        private global::System.String _DOC_FileType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Source
        {
            get { return _DOC_Source; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_Source");
                    _DOC_Source = StructuralObject.SetValidValue(value, true, "DOC_Source");
                    ReportPropertyChanged("DOC_Source");
                }
            }
        }
        private global::System.String _DOC_Source;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Process
        {
            get { return _DOC_Process; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_Process");
                    _DOC_Process = StructuralObject.SetValidValue(value, true, "DOC_Process");
                    ReportPropertyChanged("DOC_Process");
                }
            }
        }
        private global::System.String _DOC_Process;

        /// <summary>
        /// DOC_CreationDate and DOC_CreationTime are both Nullable&lt;DateTime&gt;. Neither setter
        /// strips the time or date part, so each keeps the full value assigned, and setting one
        /// never touches the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DOC_CreationDate
        {
            get { return _DOC_CreationDate; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_CreationDate");
                    _DOC_CreationDate = StructuralObject.SetValidValue(value, "DOC_CreationDate");
                    ReportPropertyChanged("DOC_CreationDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _DOC_CreationDate;

        /// <summary>
        /// Assigning DOC_CreationTime leaves DOC_CreationDate as it was. A caller that sets one
        /// from DateTime.Now and the other later stores two different instants.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DOC_CreationTime
        {
            get { return _DOC_CreationTime; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_CreationTime");
                    _DOC_CreationTime = StructuralObject.SetValidValue(value, "DOC_CreationTime");
                    ReportPropertyChanged("DOC_CreationTime");
                }
            }
        }
        private Nullable<global::System.DateTime> _DOC_CreationTime;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Creator
        {
            get { return _DOC_Creator; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_Creator");
                    _DOC_Creator = StructuralObject.SetValidValue(value, true, "DOC_Creator");
                    ReportPropertyChanged("DOC_Creator");
                }
            }
        }
        private global::System.String _DOC_Creator;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_State
        {
            get { return _DOC_State; }
            set
            {
                
                {
                    // DOC_State is free text, not an enum: any string, null included, is accepted,
                    // so no set of valid states is enforced in this class.
                    ReportPropertyChanging("DOC_State");
                    _DOC_State = StructuralObject.SetValidValue(value, true, "DOC_State");
                    ReportPropertyChanged("DOC_State");
                }
            }
        }
        private global::System.String _DOC_State;

        /// <summary>
        /// Nullable Int32, so null and 0 are distinct values; SetValidValue passes either through
        /// unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> DOC_TestJournal
        {
            get { return _DOC_TestJournal; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_TestJournal");
                    _DOC_TestJournal = StructuralObject.SetValidValue(value, "DOC_TestJournal");
                    ReportPropertyChanged("DOC_TestJournal");
                }
            }
        }
        private Nullable<global::System.Int32> _DOC_TestJournal;

        /// <summary>
        /// DOC_MetaData is an opaque string at this level: the setter stores it without parsing or
        /// validating any structure it may carry.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_MetaData
        {
            get { return _DOC_MetaData; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_MetaData");
                    _DOC_MetaData = StructuralObject.SetValidValue(value, true, "DOC_MetaData");
                    ReportPropertyChanged("DOC_MetaData");
                }
            }
        }
        private global::System.String _DOC_MetaData;

        /// <summary>
        /// Holds a reference to a byte array. Changing bytes inside the stored array bypasses this
        /// setter and raises no notification; assign a new array to have the change reported.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] DOC_Preview
        {
            get { return _DOC_Preview; }
            set
            {
                
                {
                    // Byte[] overload with isNullable true, so a null preview is accepted.
                    ReportPropertyChanging("DOC_Preview");
                    _DOC_Preview = StructuralObject.SetValidValue(value, true, "DOC_Preview");
                    ReportPropertyChanged("DOC_Preview");
                }
            }
        }
        private global::System.Byte[] _DOC_Preview;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Memo
        {
            get { return _DOC_Memo; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_Memo");
                    // Stored without trimming, so " x " keeps its spaces.
                    _DOC_Memo = StructuralObject.SetValidValue(value, true, "DOC_Memo");
                    ReportPropertyChanged("DOC_Memo");
                }
            }
        }
        private global::System.String _DOC_Memo;

        /// <summary>
        /// Unlike the other _REF members, DOC_Foreign_REF is a string rather than a Guid, so it
        /// accepts any text and is compared as text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DOC_Foreign_REF
        {
            get { return _DOC_Foreign_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_Foreign_REF");
                    _DOC_Foreign_REF = StructuralObject.SetValidValue(value, true, "DOC_Foreign_REF");
                    ReportPropertyChanged("DOC_Foreign_REF");
                }
            }
        }
        private global::System.String _DOC_Foreign_REF;

        /// <summary>
        /// Nullable Int32 with no range check: negative values and duplicates across rows are
        /// accepted here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> DOC_SortOrder
        {
            get { return _DOC_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_SortOrder");
                    _DOC_SortOrder = StructuralObject.SetValidValue(value, "DOC_SortOrder");
                    ReportPropertyChanged("DOC_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _DOC_SortOrder;

        /// <summary>
        /// Nullable Decimal passed through SetValidValue unchanged; this class applies no rounding
        /// or scale.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> DOC_SysData
        {
            get { return _DOC_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_SysData");
                    _DOC_SysData = StructuralObject.SetValidValue(value, "DOC_SysData");
                    ReportPropertyChanged("DOC_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _DOC_SysData;

        /// <summary>
        /// Nullable DateTime. The class does not relate it to DOC_TimeStamp or the creation values,
        /// so any combination is stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DOC_Deleted
        {
            get { return _DOC_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_Deleted");
                    _DOC_Deleted = StructuralObject.SetValidValue(value, "DOC_Deleted");
                    ReportPropertyChanged("DOC_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _DOC_Deleted;

        /// <summary>
        /// This class never updates DOC_TimeStamp on its own; like every other column, it changes
        /// only through this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DOC_TimeStamp
        {
            get { return _DOC_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("DOC_TimeStamp");
                    _DOC_TimeStamp = StructuralObject.SetValidValue(value, "DOC_TimeStamp");
                    ReportPropertyChanged("DOC_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _DOC_TimeStamp;
    }
}
