/*
 * Defines an Entity Framework entity class, based on EntityObject, for the CATLOG type in the
 * WCCATModel conceptual model. Each column is stored in a private backing field. Each property's
 * setter wraps the assignment in ReportPropertyChanging and ReportPropertyChanged, so the change
 * tracker inherited from EntityObject sees every edit. Assigned values pass through
 * StructuralObject.SetValidValue, which enforces the declared nullability on strings. CreateCATLOG
 * fills in the two values the model requires, and TimeStamp is a second route to L_TimeStamp that
 * reuses that property's notifications.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// The EdmEntityType attribute ties this class to the conceptual type by namespace and name, so
    /// renaming either side breaks the mapping. IsReference=true makes DataContractSerializer keep
    /// object identity, so an entity reached twice in one graph is written once. Serializable
    /// allows field-based binary serialization of the same state.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="CATLOG")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class CATLOG : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Holds the entity key. It is written only through the L_PK setter, so that setter's
        /// change guard and notifications always apply.
        /// </summary>
        private global::System.Guid _L_PK;
    
        /// <summary>
        /// Builds a detached entity with the key and the one non-nullable string set; every other
        /// property keeps its default of null. For example, CreateCATLOG(id, "A") yields L_PK == id
        /// and L_Type == "A". Passing null for l_Type throws, because the L_Type setter rejects
        /// null.
        /// </summary>
        public static CATLOG CreateCATLOG(global::System.Guid l_PK, string l_Type)
        {
            return new CATLOG
            {
                L_PK = l_PK, 
                L_Type = l_Type
            };
        }
    
        /// <summary>
        /// EntityKeyProperty=true makes this the identity the object context uses to track the
        /// entity and build its EntityKey. IsNullable=false matches Guid being a non-nullable value
        /// type.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid L_PK
        {
            get
            {
                return _L_PK;
            }
            set
            {
                // Unlike every other setter in the class, this one skips the notifications when
                // the value is unchanged. Assigning the same key again therefore never reaches
                // ReportPropertyChanging. For a key member of an attached entity, that call raises
                // an exception because keys cannot be changed once tracked.
                if (_L_PK != value)
                {
                    // The changing notification must come before the field is written, so the
                    // tracker can capture the original value. Swapping this line with the
                    // assignment would make the tracker record the new value as the original.
                    this.ReportPropertyChanging("L_PK");
                    // For a Guid, SetValidValue hands the value back unchanged. The call is kept
                    // so every scalar setter follows the same validation path.
                    _L_PK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("L_PK");
                }
            }
        }

        /// <summary>
        /// Nullable Guid, so null stands for "no reference" and is stored as a database null. This
        /// setter, like all the nullable ones below, accepts null without any check.
        /// </summary>
        private System.Nullable<global::System.Guid> _L_Database_REF;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> L_Database_REF
        {
            get
            {
                return _L_Database_REF;
            }
            set
            {
                // There is no equality check here, so the tracker is notified even when the new
                // value equals the current one. Code that assigns values back in bulk can
                // therefore mark properties modified without any real change.
                this.ReportPropertyChanging("L_Database_REF");
                // SetValidValue on a nullable value type returns its argument, null included. The
                // notification pair around it is what actually matters for change tracking.
                _L_Database_REF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Database_REF");
            }
        }

        private System.Nullable<global::System.Guid> _L_TableDir_REF;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> L_TableDir_REF
        {
            get
            {
                return _L_TableDir_REF;
            }
            set
            {
                this.ReportPropertyChanging("L_TableDir_REF");
                _L_TableDir_REF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_TableDir_REF");
            }
        }

        private System.Nullable<global::System.Guid> _L_Record_REF;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> L_Record_REF
        {
            get
            {
                return _L_Record_REF;
            }
            set
            {
                this.ReportPropertyChanging("L_Record_REF");
                _L_Record_REF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Record_REF");
            }
        }

        private System.Nullable<global::System.Guid> _L_Reference_REF;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> L_Reference_REF
        {
            get
            {
                return _L_Reference_REF;
            }
            set
            {
                this.ReportPropertyChanging("L_Reference_REF");
                _L_Reference_REF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Reference_REF");
            }
        }

        /// <summary>
        /// Nullable string backing field. The model attribute on the property allows null, and the
        /// setter's validation flag matches that.
        /// </summary>
        private string _L_Key;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string L_Key
        {
            get
            {
                return _L_Key;
            }
            set
            {
                this.ReportPropertyChanging("L_Key");
                // The second argument, true, tells SetValidValue that null is allowed, so a null
                // assignment is stored as is. No length or content check happens here; any such
                // limit is left to the database.
                _L_Key = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Key");
            }
        }

        /// <summary>
        /// Backing field for the only string column that the model declares non-nullable.
        /// CreateCATLOG requires a value for it.
        /// </summary>
        private string _L_Type;

        /// <summary>
        /// IsNullable=false here must agree with the false passed to SetValidValue below. If the
        /// two disagree, validation in the class will not match the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string L_Type
        {
            get
            {
                return _L_Type;
            }
            set
            {
                this.ReportPropertyChanging("L_Type");
                // Passing false makes SetValidValue throw a ConstraintException when value is
                // null. The exception comes after ReportPropertyChanging has already run, and the
                // field keeps its old value.
                _L_Type = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("L_Type");
            }
        }

        private string _L_Status;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string L_Status
        {
            get
            {
                return _L_Status;
            }
            set
            {
                this.ReportPropertyChanging("L_Status");
                _L_Status = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Status");
            }
        }

        /// <summary>
        /// Nullable DateTime. The setter passes the value through without converting or checking
        /// its Kind, so callers decide whether it is local or UTC.
        /// </summary>
        private System.Nullable<global::System.DateTime> _L_DateTime;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> L_DateTime
        {
            get
            {
                return _L_DateTime;
            }
            set
            {
                this.ReportPropertyChanging("L_DateTime");
                // No range check is applied. A DateTime outside the range the database column
                // supports fails only when the changes are saved.
                _L_DateTime = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_DateTime");
            }
        }

        private string _L_User;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string L_User
        {
            get
            {
                return _L_User;
            }
            set
            {
                this.ReportPropertyChanging("L_User");
                _L_User = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_User");
            }
        }

        private string _L_Workstation;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string L_Workstation
        {
            get
            {
                return _L_Workstation;
            }
            set
            {
                this.ReportPropertyChanging("L_Workstation");
                _L_Workstation = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Workstation");
            }
        }

        private string _L_Appendix;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string L_Appendix
        {
            get
            {
                return _L_Appendix;
            }
            set
            {
                this.ReportPropertyChanging("L_Appendix");
                _L_Appendix = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Appendix");
            }
        }

        private string _L_Version;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string L_Version
        {
            get
            {
                return _L_Version;
            }
            set
            {
                this.ReportPropertyChanging("L_Version");
                _L_Version = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Version");
            }
        }

        /// <summary>
        /// A nullable Guid that is not the key. Unlike L_PK it is not part of the EntityKey, so it
        /// can be changed freely after the entity is attached.
        /// </summary>
        private System.Nullable<global::System.Guid> _L_GUID;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> L_GUID
        {
            get
            {
                return _L_GUID;
            }
            set
            {
                this.ReportPropertyChanging("L_GUID");
                _L_GUID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_GUID");
            }
        }

        /// <summary>
        /// Nullable int with no range validation. Negative values, zero and null are all stored as
        /// given.
        /// </summary>
        private System.Nullable<int> _L_Count;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> L_Count
        {
            get
            {
                return _L_Count;
            }
            set
            {
                this.ReportPropertyChanging("L_Count");
                _L_Count = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Count");
            }
        }

        /// <summary>
        /// L_Start, L_Max and L_Step are three separate nullable ints. The setters do not check
        /// them against each other, so a start greater than the max is stored without complaint.
        /// </summary>
        private System.Nullable<int> _L_Start;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> L_Start
        {
            get
            {
                return _L_Start;
            }
            set
            {
                this.ReportPropertyChanging("L_Start");
                _L_Start = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Start");
            }
        }

        private System.Nullable<int> _L_Max;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> L_Max
        {
            get
            {
                return _L_Max;
            }
            set
            {
                this.ReportPropertyChanging("L_Max");
                _L_Max = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Max");
            }
        }

        private System.Nullable<int> _L_Step;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> L_Step
        {
            get
            {
                return _L_Step;
            }
            set
            {
                this.ReportPropertyChanging("L_Step");
                _L_Step = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Step");
            }
        }

        /// <summary>
        /// Like the other nullable ints, this value is passed straight through SetValidValue.
        /// </summary>
        private System.Nullable<int> _L_Result;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> L_Result
        {
            get
            {
                return _L_Result;
            }
            set
            {
                this.ReportPropertyChanging("L_Result");
                _L_Result = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Result");
            }
        }

        private string _L_Memo;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string L_Memo
        {
            get
            {
                return _L_Memo;
            }
            set
            {
                this.ReportPropertyChanging("L_Memo");
                _L_Memo = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("L_Memo");
            }
        }

        /// <summary>
        /// Just a stored nullable int. The entity itself applies no ordering from it, so any
        /// sorting has to be done by queries.
        /// </summary>
        private System.Nullable<int> _L_SortOrder;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> L_SortOrder
        {
            get
            {
                return _L_SortOrder;
            }
            set
            {
                this.ReportPropertyChanging("L_SortOrder");
                _L_SortOrder = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_SortOrder");
            }
        }

        /// <summary>
        /// Nullable decimal. SetValidValue does not round it or check its scale, so precision
        /// beyond the column's definition is handled when the value is saved.
        /// </summary>
        private System.Nullable<decimal> _L_SysData;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> L_SysData
        {
            get
            {
                return _L_SysData;
            }
            set
            {
                this.ReportPropertyChanging("L_SysData");
                _L_SysData = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_SysData");
            }
        }

        /// <summary>
        /// Nullable DateTime. Setting or clearing it only changes the stored value and raises the
        /// usual notifications. The entity is not removed from the context.
        /// </summary>
        private System.Nullable<global::System.DateTime> _L_Deleted;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> L_Deleted
        {
            get
            {
                return _L_Deleted;
            }
            set
            {
                this.ReportPropertyChanging("L_Deleted");
                _L_Deleted = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_Deleted");
            }
        }

        /// <summary>
        /// This field is read and written by two properties, L_TimeStamp and the TimeStamp alias
        /// below.
        /// </summary>
        private System.Nullable<global::System.DateTime> _L_TimeStamp;

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> L_TimeStamp
        {
            get
            {
                return _L_TimeStamp;
            }
            set
            {
                this.ReportPropertyChanging("L_TimeStamp");
                _L_TimeStamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("L_TimeStamp");
            }
        }
    
        /// <summary>
        /// TimeStamp has no EdmScalarProperty or DataMember attribute. It is not mapped to a column
        /// and DataContractSerializer does not write it. Its state still travels through
        /// L_TimeStamp.
        /// </summary>
        public global::System.Nullable<global::System.DateTime> TimeStamp
        {
            get
            {
                return L_TimeStamp;
            }
            set
            {
                // Assigning through L_TimeStamp instead of the field reuses that setter's
                // notifications. Tracking therefore reports the change under the name
                // "L_TimeStamp", not "TimeStamp".
                L_TimeStamp = value;
            }
        }
    }
}
