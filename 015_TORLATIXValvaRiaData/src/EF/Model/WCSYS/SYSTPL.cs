// Entity Framework entity class of the WCSYS model (table SYSTPL), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="SYSTPL")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SYSTPL : EntityObject
    {
        /// <summary>
        /// TPL_PK is the only property marked EntityKeyProperty=true, so it alone identifies the
        /// entity. It is declared first, but the position has no effect because each property is
        /// bound by the name in its attribute context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid TPL_PK
        {
            get { return _TPL_PK; }
            set
            {
                // Re-assigning the key value already held skips change reporting entirely. For
                // example, if the field holds g and g is set again, neither notification runs. A
                // different Guid runs all three steps.
                if (_TPL_PK != value)
                {
                    ReportPropertyChanging("TPL_PK");
                    // Non-nullable Guid, so SetValidValue returns it as given.
                    _TPL_PK = StructuralObject.SetValidValue(value, "TPL_PK");
                    ReportPropertyChanged("TPL_PK");
                }
            }
        }
        private global::System.Guid _TPL_PK;

        /// <summary>
        /// Optional Guid. Null is allowed, and the class keeps only the raw value with no check
        /// against other tables.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> TPL_Catalog_REF
        {
            get { return _TPL_Catalog_REF; }
            set
            {
                
                {
                    // ReportPropertyChanging has to come before the write so the change tracker
                    // captures the old value. ReportPropertyChanged after it marks the property
                    // modified and raises PropertyChanged. Writing the field directly would skip
                    // both, and an attached context would not save the new value.
                    ReportPropertyChanging("TPL_Catalog_REF");
                    _TPL_Catalog_REF = StructuralObject.SetValidValue(value, "TPL_Catalog_REF");
                    ReportPropertyChanged("TPL_Catalog_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _TPL_Catalog_REF;

        /// <summary>
        /// Another optional Guid. It is independent of TPL_Catalog_REF, and nothing here requires
        /// the two to be set together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> TPL_BasedOn_REF
        {
            get { return _TPL_BasedOn_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_BasedOn_REF");
                    _TPL_BasedOn_REF = StructuralObject.SetValidValue(value, "TPL_BasedOn_REF");
                    ReportPropertyChanged("TPL_BasedOn_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _TPL_BasedOn_REF;

        /// <summary>
        /// Despite its name, TPL_Key is not part of the entity key: EntityKeyProperty is false and
        /// it accepts null. No uniqueness is enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_Key
        {
            get { return _TPL_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_Key");
                    // The true argument lets SetValidValue accept null. With false, null would
                    // raise a ConstraintException before the field changed.
                    _TPL_Key = StructuralObject.SetValidValue(value, true, "TPL_Key");
                    ReportPropertyChanged("TPL_Key");
                }
            }
        }
        private global::System.String _TPL_Key;

        /// <summary>
        /// Free text. The setter does not check it against any fixed set of values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_Type
        {
            get { return _TPL_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_Type");
                    _TPL_Type = StructuralObject.SetValidValue(value, true, "TPL_Type");
                    ReportPropertyChanged("TPL_Type");
                }
            }
        }
        private global::System.String _TPL_Type;

        /// <summary>
        /// Nullable string stored without trimming or length checks.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_Description
        {
            get { return _TPL_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_Description");
                    _TPL_Description = StructuralObject.SetValidValue(value, true, "TPL_Description");
                    ReportPropertyChanged("TPL_Description");
                }
            }
        }
        private global::System.String _TPL_Description;

        /// <summary>
        /// Held as text, so any comparison of versions done on this property is a string
        /// comparison. Under ordinal ordering, for example, "10" sorts before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_Version
        {
            get { return _TPL_Version; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_Version");
                    _TPL_Version = StructuralObject.SetValidValue(value, true, "TPL_Version");
                    ReportPropertyChanged("TPL_Version");
                }
            }
        }
        private global::System.String _TPL_Version;

        /// <summary>
        /// Nullable string with no validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_Unit
        {
            get { return _TPL_Unit; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_Unit");
                    _TPL_Unit = StructuralObject.SetValidValue(value, true, "TPL_Unit");
                    ReportPropertyChanged("TPL_Unit");
                }
            }
        }
        private global::System.String _TPL_Unit;

        /// <summary>
        /// Nullable string, written through the same tracked setter pattern.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultOSD
        {
            get { return _TPL_DefaultOSD; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultOSD");
                    _TPL_DefaultOSD = StructuralObject.SetValidValue(value, true, "TPL_DefaultOSD");
                    ReportPropertyChanged("TPL_DefaultOSD");
                }
            }
        }
        private global::System.String _TPL_DefaultOSD;

        /// <summary>
        /// Three-state flag: null, false or true. Nothing in this class acts on its value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> TPL_IsSystem
        {
            get { return _TPL_IsSystem; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_IsSystem");
                    _TPL_IsSystem = StructuralObject.SetValidValue(value, "TPL_IsSystem");
                    ReportPropertyChanged("TPL_IsSystem");
                }
            }
        }
        private Nullable<global::System.Boolean> _TPL_IsSystem;

        /// <summary>
        /// Nullable Boolean. Setting it to false does not stop the other setters in this class from
        /// changing their values, because none of them read it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> TPL_Editable
        {
            get { return _TPL_Editable; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_Editable");
                    _TPL_Editable = StructuralObject.SetValidValue(value, "TPL_Editable");
                    ReportPropertyChanged("TPL_Editable");
                }
            }
        }
        private Nullable<global::System.Boolean> _TPL_Editable;

        /// <summary>
        /// Another independent three-state flag. Its value is not consulted by any setter here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> TPL_Updatable
        {
            get { return _TPL_Updatable; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_Updatable");
                    _TPL_Updatable = StructuralObject.SetValidValue(value, "TPL_Updatable");
                    ReportPropertyChanged("TPL_Updatable");
                }
            }
        }
        private Nullable<global::System.Boolean> _TPL_Updatable;

        /// <summary>
        /// Nullable DateTime stored as assigned. The setter does not default it to the current
        /// time.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TPL_InstallDate
        {
            get { return _TPL_InstallDate; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_InstallDate");
                    _TPL_InstallDate = StructuralObject.SetValidValue(value, "TPL_InstallDate");
                    ReportPropertyChanged("TPL_InstallDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _TPL_InstallDate;

        /// <summary>
        /// Nullable string. It is not filled in automatically when TPL_InstallDate is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_InstallUser
        {
            get { return _TPL_InstallUser; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_InstallUser");
                    _TPL_InstallUser = StructuralObject.SetValidValue(value, true, "TPL_InstallUser");
                    ReportPropertyChanged("TPL_InstallUser");
                }
            }
        }
        private global::System.String _TPL_InstallUser;

        /// <summary>
        /// Changing other properties does not update TPL_UpdateDate. A caller that wants it current
        /// must assign it explicitly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TPL_UpdateDate
        {
            get { return _TPL_UpdateDate; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_UpdateDate");
                    _TPL_UpdateDate = StructuralObject.SetValidValue(value, "TPL_UpdateDate");
                    ReportPropertyChanged("TPL_UpdateDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _TPL_UpdateDate;

        /// <summary>
        /// Like TPL_UpdateDate, this text is stored only when assigned directly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_UpdateUser
        {
            get { return _TPL_UpdateUser; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_UpdateUser");
                    _TPL_UpdateUser = StructuralObject.SetValidValue(value, true, "TPL_UpdateUser");
                    ReportPropertyChanged("TPL_UpdateUser");
                }
            }
        }
        private global::System.String _TPL_UpdateUser;

        /// <summary>
        /// Stored as given. This class does not combine it with any other value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_ListNamePrefix
        {
            get { return _TPL_ListNamePrefix; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_ListNamePrefix");
                    _TPL_ListNamePrefix = StructuralObject.SetValidValue(value, true, "TPL_ListNamePrefix");
                    ReportPropertyChanged("TPL_ListNamePrefix");
                }
            }
        }
        private global::System.String _TPL_ListNamePrefix;

        /// <summary>
        /// Nullable string, independent of TPL_ListNamePrefix.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_VariantNamePrefix
        {
            get { return _TPL_VariantNamePrefix; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_VariantNamePrefix");
                    _TPL_VariantNamePrefix = StructuralObject.SetValidValue(value, true, "TPL_VariantNamePrefix");
                    ReportPropertyChanged("TPL_VariantNamePrefix");
                }
            }
        }
        private global::System.String _TPL_VariantNamePrefix;

        /// <summary>
        /// Kept as plain text. It is not checked for being a valid or existing path.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultResourcePath
        {
            get { return _TPL_DefaultResourcePath; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultResourcePath");
                    _TPL_DefaultResourcePath = StructuralObject.SetValidValue(value, true, "TPL_DefaultResourcePath");
                    ReportPropertyChanged("TPL_DefaultResourcePath");
                }
            }
        }
        private global::System.String _TPL_DefaultResourcePath;

        /// <summary>
        /// Same handling as TPL_DefaultResourcePath: any string or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultSymbolPath
        {
            get { return _TPL_DefaultSymbolPath; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultSymbolPath");
                    _TPL_DefaultSymbolPath = StructuralObject.SetValidValue(value, true, "TPL_DefaultSymbolPath");
                    ReportPropertyChanged("TPL_DefaultSymbolPath");
                }
            }
        }
        private global::System.String _TPL_DefaultSymbolPath;

        /// <summary>
        /// First of three parallel Sec/Nod/Lat string properties that share this setter pattern.
        /// Each is stored separately, and setting one never affects the others.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultSecSymbolField
        {
            get { return _TPL_DefaultSecSymbolField; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultSecSymbolField");
                    _TPL_DefaultSecSymbolField = StructuralObject.SetValidValue(value, true, "TPL_DefaultSecSymbolField");
                    ReportPropertyChanged("TPL_DefaultSecSymbolField");
                }
            }
        }
        private global::System.String _TPL_DefaultSecSymbolField;

        /// <summary>
        /// Nod counterpart of the previous property, with the same nullable-string behaviour.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultNodSymbolField
        {
            get { return _TPL_DefaultNodSymbolField; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultNodSymbolField");
                    _TPL_DefaultNodSymbolField = StructuralObject.SetValidValue(value, true, "TPL_DefaultNodSymbolField");
                    ReportPropertyChanged("TPL_DefaultNodSymbolField");
                }
            }
        }
        private global::System.String _TPL_DefaultNodSymbolField;

        /// <summary>
        /// Lat counterpart in the same group. Null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultLatSymbolField
        {
            get { return _TPL_DefaultLatSymbolField; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultLatSymbolField");
                    _TPL_DefaultLatSymbolField = StructuralObject.SetValidValue(value, true, "TPL_DefaultLatSymbolField");
                    ReportPropertyChanged("TPL_DefaultLatSymbolField");
                }
            }
        }
        private global::System.String _TPL_DefaultLatSymbolField;

        /// <summary>
        /// Start of the Sec/Nod/Lat ClassName and ClassField pairs. Each member of a pair is a
        /// separate nullable string, so a name can be set while its field stays null, or the other
        /// way round.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultSecClassName
        {
            get { return _TPL_DefaultSecClassName; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultSecClassName");
                    _TPL_DefaultSecClassName = StructuralObject.SetValidValue(value, true, "TPL_DefaultSecClassName");
                    ReportPropertyChanged("TPL_DefaultSecClassName");
                }
            }
        }
        private global::System.String _TPL_DefaultSecClassName;

        /// <summary>
        /// Paired with TPL_DefaultSecClassName only by name. No code here keeps the two consistent.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultSecClassField
        {
            get { return _TPL_DefaultSecClassField; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultSecClassField");
                    _TPL_DefaultSecClassField = StructuralObject.SetValidValue(value, true, "TPL_DefaultSecClassField");
                    ReportPropertyChanged("TPL_DefaultSecClassField");
                }
            }
        }
        private global::System.String _TPL_DefaultSecClassField;

        /// <summary>
        /// Nod ClassName, same nullable-string setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultNodClassName
        {
            get { return _TPL_DefaultNodClassName; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultNodClassName");
                    _TPL_DefaultNodClassName = StructuralObject.SetValidValue(value, true, "TPL_DefaultNodClassName");
                    ReportPropertyChanged("TPL_DefaultNodClassName");
                }
            }
        }
        private global::System.String _TPL_DefaultNodClassName;

        /// <summary>
        /// Nod ClassField, stored independently of TPL_DefaultNodClassName.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultNodClassField
        {
            get { return _TPL_DefaultNodClassField; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultNodClassField");
                    _TPL_DefaultNodClassField = StructuralObject.SetValidValue(value, true, "TPL_DefaultNodClassField");
                    ReportPropertyChanged("TPL_DefaultNodClassField");
                }
            }
        }
        private global::System.String _TPL_DefaultNodClassField;

        /// <summary>
        /// Lat ClassName, same pattern.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultLatClassName
        {
            get { return _TPL_DefaultLatClassName; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultLatClassName");
                    _TPL_DefaultLatClassName = StructuralObject.SetValidValue(value, true, "TPL_DefaultLatClassName");
                    ReportPropertyChanged("TPL_DefaultLatClassName");
                }
            }
        }
        private global::System.String _TPL_DefaultLatClassName;

        /// <summary>
        /// Lat ClassField. Null is allowed even when the matching name is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultLatClassField
        {
            get { return _TPL_DefaultLatClassField; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultLatClassField");
                    _TPL_DefaultLatClassField = StructuralObject.SetValidValue(value, true, "TPL_DefaultLatClassField");
                    ReportPropertyChanged("TPL_DefaultLatClassField");
                }
            }
        }
        private global::System.String _TPL_DefaultLatClassField;

        /// <summary>
        /// Start of the Rehab Name and Field pairs for Sec, Nod and Lat. Like the Class pairs, each
        /// is an unlinked nullable string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultSecRehabName
        {
            get { return _TPL_DefaultSecRehabName; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultSecRehabName");
                    _TPL_DefaultSecRehabName = StructuralObject.SetValidValue(value, true, "TPL_DefaultSecRehabName");
                    ReportPropertyChanged("TPL_DefaultSecRehabName");
                }
            }
        }
        private global::System.String _TPL_DefaultSecRehabName;

        /// <summary>
        /// Sec Rehab field, independent of its Name partner.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultSecRehabField
        {
            get { return _TPL_DefaultSecRehabField; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultSecRehabField");
                    _TPL_DefaultSecRehabField = StructuralObject.SetValidValue(value, true, "TPL_DefaultSecRehabField");
                    ReportPropertyChanged("TPL_DefaultSecRehabField");
                }
            }
        }
        private global::System.String _TPL_DefaultSecRehabField;

        /// <summary>
        /// Nod Rehab name, stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultNodRehabName
        {
            get { return _TPL_DefaultNodRehabName; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultNodRehabName");
                    _TPL_DefaultNodRehabName = StructuralObject.SetValidValue(value, true, "TPL_DefaultNodRehabName");
                    ReportPropertyChanged("TPL_DefaultNodRehabName");
                }
            }
        }
        private global::System.String _TPL_DefaultNodRehabName;

        /// <summary>
        /// Nod Rehab field, with no check against the Name property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultNodRehabField
        {
            get { return _TPL_DefaultNodRehabField; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultNodRehabField");
                    _TPL_DefaultNodRehabField = StructuralObject.SetValidValue(value, true, "TPL_DefaultNodRehabField");
                    ReportPropertyChanged("TPL_DefaultNodRehabField");
                }
            }
        }
        private global::System.String _TPL_DefaultNodRehabField;

        /// <summary>
        /// Lat Rehab name, nullable text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultLatRehabName
        {
            get { return _TPL_DefaultLatRehabName; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultLatRehabName");
                    _TPL_DefaultLatRehabName = StructuralObject.SetValidValue(value, true, "TPL_DefaultLatRehabName");
                    ReportPropertyChanged("TPL_DefaultLatRehabName");
                }
            }
        }
        private global::System.String _TPL_DefaultLatRehabName;

        /// <summary>
        /// Lat Rehab field, nullable text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultLatRehabField
        {
            get { return _TPL_DefaultLatRehabField; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultLatRehabField");
                    _TPL_DefaultLatRehabField = StructuralObject.SetValidValue(value, true, "TPL_DefaultLatRehabField");
                    ReportPropertyChanged("TPL_DefaultLatRehabField");
                }
            }
        }
        private global::System.String _TPL_DefaultLatRehabField;

        /// <summary>
        /// The color entries here are strings, unlike the Int32 color on SYSLIST. No conversion
        /// between the two forms happens in either class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultSecColorField
        {
            get { return _TPL_DefaultSecColorField; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultSecColorField");
                    _TPL_DefaultSecColorField = StructuralObject.SetValidValue(value, true, "TPL_DefaultSecColorField");
                    ReportPropertyChanged("TPL_DefaultSecColorField");
                }
            }
        }
        private global::System.String _TPL_DefaultSecColorField;

        /// <summary>
        /// Nod color field, stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultNodColorField
        {
            get { return _TPL_DefaultNodColorField; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultNodColorField");
                    _TPL_DefaultNodColorField = StructuralObject.SetValidValue(value, true, "TPL_DefaultNodColorField");
                    ReportPropertyChanged("TPL_DefaultNodColorField");
                }
            }
        }
        private global::System.String _TPL_DefaultNodColorField;

        /// <summary>
        /// Lat color field, stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_DefaultLatColorField
        {
            get { return _TPL_DefaultLatColorField; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_DefaultLatColorField");
                    _TPL_DefaultLatColorField = StructuralObject.SetValidValue(value, true, "TPL_DefaultLatColorField");
                    ReportPropertyChanged("TPL_DefaultLatColorField");
                }
            }
        }
        private global::System.String _TPL_DefaultLatColorField;

        /// <summary>
        /// Kept as one opaque string. The setter does not parse or validate its contents.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_ImportMap
        {
            get { return _TPL_ImportMap; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_ImportMap");
                    _TPL_ImportMap = StructuralObject.SetValidValue(value, true, "TPL_ImportMap");
                    ReportPropertyChanged("TPL_ImportMap");
                }
            }
        }
        private global::System.String _TPL_ImportMap;

        /// <summary>
        /// Stored as text without interpretation, independent of TPL_ImportMap.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TPL_ExportMap
        {
            get { return _TPL_ExportMap; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_ExportMap");
                    _TPL_ExportMap = StructuralObject.SetValidValue(value, true, "TPL_ExportMap");
                    ReportPropertyChanged("TPL_ExportMap");
                }
            }
        }
        private global::System.String _TPL_ExportMap;

        /// <summary>
        /// Optional Guid. Null is legal and no lookup is made.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> TPL_ProjectDir_REF
        {
            get { return _TPL_ProjectDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_ProjectDir_REF");
                    _TPL_ProjectDir_REF = StructuralObject.SetValidValue(value, "TPL_ProjectDir_REF");
                    ReportPropertyChanged("TPL_ProjectDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _TPL_ProjectDir_REF;

        /// <summary>
        /// Nullable Int32 with no range check. Null and duplicate values across instances are both
        /// accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TPL_SortOrder
        {
            get { return _TPL_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_SortOrder");
                    _TPL_SortOrder = StructuralObject.SetValidValue(value, "TPL_SortOrder");
                    ReportPropertyChanged("TPL_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _TPL_SortOrder;

        /// <summary>
        /// Nullable Decimal passed through SetValidValue unchanged. Precision limits apply only
        /// when the database stores it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TPL_SysData
        {
            get { return _TPL_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_SysData");
                    _TPL_SysData = StructuralObject.SetValidValue(value, "TPL_SysData");
                    ReportPropertyChanged("TPL_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _TPL_SysData;

        /// <summary>
        /// Nullable DateTime. Assigning it changes only this field, and nothing else in the class
        /// reacts to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TPL_Deleted
        {
            get { return _TPL_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_Deleted");
                    _TPL_Deleted = StructuralObject.SetValidValue(value, "TPL_Deleted");
                    ReportPropertyChanged("TPL_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _TPL_Deleted;

        /// <summary>
        /// Not stamped automatically. Like every non-key setter here, it reports a change on each
        /// assignment, even when the value is unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TPL_TimeStamp
        {
            get { return _TPL_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("TPL_TimeStamp");
                    _TPL_TimeStamp = StructuralObject.SetValidValue(value, "TPL_TimeStamp");
                    ReportPropertyChanged("TPL_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _TPL_TimeStamp;
    }
}
