/*
 * Holds the job position selected in the rehabilitation view and the cost rows that belong to it.
 * Setting JobPosId reloads the costs from the data provider into a lazily built binding list and
 * selects the first one. That selection raises JobPositionCostChanged before JobPositionChanged
 * fires and the cross-view message goes out. HandleJobPosCostMessage keeps the list and the
 * selected cost in step with created, updated and removed cost messages.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
	internal class RehabModel : IRehabObjectModel, IJobPosCostObjectModel
	{
		#region "Fields"

		private Guid _jobPosId;
		private Guid _jobPosCostId;

		private Infragistics.Win.FontData _gridEditFont;
		private Infragistics.Win.FontData _gridListFont;

		private ViewModelDataProvider _dataProvider;
		private GridModelBindingList<JobPosCostRowModel> _jobPosCostBinding;

		#endregion
		
		#region "Public Properties"

		/// <summary>
		/// Read from the current project on every access, so the columns follow whatever template
		/// node is current at that moment.
		/// </summary>
		public WCTemplate Template => WCProject.CurrentProject.CurrentTemplateNode;

		#endregion

		public RehabModel(ViewModelDataProvider provider)
		{
			_dataProvider = provider;
		}

		public event EventHandler<Guid> JobPositionChanged;
		public event EventHandler<Guid> JobPositionCostChanged;
		public event EventHandler<Infragistics.Win.FontData> GridEditFontChanged;
		public event EventHandler<Infragistics.Win.FontData> GridListFontChanged;

		#region "Properties"

		public JOBPOS CurrentJobPos { get; set; }

		public JOBPOSCOST CurrentJobPosCost { get; set; }

		public Guid JobPosId
		{
			get { return _jobPosId; }
			set
			{
				// The reload, the event and the broadcast all run only on a real change; assigning
				// the same id again does nothing.
				if (_jobPosId != value)
				{
					_jobPosId = value;
					// Runs before the event so that handlers of JobPositionChanged already see the
					// new cost list and the selected cost.
					GetJobPosCosts();

					JobPositionChanged?.Invoke(this, _jobPosId);

					Messaging.SpreadMessage(this, Messages.NOE_EntrySelectedAcrossViews);
				}
			}
		}

		public Guid JobPosCostId
		{
			get { return _jobPosCostId; }
			set
			{
				if (_jobPosCostId != value)
				{
					_jobPosCostId = value;
					RefreshCurrentJobPosCost();

					JobPositionCostChanged?.Invoke(this, _jobPosCostId);
				}
			}
		}

		public Infragistics.Win.FontData GridEditFont
		{
			get { return _gridEditFont; }
			set
			{
				if (_gridEditFont != value)
				{
					_gridEditFont = value;
					GridEditFontChanged?.Invoke(this, _gridEditFont);
				}
			}
		}

		public Infragistics.Win.FontData GridListFont
		{
			get { return _gridListFont; }
			set
			{
				if (_gridListFont != value)
				{
					_gridListFont = value;
					GridListFontChanged?.Invoke(this, _gridListFont);
				}
			}
		}

		#endregion

		public void HandleJobPosCostMessage(Messages message, JOBPOSCOST positionCost)
		{
			switch (message)
			{
				case Messages.SE_COSTCreated:
					// A created cost may already be in the list, so it is updated in place rather
					// than inserted twice.
					if (JobPosCosts.Any(posCostRow => posCostRow.Id == positionCost.COST_PK))
					{
						JobPosCosts.Update(positionCost);
						// This refresh is needed because the JobPosCostId assignment below does
						// nothing when the id is already selected.
						RefreshCurrentJobPosCost();
					}
					else
					{
						JobPosCosts.Insert(new JobPosCostRowModel(positionCost, _dataProvider, false));
					}

					JobPosCostId = positionCost.COST_PK;
					break;
				case Messages.SE_COSTUpdated:
					JobPosCosts.Update(positionCost);

					if (positionCost.COST_PK == JobPosCostId)
					{
						RefreshCurrentJobPosCost();
					}
					break;
				case Messages.SE_COSTRemoved:
					JobPosCosts.Remove(positionCost.COST_PK);

					// After removal the first remaining row is selected; for example, removing the
					// only cost leaves Count 0 and selects Guid.Empty, which clears
					// CurrentJobPosCost.
					JobPosCostId = JobPosCosts.Count > 0 ? JobPosCosts[0].Id : Guid.Empty;
					break;
			}
		}

		private void RefreshCurrentJobPosCost()
		{
			// Resolves the selected id against the list; an id that is not in the list, including
			// Guid.Empty, gives null.
			CurrentJobPosCost = JobPosCosts.FirstOrDefault(posCost => posCost.Id == _jobPosCostId)?.DataObject as JOBPOSCOST;
		}

		/// <summary>
		/// The new cost is linked to the current position but is not added to JobPosCosts here.
		/// </summary>
		public JobPosCostRowModel CreateNewJobPosCost()
		{
			var jobPosCost = WCProject.CurrentProject.ObjectCreator.New<JOBPOSCOST>(true);

			jobPosCost.COST_JobPos_FK = JobPosId;

			if (CurrentJobPos != null)
			{
				WCProject.CurrentProject.MetaDatabase.ExecuteAction(metaContext =>
				{
					// Copies the key of the position's work process and skips deleted ones; when
					// no match exists the key stays null.
					jobPosCost.COST_Key = metaContext.WORKPROC.FirstOrDefault(workProc => workProc.WP_Deleted == null && workProc.WP_PK == CurrentJobPos.POS_WorkProc_REF)?.WP_Key;
				});
			}

			return new JobPosCostRowModel(jobPosCost, _dataProvider, true);
		}

		#region "Job Cost binding"

		public GridModelBindingList<JobPosCostRowModel> JobPosCosts
		{
			get
			{
				if (_jobPosCostBinding == null)
				{
					// The column layout is taken once from the list view, so later template
					// changes do not reach an existing list.
					_jobPosCostBinding = new GridModelBindingList<JobPosCostRowModel>(GetJobPosCostColumnsInfo(false));
				}

				return _jobPosCostBinding;
			}
		}

		public void GetJobPosCosts()
		{
			var jobPosCosts = _dataProvider.GetJobPosCost(JobPosId);

			JobPosCosts.ReplaceWith(jobPosCosts, false);

			// If the first cost keeps the id already selected, the setter skips and neither the
			// refresh nor the event runs.
			if (jobPosCosts.Count > 0)
			{
				JobPosCostId = jobPosCosts[0].Id;
			}
			else
			{
				JobPosCostId = Guid.Empty;
			}
		}

		#endregion

		#region "Job Position Cost"

		public IEnumerable<GridColumnInfo> GetJobPosCostColumnsInfo(bool edit)
		{
			// The edit flag picks the detail view layout; otherwise the grid view layout is used.
			return Template.Views.FirstOrDefault(view => view.Name == (edit ? "detail_jobposcost" : "grid_jobposcost")).ToColumnInfo(Template);
		}

		#endregion
	}
}
