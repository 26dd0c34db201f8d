/*
 * Maps one row of the JOBREPCOST entity in the WCUSERModel Entity Framework model onto a
 * change-tracked EntityObject. Every scalar property keeps its value in a private backing field.
 * On assignment it runs an optional Changing hook, tells the change tracker a change is starting,
 * stores the value through StructuralObject.SetValidValue, reports the change as finished, and
 * runs an optional Changed hook. The single link to a related JOBREPPOS row is reached through the
 * relationship manager rather than through a field. Nineteen bool? properties at the end read and
 * write single bits of COST_Control, and TimeStamp forwards to COST_TimeStamp.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    using TORLATIX.Core;
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBREPCOST")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class JOBREPCOST : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new JOBREPCOST object.
        /// </summary>
        /// <param name="cOST_PK">Initial value of the COST_PK property.</param>
        /// <param name="cOST_JobRepPos_FK">Initial value of the COST_JobRepPos_FK property.</param>
        /// <param name="cOST_Type">Initial value of the COST_Type property.</param>
        /// <param name="cOST_Text1">Initial value of the COST_Text1 property.</param>
        public static JOBREPCOST CreateJOBREPCOST(global::System.Guid cOST_PK, global::System.Guid cOST_JobRepPos_FK, global::System.String cOST_Type, global::System.String cOST_Text1)
        {
            // The object is built with the parameterless constructor and is not attached to any
            // context yet. The property assignments below therefore run their setters, hooks and
            // notifications, but no ObjectContext records them as modifications. The caller
            // attaches or adds the object afterwards.
            JOBREPCOST jOBREPCOST = new JOBREPCOST();
            // The key goes in first through the COST_PK setter. That setter skips all work when
            // the new value equals the current one, so passing the same value as the field's
            // default would leave the hooks unfired. The key is still correct in that case,
            // because the field already holds the value.
            jOBREPCOST.COST_PK = cOST_PK;
            // This sets only the scalar column value. The JOBREPPOS navigation reference further
            // down is not touched here, so a new object made by this factory has a foreign key
            // value but no loaded related entity object.
            jOBREPCOST.COST_JobRepPos_FK = cOST_JobRepPos_FK;
            // COST_Type is stored with SetValidValue(value, false), which rejects null for a
            // non-nullable string. A null argument therefore makes the factory throw at this line,
            // before COST_Text1 is assigned, and the partly built object is never returned.
            jOBREPCOST.COST_Type = cOST_Type;
            // COST_Text1 has the same non-null rule as COST_Type. These four parameters are
            // exactly the columns the model marks IsNullable=false. Every other property is left
            // at its CLR default (null for the nullable ones) until the caller sets it.
            jOBREPCOST.COST_Text1 = cOST_Text1;
            // The factory returns the instance to the caller, who decides whether and where to
            // attach it. Nothing here adds it to an ObjectContext or an entity set.
            return jOBREPCOST;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid COST_PK
        {
            // Reads the backing field directly, with no tracker call. Reading the key never marks
            // the entity as changed and never triggers loading.
            get
            {
                return _COST_PK;
            }
            // The key setter is the one setter in this class guarded by an equality check.
            // Assigning the value it already holds does nothing: no hooks, no notifications. For
            // an entity already tracked by a context, Entity Framework refuses a real change of an
            // EntityKeyProperty once it is reported, so key values are meant to be chosen before
            // attaching.
            set
            {
                // Guid equality compares all 16 bytes. Two Guid instances with the same value
                // count as equal, so re-assigning a key read from elsewhere is a harmless no-op
                // rather than a reported change.
                if (_COST_PK != value)
                {
                    // The Changing hook runs before the tracker hears anything. A partial
                    // implementation that throws here leaves both the field and the tracker state
                    // untouched. If no partial body exists anywhere, the compiler removes this
                    // call entirely.
                    OnCOST_PKChanging(value);
                    // ReportPropertyChanging must come before the field is overwritten. This lets
                    // the tracker capture the original value and raises PropertyChanging for
                    // listeners. The string has to match the model property name exactly, because
                    // the tracker looks the member up by it.
                    ReportPropertyChanging("COST_PK");
                    // For a Guid, SetValidValue simply returns the value it receives. The call
                    // keeps every scalar setter in the same shape but does no conversion or check
                    // for this type.
                    _COST_PK = StructuralObject.SetValidValue(value);
                    // ReportPropertyChanged runs after the store. The tracker and PropertyChanged
                    // subscribers therefore observe the new value when they read the property
                    // during notification.
                    ReportPropertyChanged("COST_PK");
                    // The Changed hook comes last, so a partial implementation sees the new value
                    // and finished notifications. It can react, for example by updating a
                    // dependent property, without racing the tracker.
                    OnCOST_PKChanged();
                }
            }
        }
        /// <summary>
        /// Holds the entity key. Because the property carries EntityKeyProperty=true, this value is
        /// what Entity Framework uses to build the EntityKey that identifies the object in a
        /// context.
        /// </summary>
        private global::System.Guid _COST_PK;
        /// <summary>
        /// Partial method declarations have no body here. Another part of this partial class may
        /// supply one. Without one, every call site and its argument evaluation disappears at
        /// compile time.
        /// </summary>
        partial void OnCOST_PKChanging(global::System.Guid value);
        partial void OnCOST_PKChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid COST_JobRepPos_FK
        {
            // Plain field read. The value reflects only what was last assigned or materialized and
            // is not refreshed from the JOBREPPOS navigation reference by this getter.
            get
            {
                return _COST_JobRepPos_FK;
            }
            // Unlike COST_PK, this setter has no equality check. Assigning the current value again
            // still runs both hooks and both tracker notifications, which a tracked context can
            // count as a modification of the column.
            set
            {
                OnCOST_JobRepPos_FKChanging(value);
                ReportPropertyChanging("COST_JobRepPos_FK");
                _COST_JobRepPos_FK = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_JobRepPos_FK");
                OnCOST_JobRepPos_FKChanged();
            }
        }
        /// <summary>
        /// Stores the JOBREPPOS row id as a scalar Guid. It cannot hold null. A JOBREPCOST created
        /// with the constructor instead of the factory keeps the Guid default here until something
        /// assigns it.
        /// </summary>
        private global::System.Guid _COST_JobRepPos_FK;
        partial void OnCOST_JobRepPos_FKChanging(global::System.Guid value);
        partial void OnCOST_JobRepPos_FKChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Key
        {
            get
            {
                return _COST_Key;
            }
            // COST_Key is declared IsNullable=true, so null is a legal value and is stored as
            // given. No length or format check happens in this setter.
            set
            {
                OnCOST_KeyChanging(value);
                ReportPropertyChanging("COST_Key");
                // The second argument true tells SetValidValue that null is allowed. With false,
                // as used for COST_Type and COST_Text1, a null value throws instead of being
                // stored.
                _COST_Key = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_Key");
                OnCOST_KeyChanged();
            }
        }
        /// <summary>
        /// Backing field for COST_Key. Reading through the property never touches the tracker, so
        /// code inside this class may read the field directly without side effects. Writes should
        /// still go through the setter so that tracking stays correct.
        /// </summary>
        private global::System.String _COST_Key;
        partial void OnCOST_KeyChanging(global::System.String value);
        partial void OnCOST_KeyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String COST_Type
        {
            get
            {
                return _COST_Type;
            }
            // COST_Type is non-nullable in the model. Every assignment, including deserialization
            // through DataMember, must supply a non-null string or the store step below throws.
            set
            {
                OnCOST_TypeChanging(value);
                ReportPropertyChanging("COST_Type");
                // Passing false here makes SetValidValue throw a constraint exception on null. The
                // exception occurs after the Changing hook and ReportPropertyChanging have already
                // run, so the tracker may have seen a change start that never completes.
                _COST_Type = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("COST_Type");
                OnCOST_TypeChanged();
            }
        }
        /// <summary>
        /// Holds the type text. Only null is ruled out by the setter. An empty string passes, and
        /// its meaning, if any, is decided elsewhere.
        /// </summary>
        private global::System.String _COST_Type;
        partial void OnCOST_TypeChanging(global::System.String value);
        partial void OnCOST_TypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Position
        {
            get
            {
                return _COST_Position;
            }
            // Nullable string stored as given. Null and an empty string are distinct values here
            // and round-trip separately.
            set
            {
                OnCOST_PositionChanging(value);
                ReportPropertyChanging("COST_Position");
                _COST_Position = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_Position");
                OnCOST_PositionChanged();
            }
        }
        private global::System.String _COST_Position;
        partial void OnCOST_PositionChanging(global::System.String value);
        partial void OnCOST_PositionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_ProductGroup
        {
            get
            {
                return _COST_ProductGroup;
            }
            // Nullable string setter for the product group text. It has the same
            // notify-store-notify sequence as the other scalar setters and no value check.
            set
            {
                OnCOST_ProductGroupChanging(value);
                ReportPropertyChanging("COST_ProductGroup");
                _COST_ProductGroup = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_ProductGroup");
                OnCOST_ProductGroupChanged();
            }
        }
        private global::System.String _COST_ProductGroup;
        partial void OnCOST_ProductGroupChanging(global::System.String value);
        partial void OnCOST_ProductGroupChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_ItemNo
        {
            get
            {
                return _COST_ItemNo;
            }
            // Nullable item number kept as text, so leading zeros or letters are preserved exactly
            // as assigned. No numeric parsing happens here.
            set
            {
                OnCOST_ItemNoChanging(value);
                ReportPropertyChanging("COST_ItemNo");
                _COST_ItemNo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_ItemNo");
                OnCOST_ItemNoChanged();
            }
        }
        private global::System.String _COST_ItemNo;
        partial void OnCOST_ItemNoChanging(global::System.String value);
        partial void OnCOST_ItemNoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_WorkProc
        {
            get
            {
                return _COST_WorkProc;
            }
            // Nullable string for COST_WorkProc. The setter raises PropertyChanging and
            // PropertyChanged with the name "COST_WorkProc", which bound UI controls use to
            // refresh.
            set
            {
                OnCOST_WorkProcChanging(value);
                ReportPropertyChanging("COST_WorkProc");
                _COST_WorkProc = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_WorkProc");
                OnCOST_WorkProcChanged();
            }
        }
        private global::System.String _COST_WorkProc;
        partial void OnCOST_WorkProcChanging(global::System.String value);
        partial void OnCOST_WorkProcChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String COST_Text1
        {
            get
            {
                return _COST_Text1;
            }
            // Second of the two required strings, enforced the same way as COST_Type: null throws
            // during the store step, and any non-null string is accepted.
            set
            {
                OnCOST_Text1Changing(value);
                ReportPropertyChanging("COST_Text1");
                // SetValidValue(value, false) is the non-null guard for this column. Changing the
                // false to true would let null reach the database, where the model still declares
                // the column NOT NULL.
                _COST_Text1 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("COST_Text1");
                OnCOST_Text1Changed();
            }
        }
        /// <summary>
        /// Holds the first text line. The factory always sets it, so objects created there start
        /// with a non-null value. Objects created with the bare constructor start with null until
        /// assigned.
        /// </summary>
        private global::System.String _COST_Text1;
        partial void OnCOST_Text1Changing(global::System.String value);
        partial void OnCOST_Text1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Text2
        {
            get
            {
                return _COST_Text2;
            }
            // Optional text line, nullable unlike COST_Text1. Code that joins the text lines must
            // handle null here and in COST_Text3.
            set
            {
                OnCOST_Text2Changing(value);
                ReportPropertyChanging("COST_Text2");
                _COST_Text2 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_Text2");
                OnCOST_Text2Changed();
            }
        }
        private global::System.String _COST_Text2;
        partial void OnCOST_Text2Changing(global::System.String value);
        partial void OnCOST_Text2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Text3
        {
            get
            {
                return _COST_Text3;
            }
            // Third text line, nullable. Stored without trimming or length limits on the client
            // side.
            set
            {
                OnCOST_Text3Changing(value);
                ReportPropertyChanging("COST_Text3");
                _COST_Text3 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_Text3");
                OnCOST_Text3Changed();
            }
        }
        private global::System.String _COST_Text3;
        partial void OnCOST_Text3Changing(global::System.String value);
        partial void OnCOST_Text3Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_PurchasePrice
        {
            get
            {
                return _COST_PurchasePrice;
            }
            // Nullable decimal. Arithmetic with it uses C# lifted operators, so any expression
            // involving a null operand yields null. For example, 3 * null is null, not 0.
            set
            {
                OnCOST_PurchasePriceChanging(value);
                ReportPropertyChanging("COST_PurchasePrice");
                _COST_PurchasePrice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_PurchasePrice");
                OnCOST_PurchasePriceChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_PurchasePrice;
        partial void OnCOST_PurchasePriceChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_PurchasePriceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_PurchaseDate
        {
            get
            {
                return _COST_PurchaseDate;
            }
            // Nullable DateTime stored as given. SetValidValue does not change its Kind, so local
            // and UTC values are kept exactly as assigned.
            set
            {
                OnCOST_PurchaseDateChanging(value);
                ReportPropertyChanging("COST_PurchaseDate");
                _COST_PurchaseDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_PurchaseDate");
                OnCOST_PurchaseDateChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_PurchaseDate;
        partial void OnCOST_PurchaseDateChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_PurchaseDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_Quantity1
        {
            get
            {
                return _COST_Quantity1;
            }
            // Nullable decimal quantity. For example, with COST_Quantity1 = 2.5 and COST_Price1 =
            // 4, the lifted product COST_Quantity1 * COST_Price1 is 10. If either is null, the
            // product is null.
            set
            {
                OnCOST_Quantity1Changing(value);
                ReportPropertyChanging("COST_Quantity1");
                _COST_Quantity1 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_Quantity1");
                OnCOST_Quantity1Changed();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_Quantity1;
        partial void OnCOST_Quantity1Changing(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_Quantity1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_Quantity2
        {
            get
            {
                return _COST_Quantity2;
            }
            // Second nullable quantity, independent of COST_Quantity1. No setter in this class
            // derives one from the other.
            set
            {
                OnCOST_Quantity2Changing(value);
                ReportPropertyChanging("COST_Quantity2");
                _COST_Quantity2 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_Quantity2");
                OnCOST_Quantity2Changed();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_Quantity2;
        partial void OnCOST_Quantity2Changing(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_Quantity2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Unit
        {
            get
            {
                return _COST_Unit;
            }
            // Nullable unit text. Nothing in this class converts quantities between units, so the
            // string is carried along as plain data.
            set
            {
                OnCOST_UnitChanging(value);
                ReportPropertyChanging("COST_Unit");
                _COST_Unit = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_Unit");
                OnCOST_UnitChanged();
            }
        }
        private global::System.String _COST_Unit;
        partial void OnCOST_UnitChanging(global::System.String value);
        partial void OnCOST_UnitChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_Price1
        {
            get
            {
                return _COST_Price1;
            }
            // Nullable decimal. Negative values and zero are stored as given. SetValidValue does
            // no range check for decimals.
            set
            {
                OnCOST_Price1Changing(value);
                ReportPropertyChanging("COST_Price1");
                _COST_Price1 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_Price1");
                OnCOST_Price1Changed();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_Price1;
        partial void OnCOST_Price1Changing(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_Price1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_Price2
        {
            get
            {
                return _COST_Price2;
            }
            // Second nullable price, stored independently of COST_Price1. No code here keeps the
            // two consistent.
            set
            {
                OnCOST_Price2Changing(value);
                ReportPropertyChanging("COST_Price2");
                _COST_Price2 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_Price2");
                OnCOST_Price2Changed();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_Price2;
        partial void OnCOST_Price2Changing(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_Price2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_VATRate
        {
            get
            {
                return _COST_VATRate;
            }
            // Nullable decimal rate. The class does not fix whether the number is a fraction or a
            // whole-number percentage. Code that applies it must agree with whatever writes it.
            set
            {
                OnCOST_VATRateChanging(value);
                ReportPropertyChanging("COST_VATRate");
                _COST_VATRate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_VATRate");
                OnCOST_VATRateChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_VATRate;
        partial void OnCOST_VATRateChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_VATRateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Container
        {
            get
            {
                return _COST_Container;
            }
            // Nullable string stored as given, with the standard hook and notification sequence.
            set
            {
                OnCOST_ContainerChanging(value);
                ReportPropertyChanging("COST_Container");
                _COST_Container = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_Container");
                OnCOST_ContainerChanged();
            }
        }
        private global::System.String _COST_Container;
        partial void OnCOST_ContainerChanging(global::System.String value);
        partial void OnCOST_ContainerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_Percentage
        {
            get
            {
                return _COST_Percentage;
            }
            // Nullable decimal with no scale or range enforced here. Like COST_VATRate, its
            // interpretation lies with the code that reads it.
            set
            {
                OnCOST_PercentageChanging(value);
                ReportPropertyChanging("COST_Percentage");
                _COST_Percentage = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_Percentage");
                OnCOST_PercentageChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_Percentage;
        partial void OnCOST_PercentageChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_PercentageChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Charge
        {
            get
            {
                return _COST_Charge;
            }
            // Nullable string. The property is a string, not a decimal, so any numeric use
            // requires parsing by the caller.
            set
            {
                OnCOST_ChargeChanging(value);
                ReportPropertyChanging("COST_Charge");
                _COST_Charge = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_Charge");
                OnCOST_ChargeChanged();
            }
        }
        private global::System.String _COST_Charge;
        partial void OnCOST_ChargeChanging(global::System.String value);
        partial void OnCOST_ChargeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_InletMeasurement
        {
            get
            {
                return _COST_InletMeasurement;
            }
            // Nullable decimal measurement, stored without conversion.
            set
            {
                OnCOST_InletMeasurementChanging(value);
                ReportPropertyChanging("COST_InletMeasurement");
                _COST_InletMeasurement = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_InletMeasurement");
                OnCOST_InletMeasurementChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_InletMeasurement;
        partial void OnCOST_InletMeasurementChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_InletMeasurementChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_DurableIsDate
        {
            get
            {
                return _COST_DurableIsDate;
            }
            // Nullable DateTime. It pairs by name with COST_DurableToDate, but the two setters are
            // independent and neither checks the other's value.
            set
            {
                OnCOST_DurableIsDateChanging(value);
                ReportPropertyChanging("COST_DurableIsDate");
                _COST_DurableIsDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_DurableIsDate");
                OnCOST_DurableIsDateChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_DurableIsDate;
        partial void OnCOST_DurableIsDateChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_DurableIsDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_DurableToDate
        {
            get
            {
                return _COST_DurableToDate;
            }
            // Nullable DateTime. Because the setters do not cross-check, a value earlier than
            // COST_DurableIsDate is stored without complaint.
            set
            {
                OnCOST_DurableToDateChanging(value);
                ReportPropertyChanging("COST_DurableToDate");
                _COST_DurableToDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_DurableToDate");
                OnCOST_DurableToDateChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_DurableToDate;
        partial void OnCOST_DurableToDateChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_DurableToDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_PotLifeIs
        {
            get
            {
                return _COST_PotLifeIs;
            }
            // Nullable string, not a DateTime. Any time or duration text is kept verbatim, and it
            // is separate from the DateTime pair COST_PotLifeStart and COST_PotLifeEnd further
            // down.
            set
            {
                OnCOST_PotLifeIsChanging(value);
                ReportPropertyChanging("COST_PotLifeIs");
                _COST_PotLifeIs = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_PotLifeIs");
                OnCOST_PotLifeIsChanged();
            }
        }
        private global::System.String _COST_PotLifeIs;
        partial void OnCOST_PotLifeIsChanging(global::System.String value);
        partial void OnCOST_PotLifeIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_PotlifeTo
        {
            get
            {
                return _COST_PotlifeTo;
            }
            // Nullable string. Note the spelling COST_PotlifeTo, with a lower-case l.
            // Notifications use exactly this name, so listeners must match it.
            set
            {
                OnCOST_PotlifeToChanging(value);
                ReportPropertyChanging("COST_PotlifeTo");
                _COST_PotlifeTo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_PotlifeTo");
                OnCOST_PotlifeToChanged();
            }
        }
        private global::System.String _COST_PotlifeTo;
        partial void OnCOST_PotlifeToChanging(global::System.String value);
        partial void OnCOST_PotlifeToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_MatDurableIs
        {
            get
            {
                return _COST_MatDurableIs;
            }
            // Nullable decimal. It shares nothing with COST_DurableIsDate apart from the name
            // pattern: one is a number, the other a date.
            set
            {
                OnCOST_MatDurableIsChanging(value);
                ReportPropertyChanging("COST_MatDurableIs");
                _COST_MatDurableIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_MatDurableIs");
                OnCOST_MatDurableIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_MatDurableIs;
        partial void OnCOST_MatDurableIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_MatDurableIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_MatDurableTo
        {
            get
            {
                return _COST_MatDurableTo;
            }
            // Nullable decimal counterpart stored on its own, with the same setter sequence.
            set
            {
                OnCOST_MatDurableToChanging(value);
                ReportPropertyChanging("COST_MatDurableTo");
                _COST_MatDurableTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_MatDurableTo");
                OnCOST_MatDurableToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_MatDurableTo;
        partial void OnCOST_MatDurableToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_MatDurableToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_ResinVolumeIs
        {
            get
            {
                return _COST_ResinVolumeIs;
            }
            // Nullable decimal. Stores any decimal value, including negatives, exactly as
            // assigned.
            set
            {
                OnCOST_ResinVolumeIsChanging(value);
                ReportPropertyChanging("COST_ResinVolumeIs");
                _COST_ResinVolumeIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_ResinVolumeIs");
                OnCOST_ResinVolumeIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_ResinVolumeIs;
        partial void OnCOST_ResinVolumeIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_ResinVolumeIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_ResinVolumeTo
        {
            get
            {
                return _COST_ResinVolumeTo;
            }
            // Nullable decimal. Its value is not compared against COST_ResinVolumeIs anywhere in
            // this class.
            set
            {
                OnCOST_ResinVolumeToChanging(value);
                ReportPropertyChanging("COST_ResinVolumeTo");
                _COST_ResinVolumeTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_ResinVolumeTo");
                OnCOST_ResinVolumeToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_ResinVolumeTo;
        partial void OnCOST_ResinVolumeToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_ResinVolumeToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_MixRatioIs
        {
            get
            {
                return _COST_MixRatioIs;
            }
            // Nullable decimal for a ratio value. The setter does not normalize it, so 0.5 and 50
            // are both stored as given.
            set
            {
                OnCOST_MixRatioIsChanging(value);
                ReportPropertyChanging("COST_MixRatioIs");
                _COST_MixRatioIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_MixRatioIs");
                OnCOST_MixRatioIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_MixRatioIs;
        partial void OnCOST_MixRatioIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_MixRatioIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_MixRatioTo
        {
            get
            {
                return _COST_MixRatioTo;
            }
            // Nullable decimal, stored independently of COST_MixRatioIs.
            set
            {
                OnCOST_MixRatioToChanging(value);
                ReportPropertyChanging("COST_MixRatioTo");
                _COST_MixRatioTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_MixRatioTo");
                OnCOST_MixRatioToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_MixRatioTo;
        partial void OnCOST_MixRatioToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_MixRatioToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_MixTimeIs
        {
            get
            {
                return _COST_MixTimeIs;
            }
            // Nullable decimal time value. Separate DateTime properties COST_MixTimeStart and
            // COST_MixTimeEnd exist below, and nothing here computes this number from them.
            set
            {
                OnCOST_MixTimeIsChanging(value);
                ReportPropertyChanging("COST_MixTimeIs");
                _COST_MixTimeIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_MixTimeIs");
                OnCOST_MixTimeIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_MixTimeIs;
        partial void OnCOST_MixTimeIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_MixTimeIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_MixTimeTo
        {
            get
            {
                return _COST_MixTimeTo;
            }
            // Nullable decimal. Like its Is counterpart, it carries no unit in code.
            set
            {
                OnCOST_MixTimeToChanging(value);
                ReportPropertyChanging("COST_MixTimeTo");
                _COST_MixTimeTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_MixTimeTo");
                OnCOST_MixTimeToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_MixTimeTo;
        partial void OnCOST_MixTimeToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_MixTimeToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_StorageTempIs
        {
            get
            {
                return _COST_StorageTempIs;
            }
            // Nullable decimal temperature value. No unit conversion or range check is done in
            // this setter.
            set
            {
                OnCOST_StorageTempIsChanging(value);
                ReportPropertyChanging("COST_StorageTempIs");
                _COST_StorageTempIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_StorageTempIs");
                OnCOST_StorageTempIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_StorageTempIs;
        partial void OnCOST_StorageTempIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_StorageTempIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_StorageTempTo
        {
            get
            {
                return _COST_StorageTempTo;
            }
            // Nullable decimal, stored independently of COST_StorageTempIs.
            set
            {
                OnCOST_StorageTempToChanging(value);
                ReportPropertyChanging("COST_StorageTempTo");
                _COST_StorageTempTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_StorageTempTo");
                OnCOST_StorageTempToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_StorageTempTo;
        partial void OnCOST_StorageTempToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_StorageTempToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_SoilTempIs
        {
            get
            {
                return _COST_SoilTempIs;
            }
            // Nullable decimal. The same decimal setter shape applies: hook, changing notice,
            // store, changed notice, hook.
            set
            {
                OnCOST_SoilTempIsChanging(value);
                ReportPropertyChanging("COST_SoilTempIs");
                _COST_SoilTempIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_SoilTempIs");
                OnCOST_SoilTempIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_SoilTempIs;
        partial void OnCOST_SoilTempIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_SoilTempIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_SoilTempTo
        {
            get
            {
                return _COST_SoilTempTo;
            }
            // Nullable decimal counterpart. Reading it never triggers a database query, because it
            // is a plain field read.
            set
            {
                OnCOST_SoilTempToChanging(value);
                ReportPropertyChanging("COST_SoilTempTo");
                _COST_SoilTempTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_SoilTempTo");
                OnCOST_SoilTempToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_SoilTempTo;
        partial void OnCOST_SoilTempToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_SoilTempToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_MatTempIs
        {
            get
            {
                return _COST_MatTempIs;
            }
            // Nullable decimal, stored as given.
            set
            {
                OnCOST_MatTempIsChanging(value);
                ReportPropertyChanging("COST_MatTempIs");
                _COST_MatTempIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_MatTempIs");
                OnCOST_MatTempIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_MatTempIs;
        partial void OnCOST_MatTempIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_MatTempIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_MatTempTo
        {
            get
            {
                return _COST_MatTempTo;
            }
            // Nullable decimal, stored as given. Any comparison with COST_MatTempIs happens
            // outside this class.
            set
            {
                OnCOST_MatTempToChanging(value);
                ReportPropertyChanging("COST_MatTempTo");
                _COST_MatTempTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_MatTempTo");
                OnCOST_MatTempToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_MatTempTo;
        partial void OnCOST_MatTempToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_MatTempToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_TempProcessIs
        {
            get
            {
                return _COST_TempProcessIs;
            }
            // Nullable decimal. The notification name is "COST_TempProcessIs", so listeners
            // filtering on property names must use that exact string.
            set
            {
                OnCOST_TempProcessIsChanging(value);
                ReportPropertyChanging("COST_TempProcessIs");
                _COST_TempProcessIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_TempProcessIs");
                OnCOST_TempProcessIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_TempProcessIs;
        partial void OnCOST_TempProcessIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_TempProcessIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_TempProcessTo
        {
            get
            {
                return _COST_TempProcessTo;
            }
            // Nullable decimal counterpart with no cross-field validation.
            set
            {
                OnCOST_TempProcessToChanging(value);
                ReportPropertyChanging("COST_TempProcessTo");
                _COST_TempProcessTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_TempProcessTo");
                OnCOST_TempProcessToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_TempProcessTo;
        partial void OnCOST_TempProcessToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_TempProcessToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_ChannelTempIs
        {
            get
            {
                return _COST_ChannelTempIs;
            }
            // Nullable decimal, stored as given.
            set
            {
                OnCOST_ChannelTempIsChanging(value);
                ReportPropertyChanging("COST_ChannelTempIs");
                _COST_ChannelTempIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_ChannelTempIs");
                OnCOST_ChannelTempIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_ChannelTempIs;
        partial void OnCOST_ChannelTempIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_ChannelTempIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_ChannelTempTo
        {
            get
            {
                return _COST_ChannelTempTo;
            }
            // Nullable decimal, stored as given, independently of COST_ChannelTempIs.
            set
            {
                OnCOST_ChannelTempToChanging(value);
                ReportPropertyChanging("COST_ChannelTempTo");
                _COST_ChannelTempTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_ChannelTempTo");
                OnCOST_ChannelTempToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_ChannelTempTo;
        partial void OnCOST_ChannelTempToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_ChannelTempToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_ProcTimeIs
        {
            get
            {
                return _COST_ProcTimeIs;
            }
            // Nullable string, in contrast to the decimal time fields above. Text is stored
            // verbatim, and no conversion to COST_ProcTimeStart or COST_ProcTimeEnd takes place.
            set
            {
                OnCOST_ProcTimeIsChanging(value);
                ReportPropertyChanging("COST_ProcTimeIs");
                _COST_ProcTimeIs = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_ProcTimeIs");
                OnCOST_ProcTimeIsChanged();
            }
        }
        private global::System.String _COST_ProcTimeIs;
        partial void OnCOST_ProcTimeIsChanging(global::System.String value);
        partial void OnCOST_ProcTimeIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_ProcTimeTo
        {
            get
            {
                return _COST_ProcTimeTo;
            }
            // Nullable string, nullable like its Is counterpart and accepted without a format
            // check.
            set
            {
                OnCOST_ProcTimeToChanging(value);
                ReportPropertyChanging("COST_ProcTimeTo");
                _COST_ProcTimeTo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_ProcTimeTo");
                OnCOST_ProcTimeToChanged();
            }
        }
        private global::System.String _COST_ProcTimeTo;
        partial void OnCOST_ProcTimeToChanging(global::System.String value);
        partial void OnCOST_ProcTimeToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_HardenTimeIs
        {
            get
            {
                return _COST_HardenTimeIs;
            }
            // Nullable string. Any time value here is free text, so sorting or comparing it as
            // text does not follow numeric or chronological order.
            set
            {
                OnCOST_HardenTimeIsChanging(value);
                ReportPropertyChanging("COST_HardenTimeIs");
                _COST_HardenTimeIs = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_HardenTimeIs");
                OnCOST_HardenTimeIsChanged();
            }
        }
        private global::System.String _COST_HardenTimeIs;
        partial void OnCOST_HardenTimeIsChanging(global::System.String value);
        partial void OnCOST_HardenTimeIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_HardenTimeTo
        {
            get
            {
                return _COST_HardenTimeTo;
            }
            // Nullable string counterpart, stored verbatim.
            set
            {
                OnCOST_HardenTimeToChanging(value);
                ReportPropertyChanging("COST_HardenTimeTo");
                _COST_HardenTimeTo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_HardenTimeTo");
                OnCOST_HardenTimeToChanged();
            }
        }
        private global::System.String _COST_HardenTimeTo;
        partial void OnCOST_HardenTimeToChanging(global::System.String value);
        partial void OnCOST_HardenTimeToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_DockPressureIs
        {
            get
            {
                return _COST_DockPressureIs;
            }
            // Nullable decimal pressure value. Zero, negative and null are three distinct stored
            // states.
            set
            {
                OnCOST_DockPressureIsChanging(value);
                ReportPropertyChanging("COST_DockPressureIs");
                _COST_DockPressureIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_DockPressureIs");
                OnCOST_DockPressureIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_DockPressureIs;
        partial void OnCOST_DockPressureIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_DockPressureIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_DockPressureTo
        {
            get
            {
                return _COST_DockPressureTo;
            }
            // Nullable decimal, stored independently of COST_DockPressureIs.
            set
            {
                OnCOST_DockPressureToChanging(value);
                ReportPropertyChanging("COST_DockPressureTo");
                _COST_DockPressureTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_DockPressureTo");
                OnCOST_DockPressureToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_DockPressureTo;
        partial void OnCOST_DockPressureToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_DockPressureToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_ProcPressureIs
        {
            get
            {
                return _COST_ProcPressureIs;
            }
            // Nullable decimal, stored as given.
            set
            {
                OnCOST_ProcPressureIsChanging(value);
                ReportPropertyChanging("COST_ProcPressureIs");
                _COST_ProcPressureIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_ProcPressureIs");
                OnCOST_ProcPressureIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_ProcPressureIs;
        partial void OnCOST_ProcPressureIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_ProcPressureIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_ProcPressureTo
        {
            get
            {
                return _COST_ProcPressureTo;
            }
            // Nullable decimal counterpart with no check against COST_ProcPressureIs.
            set
            {
                OnCOST_ProcPressureToChanging(value);
                ReportPropertyChanging("COST_ProcPressureTo");
                _COST_ProcPressureTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_ProcPressureTo");
                OnCOST_ProcPressureToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_ProcPressureTo;
        partial void OnCOST_ProcPressureToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_ProcPressureToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_InstallPressureIs
        {
            get
            {
                return _COST_InstallPressureIs;
            }
            // Nullable decimal, stored as given.
            set
            {
                OnCOST_InstallPressureIsChanging(value);
                ReportPropertyChanging("COST_InstallPressureIs");
                _COST_InstallPressureIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_InstallPressureIs");
                OnCOST_InstallPressureIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_InstallPressureIs;
        partial void OnCOST_InstallPressureIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_InstallPressureIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_InstallPressureTo
        {
            get
            {
                return _COST_InstallPressureTo;
            }
            // Nullable decimal counterpart, stored as given.
            set
            {
                OnCOST_InstallPressureToChanging(value);
                ReportPropertyChanging("COST_InstallPressureTo");
                _COST_InstallPressureTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_InstallPressureTo");
                OnCOST_InstallPressureToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_InstallPressureTo;
        partial void OnCOST_InstallPressureToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_InstallPressureToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_WorkPressureIs
        {
            get
            {
                return _COST_WorkPressureIs;
            }
            // Nullable decimal, stored as given.
            set
            {
                OnCOST_WorkPressureIsChanging(value);
                ReportPropertyChanging("COST_WorkPressureIs");
                _COST_WorkPressureIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_WorkPressureIs");
                OnCOST_WorkPressureIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_WorkPressureIs;
        partial void OnCOST_WorkPressureIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_WorkPressureIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_WorkPressureTo
        {
            get
            {
                return _COST_WorkPressureTo;
            }
            // Nullable decimal counterpart, stored as given.
            set
            {
                OnCOST_WorkPressureToChanging(value);
                ReportPropertyChanging("COST_WorkPressureTo");
                _COST_WorkPressureTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_WorkPressureTo");
                OnCOST_WorkPressureToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_WorkPressureTo;
        partial void OnCOST_WorkPressureToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_WorkPressureToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_OverlappIs
        {
            get
            {
                return _COST_OverlappIs;
            }
            // Nullable decimal. The name COST_OverlappIs is spelled with a double p, and the
            // tracker string matches it exactly.
            set
            {
                OnCOST_OverlappIsChanging(value);
                ReportPropertyChanging("COST_OverlappIs");
                _COST_OverlappIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_OverlappIs");
                OnCOST_OverlappIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_OverlappIs;
        partial void OnCOST_OverlappIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_OverlappIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_OverlappTo
        {
            get
            {
                return _COST_OverlappTo;
            }
            // Nullable decimal counterpart, with the same double-p spelling in both the property
            // and the notification name.
            set
            {
                OnCOST_OverlappToChanging(value);
                ReportPropertyChanging("COST_OverlappTo");
                _COST_OverlappTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_OverlappTo");
                OnCOST_OverlappToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_OverlappTo;
        partial void OnCOST_OverlappToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_OverlappToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_DrumDistanceIs
        {
            get
            {
                return _COST_DrumDistanceIs;
            }
            // Nullable decimal distance value, stored without unit handling.
            set
            {
                OnCOST_DrumDistanceIsChanging(value);
                ReportPropertyChanging("COST_DrumDistanceIs");
                _COST_DrumDistanceIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_DrumDistanceIs");
                OnCOST_DrumDistanceIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_DrumDistanceIs;
        partial void OnCOST_DrumDistanceIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_DrumDistanceIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_DrumDistanceTo
        {
            get
            {
                return _COST_DrumDistanceTo;
            }
            // Nullable decimal counterpart, stored independently.
            set
            {
                OnCOST_DrumDistanceToChanging(value);
                ReportPropertyChanging("COST_DrumDistanceTo");
                _COST_DrumDistanceTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_DrumDistanceTo");
                OnCOST_DrumDistanceToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_DrumDistanceTo;
        partial void OnCOST_DrumDistanceToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_DrumDistanceToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_VacuumIs
        {
            get
            {
                return _COST_VacuumIs;
            }
            // Nullable decimal, stored as given.
            set
            {
                OnCOST_VacuumIsChanging(value);
                ReportPropertyChanging("COST_VacuumIs");
                _COST_VacuumIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_VacuumIs");
                OnCOST_VacuumIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_VacuumIs;
        partial void OnCOST_VacuumIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_VacuumIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_VacuumTo
        {
            get
            {
                return _COST_VacuumTo;
            }
            // Nullable decimal counterpart, stored as given.
            set
            {
                OnCOST_VacuumToChanging(value);
                ReportPropertyChanging("COST_VacuumTo");
                _COST_VacuumTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_VacuumTo");
                OnCOST_VacuumToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_VacuumTo;
        partial void OnCOST_VacuumToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_VacuumToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_HeatingTimeIs
        {
            get
            {
                return _COST_HeatingTimeIs;
            }
            // Nullable decimal time value. It is distinct from the DateTime properties
            // COST_HeatingTimeStart and COST_HeatingTimneEnd, and nothing here links them.
            set
            {
                OnCOST_HeatingTimeIsChanging(value);
                ReportPropertyChanging("COST_HeatingTimeIs");
                _COST_HeatingTimeIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_HeatingTimeIs");
                OnCOST_HeatingTimeIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_HeatingTimeIs;
        partial void OnCOST_HeatingTimeIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_HeatingTimeIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_HeatingTimeTo
        {
            get
            {
                return _COST_HeatingTimeTo;
            }
            // Nullable decimal counterpart, stored as given.
            set
            {
                OnCOST_HeatingTimeToChanging(value);
                ReportPropertyChanging("COST_HeatingTimeTo");
                _COST_HeatingTimeTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_HeatingTimeTo");
                OnCOST_HeatingTimeToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_HeatingTimeTo;
        partial void OnCOST_HeatingTimeToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_HeatingTimeToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_TractionIs
        {
            get
            {
                return _COST_TractionIs;
            }
            // Nullable decimal, stored as given.
            set
            {
                OnCOST_TractionIsChanging(value);
                ReportPropertyChanging("COST_TractionIs");
                _COST_TractionIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_TractionIs");
                OnCOST_TractionIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_TractionIs;
        partial void OnCOST_TractionIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_TractionIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_TractionTo
        {
            get
            {
                return _COST_TractionTo;
            }
            // Nullable decimal counterpart, stored as given.
            set
            {
                OnCOST_TractionToChanging(value);
                ReportPropertyChanging("COST_TractionTo");
                _COST_TractionTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_TractionTo");
                OnCOST_TractionToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_TractionTo;
        partial void OnCOST_TractionToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_TractionToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_HumidityIs
        {
            get
            {
                return _COST_HumidityIs;
            }
            // Nullable decimal humidity value. The setter does not limit it to any range.
            set
            {
                OnCOST_HumidityIsChanging(value);
                ReportPropertyChanging("COST_HumidityIs");
                _COST_HumidityIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_HumidityIs");
                OnCOST_HumidityIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_HumidityIs;
        partial void OnCOST_HumidityIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_HumidityIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_HumidityTo
        {
            get
            {
                return _COST_HumidityTo;
            }
            // Nullable decimal counterpart, stored as given.
            set
            {
                OnCOST_HumidityToChanging(value);
                ReportPropertyChanging("COST_HumidityTo");
                _COST_HumidityTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_HumidityTo");
                OnCOST_HumidityToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_HumidityTo;
        partial void OnCOST_HumidityToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_HumidityToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_RoughnessIs
        {
            get
            {
                return _COST_RoughnessIs;
            }
            // Nullable decimal, stored as given.
            set
            {
                OnCOST_RoughnessIsChanging(value);
                ReportPropertyChanging("COST_RoughnessIs");
                _COST_RoughnessIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_RoughnessIs");
                OnCOST_RoughnessIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_RoughnessIs;
        partial void OnCOST_RoughnessIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_RoughnessIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_RoughnessTo
        {
            get
            {
                return _COST_RoughnessTo;
            }
            // Nullable decimal counterpart, stored as given.
            set
            {
                OnCOST_RoughnessToChanging(value);
                ReportPropertyChanging("COST_RoughnessTo");
                _COST_RoughnessTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_RoughnessTo");
                OnCOST_RoughnessToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_RoughnessTo;
        partial void OnCOST_RoughnessToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_RoughnessToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_SurfaceSolidityIs
        {
            get
            {
                return _COST_SurfaceSolidityIs;
            }
            // Nullable decimal, stored as given.
            set
            {
                OnCOST_SurfaceSolidityIsChanging(value);
                ReportPropertyChanging("COST_SurfaceSolidityIs");
                _COST_SurfaceSolidityIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_SurfaceSolidityIs");
                OnCOST_SurfaceSolidityIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_SurfaceSolidityIs;
        partial void OnCOST_SurfaceSolidityIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_SurfaceSolidityIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_SurfaceSolidityTo
        {
            get
            {
                return _COST_SurfaceSolidityTo;
            }
            // Nullable decimal counterpart, stored as given.
            set
            {
                OnCOST_SurfaceSolidityToChanging(value);
                ReportPropertyChanging("COST_SurfaceSolidityTo");
                _COST_SurfaceSolidityTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_SurfaceSolidityTo");
                OnCOST_SurfaceSolidityToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_SurfaceSolidityTo;
        partial void OnCOST_SurfaceSolidityToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_SurfaceSolidityToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_DocuMatCheckIs
        {
            get
            {
                return _COST_DocuMatCheckIs;
            }
            // Nullable string, spelled COST_DocuMatCheckIs with a c. Its counterpart is spelled
            // COST_DokuMatCheckTo with a k, so code pairing them by name must use each spelling as
            // it stands.
            set
            {
                OnCOST_DocuMatCheckIsChanging(value);
                ReportPropertyChanging("COST_DocuMatCheckIs");
                _COST_DocuMatCheckIs = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_DocuMatCheckIs");
                OnCOST_DocuMatCheckIsChanged();
            }
        }
        private global::System.String _COST_DocuMatCheckIs;
        partial void OnCOST_DocuMatCheckIsChanging(global::System.String value);
        partial void OnCOST_DocuMatCheckIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_DokuMatCheckTo
        {
            get
            {
                return _COST_DokuMatCheckTo;
            }
            // Nullable string under the k spelling COST_DokuMatCheckTo. The notification and model
            // names use this same spelling.
            set
            {
                OnCOST_DokuMatCheckToChanging(value);
                ReportPropertyChanging("COST_DokuMatCheckTo");
                _COST_DokuMatCheckTo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_DokuMatCheckTo");
                OnCOST_DokuMatCheckToChanged();
            }
        }
        private global::System.String _COST_DokuMatCheckTo;
        partial void OnCOST_DokuMatCheckToChanging(global::System.String value);
        partial void OnCOST_DokuMatCheckToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_DocuTempIs
        {
            get
            {
                return _COST_DocuTempIs;
            }
            // Nullable decimal, stored as given.
            set
            {
                OnCOST_DocuTempIsChanging(value);
                ReportPropertyChanging("COST_DocuTempIs");
                _COST_DocuTempIs = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_DocuTempIs");
                OnCOST_DocuTempIsChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_DocuTempIs;
        partial void OnCOST_DocuTempIsChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_DocuTempIsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_DocuTempTo
        {
            get
            {
                return _COST_DocuTempTo;
            }
            // Nullable decimal counterpart, stored as given.
            set
            {
                OnCOST_DocuTempToChanging(value);
                ReportPropertyChanging("COST_DocuTempTo");
                _COST_DocuTempTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_DocuTempTo");
                OnCOST_DocuTempToChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_DocuTempTo;
        partial void OnCOST_DocuTempToChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_DocuTempToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_StateRecord
        {
            get
            {
                return _COST_StateRecord;
            }
            // Nullable decimal, not an integer type. Fractional values are therefore representable
            // and stored unchanged.
            set
            {
                OnCOST_StateRecordChanging(value);
                ReportPropertyChanging("COST_StateRecord");
                _COST_StateRecord = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_StateRecord");
                OnCOST_StateRecordChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_StateRecord;
        partial void OnCOST_StateRecordChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_StateRecordChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Status
        {
            get
            {
                return _COST_Status;
            }
            // Nullable string status. The setter accepts any text or null, and no list of allowed
            // values is enforced here.
            set
            {
                OnCOST_StatusChanging(value);
                ReportPropertyChanging("COST_Status");
                _COST_Status = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_Status");
                OnCOST_StatusChanged();
            }
        }
        private global::System.String _COST_Status;
        partial void OnCOST_StatusChanging(global::System.String value);
        partial void OnCOST_StatusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_Discount
        {
            get
            {
                return _COST_Discount;
            }
            // Nullable decimal. As with COST_VATRate and COST_Percentage, the class leaves the
            // scale of the number to its users.
            set
            {
                OnCOST_DiscountChanging(value);
                ReportPropertyChanging("COST_Discount");
                _COST_Discount = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_Discount");
                OnCOST_DiscountChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_Discount;
        partial void OnCOST_DiscountChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_DiscountChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> COST_FixedPrice
        {
            get
            {
                return _COST_FixedPrice;
            }
            // Nullable Boolean, so there are three states: true, false and null. Code should test
            // for == true rather than rely on null meaning false.
            set
            {
                OnCOST_FixedPriceChanging(value);
                ReportPropertyChanging("COST_FixedPrice");
                _COST_FixedPrice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_FixedPrice");
                OnCOST_FixedPriceChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _COST_FixedPrice;
        partial void OnCOST_FixedPriceChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnCOST_FixedPriceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> COST_WithEasyOfUse
        {
            get
            {
                return _COST_WithEasyOfUse;
            }
            // Nullable Boolean with the same three states as COST_FixedPrice. Each bool? setter
            // still reports a change when assigned its current value.
            set
            {
                OnCOST_WithEasyOfUseChanging(value);
                ReportPropertyChanging("COST_WithEasyOfUse");
                _COST_WithEasyOfUse = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_WithEasyOfUse");
                OnCOST_WithEasyOfUseChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _COST_WithEasyOfUse;
        partial void OnCOST_WithEasyOfUseChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnCOST_WithEasyOfUseChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> COST_CarriagePaid
        {
            get
            {
                return _COST_CarriagePaid;
            }
            // Nullable Boolean. Null is stored as null and is not coerced to false.
            set
            {
                OnCOST_CarriagePaidChanging(value);
                ReportPropertyChanging("COST_CarriagePaid");
                _COST_CarriagePaid = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_CarriagePaid");
                OnCOST_CarriagePaidChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _COST_CarriagePaid;
        partial void OnCOST_CarriagePaidChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnCOST_CarriagePaidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_RevenueAccount
        {
            get
            {
                return _COST_RevenueAccount;
            }
            // Nullable string, kept as text so account codes with leading zeros or separators
            // survive unchanged.
            set
            {
                OnCOST_RevenueAccountChanging(value);
                ReportPropertyChanging("COST_RevenueAccount");
                _COST_RevenueAccount = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_RevenueAccount");
                OnCOST_RevenueAccountChanged();
            }
        }
        private global::System.String _COST_RevenueAccount;
        partial void OnCOST_RevenueAccountChanging(global::System.String value);
        partial void OnCOST_RevenueAccountChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_RevenuePrice
        {
            get
            {
                return _COST_RevenuePrice;
            }
            // Nullable decimal. It is not derived from COST_Price1, COST_Price2 or
            // COST_RevenueMargin in this class, so all of them are set independently.
            set
            {
                OnCOST_RevenuePriceChanging(value);
                ReportPropertyChanging("COST_RevenuePrice");
                _COST_RevenuePrice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_RevenuePrice");
                OnCOST_RevenuePriceChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_RevenuePrice;
        partial void OnCOST_RevenuePriceChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_RevenuePriceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_RevenueMargin
        {
            get
            {
                return _COST_RevenueMargin;
            }
            // Nullable decimal, stored as given. Any relation to COST_RevenuePrice is computed
            // elsewhere, if at all.
            set
            {
                OnCOST_RevenueMarginChanging(value);
                ReportPropertyChanging("COST_RevenueMargin");
                _COST_RevenueMargin = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_RevenueMargin");
                OnCOST_RevenueMarginChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_RevenueMargin;
        partial void OnCOST_RevenueMarginChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_RevenueMarginChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> COST_GoverningPosition
        {
            get
            {
                return _COST_GoverningPosition;
            }
            // Nullable Boolean, three-state like the other flags stored as bool? columns. It is
            // not part of the COST_Control bit set.
            set
            {
                OnCOST_GoverningPositionChanging(value);
                ReportPropertyChanging("COST_GoverningPosition");
                _COST_GoverningPosition = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_GoverningPosition");
                OnCOST_GoverningPositionChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _COST_GoverningPosition;
        partial void OnCOST_GoverningPositionChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnCOST_GoverningPositionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> COST_Supplier_REF
        {
            get
            {
                return _COST_Supplier_REF;
            }
            // Nullable Guid referring to another row by id. Only the id is stored, because this
            // class has no navigation property for it. Null means no reference is set.
            set
            {
                OnCOST_Supplier_REFChanging(value);
                ReportPropertyChanging("COST_Supplier_REF");
                _COST_Supplier_REF = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_Supplier_REF");
                OnCOST_Supplier_REFChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _COST_Supplier_REF;
        partial void OnCOST_Supplier_REFChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnCOST_Supplier_REFChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_SupplierReference
        {
            get
            {
                return _COST_SupplierReference;
            }
            // Nullable string, stored verbatim.
            set
            {
                OnCOST_SupplierReferenceChanging(value);
                ReportPropertyChanging("COST_SupplierReference");
                _COST_SupplierReference = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_SupplierReference");
                OnCOST_SupplierReferenceChanged();
            }
        }
        private global::System.String _COST_SupplierReference;
        partial void OnCOST_SupplierReferenceChanging(global::System.String value);
        partial void OnCOST_SupplierReferenceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_SupplierDelivered
        {
            get
            {
                return _COST_SupplierDelivered;
            }
            // Nullable string rather than a Boolean or date, so its contents are whatever text the
            // caller provides.
            set
            {
                OnCOST_SupplierDeliveredChanging(value);
                ReportPropertyChanging("COST_SupplierDelivered");
                _COST_SupplierDelivered = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_SupplierDelivered");
                OnCOST_SupplierDeliveredChanged();
            }
        }
        private global::System.String _COST_SupplierDelivered;
        partial void OnCOST_SupplierDeliveredChanging(global::System.String value);
        partial void OnCOST_SupplierDeliveredChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_DeliveryNote
        {
            get
            {
                return _COST_DeliveryNote;
            }
            // Nullable string, stored verbatim.
            set
            {
                OnCOST_DeliveryNoteChanging(value);
                ReportPropertyChanging("COST_DeliveryNote");
                _COST_DeliveryNote = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_DeliveryNote");
                OnCOST_DeliveryNoteChanged();
            }
        }
        private global::System.String _COST_DeliveryNote;
        partial void OnCOST_DeliveryNoteChanging(global::System.String value);
        partial void OnCOST_DeliveryNoteChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_DeliveryDate
        {
            get
            {
                return _COST_DeliveryDate;
            }
            // Nullable DateTime, stored with its Kind unchanged.
            set
            {
                OnCOST_DeliveryDateChanging(value);
                ReportPropertyChanging("COST_DeliveryDate");
                _COST_DeliveryDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_DeliveryDate");
                OnCOST_DeliveryDateChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_DeliveryDate;
        partial void OnCOST_DeliveryDateChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_DeliveryDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_DeliveryQuantity
        {
            get
            {
                return _COST_DeliveryQuantity;
            }
            // Nullable decimal. It is not tied to COST_Quantity1 or COST_RemoveQuantity by any
            // code here.
            set
            {
                OnCOST_DeliveryQuantityChanging(value);
                ReportPropertyChanging("COST_DeliveryQuantity");
                _COST_DeliveryQuantity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_DeliveryQuantity");
                OnCOST_DeliveryQuantityChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_DeliveryQuantity;
        partial void OnCOST_DeliveryQuantityChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_DeliveryQuantityChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_SupplierRemoved
        {
            get
            {
                return _COST_SupplierRemoved;
            }
            // Nullable string, kept as text like COST_SupplierDelivered.
            set
            {
                OnCOST_SupplierRemovedChanging(value);
                ReportPropertyChanging("COST_SupplierRemoved");
                _COST_SupplierRemoved = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_SupplierRemoved");
                OnCOST_SupplierRemovedChanged();
            }
        }
        private global::System.String _COST_SupplierRemoved;
        partial void OnCOST_SupplierRemovedChanging(global::System.String value);
        partial void OnCOST_SupplierRemovedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_RemoveNote
        {
            get
            {
                return _COST_RemoveNote;
            }
            // Nullable string, stored verbatim.
            set
            {
                OnCOST_RemoveNoteChanging(value);
                ReportPropertyChanging("COST_RemoveNote");
                _COST_RemoveNote = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_RemoveNote");
                OnCOST_RemoveNoteChanged();
            }
        }
        private global::System.String _COST_RemoveNote;
        partial void OnCOST_RemoveNoteChanging(global::System.String value);
        partial void OnCOST_RemoveNoteChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_RemoveDate
        {
            get
            {
                return _COST_RemoveDate;
            }
            // Nullable DateTime, stored as given.
            set
            {
                OnCOST_RemoveDateChanging(value);
                ReportPropertyChanging("COST_RemoveDate");
                _COST_RemoveDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_RemoveDate");
                OnCOST_RemoveDateChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_RemoveDate;
        partial void OnCOST_RemoveDateChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_RemoveDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_RemoveQuantity
        {
            get
            {
                return _COST_RemoveQuantity;
            }
            // Nullable decimal, stored as given. Subtracting it from another nullable quantity
            // yields null if either side is null.
            set
            {
                OnCOST_RemoveQuantityChanging(value);
                ReportPropertyChanging("COST_RemoveQuantity");
                _COST_RemoveQuantity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_RemoveQuantity");
                OnCOST_RemoveQuantityChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_RemoveQuantity;
        partial void OnCOST_RemoveQuantityChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_RemoveQuantityChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> COST_OnStock
        {
            get
            {
                return _COST_OnStock;
            }
            // Nullable Int32, not a decimal, so fractional amounts cannot be held. Assigning from
            // a decimal requires an explicit cast by the caller, which truncates.
            set
            {
                OnCOST_OnStockChanging(value);
                ReportPropertyChanging("COST_OnStock");
                _COST_OnStock = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_OnStock");
                OnCOST_OnStockChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _COST_OnStock;
        partial void OnCOST_OnStockChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnCOST_OnStockChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_LastUsed
        {
            get
            {
                return _COST_LastUsed;
            }
            // Nullable DateTime, stored as given. Nothing in this class updates it automatically
            // on access or save.
            set
            {
                OnCOST_LastUsedChanging(value);
                ReportPropertyChanging("COST_LastUsed");
                _COST_LastUsed = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_LastUsed");
                OnCOST_LastUsedChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_LastUsed;
        partial void OnCOST_LastUsedChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_LastUsedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_OrderDate
        {
            get
            {
                return _COST_OrderDate;
            }
            // Nullable DateTime, stored as given.
            set
            {
                OnCOST_OrderDateChanging(value);
                ReportPropertyChanging("COST_OrderDate");
                _COST_OrderDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_OrderDate");
                OnCOST_OrderDateChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_OrderDate;
        partial void OnCOST_OrderDateChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_OrderDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> COST_Equipment_REF
        {
            get
            {
                return _COST_Equipment_REF;
            }
            // Nullable Guid id of another row, held only as a scalar with no navigation property.
            // Null means none.
            set
            {
                OnCOST_Equipment_REFChanging(value);
                ReportPropertyChanging("COST_Equipment_REF");
                _COST_Equipment_REF = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_Equipment_REF");
                OnCOST_Equipment_REFChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _COST_Equipment_REF;
        partial void OnCOST_Equipment_REFChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnCOST_Equipment_REFChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> COST_Operator_REF
        {
            get
            {
                return _COST_Operator_REF;
            }
            // Nullable Guid id with the same scalar-only handling as COST_Equipment_REF.
            set
            {
                OnCOST_Operator_REFChanging(value);
                ReportPropertyChanging("COST_Operator_REF");
                _COST_Operator_REF = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_Operator_REF");
                OnCOST_Operator_REFChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _COST_Operator_REF;
        partial void OnCOST_Operator_REFChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnCOST_Operator_REFChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Memo
        {
            get
            {
                return _COST_Memo;
            }
            // Nullable string for free text. It is stored in full with no client-side length
            // limit.
            set
            {
                OnCOST_MemoChanging(value);
                ReportPropertyChanging("COST_Memo");
                _COST_Memo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COST_Memo");
                OnCOST_MemoChanged();
            }
        }
        private global::System.String _COST_Memo;
        partial void OnCOST_MemoChanging(global::System.String value);
        partial void OnCOST_MemoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_PotLifeStart
        {
            get
            {
                return _COST_PotLifeStart;
            }
            // Nullable DateTime. Together with COST_PotLifeEnd it forms a start and end pair, but
            // the setters do not check that start precedes end.
            set
            {
                OnCOST_PotLifeStartChanging(value);
                ReportPropertyChanging("COST_PotLifeStart");
                _COST_PotLifeStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_PotLifeStart");
                OnCOST_PotLifeStartChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_PotLifeStart;
        partial void OnCOST_PotLifeStartChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_PotLifeStartChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_PotLifeEnd
        {
            get
            {
                return _COST_PotLifeEnd;
            }
            // Nullable DateTime end value. A duration from the pair is COST_PotLifeEnd -
            // COST_PotLifeStart, a TimeSpan? that is null when either is null. For example, 10:00
            // to 10:45 gives 45 minutes.
            set
            {
                OnCOST_PotLifeEndChanging(value);
                ReportPropertyChanging("COST_PotLifeEnd");
                _COST_PotLifeEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_PotLifeEnd");
                OnCOST_PotLifeEndChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_PotLifeEnd;
        partial void OnCOST_PotLifeEndChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_PotLifeEndChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_MixTimeStart
        {
            get
            {
                return _COST_MixTimeStart;
            }
            // Nullable DateTime start value, with no link to the decimal COST_MixTimeIs.
            set
            {
                OnCOST_MixTimeStartChanging(value);
                ReportPropertyChanging("COST_MixTimeStart");
                _COST_MixTimeStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_MixTimeStart");
                OnCOST_MixTimeStartChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_MixTimeStart;
        partial void OnCOST_MixTimeStartChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_MixTimeStartChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_MixTimeEnd
        {
            get
            {
                return _COST_MixTimeEnd;
            }
            // Nullable DateTime end value, stored independently of COST_MixTimeStart.
            set
            {
                OnCOST_MixTimeEndChanging(value);
                ReportPropertyChanging("COST_MixTimeEnd");
                _COST_MixTimeEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_MixTimeEnd");
                OnCOST_MixTimeEndChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_MixTimeEnd;
        partial void OnCOST_MixTimeEndChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_MixTimeEndChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_ProcTimeStart
        {
            get
            {
                return _COST_ProcTimeStart;
            }
            // Nullable DateTime start value, unrelated in code to the string COST_ProcTimeIs.
            set
            {
                OnCOST_ProcTimeStartChanging(value);
                ReportPropertyChanging("COST_ProcTimeStart");
                _COST_ProcTimeStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_ProcTimeStart");
                OnCOST_ProcTimeStartChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_ProcTimeStart;
        partial void OnCOST_ProcTimeStartChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_ProcTimeStartChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_ProcTimeEnd
        {
            get
            {
                return _COST_ProcTimeEnd;
            }
            // Nullable DateTime end value, stored as given.
            set
            {
                OnCOST_ProcTimeEndChanging(value);
                ReportPropertyChanging("COST_ProcTimeEnd");
                _COST_ProcTimeEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_ProcTimeEnd");
                OnCOST_ProcTimeEndChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_ProcTimeEnd;
        partial void OnCOST_ProcTimeEndChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_ProcTimeEndChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_HardenTimeStart
        {
            get
            {
                return _COST_HardenTimeStart;
            }
            // Nullable DateTime start value, stored as given.
            set
            {
                OnCOST_HardenTimeStartChanging(value);
                ReportPropertyChanging("COST_HardenTimeStart");
                _COST_HardenTimeStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_HardenTimeStart");
                OnCOST_HardenTimeStartChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_HardenTimeStart;
        partial void OnCOST_HardenTimeStartChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_HardenTimeStartChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_HardenTimeEnd
        {
            get
            {
                return _COST_HardenTimeEnd;
            }
            // Nullable DateTime end value, stored as given.
            set
            {
                OnCOST_HardenTimeEndChanging(value);
                ReportPropertyChanging("COST_HardenTimeEnd");
                _COST_HardenTimeEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_HardenTimeEnd");
                OnCOST_HardenTimeEndChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_HardenTimeEnd;
        partial void OnCOST_HardenTimeEndChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_HardenTimeEndChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_HeatingTimeStart
        {
            get
            {
                return _COST_HeatingTimeStart;
            }
            // Nullable DateTime start value, with the properly spelled Start.
            set
            {
                OnCOST_HeatingTimeStartChanging(value);
                ReportPropertyChanging("COST_HeatingTimeStart");
                _COST_HeatingTimeStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_HeatingTimeStart");
                OnCOST_HeatingTimeStartChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_HeatingTimeStart;
        partial void OnCOST_HeatingTimeStartChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_HeatingTimeStartChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_HeatingTimneEnd
        {
            get
            {
                return _COST_HeatingTimneEnd;
            }
            // Nullable DateTime end value named COST_HeatingTimneEnd, with the extra n. The
            // tracker string uses the same spelling, so code pairing it with COST_HeatingTimeStart
            // must use this exact name.
            set
            {
                OnCOST_HeatingTimneEndChanging(value);
                ReportPropertyChanging("COST_HeatingTimneEnd");
                _COST_HeatingTimneEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_HeatingTimneEnd");
                OnCOST_HeatingTimneEndChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_HeatingTimneEnd;
        partial void OnCOST_HeatingTimneEndChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_HeatingTimneEndChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_SiteTimeStart
        {
            get
            {
                return _COST_SiteTimeStart;
            }
            // Nullable DateTime start value, stored as given.
            set
            {
                OnCOST_SiteTimeStartChanging(value);
                ReportPropertyChanging("COST_SiteTimeStart");
                _COST_SiteTimeStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_SiteTimeStart");
                OnCOST_SiteTimeStartChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_SiteTimeStart;
        partial void OnCOST_SiteTimeStartChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_SiteTimeStartChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_SiteTimeEnd
        {
            get
            {
                return _COST_SiteTimeEnd;
            }
            // Nullable DateTime end value, stored as given, independently of COST_SiteTimeStart.
            set
            {
                OnCOST_SiteTimeEndChanging(value);
                ReportPropertyChanging("COST_SiteTimeEnd");
                _COST_SiteTimeEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_SiteTimeEnd");
                OnCOST_SiteTimeEndChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_SiteTimeEnd;
        partial void OnCOST_SiteTimeEndChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_SiteTimeEndChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> COST_Control
        {
            get
            {
                return _COST_Control;
            }
            // Every V_COST_ flag setter below writes through this setter. Changing one flag
            // therefore runs these hooks and raises PropertyChanging and PropertyChanged for
            // "COST_Control", not for the flag's own name.
            set
            {
                OnCOST_ControlChanging(value);
                ReportPropertyChanging("COST_Control");
                _COST_Control = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_Control");
                OnCOST_ControlChanged();
            }
        }
        /// <summary>
        /// A nullable 64-bit integer that stores the packed flags read by the V_COST_ properties,
        /// which use bit positions 1 to 19. It is also a mapped column, so writing it directly
        /// replaces all flags at once.
        /// </summary>
        private global::System.Nullable<global::System.Int64> _COST_Control;
        partial void OnCOST_ControlChanging(global::System.Nullable<global::System.Int64> value);
        partial void OnCOST_ControlChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> COST_SortOrder
        {
            get
            {
                return _COST_SortOrder;
            }
            // Nullable Int32. Nothing in this class assigns or renumbers it, so ordering is
            // whatever callers write.
            set
            {
                OnCOST_SortOrderChanging(value);
                ReportPropertyChanging("COST_SortOrder");
                _COST_SortOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_SortOrder");
                OnCOST_SortOrderChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _COST_SortOrder;
        partial void OnCOST_SortOrderChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnCOST_SortOrderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> COST_SysData
        {
            get
            {
                return _COST_SysData;
            }
            // Nullable decimal, stored as given with the standard setter sequence.
            set
            {
                OnCOST_SysDataChanging(value);
                ReportPropertyChanging("COST_SysData");
                _COST_SysData = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_SysData");
                OnCOST_SysDataChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COST_SysData;
        partial void OnCOST_SysDataChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOST_SysDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_Deleted
        {
            get
            {
                return _COST_Deleted;
            }
            // Nullable DateTime. No query or getter in this class filters on it, so objects with a
            // value here are loaded and returned like any other.
            set
            {
                OnCOST_DeletedChanging(value);
                ReportPropertyChanging("COST_Deleted");
                _COST_Deleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_Deleted");
                OnCOST_DeletedChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_Deleted;
        partial void OnCOST_DeletedChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_DeletedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> COST_TimeStamp
        {
            get
            {
                return _COST_TimeStamp;
            }
            // Also written through the TimeStamp alias below. Both routes end in this setter, so
            // the notifications always carry the name "COST_TimeStamp".
            set
            {
                OnCOST_TimeStampChanging(value);
                ReportPropertyChanging("COST_TimeStamp");
                _COST_TimeStamp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COST_TimeStamp");
                OnCOST_TimeStampChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COST_TimeStamp;
        partial void OnCOST_TimeStampChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOST_TimeStampChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBREPCOST_JOBREPPOS", "JOBREPPOS")]
        public TORLATIX.ValvaRia.Data.EF.JOBREPPOS JOBREPPOS
        {
            // The XmlIgnore and SoapIgnore attributes keep the XML and SOAP serializers from
            // following this link, while DataMember keeps it for DataContract serialization.
            // IsReference=true on the class lets that serializer handle the cycle back from
            // JOBREPPOS.
            get
            {
                // Looks up the reference end by relationship name and role, then returns its
                // Value. Whether Value is already filled or gets loaded on access depends on what
                // the context has loaded and its lazy-loading setting, not on this getter.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TORLATIX.ValvaRia.Data.EF.JOBREPPOS>("WCUSERModel.FK_JOBREPCOST_JOBREPPOS", "JOBREPPOS").Value;
            }
            // Assigning Value changes the relationship through the relationship manager, so the
            // tracker records it. Assigning null clears the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TORLATIX.ValvaRia.Data.EF.JOBREPPOS>("WCUSERModel.FK_JOBREPCOST_JOBREPPOS", "JOBREPPOS").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<TORLATIX.ValvaRia.Data.EF.JOBREPPOS> JOBREPPOSReference
        {
            // Returns the EntityReference object itself rather than the related entity. Callers
            // use it to call Load or check IsLoaded explicitly. BrowsableAttribute(false) hides it
            // from property grids.
            get
            {
                // Uses the same relationship and role strings as the JOBREPPOS property. Both
                // properties therefore operate on the same reference end, and a change through one
                // is visible through the other.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TORLATIX.ValvaRia.Data.EF.JOBREPPOS>("WCUSERModel.FK_JOBREPCOST_JOBREPPOS", "JOBREPPOS");
            }
            // The setter exists so DataContract deserialization can hand over a serialized
            // reference object. InitializeRelatedReference connects that object to this entity's
            // relationship manager.
            set
            {
                // A null value is skipped entirely rather than clearing anything. Assigning null
                // to JOBREPPOSReference therefore leaves the existing reference in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TORLATIX.ValvaRia.Data.EF.JOBREPPOS>("WCUSERModel.FK_JOBREPCOST_JOBREPPOS", "JOBREPPOS", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Exposes bit position 1 of COST_Control as a bool?. It is not a DataMember and has no Edm
        /// attribute, so it is neither mapped nor serialized on its own. It persists only through
        /// COST_Control.
        /// </summary>
        public bool? V_COST_DoMillCut
        {
            // CoreLib.BitTest receives the nullable COST_Control and the bit position. How it
            // numbers bits and what it returns for a null COST_Control is defined there.
            get { return (CoreLib.BitTest(COST_Control, 1)); }
            // Reads the current COST_Control, lets CoreLib.BitCopy put the value into bit 1, and
            // writes the result back through the COST_Control setter. Other flags keep their
            // values as far as BitCopy leaves the other bits untouched.
            set { COST_Control = CoreLib.BitCopy(COST_Control, 1, value); }
        }

        /// <summary>
        /// Bit position 2 of COST_Control. Setting two flags one after the other keeps both,
        /// because each setter starts from the COST_Control value the previous one wrote.
        /// </summary>
        public bool? V_COST_GWEntry
        {
            // Getter for position 2. It costs one field read plus the CoreLib call, with no
            // tracker activity.
            get { return (CoreLib.BitTest(COST_Control, 2)); }
            // Each flag assignment is a full write to COST_Control. Setting several flags in a row
            // therefore reports several COST_Control changes to the tracker, one per flag.
            set { COST_Control = CoreLib.BitCopy(COST_Control, 2, value); }
        }

        /// <summary>
        /// Bit position 3 of COST_Control, handled exactly like the other flags.
        /// </summary>
        public bool? V_COST_PackingOK
        {
            get { return (CoreLib.BitTest(COST_Control, 3)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 3, value); }
        }

        /// <summary>
        /// Bit position 4 of COST_Control.
        /// </summary>
        public bool? V_COST_PrepareSoil
        {
            get { return (CoreLib.BitTest(COST_Control, 4)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 4, value); }
        }

        /// <summary>
        /// Bit position 5 of COST_Control.
        /// </summary>
        public bool? V_COST_ManufacturerResin
        {
            get { return (CoreLib.BitTest(COST_Control, 5)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 5, value); }
        }

        /// <summary>
        /// Bit position 6 of COST_Control.
        /// </summary>
        public bool? V_COST_DoUVCheck
        {
            get { return (CoreLib.BitTest(COST_Control, 6)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 6, value); }
        }

        /// <summary>
        /// Bit position 7 of COST_Control.
        /// </summary>
        public bool? V_COST_Calibration
        {
            get { return (CoreLib.BitTest(COST_Control, 7)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 7, value); }
        }

        /// <summary>
        /// Bit position 8 of COST_Control.
        /// </summary>
        public bool? V_COST_DisposeCondensate
        {
            get { return (CoreLib.BitTest(COST_Control, 8)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 8, value); }
        }

        /// <summary>
        /// Bit position 9 of COST_Control.
        /// </summary>
        public bool? V_COST_VisualInspection
        {
            get { return (CoreLib.BitTest(COST_Control, 9)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 9, value); }
        }

        /// <summary>
        /// Bit position 10 of COST_Control.
        /// </summary>
        public bool? V_COST_FixPoints
        {
            get { return (CoreLib.BitTest(COST_Control, 10)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 10, value); }
        }

        /// <summary>
        /// Bit position 11 of COST_Control.
        /// </summary>
        public bool? V_COST_PackageIntact
        {
            get { return (CoreLib.BitTest(COST_Control, 11)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 11, value); }
        }

        /// <summary>
        /// Bit position 12 of COST_Control.
        /// </summary>
        public bool? V_COST_RepairDefects
        {
            get { return (CoreLib.BitTest(COST_Control, 12)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 12, value); }
        }

        /// <summary>
        /// Bit position 13 of COST_Control.
        /// </summary>
        public bool? V_COST_RepairCorrosion
        {
            get { return (CoreLib.BitTest(COST_Control, 13)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 13, value); }
        }

        /// <summary>
        /// Bit position 14 of COST_Control.
        /// </summary>
        public bool? V_COST_WaterSaturation
        {
            get { return (CoreLib.BitTest(COST_Control, 14)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 14, value); }
        }

        /// <summary>
        /// Bit position 15 of COST_Control.
        /// </summary>
        public bool? V_COST_BondingBridge
        {
            get { return (CoreLib.BitTest(COST_Control, 15)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 15, value); }
        }

        /// <summary>
        /// Bit position 16 of COST_Control.
        /// </summary>
        public bool? V_COST_LightBackgnd
        {
            get { return (CoreLib.BitTest(COST_Control, 16)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 16, value); }
        }

        /// <summary>
        /// Bit position 17 of COST_Control.
        /// </summary>
        public bool? V_COST_DoAfterCare
        {
            get { return (CoreLib.BitTest(COST_Control, 17)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 17, value); }
        }

        /// <summary>
        /// Bit position 18 of COST_Control.
        /// </summary>
        public bool? V_COST_TensileStrength
        {
            get { return (CoreLib.BitTest(COST_Control, 18)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 18, value); }
        }

        /// <summary>
        /// Bit position 19 of COST_Control, the highest position used here. The positions in
        /// between are all used (1 to 19), so a new flag must take a position outside that range to
        /// avoid overlapping an existing one.
        /// </summary>
        public bool? V_COST_DoGrinding
        {
            get { return (CoreLib.BitTest(COST_Control, 19)); }
            set { COST_Control = CoreLib.BitCopy(COST_Control, 19, value); }
        }

        /// <summary>
        /// Timestamp
        /// </summary>
        public Nullable<DateTime> TimeStamp
        {
            // Alias with no storage of its own. It reads COST_TimeStamp, so both names always
            // return the same value.
            get { return COST_TimeStamp; }
            // Writes through the COST_TimeStamp setter. Hooks and tracker notifications therefore
            // fire under "COST_TimeStamp", and a listener waiting for a "TimeStamp" change is not
            // notified.
            set { COST_TimeStamp = value; }
        }
    }
}
