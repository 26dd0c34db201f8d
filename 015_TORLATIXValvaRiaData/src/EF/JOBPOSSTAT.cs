/*
 * Maps one row of a job position status table onto an Entity Framework entity, with a key, a link
 * to the parent job position, a status code and optional date, text and number columns. Each
 * scalar setter wraps its field write in ReportPropertyChanging and ReportPropertyChanged, so the
 * change tracker of the base EntityObject sees the edit. Each also passes the value through
 * SetValidValue. The parent job position is reached through the relationship manager, using the
 * relationship name and role constants. JOBPOS, JOBPOSReference and a private helper all share
 * that one lookup. CreateJOBPOSSTAT fills only the three non-nullable columns.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// Status record of a job position in the WCUSER database
    /// </summary>
    [Serializable]
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPOSSTAT")]
    [DataContract(IsReference = true)]
    public class JOBPOSSTAT : EntityObject
    {
        /// <summary>
        /// Relationship name and role used for every relationship manager lookup; they must match
        /// the EdmRelationshipNavigationProperty attribute on JOBPOS, or the reference cannot be
        /// resolved.
        /// </summary>
        private const string RelationshipName = "WCUSERModel.FK_JOBPOSSTAT_JOBPOS";
        private const string JobPosRole = "JOBPOS";

        /// <summary>
        /// Backing fields hold the values between change notifications; the nullable types mirror
        /// the IsNullable flags on the matching properties.
        /// </summary>
        private Guid _JPS_PK;
        private Guid _JPS_JobPosition_FK;
        private int _JPS_Status;
        private DateTime? _JPS_Date;
        private string _JPS_Editor;
        private string _JPS_Memo;
        private int? _JPS_SortOrder;
        private decimal? _JPS_SysData;
        private DateTime? _JPS_Deleted;
        private DateTime? _JPS_TimeStamp;

        /// <summary>
        /// Creates a new status record with all required values
        /// </summary>
        public static JOBPOSSTAT CreateJOBPOSSTAT(Guid jPS_PK, Guid jPS_JobPosition_FK, int jPS_Status)
        {
            // Sets only the key, the parent key and the status, so CreateJOBPOSSTAT(a, b, 3)
            // yields JPS_Status 3 with every nullable column left null.
            JOBPOSSTAT jobPosStat = new JOBPOSSTAT();
            jobPosStat.JPS_PK = jPS_PK;
            jobPosStat.JPS_JobPosition_FK = jPS_JobPosition_FK;
            jobPosStat.JPS_Status = jPS_Status;
            return jobPosStat;
        }

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public Guid JPS_PK
        {
            get { return _JPS_PK; }
            set
            {
                // Only the key setter checks for equality, so assigning the same key raises no
                // notifications, while the other setters report a change even when the value is
                // unchanged.
                if (_JPS_PK != value)
                {
                    // Changing is reported before the field is written and Changed after it, so
                    // the tracker can record the value held before the edit.
                    ReportPropertyChanging("JPS_PK");
                    _JPS_PK = SetValidValue(value, "JPS_PK");
                    ReportPropertyChanged("JPS_PK");
                }
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public Guid JPS_JobPosition_FK
        {
            get { return _JPS_JobPosition_FK; }
            set
            {
                // Notifications fire on every assignment here, which can mark the entity modified
                // even when the value does not change.
                ReportPropertyChanging("JPS_JobPosition_FK");
                _JPS_JobPosition_FK = SetValidValue(value, "JPS_JobPosition_FK");
                ReportPropertyChanged("JPS_JobPosition_FK");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int JPS_Status
        {
            get { return _JPS_Status; }
            set
            {
                ReportPropertyChanging("JPS_Status");
                _JPS_Status = SetValidValue(value, "JPS_Status");
                ReportPropertyChanged("JPS_Status");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? JPS_Date
        {
            get { return _JPS_Date; }
            set
            {
                ReportPropertyChanging("JPS_Date");
                _JPS_Date = SetValidValue(value, "JPS_Date");
                ReportPropertyChanged("JPS_Date");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string JPS_Editor
        {
            get { return _JPS_Editor; }
            set
            {
                ReportPropertyChanging("JPS_Editor");
                // The true argument is the nullable flag, so null is accepted for this column,
                // matching IsNullable = true above.
                _JPS_Editor = SetValidValue(value, true, "JPS_Editor");
                ReportPropertyChanged("JPS_Editor");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string JPS_Memo
        {
            get { return _JPS_Memo; }
            set
            {
                ReportPropertyChanging("JPS_Memo");
                // Null is accepted for the memo as well, under the same nullable flag as the
                // editor.
                _JPS_Memo = SetValidValue(value, true, "JPS_Memo");
                ReportPropertyChanged("JPS_Memo");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? JPS_SortOrder
        {
            get { return _JPS_SortOrder; }
            set
            {
                ReportPropertyChanging("JPS_SortOrder");
                _JPS_SortOrder = SetValidValue(value, "JPS_SortOrder");
                ReportPropertyChanged("JPS_SortOrder");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? JPS_SysData
        {
            get { return _JPS_SysData; }
            set
            {
                ReportPropertyChanging("JPS_SysData");
                _JPS_SysData = SetValidValue(value, "JPS_SysData");
                ReportPropertyChanged("JPS_SysData");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? JPS_Deleted
        {
            get { return _JPS_Deleted; }
            set
            {
                ReportPropertyChanging("JPS_Deleted");
                _JPS_Deleted = SetValidValue(value, "JPS_Deleted");
                ReportPropertyChanged("JPS_Deleted");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? JPS_TimeStamp
        {
            get { return _JPS_TimeStamp; }
            set
            {
                ReportPropertyChanging("JPS_TimeStamp");
                _JPS_TimeStamp = SetValidValue(value, "JPS_TimeStamp");
                ReportPropertyChanged("JPS_TimeStamp");
            }
        }

        /// <summary>
        /// The job position this status belongs to
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_JOBPOSSTAT_JOBPOS", "JOBPOS")]
        public JOBPOS JOBPOS
        {
            // Reads and writes go through the same EntityReference that JOBPOSReference exposes,
            // so setting JOBPOS changes the related entity that the reference reports.
            get { return JobPosReferenceInternal.Value; }
            set { JobPosReferenceInternal.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<JOBPOS> JOBPOSReference
        {
            get { return JobPosReferenceInternal; }
            // Assigning null is ignored; a non-null reference is attached to this entity through
            // InitializeRelatedReference under the shared name and role.
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOBPOS>(RelationshipName, JobPosRole, value);
                }
            }
        }

        private EntityReference<JOBPOS> JobPosReferenceInternal
        {
            // Asks the relationship manager again on each access rather than caching the reference
            // in a field.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>(RelationshipName, JobPosRole); }
        }
    }
}
