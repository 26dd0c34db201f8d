// Entity Framework entity class of the WCSYS model (table VXCFG), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="VXCFG")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VXCFG : EntityObject
    {
        /// <summary>
        /// Every property of VXCFG except CFG_KeySortOrder, CFG_PK and CFG_TimeStamp is a nullable
        /// string like this one. Values are stored as text, and this class does not parse or
        /// validate them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_AddDefaults
        {
            get { return _CFG_AddDefaults; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_AddDefaults");
                    // The true argument lets null through; passing false would make SetValidValue
                    // throw a ConstraintException for null.
                    _CFG_AddDefaults = StructuralObject.SetValidValue(value, true, "CFG_AddDefaults");
                    ReportPropertyChanged("CFG_AddDefaults");
                }
            }
        }
        private global::System.String _CFG_AddDefaults;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_AddDropStmnt
        {
            // Holds null until assigned or loaded from the store.
            get { return _CFG_AddDropStmnt; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_AddDropStmnt");
                    // The changing report comes before the write so the tracker keeps the prior
                    // text as the original value.
                    _CFG_AddDropStmnt = StructuralObject.SetValidValue(value, true, "CFG_AddDropStmnt");
                    ReportPropertyChanged("CFG_AddDropStmnt");
                }
            }
        }
        private global::System.String _CFG_AddDropStmnt;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_AddFieldCmnt
        {
            // Any string is accepted; no set of allowed values is enforced here.
            get { return _CFG_AddFieldCmnt; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_AddFieldCmnt");
                    // The name passed to the reports must match the EDM property name exactly, or
                    // change tracking for this property fails.
                    _CFG_AddFieldCmnt = StructuralObject.SetValidValue(value, true, "CFG_AddFieldCmnt");
                    ReportPropertyChanged("CFG_AddFieldCmnt");
                }
            }
        }
        private global::System.String _CFG_AddFieldCmnt;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_AddFKeyConstr
        {
            // A nullable string, so null and the empty string remain distinct.
            get { return _CFG_AddFKeyConstr; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_AddFKeyConstr");
                    // Every assignment is reported, even of the same text, so the property can end
                    // up marked modified without a real change.
                    _CFG_AddFKeyConstr = StructuralObject.SetValidValue(value, true, "CFG_AddFKeyConstr");
                    ReportPropertyChanged("CFG_AddFKeyConstr");
                }
            }
        }
        private global::System.String _CFG_AddFKeyConstr;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_AddGoStmnt
        {
            // The getter returns the backing field directly, with no default substituted for null.
            get { return _CFG_AddGoStmnt; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_AddGoStmnt");
                    // The value is passed through unchanged by SetValidValue.
                    _CFG_AddGoStmnt = StructuralObject.SetValidValue(value, true, "CFG_AddGoStmnt");
                    ReportPropertyChanged("CFG_AddGoStmnt");
                }
            }
        }
        private global::System.String _CFG_AddGoStmnt;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_AddPKeyConstr
        {
            // The same nullable-string pattern as the flags above; the text is not converted to
            // another type here.
            get { return _CFG_AddPKeyConstr; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_AddPKeyConstr");
                    // Changing and changed reports bracket the write, in that order.
                    _CFG_AddPKeyConstr = StructuralObject.SetValidValue(value, true, "CFG_AddPKeyConstr");
                    ReportPropertyChanged("CFG_AddPKeyConstr");
                }
            }
        }
        private global::System.String _CFG_AddPKeyConstr;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_AddTableCmnt
        {
            // Null unless assigned or materialized from the store.
            get { return _CFG_AddTableCmnt; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_AddTableCmnt");
                    // The assigned string is stored as is.
                    _CFG_AddTableCmnt = StructuralObject.SetValidValue(value, true, "CFG_AddTableCmnt");
                    ReportPropertyChanged("CFG_AddTableCmnt");
                }
            }
        }
        private global::System.String _CFG_AddTableCmnt;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_AllUpperCase
        {
            // Despite its name, this is a string; this class applies no casing rule to any
            // property.
            get { return _CFG_AllUpperCase; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_AllUpperCase");
                    // Reported on every assignment, with no comparison against the current value.
                    _CFG_AllUpperCase = StructuralObject.SetValidValue(value, true, "CFG_AllUpperCase");
                    ReportPropertyChanged("CFG_AllUpperCase");
                }
            }
        }
        private global::System.String _CFG_AllUpperCase;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_DbCollateOrder
        {
            // Stored as free text; nothing here checks it.
            get { return _CFG_DbCollateOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_DbCollateOrder");
                    // Null passes through because the nullable flag is true.
                    _CFG_DbCollateOrder = StructuralObject.SetValidValue(value, true, "CFG_DbCollateOrder");
                    ReportPropertyChanged("CFG_DbCollateOrder");
                }
            }
        }
        private global::System.String _CFG_DbCollateOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_DbOwner
        {
            // A nullable string with no content check in this class.
            get { return _CFG_DbOwner; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_DbOwner");
                    // The string is stored exactly as assigned.
                    _CFG_DbOwner = StructuralObject.SetValidValue(value, true, "CFG_DbOwner");
                    ReportPropertyChanged("CFG_DbOwner");
                }
            }
        }
        private global::System.String _CFG_DbOwner;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_DbType
        {
            // Free text, with no lookup against allowed values in this class.
            get { return _CFG_DbType; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_DbType");
                    // Each assignment raises PropertyChanging and PropertyChanged for this name.
                    _CFG_DbType = StructuralObject.SetValidValue(value, true, "CFG_DbType");
                    ReportPropertyChanged("CFG_DbType");
                }
            }
        }
        private global::System.String _CFG_DbType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_DbTypeInt
        {
            // Declared as a string despite the name; no conversion to a number takes place here.
            get { return _CFG_DbTypeInt; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_DbTypeInt");
                    // A numeric-looking value such as "3" stays the string "3".
                    _CFG_DbTypeInt = StructuralObject.SetValidValue(value, true, "CFG_DbTypeInt");
                    ReportPropertyChanged("CFG_DbTypeInt");
                }
            }
        }
        private global::System.String _CFG_DbTypeInt;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_Description
        {
            // The getter returns null when nothing is set.
            get { return _CFG_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_Description");
                    // Follows the same nullable-string rule as the other text properties.
                    _CFG_Description = StructuralObject.SetValidValue(value, true, "CFG_Description");
                    ReportPropertyChanged("CFG_Description");
                }
            }
        }
        private global::System.String _CFG_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_EncloseIdentifier
        {
            // Any text is accepted and stored unchanged.
            get { return _CFG_EncloseIdentifier; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_EncloseIdentifier");
                    // Reported even when the same value is assigned again.
                    _CFG_EncloseIdentifier = StructuralObject.SetValidValue(value, true, "CFG_EncloseIdentifier");
                    ReportPropertyChanged("CFG_EncloseIdentifier");
                }
            }
        }
        private global::System.String _CFG_EncloseIdentifier;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_FileGroup
        {
            // Null until assigned or loaded from the store.
            get { return _CFG_FileGroup; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_FileGroup");
                    // SetValidValue returns the string unchanged when the nullable flag is true.
                    _CFG_FileGroup = StructuralObject.SetValidValue(value, true, "CFG_FileGroup");
                    ReportPropertyChanged("CFG_FileGroup");
                }
            }
        }
        private global::System.String _CFG_FileGroup;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_Framework
        {
            // A plain nullable string column.
            get { return _CFG_Framework; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_Framework");
                    // Passes through without validation.
                    _CFG_Framework = StructuralObject.SetValidValue(value, true, "CFG_Framework");
                    ReportPropertyChanged("CFG_Framework");
                }
            }
        }
        private global::System.String _CFG_Framework;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_IndexClustered
        {
            // Stored as text rather than bool, so any string is accepted, including null or the
            // empty string.
            get { return _CFG_IndexClustered; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_IndexClustered");
                    // Reported on every assignment.
                    _CFG_IndexClustered = StructuralObject.SetValidValue(value, true, "CFG_IndexClustered");
                    ReportPropertyChanged("CFG_IndexClustered");
                }
            }
        }
        private global::System.String _CFG_IndexClustered;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CFG_KeySortOrder
        {
            // A nullable int, so null and 0 are different values; assigning 0 over null is a
            // change.
            get { return _CFG_KeySortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_KeySortOrder");
                    // For Nullable<int>, SetValidValue has no null rule to apply and returns the
                    // value.
                    _CFG_KeySortOrder = StructuralObject.SetValidValue(value, "CFG_KeySortOrder");
                    ReportPropertyChanged("CFG_KeySortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _CFG_KeySortOrder;

        /// <summary>
        /// The entity key of VXCFG. Its place in the middle of the class has no effect; the
        /// EntityKeyProperty flag alone marks it as the key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CFG_PK
        {
            get { return _CFG_PK; }
            set
            {
                // Assigning the current key again does nothing. Without this check, the
                // ObjectContext would reject the reported key change once the entity is tracked.
                if (_CFG_PK != value)
                {
                    ReportPropertyChanging("CFG_PK");
                    // The Guid is returned unchanged by SetValidValue.
                    _CFG_PK = StructuralObject.SetValidValue(value, "CFG_PK");
                    ReportPropertyChanged("CFG_PK");
                }
            }
        }
        private global::System.Guid _CFG_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_PKeyClustered
        {
            // Text, not a bool, so the stored value is whatever string was assigned.
            get { return _CFG_PKeyClustered; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_PKeyClustered");
                    // Reported on every assignment, even of identical text.
                    _CFG_PKeyClustered = StructuralObject.SetValidValue(value, true, "CFG_PKeyClustered");
                    ReportPropertyChanged("CFG_PKeyClustered");
                }
            }
        }
        private global::System.String _CFG_PKeyClustered;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_RecordIdIdentity
        {
            // A nullable string; null passes through.
            get { return _CFG_RecordIdIdentity; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_RecordIdIdentity");
                    // No check is made that the text describes a valid setting.
                    _CFG_RecordIdIdentity = StructuralObject.SetValidValue(value, true, "CFG_RecordIdIdentity");
                    ReportPropertyChanged("CFG_RecordIdIdentity");
                }
            }
        }
        private global::System.String _CFG_RecordIdIdentity;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_RecordIdType
        {
            // Holds null until assigned or loaded from the store.
            get { return _CFG_RecordIdType; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_RecordIdType");
                    // The string is stored exactly as given.
                    _CFG_RecordIdType = StructuralObject.SetValidValue(value, true, "CFG_RecordIdType");
                    ReportPropertyChanged("CFG_RecordIdType");
                }
            }
        }
        private global::System.String _CFG_RecordIdType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_Supported
        {
            // Free text with no allowed-value check in this class.
            get { return _CFG_Supported; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_Supported");
                    // Changing is reported before the write and changed after it.
                    _CFG_Supported = StructuralObject.SetValidValue(value, true, "CFG_Supported");
                    ReportPropertyChanged("CFG_Supported");
                }
            }
        }
        private global::System.String _CFG_Supported;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CFG_TextFileGroup
        {
            // A nullable string stored as is.
            get { return _CFG_TextFileGroup; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_TextFileGroup");
                    // Reported even when the same value is assigned again.
                    _CFG_TextFileGroup = StructuralObject.SetValidValue(value, true, "CFG_TextFileGroup");
                    ReportPropertyChanged("CFG_TextFileGroup");
                }
            }
        }
        private global::System.String _CFG_TextFileGroup;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CFG_TimeStamp
        {
            // A plain nullable DateTime, null when not set.
            get { return _CFG_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CFG_TimeStamp");
                    // This class never sets the timestamp itself; it changes only through this
                    // setter or a load from the store.
                    _CFG_TimeStamp = StructuralObject.SetValidValue(value, "CFG_TimeStamp");
                    ReportPropertyChanged("CFG_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _CFG_TimeStamp;
    }
}
