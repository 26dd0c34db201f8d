/*
 * Wraps PROCESS entity rows in BaseObjects<,>, with the table's column-name constants, four
 * constructors and one paged lookup. Unlike the program and view wrappers, it has no constructor
 * that builds a new keyed entity, no key lookups, no delete entry point and no relations.
 */
using System;
using System.Linq;

using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
	[Serializable, DataContract]
	[System.ComponentModel.DefaultProperty("Name")]
	public sealed class _Process : BaseObjects<_Process, PROCESS>
	{
		#region Properties

		// Primary Key
		public new const string PROC_PK = "PROC_PK";
		// Columns
		public const string PROC_MANDATOR_FK = "PROC_Mandator_FK";
		/// <summary>
		/// Names of PROCESS columns. PROC_PK and the three system columns at the end are marked new
		/// to hide same-named base members.
		/// </summary>
		public const string PROC_USERGROUP_FK = "PROC_UserGroup_FK";
		public const string PROC_NUMBER = "PROC_Number"; 
		public const string PROC_KEY1 = "PROC_Key1";
		public const string PROC_KEY2 = "PROC_Key2";
		public const string PROC_TYPE = "PROC_Type";
		public const string PROC_DESCRIPTION = "PROC_Description"; 
		public const string PROC_RULENAME = "PROC_RuleName";
		public const string PROC_GLOBALVISIBLE = "PROC_GlobalVisible";
		public const string PROC_WEBVISIBLE = "PROC_WebVisible";
		public const string PROC_CREATIONDATE = "PROC_CreationDate";
		public const string PROC_SENTTIME = "PROC_SentTime"; 
		public const string PROC_EXECTIME = "PROC_ExecTime";
		public const string PROC_PRIORITY = "PROC_Priority";
		public const string PROC_STATUS = "PROC_Status"; 
		public const string PROC_SENDER = "PROC_Sender"; 
		public const string PROC_RECIPIENT_REF = "PROC_Recipient_REF"; 
		public const string PROC_RETRYONABORT = "PROC_RetryOnAbort"; 
		public const string PROC_NOTIFYFINISHED = "PROC_NotifyFinished"; 
		public const string PROC_NOTIFYABORTED = "PROC_NotifyAborted";
		public const string PROC_STARTTIME = "PROC_StartTime"; 
		public const string PROC_ENDTIME = "PROC_EndTime"; 
		public const string PROC_ABORTREASON = "PROC_AbortReason";
		public const string PROC_SORTORDER = "PROC_SortOrder";
		public new const string PROC_SYSDATA = "PROC_SysData";
		public new const string PROC_DELETED = "PROC_Deleted";
		public new const string PROC_TIMESTAMP = "PROC_TimeStamp";

		#endregion

		#region Constructor

		/// <summary>
		/// Takes no arguments and sets up no PROCESS row itself. The other constructors pass an
		/// entity, an array or an exception to the base class.
		/// </summary>
		public _Process()
		{
		}

		public _Process(PROCESS obj) : base(obj)
		{
		}

		public _Process(PROCESS[] obj) : base(obj)
		{
		}

		public _Process(Exception err) : base(err)
		{
		}
		#endregion Constructor

		#region Lookup

		/// <summary>
		/// Forwards criteria, order and paging unchanged to the inherited GetObjects.
		/// </summary>
		public static PROCESS[] PROCESSS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
		{
			return GetObjects(ent, criteria, orderBy, skip, take);
		}
		#endregion Lookup
	}
}
