/*
 * Stores work orders keyed by Id and gives each a ProjectInfo built from the matching local
 * project row, or a new ProjectInfo when no row matches. The single-item path queries only that
 * project's row. AddRange and RebuildProjectInfos load the whole project table once. Either way
 * the projects pass through WebProjectApiService.InitializeProjectInfos. Work orders that already
 * have a ProjectInfo are left untouched, so rebuilding only fills gaps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.Repository {
	[Serializable]
	public class WorkOrderCollection : ICollection<WorkOrderInfo> {
		private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.Enterprise.Repository.WorkOrderCollection";
		private Dictionary<Guid, WorkOrderInfo> _internalStorage;
		public WorkOrderCollection() {
			_internalStorage = new Dictionary<Guid, WorkOrderInfo>();
		}

		public int Count => _internalStorage.Count;

		public bool IsReadOnly => false;

		public void Add(WorkOrderInfo item) {
			if(item == null) throw new ArgumentNullException();
			InitProjectInfo(item);
			// Dictionary.Add throws on a duplicate Id, after ProjectInfo has already been filled
			// in.
			_internalStorage.Add(item.Id, item);
		}

		public void AddRange(IEnumerable<WorkOrderInfo> workOrders) {
			if(workOrders == null) throw new ArgumentNullException();
			// Initializing the batch first sets every ProjectInfo, so each Add below skips its own
			// lookup; a duplicate Id part-way leaves earlier items added.
			InitProjectInfo(workOrders);
			foreach(var wo in workOrders) {
				this.Add(wo);
			}
		}

		public void Clear() {
			_internalStorage.Clear();
		}

		public bool Contains(WorkOrderInfo item) {
			if(item == null) throw new ArgumentNullException();
			// Membership is by Id only, so another object with the same Id counts as contained.
			return _internalStorage.ContainsKey(item.Id);
		}

		public void CopyTo(WorkOrderInfo[] array, int arrayIndex) {
			_internalStorage.Values.CopyTo(array, arrayIndex);
		}

		public IEnumerator<WorkOrderInfo> GetEnumerator() {
			return _internalStorage.Values.Select(i => i).GetEnumerator();
		}

		public bool Remove(WorkOrderInfo item) {
			if(item == null) throw new ArgumentNullException();
			return _internalStorage.Remove(item.Id);
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return _internalStorage.Values.Select(i => i).GetEnumerator();
		}

		public void RebuildProjectInfos() {
			InitProjectInfo(_internalStorage.Values);
		}
		[OnDeserialized]
		private void OnDeserialized(StreamingContext c) {
			_internalStorage = _internalStorage ?? new Dictionary<Guid, WorkOrderInfo>();
		}

		private void InitProjectInfo(WorkOrderInfo workOrder) {
			if(workOrder.ProjectInfo != null) return;
			var vxProjects = new List<ProjectInfo>();
			var vxProject = GetVXProject(workOrder.ProjectId);
			// Passing a list, even an empty one, keeps the bulk overload from loading the whole
			// table.
			if(vxProject != null) vxProjects.Add(vxProject);
			InitProjectInfo(new[] { workOrder }, vxProjects);
		}

		private void InitProjectInfo(IEnumerable<WorkOrderInfo> workOrders, IEnumerable<ProjectInfo> vxProjects = null) {
			vxProjects = vxProjects ?? GetVXProjects();
			vxProjects = new WebProjectApiService().InitializeProjectInfos(vxProjects.ToList());

			foreach(var wo in workOrders) {
				if(wo.ProjectInfo != null) continue;
				wo.ProjectInfo = vxProjects.FirstOrDefault(i => i.ProjectId == wo.ProjectId) ?? new ProjectInfo();
				// The local project name wins, else the work order name, and both end up equal:
				// null and "Pump A" give "Pump A" to both.
				wo.ProjectInfo.ProjectName = wo.Name = wo.ProjectInfo.ProjectName ?? wo.Name;
				wo.ProjectInfo.IsOnWeb = true;
				wo.ProjectInfo.IsEnterprise = true;
				// A null CompanyId becomes Guid.Empty; WebProjectId takes the work order's own Id.
				wo.ProjectInfo.CompanyId = wo.CompanyId ?? Guid.Empty;
				wo.ProjectInfo.WebProjectId = wo.Id;
				wo.ProjectInfo.ProjectId = wo.ProjectId;
				// The closure reads wo.ProjectStatus at call time; it gives "Submitted" or "Media
				// Uploaded" only while the upload status is OnWeb or NotExist, otherwise null.
				wo.ProjectInfo.ProgressStatusTextProvider = proj => {
					if(wo.ProjectStatus == EnterpriseProjectStatus.Submitted && (
						proj.UploadStatus == WebPublish.UploadStatus.OnWeb ||
					    proj.UploadStatus == WebPublish.UploadStatus.NotExist)
					) return Translation.Txt(CLASS_NAME, "WorkOrderProgressStatusSubmitted", "Submitted");
					if(wo.ProjectStatus == EnterpriseProjectStatus.ReadyToReview && (
						proj.UploadStatus == WebPublish.UploadStatus.OnWeb ||
					    proj.UploadStatus == WebPublish.UploadStatus.NotExist)
					) return Translation.Txt(CLASS_NAME, "WorkOrderProgressStatusMediaUploaded", "Media Uploaded");
					return null;
				};
			}
		}

		private IEnumerable<ProjectInfo> GetVXProjects() {
			// Loads the full table before mapping each row.
			return TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.ToList().Select(x => x.ToProjectInfo());
		}

		private ProjectInfo GetVXProject(Guid projectId) {
			var proj = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.FirstOrDefault(i => i.PDIR_PK == projectId);
			return proj?.ToProjectInfo();
		}
	}
}
