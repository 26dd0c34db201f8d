/*
 * Recomputes the derived fields of non-deleted section observations in batches of 1000 ids. For
 * each batch, it optionally resets the media flags and OBS_Control. It then sets one flag per live
 * media row type and recomputes V_OBS_OpenContDefect for observations whose OBS_CD_Code2 is "1".
 * Each batch is committed and cleared before the next one loads.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using System.Data.Common;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase:Database, IDisposable
    {
        /// <summary>
        /// When clearIfSet is true, all six media flags are reset and OBS_Control becomes 0 on
        /// every observation. When it is false, stored flags stay as they are and OBS_Control is
        /// set to 0 only where it is null.
        /// </summary>
        public void UpdateVirtualFieldsSECOBS(bool clearIfSet)
        {
         
            //update codes and picturess first
            var obsIDs = m_entity.SECOBS.Where(x => x.OBS_Deleted == null).Select(x => x.OBS_PK).ToList();
            if (obsIDs.Count == 0)
                return;

            const int batchSize = 1000;
            for (int i = 0; i < obsIDs.Count; i += batchSize)
            {
                // Skip/Take runs over the in-memory id list; for example, 2500 ids give batches
                // 0–999, 1000–1999 and 2000–2499.
                var observationIds = obsIDs.Skip(i).Take(batchSize);

                // Rows are keyed by primary key so media rows can be matched by their observation
                // id. Every media query below is limited to the same batch ids, so the dictionary
                // lookups find their keys.
                var allObsDict = m_entity.SECOBS.Where(item => observationIds.Contains(item.OBS_PK)).ToDictionary(x => x.OBS_PK, x => x);

                foreach (var itemObs in allObsDict.Values)
                {
                    if (clearIfSet)
                    {
                        itemObs.V_OBS_Picture1 = false;
                        itemObs.V_OBS_Picture2 = false;
                        itemObs.V_OBS_Clip = false;
                        itemObs.V_OBS_Scan = false;
                        itemObs.V_OBS_LaserScan = false;
                        itemObs.V_OBS_TallaDor = false;
                    }
                    if (!clearIfSet && itemObs.OBS_Control != null)
                        continue;
                    // This line is reached for every row when clearIfSet is true, and otherwise
                    // only when OBS_Control is null.
                    itemObs.OBS_Control = 0;
                }

                // A deleted media row is skipped; flags are reset above only when clearIfSet is
                // true, so this pass only sets them.
                foreach (var idObsPic in m_entity.SECOBSMM.Where(itemSECOBSMM => observationIds.Contains(itemSECOBSMM.OMM_Observation_FK) && itemSECOBSMM.OMM_Deleted == null && itemSECOBSMM.OMM_Type == "PI1").Select(itemSECOBSMM => itemSECOBSMM.OMM_Observation_FK))
                {
                    // An observation with several media rows of one type just has its flag set to
                    // true again.
                    allObsDict[idObsPic].V_OBS_Picture1 = true;
                }


                foreach (var idObsPic in m_entity.SECOBSMM.Where(itemSECOBSMM => observationIds.Contains(itemSECOBSMM.OMM_Observation_FK) && itemSECOBSMM.OMM_Deleted == null && itemSECOBSMM.OMM_Type == "PI2").Select(itemSECOBSMM => itemSECOBSMM.OMM_Observation_FK))
                {
                    allObsDict[idObsPic].V_OBS_Picture2 = true;
                }



                foreach (var idObsClip in m_entity.SECOBSMM.Where(itemSECOBSMM => observationIds.Contains(itemSECOBSMM.OMM_Observation_FK) && itemSECOBSMM.OMM_Deleted == null && itemSECOBSMM.OMM_Type == "CLI").Select(itemSECOBSMM => itemSECOBSMM.OMM_Observation_FK))
                {
                    allObsDict[idObsClip].V_OBS_Clip = true;
                }


                foreach (var idObsScan in m_entity.SECOBSMM.Where(itemSECOBSMM => observationIds.Contains(itemSECOBSMM.OMM_Observation_FK) && itemSECOBSMM.OMM_Deleted == null && itemSECOBSMM.OMM_Type == "SCA").Select(itemSECOBSMM => itemSECOBSMM.OMM_Observation_FK))
                {
                    allObsDict[idObsScan].V_OBS_Scan = true;
                }

                foreach (var idObsScan in m_entity.SECOBSMM.Where(itemSECOBSMM => observationIds.Contains(itemSECOBSMM.OMM_Observation_FK) && itemSECOBSMM.OMM_Deleted == null && itemSECOBSMM.OMM_Type == "LSC").Select(itemSECOBSMM => itemSECOBSMM.OMM_Observation_FK))
                {
                    allObsDict[idObsScan].V_OBS_LaserScan = true;
                }

                foreach (var idObsScan in m_entity.SECOBSMM.Where(itemSECOBSMM => observationIds.Contains(itemSECOBSMM.OMM_Observation_FK) && itemSECOBSMM.OMM_Deleted == null && itemSECOBSMM.OMM_Type == "ESC").Select(itemSECOBSMM => itemSECOBSMM.OMM_Observation_FK))
                {
                    allObsDict[idObsScan].V_OBS_TallaDor = true;
                }

                // Only observations with OBS_CD_Code2 "1" get V_OBS_OpenContDefect rewritten; all
                // others keep their stored value.
                var obsContDefect = allObsDict.Values.Where(x => x.OBS_CD_Code2 == "1").ToList();
                if (obsContDefect.Count > 0)
                {
                    var obsInspections = obsContDefect.Select(x => x.OBS_Inspection_FK).Distinct();
                    // The matching rows are loaded once per batch and may come from outside the
                    // batch, as long as they belong to the same inspections.
                    var inspectionObs = m_entity.SECOBS.Where(obs => obs.OBS_Deleted == null && obsInspections.Contains(obs.OBS_Inspection_FK) && obs.OBS_CD_Code2 == "9").ToList();
                    foreach (var item in obsContDefect)
                    {
                        var insId = item.OBS_Inspection_FK;
                        var cdNumber = CodeNumberOf(item.OBS_CD_Code1);
                        // The flag becomes false when a "9" row in the same inspection has the
                        // same code number. For example, Code1 "A12" matches "B12". A null or
                        // empty Code1 gives a null number, which never matches, so the flag stays
                        // true.
                        item.V_OBS_OpenContDefect = !inspectionObs.Any(x => { return x.OBS_Inspection_FK == insId && cdNumber != null && cdNumber == CodeNumberOf(x.OBS_CD_Code1); });
                    }

                }

                // This runs once per batch, after all of its flags are set, so each batch is saved
                // before the next one loads.
                Commit(true, false);
                Clear();
            }
        }

        /// <summary>
        /// The body is empty, so calling this changes nothing.
        /// </summary>
        public void UpdateVirtualFieldsNODE(bool clearIfSet)
        {

        }

        private static string CodeNumberOf(string code)
        {
            // Drops the first character: "A12" gives "12", "A" gives "", and null or "" gives
            // null.
            return string.IsNullOrEmpty(code) ? null : code.Substring(1);
        }
    }
}
