/*
 * Defines TAX, an Entity Framework entity object mapped to the TAX entity type of the WCMETAModel
 * conceptual model. Its values live in private backing fields, and each field is reached through a
 * public property whose setter follows the same steps. It calls a partial Changing hook, reports
 * the pending change to the change tracker, validates and stores the value, reports the completed
 * change, then calls a partial Changed hook. CreateTAX builds an instance and fills the key and
 * the two required strings through those setters, so validation and tracking apply from the start.
 * The Serializable and DataContract attributes with IsReference=true let the entity be serialized
 * while keeping shared references as references.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Data.EF
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="TAX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class TAX : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new TAX object.
        /// </summary>
        /// <param name="tX_PK">Initial value of the TX_PK property.</param>
        /// <param name="tX_Type">Initial value of the TX_Type property.</param>
        /// <param name="tX_Description1">Initial value of the TX_Description1 property.</param>
        public static TAX CreateTAX(global::System.Guid tX_PK, global::System.String tX_Type, global::System.String tX_Description1)
        {
            // The parameterless constructor leaves every field at its default, and the three
            // assignments below then go through the public setters rather than the fields. A null
            // type or first description is therefore rejected as soon as it is assigned. For
            // example, CreateTAX(id, "A", null) fails on the TX_Description1 line and never
            // returns an object.
            TAX tAX = new TAX();
            // Only the key, the type and the first description are set here; every nullable
            // property stays null until a caller assigns it.
            tAX.TX_PK = tX_PK;
            tAX.TX_Type = tX_Type;
            tAX.TX_Description1 = tX_Description1;
            return tAX;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid TX_PK
        {
            get
            {
                return _TX_PK;
            }
            set
            {
                // This is the only setter that skips its work when the new value equals the
                // current one. Once an entity is attached to an ObjectContext, reporting a change
                // to a key property throws, so re-assigning the same key must stay a no-op.
                if (_TX_PK != value)
                {
                    // The Changing hook runs before anything is stored and still sees the old
                    // field value. The Changed hook runs after ReportPropertyChanged and sees the
                    // new one. Code in the other part of this partial class that validates or
                    // reacts to a change depends on this order.
                    OnTX_PKChanging(value);
                    ReportPropertyChanging("TX_PK");
                    // The Guid overload takes no nullability flag because a Guid can't be null;
                    // the value is stored as given.
                    _TX_PK = StructuralObject.SetValidValue(value, "TX_PK");
                    ReportPropertyChanged("TX_PK");
                    OnTX_PKChanged();
                }
            }
        }
        /// <summary>
        /// Holds the entity key, which the EdmScalarProperty attribute marks with
        /// EntityKeyProperty=true and as not nullable.
        /// </summary>
        private global::System.Guid _TX_PK;
        /// <summary>
        /// These are partial methods; if no other part of the class implements them, calls to them
        /// are dropped along with their arguments, so the setter pays nothing for them.
        /// </summary>
        partial void OnTX_PKChanging(global::System.Guid value);
        partial void OnTX_PKChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TX_Key
        {
            get
            {
                return _TX_Key;
            }
            set
            {
                // With no equality check, assigning the same string again still reports a change
                // to the tracker and runs both hooks.
                OnTX_KeyChanging(value);
                ReportPropertyChanging("TX_Key");
                // The true argument lets null through, matching IsNullable=true on the attribute,
                // so clearing the key text with null is allowed.
                _TX_Key = StructuralObject.SetValidValue(value, true, "TX_Key");
                ReportPropertyChanged("TX_Key");
                OnTX_KeyChanged();
            }
        }
        private global::System.String _TX_Key;
        partial void OnTX_KeyChanging(global::System.String value);
        partial void OnTX_KeyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String TX_Type
        {
            get
            {
                return _TX_Type;
            }
            set
            {
                OnTX_TypeChanging(value);
                ReportPropertyChanging("TX_Type");
                // The false argument makes SetValidValue throw a ConstraintException on null. By
                // then ReportPropertyChanging has already run, but the field keeps its old value
                // and neither ReportPropertyChanged nor the Changed hook runs. An empty string is
                // not null and is accepted.
                _TX_Type = StructuralObject.SetValidValue(value, false, "TX_Type");
                ReportPropertyChanged("TX_Type");
                OnTX_TypeChanged();
            }
        }
        private global::System.String _TX_Type;
        partial void OnTX_TypeChanging(global::System.String value);
        partial void OnTX_TypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String TX_Description1
        {
            get
            {
                return _TX_Description1;
            }
            set
            {
                OnTX_Description1Changing(value);
                ReportPropertyChanging("TX_Description1");
                // Like TX_Type, this string is required. A null throws before the field changes;
                // any non-null text, whatever its length, is stored unchanged by this class.
                _TX_Description1 = StructuralObject.SetValidValue(value, false, "TX_Description1");
                ReportPropertyChanged("TX_Description1");
                OnTX_Description1Changed();
            }
        }
        private global::System.String _TX_Description1;
        partial void OnTX_Description1Changing(global::System.String value);
        partial void OnTX_Description1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TX_Description2
        {
            get
            {
                return _TX_Description2;
            }
            set
            {
                OnTX_Description2Changing(value);
                ReportPropertyChanging("TX_Description2");
                // This second description is optional. Null is accepted and stored, unlike the
                // required first description.
                _TX_Description2 = StructuralObject.SetValidValue(value, true, "TX_Description2");
                ReportPropertyChanged("TX_Description2");
                OnTX_Description2Changed();
            }
        }
        private global::System.String _TX_Description2;
        partial void OnTX_Description2Changing(global::System.String value);
        partial void OnTX_Description2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TX_Percentage1
        {
            get
            {
                return _TX_Percentage1;
            }
            set
            {
                OnTX_Percentage1Changing(value);
                ReportPropertyChanging("TX_Percentage1");
                // For a nullable decimal, SetValidValue does no null check, so null clears the
                // value. Any decimal, including zero or a negative number, is stored as given, and
                // this class checks no range.
                _TX_Percentage1 = StructuralObject.SetValidValue(value, "TX_Percentage1");
                ReportPropertyChanged("TX_Percentage1");
                OnTX_Percentage1Changed();
            }
        }
        private Nullable<global::System.Decimal> _TX_Percentage1;
        partial void OnTX_Percentage1Changing(Nullable<global::System.Decimal> value);
        partial void OnTX_Percentage1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TX_Percentage2
        {
            get
            {
                return _TX_Percentage2;
            }
            set
            {
                OnTX_Percentage2Changing(value);
                ReportPropertyChanging("TX_Percentage2");
                // Behaves the same as the first percentage. The class does not relate the two
                // percentages to each other or to the values below.
                _TX_Percentage2 = StructuralObject.SetValidValue(value, "TX_Percentage2");
                ReportPropertyChanged("TX_Percentage2");
                OnTX_Percentage2Changed();
            }
        }
        private Nullable<global::System.Decimal> _TX_Percentage2;
        partial void OnTX_Percentage2Changing(Nullable<global::System.Decimal> value);
        partial void OnTX_Percentage2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TX_Value1
        {
            get
            {
                return _TX_Value1;
            }
            set
            {
                OnTX_Value1Changing(value);
                ReportPropertyChanging("TX_Value1");
                // Stored as given, with null meaning no value. Nothing here computes it from the
                // percentages; any such link lives outside this setter.
                _TX_Value1 = StructuralObject.SetValidValue(value, "TX_Value1");
                ReportPropertyChanged("TX_Value1");
                OnTX_Value1Changed();
            }
        }
        private Nullable<global::System.Decimal> _TX_Value1;
        partial void OnTX_Value1Changing(Nullable<global::System.Decimal> value);
        partial void OnTX_Value1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TX_Value2
        {
            get
            {
                return _TX_Value2;
            }
            set
            {
                OnTX_Value2Changing(value);
                ReportPropertyChanging("TX_Value2");
                // Same pattern as the first value. Each assignment reports a change even when the
                // amount is unchanged, so a write of the same number still marks the property as
                // touched.
                _TX_Value2 = StructuralObject.SetValidValue(value, "TX_Value2");
                ReportPropertyChanged("TX_Value2");
                OnTX_Value2Changed();
            }
        }
        private Nullable<global::System.Decimal> _TX_Value2;
        partial void OnTX_Value2Changing(Nullable<global::System.Decimal> value);
        partial void OnTX_Value2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TX_Position
        {
            get
            {
                return _TX_Position;
            }
            set
            {
                OnTX_PositionChanging(value);
                ReportPropertyChanging("TX_Position");
                // Nullable text stored unchanged. Nothing in this class parses, trims or validates
                // its contents.
                _TX_Position = StructuralObject.SetValidValue(value, true, "TX_Position");
                ReportPropertyChanged("TX_Position");
                OnTX_PositionChanged();
            }
        }
        private global::System.String _TX_Position;
        partial void OnTX_PositionChanging(global::System.String value);
        partial void OnTX_PositionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TX_AccountNo
        {
            get
            {
                return _TX_AccountNo;
            }
            set
            {
                OnTX_AccountNoChanging(value);
                ReportPropertyChanging("TX_AccountNo");
                // Optional string. Null is accepted because the flag passed is true.
                _TX_AccountNo = StructuralObject.SetValidValue(value, true, "TX_AccountNo");
                ReportPropertyChanged("TX_AccountNo");
                OnTX_AccountNoChanged();
            }
        }
        private global::System.String _TX_AccountNo;
        partial void OnTX_AccountNoChanging(global::System.String value);
        partial void OnTX_AccountNoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TX_TaxNumber
        {
            get
            {
                return _TX_TaxNumber;
            }
            set
            {
                OnTX_TaxNumberChanging(value);
                ReportPropertyChanging("TX_TaxNumber");
                // Optional string, stored as given. Nothing in this class checks its format.
                _TX_TaxNumber = StructuralObject.SetValidValue(value, true, "TX_TaxNumber");
                ReportPropertyChanged("TX_TaxNumber");
                OnTX_TaxNumberChanged();
            }
        }
        private global::System.String _TX_TaxNumber;
        partial void OnTX_TaxNumberChanging(global::System.String value);
        partial void OnTX_TaxNumberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> TX_Control
        {
            get
            {
                return _TX_Control;
            }
            set
            {
                OnTX_ControlChanging(value);
                ReportPropertyChanging("TX_Control");
                // A nullable 64-bit integer. Null clears it, and any long value, including
                // negatives, is stored without a range check.
                _TX_Control = StructuralObject.SetValidValue(value, "TX_Control");
                ReportPropertyChanged("TX_Control");
                OnTX_ControlChanged();
            }
        }
        private Nullable<global::System.Int64> _TX_Control;
        partial void OnTX_ControlChanging(Nullable<global::System.Int64> value);
        partial void OnTX_ControlChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TX_SortOrder
        {
            get
            {
                return _TX_SortOrder;
            }
            set
            {
                OnTX_SortOrderChanging(value);
                ReportPropertyChanging("TX_SortOrder");
                // A nullable 32-bit integer. Null leaves the position unset, and the class does
                // not keep values unique or in sequence across TAX rows.
                _TX_SortOrder = StructuralObject.SetValidValue(value, "TX_SortOrder");
                ReportPropertyChanged("TX_SortOrder");
                OnTX_SortOrderChanged();
            }
        }
        private Nullable<global::System.Int32> _TX_SortOrder;
        partial void OnTX_SortOrderChanging(Nullable<global::System.Int32> value);
        partial void OnTX_SortOrderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TX_SysData
        {
            get
            {
                return _TX_SysData;
            }
            set
            {
                OnTX_SysDataChanging(value);
                ReportPropertyChanging("TX_SysData");
                // A nullable decimal stored exactly as assigned. No setter in this class writes it
                // as a side effect of another property.
                _TX_SysData = StructuralObject.SetValidValue(value, "TX_SysData");
                ReportPropertyChanged("TX_SysData");
                OnTX_SysDataChanged();
            }
        }
        private Nullable<global::System.Decimal> _TX_SysData;
        partial void OnTX_SysDataChanging(Nullable<global::System.Decimal> value);
        partial void OnTX_SysDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TX_Deleted
        {
            get
            {
                return _TX_Deleted;
            }
            set
            {
                OnTX_DeletedChanging(value);
                ReportPropertyChanging("TX_Deleted");
                // A nullable DateTime stored as assigned, with null as its default. Setting it
                // does not remove the entity from the context; that only happens when a caller
                // deletes the entity.
                _TX_Deleted = StructuralObject.SetValidValue(value, "TX_Deleted");
                ReportPropertyChanged("TX_Deleted");
                OnTX_DeletedChanged();
            }
        }
        private Nullable<global::System.DateTime> _TX_Deleted;
        partial void OnTX_DeletedChanging(Nullable<global::System.DateTime> value);
        partial void OnTX_DeletedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TX_TimeStamp
        {
            get
            {
                return _TX_TimeStamp;
            }
            set
            {
                OnTX_TimeStampChanging(value);
                ReportPropertyChanging("TX_TimeStamp");
                // Nothing in this class sets this value automatically. It changes only when a
                // caller assigns it, and then goes through the same hooks and change reporting as
                // every other property.
                _TX_TimeStamp = StructuralObject.SetValidValue(value, "TX_TimeStamp");
                ReportPropertyChanged("TX_TimeStamp");
                OnTX_TimeStampChanged();
            }
        }
        private Nullable<global::System.DateTime> _TX_TimeStamp;
        partial void OnTX_TimeStampChanging(Nullable<global::System.DateTime> value);
        partial void OnTX_TimeStampChanged();

        #endregion

    }

    #endregion

}
