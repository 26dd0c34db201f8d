/*
 * Serves one inspection as an editable grid row. Plain columns are read and written on the
 * inspection entity through the base class. Columns that point at an operator, person present,
 * equipment, camera, job or participant go to those objects, which are loaded through the data
 * provider on first use and cached in fields. Merge makes sure the inspection has a job, building
 * one from buffered fields when AutoCreateJobOnEdit is set. GetChanges then adds the cached
 * objects, the job and any job-participant link edits to the change sets, so an auto-created job
 * is only included if Merge ran first.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using TORLATIX.Utilities;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.InspectionSettings;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using EntityState = System.Data.Entity.EntityState;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel
{
    public class InspectionBaseRowModel : EditModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Cached referenced objects. Get and Set methods fill them on first use, and
        /// UpdateReference replaces them when the selected id changes.
        /// </summary>
        protected EQUIPMENT _equipment;
        protected EQUIPMENT _camera;
        protected OPERATOR _operator;
        protected OPERATOR _personPresentOnSite;
        protected JOB _job;

        /// <summary>
        /// Cached participant ids found through the job, by type "CLI", "CON" and "MAN". They are
        /// cleared when the job changes or participant links are recalculated, and then reloaded.
        /// </summary>
        protected Guid? _jobOrProjectClientId;
        protected Guid? _jobOrProjectContractorId;
        protected Guid? _jobOrProjectManagerId;
        protected IObjectInspection _inspection;

        /// <summary>
        /// Job built by MergeAutoCreatedJob. GetChanges adds it as a new object only while
        /// AutoCreateJobOnEdit is true.
        /// </summary>
        protected JOB _autoCreatedJob;

        public event PropertyChangedEventHandler PropertyChanged;

        public override Guid Id { get { return _inspection.INS_PK; } }
        public override bool MetaDB { get { return false; } }

        public bool IsOld
        {
            get { return _inspection.V_INS_Old; }
        }

        /// <summary>
        /// When true, edits to job columns are held in _autoCreatedJobFields instead of being
        /// written to the job, and Merge turns them into a new job.
        /// </summary>
        public bool AutoCreateJobOnEdit { get; set; }

        /// <summary>
        /// Timestamp written by SetDefaultDateTime. It stays DateTime.MinValue until that method
        /// runs.
        /// </summary>
        private DateTime _defaultedDateTime = DateTime.MinValue;
        /// <summary>
        /// Participants selected for the three virtual columns, keyed by bound column name. Null
        /// means none is selected or none is loaded yet. Only these three keys exist, so callers
        /// check IsVirtualParticipantColumn before indexing.
        /// </summary>
        protected Dictionary<string, PARTICIPANT> _participants = new Dictionary<string, PARTICIPANT>()
        {
            {"V_INS_Customer", null },
            {"V_INS_Contractor", null },
            {"V_INS_Site", null }
        };

        /// <summary>
        /// Buffered job field values keyed by property name. MergeAutoCreatedJob copies them to the
        /// new job and joins them into its key.
        /// </summary>
        protected Dictionary<string, object> _autoCreatedJobFields = new Dictionary<string, object>();
        /// <summary>
        /// The inspection goes to the base class as an EntityObject, and the "as" cast gives null
        /// there if it is not one.
        /// </summary>
        public InspectionBaseRowModel(IObjectInspection inspection, ViewModelDataProvider dataProvider, bool isNew)
        : base(inspection as EntityObject, dataProvider)
        {
            IsNew = isNew;
            _inspection = inspection;
        }


        /// <summary>
        /// Runs one of three branches. With auto-create on and buffered fields, a new job is built.
        /// If a job reference was created, that job gets its type and a key. Otherwise, when no job
        /// is cached and the inspection has no job, a new job with a default key is made.
        /// </summary>
        public override void Merge()
        {
            base.Merge();

            if (AutoCreateJobOnEdit && _autoCreatedJobFields.Count > 0)
            {
                MergeAutoCreatedJob();
            }
            else if (_createdReferences.TryGetValue("INS_Job_FK", out var jobRef))
            {
                _job.JOB_Type = "TVI";
                if (string.IsNullOrEmpty(_job.JOB_Key))
                {
                    // The key joins number and contract number with a comma, and the trailing
                    // comma is trimmed. "N1" and "C7" give "N1,C7", "N1" alone gives "N1", and
                    // "C7" alone gives "C7".
                    _job.JOB_Key = (!string.IsNullOrEmpty(_job.JOB_Number) ? _job.JOB_Number + ","
                       : "") + (string.IsNullOrEmpty(_job.JOB_ContractNumber)
                       ? ""
                       : _job.JOB_ContractNumber ?? "");
                    _job.JOB_Key = _job.JOB_Key.TrimEnd(',');
                }
            }
            else if (_job == null && jobRef == null)
            {
                // jobRef is always null here because the TryGetValue above failed, so the branch
                // depends only on _job being null.
                if (!_inspection.INS_Job_FK.HasValue || _inspection.INS_Job_FK == Guid.Empty)
                {
                    _job = WCProject.CurrentProject.ObjectCreator.New<JOB>(true);
                    _job.JOB_Key = _dataProvider.GetTVIJobDefaultKey();
                    _inspection.INS_Job_FK = _job.JOB_PK;

                    // Registering the new job as a created reference makes HasChanges report a
                    // change even when no field was edited.
                    _createdReferences["INS_Job_FK"] = new ObjectReference() { Id = _job.JOB_PK, Key = _job.JOB_Key, KeyFieldName = "JOB_Key", IsMetaDBObject = false, Object = _job };
                }
            }

            

        }

        /// <summary>
        /// Returns true for a deleted row or any field edit. With ignoreDefaulted, edits equal to
        /// the defaulted timestamp do not count, and the result then depends only on created
        /// references. For example, after only SetDefaultDateTime, the two start fields hold the
        /// defaulted value, so HasChanges(true) is false unless a reference was created.
        /// </summary>
        public override bool HasChanges(bool ignoreDefaulted = false)
        {
            if (!IsDeleted && (!_fieldsModified.Any() || (ignoreDefaulted && !HasNotDefaultedChanges)))
            {
                return _createdReferences.Any();
            }

            return true;
        }

        private bool HasNotDefaultedChanges
        {
            // DateTime.Equals(object) is false for any value that is not an equal DateTime, so
            // every non-date edit counts as a real change.
            get { return _fieldsModified.Any(x => !_defaultedDateTime.Equals(x.Value)); }
        }

        /// <summary>
        /// Both start fields get the same DateTime.Now value, so HasNotDefaultedChanges can
        /// recognise both of them as defaults.
        /// </summary>
        public void SetDefaultDateTime()
        {
            _defaultedDateTime = DateTime.Now;

            SetValue("INS_StartDate", _defaultedDateTime);
            SetValue("INS_StartTime", _defaultedDateTime);
        }


        /// <summary>
        /// Each call creates a fresh job and repoints INS_Job_FK to it. The job's key is built from
        /// the buffered values in dictionary enumeration order.
        /// </summary>
        protected void MergeAutoCreatedJob()
        {
            _autoCreatedJob = WCProject.CurrentProject.ObjectCreator.New<JOB>(true);
            _autoCreatedJob.JOB_Type = "TVI";

            string key = "";
            foreach (var kvp in _autoCreatedJobFields)
            {
                // Every value is appended followed by a comma, and the trailing comma is trimmed
                // afterwards. Values "A" and "B" give key "A,B". A null value gives an empty part.
                key += (kvp.Value?.ToString() ?? "") + ",";
                _autoCreatedJob.SetValue(kvp.Key, kvp.Value);
            }

            _autoCreatedJob.JOB_Key = key.TrimEnd(',');
            _inspection.INS_Job_FK = _autoCreatedJob.JOB_PK;
        }

        /// <summary>
        /// For each cached referenced object, the code checks whether the base change set already
        /// lists it as Added. If so, defaults are filled in: operator name from key with type
        /// "OPE", person present name from key, camera type "CAM", equipment type "TVV",
        /// participant key from name. Otherwise the object is put in Modified, whether or not it
        /// was edited, since reading a column is enough to cache it.
        /// </summary>
        public override EditModelChanges GetChanges()
        {
            EditModelChanges changes = base.GetChanges();

            if (_operator != null)
            {
                if (changes.MetaDBObjects[EntityState.Added].Contains(_operator))
                {
                    _operator.OP_Name1 = _operator.OP_Key;
                    _operator.OP_Type = "OPE";
                }
                else
                { 
                    changes.MetaDBObjects[EntityState.Modified].Add(_operator);
                }
            }

            if (_personPresentOnSite != null)
            {
                if (changes.MetaDBObjects[EntityState.Added].Contains(_personPresentOnSite))
                {
                    _personPresentOnSite.OP_Name1 = _personPresentOnSite.OP_Key;
                }
                else
                {
                    changes.MetaDBObjects[EntityState.Modified].Add(_personPresentOnSite);
                }
            }

            if (_camera != null)
            {
                if (changes.MetaDBObjects[EntityState.Added].Contains(_camera))
                {
                    _camera.EQ_Type = "CAM";
                }
                else
                {
                    changes.MetaDBObjects[EntityState.Modified].Add(_camera);
                }
            }

            if (_equipment != null)
            {
                if (changes.MetaDBObjects[EntityState.Added].Contains(_equipment))
                {
                    _equipment.EQ_Type = "TVV";
                }
                else
                {
                    changes.MetaDBObjects[EntityState.Modified].Add(_equipment);
                }
            }

            foreach (PARTICIPANT participant in _participants.Values)
            {
                if (participant != null)
                {
                    if (changes.MetaDBObjects[EntityState.Added].Contains(participant))
                    {
                        participant.P_Key = participant.P_Name1;
                    }
                    else
                    {
                        changes.MetaDBObjects[EntityState.Modified].Add(participant);
                    }
                    
                }
            }
       
            // Job-participant links are reconciled only when one of the three virtual participant
            // columns was edited.
            if (FieldModified("V_INS_Customer") || FieldModified("V_INS_Contractor") || FieldModified("V_INS_Site"))
            {
                HandleParticipants(changes);
            }

            // An existing job is marked Modified only when the base change set has not already
            // added it as new.
            if (AutoCreateJobOnEdit && _autoCreatedJob != null)
            {
                changes.UserDBObjects[EntityState.Added].Add(_autoCreatedJob);
            }
            else if (_job != null && !changes.UserDBObjects[EntityState.Added].Contains(_job))
            {
                changes.UserDBObjects[EntityState.Modified].Add(_job);
            }

            return changes;
        }

        /// <summary>
        /// Brings the job's participant links in line with edited virtual columns: Customer maps to
        /// "CLI", Contractor to "CON" and Site to "MAN". A missing link with a selected participant
        /// is created, an existing link with no participant is deleted, and an existing link with a
        /// participant is repointed. When neither exists, nothing happens.
        /// </summary>
        protected void HandleParticipants(EditModelChanges changes)
        {
            if (_job == null && _inspection.INS_Job_FK != null)
            {
                _job = _dataProvider.GetJob((Guid)_inspection.INS_Job_FK);
            }

            // In auto-create mode, links are attached to the new job rather than to the one loaded
            // from INS_Job_FK.
            JOB job = AutoCreateJobOnEdit && _autoCreatedJob != null ? _autoCreatedJob : _job;
            List<JOBPX> jobPXs = job != null
                ? _dataProvider.GetJobPX(job.JOB_PK)
                : new List<JOBPX>();

            // Clearing the cached ids makes GetParticipantRefId query the links again after this
            // save.
            _jobOrProjectClientId = null;
            _jobOrProjectContractorId = null;
            _jobOrProjectManagerId = null;

            object obj;

            if (_fieldsModified.TryGetValue("V_INS_Customer", out obj))
            {
                // Only the first link of each type is looked at.
                JOBPX jpx = jobPXs.FirstOrDefault(x => x.JPX_Type == "CLI");
                PARTICIPANT participant = _participants["V_INS_Customer"];

                if (jpx == null && participant != null)
                {
                    jpx = WCProject.CurrentProject.ObjectCreator.NewJobPx(job, participant, "CLI");
                    changes.UserDBObjects[EntityState.Added].Add(jpx);
                }
                else if (jpx != null && participant == null)
                {
                    changes.UserDBObjects[EntityState.Deleted].Add(jpx);
                }
                else if (jpx != null & participant != null)
                {
                    jpx.JPX_Participant_REF = participant.P_PK;
                    changes.UserDBObjects[EntityState.Modified].Add(jpx);
                }
            }

            if (_fieldsModified.TryGetValue("V_INS_Contractor", out obj))
            {
                JOBPX jpx = jobPXs.FirstOrDefault(x => x.JPX_Type == "CON");
                PARTICIPANT participant = _participants["V_INS_Contractor"];

                if (jpx == null && participant != null)
                {
                    jpx = WCProject.CurrentProject.ObjectCreator.NewJobPx(job, participant, "CON");
                    changes.UserDBObjects[EntityState.Added].Add(jpx);
                }
                else if (jpx != null && participant == null)
                {
                    changes.UserDBObjects[EntityState.Deleted].Add(jpx);
                }
                else if (jpx != null & participant != null)
                {
                    jpx.JPX_Participant_REF = participant.P_PK;
                    changes.UserDBObjects[EntityState.Modified].Add(jpx);
                }
            }

            if (_fieldsModified.TryGetValue("V_INS_Site", out obj))
            {
                JOBPX jpx = jobPXs.FirstOrDefault(x => x.JPX_Type == "MAN");
                PARTICIPANT participant = _participants["V_INS_Site"];

                if (jpx == null && participant != null)
                {
                    jpx = WCProject.CurrentProject.ObjectCreator.NewJobPx(job, participant, "MAN");
                    changes.UserDBObjects[EntityState.Added].Add(jpx);
                }
                else if (jpx != null && participant == null)
                {
                    changes.UserDBObjects[EntityState.Deleted].Add(jpx);
                }
                else if (jpx != null && participant != null)
                {
                    jpx.JPX_Participant_REF = participant.P_PK;
                    changes.UserDBObjects[EntityState.Modified].Add(jpx);
                }
            }
        }


        /// <summary>
        /// Checked in this order: plain columns and reference-selection columns whose reference was
        /// created go to the base class. Template columns read the template reference field itself.
        /// Other columns dispatch on RefersTo, and an unknown type gives null.
        /// </summary>
        public override object GetValue(GridColumnInfo column)
        {
            if (String.IsNullOrEmpty(column.RefersTo) || (column.IsReferenceSelection && ReferenceCreated(column)))
            {
                return base.GetValue(column);
            }

            // column for Inspection template
            if (IsTemplateSelection(column))
            {
                return base.GetValue(column.Reference);
            }

            switch (column.RefersTo)
            {
                case "OPERATOR":
                    return GetOperatorValue(column);
                case "EQUIPMENT":
                    return GetEquipmentValue(column);
                case "JOB":
                    return GetJobValue(column);
                case "PARTICIPANT":
                    return GetParticipantValue(column);
            }

            return null;
        }

        /// <summary>
        /// Returns null when no operator is referenced. Otherwise the operator or person present is
        /// loaded once and the property named by RefDisplayPropertyName is read. A changed id is
        /// picked up through UpdateReference, not here.
        /// </summary>
        protected object GetOperatorValue(GridColumnInfo column)
        {
            Guid referenceId = GetReferenceId(column);

            if (referenceId == Guid.Empty)
            {
                return null;
            }

            if (column.Reference == "INS_Operator_REF")
            {
                if (_operator == null)
                {
                    _operator = _dataProvider.GetOperator(referenceId);
                }
                return _operator?.GetValue(column.RefDisplayPropertyName);
            }

            if (column.Reference == "INS_Present_REF")
            {
                if (_personPresentOnSite == null)
                {
                    _personPresentOnSite = _dataProvider.GetOperator(referenceId);
                }

               return _personPresentOnSite?.GetValue(column.RefDisplayPropertyName);
            }

            return null;
        }

        /// <summary>
        /// Works like GetOperatorValue for the equipment and camera references.
        /// </summary>
        protected object GetEquipmentValue(GridColumnInfo column)
        {
            Guid referenceId = GetReferenceId(column);

            if (referenceId == Guid.Empty)
            {
                return null;
            }

            if (column.Reference == "INS_Equipment_REF")
            {
                if (_equipment == null)
                {
                    _equipment = _dataProvider.GetEquipment(referenceId);
                }

                return _equipment?.GetValue(column.RefDisplayPropertyName);
            }


            if (column.Reference == "INS_Camera_REF")
            {
                if (_camera == null)
                {
                    _camera = _dataProvider.GetEquipment(referenceId);
                }

                return _camera?.GetValue(column.RefDisplayPropertyName);
            }

            return null;
        }

        /// <summary>
        /// In auto-create mode, a buffered value for the property is returned before the real job
        /// is consulted, so the grid shows what will go into the new job.
        /// </summary>
        protected object GetJobValue(GridColumnInfo column)
        {
            Guid referenceId = GetReferenceId(column);

            if (referenceId == Guid.Empty)
            {
                return null;
            }
            
            if (column.Reference == "INS_Job_FK")
            {
                if (AutoCreateJobOnEdit && _autoCreatedJobFields.ContainsKey(column.RefDisplayPropertyName))
                {
                    return _autoCreatedJobFields[column.RefDisplayPropertyName];
                }

                if (_job == null)
                {
                    _job = _dataProvider.GetJob(referenceId);
                }
                return _job?.GetValue(column.RefDisplayPropertyName);
            }

            return null;
        }

        /// <summary>
        /// Resolves the participant id, then reloads the cached participant only when its key
        /// differs from that id. With P1 cached and the id now P2, P2 is fetched and stored for
        /// this column.
        /// </summary>
        protected object GetParticipantValue(GridColumnInfo column)
        {
            Guid participantId = GetParticipantRefId(column);

            if (participantId == Guid.Empty || !IsVirtualParticipantColumn(column))
            {
                return null;
            }

            PARTICIPANT participant = _participants[column.BoundColumn];
            // A null cached participant compares as not equal to any id, so it is loaded.
            if (participant?.P_PK != participantId)
            {
                participant = _dataProvider.GetParticipant(participantId);
                _participants[column.BoundColumn] = participant;
            }

            return participant?.GetValue(column.RefDisplayPropertyName);
        }

        /// <summary>
        /// An edited column yields the edited value parsed as a Guid. Null or unparseable values
        /// give Guid.Empty. Without an edit, the id comes from the job's participant link of the
        /// matching type, and Guid.Empty is returned when the inspection has no job.
        /// </summary>
        protected Guid GetParticipantRefId(GridColumnInfo column)
        {
            if (FieldModified(column))
            {
                Guid.TryParse(_fieldsModified[GetFieldName(column)]?.ToString() ?? "", out var parsedGuid);
                return parsedGuid;
            }

            if (_job == null)
            {
                object referenceId = GetValue("INS_Job_FK");
                if (referenceId is Guid)
                {
                    _job = _dataProvider.GetJob((Guid)referenceId);
                }
                else
                {
                    return Guid.Empty;
                }
            }

            Guid? referenceId2 = null;
            if (column.BoundColumn == "V_INS_Customer")
            {
                // A null lookup result leaves the cache empty, so the provider is asked again on
                // the next call.
                if (!_jobOrProjectClientId.HasValue)
                {
                    _jobOrProjectClientId = _dataProvider.GetParticipantId(_job.JOB_PK, "CLI");
                }
                referenceId2 = _jobOrProjectClientId;
            }

            if (column.BoundColumn == "V_INS_Contractor")
            {
                if (!_jobOrProjectContractorId.HasValue)
                {
                    _jobOrProjectContractorId = _dataProvider.GetParticipantId(_job.JOB_PK, "CON");
                }
                referenceId2 = _jobOrProjectContractorId;
            }

            if (column.BoundColumn == "V_INS_Site")
            {
                if (!_jobOrProjectManagerId.HasValue)
                {
                    _jobOrProjectManagerId = _dataProvider.GetParticipantId(_job.JOB_PK, "MAN");
                }
                referenceId2 = _jobOrProjectManagerId;
            }


            // A bound column other than the three participant columns gives Guid.Empty.
            return referenceId2 == null ? Guid.Empty : (Guid)referenceId2;
        }

        /// <summary>
        /// Plain and reference-selection columns are written through the base class and are the
        /// only ones that raise PropertyChanged. A template column writes its reference field and
        /// raises the template change only for a value that parses as a Guid. Operator, equipment
        /// and job columns edit the referenced object, and any other type, participant included, is
        /// ignored.
        /// </summary>
        public override void SetValue(GridColumnInfo column, object value)
        {
            if (String.IsNullOrEmpty(column.RefersTo) || column.IsReferenceSelection)
            {
                base.SetValue(column, value);

                if (column.IsReferenceSelection)
                {
                    if (value is Guid || value == null || value is DBNull)
                    {
                        // Null and DBNull both turn into an empty string here, so they clear the
                        // reference with Guid.Empty.
                        Guid.TryParse(value?.ToString() ?? "", out Guid referenceId);
                        UpdateReference(column, referenceId);
                    }
                }

                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(column.BoundColumn));
                return;
            }

            if (IsTemplateSelection(column))
            {
                base.SetValue(column.Reference, value);

                if (Guid.TryParse(value?.ToString() ?? "", out Guid templateId))
                {
                    RaiseTemplateChanged(templateId);
                }

                return;
            }

            switch (column.RefersTo)
            {
                case "OPERATOR":
                    SetOperatorValue(column, value);
                    break;
                case "EQUIPMENT":
                    SetEquipmentValue(column, value);
                    break;
                case "JOB":
                    SetJobValue(column, value);
                    break;
            }
        }

        /// <summary>
        /// Does nothing when no operator is referenced. When nothing is cached, a created
        /// reference's object is used before asking the data provider, so edits reach a newly
        /// created operator.
        /// </summary>
        protected void SetOperatorValue(GridColumnInfo column, object value)
        {
            Guid referenceId = GetReferenceId(column);

            if (referenceId == Guid.Empty)
            {
                return;
            }

            if (column.Reference == "INS_Operator_REF")
            {
                if (_operator == null)
                {
                    if (_createdReferences.ContainsKey(column.Reference))
                    {
                        _operator = (OPERATOR)_createdReferences[column.Reference].Object;
                    }
                    else
                    {
                        _operator = _dataProvider.GetOperator(referenceId);
                    }
                }

                _operator?.SetValue(column.RefDisplayPropertyName, value);
            }

            if (column.Reference == "INS_Present_REF")
            {
                if (_personPresentOnSite == null)
                {
                    if (_createdReferences.ContainsKey(column.Reference))
                    {
                        _personPresentOnSite = (OPERATOR)_createdReferences[column.Reference].Object;
                    }
                    else
                    {
                        _personPresentOnSite = _dataProvider.GetOperator(referenceId);
                    }
                }

                _personPresentOnSite?.SetValue(column.RefDisplayPropertyName, value);
            }
        }

        /// <summary>
        /// Same as SetOperatorValue for equipment and camera, but an empty cache is filled only
        /// from the data provider.
        /// </summary>
        protected void SetEquipmentValue(GridColumnInfo column, object value)
        {
            Guid referenceId = GetReferenceId(column);

            if (referenceId == Guid.Empty)
            {
                return;
            }

            if (column.Reference == "INS_Equipment_REF")
            {
                if (_equipment == null)
                {
                    _equipment = _dataProvider.GetEquipment(referenceId);
                }

                _equipment?.SetValue(column.RefDisplayPropertyName, value);
            }

            if (column.Reference == "INS_Camera_REF")
            {
                if (_camera == null)
                {
                    _camera = _dataProvider.GetEquipment(referenceId);
                }

                _camera?.SetValue(column.RefDisplayPropertyName, value);
            }
        }

        /// <summary>
        /// In auto-create mode the value is only buffered under its property name and no job is
        /// touched. A referenced job must still exist, or the edit is dropped.
        /// </summary>
        protected void SetJobValue(GridColumnInfo column, object value)
        {
            Guid referenceId = GetReferenceId(column);

            if (referenceId == Guid.Empty)
            {
                return;
            }

            if (column.Reference == "INS_Job_FK")
            {
                if (AutoCreateJobOnEdit)
                {
                    _autoCreatedJobFields[column.RefDisplayPropertyName] = value;
                    return;
                }

                if (_job == null)
                {
                    _job = _dataProvider.GetJob(referenceId);
                }

                _job?.SetValue(column.RefDisplayPropertyName, value);
            }
        }

        /// <summary>
        /// A plain column is matched by its bound column, a referencing column by its Reference.
        /// </summary>
        protected bool IsTemplateSelection(GridColumnInfo column)
        {
            string reference = (String.IsNullOrEmpty(column.RefersTo) ? column.BoundColumn : column.Reference);

            return reference == "INS_Template_REF";
        }

        protected bool IsVirtualParticipantColumn(GridColumnInfo column)
        {
            return column.BoundColumn == "V_INS_Customer" || column.BoundColumn == "V_INS_Contractor" || column.BoundColumn == "V_INS_Site";
        }

        /// <summary>
        /// Replaces a cached object only when the new id differs from the cached key, and a null
        /// cache always counts as different. A created reference's object is used before the data
        /// provider. Changing the job also clears the cached participant ids, so they are reloaded
        /// for the new job. For a participant, an empty id stores null.
        /// </summary>
        protected void UpdateReference(GridColumnInfo column, Guid id)
        {
            _createdReferences.TryGetValue(column.Reference, out var objRef);
            if (column.Reference == "INS_Operator_REF" && id != _operator?.OP_PK)
            {
                _operator = objRef != null ? (OPERATOR)objRef.Object : _dataProvider.GetOperator(id);
            }
            else if (column.Reference == "INS_Present_REF" && id != _personPresentOnSite?.OP_PK)
            {
                _personPresentOnSite = objRef != null ? (OPERATOR)objRef.Object : _dataProvider.GetOperator(id);
            }
            else if (column.Reference == "INS_Equipment_REF" && id != _equipment?.EQ_PK)
            {
                _equipment = objRef != null ? (EQUIPMENT)objRef.Object : _dataProvider.GetEquipment(id);
            }
            else if (column.Reference == "INS_Camera_REF" && id != _camera?.EQ_PK)
            {
                _camera = objRef != null ? (EQUIPMENT)objRef.Object : _dataProvider.GetEquipment(id);
            }
            else if (column.Reference == "INS_Job_FK" && id != _job?.JOB_PK)
            {
                _job = objRef != null ? (JOB)objRef.Object : _dataProvider.GetJob(id);
                _jobOrProjectClientId = null;
                _jobOrProjectContractorId = null;
                _jobOrProjectManagerId = null;
            }
            else if (IsVirtualParticipantColumn(column))
            {
                if (_participants[column.BoundColumn] == null || _participants[column.BoundColumn].P_PK != id)
                {
                    _participants[column.BoundColumn] =
                        objRef != null ? (PARTICIPANT)objRef.Object : id == Guid.Empty ? null :  _dataProvider.GetParticipant(id);
                }
            }
        }


        public override void Invalidate()
        {

        }

        /// <summary>
        /// Swaps the underlying inspection and base entity. The cached referenced objects and
        /// participants are left as they are.
        /// </summary>
        public override void Update(object dataObject)
        {
            if (dataObject is IObjectInspection inspection)
            {
                _entity = inspection as EntityObject;
                _inspection = inspection;
            }
        }
    }
}
