/*
 * Recomputes derived inspection fields in batches of 1000 non-deleted inspections. Each batch
 * resets control and highest grade, sets the completed and abandoned flags from observation
 * code-type bits, then raises the highest grade from statistics rows. It then commits and clears
 * the context before the next batch.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Data.Entity;
using System.Data.Common;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// Classe de database principale (legata al DB utenti)
	/// </summary> 
    public partial class UserDatabase : Database, IDisposable
	{
		#region Updates

		
		public void UpdateVirtualFieldsNODINSP(bool clearIfSet)
		{
			var inspectionsIds = m_entity.NODINSP.Where(x => x.INS_Deleted == null).Select(x => x.INS_PK).ToList();

			if (inspectionsIds.Count == 0)
			{
				// Nothing to do
				return;
			}

			// Work in batches
			int takeMax = 1000;
			int taken = 0;

			// Bit masks tested against OBS_CodeTypeFlags: value 1 marks abandoned, value 4 marks
			// end.
			var lt = new
			{
				abandoned = 1,
				end = 4
			};

			while (taken < inspectionsIds.Count)
			{
				var inspectionsIdsBatch = inspectionsIds.Skip(taken).Take(takeMax);

				// With 2500 ids, batches start at 0, 1000 and 2000; the last takes 500, and taken
				// reaches 3000, ending the loop.
				taken += takeMax;

				// 1) Update NODINSP

				var inspections = m_entity
					.NODINSP
					.Where(item => inspectionsIdsBatch.Contains(item.INS_PK))
					.ToDictionary(item => item.INS_PK, item => item);

				foreach (var item in inspections.Values)
				{
                    if (clearIfSet || item.INS_Control == null) item.INS_Control = 0;
					// When clearIfSet is false, an existing grade is kept; step 4 can only raise
					// it.
					if (clearIfSet || item.INS_HighestGrade == null) item.INS_HighestGrade = null;
				}

				// 2) Update the completed flag hand-by-hand

				foreach (var itemId in m_entity.NODOBS.Where(itemObs => itemObs.OBS_Deleted == null && inspectionsIdsBatch.Contains(itemObs.OBS_Inspection_FK) && ((int)itemObs.OBS_CodeTypeFlags & lt.end) == lt.end).Select(itemObs => itemObs.OBS_Inspection_FK))
				{
					// Every observation key comes from the batch, so the dictionary lookup finds
					// its inspection.
					var i = inspections[itemId];

					i.V_INS_Completed = true;
				}

				// 3) Update the Abandoned flag hand-by-hand

				foreach (var itemId in m_entity.NODOBS.Where(itemObs => itemObs.OBS_Deleted == null && inspectionsIdsBatch.Contains(itemObs.OBS_Inspection_FK) && ((int)itemObs.OBS_CodeTypeFlags & lt.abandoned) == lt.abandoned).Select(itemObs => itemObs.OBS_Inspection_FK))
				{
					var i = inspections[itemId];

					i.V_INS_Abandoned = true;
					// This pass runs after the completed pass, so an inspection with both an end
					// and an abandoned observation ends up abandoned and not completed.
					i.V_INS_Completed = false;
				}

				// 4) Update the HighestGrade hand-by-hand

				foreach (var s in m_entity.NODSTAT.Where(itemStat => itemStat.STA_Deleted == null && inspectionsIdsBatch.Contains(itemStat.STA_Inspection_FK) && itemStat.STA_HighestGrade != null).Select(itemStat => new { InspId = itemStat.STA_Inspection_FK, HighestGrade = itemStat.STA_HighestGrade.Value }))
				{
					var i = inspections[s.InspId];

					// Keeps the maximum over all statistics rows: grades 2 and then 4 leave 4.
					if (i.INS_HighestGrade == null || i.INS_HighestGrade < s.HighestGrade)
						i.INS_HighestGrade = s.HighestGrade;
				}

				//---------------------------------

				Commit(true, false);

				// Free memory

				this.Clear();
			}
		}

		#endregion Updates

	}
}
