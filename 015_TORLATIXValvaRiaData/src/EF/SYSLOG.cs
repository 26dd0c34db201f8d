/*
 * Defines an Entity Framework ObjectContext-style entity for the SYSLOG type in the WCSYSModel
 * conceptual model. It holds one key Guid, several optional Guid references, and text, integer,
 * decimal and date fields. Each property setter wraps its write between ReportPropertyChanging and
 * ReportPropertyChanged, which is how the owning context's change tracker learns which columns to
 * send on the next SaveChanges. CreateSYSLOG builds an instance with the only two non-nullable
 * properties set, and every other property stays null until assigned. Only L_Type among the
 * strings rejects null, and only L_PK skips notification when the value is unchanged.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// EdmEntityTypeAttribute's NamespaceName and Name must match the entity type in the model
    /// metadata, or the context cannot map this class. DataContract with IsReference=true makes the
    /// serializer write repeated objects as references, so shared or cyclic graphs round-trip
    /// without duplication. Serializable allows the field values to be serialized with the binary
    /// formatter.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="SYSLOG")]
    [DataContractAttribute(IsReference=true)]
    public class SYSLOG : EntityObject
    {
        /// <summary>
        /// Builds a new, detached entity and sets exactly the two properties the model declares
        /// non-nullable. Both go through the public setters, so a null l_Type throws here inside
        /// SetValidValue, not later at save time. For example, CreateSYSLOG(Guid.NewGuid(), "X")
        /// returns an object with L_PK and L_Type set and all nullable fields null. It must still
        /// be added to a context before it is inserted.
        /// </summary>
        public static SYSLOG CreateSYSLOG(global::System.Guid l_PK, global::System.String l_Type)
        {
            SYSLOG sYSLOG = new SYSLOG();
            sYSLOG.L_PK = l_PK;
            sYSLOG.L_Type = l_Type;
            return sYSLOG;
        }
        /// <summary>
        /// Backing field for the entity key; because Guid is a value type it holds Guid.Empty until
        /// assigned.
        /// </summary>
        private System.Guid _L_PK;
        /// <summary>
        /// EntityKeyProperty=true makes this the value EF uses to build the object's EntityKey, so
        /// two objects with the same L_PK cannot both be tracked in one context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public System.Guid L_PK
        {
            get
            {
                return this._L_PK;
            }
            set
            {
                // This equality check is what keeps the key assignable. Once the object is
                // attached, ReportPropertyChanging on a key property throws, so assigning the Guid
                // it already has must do nothing rather than fail.
                if (this._L_PK != value)
                {
                    this.ReportPropertyChanging("L_PK");
                    // For a Guid, SetValidValue returns the value unchanged; null checks only
                    // apply in the string overloads.
                    this._L_PK = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("L_PK");
                }
            }
        }
        /// <summary>
        /// The four _REF Guids are nullable columns: null means no value is stored, and nothing in
        /// this class checks that a non-null Guid matches any row.
        /// </summary>
        private Nullable<System.Guid> _L_Database_REF;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.Guid> L_Database_REF
        {
            get
            {
                return this._L_Database_REF;
            }
            set
            {
                // Unlike L_PK, there is no equality check here. Assigning the same value still
                // reports a change, so the tracker marks this column modified and includes it in
                // the update.
                this.ReportPropertyChanging("L_Database_REF");
                this._L_Database_REF = StructuralObject.SetValidValue(value);
                // Changing is reported before the field is written and Changed after it, so the
                // state manager can capture the original value first. A write that skipped this
                // pair would not be seen by change tracking.
                this.ReportPropertyChanged("L_Database_REF");
            }
        }
        private Nullable<System.Guid> _L_TableDir_REF;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.Guid> L_TableDir_REF
        {
            get
            {
                return this._L_TableDir_REF;
            }
            set
            {
                this.ReportPropertyChanging("L_TableDir_REF");
                this._L_TableDir_REF = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_TableDir_REF");
            }
        }
        private Nullable<System.Guid> _L_Record_REF;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.Guid> L_Record_REF
        {
            get
            {
                return this._L_Record_REF;
            }
            set
            {
                this.ReportPropertyChanging("L_Record_REF");
                this._L_Record_REF = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Record_REF");
            }
        }
        private Nullable<System.Guid> _L_Reference_REF;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.Guid> L_Reference_REF
        {
            get
            {
                return this._L_Reference_REF;
            }
            set
            {
                this.ReportPropertyChanging("L_Reference_REF");
                this._L_Reference_REF = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Reference_REF");
            }
        }
        /// <summary>
        /// SetValidValue(value, true) accepts null for this string, so assigning null stores NULL;
        /// it neither trims nor checks length.
        /// </summary>
        private string _L_Key;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Key
        {
            get
            {
                return this._L_Key;
            }
            set
            {
                this.ReportPropertyChanging("L_Key");
                this._L_Key = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Key");
            }
        }
        private string _L_Type;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string L_Type
        {
            get
            {
                return this._L_Type;
            }
            set
            {
                this.ReportPropertyChanging("L_Type");
                // Passing false makes SetValidValue throw a ConstraintException on a null value
                // before the field is assigned. This keeps the non-nullable L_Type from holding
                // null in memory.
                this._L_Type = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("L_Type");
            }
        }
        private string _L_Status;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Status
        {
            get
            {
                return this._L_Status;
            }
            set
            {
                this.ReportPropertyChanging("L_Status");
                // Null is accepted here, as for every string property in this class except L_Type.
                this._L_Status = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Status");
            }
        }
        /// <summary>
        /// SetValidValue returns the DateTime as given, so any time-zone handling is left to the
        /// caller.
        /// </summary>
        private Nullable<System.DateTime> _L_DateTime;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> L_DateTime
        {
            get
            {
                return this._L_DateTime;
            }
            set
            {
                this.ReportPropertyChanging("L_DateTime");
                this._L_DateTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_DateTime");
            }
        }
        private string _L_User;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_User
        {
            get
            {
                return this._L_User;
            }
            set
            {
                this.ReportPropertyChanging("L_User");
                // Same pattern as the other optional strings: null or any text is stored as
                // passed.
                this._L_User = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_User");
            }
        }
        private string _L_Workstation;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Workstation
        {
            get
            {
                return this._L_Workstation;
            }
            set
            {
                this.ReportPropertyChanging("L_Workstation");
                this._L_Workstation = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Workstation");
            }
        }
        private string _L_Appendix;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Appendix
        {
            get
            {
                return this._L_Appendix;
            }
            set
            {
                this.ReportPropertyChanging("L_Appendix");
                this._L_Appendix = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Appendix");
            }
        }
        private string _L_Version;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Version
        {
            get
            {
                return this._L_Version;
            }
            set
            {
                this.ReportPropertyChanging("L_Version");
                this._L_Version = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Version");
            }
        }
        /// <summary>
        /// Separate from the L_PK key: this nullable Guid carries no EntityKeyProperty flag, so it
        /// may repeat across rows or stay null.
        /// </summary>
        private Nullable<System.Guid> _L_GUID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.Guid> L_GUID
        {
            get
            {
                return this._L_GUID;
            }
            set
            {
                this.ReportPropertyChanging("L_GUID");
                this._L_GUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_GUID");
            }
        }
        /// <summary>
        /// L_Count, L_Start, L_Max and L_Step are independent nullable ints. No setter compares one
        /// with another, so any int or null is accepted, for example L_Start 10 with L_Max 5.
        /// </summary>
        private Nullable<int> _L_Count;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> L_Count
        {
            get
            {
                return this._L_Count;
            }
            set
            {
                this.ReportPropertyChanging("L_Count");
                this._L_Count = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Count");
            }
        }
        private Nullable<int> _L_Start;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> L_Start
        {
            get
            {
                return this._L_Start;
            }
            set
            {
                this.ReportPropertyChanging("L_Start");
                this._L_Start = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Start");
            }
        }
        private Nullable<int> _L_Max;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> L_Max
        {
            get
            {
                return this._L_Max;
            }
            set
            {
                this.ReportPropertyChanging("L_Max");
                this._L_Max = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Max");
            }
        }
        private Nullable<int> _L_Step;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> L_Step
        {
            get
            {
                return this._L_Step;
            }
            set
            {
                this.ReportPropertyChanging("L_Step");
                this._L_Step = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Step");
            }
        }
        private string _L_Result;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Result
        {
            get
            {
                return this._L_Result;
            }
            set
            {
                this.ReportPropertyChanging("L_Result");
                // Nullable string; the setter reports a change on every assignment, even when the
                // text is the same.
                this._L_Result = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Result");
            }
        }
        private string _L_Memo;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Memo
        {
            get
            {
                return this._L_Memo;
            }
            set
            {
                this.ReportPropertyChanging("L_Memo");
                this._L_Memo = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Memo");
            }
        }
        /// <summary>
        /// Null is allowed; where rows without a value fall in an ordering depends on the query,
        /// not on this class.
        /// </summary>
        private Nullable<int> _L_SortOrder;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> L_SortOrder
        {
            get
            {
                return this._L_SortOrder;
            }
            set
            {
                this.ReportPropertyChanging("L_SortOrder");
                this._L_SortOrder = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_SortOrder");
            }
        }
        /// <summary>
        /// Nullable decimal with no scale or precision check in this setter. Any rounding or
        /// overflow happens when the value is written to the database column.
        /// </summary>
        private Nullable<decimal> _L_SysData;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> L_SysData
        {
            get
            {
                return this._L_SysData;
            }
            set
            {
                this.ReportPropertyChanging("L_SysData");
                this._L_SysData = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_SysData");
            }
        }
        /// <summary>
        /// Another optional date. This class gives no meaning to null or non-null here, and
        /// assigning it does not remove the row.
        /// </summary>
        private Nullable<System.DateTime> _L_Deleted;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> L_Deleted
        {
            get
            {
                return this._L_Deleted;
            }
            set
            {
                this.ReportPropertyChanging("L_Deleted");
                this._L_Deleted = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Deleted");
            }
        }
        /// <summary>
        /// The setter writes this like any other field, so nothing in this class refreshes it
        /// automatically; it changes only when code assigns it.
        /// </summary>
        private Nullable<System.DateTime> _L_TimeStamp;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> L_TimeStamp
        {
            get
            {
                return this._L_TimeStamp;
            }
            set
            {
                this.ReportPropertyChanging("L_TimeStamp");
                this._L_TimeStamp = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_TimeStamp");
            }
        }
    }
}
