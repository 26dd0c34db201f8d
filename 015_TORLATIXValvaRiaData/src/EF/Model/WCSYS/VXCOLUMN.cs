// Entity Framework entity class of the WCSYS model (table VXCOLUMN), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="VXCOLUMN")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VXCOLUMN : EntityObject
    {
        /// <summary>
        /// VX_AllowNull is a nullable string mapped by name to the model member of the same name.
        /// The property name, the backing field and the three string literals in the setter must
        /// stay identical. Entity Framework matches the CLR property to the model member by name,
        /// and the change tracker looks up the member by the string it is given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_AllowNull
        {
            // The getter reads the backing field directly and does not involve the tracker, so
            // reading a value never marks the entity as changed.
            get { return _VX_AllowNull; }
            // This setter has no equality guard, unlike VX_PK further down. Every assignment, even
            // of the value already held, runs the full sequence of changing, assigning and
            // changed, and so notifies listeners each time.
            set
            {
                
                {
                    // ReportPropertyChanging must run before the field is overwritten, so that the
                    // state manager and any PropertyChanging subscribers can still see the old
                    // value.
                    ReportPropertyChanging("VX_AllowNull");
                    // The true argument tells SetValidValue that null is allowed, which matches
                    // IsNullable=true in the attribute above. With false, a null string would
                    // raise a constraint error before the field changes. A non-null string is
                    // stored as given.
                    _VX_AllowNull = StructuralObject.SetValidValue(value, true, "VX_AllowNull");
                    // This is raised only after the field holds the new value, so a
                    // PropertyChanged handler that reads VX_AllowNull sees the update rather than
                    // the old text.
                    ReportPropertyChanged("VX_AllowNull");
                }
            }
        }
        /// <summary>
        /// This is the backing field. Code inside the class that writes it directly skips both
        /// notifications, so the change tracker is not told about that change.
        /// </summary>
        private global::System.String _VX_AllowNull;

        /// <summary>
        /// VX_Category uses the same nullable-string setter pattern as VX_AllowNull. Every string
        /// property of this class differs from that pattern only in its name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Category
        {
            get { return _VX_Category; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Category");
                    _VX_Category = StructuralObject.SetValidValue(value, true, "VX_Category");
                    ReportPropertyChanged("VX_Category");
                }
            }
        }
        private global::System.String _VX_Category;

        /// <summary>
        /// VX_Column is a free string. Nothing in this class ties its value to a VXCOLUMN row or to
        /// any other entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Column
        {
            get { return _VX_Column; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Column");
                    _VX_Column = StructuralObject.SetValidValue(value, true, "VX_Column");
                    ReportPropertyChanged("VX_Column");
                }
            }
        }
        private global::System.String _VX_Column;

        /// <summary>
        /// VX_CreationOrder is a nullable integer, so a null value means nothing is stored, which
        /// is different from zero. When sorted, it orders numerically, so 9 comes before 10.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> VX_CreationOrder
        {
            get { return _VX_CreationOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_CreationOrder");
                    // Value types use the SetValidValue overload that has no nullability flag,
                    // because a Nullable<int> carries its own null state and there is nothing to
                    // check.
                    _VX_CreationOrder = StructuralObject.SetValidValue(value, "VX_CreationOrder");
                    ReportPropertyChanged("VX_CreationOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _VX_CreationOrder;

        /// <summary>
        /// VX_Default is a nullable Boolean, so it has three states: true, false and null. Code
        /// that reads it must handle HasValue being false rather than treating null as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> VX_Default
        {
            get { return _VX_Default; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Default");
                    _VX_Default = StructuralObject.SetValidValue(value, "VX_Default");
                    ReportPropertyChanged("VX_Default");
                }
            }
        }
        private Nullable<global::System.Boolean> _VX_Default;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Description
        {
            get { return _VX_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Description");
                    // The description text is kept exactly as assigned: the setter does no
                    // trimming and no length check against the database column.
                    _VX_Description = StructuralObject.SetValidValue(value, true, "VX_Description");
                    ReportPropertyChanged("VX_Description");
                }
            }
        }
        private global::System.String _VX_Description;

        /// <summary>
        /// VX_GetExpression, and VX_SetExpression further down, are stored as plain strings. This
        /// class neither parses nor evaluates them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_GetExpression
        {
            get { return _VX_GetExpression; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_GetExpression");
                    _VX_GetExpression = StructuralObject.SetValidValue(value, true, "VX_GetExpression");
                    ReportPropertyChanged("VX_GetExpression");
                }
            }
        }
        private global::System.String _VX_GetExpression;

        /// <summary>
        /// VX_IsGUID, VX_IsIdentity and VX_IsPrimaryKey are typed as strings, not Booleans like
        /// VX_Default and VX_IsPersistent. Whatever text the database holds passes through
        /// unchanged, so any test against these members is a string comparison.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_IsGUID
        {
            get { return _VX_IsGUID; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_IsGUID");
                    _VX_IsGUID = StructuralObject.SetValidValue(value, true, "VX_IsGUID");
                    ReportPropertyChanged("VX_IsGUID");
                }
            }
        }
        private global::System.String _VX_IsGUID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_IsIdentity
        {
            get { return _VX_IsIdentity; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_IsIdentity");
                    _VX_IsIdentity = StructuralObject.SetValidValue(value, true, "VX_IsIdentity");
                    ReportPropertyChanged("VX_IsIdentity");
                }
            }
        }
        private global::System.String _VX_IsIdentity;

        /// <summary>
        /// VX_IsPersistent is a nullable Boolean here, but VXCONSTRAINT declares a member of the
        /// same name as a string. Code that handles both entities therefore needs a conversion to
        /// compare or copy this member between them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> VX_IsPersistent
        {
            get { return _VX_IsPersistent; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_IsPersistent");
                    _VX_IsPersistent = StructuralObject.SetValidValue(value, "VX_IsPersistent");
                    ReportPropertyChanged("VX_IsPersistent");
                }
            }
        }
        private Nullable<global::System.Boolean> _VX_IsPersistent;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_IsPrimaryKey
        {
            get { return _VX_IsPrimaryKey; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_IsPrimaryKey");
                    _VX_IsPrimaryKey = StructuralObject.SetValidValue(value, true, "VX_IsPrimaryKey");
                    ReportPropertyChanged("VX_IsPrimaryKey");
                }
            }
        }
        private global::System.String _VX_IsPrimaryKey;

        /// <summary>
        /// VX_Mapping_ID is a nullable string, not a Guid, so a value is not checked for any
        /// identifier format when it is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Mapping_ID
        {
            get { return _VX_Mapping_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Mapping_ID");
                    _VX_Mapping_ID = StructuralObject.SetValidValue(value, true, "VX_Mapping_ID");
                    ReportPropertyChanged("VX_Mapping_ID");
                }
            }
        }
        private global::System.String _VX_Mapping_ID;

        /// <summary>
        /// The VX_Norm_* properties that follow are independent nullable strings with identical
        /// setters. To add another one, copy the whole block including both attributes: a property
        /// without EdmScalarPropertyAttribute is not mapped, and one without DataMemberAttribute is
        /// left out of data-contract serialization.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Norm_ATV
        {
            get { return _VX_Norm_ATV; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Norm_ATV");
                    _VX_Norm_ATV = StructuralObject.SetValidValue(value, true, "VX_Norm_ATV");
                    ReportPropertyChanged("VX_Norm_ATV");
                }
            }
        }
        private global::System.String _VX_Norm_ATV;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Norm_DAS
        {
            get { return _VX_Norm_DAS; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Norm_DAS");
                    _VX_Norm_DAS = StructuralObject.SetValidValue(value, true, "VX_Norm_DAS");
                    ReportPropertyChanged("VX_Norm_DAS");
                }
            }
        }
        private global::System.String _VX_Norm_DAS;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Norm_Digikan
        {
            get { return _VX_Norm_Digikan; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Norm_Digikan");
                    _VX_Norm_Digikan = StructuralObject.SetValidValue(value, true, "VX_Norm_Digikan");
                    ReportPropertyChanged("VX_Norm_Digikan");
                }
            }
        }
        private global::System.String _VX_Norm_Digikan;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Norm_EN13508
        {
            get { return _VX_Norm_EN13508; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Norm_EN13508");
                    _VX_Norm_EN13508 = StructuralObject.SetValidValue(value, true, "VX_Norm_EN13508");
                    ReportPropertyChanged("VX_Norm_EN13508");
                }
            }
        }
        private global::System.String _VX_Norm_EN13508;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Norm_Isybau
        {
            get { return _VX_Norm_Isybau; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Norm_Isybau");
                    _VX_Norm_Isybau = StructuralObject.SetValidValue(value, true, "VX_Norm_Isybau");
                    ReportPropertyChanged("VX_Norm_Isybau");
                }
            }
        }
        private global::System.String _VX_Norm_Isybau;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Norm_IsybauXML
        {
            get { return _VX_Norm_IsybauXML; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Norm_IsybauXML");
                    _VX_Norm_IsybauXML = StructuralObject.SetValidValue(value, true, "VX_Norm_IsybauXML");
                    ReportPropertyChanged("VX_Norm_IsybauXML");
                }
            }
        }
        private global::System.String _VX_Norm_IsybauXML;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Norm_PACP
        {
            get { return _VX_Norm_PACP; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Norm_PACP");
                    _VX_Norm_PACP = StructuralObject.SetValidValue(value, true, "VX_Norm_PACP");
                    ReportPropertyChanged("VX_Norm_PACP");
                }
            }
        }
        private global::System.String _VX_Norm_PACP;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Norm_VSA_CH
        {
            get { return _VX_Norm_VSA_CH; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Norm_VSA_CH");
                    _VX_Norm_VSA_CH = StructuralObject.SetValidValue(value, true, "VX_Norm_VSA_CH");
                    ReportPropertyChanged("VX_Norm_VSA_CH");
                }
            }
        }
        private global::System.String _VX_Norm_VSA_CH;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Norm_WRC
        {
            get { return _VX_Norm_WRC; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Norm_WRC");
                    _VX_Norm_WRC = StructuralObject.SetValidValue(value, true, "VX_Norm_WRC");
                    ReportPropertyChanged("VX_Norm_WRC");
                }
            }
        }
        private global::System.String _VX_Norm_WRC;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Norm_WSA
        {
            get { return _VX_Norm_WSA; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Norm_WSA");
                    _VX_Norm_WSA = StructuralObject.SetValidValue(value, true, "VX_Norm_WSA");
                    ReportPropertyChanged("VX_Norm_WSA");
                }
            }
        }
        private global::System.String _VX_Norm_WSA;

        /// <summary>
        /// VX_PK is the entity key. EntityKeyProperty=true makes it the identity Entity Framework
        /// uses to find the object in the state manager and to target the row on update and delete.
        /// IsNullable=false matches the non-nullable Guid type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VX_PK
        {
            get { return _VX_PK; }
            set
            {
                // Unlike the other setters, this one does nothing when the value is unchanged.
                // Entity Framework refuses a change to a key property once the entity is attached
                // and not in the Added state. The guard lets code assign the same key again, for
                // example while copying values, without reaching that check.
                if (_VX_PK != value)
                {
                    ReportPropertyChanging("VX_PK");
                    // A Guid cannot be null, so no nullability flag is passed and the value is
                    // stored as given.
                    _VX_PK = StructuralObject.SetValidValue(value, "VX_PK");
                    ReportPropertyChanged("VX_PK");
                }
            }
        }
        /// <summary>
        /// This is the backing field of the key. Within the class it is written only through the
        /// guarded setter above.
        /// </summary>
        private global::System.Guid _VX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Prefix
        {
            get { return _VX_Prefix; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Prefix");
                    _VX_Prefix = StructuralObject.SetValidValue(value, true, "VX_Prefix");
                    ReportPropertyChanged("VX_Prefix");
                }
            }
        }
        private global::System.String _VX_Prefix;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_SetExpression
        {
            get { return _VX_SetExpression; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_SetExpression");
                    _VX_SetExpression = StructuralObject.SetValidValue(value, true, "VX_SetExpression");
                    ReportPropertyChanged("VX_SetExpression");
                }
            }
        }
        private global::System.String _VX_SetExpression;

        /// <summary>
        /// VX_Size is a nullable integer with no range check. Zero or negative values, for example
        /// -1, are accepted by the setter unchanged, so any limit has to come from the database or
        /// from callers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> VX_Size
        {
            get { return _VX_Size; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Size");
                    _VX_Size = StructuralObject.SetValidValue(value, "VX_Size");
                    ReportPropertyChanged("VX_Size");
                }
            }
        }
        private Nullable<global::System.Int32> _VX_Size;

        /// <summary>
        /// VX_Table_FK is a required Guid (IsNullable=false) that is not part of the key. Its
        /// setter has no equality guard, so changing it on an attached entity is reported like any
        /// other scalar. The class declares no navigation property, so this value is the only link
        /// it holds.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VX_Table_FK
        {
            get { return _VX_Table_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Table_FK");
                    _VX_Table_FK = StructuralObject.SetValidValue(value, "VX_Table_FK");
                    ReportPropertyChanged("VX_Table_FK");
                }
            }
        }
        private global::System.Guid _VX_Table_FK;

        /// <summary>
        /// VX_TimeStamp is a nullable DateTime stored exactly as the caller supplies it. Nothing in
        /// this class refreshes it when other properties change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VX_TimeStamp
        {
            get { return _VX_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_TimeStamp");
                    _VX_TimeStamp = StructuralObject.SetValidValue(value, "VX_TimeStamp");
                    ReportPropertyChanged("VX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _VX_TimeStamp;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Type
        {
            get { return _VX_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Type");
                    // The type text is stored as assigned. No check against a list of allowed
                    // values is made here.
                    _VX_Type = StructuralObject.SetValidValue(value, true, "VX_Type");
                    ReportPropertyChanged("VX_Type");
                }
            }
        }
        /// <summary>
        /// This is the last mapped member. The class declares no constructor or factory method, so
        /// a new instance keeps every field at its type's default until the setters are called.
        /// </summary>
        private global::System.String _VX_Type;
    }
}
