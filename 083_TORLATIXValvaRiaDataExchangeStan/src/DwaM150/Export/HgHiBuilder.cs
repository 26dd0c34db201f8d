/*
 * Builds the HI records for one section's HG record from the export model. BuildHi takes each
 * inspection whose section key matches and maps its fields onto a new HI record. Related values
 * come from lookups: client, contractor and manager names, job number, camera key, operator key,
 * first video file name and the inspection standard. An HgHiHzBuilder then adds its records to
 * each HI before the HI is appended to the HG. The catalog-to-standard table is static and filled
 * on the first GetHI005 call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    /// <summary>
    /// Builder für DWA Satz HG und HI
    /// </summary>
    internal class HgHiBuilder
    {
        /// <summary>
        /// Shared by every instance and filled lazily on first use; the fill runs under a lock, so
        /// concurrent first calls see the complete map.
        /// </summary>
        static Dictionary<Guid, string> _catalogStandardMappings = new Dictionary<Guid, string>();

        /// <summary>
        /// Resolves the standard text in two steps: the inspection's own INS_Standard wins when
        /// non-empty, otherwise the catalog reference is looked up in the static table. A missing
        /// reference or unknown key yields an empty string. Example: INS_Standard empty and a
        /// catalog key that maps to "EN13508" gives "EN13508".
        /// </summary>
        private string GetHI005(SECINSP insp)
        {
            lock (_catalogStandardMappings)
            {
            // The Count check makes the fill happen once; Dictionary.Add throws on a duplicate
            // key, so filling again on a later call would fail.
            if(_catalogStandardMappings.Count == 0)
            {
                // Keys must be unique but values need not be: three keys share "EN13508" and two
                // share "DWAM149-2:2006".
                _catalogStandardMappings.Add(Guid.Parse("de011f8b-2197-4342-a39f-24d86ab48b3d"), "ATVM143");
                _catalogStandardMappings.Add(Guid.Parse("2ca57d14-a579-4fb1-a3b3-c5799350144b"), "ISYBAU01");
                _catalogStandardMappings.Add(Guid.Parse("fcf596a2-c27b-404c-9a8e-afbceb31d1d8"), "ISYBAU96");
                _catalogStandardMappings.Add(Guid.Parse("ac2c67f0-629a-41f9-b170-023a08a17b68"), "DWAM149-2:2006");
                _catalogStandardMappings.Add(Guid.Parse("d6852184-e331-4b5e-b43f-52c75fa4f482"), "DWAM149-2:2013");
                _catalogStandardMappings.Add(Guid.Parse("f79801e1-88eb-4774-abf8-08e65a54c667"), "DWAM149-2:2006");
                _catalogStandardMappings.Add(Guid.Parse("c0386b9e-b768-4686-a9e5-adfafa77aa40"), "EN13508");
                _catalogStandardMappings.Add(Guid.Parse("51119f6c-5a53-45ef-a9aa-1d2af5f2c4b5"), "EN13508");
                _catalogStandardMappings.Add(Guid.Parse("87c011c1-d1aa-4b77-9a15-e831d55bc28a"), "EN13508");
            }
            }

            if (!String.IsNullOrEmpty(insp.INS_Standard))
            {
                return insp.INS_Standard;
            }
            else if (insp.INS_Catalog_REF != null)
            {
                String catalogStandard;
                if (_catalogStandardMappings.TryGetValue(insp.INS_Catalog_REF.Value, out catalogStandard))
                {
                    return catalogStandard;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Erzeugung eines HI Datensatzes
        /// </summary>
        /// <param name="section">Haltung</param>
        /// <param name="hg">HG Datensatz, dem die HIs zugeordnet werden sollen</param>
        /// <param name="valvaRiaModel">Exportmodell</param>
        public void BuildHi(SECTION section, DATAHG hg, ValvariaModelExport valvaRiaModel)
        {
            // Assigns a fresh list, so calling BuildHi again for the same HG replaces its HI
            // records instead of appending to them.
            hg.HI = new List<DATAHGHI>();
            foreach (SECINSP nodInsp in valvaRiaModel.SectionInspections.Where(x => x.INS_Section_FK == section.OBJ_PK))
            {
                // Most helpers return an empty string on a miss, and the ?? operators also catch
                // null values stored in the model, such as a null JOB_Number. HI101 is "I" when
                // the direction is null or 1 and "G" for any other value, so 2 gives "G". HI107 is
                // "J" only when INS_Cleaned equals 1. Dates use yyyy-MM-dd and times use HH:mm:ss.
                // HI110 rounds the water level to a whole number with invariant culture, so 12.6
                // gives "13". HI206 is always empty.
                var hi = new DATAHGHI
                {
                    HI001 = FindParticipant(nodInsp.INS_Job_FK, "CLI", valvaRiaModel) ?? string.Empty,
                    HI002 = GetJobNumber(nodInsp.INS_Job_FK, valvaRiaModel) ?? string.Empty,
                    HI003 = nodInsp.INS_SortOrder.ToString(),
                    HI004 = nodInsp.INS_Purpose ?? string.Empty,
                    HI005 = GetHI005(nodInsp) ?? string.Empty,
                    HI006 = FindEquipment(nodInsp.INS_Camera_REF, valvaRiaModel) ?? string.Empty,
                    HI007 = nodInsp.INS_ProcessingState ?? string.Empty,
                    HI008 = nodInsp.INS_ProcessingMemo ?? string.Empty,

                    HI101 = (!nodInsp.INS_InspectionDir.HasValue) ? "I" : (nodInsp.INS_InspectionDir.Value == 1) ? "I" : "G",
                    HI102 = nodInsp.INS_AxialRef ?? string.Empty,
                    HI103 = nodInsp.INS_Method ?? string.Empty,
                    HI104 = (nodInsp.INS_StartDate.HasValue) ? nodInsp.INS_StartDate.Value.ToString("yyyy-MM-dd") : string.Empty,
                    HI105 = (nodInsp.INS_StartTime.HasValue) ? nodInsp.INS_StartTime.Value.ToString("HH:mm:ss") : string.Empty,
                    HI106 = nodInsp.INS_Weather ?? string.Empty,
                    HI107 = (nodInsp.INS_Cleaned == 1) ? "J" : "N",
                    HI108 = nodInsp.INS_Temperature ?? string.Empty,
                    HI109 = nodInsp.INS_Drainage ?? string.Empty,
                    HI110 = (nodInsp.INS_StatWaterLevel.HasValue) ? nodInsp.INS_StatWaterLevel.Value.ToString("0", CultureInfo.InvariantCulture) : string.Empty,
                    HI111 = FindParticipant(nodInsp.INS_Job_FK, "CON", valvaRiaModel) ?? string.Empty,
                    HI112 = GetValueHi112FromOperator(nodInsp,valvaRiaModel) ?? string.Empty,
                    HI113 = FindParticipant(nodInsp.INS_Job_FK, "MAN", valvaRiaModel) ?? string.Empty,
                    HI114 = nodInsp.INS_VideoMedia ?? string.Empty,
                    HI115 = nodInsp.INS_VideoRef ?? string.Empty,
                    HI116 = FindVideoFileName(nodInsp, valvaRiaModel) ?? string.Empty,
                    HI117 = nodInsp.INS_PhotoMedia ?? string.Empty,

                    HI201 = nodInsp.INS_Demand ?? string.Empty,
                    HI202 = (nodInsp.INS_DemandDate.HasValue) ? nodInsp.INS_DemandDate.Value.ToString("yyyy-MM-dd") : string.Empty,
                    HI203 = nodInsp.INS_Observer ?? string.Empty,
                    HI204 = (nodInsp.INS_EvalDate.HasValue) ? nodInsp.INS_EvalDate.Value.ToString("yyyy-MM-dd") : string.Empty,
                    HI205 = nodInsp.INS_EvalType ?? string.Empty,
                    HI206 = string.Empty,

                    HI999 = nodInsp.INS_Memo ?? string.Empty
                };

                // Runs before the HI is added to the HG, so the HZ records are attached to the
                // record as it is stored.
                m_hzBuilder.BuildHz(nodInsp, hi, valvaRiaModel);

                hg.HI.Add(hi);
            }

        }

        /// <summary>
        /// Joins observations to their media on the observation key and keeps only media of type
        /// "CLI" that belong to this inspection. It returns the first file name, or null when
        /// nothing matches; the caller turns null into an empty string.
        /// </summary>
        private String FindVideoFileName(SECINSP secinsp, ValvariaModelExport valvaRiaModel) {
            return (from obs in valvaRiaModel.SectionObservations
                    join mm in valvaRiaModel.SectionObservationMedias on obs.OBS_PK equals mm.OMM_Observation_FK
                    where mm.OMM_Type == "CLI" && obs.OBS_Inspection_FK == secinsp.INS_PK
                    select mm.OMM_FileName).FirstOrDefault();
        }

        /// <summary>
        /// Returns an empty string when there is no job key or no job list. Otherwise it returns
        /// the stored job number, which may itself be null.
        /// </summary>
        private string GetJobNumber(Guid? insJobFk, ValvariaModelExport valvaRiaModel)
        {
            if (insJobFk == null || valvaRiaModel.Jobs == null) return string.Empty;
            var job = valvaRiaModel.Jobs.FirstOrDefault(x => x.JOB_PK == insJobFk.Value);
            if (job == null) return string.Empty;
            return job.JOB_Number;
        }

        /// <summary>
        /// One HZ builder per HgHiBuilder instance, reused for every inspection.
        /// </summary>
        private readonly HgHiHzBuilder m_hzBuilder = new HgHiHzBuilder();

        /// <summary>
        /// Swiss French projects leave HI112 empty whatever operator is set. In all other projects
        /// the operator's key is returned, or an empty string when the reference is missing or
        /// matches no operator.
        /// </summary>
        public string GetValueHi112FromOperator(SECINSP nodInsp, ValvariaModelExport exportModel)
        {
            if (exportModel.IsSwissFrenchProject) return String.Empty;
            if (nodInsp.INS_Operator_REF == null) return String.Empty;
            var nodOperator = exportModel.Operators.FirstOrDefault(x => x.OP_PK == nodInsp.INS_Operator_REF);
            if (nodOperator == null) return String.Empty;
            return nodOperator.OP_Key;

        }

        /// <summary>
        /// Maps the camera reference to its equipment key; a null or unmatched reference gives an
        /// empty string.
        /// </summary>
        private string FindEquipment(Guid? equipmentPk, ValvariaModelExport vxModel)
        {
            if (equipmentPk == null) return string.Empty;
            var equipment = vxModel.Equipments.FirstOrDefault(t => t.EQ_PK == equipmentPk.Value);
            if (equipment == null)
            {
                return string.Empty;
            }
            return equipment.EQ_Key;
        }

        /// <summary>
        /// Two-step lookup: first the job-participant link with this job and type code ("CLI",
        /// "CON" or "MAN" in BuildHi), then the participant it references. The participant's
        /// P_Name1 is returned. If several links share the job and type, the first one wins; a
        /// missing link or participant yields an empty string.
        /// </summary>
        private string FindParticipant(Guid? insJobFk, string participantType, ValvariaModelExport vxModel)
        {
            if (insJobFk == null) return string.Empty;
            var jobPx = vxModel.Jobpxs.FirstOrDefault(x => x.JPX_Job_FK == insJobFk.Value && x.JPX_Type == participantType);
            if (jobPx == null) return string.Empty;
            var participant = vxModel.Participants.FirstOrDefault(x => x.P_PK == jobPx.JPX_Participant_REF);
            if (participant == null) return string.Empty;
            return participant.P_Name1;
        }
    }
}
