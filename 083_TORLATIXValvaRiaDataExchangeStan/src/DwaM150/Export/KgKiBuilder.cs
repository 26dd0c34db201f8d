/*
 * For one node, Build turns each of the node's inspections into a KI record and appends it to a
 * new KI list on kg. Each record is passed to KgKiKzBuilder before it is added. Most fields copy
 * inspection values, with nulls replaced by empty strings and dates and times in fixed formats.
 * The other fields are looked up in the export model: the job number, job participants by type,
 * the operator key, the first matching video file name, and the standard name. The standard comes
 * from the inspection itself or from a catalog-to-standard map that is static and shared by all
 * instances.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Linq;


namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    internal class KgKiBuilder
    {
        /// <summary>
        /// A single KZ builder per KI builder, reused for every inspection this instance builds.
        /// </summary>
        private readonly KgKiKzBuilder m_kzBuilder = new KgKiKzBuilder();

        /// <summary>
        /// Shared by all instances and filled lazily on first use under a lock, so concurrent
        /// first calls see the complete map.
        /// </summary>
        private static Dictionary<Guid, string> _catalogStandardMappings = new Dictionary<Guid, string>();
        /// <summary>
        /// Resolves KI005. A non-empty INS_Standard wins. Otherwise the catalog reference is looked
        /// up in the map, and a missing reference or an unknown catalog gives an empty string.
        /// </summary>
        private string GetKI005(NODINSP insp)
        {
            lock (_catalogStandardMappings)
            {
            // The map is filled only while it is empty, so its eight entries are added once; three
            // different catalog keys map to the same name "EN13508".
            if (_catalogStandardMappings.Count == 0) {
                _catalogStandardMappings.Add(new Guid("739b63db-daa4-47ba-b35e-bfc3744f5ba7"), "ATVM143");
                _catalogStandardMappings.Add(new Guid("2b2229a7-8159-4d19-a634-cffaadf43740"), "ISYBAU01");
                _catalogStandardMappings.Add(new Guid("9ff0e936-66f1-4f81-8cf2-cd5fd450161b"), "ISYBAU96");
                _catalogStandardMappings.Add(new Guid("f337916a-9777-4c41-b15d-76ce1cb8efaf"), "DWAM149-2:2006");
                _catalogStandardMappings.Add(new Guid("2db02fd2-726b-47d1-9254-a84b30f36bc8"), "DWAM149-2:2013");
                _catalogStandardMappings.Add(new Guid("648a09bf-7e22-4c38-8cd6-d616a60ba8af"), "EN13508");
                _catalogStandardMappings.Add(new Guid("00b2142d-3a96-4a1d-957f-9e04820b1e42"), "EN13508");
                _catalogStandardMappings.Add(new Guid("a5577b1c-2298-41df-97e7-01f5ad3c8eac"), "EN13508");
            }
            }
            if (!string.IsNullOrEmpty(insp.INS_Standard))
            {
                return insp.INS_Standard;
            }
            if (!insp.INS_Catalog_REF.HasValue)
            {
                return string.Empty;
            }
            string standard;
            if (_catalogStandardMappings.TryGetValue(insp.INS_Catalog_REF.Value, out standard))
            {
                return standard;
            }
            return string.Empty;
        }

        public void Build(DATAKG kg, NODE node, ValvariaModelExport exportModel, DwaM150StandardModel model)
        {
            // This replaces any existing KI list on kg, so only this node's inspections remain.
            kg.KI = new List<DATAKGKI>();
            foreach (NODINSP nodeInspection in exportModel.NodeInspections.Where(x => x.INS_Node_FK == node.OBJ_PK))
            {
                // GetJob returns null when there is no job key, no job list or no matching job;
                // KI002 then falls back to an empty string through the null-conditional.
                JOB currentJob = GetJob(nodeInspection.INS_Job_FK, exportModel);
                // Dates use "yyyy-MM-dd" and times "HH:mm:ss", and the static water level is
                // written with no decimal places. KI006, KI118, KI120, KI122 and KI206 are always
                // empty, and KI003 and KI121 use the default ToString of their values.
                DATAKGKI ki = new DATAKGKI
                {
                    KI001 = FindParticipant(nodeInspection.INS_Job_FK, "CLI", exportModel) ?? string.Empty,
                    KI002 = currentJob?.JOB_Number ?? string.Empty,
                    KI003 = nodeInspection.INS_SortOrder.ToString(),
                    KI004 = nodeInspection.INS_Purpose ?? string.Empty,
                    KI005 =  GetKI005(nodeInspection),                                                                                
                    KI006 = string.Empty,
                    KI007 = nodeInspection.INS_ProcessingState ?? string.Empty,
                    KI008 = nodeInspection.INS_ProcessingMemo ?? string.Empty,
                    KI101 = nodeInspection.INS_AxialRef ?? string.Empty,
                    KI102 = nodeInspection.INS_RadialRef ?? string.Empty,
                    KI103 = nodeInspection.INS_Method ?? string.Empty,
                    KI104 = nodeInspection.INS_StartDate.HasValue ? nodeInspection.INS_StartDate.Value.ToString("yyyy-MM-dd") : string.Empty,
                    KI105 = nodeInspection.INS_StartTime.HasValue ? nodeInspection.INS_StartTime.Value.ToString("HH:mm:ss") : string.Empty,
                    KI106 = nodeInspection.INS_Weather ?? string.Empty,
                    KI107 = GetValueFromInspectionCleaned(nodeInspection.INS_Cleaned) ?? string.Empty,
                    KI108 = nodeInspection.INS_Temperature ?? string.Empty,
                    KI109 = nodeInspection.INS_Drainage ?? string.Empty,
                    KI110 = nodeInspection.INS_StatWaterLevel.HasValue ? nodeInspection.INS_StatWaterLevel.Value.ToString("0", System.Globalization.CultureInfo.InvariantCulture) : string.Empty,
                    KI111 = FindParticipant(nodeInspection.INS_Job_FK, "CON", exportModel) ?? string.Empty,
                    KI112 = GetValueKi112FromOperator(nodeInspection, exportModel) ?? string.Empty,
                    KI113 = FindParticipant(nodeInspection.INS_Job_FK, "MAN", exportModel) ?? string.Empty,
                    KI114 = nodeInspection.INS_VideoMedia ?? string.Empty,
                    KI115 = nodeInspection.INS_VideoRef ?? string.Empty,
                    KI116 = FindVideoFileName(nodeInspection, exportModel) ?? string.Empty,
                    KI117 = nodeInspection.INS_PhotoMedia ?? string.Empty,
                    KI118 = string.Empty,
                    KI119 = nodeInspection.INS_Operating ?? string.Empty,
                    KI120 = string.Empty,
                    KI121 = nodeInspection.INS_Pressure.ToString(),
                    KI122 = string.Empty,
                    KI201 = nodeInspection.INS_Demand ?? string.Empty,
                    KI202 = nodeInspection.INS_DemandDate.HasValue ? nodeInspection.INS_DemandDate.Value.ToString("yyyy-MM-dd") : string.Empty,
                    KI203 = nodeInspection.INS_Observer ?? string.Empty,
                    KI204 = nodeInspection.INS_EvalDate.HasValue ? nodeInspection.INS_EvalDate.Value.ToString("yyyy-MM-dd") : string.Empty,
                    KI205 = nodeInspection.INS_EvalType ?? string.Empty,
                    KI206 = string.Empty,
                    KI217 = nodeInspection.INS_Priority ?? string.Empty,
                    KI999 = nodeInspection.INS_Memo ?? string.Empty
                };
                // Called once per inspection, after every KI field is set and before the record is
                // added to kg.KI.
                m_kzBuilder.BuildKz(nodeInspection, ki, exportModel, model);

                kg.KI.Add(ki);
            }
        }

        /// <summary>
        /// Joins observations to their media, keeps media of type "CLI" whose observation belongs
        /// to this inspection, and returns the first file name. It returns null when nothing
        /// matches, and the caller then writes an empty string.
        /// </summary>
        private string FindVideoFileName(NODINSP nodinsp, ValvariaModelExport valvaRiaModel)
        {
            return valvaRiaModel.NodeObservations.Join(valvaRiaModel.NodeObservationMedias, obs => obs.OBS_PK, mm => mm.OMM_Observation_FK, (obs, mm) => new { obs, mm })
                .Where(a => a.mm.OMM_Type == "CLI" && a.obs.OBS_Inspection_FK == nodinsp.INS_PK)
                .Select(a => a.mm.OMM_FileName).FirstOrDefault();
        }

        /// <summary>
        /// First looks for the job's participant link of the requested type and returns that
        /// participant's P_Name1. If that link or its participant is missing, it falls back to the
        /// job's first link of any type. It returns that participant's name only if the
        /// participant's own P_Type equals the requested type. Example: asked for "CON" with no CON
        /// link, a first link to a participant typed "CON" still yields that name. No job key, or
        /// no match, gives an empty string.
        /// </summary>
        private string FindParticipant(Guid? insJobFk, string participantType, ValvariaModelExport vxModel)
        {
            if (!insJobFk.HasValue) { return string.Empty; }
            JOBPX jobPx;

            jobPx = vxModel.Jobpxs.FirstOrDefault(x => x.JPX_Job_FK == insJobFk.Value && x.JPX_Type == participantType);
            if (jobPx != null)
            {
                var participant = vxModel.Participants.FirstOrDefault(x => x.P_PK == jobPx.JPX_Participant_REF);
                if (participant != null) { return participant.P_Name1; }
            }

            jobPx = vxModel.Jobpxs.FirstOrDefault(x => x.JPX_Job_FK == insJobFk.Value);
            if (jobPx == null) { return string.Empty; }
            var pps = vxModel.Participants.FirstOrDefault(x => x.P_PK == jobPx.JPX_Participant_REF && x.P_Type == participantType);
            if (pps == null) { return string.Empty; }
            return pps.P_Name1;
        }

        /// <summary>
        /// Returns the OP_Key of the referenced operator, or an empty string when the reference is
        /// absent or not found in Operators.
        /// </summary>
        public string GetValueKi112FromOperator(NODINSP nodInsp, ValvariaModelExport exportModel)
        {
            if (!nodInsp.INS_Operator_REF.HasValue) { return string.Empty;  }
            OPERATOR pOperator = exportModel.Operators.FirstOrDefault(x => x.OP_PK == nodInsp.INS_Operator_REF);
            if (pOperator == null) { return string.Empty; }
            return pOperator.OP_Key;
        }

        private JOB GetJob(Guid? insJobFk, ValvariaModelExport valvaRiaModel)
        {
            if (!insJobFk.HasValue || valvaRiaModel.Jobs == null) { return null;  }
            return valvaRiaModel.Jobs.FirstOrDefault(x => x.JOB_PK == insJobFk.Value);
        }

        /// <summary>
        /// Maps 1 to "J"; 0, null and any other value give "N".
        /// </summary>
        private string GetValueFromInspectionCleaned(int? insCleaned)
        {
            if (insCleaned.HasValue)
            {
                switch (insCleaned.Value)
                {
                    case 0:
                        return "N";
                    case 1:
                        return "J";
                }
            }
            return "N";
        }
    }
}
