// Entity Framework entity class of the WCUSER model (table LSPX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LSPX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LSPX : EntityObject
    {
        /// <summary>
        /// OPX_PK is the only property of LSPX marked EntityKeyProperty=true, so this one
        /// non-nullable Guid identifies each LSPX entity to the ObjectContext.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OPX_PK
        {
            get { return _OPX_PK; }
            set
            {
                // Assigning the value the key already has returns without any report. Entity
                // Framework does not allow a real key change on an entity the ObjectContext
                // tracks, and this test keeps a same-value assignment from reaching that path.
                if (_OPX_PK != value)
                {
                    // ReportPropertyChanging runs before the field is written and
                    // ReportPropertyChanged runs after it. The change tracker therefore sees the
                    // old value first and the new value second, and PropertyChanging and
                    // PropertyChanged are raised around the write.
                    ReportPropertyChanging("OPX_PK");
                    _OPX_PK = StructuralObject.SetValidValue(value, "OPX_PK");
                    ReportPropertyChanged("OPX_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. Writing it directly instead of through the property skips
        /// both reports, so the change tracker is never told of the change.
        /// </summary>
        private global::System.Guid _OPX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OPX_TableDir_REF
        {
            get { return _OPX_TableDir_REF; }
            // This setter, like every non-key setter after it, has no equality test. Each
            // assignment, even of the current value, runs both change reports and raises the
            // property events.
            set
            {
                
                {
                    ReportPropertyChanging("OPX_TableDir_REF");
                    // SetValidValue returns a nullable Guid unchanged, null included, which
                    // matches IsNullable=true.
                    _OPX_TableDir_REF = StructuralObject.SetValidValue(value, "OPX_TableDir_REF");
                    ReportPropertyChanged("OPX_TableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OPX_TableDir_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OPX_Record_REF
        {
            get { return _OPX_Record_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("OPX_Record_REF");
                    _OPX_Record_REF = StructuralObject.SetValidValue(value, "OPX_Record_REF");
                    ReportPropertyChanged("OPX_Record_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OPX_Record_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OPX_Participant_REF
        {
            get { return _OPX_Participant_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("OPX_Participant_REF");
                    _OPX_Participant_REF = StructuralObject.SetValidValue(value, "OPX_Participant_REF");
                    ReportPropertyChanged("OPX_Participant_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OPX_Participant_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OPX_Type
        {
            get { return _OPX_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("OPX_Type");
                    // The true argument is the isNullable flag of SetValidValue, so null is
                    // accepted here; passing false would make a null string throw
                    // ConstraintException. No length or format check is made.
                    _OPX_Type = StructuralObject.SetValidValue(value, true, "OPX_Type");
                    ReportPropertyChanged("OPX_Type");
                }
            }
        }
        private global::System.String _OPX_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OPX_Visibility
        {
            get { return _OPX_Visibility; }
            set
            {
                
                {
                    ReportPropertyChanging("OPX_Visibility");
                    // Null and 0 are different values for OPX_Visibility, and nothing in this
                    // class turns one into the other.
                    _OPX_Visibility = StructuralObject.SetValidValue(value, "OPX_Visibility");
                    ReportPropertyChanged("OPX_Visibility");
                }
            }
        }
        private Nullable<global::System.Int32> _OPX_Visibility;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OPX_TimeStamp
        {
            get { return _OPX_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("OPX_TimeStamp");
                    // OPX_TimeStamp is an ordinary nullable DateTime with the same setter as the
                    // other properties; nothing in this class fills it in automatically.
                    _OPX_TimeStamp = StructuralObject.SetValidValue(value, "OPX_TimeStamp");
                    ReportPropertyChanged("OPX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _OPX_TimeStamp;
    }
}
