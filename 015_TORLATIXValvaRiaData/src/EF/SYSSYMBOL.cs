/*
 * Defines the SYSSYMBOL entity of the WCSYSModel conceptual model as an Entity Framework
 * EntityObject. It holds one symbol row, keyed by a Guid, with a required template Guid and type
 * string plus optional display, binding, ordering and date columns. Each scalar setter follows the
 * same sequence: a partial Changing hook, ReportPropertyChanging, validation through
 * StructuralObject.SetValidValue, ReportPropertyChanged, then a partial Changed hook, so the
 * change tracker and any PropertyChanged listeners see the assignment. The SYSTPL navigation
 * property and its reference accessor reach the related template through the relationship manager
 * under the FK_SYSSYMBOL_SYSTPL association. CreateSYSSYMBOL fills the three non-nullable columns
 * through those same setters.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="SYSSYMBOL")]
    [DataContractAttribute(IsReference=true)]
    public partial class SYSSYMBOL : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new SYSSYMBOL object.
        /// </summary>
        /// <param name="sYM_PK">Initial value of the SYM_PK property.</param>
        /// <param name="sYM_Template_FK">Initial value of the SYM_Template_FK property.</param>
        /// <param name="sYM_Type">Initial value of the SYM_Type property.</param>
        public static SYSSYMBOL CreateSYSSYMBOL(global::System.Guid sYM_PK, global::System.Guid sYM_Template_FK, global::System.String sYM_Type)
        {
            // The factory assigns through the public setters rather than the backing fields, so
            // the null check on SYM_Type and the change notifications run even on a fresh object.
            // Passing null for sYM_Type throws from the SYM_Type setter before anything is
            // returned. The optional columns keep their defaults, which is null for every string,
            // array, number and date.
            SYSSYMBOL sYSSYMBOL = new SYSSYMBOL();
            sYSSYMBOL.SYM_PK = sYM_PK;
            sYSSYMBOL.SYM_Template_FK = sYM_Template_FK;
            sYSSYMBOL.SYM_Type = sYM_Type;
            return sYSSYMBOL;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SYM_PK
        {
            get
            {
                return _SYM_PK;
            }
            set
            {
                // Only the key setter compares before acting, so assigning the key it already
                // holds skips both hooks and both reports. Every other setter below notifies on
                // each assignment, even when the new value equals the old one.
                if (_SYM_PK != value)
                {
                    // The Changing hook runs before anything is reported, so an implementation
                    // sees the incoming value while the field still holds the old one.
                    OnSYM_PKChanging(value);
                    // ReportPropertyChanging must precede the field write and
                    // ReportPropertyChanged must follow it, paired by the same property name
                    // string. Reporting Changed without a matching Changing makes the tracker
                    // throw, so renaming the property means updating both strings.
                    ReportPropertyChanging("SYM_PK");
                    // A Guid has no null case, so SetValidValue hands the value straight back.
                    _SYM_PK = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SYM_PK");
                    OnSYM_PKChanged();
                }
            }
        }
        private global::System.Guid _SYM_PK;
        /// <summary>
        /// The Changing and Changed hooks have bodies only if another declaration of this partial
        /// class implements them. Without an implementation, the calls to them in the setter vanish
        /// and cost nothing.
        /// </summary>
        partial void OnSYM_PKChanging(global::System.Guid value);
        partial void OnSYM_PKChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SYM_Template_FK
        {
            get
            {
                return _SYM_Template_FK;
            }
            set
            {
                // Unlike SYM_PK, this setter has no equality guard, so assigning the same Guid
                // still raises both hooks and both change reports.
                OnSYM_Template_FKChanging(value);
                ReportPropertyChanging("SYM_Template_FK");
                _SYM_Template_FK = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SYM_Template_FK");
                OnSYM_Template_FKChanged();
            }
        }
        private global::System.Guid _SYM_Template_FK;
        partial void OnSYM_Template_FKChanging(global::System.Guid value);
        partial void OnSYM_Template_FKChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SYM_Key
        {
            get
            {
                return _SYM_Key;
            }
            set
            {
                OnSYM_KeyChanging(value);
                ReportPropertyChanging("SYM_Key");
                // The true argument lets null through for this nullable string column, matching
                // IsNullable=true on the attribute.
                _SYM_Key = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SYM_Key");
                OnSYM_KeyChanged();
            }
        }
        private global::System.String _SYM_Key;
        partial void OnSYM_KeyChanging(global::System.String value);
        partial void OnSYM_KeyChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String SYM_Type
        {
            get
            {
                return _SYM_Type;
            }
            set
            {
                OnSYM_TypeChanging(value);
                ReportPropertyChanging("SYM_Type");
                // The false argument makes SetValidValue reject null for this required column.
                // Assigning null therefore throws after ReportPropertyChanging has run, but before
                // the field or ReportPropertyChanged is reached.
                _SYM_Type = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SYM_Type");
                OnSYM_TypeChanged();
            }
        }
        private global::System.String _SYM_Type;
        partial void OnSYM_TypeChanging(global::System.String value);
        partial void OnSYM_TypeChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SYM_Icon_ID
        {
            get
            {
                return _SYM_Icon_ID;
            }
            set
            {
                OnSYM_Icon_IDChanging(value);
                ReportPropertyChanging("SYM_Icon_ID");
                _SYM_Icon_ID = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SYM_Icon_ID");
                OnSYM_Icon_IDChanged();
            }
        }
        private global::System.String _SYM_Icon_ID;
        partial void OnSYM_Icon_IDChanging(global::System.String value);
        partial void OnSYM_Icon_IDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] SYM_Icon_Image
        {
            get
            {
                // Unlike the other getters, this one returns the stored array through
                // StructuralObject.GetValidValue instead of reading the field directly.
                return StructuralObject.GetValidValue(_SYM_Icon_Image);
            }
            set
            {
                OnSYM_Icon_ImageChanging(value);
                ReportPropertyChanging("SYM_Icon_Image");
                // Null is accepted here, and the array goes through the byte-array overload of
                // SetValidValue before it is stored.
                _SYM_Icon_Image = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SYM_Icon_Image");
                OnSYM_Icon_ImageChanged();
            }
        }
        private global::System.Byte[] _SYM_Icon_Image;
        partial void OnSYM_Icon_ImageChanging(global::System.Byte[] value);
        partial void OnSYM_Icon_ImageChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SYM_Color
        {
            get
            {
                return _SYM_Color;
            }
            set
            {
                OnSYM_ColorChanging(value);
                ReportPropertyChanging("SYM_Color");
                // For a nullable int, SetValidValue performs no check, so any value or null is
                // stored as given.
                _SYM_Color = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SYM_Color");
                OnSYM_ColorChanged();
            }
        }
        private Nullable<global::System.Int32> _SYM_Color;
        partial void OnSYM_ColorChanging(Nullable<global::System.Int32> value);
        partial void OnSYM_ColorChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SYM_Bound_Column
        {
            get
            {
                return _SYM_Bound_Column;
            }
            set
            {
                OnSYM_Bound_ColumnChanging(value);
                ReportPropertyChanging("SYM_Bound_Column");
                // This setter accepts null like the other optional strings. Nothing in this class
                // ties this value to SYM_Bound_Value, so keeping the two consistent is up to the
                // callers.
                _SYM_Bound_Column = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SYM_Bound_Column");
                OnSYM_Bound_ColumnChanged();
            }
        }
        private global::System.String _SYM_Bound_Column;
        partial void OnSYM_Bound_ColumnChanging(global::System.String value);
        partial void OnSYM_Bound_ColumnChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SYM_Bound_Value
        {
            get
            {
                return _SYM_Bound_Value;
            }
            set
            {
                OnSYM_Bound_ValueChanging(value);
                ReportPropertyChanging("SYM_Bound_Value");
                _SYM_Bound_Value = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SYM_Bound_Value");
                OnSYM_Bound_ValueChanged();
            }
        }
        private global::System.String _SYM_Bound_Value;
        partial void OnSYM_Bound_ValueChanging(global::System.String value);
        partial void OnSYM_Bound_ValueChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SYM_ObsCode_Value
        {
            get
            {
                return _SYM_ObsCode_Value;
            }
            set
            {
                OnSYM_ObsCode_ValueChanging(value);
                ReportPropertyChanging("SYM_ObsCode_Value");
                _SYM_ObsCode_Value = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SYM_ObsCode_Value");
                OnSYM_ObsCode_ValueChanged();
            }
        }
        private global::System.String _SYM_ObsCode_Value;
        partial void OnSYM_ObsCode_ValueChanging(global::System.String value);
        partial void OnSYM_ObsCode_ValueChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SYM_State
        {
            get
            {
                return _SYM_State;
            }
            set
            {
                OnSYM_StateChanging(value);
                ReportPropertyChanging("SYM_State");
                // The value is stored as free text, and this setter enforces no set of allowed
                // values.
                _SYM_State = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SYM_State");
                OnSYM_StateChanged();
            }
        }
        private global::System.String _SYM_State;
        partial void OnSYM_StateChanging(global::System.String value);
        partial void OnSYM_StateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SYM_SortOrder
        {
            get
            {
                return _SYM_SortOrder;
            }
            set
            {
                OnSYM_SortOrderChanging(value);
                ReportPropertyChanging("SYM_SortOrder");
                // Null is allowed, so any code that orders symbols by this value must decide where
                // entries without a sort order fall.
                _SYM_SortOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SYM_SortOrder");
                OnSYM_SortOrderChanged();
            }
        }
        private Nullable<global::System.Int32> _SYM_SortOrder;
        partial void OnSYM_SortOrderChanging(Nullable<global::System.Int32> value);
        partial void OnSYM_SortOrderChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SYM_SysData
        {
            get
            {
                return _SYM_SysData;
            }
            set
            {
                OnSYM_SysDataChanging(value);
                ReportPropertyChanging("SYM_SysData");
                // The nullable decimal passes through SetValidValue without any range or scale
                // check.
                _SYM_SysData = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SYM_SysData");
                OnSYM_SysDataChanged();
            }
        }
        private Nullable<global::System.Decimal> _SYM_SysData;
        partial void OnSYM_SysDataChanging(Nullable<global::System.Decimal> value);
        partial void OnSYM_SysDataChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SYM_Deleted
        {
            get
            {
                return _SYM_Deleted;
            }
            set
            {
                OnSYM_DeletedChanging(value);
                ReportPropertyChanging("SYM_Deleted");
                // Any DateTime or null is stored unchanged. Nothing in this class reads the value
                // or acts on it when loading or saving.
                _SYM_Deleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SYM_Deleted");
                OnSYM_DeletedChanged();
            }
        }
        private Nullable<global::System.DateTime> _SYM_Deleted;
        partial void OnSYM_DeletedChanging(Nullable<global::System.DateTime> value);
        partial void OnSYM_DeletedChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SYM_TimeStamp
        {
            get
            {
                return _SYM_TimeStamp;
            }
            set
            {
                OnSYM_TimeStampChanging(value);
                ReportPropertyChanging("SYM_TimeStamp");
                // This setter is written like any other column. The TimeStamp alias below routes
                // through it, so assignments under either name are reported as SYM_TimeStamp.
                _SYM_TimeStamp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SYM_TimeStamp");
                OnSYM_TimeStampChanged();
            }
        }
        private Nullable<global::System.DateTime> _SYM_TimeStamp;
        partial void OnSYM_TimeStampChanging(Nullable<global::System.DateTime> value);
        partial void OnSYM_TimeStampChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCSYSModel", "FK_SYSSYMBOL_SYSTPL", "SYSTPL")]
        public SYSTPL SYSTPL
        {
            get
            {
                // The getter resolves the related template through the relationship manager, using
                // the association name and the SYSTPL role. Value is null when no template is
                // related or the reference has not been loaded. Assigning null through the setter
                // removes the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SYSTPL>("WCSYSModel.FK_SYSSYMBOL_SYSTPL", "SYSTPL").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SYSTPL>("WCSYSModel.FK_SYSSYMBOL_SYSTPL", "SYSTPL").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SYSTPL> SYSTPLReference
        {
            get
            {
                // This accessor exposes the EntityReference itself, so callers can check IsLoaded
                // or call Load to fetch the template explicitly. Its association and role strings
                // must stay identical to those in SYSTPL.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SYSTPL>("WCSYSModel.FK_SYSSYMBOL_SYSTPL", "SYSTPL");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place. A
                // non-null one is passed to InitializeRelatedReference, which is how a reference
                // produced by deserialization gets attached to this entity's relationship manager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SYSTPL>("WCSYSModel.FK_SYSSYMBOL_SYSTPL", "SYSTPL", value);
                }
            }
        }

        /// <summary>
        /// TimeStamp simply forwards to SYM_TimeStamp with no logic of its own. It carries no
        /// EdmScalarProperty or DataMember attribute, so it is neither a mapped column nor
        /// serialized separately.
        /// </summary>
        public DateTime? TimeStamp { get => SYM_TimeStamp; set => SYM_TimeStamp = value; }
        #endregion

        #region Partial Methods
    
        partial void OnCreated();

        #endregion
    }
}
