// Entity Framework entity class of the WCSYS model (table USER), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="USER")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class USER : EntityObject
    {
        /// <summary>
        /// Marks USER_PK as the only entity key of USER, so the ObjectContext builds each USER's
        /// EntityKey from this Guid alone. IsNullable=false matches the non-nullable Guid type.
        /// Until a value is assigned or loaded from the store, the field holds Guid.Empty.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid USER_PK
        {
            get { return _USER_PK; }
            set
            {
                // Skips both change reports when the same Guid is assigned again. On a tracked
                // entity the ObjectContext rejects a reported change to a key property. Without
                // this check, assigning g to an entity that already has key g would throw instead
                // of doing nothing.
                if (_USER_PK != value)
                {
                    // The changing report comes before the field write so the change tracker can
                    // keep the old value as the original. The name string must equal the EDM
                    // property name exactly, or the report for this property fails.
                    ReportPropertyChanging("USER_PK");
                    // For a Guid, SetValidValue has no null rule to apply and returns the value as
                    // given.
                    _USER_PK = StructuralObject.SetValidValue(value, "USER_PK");
                    // Called after the write, this marks the property modified in the entity's
                    // state entry and raises PropertyChanged for any bound listeners.
                    ReportPropertyChanged("USER_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for USER_PK. Only the setter above writes it, so every change made through
        /// the property passes through the two reports.
        /// </summary>
        private global::System.Guid _USER_PK;

        /// <summary>
        /// Not part of the key but still declared non-nullable. The column always holds a Guid,
        /// which is Guid.Empty if nothing was assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid USER_UserGroup_FK
        {
            get { return _USER_UserGroup_FK; }
            set
            {
                
                {
                    // Unlike the key setter, there is no equality check here. Every assignment is
                    // reported, even of the current value, and can leave the property marked
                    // modified for the next SaveChanges.
                    ReportPropertyChanging("USER_UserGroup_FK");
                    _USER_UserGroup_FK = StructuralObject.SetValidValue(value, "USER_UserGroup_FK");
                    ReportPropertyChanged("USER_UserGroup_FK");
                }
            }
        }
        private global::System.Guid _USER_UserGroup_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String USER_Key
        {
            get { return _USER_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_Key");
                    // The true argument declares the string nullable, so a null value is stored
                    // unchanged. With false, SetValidValue would throw a ConstraintException on
                    // null.
                    _USER_Key = StructuralObject.SetValidValue(value, true, "USER_Key");
                    ReportPropertyChanged("USER_Key");
                }
            }
        }
        /// <summary>
        /// Stays null until the property is assigned or filled from the store.
        /// </summary>
        private global::System.String _USER_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String USER_FullName
        {
            get { return _USER_FullName; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_FullName");
                    // Follows the same nullable-string rule as USER_Key: null and the empty string
                    // stay distinct values.
                    _USER_FullName = StructuralObject.SetValidValue(value, true, "USER_FullName");
                    ReportPropertyChanged("USER_FullName");
                }
            }
        }
        private global::System.String _USER_FullName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String USER_Description
        {
            get { return _USER_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_Description");
                    // Passes the string through unchanged; this class enforces no length or
                    // content rule.
                    _USER_Description = StructuralObject.SetValidValue(value, true, "USER_Description");
                    ReportPropertyChanged("USER_Description");
                }
            }
        }
        private global::System.String _USER_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String USER_Password
        {
            get { return _USER_Password; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_Password");
                    // Stores the string exactly as assigned; this setter does not transform it.
                    _USER_Password = StructuralObject.SetValidValue(value, true, "USER_Password");
                    ReportPropertyChanged("USER_Password");
                }
            }
        }
        private global::System.String _USER_Password;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String USER_Language
        {
            get { return _USER_Language; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_Language");
                    // This string and the Guid USER_Lang_REF further down are set independently,
                    // and nothing in this class keeps them consistent with each other.
                    _USER_Language = StructuralObject.SetValidValue(value, true, "USER_Language");
                    ReportPropertyChanged("USER_Language");
                }
            }
        }
        private global::System.String _USER_Language;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String USER_PictureFile
        {
            get { return _USER_PictureFile; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_PictureFile");
                    // A plain nullable string like the others; this class does not check it
                    // against anything.
                    _USER_PictureFile = StructuralObject.SetValidValue(value, true, "USER_PictureFile");
                    ReportPropertyChanged("USER_PictureFile");
                }
            }
        }
        private global::System.String _USER_PictureFile;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String USER_PictureImage
        {
            get { return _USER_PictureImage; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_PictureImage");
                    // Declared as a string, so whatever text is assigned is what gets tracked and
                    // saved.
                    _USER_PictureImage = StructuralObject.SetValidValue(value, true, "USER_PictureImage");
                    ReportPropertyChanged("USER_PictureImage");
                }
            }
        }
        private global::System.String _USER_PictureImage;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> USER_IsSystem
        {
            // A nullable bool has three states. A test such as USER_IsSystem == true is false for
            // both false and null, so callers must decide how to treat null.
            get { return _USER_IsSystem; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_IsSystem");
                    // For nullable value types, SetValidValue has no null rule to enforce because
                    // IsNullable is true, so null passes through.
                    _USER_IsSystem = StructuralObject.SetValidValue(value, "USER_IsSystem");
                    ReportPropertyChanged("USER_IsSystem");
                }
            }
        }
        private Nullable<global::System.Boolean> _USER_IsSystem;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> USER_Disabled
        {
            // The getter returns null rather than false when no value has been set or loaded.
            get { return _USER_Disabled; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_Disabled");
                    // Assigning false over null counts as a change and is reported like any other
                    // assignment.
                    _USER_Disabled = StructuralObject.SetValidValue(value, "USER_Disabled");
                    ReportPropertyChanged("USER_Disabled");
                }
            }
        }
        private Nullable<global::System.Boolean> _USER_Disabled;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String USER_WebAccess
        {
            get { return _USER_WebAccess; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_WebAccess");
                    // Text of any form is accepted here; this class does not parse the value.
                    _USER_WebAccess = StructuralObject.SetValidValue(value, true, "USER_WebAccess");
                    ReportPropertyChanged("USER_WebAccess");
                }
            }
        }
        private global::System.String _USER_WebAccess;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> USER_Lang_REF
        {
            // A null value means no reference and is distinct from Guid.Empty. For example, null
            // versus a Guid of all zeros are two different stored values.
            get { return _USER_Lang_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_Lang_REF");
                    // Reported on every assignment, including when the same Guid or null is set
                    // again.
                    _USER_Lang_REF = StructuralObject.SetValidValue(value, "USER_Lang_REF");
                    ReportPropertyChanged("USER_Lang_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _USER_Lang_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> USER_SortOrder
        {
            get { return _USER_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_SortOrder");
                    // Nullable, so null and 0 are different values. For example, assigning 0 where
                    // null was stored is a real change.
                    _USER_SortOrder = StructuralObject.SetValidValue(value, "USER_SortOrder");
                    ReportPropertyChanged("USER_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _USER_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> USER_SysData
        {
            // The nullable decimal is returned exactly as stored in the backing field.
            get { return _USER_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_SysData");
                    // SetValidValue passes the Nullable<decimal> through unchanged.
                    _USER_SysData = StructuralObject.SetValidValue(value, "USER_SysData");
                    ReportPropertyChanged("USER_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _USER_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> USER_Deleted
        {
            get { return _USER_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_Deleted");
                    // Null until assigned; nothing in this class sets it.
                    _USER_Deleted = StructuralObject.SetValidValue(value, "USER_Deleted");
                    ReportPropertyChanged("USER_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _USER_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> USER_TimeStamp
        {
            get { return _USER_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("USER_TimeStamp");
                    // A plain nullable DateTime that this class never fills itself. It changes
                    // only through this setter or by loading from the store.
                    _USER_TimeStamp = StructuralObject.SetValidValue(value, "USER_TimeStamp");
                    ReportPropertyChanged("USER_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _USER_TimeStamp;
    }
}
