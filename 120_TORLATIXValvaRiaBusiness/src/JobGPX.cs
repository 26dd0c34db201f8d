/*
 * Wraps the JOBGPX entity in the shared BaseObjects<JobGPX, JOBGPX> layer. A constructor builds a
 * new row for a login, and a lookup finds a row by job, work group and work process. Static
 * helpers hand deletion and paged listing to the base class. The lookup checks the context's
 * pending inserts and deletes before it queries the store, so a row added in the same unit of work
 * is found and a row marked for deletion yields null.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.EF;
using System.ServiceModel;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Business
{
	[Serializable]
	[DataContract(IsReference = true)]
	[DefaultProperty("Name")]
	public sealed class JobGPX : BaseObjects<JobGPX, JOBGPX>
	{
		/// <summary>
		/// Creates one JOBGPX with a fresh Guid key and the given login, leaving every other column
		/// at its default. It stores the row as a one-element array in m_object, and only after
		/// that calls CreateEntityKey and sets the state.
		/// </summary>
		public JobGPX(String login) : base(true) // New!
		{
			m_object = (new JOBGPX[1]
			{
				new JOBGPX
				{
					JGPX_PK = Guid.NewGuid(),
					JGPX_Login = login
				}
			});
			CreateEntityKey();
			ObjectState = new ObjectState(true, 1); // new!
		}

		/// <summary>
		/// Each value spells a JOBGPX property name; the lookup below uses JGPX_Job_FK,
		/// JGPX_WorkGroup_REF and JGPX_WorkProc_REF by those names.
		/// </summary>
		public const String JGPX_PK = "JGPX_PK";
		public const String JGPX_JOB_FK = "JGPX_Job_FK";
		public const String JGPX_WORKGROUP = "JGPX_WorkGroup";
		public const String JGPX_WORKPROC = "JGPX_WorkProc";
		public const String JGPX_LOGIN = "JGPX_Login";
		public const String JGPX_WORKGROUP_REF = "JGPX_WorkGroup_REF";
		public const String JGPX_WORKPROC_REF = "JGPX_WorkProc_REF";
		public const String JGPX_POSITION_REF = "JGPX_Position_REF";
		public const String JGPX_REPORT_REF = "JGPX_Report_REF";
		public const String JGPX_EXPORTTYPE = "JGPX_ExportType";
		public const String JGPX_EXPORTHOST = "JGPX_ExportHost";
		public const String JGPX_EXPORTFOLDER = "JGPX_ExportFolder";
		public const String JGPX_EXPORTUSER = "JGPX_ExportUser";
		public const String JGPX_EXPORTPASSWORD = "JGPX_ExportPassword";
		public const string JGPX_MESSAGETYPE = "JGPX_MessageType";
		public const string JGPX_MESSAGERECEIVER = "JGPX_MessageReceiver";
		public const String JGPX_PLANNAME = "JGPX_PlanName";
		public const String JGPX_SORTORDER = "JGPX_SortOrder";
		public const String JGPX_SYSDATA = "JGPX_SysData";
		public const String JGPX_DELETED = "JGPX_Deleted";
		public const String JGPX_TIMESTAMP = "JGPX_TimeStamp";

		public static JOBGPX FindByJobAndGroupAndProcess(WCUSEREntities ent, Guid job, Guid workGroup, Guid workProc)
		{
			// Only Added and Deleted entries are scanned, compared by exact runtime type. Rows
			// saved or loaded earlier are left to the store query at the end.
			foreach (var stateEntry in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(JOBGPX))))
			{
				JOBGPX obj = (JOBGPX)stateEntry.Entity;
				if (obj.JGPX_Job_FK == job && obj.JGPX_WorkGroup_REF == workGroup && obj.JGPX_WorkProc_REF == workProc)
				{
					// A match pending deletion ends the search with null, so the store query
					// cannot hand the still-saved row back.
					if (stateEntry.State == System.Data.Entity.EntityState.Deleted)
					{
						return null;
					}
					return obj;
				}
			}
			// With no tracked match, the first stored row with all three keys is returned, or null
			// if none exists.
			return (ent.JOBGPX.FirstOrDefault(r => r.JGPX_Job_FK == job && r.JGPX_WorkGroup_REF == workGroup && r.JGPX_WorkProc_REF == workProc));
		}

		/// <summary>
		/// Forwards to BaseObjects.Delete unchanged, with null as the final argument.
		/// </summary>
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options)
		{
			return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, null);
		}

		public JobGPX()
		{
		}

		public JobGPX(JOBGPX obj) : base(obj)
		{
		}

		public JobGPX(JOBGPX[] obj) : base(obj)
		{

		}

		public JobGPX(Exception err) : base(err)
		{

		}

		/// <summary>
		/// Passes filter, order and skip/take paging straight to the inherited GetObjects.
		/// </summary>
		public static JOBGPX[] JOBGPXS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			return GetObjects(ent, criteria, orderBy, skip, take);
		}
	}
}
