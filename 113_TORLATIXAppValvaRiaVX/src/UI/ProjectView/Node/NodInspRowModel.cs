/*
 * Wraps a node inspection record as a grid row model and adds ordering, direction-change detection
 * and depth swapping. CompareTo orders rows by start date, then start time, then sort order, with
 * later values first. WasDirectionReversed reads the stored inspection from the data provider only
 * when the direction field was edited, then compares the stored and current direction codes.
 * ChangeObservationsDepths swaps the two depth values on every observation of the inspection and
 * returns them as modified entities.
 */
using System;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
	public class NodInspRowModel : InspectionBaseRowModel, IComparable, IComparable<NodInspRowModel>
	{
		public NodInspRowModel(NODINSP inspection, ViewModelDataProvider dataProvider, bool isNew)
			: base(inspection, dataProvider, isNew)
		{
		}

		/// <summary>
		/// Throws ArgumentException for null or for any object that is not a NodInspRowModel.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null || !(obj is NodInspRowModel))
				throw new ArgumentException("Compared object must be of type NodInspRowModel");
			return CompareTo((NodInspRowModel) obj);
		}

		public int CompareTo(NodInspRowModel other)
		{
			var otherInspection = (NODINSP) other.DataObject;
			DateTime? lastDate = _inspection.INS_StartDate?.Date;
			DateTime? nextDate = otherInspection.INS_StartDate?.Date;
			TimeSpan? lastTime = _inspection.INS_StartTime?.TimeOfDay;
			TimeSpan? nextTime = otherInspection.INS_StartTime?.TimeOfDay;
			var lastNum = _inspection.INS_SortOrder;
			var nextNum = otherInspection.INS_SortOrder;

			// Returns -1 when this row is later, so an ascending sort puts the latest inspection
			// first. A lifted comparison involving null is false, so a missing date on either side
			// falls through to the time, then the sort order. Two rows with all three values null
			// compare as 0.
			if (lastDate > nextDate)
			{
				return -1;
			}
			else if (lastDate < nextDate)
			{
				return 1;
			}
			else if (lastTime > nextTime)
			{
				return -1;
			}
			else if (lastTime < nextTime)
			{
				return 1;
			}
			else if (lastNum > nextNum)
			{
				return -1;
			}
			else if (lastNum < nextNum)
			{
				return 1;
			}

			return 0;
		}

		public bool WasDirectionReversed()
		{
			// Only an edited direction field can count as a reversal, which avoids a lookup for
			// untouched rows.
			if (!_fieldsModified.ContainsKey(Table.MetaData_.INS_InspectionDir))
				return false;

			var originalInspection = _dataProvider.GetNodeInspection(_inspection.INS_PK);

			if (originalInspection == null)
				return false;

			return WasDirectionReversed(originalInspection.INS_InspectionDir);
		}

		/// <summary>
		/// True only for a swap between codes 1 and 2 in either direction. Any other code or null
		/// gives false.
		/// </summary>
		private bool WasDirectionReversed(int? originalInspection)
		{
			return (_inspection.INS_InspectionDir == 2 && originalInspection == 1) ||
				   (_inspection.INS_InspectionDir == 1 && originalInspection == 2);
		}

		public EditModelChanges ChangeObservationsDepths()
		{
			var changes = new EditModelChanges();
			_dataProvider
				.GetNodeObservations(_inspection.INS_PK)
				.ForEach(obs =>
				{
					// Depth and depth-to-go are exchanged: for example, 3.5 and 12.0 become 12.0
					// and 3.5. Each changed observation is added to the Modified set of the
					// returned changes.
					var old = (obs.DataObject as NODOBS);
					var oldValue = old.OBS_Depth;
					old.OBS_Depth = old.OBS_DepthToGo;
					old.OBS_DepthToGo = oldValue;
					changes.UserDBObjects[System.Data.Entity.EntityState.Modified].Add(old);
				});

			return changes;
		}
	}
}
