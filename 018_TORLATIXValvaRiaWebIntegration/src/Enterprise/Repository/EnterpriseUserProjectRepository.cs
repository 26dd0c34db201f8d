/*
 * Holds one enterprise user's master projects, work orders, last selected master project and last
 * synchronization date, saved per user as a binary file through the shared static
 * RepositorySerializer. Callers normally go through Execute, which loads the stored repository
 * with Create, runs the action and disposes the instance. Create starts an empty repository when
 * no file exists or loading fails. Dispose empties the lists it owns and makes guarded members
 * throw, so results that must outlive Execute should be copies, as GetWorkOrdersByMasterProject
 * returns. Changes are written only when SaveChanges is called inside the action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.Repository {
	[Serializable]
	public class EnterpriseUserProjectRepository : IDisposable {
		private static ILogger _logger = Logger.Get<EnterpriseUserProjectRepository>(VXComponent.EnterpriseIntegration);
		private static RepositorySerializer _serializer = new RepositorySerializer();
		/// <summary>
		/// NonSerialized, so a freshly loaded repository starts out not disposed.
		/// </summary>
		[NonSerialized] private bool _isDisposed;
		private List<MasterProjectInfo> _masterProjects;
		private WorkOrderCollection _workOrders;
		/// <summary>
		/// Only the id is kept; LastSelectedMasterProject resolves it against MasterProjects on
		/// each read.
		/// </summary>
		private Guid? _lastSelectedMasterProjectId;
		private DateTime? _lastSynchronizationDate;
		private string _userId;

		private EnterpriseUserProjectRepository(string userId) {
			// The id also names the repository file (userId + ".bin"), so blank ids are rejected.
			if(string.IsNullOrWhiteSpace(userId)) throw new ArgumentException("Argument can not be empty!", "userId");
			_userId = userId;
			_masterProjects = new List<MasterProjectInfo>();
			_workOrders = new WorkOrderCollection();
		}

		/// <summary>
		/// Enterprise User ID
		/// </summary>
		public string UserId {
			get {
				ThrowExeptionIfDisposed();
				return _userId;
			}
		}

		public DateTime? LastSynchronizationDate {
			get {
				ThrowExeptionIfDisposed();
				return _lastSynchronizationDate;
			}
			set {
				ThrowExeptionIfDisposed();
				_lastSynchronizationDate = value;
			}
		}

		public MasterProjectInfo LastSelectedMasterProject {
			get {
				ThrowExeptionIfDisposed();
				// Gives null when no id is stored or when the stored id no longer matches any
				// master project.
				return this.MasterProjects.FirstOrDefault((i => {
					Guid id = i.Id;
					Guid? nullable = this._lastSelectedMasterProjectId;
					if(nullable.HasValue)
						return id == nullable.GetValueOrDefault();
					return false;
				}));
			}
			set {
				ThrowExeptionIfDisposed();
				_lastSelectedMasterProjectId = value != null ? value.Id : default(Guid?);
			}
		}

		public List<MasterProjectInfo> MasterProjects {
			get {
				ThrowExeptionIfDisposed();
				return _masterProjects;
			}
		}

		public WorkOrderCollection WorkOrders {
			get {
				ThrowExeptionIfDisposed();
				// Each read fills in missing ProjectInfo objects, which queries the project table
				// and the web project service again.
				_workOrders.RebuildProjectInfos();
				return _workOrders;
			}
		}

		public IReadOnlyList<WorkOrderInfo> GetWorkOrdersByMasterProject(Guid masterProject) {
			ThrowExeptionIfDisposed();
			// Work orders without a MasterProjectId never match.
			return this.WorkOrders.Where((i => {
				Guid? masterProjectId = i.MasterProjectId;
				Guid nullable = masterProject;
				if(masterProjectId.HasValue)
					return masterProjectId.GetValueOrDefault() == nullable;
				return false;
			})).ToList();
		}

		public WorkOrderInfo GetWorkOrderById(Guid masterProject, Guid projectId) {
			ThrowExeptionIfDisposed();
			return this.GetWorkOrdersByMasterProject(masterProject).FirstOrDefault((i => i.ProjectId == projectId));
		}

		public void SaveChanges() {
			ThrowExeptionIfDisposed();
			try {
				// Writes the whole repository to the user's file; a failure is logged and
				// rethrown, wrapped with the user id.
				_serializer.Serialize(this.UserId, this);
			} catch(Exception ex) {
				var exception = new Exception("Error while saving repository for user " + this.UserId + ". See inner exception", ex);
				_logger.Exception(exception);
				throw exception;
			}
		}

		public static EnterpriseUserProjectRepository Create(string userId) {
			try {
				// An unreadable file is deleted by the serializer, which then throws; the catch
				// below returns an empty repository, so the stored data is lost but callers still
				// get an instance.
				if(_serializer.RepositoryFileExists(userId))
					return _serializer.Deserialize(userId);
				return new EnterpriseUserProjectRepository(userId);
			} catch(Exception ex) {
				_logger.Exception(ex);
				return new EnterpriseUserProjectRepository(userId);
			}
		}

		public static void Execute(string userId, Action<EnterpriseUserProjectRepository> action) {
			if(action == null) throw new ArgumentNullException("action");
			using(var ctx = Create(userId)) action(ctx);
		}

		public static void Execute(Action<EnterpriseUserProjectRepository> action) {
			Execute(EnterpriseWebConnector.Instance.UserId, action);
		}

		public static T Execute<T>(string userId, Func<EnterpriseUserProjectRepository, T> action) {
			if(action == null) throw new ArgumentNullException(nameof(action));
			using(var ctx = Create(userId)) return action(ctx);
		}

		public static T Execute<T>(Func<EnterpriseUserProjectRepository, T> action) {
			return Execute(EnterpriseWebConnector.Instance.UserId, action);
		}

		/// <summary>
		/// The Select is lazy: each user's repository, named by a .bin file in the repository
		/// folder, is loaded and disposed only when the result is enumerated.
		/// </summary>
		public static IEnumerable<T> AllUsersExecute<T>(Func<EnterpriseUserProjectRepository, T> action) {
			return _serializer.GetRepositoryFileNames().Select(userId => Execute(userId, action));
		}

		public void SynchronizeWithWeb() {
			EnterpriseRepositorySynchronizer.Instance.ForceSynchronization();
		}
		[OnDeserialized]
		private void OnDeserialized(StreamingContext c) {
			// Lists absent from the stored file are created so later reads never see null.
			_masterProjects = _masterProjects ?? new List<MasterProjectInfo>();
			_workOrders = _workOrders ?? new WorkOrderCollection();
		}
		#region IDisposable Support

		public void Dispose() {
			if(!_isDisposed) {
				_userId = null;
				_lastSelectedMasterProjectId = default(Guid?);
				_masterProjects?.Clear();
				_masterProjects = null;
				_workOrders?.Clear();
				_workOrders = null;
				_isDisposed = true;
			}
		}

		private void ThrowExeptionIfDisposed() {
			if(_isDisposed) throw new ObjectDisposedException(nameof(EnterpriseUserProjectRepository));
		}
		#endregion
	}
}
