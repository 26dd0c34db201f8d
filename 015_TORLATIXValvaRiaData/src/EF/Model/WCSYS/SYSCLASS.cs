// Entity Framework entity class of the WCSYS model (table SYSCLASS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="SYSCLASS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SYSCLASS : EntityObject
    {
        /// <summary>
        /// This is the entity key of SYSCLASS. The context uses it to identify tracked instances,
        /// and it is the only setter in this class that checks for an unchanged value first.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CLASS_PK
        {
            get { return _CLASS_PK; }
            set
            {
                // An equal value leaves the entity untouched and raises no notifications.
                // ReportPropertyChanging refuses a different value on an entity that the context
                // already tracks with a permanent key.
                if (_CLASS_PK != value)
                {
                    ReportPropertyChanging("CLASS_PK");
                    _CLASS_PK = StructuralObject.SetValidValue(value, "CLASS_PK");
                    ReportPropertyChanged("CLASS_PK");
                }
            }
        }
        private global::System.Guid _CLASS_PK;

        /// <summary>
        /// This Guid is not part of the key and is declared non-nullable in the model, which the
        /// non-nullable CLR type already guarantees.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CLASS_Template_FK
        {
            get { return _CLASS_Template_FK; }
            set
            {
                
                {
                    // This setter has no equality check, so each assignment goes through
                    // ReportPropertyChanging, the write and ReportPropertyChanged in that order.
                    // The order lets the state manager capture the old value before it is
                    // overwritten.
                    ReportPropertyChanging("CLASS_Template_FK");
                    _CLASS_Template_FK = StructuralObject.SetValidValue(value, "CLASS_Template_FK");
                    ReportPropertyChanged("CLASS_Template_FK");
                }
            }
        }
        private global::System.Guid _CLASS_Template_FK;

        /// <summary>
        /// Despite its name, this is not the entity key, because EntityKeyProperty is false. It is
        /// an ordinary nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_Key
        {
            get { return _CLASS_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_Key");
                    // The true argument is the isNullable flag of SetValidValue, so null passes
                    // through; with false, a null would raise a ConstraintException. Every string
                    // property in this class passes true, in line with their IsNullable=true
                    // attributes.
                    _CLASS_Key = StructuralObject.SetValidValue(value, true, "CLASS_Key");
                    ReportPropertyChanged("CLASS_Key");
                }
            }
        }
        private global::System.String _CLASS_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_Type
        {
            get { return _CLASS_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_Type");
                    _CLASS_Type = StructuralObject.SetValidValue(value, true, "CLASS_Type");
                    ReportPropertyChanged("CLASS_Type");
                }
            }
        }
        private global::System.String _CLASS_Type;

        /// <summary>
        /// CLASS_NumberFrom and CLASS_NumberTo are independent nullable decimals. No code here
        /// relates the two, so either can be null and neither is checked against the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CLASS_NumberFrom
        {
            get { return _CLASS_NumberFrom; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_NumberFrom");
                    // For a Nullable decimal, SetValidValue returns the value as given, so null
                    // and any decimal are accepted. The two Report calls around the write are what
                    // let change tracking see the update.
                    _CLASS_NumberFrom = StructuralObject.SetValidValue(value, "CLASS_NumberFrom");
                    ReportPropertyChanged("CLASS_NumberFrom");
                }
            }
        }
        private Nullable<global::System.Decimal> _CLASS_NumberFrom;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CLASS_NumberTo
        {
            get { return _CLASS_NumberTo; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_NumberTo");
                    _CLASS_NumberTo = StructuralObject.SetValidValue(value, "CLASS_NumberTo");
                    ReportPropertyChanged("CLASS_NumberTo");
                }
            }
        }
        private Nullable<global::System.Decimal> _CLASS_NumberTo;

        /// <summary>
        /// This is a nullable string with no length check in this class. Any size limit would come
        /// from the store or the model, not from this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_Description
        {
            get { return _CLASS_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_Description");
                    // ReportPropertyChanged marks CLASS_Description as modified, so on the next
                    // save the context includes it in the update for this entity.
                    _CLASS_Description = StructuralObject.SetValidValue(value, true, "CLASS_Description");
                    ReportPropertyChanged("CLASS_Description");
                }
            }
        }
        private global::System.String _CLASS_Description;

        /// <summary>
        /// This is a nullable Int32 with no range check. SetValidValue accepts any int or null, so
        /// negative values and int.MaxValue pass through as they are.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CLASS_Color
        {
            get { return _CLASS_Color; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_Color");
                    _CLASS_Color = StructuralObject.SetValidValue(value, "CLASS_Color");
                    ReportPropertyChanged("CLASS_Color");
                }
            }
        }
        private Nullable<global::System.Int32> _CLASS_Color;

        /// <summary>
        /// CLASS_TextA and CLASS_TextB share the same pattern: a nullable string written through
        /// SetValidValue with isNullable true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_TextA
        {
            get { return _CLASS_TextA; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_TextA");
                    _CLASS_TextA = StructuralObject.SetValidValue(value, true, "CLASS_TextA");
                    ReportPropertyChanged("CLASS_TextA");
                }
            }
        }
        private global::System.String _CLASS_TextA;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_TextB
        {
            get { return _CLASS_TextB; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_TextB");
                    _CLASS_TextB = StructuralObject.SetValidValue(value, true, "CLASS_TextB");
                    ReportPropertyChanged("CLASS_TextB");
                }
            }
        }
        private global::System.String _CLASS_TextB;

        /// <summary>
        /// CLASS_ButtonColor is stored like CLASS_Color, as a nullable Int32 kept exactly as
        /// assigned, with no conversion in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CLASS_ButtonColor
        {
            get { return _CLASS_ButtonColor; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_ButtonColor");
                    _CLASS_ButtonColor = StructuralObject.SetValidValue(value, "CLASS_ButtonColor");
                    ReportPropertyChanged("CLASS_ButtonColor");
                }
            }
        }
        private Nullable<global::System.Int32> _CLASS_ButtonColor;

        /// <summary>
        /// A null caption is allowed and kept as null. It is not turned into an empty string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_ButtonCaption
        {
            get { return _CLASS_ButtonCaption; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_ButtonCaption");
                    _CLASS_ButtonCaption = StructuralObject.SetValidValue(value, true, "CLASS_ButtonCaption");
                    ReportPropertyChanged("CLASS_ButtonCaption");
                }
            }
        }
        private global::System.String _CLASS_ButtonCaption;

        /// <summary>
        /// This is free text with no set of allowed values enforced here. Any string or null is
        /// stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_State
        {
            get { return _CLASS_State; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_State");
                    _CLASS_State = StructuralObject.SetValidValue(value, true, "CLASS_State");
                    ReportPropertyChanged("CLASS_State");
                }
            }
        }
        private global::System.String _CLASS_State;

        /// <summary>
        /// This is a nullable Int32 with no uniqueness or range rule in this class. Duplicates or
        /// nulls among rows are not prevented here, and any ordering by it happens in the code that
        /// queries it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CLASS_SortOrder
        {
            get { return _CLASS_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_SortOrder");
                    _CLASS_SortOrder = StructuralObject.SetValidValue(value, "CLASS_SortOrder");
                    ReportPropertyChanged("CLASS_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _CLASS_SortOrder;

        /// <summary>
        /// This is a nullable decimal like CLASS_NumberFrom, stored as assigned with no scale or
        /// range check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CLASS_SysData
        {
            get { return _CLASS_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_SysData");
                    _CLASS_SysData = StructuralObject.SetValidValue(value, "CLASS_SysData");
                    ReportPropertyChanged("CLASS_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _CLASS_SysData;

        /// <summary>
        /// This is a nullable DateTime. Nothing in this class reads it, so assigning it changes
        /// only this value and does not remove the entity from the context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CLASS_Deleted
        {
            get { return _CLASS_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_Deleted");
                    _CLASS_Deleted = StructuralObject.SetValidValue(value, "CLASS_Deleted");
                    ReportPropertyChanged("CLASS_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _CLASS_Deleted;

        /// <summary>
        /// This is an ordinary nullable DateTime scalar, and nothing in this class fills it in. It
        /// takes a new value only when calling code assigns one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CLASS_TimeStamp
        {
            get { return _CLASS_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_TimeStamp");
                    // As with the other non-key setters, the write is bracketed by the two Report
                    // calls. An assignment that skips the property setter and writes the field
                    // directly would not be seen by change tracking.
                    _CLASS_TimeStamp = StructuralObject.SetValidValue(value, "CLASS_TimeStamp");
                    ReportPropertyChanged("CLASS_TimeStamp");
                }
            }
        }
        /// <summary>
        /// The backing fields hold the live values. Only the property setters notify the context,
        /// so code inside the class should assign through the properties.
        /// </summary>
        private Nullable<global::System.DateTime> _CLASS_TimeStamp;
    }
}
