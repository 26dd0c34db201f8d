/*
 * Wraps the JOBINVOICE entity in the JobInvoice business class. Constants spell its field names, a
 * keyed constructor builds one new invoice with a fresh Guid, and two lookups find an invoice by
 * key and type. Both lookups check the context's pending added, modified and deleted invoices
 * before querying the JOBINVOICE set, so unsaved changes take precedence over stored rows. Delete
 * and JOBINVOICES add no logic of their own and hand their arguments to the inherited DeleteUndo
 * and GetObjects.
 */
using System;
using System.ComponentModel;

using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	[Serializable]
	[DataContract]
	[DefaultProperty("Name")]
	public sealed class JobInvoice : BaseObjects<JobInvoice, JOBINVOICE>
	{
		#region Constants
		/// <summary>
		/// Each value is a field name of the entity, and the value's casing is the one that matches
		/// the property; for example JI_JOB_FK holds "JI_Job_FK".
		/// </summary>
		public const string JI_PK = "JI_PK";
		public const string JI_JOB_FK = "JI_Job_FK";
		public const string JI_JOBVARIANT_REF = "JI_JobVariant_REF";
		public const string JI_INVOICETO_REF = "JI_InvoiceTo_REF";
		public const string JI_COPYTO1_REF = "JI_CopyTo1_REF";
		public const string JI_COPYTO2_REF = "JI_CopyTo2_REF";
		public const string JI_CLERK_REF = "JI_Clerk_REF";
		public const string JI_KEY = "JI_Key";
		public const string JI_TYPE = "JI_Type";
		public const string JI_NUMBER = "JI_Number";
		public const string JI_DESCRIPTION = "JI_Description";
		public const string JI_DATE = "JI_Date";
		public const string JI_REVISION = "JI_Revision";
		public const string JI_REVISIONDATE = "JI_RevisionDate";
		public const string JI_EXECUTIONDATE = "JI_ExecutionDate";
		public const string JI_STATUS = "JI_Status";
		public const string JI_CONDITION = "JI_Condition";
		public const string JI_ENTEREDBY = "JI_EnteredBy";
		public const string JI_GROSSAMOUNT = "JI_GrossAmount";
		public const string JI_DISCOUNT1TEXT = "JI_Discount1Text";
		public const string JI_DISCOUNT1CODE = "JI_Discount1Code";
		public const string JI_DISCOUNT1REF = "JI_Discount1Ref";
		public const string JI_DISCOUNT1RATE = "JI_Discount1Rate";
		public const string JI_DISCOUNT1AMOUNT = "JI_Discount1Amount";
		public const string JI_DISCOUNT2TEXT = "JI_Discount2Text";
		public const string JI_DISCOUNT2CODE = "JI_Discount2Code";
		public const string JI_DISCOUNT2REF = "JI_Discount2Ref";
		public const string JI_DISCOUNT2RATE = "JI_Discount2Rate";
		public const string JI_DISCOUNT2AMOUNT = "JI_Discount2Amount";
		public const string JI_DISCOUNT3TEXT = "JI_Discount3Text";
		public const string JI_DISCOUNT3CODE = "JI_Discount3Code";
		public const string JI_DISCOUNT3REF = "JI_Discount3Ref";
		public const string JI_DISCOUNT3RATE = "JI_Discount3Rate";
		public const string JI_DISCOUNT3AMOUNT = "JI_Discount3Amount";
		public const string JI_VATINCLUDED = "JI_VATIncluded";
		public const string JI_VATRATE = "JI_VATRate";
		public const string JI_VATAMOUNT = "JI_VATAmount";
		public const string JI_NETAMOUNT = "JI_NetAmount";
		public const string JI_INCOMEACCOUNT = "JI_IncomeAccount";
		public const string JI_COSTUNIT = "JI_CostUnit";
		public const string JI_OLDGROSSAMOUNT = "JI_OldGrossAmount";
		public const string JI_OLDNETAMOUNT = "JI_OldNetAmount";
		public const string JI_OLDVATAMOUNT = "JI_OldVATAmount";
		public const string JI_TERMSOFPAYMENT1TEXT = "JI_TermsOfPayment1Text";
		public const string JI_TERMSOFPAYMENT1DAYS = "JI_TermsOfPayment1Days";
		public const string JI_TERMSOFPAYMENT1RATE = "JI_TermsOfPayment1Rate";
		public const string JI_TERMSOFPAYMENT1AMOUNT = "JI_TermsOfPayment1Amount";
		public const string JI_TERMSOFPAYMENT2TEXT = "JI_TermsOfPayment2Text";
		public const string JI_TERMSOFPAYMENT2DAYS = "JI_TermsOfPayment2Days";
		public const string JI_TERMSOFPAYMENT2RATE = "JI_TermsOfPayment2Rate";
		public const string JI_TERMSOFPAYMENT2AMOUNT = "JI_TermsOfPayment2Amount";
		public const string JI_TERMSOFPAYMENT3TEXT = "JI_TermsOfPayment3Text";
		public const string JI_TERMSOFPAYMENT3DAYS = "JI_TermsOfPayment3Days";
		public const string JI_TERMSOFPAYMENT3RATE = "JI_TermsOfPayment3Rate";
		public const string JI_TERMSOFPAYMENT3AMOUNT = "JI_TermsOfPayment3Amount";
		public const string JI_AMOUNTPAID = "JI_AmountPaid";
		public const string JI_DATEPAID = "JI_DatePaid";
		public const string JI_MEMO = "JI_Memo";
		public const string JI_HEADERADVERT = "JI_HeaderAdvert";
		public const string JI_FOOTERADVERT = "JI_FooterAdvert";
		public const string JI_SORTORDER = "JI_SortOrder";
		public const string JI_SYSDATA = "JI_SysData";
		public const string JI_DELETED = "JI_Deleted";
		public const string JI_TIMESTAMP = "JI_TimeStamp";
		#endregion

		#region Constructors
		/// <summary>
		/// Builds a new invoice as a one-element entity array with a fresh Guid primary key, so
		/// each call gets its own key; key and type default to "New Job Invoice" and "UKN".
		/// </summary>
		public JobInvoice(string key = "New Job Invoice", string type = "UKN")
			: base(true)
		{
			m_object = new JOBINVOICE[1];
			m_object[0] = new JOBINVOICE();
			m_object[0].JI_PK = System.Guid.NewGuid();
			m_object[0].JI_Key = key;
			m_object[0].JI_Type = type;
			// Comes after JI_PK, JI_Key and JI_Type are set, so anything it reads from the entity
			// already holds the new values.
			CreateEntityKey();
			ObjectState = new ObjectState(true, 1);
		}
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Key matching ignores case but type matching does not: for a stored key "INV-1" with type
		/// "A", ("inv-1", "A") finds it, while ("INV-1", "a") returns null.
		/// </summary>
		public static JOBINVOICE FindByKeyAndType(WCUSEREntities ent, string key, string type)
		{
			// A null or empty key or type returns null before the context is touched.
			if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(type)) return null;

			JOBINVOICE obj;
			// Pending entries are checked first, so an invoice added or changed in this context
			// but not yet saved is found without going to the database.
			foreach (var o in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted | System.Data.Entity.EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(JOBINVOICE))))
			{
				obj = (JOBINVOICE)o.Entity;
				if (key.Equals(obj.JI_Key, StringComparison.OrdinalIgnoreCase) && type.Equals(obj.JI_Type))
				{
					// A matching entry that is pending deletion ends the search with null, rather
					// than falling through to the query, which would still find the stored row.
					if (o.State == System.Data.Entity.EntityState.Deleted) return null;
					return obj;
				}
			}
			return ent.JOBINVOICE.FirstOrDefault(r => key.Equals(r.JI_Key, StringComparison.OrdinalIgnoreCase) && type.Equals(r.JI_Type));
		}


		/// <summary>
		/// Same lookup as FindByKeyAndType, but JI_Job_FK must also equal job, so one key and type
		/// can exist under several jobs and each is found on its own.
		/// </summary>
		public static JOBINVOICE FindByJobAndKeyAndType(WCUSEREntities ent, Guid job, string key, string type)
		{
			if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(type)) return null;

			JOBINVOICE obj;
			foreach (var o in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted | System.Data.Entity.EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(JOBINVOICE))))
			{
				obj = (JOBINVOICE)o.Entity;
				// The first pending entry that meets all three conditions decides the result: it
				// is either returned or, if deleted, turned into null.
				if (job.Equals(obj.JI_Job_FK) && key.Equals(obj.JI_Key, StringComparison.OrdinalIgnoreCase) && type.Equals(obj.JI_Type))
				{
					if (o.State == System.Data.Entity.EntityState.Deleted) return null;
					return obj;
				}
			}
			return ent.JOBINVOICE.FirstOrDefault(r => job.Equals(r.JI_Job_FK) && key.Equals(r.JI_Key, StringComparison.OrdinalIgnoreCase) && type.Equals(r.JI_Type));
		}


		/// <summary>
		/// Hides the inherited Delete with new and passes every argument unchanged to DeleteUndo.
		/// </summary>
		public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
		{ return DeleteUndo(ent, obj, undoPoint, user, workstation, options); }
		#endregion

		#region Dynamic Constructors
		/// <summary>
		/// These only pass their argument to the matching base constructor; unlike the keyed one,
		/// they create no entity and assign no Guid.
		/// </summary>
		public JobInvoice() : base() { }
		public JobInvoice(JOBINVOICE obj) : base(obj) { }
		public JobInvoice(JOBINVOICE[] obj) : base(obj) { }
		public JobInvoice(System.Exception err) : base(err) { }
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Passes criteria, ordering and paging unchanged to the inherited GetObjects.
		/// </summary>
		public static JOBINVOICE[] JOBINVOICES(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{ return GetObjects(ent, criteria, orderBy, skip, take); }
		#endregion
	}
}
