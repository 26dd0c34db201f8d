/*
 * Adds bulk maintenance operations to the user database: recomputing derived flags on node
 * observations, copying system list items into user lists, clearing statistics and checking
 * integrity. UpdateVirtualFieldsNODOBS walks observation ids in blocks, setting media-presence
 * flags, OBS_Control and V_OBS_OpenContDefect, and commits each block. FindAbortInspection and
 * InsertCombinedInspection_C_Observations share the abordIdx list: the first fills it with flagged
 * observation indices, and the second acts only when it holds exactly two. The DC_ classes are
 * small key records whose node keys feed the dictionary extension methods.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase : TORLATIX.ValvaRia.Database.Database
    {
        #region Public Methods
        /// <summary>
        /// Reads the keys of all non-deleted node observations once, then works in blocks of 1000,
        /// so 2500 ids give passes over 0-999, 1000-1999 and 2000-2499. With clearIfSet true every
        /// observation in a block has its five media flags reset and OBS_Control set to 0; with
        /// false, existing flags stay and only a null OBS_Control becomes 0.
        /// </summary>
        public void UpdateVirtualFieldsNODOBS(bool clearIfSet)
        {
            var node_obs_pks = m_entity
                .NODOBS.Where(x => x.OBS_Deleted == null)
                .Select(x => x.OBS_PK)
                .ToList();

            if (node_obs_pks.Count == 0)
            {
                return;
            }

            int blockSizeforNodedObservationsProcessing = 1000;
            int start = 0;
            while (start < node_obs_pks.Count)
            {
                // Skip receives start before it is advanced on the next line, so this block begins
                // at the old position.
                IEnumerable<Guid> observationIds = node_obs_pks.Skip(start).Take(blockSizeforNodedObservationsProcessing);
                start = start + blockSizeforNodedObservationsProcessing;

                var dictNodeObs = m_entity.NODOBS
                    .Where(item => observationIds.Contains(item.OBS_PK))
                    .ToDictionary(x => x.OBS_PK, x => x);

                foreach (NODOBS nodeObservation in dictNodeObs.Values)
                {
                    if (clearIfSet)
                    {
                        nodeObservation.V_OBS_Picture1 = false;
                        nodeObservation.V_OBS_Picture2 = false;
                        nodeObservation.V_OBS_Clip = false;
                        nodeObservation.V_OBS_Scan = false;
                        nodeObservation.V_OBS_LaserScan = false;
                    }
                    if (!clearIfSet && nodeObservation.OBS_Control != null)
                    {
                        continue;
                    }
                    nodeObservation.OBS_Control = 0;
                }

                // The media flags below are only set to true here; they are reset above only when
                // clearIfSet is true. A deleted media row does not count. The dictionary lookup
                // cannot miss, because the ids come from this block.
                foreach (Guid itemSECOBSMM in m_entity.NODOBSMM.Where(itemSECOBSMM => observationIds.Contains(itemSECOBSMM.OMM_Observation_FK) && itemSECOBSMM.OMM_Deleted == null && itemSECOBSMM.OMM_Type == "PI1").Select(itemSECOBSMM => itemSECOBSMM.OMM_Observation_FK))
                {
                    dictNodeObs[itemSECOBSMM].V_OBS_Picture1 = true;
                }

                foreach (Guid itemSECOBSMM in m_entity.NODOBSMM.Where(itemSECOBSMM => observationIds.Contains(itemSECOBSMM.OMM_Observation_FK) && itemSECOBSMM.OMM_Deleted == null && itemSECOBSMM.OMM_Type == "PI2").Select(itemSECOBSMM => itemSECOBSMM.OMM_Observation_FK))
                {
                    dictNodeObs[itemSECOBSMM].V_OBS_Picture2 = true;
                }

                foreach (Guid itemSECOBSMM in m_entity.NODOBSMM.Where(itemSECOBSMM => observationIds.Contains(itemSECOBSMM.OMM_Observation_FK) && itemSECOBSMM.OMM_Deleted == null && itemSECOBSMM.OMM_Type == "CLI").Select(itemSECOBSMM => itemSECOBSMM.OMM_Observation_FK))
                {
                    dictNodeObs[itemSECOBSMM].V_OBS_Clip = true;
                }
                foreach (Guid itemSECOBSMM in m_entity.NODOBSMM.Where(itemSECOBSMM => observationIds.Contains(itemSECOBSMM.OMM_Observation_FK) && itemSECOBSMM.OMM_Deleted == null && itemSECOBSMM.OMM_Type == "SCA").Select(itemSECOBSMM => itemSECOBSMM.OMM_Observation_FK))
                {
                    dictNodeObs[itemSECOBSMM].V_OBS_Scan = true;
                }
                foreach (Guid itemSECOBSMM in m_entity.NODOBSMM.Where(itemSECOBSMM => observationIds.Contains(itemSECOBSMM.OMM_Observation_FK) && itemSECOBSMM.OMM_Deleted == null && itemSECOBSMM.OMM_Type == "LSC").Select(itemSECOBSMM => itemSECOBSMM.OMM_Observation_FK))
                {
                    dictNodeObs[itemSECOBSMM].V_OBS_LaserScan = true;
                }
                // Only block members with Code2 "1" have V_OBS_OpenContDefect recalculated; every
                // other observation keeps its stored value.
                var observationContDefect = dictNodeObs.Values
                    .Where(x => x.OBS_CD_Code2 == "1")
                    .ToList();

                if (observationContDefect.Count > 0)
                {
                    IEnumerable<Guid> obsInspections = observationContDefect.Select(x => x.OBS_Inspection_FK).Distinct();

                    // One query per block fetches the non-deleted Code2 "9" observations of those
                    // inspections, not limited to this block, so a partner held in another block
                    // is still found.
                    var observationClosedDefect = m_entity.NODOBS
                        .Where(obs => obs.OBS_Deleted == null && obsInspections.Contains(obs.OBS_Inspection_FK) && obs.OBS_CD_Code2 == "9")
                        .ToList();

                    foreach (var ob in observationContDefect)
                    {
                        Guid insId = ob.OBS_Inspection_FK;
                        // The defect number is Code1 without its first character, so "S12" pairs
                        // with "F12". A row with an empty Code1 pairs with none.
                        string cdNumber = CodeNumberOf(ob.OBS_CD_Code1);

                        // Set to whether a fetched row of the same inspection has the same defect
                        // number: Code1 "A5" against a "9" row "B5" in the same inspection gives
                        // true, in another inspection false.
                        ob.V_OBS_OpenContDefect = observationClosedDefect.Any(x => x.OBS_Inspection_FK == insId && cdNumber != null && cdNumber == CodeNumberOf(x.OBS_CD_Code1));
                    }
                }

                // Commit and Clear run once per block, not once after the loop.
                Commit();
                Clear();
            }
        }

        /// <summary>
        /// Builds a user list item from name, variant, item and caption, then copies five further
        /// fields. Items failing BaseObjects.IsValid are skipped; Found chooses Update over Insert.
        /// An empty array does nothing.
        /// </summary>
        public void CopyUserList(SYSLIST[] fromList)
        {
            foreach (SYSLIST sysitem in fromList)
            {
                var item = NewUserListItem(sysitem.LIST_Name, sysitem.LIST_Variant_REF, sysitem.LIST_Item, sysitem.LIST_Caption, true);
                if (BaseObjects.IsValid(item))
                {
                    item.Data.LIST_BasedOn_REF = sysitem.LIST_BasedOn_REF;
                    item.Data.LIST_Comment = sysitem.LIST_Comment;
                    item.Data.LIST_Internal = sysitem.LIST_Internal;
                    item.Data.LIST_Description = sysitem.LIST_Description;
                    item.Data.LIST_SortOrder = sysitem.LIST_SortOrder;
                    if (item.Found)
                    {
                        Update(item);
                    }
                    else
                    {
                        Insert(item);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first and last observations whose OBS_CodeTypeFlags has bit 0x01 set.
        /// abortInspection and abortInspectionDistance come from the first one, and the distance
        /// keeps that value even when the result is combined.
        /// </summary>
        public static void FindAbortInspection(List<SECOBS> secobsList, SECINSP inspection, ref bool combinedInspection, ref bool abortInspection, ref float abortInspectionDistance, List<int> abordIdx)
        {
            abordIdx.Clear();

            int firtAbort = 0;
            int end = -1;

            foreach (var obs in secobsList)
            {
                if (CoreLib.BitMaskTest(obs.OBS_CodeTypeFlags.DataField(), 0x01))
                {
                    abortInspection = true;
                    abortInspectionDistance = (float)obs.OBS_Distance.DataField();
                    break;
                }
                // firtAbort counts the observations before the first flagged one; with none
                // flagged it ends equal to secobsList.Count and the ref outputs keep the caller's
                // values.
                firtAbort++;
            }

            // The backward search runs only if observations follow the first flagged one. If only
            // the last observation is flagged, end stays -1 and the inspection is not treated as
            // combined. With a single flagged observation that is not last, end also stays -1.
            if (secobsList.Count > firtAbort + 1)
            {
                for (int i = secobsList.Count - 1; i > firtAbort; i--)
                {
                    if (CoreLib.BitMaskTest(secobsList[i].OBS_CodeTypeFlags.DataField(), 0x01))
                    {
                        end = i;
                        break;
                    }
                }
            }
            // Example: eight observations flagged at 2 and 6. With V_INS_Combined,
            // combinedInspection becomes true, abortInspection false and abordIdx [2, 6]; without
            // it abortInspection stays true and abordIdx is [2].
            if (firtAbort >= 0 && end >= 0 && inspection.V_INS_Combined)
            {
                combinedInspection = true;
                abortInspection = false;
                abordIdx.Add(firtAbort);
                abordIdx.Add(end);
            }
            else if (firtAbort >= 0 && abortInspection)
            {
                abordIdx.Add(firtAbort);
            }
        }

        /// <summary>
        /// Inserts five C observations for a combined inspection and renumbers OBS_SortOrder. Any
        /// other abordIdx length, such as the single index of a plain abort, leaves the list
        /// untouched.
        /// </summary>
        public static void InsertCombinedInspection_C_Observations(Guid inspID, List<SECOBS> secobsList, List<int> abordIdx, string remarkCombined, string remarkInspOtherSide, string remarkUninspected, bool unknownLength = false)
        {
            if (abordIdx.Count != 2)
            {
                return;
            }
            decimal distance1 = secobsList[abordIdx[0]].OBS_Distance.DataField();
            decimal distance2 = secobsList[abordIdx[1]].OBS_Distance.DataField();

            decimal? distanceToGo1 = secobsList[abordIdx[0]].OBS_DistanceToGo;
            decimal? distanceToGo2 = secobsList[abordIdx[1]].OBS_DistanceToGo;

            decimal uninspectedDiff = distance2 - distance1;

            // The uninspected length is the distance between the two flagged observations: 10.5
            // and 40.0 give 29.5, which fills placeholder {0} of remarkUninspected; with
            // unknownLength a translated text replaces the number.
            var f = unknownLength ? Translation.Txt(CLASS_NAME, "UninspectedLength", "Unknown") : uninspectedDiff as object;
            remarkUninspected = string.Format(remarkUninspected, f, "");

            // Three rows sit at the first distance with OBS_ReverseInsp 0 and two at the second
            // with OBS_ReverseInsp 1, so remarkCombined and remarkInspOtherSide appear on both
            // sides.
            List<SECOBS> insObs = new List<SECOBS>()
            {
                new SECOBS() { OBS_Inspection_FK = inspID, OBS_OpCode = "C", OBS_Distance = distance1,     OBS_DistanceToGo = distanceToGo1, OBS_ReverseInsp = 0, OBS_Observation = remarkCombined},

                new SECOBS() { OBS_Inspection_FK = inspID, OBS_OpCode = "C", OBS_Distance = distance1,     OBS_DistanceToGo = distanceToGo1, OBS_ReverseInsp = 0, OBS_Observation = remarkInspOtherSide},
                new SECOBS() { OBS_Inspection_FK = inspID, OBS_OpCode = "C", OBS_Distance = distance1,     OBS_DistanceToGo = distanceToGo1, OBS_ReverseInsp = 0, OBS_Observation = remarkUninspected},
                new SECOBS() { OBS_Inspection_FK = inspID, OBS_OpCode = "C", OBS_Distance = distance2,     OBS_DistanceToGo = distanceToGo2, OBS_ReverseInsp = 1, OBS_Observation = remarkInspOtherSide},

                new SECOBS() { OBS_Inspection_FK = inspID, OBS_OpCode = "C", OBS_Distance = distance2,     OBS_DistanceToGo = distanceToGo2, OBS_ReverseInsp = 1, OBS_Observation = remarkCombined },
            };

            // The rows go directly before the second flagged observation, moving it and every
            // later one five places on; abordIdx itself is not adjusted.
            secobsList.InsertRange(abordIdx[1], insObs);

            int sortOrder = 1;

            // Numbering restarts at 1 over the whole list, so inserted and existing rows end up
            // consecutive in list order.
            foreach (var obs in secobsList)
            {
                obs.OBS_SortOrder = sortOrder++;
            }
        }

        private class DC_NodeInsp
        {
            public Guid NODE_INS_PK { get; set; }
            public Guid NODE_OBJ_PK { get; set; }
        }

        /// <summary>
        /// Node keys are nullable; the extension methods skip a null key, so an inspection missing
        /// one node is indexed only under the other.
        /// </summary>
        public class DC_SectionInspBase
        {
            public Guid SECINSP_INS_PK { get; set; }
            public Guid? FROMNODE_OBJ_PK { get; set; }
            public Guid? TONODE_OBJ_PK { get; set; }
        }

        public class DC_SectionInsp: DC_SectionInspBase
        {
            public Guid SECTION_OBJ_PK { get; set; }
        }
        public class DC_Section : DC_SectionInsp
        {
            public string SECTION_OBJ_TYPE { get; set; }
        }

        public class DC_LateralInsp : DC_SectionInspBase
        {
            public Guid LSINSP_INS_PK { get; set; }
            public int SortOrder { get; set; }

        }

        /// <summary>
        /// Static, so both fields are shared by every UserDatabase instance.
        /// </summary>
        private static KeyValuePair<Guid, USRCOL[]> m_SetProfileTemplate = new KeyValuePair<Guid, USRCOL[]>();
        private static Dictionary<string, object> m_SetProfileLists = new Dictionary<string, object>();

        /// <summary>
        /// Runs four SQL statements, each in its own try so one failure does not stop the rest; the
        /// result is false if any of them threw. Grade and score columns are cleared on every
        /// observation row.
        /// </summary>
        public bool DeleteStatistics()
        {
            string sSQL;
            bool res = true;
            try
            {
                // Rows of types OHY, OST and OOP are kept; under SQL null rules a row with a null
                // STA_Type is kept too.
                sSQL = "DELETE FROM SECSTAT WHERE " +
                       "((STA_Type != 'OHY') AND " +
                       "       (STA_Type != 'OST') AND " +
                       "       (STA_Type != 'OOP'))";
                m_entity.ExecuteStoreCommand(sSQL);
            }
            catch { res = false; }
            try
            {
                sSQL = "DELETE FROM NODSTAT WHERE " +
                       "((STA_Type != 'OHY') AND " +
                       "       (STA_Type != 'OST') AND " +
                       "       (STA_Type != 'OOP'))";
                m_entity.ExecuteStoreCommand(sSQL);
            }
            catch { res = false; }
            try
            {
                sSQL = "UPDATE SECOBS SET " +
                       "OBS_GradeH = null, OBS_GradeS = null, OBS_GradeO = null, " +
                       "OBS_ScoreH = null, OBS_ScoreS = null, OBS_ScoreO = null";
                m_entity.ExecuteStoreCommand(sSQL);
            }
            catch { res = false; }
            try
            {
                sSQL = "UPDATE NODOBS SET " +
                       "OBS_GradeH = null, OBS_GradeS = null, OBS_GradeO = null, " +
                       "OBS_ScoreH = null, OBS_ScoreS = null, OBS_ScoreO = null";
                m_entity.ExecuteStoreCommand(sSQL);
            }
            catch { res = false; }

            return res;
        }

        /// <summary>
        /// Checks this database first and returns false on failure; otherwise returns the meta
        /// database result, or true when there is none. When both run, message comes from the meta
        /// check.
        /// </summary>
        public bool CheckDbIntegrity(out string message, bool throwError = true, bool checkForeignKeys = true)
        {
            if (!CheckDbIntegrity(this.Connector.Information, this, out message, throwError, checkForeignKeys))
            {
                return false;
            }
            return this.MetaDatabase?.CheckDbIntegrity(out message, throwError, checkForeignKeys) ?? true;
        }
        #endregion Public Methods
    }
}
