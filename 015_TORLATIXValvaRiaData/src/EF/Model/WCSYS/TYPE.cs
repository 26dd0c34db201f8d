// Entity Framework entity class of the WCSYS model (table TYPE), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="TYPE")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class TYPE : EntityObject
    {
        /// <summary>
        /// Sole entity key of TYPE, declared non-nullable. The object context keys its identity map
        /// on TYP_PK, so each attached TYPE instance must carry a distinct value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid TYP_PK
        {
            // Plain read of the backing field.
            get { return _TYP_PK; }
            set
            {
                // Equality guard. Re-assigning the current Guid raises no notifications and leaves
                // the entity's tracked state as it was.
                if (_TYP_PK != value)
                {
                    // Notifies the change tracker while _TYP_PK still holds the old value, so it
                    // can be kept as the original. This call has to stay ahead of the field write.
                    ReportPropertyChanging("TYP_PK");
                    // For Guid, SetValidValue only returns its argument. The property name is
                    // passed for the exception text of overloads that can fail.
                    _TYP_PK = StructuralObject.SetValidValue(value, "TYP_PK");
                    // Reports the change after the store so listeners read the new key.
                    ReportPropertyChanged("TYP_PK");
                }
            }
        }
        /// <summary>
        /// Backing field of the key, written only through the setter above in the shown code.
        /// </summary>
        private global::System.Guid _TYP_PK;

        /// <summary>
        /// Nullable string. There is no equality guard in this setter, so each assignment is
        /// reported as a change and marks TYP_Name modified even when the text is unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TYP_Name
        {
            get { return _TYP_Name; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_Name");
                    // isNullable is true here, so null is a legal value and no ConstraintException
                    // can come from this call.
                    _TYP_Name = StructuralObject.SetValidValue(value, true, "TYP_Name");
                    ReportPropertyChanged("TYP_Name");
                }
            }
        }
        private global::System.String _TYP_Name;

        /// <summary>
        /// TYP_Code is an ordinary nullable string. This class does not check it for uniqueness or
        /// format.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TYP_Code
        {
            get { return _TYP_Code; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_Code");
                    _TYP_Code = StructuralObject.SetValidValue(value, true, "TYP_Code");
                    ReportPropertyChanged("TYP_Code");
                }
            }
        }
        private global::System.String _TYP_Code;

        /// <summary>
        /// Nullable strings, like this one, do not check for empty strings or length in this class.
        /// An empty string and null are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TYP_Description
        {
            get { return _TYP_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_Description");
                    _TYP_Description = StructuralObject.SetValidValue(value, true, "TYP_Description");
                    ReportPropertyChanged("TYP_Description");
                }
            }
        }
        private global::System.String _TYP_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TYP_UsedAt
        {
            get { return _TYP_UsedAt; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_UsedAt");
                    _TYP_UsedAt = StructuralObject.SetValidValue(value, true, "TYP_UsedAt");
                    ReportPropertyChanged("TYP_UsedAt");
                }
            }
        }
        private global::System.String _TYP_UsedAt;

        /// <summary>
        /// Three-state flag: true, false or null. Callers that test it must decide how to treat
        /// null, because the property never defaults it to false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> TYP_IsSystem
        {
            get { return _TYP_IsSystem; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_IsSystem");
                    // The Boolean? overload passes the value straight through.
                    _TYP_IsSystem = StructuralObject.SetValidValue(value, "TYP_IsSystem");
                    ReportPropertyChanged("TYP_IsSystem");
                }
            }
        }
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        private Nullable<global::System.Boolean> _TYP_IsSystem;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TYP_Color
        {
            get { return _TYP_Color; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_Color");
                    _TYP_Color = StructuralObject.SetValidValue(value, true, "TYP_Color");
                    ReportPropertyChanged("TYP_Color");
                }
            }
        }
        private global::System.String _TYP_Color;

        /// <summary>
        /// TYP_Icon_ID and TYP_Icon_Image are separate nullable strings. Setting one does not
        /// change or check the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TYP_Icon_ID
        {
            get { return _TYP_Icon_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_Icon_ID");
                    _TYP_Icon_ID = StructuralObject.SetValidValue(value, true, "TYP_Icon_ID");
                    ReportPropertyChanged("TYP_Icon_ID");
                }
            }
        }
        private global::System.String _TYP_Icon_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TYP_Icon_Image
        {
            get { return _TYP_Icon_Image; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_Icon_Image");
                    _TYP_Icon_Image = StructuralObject.SetValidValue(value, true, "TYP_Icon_Image");
                    ReportPropertyChanged("TYP_Icon_Image");
                }
            }
        }
        private global::System.String _TYP_Icon_Image;

        /// <summary>
        /// A nullable Guid, unlike UGR_Lang_REF, which is a string. Code that copies between the
        /// two must convert explicitly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> TYP_Lang_REF
        {
            get { return _TYP_Lang_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_Lang_REF");
                    // No lookup or check happens here. Any Guid or null is stored as given.
                    _TYP_Lang_REF = StructuralObject.SetValidValue(value, "TYP_Lang_REF");
                    ReportPropertyChanged("TYP_Lang_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _TYP_Lang_REF;

        /// <summary>
        /// TYP_SortOrder is a nullable Int32. No ordering is applied by this class, and consumers
        /// must place null values themselves.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TYP_SortOrder
        {
            get { return _TYP_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_SortOrder");
                    _TYP_SortOrder = StructuralObject.SetValidValue(value, "TYP_SortOrder");
                    ReportPropertyChanged("TYP_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _TYP_SortOrder;

        /// <summary>
        /// Nullable decimal. The overload stores it without any scale or precision check, so any
        /// rounding to the column's precision happens only in the store.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TYP_SysData
        {
            get { return _TYP_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_SysData");
                    // Passes the decimal through unchanged.
                    _TYP_SysData = StructuralObject.SetValidValue(value, "TYP_SysData");
                    ReportPropertyChanged("TYP_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _TYP_SysData;

        /// <summary>
        /// Nullable DateTime with no link to any delete operation in this class. Setting it only
        /// records a value; it removes nothing.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TYP_Deleted
        {
            get { return _TYP_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_Deleted");
                    _TYP_Deleted = StructuralObject.SetValidValue(value, "TYP_Deleted");
                    ReportPropertyChanged("TYP_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _TYP_Deleted;

        /// <summary>
        /// Like every non-key property here, this setter reports a change on each assignment, so
        /// assigning the same DateTime still marks the property modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TYP_TimeStamp
        {
            get { return _TYP_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("TYP_TimeStamp");
                    _TYP_TimeStamp = StructuralObject.SetValidValue(value, "TYP_TimeStamp");
                    ReportPropertyChanged("TYP_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Null until set.
        /// </summary>
        private Nullable<global::System.DateTime> _TYP_TimeStamp;
    }
}
