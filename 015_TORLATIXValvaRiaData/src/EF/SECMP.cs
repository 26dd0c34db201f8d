/*
 * Maps the SECMP entity of the WCUSERModel conceptual model onto an Entity Framework ObjectContext
 * entity. It has a Guid key, a required Guid column, nullable scalar columns and a link to one
 * SECMES. Every scalar setter runs the same sequence: partial Changing hook,
 * ReportPropertyChanging, SetValidValue, field write, ReportPropertyChanged, partial Changed hook.
 * The SECMES link has no backing field. Both navigation members go through the inherited
 * RelationshipManager, so they share one EntityReference. Objects come from CreateSECMP or the
 * default constructor and serialize through DataContract attributes.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECMP")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class SECMP : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Erstellen Sie ein neues SECMP-Objekt.
        /// </summary>
        /// <param name="mP_PK">Anfänglicher Wert der MP_PK-Eigenschaft.</param>
        /// <param name="mP_Measurement_FK">Anfänglicher Wert der MP_Measurement_FK-Eigenschaft.</param>
        public static SECMP CreateSECMP(global::System.Guid mP_PK, global::System.Guid mP_Measurement_FK)
        {
            // Sets only the two properties declared IsNullable=false; every other scalar stays
            // null and the SECMES reference stays empty. For example, CreateSECMP(a, b) gives
            // MP_PK=a, MP_Measurement_FK=b, MP_Key=null and MP_State=null. The object initializer
            // goes through the public setters, so any implemented Changing/Changed hooks already
            // fire during construction.
            return new SECMP
            {
                MP_PK = mP_PK,
                MP_Measurement_FK = mP_Measurement_FK,
            };
        }

        /// <summary>
        /// Entity key (EntityKeyProperty=true). As a non-nullable Guid, a default-constructed SECMP
        /// holds Guid.Empty here until a key is assigned.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid MP_PK
        {
            get
            {
                // Reads the backing field directly; the getter does no loading or tracking.
                return this._MP_PK;
            }
            set
            {
                // Only this setter compares before notifying. Assigning the current key returns at
                // once, with no hooks and no change report. Every other setter in the class
                // notifies on each assignment, even when the value is unchanged.
                if (this._MP_PK != value)
                {
                    // Runs before the write, so an implementation still sees the old key in _MP_PK
                    // and the new one in value.
                    this.OnMP_PKChanging(value);
                    // Must come before the field write. EntityObject uses this call to capture the
                    // original value for the change tracker and to raise PropertyChanging.
                    this.ReportPropertyChanging("MP_PK");
                    // For a Guid, SetValidValue returns the value unchanged; it has no null case
                    // to check.
                    this._MP_PK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_PK");
                    // Pairs with the ReportPropertyChanging call above and must use the same
                    // property name, so the tracker closes the change it opened.
                    this.ReportPropertyChanged("MP_PK");
                    // Runs after the notification, so an implementation reads the new key from the
                    // property.
                    this.OnMP_PKChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the key; the setter is the only writer, so every change passes through
        /// the tracking calls.
        /// </summary>
        private global::System.Guid _MP_PK;
        /// <summary>
        /// Declaration-only partial methods. Another part of this partial class may implement them
        /// to react to key changes. Without an implementation, calls to them and the evaluation of
        /// their arguments are dropped.
        /// </summary>
        partial void OnMP_PKChanging(global::System.Guid value);
        partial void OnMP_PKChanged();

        /// <summary>
        /// Non-key Guid column declared IsNullable=false; CreateSECMP takes it as its second
        /// argument.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid MP_Measurement_FK
        {
            get
            {
                return this._MP_Measurement_FK;
            }
            set
            {
                // Unlike MP_PK, there is no equality check here. Writing the same Guid again still
                // calls both hooks and both Report methods.
                this.OnMP_Measurement_FKChanging(value);
                this.ReportPropertyChanging("MP_Measurement_FK");
                this._MP_Measurement_FK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_Measurement_FK");
                this.ReportPropertyChanged("MP_Measurement_FK");
                this.OnMP_Measurement_FKChanged();
            }
        }
        /// <summary>
        /// Backing field, written only through the setter above.
        /// </summary>
        private global::System.Guid _MP_Measurement_FK;
        partial void OnMP_Measurement_FKChanging(global::System.Guid value);
        partial void OnMP_Measurement_FKChanged();

        /// <summary>
        /// Nullable string column, the only reference-type scalar in the class.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MP_Key
        {
            get
            {
                return this._MP_Key;
            }
            set
            {
                this.OnMP_KeyChanging(value);
                this.ReportPropertyChanging("MP_Key");
                // The true argument is the isNullable flag of SetValidValue, so null is stored as
                // null. With false, a null value would raise a constraint exception instead.
                this._MP_Key = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "MP_Key");
                this.ReportPropertyChanged("MP_Key");
                this.OnMP_KeyChanged();
            }
        }
        private string _MP_Key;
        partial void OnMP_KeyChanging(string value);
        partial void OnMP_KeyChanged();

        /// <summary>
        /// Nullable int column; null is a valid stored value and is what CreateSECMP leaves here.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> MP_State
        {
            get
            {
                return this._MP_State;
            }
            set
            {
                this.OnMP_StateChanging(value);
                this.ReportPropertyChanging("MP_State");
                // For a nullable int, SetValidValue passes the value through, including null.
                this._MP_State = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_State");
                this.ReportPropertyChanged("MP_State");
                this.OnMP_StateChanged();
            }
        }
        private global::System.Nullable<int> _MP_State;
        partial void OnMP_StateChanging(global::System.Nullable<int> value);
        partial void OnMP_StateChanged();

        /// <summary>
        /// This is the first of the nine decimal? scalars that follow with the same setter pattern.
        /// Nothing in this class relates any of them to another, so a value and its Smoothed
        /// partner are set independently.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> MP_X_Value
        {
            get
            {
                return this._MP_X_Value;
            }
            set
            {
                this.OnMP_X_ValueChanging(value);
                this.ReportPropertyChanging("MP_X_Value");
                // SetValidValue does no range or precision check on a decimal? here; whatever the
                // caller assigns is stored in the field.
                this._MP_X_Value = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_X_Value");
                this.ReportPropertyChanged("MP_X_Value");
                this.OnMP_X_ValueChanged();
            }
        }
        private global::System.Nullable<decimal> _MP_X_Value;
        partial void OnMP_X_ValueChanging(global::System.Nullable<decimal> value);
        partial void OnMP_X_ValueChanged();

        /// <summary>
        /// Held apart from MP_X_Value; no member here derives it from that value.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> MP_X_ValueSmoothed
        {
            get
            {
                return this._MP_X_ValueSmoothed;
            }
            set
            {
                this.OnMP_X_ValueSmoothedChanging(value);
                this.ReportPropertyChanging("MP_X_ValueSmoothed");
                // Same pass-through as the other decimal? setters; null clears the stored value.
                this._MP_X_ValueSmoothed = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_X_ValueSmoothed");
                this.ReportPropertyChanged("MP_X_ValueSmoothed");
                this.OnMP_X_ValueSmoothedChanged();
            }
        }
        private global::System.Nullable<decimal> _MP_X_ValueSmoothed;
        partial void OnMP_X_ValueSmoothedChanging(global::System.Nullable<decimal> value);
        partial void OnMP_X_ValueSmoothedChanged();

        /// <summary>
        /// Same setter pattern as MP_X_Value, with its own partial hooks.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> MP_Y_Value
        {
            get
            {
                return this._MP_Y_Value;
            }
            set
            {
                this.OnMP_Y_ValueChanging(value);
                this.ReportPropertyChanging("MP_Y_Value");
                this._MP_Y_Value = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_Y_Value");
                this.ReportPropertyChanged("MP_Y_Value");
                this.OnMP_Y_ValueChanged();
            }
        }
        private global::System.Nullable<decimal> _MP_Y_Value;
        partial void OnMP_Y_ValueChanging(global::System.Nullable<decimal> value);
        partial void OnMP_Y_ValueChanged();

        /// <summary>
        /// Same setter pattern as MP_X_ValueSmoothed; it is kept apart from MP_Y_Value and is never
        /// computed here.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> MP_Y_ValueSmoothed
        {
            get
            {
                return this._MP_Y_ValueSmoothed;
            }
            set
            {
                this.OnMP_Y_ValueSmoothedChanging(value);
                this.ReportPropertyChanging("MP_Y_ValueSmoothed");
                this._MP_Y_ValueSmoothed = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_Y_ValueSmoothed");
                this.ReportPropertyChanged("MP_Y_ValueSmoothed");
                this.OnMP_Y_ValueSmoothedChanged();
            }
        }
        private global::System.Nullable<decimal> _MP_Y_ValueSmoothed;
        partial void OnMP_Y_ValueSmoothedChanging(global::System.Nullable<decimal> value);
        partial void OnMP_Y_ValueSmoothedChanged();

        /// <summary>
        /// Same setter pattern as the other decimal? values; null is allowed (IsNullable=true).
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> MP_Z_Value
        {
            get
            {
                return this._MP_Z_Value;
            }
            set
            {
                this.OnMP_Z_ValueChanging(value);
                this.ReportPropertyChanging("MP_Z_Value");
                this._MP_Z_Value = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_Z_Value");
                this.ReportPropertyChanged("MP_Z_Value");
                this.OnMP_Z_ValueChanged();
            }
        }
        private global::System.Nullable<decimal> _MP_Z_Value;
        partial void OnMP_Z_ValueChanging(global::System.Nullable<decimal> value);
        partial void OnMP_Z_ValueChanged();

        /// <summary>
        /// Same setter pattern as the other Smoothed properties; nothing here derives it from
        /// MP_Z_Value.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> MP_Z_ValueSmoothed
        {
            get
            {
                return this._MP_Z_ValueSmoothed;
            }
            set
            {
                this.OnMP_Z_ValueSmoothedChanging(value);
                this.ReportPropertyChanging("MP_Z_ValueSmoothed");
                this._MP_Z_ValueSmoothed = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_Z_ValueSmoothed");
                this.ReportPropertyChanged("MP_Z_ValueSmoothed");
                this.OnMP_Z_ValueSmoothedChanged();
            }
        }
        private global::System.Nullable<decimal> _MP_Z_ValueSmoothed;
        partial void OnMP_Z_ValueSmoothedChanging(global::System.Nullable<decimal> value);
        partial void OnMP_Z_ValueSmoothedChanged();

        /// <summary>
        /// Nullable decimal with the shared setter pattern; nothing in this class adds to it or
        /// reads it.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> MP_AddedValue
        {
            get
            {
                return this._MP_AddedValue;
            }
            set
            {
                this.OnMP_AddedValueChanging(value);
                this.ReportPropertyChanging("MP_AddedValue");
                this._MP_AddedValue = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_AddedValue");
                this.ReportPropertyChanged("MP_AddedValue");
                this.OnMP_AddedValueChanged();
            }
        }
        private global::System.Nullable<decimal> _MP_AddedValue;
        partial void OnMP_AddedValueChanging(global::System.Nullable<decimal> value);
        partial void OnMP_AddedValueChanged();

        /// <summary>
        /// Declared decimal?, not int?, so fractional values are accepted and stored as given.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> MP_GelCounter
        {
            get
            {
                return this._MP_GelCounter;
            }
            set
            {
                this.OnMP_GelCounterChanging(value);
                this.ReportPropertyChanging("MP_GelCounter");
                this._MP_GelCounter = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_GelCounter");
                this.ReportPropertyChanged("MP_GelCounter");
                this.OnMP_GelCounterChanged();
            }
        }
        private global::System.Nullable<decimal> _MP_GelCounter;
        partial void OnMP_GelCounterChanging(global::System.Nullable<decimal> value);
        partial void OnMP_GelCounterChanged();

        /// <summary>
        /// Nullable int; null is accepted and kept, and nothing here assigns an order value.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> MP_SortOrder
        {
            get
            {
                return this._MP_SortOrder;
            }
            set
            {
                this.OnMP_SortOrderChanging(value);
                this.ReportPropertyChanging("MP_SortOrder");
                this._MP_SortOrder = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_SortOrder");
                this.ReportPropertyChanged("MP_SortOrder");
                this.OnMP_SortOrderChanged();
            }
        }
        private global::System.Nullable<int> _MP_SortOrder;
        partial void OnMP_SortOrderChanging(global::System.Nullable<int> value);
        partial void OnMP_SortOrderChanged();

        /// <summary>
        /// Nullable decimal with the shared setter pattern; nothing in this class reads or sets it.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> MP_SysData
        {
            get
            {
                return this._MP_SysData;
            }
            set
            {
                this.OnMP_SysDataChanging(value);
                this.ReportPropertyChanging("MP_SysData");
                this._MP_SysData = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_SysData");
                this.ReportPropertyChanged("MP_SysData");
                this.OnMP_SysDataChanged();
            }
        }
        private global::System.Nullable<decimal> _MP_SysData;
        partial void OnMP_SysDataChanging(global::System.Nullable<decimal> value);
        partial void OnMP_SysDataChanged();

        /// <summary>
        /// Nullable DateTime. Nothing in this class acts on it, so setting it only records the
        /// value and reports the change.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> MP_Deleted
        {
            get
            {
                return this._MP_Deleted;
            }
            set
            {
                this.OnMP_DeletedChanging(value);
                this.ReportPropertyChanging("MP_Deleted");
                // For DateTime? values, SetValidValue returns the value as given; null clears it.
                this._MP_Deleted = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_Deleted");
                this.ReportPropertyChanged("MP_Deleted");
                this.OnMP_DeletedChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _MP_Deleted;
        partial void OnMP_DeletedChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnMP_DeletedChanged();

        /// <summary>
        /// Nullable DateTime that nothing here fills in automatically; it holds whatever the caller
        /// last assigned.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> MP_TimeStamp
        {
            get
            {
                return this._MP_TimeStamp;
            }
            set
            {
                this.OnMP_TimeStampChanging(value);
                this.ReportPropertyChanging("MP_TimeStamp");
                this._MP_TimeStamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "MP_TimeStamp");
                this.ReportPropertyChanged("MP_TimeStamp");
                this.OnMP_TimeStampChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _MP_TimeStamp;
        partial void OnMP_TimeStampChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnMP_TimeStampChanged();

        #region Zuordnungseigenschaften

        /// <summary>
        /// XmlIgnore and SoapIgnore keep XmlSerializer and SOAP formatting from following this
        /// link. DataMember still includes it for DataContractSerializer. IsReference=true on the
        /// class makes that serializer write a shared object once and refer to it afterwards.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECMP_SECMES", "SECMES")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SECMES SECMES
        {
            // The value is not cached here: each get asks the RelationshipManager again.
            get
            {
                // Returns the Value of the EntityReference for role SECMES of
                // WCUSERModel.FK_SECMP_SECMES. It is null while no related SECMES is attached or
                // loaded.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECMES>("WCUSERModel.FK_SECMP_SECMES", "SECMES").Value;
            }
            // Assigning sets the Value of the same EntityReference the getter reads. A new SECMES
            // replaces the old link, and null removes it.
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECMES>("WCUSERModel.FK_SECMP_SECMES", "SECMES").Value = value;
            }
        }

        /// <summary>
        /// Exposes the EntityReference itself, so callers can Load it, check IsLoaded or work with
        /// its key. BrowsableAttribute(false) hides it from property grids.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<SECMES> SECMESReference
        {
            get
            {
                // Uses the same relationship name and role as SECMES, so both members read and
                // write one reference object.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECMES>("WCUSERModel.FK_SECMP_SECMES", "SECMES");
            }
            set
            {
                // Assigning null is ignored and leaves the current reference in place. A non-null
                // value goes to InitializeRelatedReference, which binds that reference to this
                // entity's RelationshipManager under the same relationship and role.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECMES>("WCUSERModel.FK_SECMP_SECMES", "SECMES", value);
                }
            }
        }

        #endregion
    }
}
