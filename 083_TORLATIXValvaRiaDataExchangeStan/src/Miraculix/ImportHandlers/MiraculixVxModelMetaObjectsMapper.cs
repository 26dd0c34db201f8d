/*
 * Builds participant, operator and equipment entities for the import model from extractor
 * functions keyed by a dotted path. CreateMetaObject creates an empty entity, builds each public
 * property's path from a prefix plus the property name, and stores whatever the matching function
 * extracts from the record. The creators then fill a missing name or key from the other, assign a
 * new key and type, and check the model for a match before adding, so repeated calls for the same
 * name and key leave only one record. Participants are tied to a job through a new JOBPX link,
 * while operators and equipment are referenced from the inspection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    internal class MiraculixVxModelMetaObjectsMapper
    {
        /// <summary>
        /// For each type code, project values are mapped under "JOB.&lt;type&gt;.PARTICIPANT."
        /// paths, and a participant with neither a name nor a key is skipped. When a participant
        /// with the same name and key already exists, neither a new participant nor a link to this
        /// job is added.
        /// </summary>
        internal void CreateJobParticipants(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, ValvariaModelImport vxModel, MiraculixStandardModel standardModel, JOB job, List<string> jobParicipantTypes)
        {
            foreach (string participantType in jobParicipantTypes)
            {
                var jobPath = $"JOB.{participantType}.PARTICIPANT.";
                MiraculixObjectData miraculixObjectData = standardModel.Project;
                PARTICIPANT participant = this.CreateMetaObject<PARTICIPANT>(mappingDictionary, miraculixObjectData, jobPath);
                if (string.IsNullOrWhiteSpace(participant.P_Name1) && string.IsNullOrWhiteSpace(participant.P_Key))
                {
                    continue;
                }

                participant.P_PK = Guid.NewGuid();
                participant.P_Type = participantType;

                // Name and key back each other up: a key of "K12" with no name yields both name
                // and key "K12".
                if (string.IsNullOrWhiteSpace(participant.P_Name1))
                {
                    participant.P_Name1 = participant.P_Key;
                }

                if (string.IsNullOrWhiteSpace(participant.P_Key))
                {
                    participant.P_Key = participant.P_Name1;
                }

                // The comparison is exact and case-sensitive on both name and key, and runs after
                // the fill-in above.
                var alreadyExistingParticipant = vxModel.Participants.FirstOrDefault(x => x.P_Name1 == participant.P_Name1 && x.P_Key == participant.P_Key);
                if (alreadyExistingParticipant != null)
                {
                    continue;
                }

                // The braces below are a plain block, not an initializer; the link joins the job's
                // key to the new participant's key under the same type code.
                var jobPx = new JOBPX();
                {
                    jobPx.JPX_PK = Guid.NewGuid();
                    jobPx.JPX_Job_FK = job.JOB_PK;
                    jobPx.JPX_Participant_REF = participant.P_PK;
                    jobPx.JPX_Type = participantType;
                };

                vxModel.Jobpxs.Add(jobPx);
                vxModel.Participants.Add(participant);
            }
        }

        /// <summary>
        /// Follows the same steps as CreateJobParticipants, but reads the inspection record under
        /// "SECINSP.&lt;type&gt;.PARTICIPANT." paths.
        /// </summary>
        public void CreateInspectionParticipants(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, ValvariaModelImport vxModel, MiraculixObjectData inspectionMiraculix, List<string> inspectionParticipantTypes, JOB inpectionJob)
        {
            foreach (string participantType in inspectionParticipantTypes)
            {
                var jobPathPrefix = $"SECINSP.{participantType}.PARTICIPANT.";
                PARTICIPANT participant = this.CreateMetaObject<PARTICIPANT>(mappingDictionary, inspectionMiraculix, jobPathPrefix);
                if (string.IsNullOrWhiteSpace(participant.P_Name1) && string.IsNullOrWhiteSpace(participant.P_Key))
                {
                    continue;
                }

                participant.P_PK = Guid.NewGuid();
                participant.P_Type = participantType;

                if (string.IsNullOrWhiteSpace(participant.P_Name1))
                {
                    participant.P_Name1 = participant.P_Key;
                }

                if (string.IsNullOrWhiteSpace(participant.P_Key))
                {
                    participant.P_Key = participant.P_Name1;
                }

                var alreadyExistingParticipant = vxModel.Participants.FirstOrDefault(x => x.P_Name1 == participant.P_Name1 && x.P_Key == participant.P_Key);
                if (alreadyExistingParticipant != null)
                {
                    continue;
                }

                var jobPx = new JOBPX();
                {
                    jobPx.JPX_PK = Guid.NewGuid();
                    // With no inspection job, the link goes to the first job in the model, so at
                    // least one job must exist in that case or the index access throws.
                    jobPx.JPX_Job_FK = inpectionJob != null ? inpectionJob.JOB_PK : vxModel.Jobs[0].JOB_PK;
                    jobPx.JPX_Participant_REF = participant.P_PK;
                    jobPx.JPX_Type = participantType;
                };

                vxModel.Jobpxs.Add(jobPx);
                vxModel.Participants.Add(participant);
            }
        }

        /// <summary>
        /// Each operator type maps "SECINSP.&lt;type&gt;.OPERATOR." paths; a later type with a name
        /// or key overwrites the INS_Operator_REF set by an earlier one, so the last such type
        /// wins.
        /// </summary>
        public void CreateInspectionOperators(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, ValvariaModelImport vxModel, SECINSP inspection, MiraculixObjectData miraculixInspection, List<string> inspectionOperatorTypes)
        {
            foreach (string operatorType in inspectionOperatorTypes)
            {
                var operatorPath = $"SECINSP.{operatorType}.OPERATOR.";
                OPERATOR inspectionOperator = this.CreateMetaObject<OPERATOR>(mappingDictionary, miraculixInspection, operatorPath);
                if (string.IsNullOrWhiteSpace(inspectionOperator.OP_Name1) && string.IsNullOrWhiteSpace(inspectionOperator.OP_Key))
                {
                    continue;
                }

                inspectionOperator.OP_PK = Guid.NewGuid();
                // Every operator gets the fixed type "UKN", whatever type code it was read under.
                inspectionOperator.OP_Type = "UKN";

                if (string.IsNullOrWhiteSpace(inspectionOperator.OP_Key))
                {
                    inspectionOperator.OP_Key = inspectionOperator.OP_Name1;
                }

                if (string.IsNullOrWhiteSpace(inspectionOperator.OP_Name1))
                {
                    inspectionOperator.OP_Name1 = inspectionOperator.OP_Key;
                }

                // A match on both key and name points the inspection at the existing operator and
                // drops the new one, so the model holds one operator per key and name pair.
                OPERATOR alreadyExistingInspectionOperator = vxModel.Operators.FirstOrDefault(x => x.OP_Key == inspectionOperator.OP_Key && x.OP_Name1 == inspectionOperator.OP_Name1);
                if (alreadyExistingInspectionOperator != null)
                {
                    inspection.INS_Operator_REF = alreadyExistingInspectionOperator.OP_PK;
                }
                else
                {
                    inspection.INS_Operator_REF = inspectionOperator.OP_PK;
                    vxModel.Operators.Add(inspectionOperator);
                }
            }
        }

        /// <summary>
        /// Only properties with a mapping entry are set, and all others keep their constructor
        /// defaults; with prefix "SECINSP.CAM.EQUIPMENT." the property EQ_Key looks up
        /// "SECINSP.CAM.EQUIPMENT.EQ_Key".
        /// </summary>
        private TEntity CreateMetaObject<TEntity>(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, MiraculixObjectData miraculixObject, string keyPrefix) where TEntity : new()
        {
            TEntity entity = new TEntity();
            var properties = entity.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo propertyInfo in properties)
            {
                Func<MiraculixObjectData, string> valueExtractor;
                var propertyPath = keyPrefix + propertyInfo.Name;
                if (mappingDictionary.TryGetValue(propertyPath, out valueExtractor))
                {
                    var value = valueExtractor(miraculixObject);
                    entity.SetValueToObject(propertyInfo.Name, value);
                }
            }

            return entity;
        }

        /// <summary>
        /// Equipment is matched on its key alone, and a type whose mapping yields no key is
        /// skipped.
        /// </summary>
        public void CreateInspectionEquipment(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, ValvariaModelImport vxModel, SECINSP inspection, MiraculixObjectData miraculixInspection, List<string> types)
        {
            foreach (string equipmentType in types)
            {
                var equipmentPath = $"SECINSP.{equipmentType}.EQUIPMENT.";
                EQUIPMENT equipment = this.CreateMetaObject<EQUIPMENT>(mappingDictionary, miraculixInspection, equipmentPath);
                if (string.IsNullOrWhiteSpace(equipment.EQ_Key))
                {
                    continue;
                }

                // Existing equipment keeps its own key and type; only newly created equipment gets
                // a fresh key and the current type code.
                var alreadyExistingEquipment = vxModel.Equipments.FirstOrDefault(x => x.EQ_Key == equipment.EQ_Key);
                if (alreadyExistingEquipment != null)
                {
                    equipment = alreadyExistingEquipment;
                }
                else
                {
                    equipment.EQ_PK = Guid.NewGuid();
                    equipment.EQ_Type = equipmentType;
                }

                // set value to inspection object ref
                if (!inspection.INS_Equipment_REF.HasValue && equipmentType == "TVV")
                {
                    // An existing reference is never overwritten, so only the first TVV equipment
                    // sets the inspection's equipment reference and only the first CAM equipment
                    // sets its camera reference.
                    inspection.INS_Equipment_REF = equipment.EQ_PK;
                }

                if (!inspection.INS_Camera_REF.HasValue && equipmentType == "CAM")
                {
                    inspection.INS_Camera_REF = equipment.EQ_PK;
                }

                // New equipment is added only after its key has been assigned, so the inspection
                // reference set above points to a record that is in the model.
                if (alreadyExistingEquipment == null)
                {
                    vxModel.Equipments.Add(equipment);
                }
            }
        }
    }
}
