/*
 * Recomputes derived status fields for non-deleted section inspections, in batches of 1000 ids.
 * For each batch, it resets control and highest-grade values, derives completed, combined and
 * abandoned flags from flagged observations, and raises the highest grade from stat rows. It then
 * commits and clears before the next batch.
 */
using TORLATIX.Data;
using System;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase : Database, IDisposable
    {
        /// <summary>
        /// When clearIfSet is true, INS_Control and INS_HighestGrade are forced to 0 before
        /// recalculation; when false, only null values become 0 and existing grades can only be
        /// raised.
        /// </summary>
        public void UpdateVirtualFieldsSECINSP(bool clearIfSet)
        {
            var inspectionsIds = m_entity.SECINSP
                .Where(x => x.INS_Deleted == null)
                .Select(x => x.INS_PK).ToList();

            // With no live inspections the method returns without committing anything.
            if (inspectionsIds.Count == 0)
                return;

            var divider = 1000;
            var skipIdx = 0;
            // An observation matches a mask only when every bit of the mask is set in
            // OBS_CodeTypeFlags.
            var abandoned = 1; var end = 4;
            while (skipIdx < inspectionsIds.Count)
            {
                // Skip receives skipIdx before the increment, so 2500 ids give batches 0–999,
                // 1000–1999 and 2000–2499.
                var takeIds = inspectionsIds.Skip(skipIdx).Take(divider);
                skipIdx += divider;

                // Keying by primary key lets the observation and stat loops below find their
                // inspection directly.
                var inspections = m_entity.SECINSP
                    .Where(item => takeIds.Contains(item.INS_PK))
                    .ToDictionary(x => x.INS_PK, x => x);

                foreach (var inspection in inspections.Values)
                {
                    // update virtual fields
                    if (clearIfSet || inspection.INS_Control == null)
                        inspection.INS_Control = 0;
                    if (clearIfSet || inspection.INS_HighestGrade == null)
                        inspection.INS_HighestGrade = 0;
                }

                var itemsObsOwnerInspFPV = m_entity.SECOBS
                    .Where(itemObs => itemObs.OBS_Deleted == null
                            && takeIds.Contains(itemObs.OBS_Inspection_FK)
                            && (itemObs.OBS_CodeTypeFlags & end) == end)
                    .Select(x => x.OBS_Inspection_FK);
                foreach (var itemOwnerInspFPV in itemsObsOwnerInspFPV)
                {
                    // Both queries filter on the same id set, so the owning inspection is expected
                    // in the dictionary.
                    inspections[itemOwnerInspFPV].V_INS_Completed = true;
                }

                var itemsObsOwnerInspFMV = m_entity.SECOBS
                    .Where(itemObs => itemObs.OBS_Deleted == null
                            && takeIds.Contains(itemObs.OBS_Inspection_FK)
                            && (itemObs.OBS_CodeTypeFlags & abandoned) == abandoned);
                // This loop runs after the end-flag loop, so its assignments override the
                // Completed flags set there.
                foreach (var itemObs in itemsObsOwnerInspFMV)
                {
                    var inspection = inspections[itemObs.OBS_Inspection_FK];
                    // With inspected length 50, a flagged observation at 30 marks the inspection
                    // Combined and Completed; a second one at 40 then marks it Abandoned. One at
                    // 50 or beyond marks it Abandoned at once.
                    if (inspection.INS_InspectedLength > itemObs.OBS_Distance)
                    {
                        if (inspection.V_INS_Combined)
                        {
                            inspection.V_INS_Abandoned = true;
                            inspection.V_INS_Completed = false;
                        }
                        else
                        {
                            inspection.V_INS_Combined = true;
                            inspection.V_INS_Completed = true;
                        }
                    }
                    else
                    {
                        inspection.V_INS_Abandoned = true;
                        inspection.V_INS_Completed = false;
                    }
                }

                var itemsStat = m_entity.SECSTAT.Where(itemStat =>
                    takeIds.Contains(itemStat.STA_Inspection_FK)
                    && itemStat.STA_Deleted == null
                    && itemStat.STA_HighestGrade != null)
                    .Select(itemStat => new
                    {
                        InspId = itemStat.STA_Inspection_FK,
                        HighestGrade = itemStat.STA_HighestGrade
                    });

                foreach (var itemStat in itemsStat)
                {
                    var inspection = inspections[itemStat.InspId];
                    // Keeps the maximum grade across stat rows; starting from 0, grades 2, 4 and 3
                    // leave 4.
                    if (inspection.INS_HighestGrade == null || (inspection.INS_HighestGrade < itemStat.HighestGrade))
                        inspection.INS_HighestGrade = itemStat.HighestGrade;
                }

                // commit item calcs
                this.Commit(true, false);
                // The commit comes first so the batch's edits are saved before the next batch
                // loads.
                this.Clear();
            }
        }
    }
}
