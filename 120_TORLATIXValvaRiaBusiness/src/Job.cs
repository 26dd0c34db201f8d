/*
 * Wraps JOB entity rows in a business object and links a job to its related records. Static
 * members find a job by key, build short lists for a navigator and a tree view, and route deletes.
 * Instance members store and resolve GUID reference columns on the single wrapped row. Related
 * objects are reached only through the find, select and new callbacks; each accessor returns null
 * when its callback is null. Child queries are Entity SQL criteria strings that embed this job's
 * PrimaryKey as a GUID literal and AND it with any criteria the caller passes.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Data.Entity.Core.Objects;
using System.Data.Common;
using System.ComponentModel;

using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// DataContract and Serializable let the object cross WCF and binary serialization, and
	/// DefaultProperty("Name") names the property that component designers show first.
	/// </summary>
	[DataContract, Serializable]
	[DefaultProperty("Name")]
	public sealed class Job : BaseObjects<Job, JOB>
	{
		/// <summary>
		/// Builds a new, unsaved job around one freshly created JOB entity; key and type default to
		/// "New Job" and "UKN" when omitted.
		/// </summary>
		public Job(string key = "New Job", string type = "UKN")
		: base(true)
		{
			// The wrapped data is held as an array; this constructor always fills exactly one
			// slot.
			m_object = new JOB[1];
			m_object[0] = new JOB();
			// The primary key is generated on the client, so the job has a usable PrimaryKey
			// before it is ever saved, and child criteria built from it work right away.
			m_object[0].JOB_PK = Guid.NewGuid();
			m_object[0].JOB_Key = key;
			m_object[0].JOB_Type = type;

			// Runs only after JOB_PK, JOB_Key and JOB_Type are assigned, so it sees the populated
			// entity.
			CreateEntityKey();

			this.ObjectState = new ObjectState(true, 1);
		}

		#region Referenced database columns
		/// <summary>
		/// Column names of the JOB table as plain strings, for composing criteria and order-by text
		/// instead of typing literals.
		/// </summary>
		public const string JOB_PK = "JOB_PK";
		public const string JOB_TECHASST_REF = "JOB_TechAsst_REF";
		public const string JOB_JOB_REF = "JOB_Job_REF";
		public const string JOB_KEY = "JOB_Key";
		public const string JOB_TYPE = "JOB_Type";
		public const string JOB_JOBID = "JOB_JobId";
		public const string JOB_PROJECT = "JOB_Project";
		public const string JOB_ISDEFAULT = "JOB_IsDefault";
		public const string JOB_NUMBER = "JOB_Number";
		public const string JOB_DESCRIPTION = "JOB_Description";
		public const string JOB_DATE = "JOB_Date";
		public const string JOB_ESTIMATEDENDDATE = "JOB_EstimatedEndDate";
		public const string JOB_VERSION = "JOB_Version";
		public const string JOB_ENTEREDBY = "JOB_EnteredBy";
		public const string JOB_RESPONSIBLE = "JOB_Responsible";
		public const string JOB_PROCESSINGSTATE = "JOB_ProcessingState";
		public const string JOB_PROCESSINGMEMO = "JOB_ProcessingMemo";
		public const string JOB_LOCATION_REF = "JOB_Location_REF";
		public const string JOB_POINT_REF = "JOB_Point_REF";
		public const string JOB_PURPOSE = "JOB_Purpose";
		public const string JOB_CONTRACTNUMBER = "JOB_ContractNumber";
		public const string JOB_SYSTEMNAME = "JOB_SystemName";
		public const string JOB_ESTIMINSPLENGTH = "JOB_EstimInspLength";
		public const string JOB_ESTIMHOURS = "JOB_EstimHours";
		public const string JOB_ESTIMWATER = "JOB_EstimWater";
		public const string JOB_DEFINSPNAME = "JOB_DefInspName";
		public const string JOB_DEFSTANDARD = "JOB_DefStandard";
		public const string JOB_DEFGAEBSTANDARD = "JOB_DefGAEBStandard";
		public const string JOB_DEFTESTTYPE = "JOB_DefTestType";
		public const string JOB_DEFSECTIONCAT_REF = "JOB_DefSectionCat_REF";
		public const string JOB_DEFSECTIONTPL_REF = "JOB_DefSectionTpl_REF";
		public const string JOB_DEFSECTIONVAR_REF = "JOB_DefSectionVar_REF";
		public const string JOB_DEFNODECAT_REF = "JOB_DefNodeCat_REF";
		public const string JOB_DEFNODETPL_REF = "JOB_DefNodeTpl_REF";
		public const string JOB_DEFNODEVAR_REF = "JOB_DefNodeVar_REF";
		public const string JOB_DEFLATERALCAT_REF = "JOB_DefLateralCat_REF";
		public const string JOB_DEFLATERALTPL_REF = "JOB_DefLateralTpl_REF";
		public const string JOB_DEFLATERALVAR_REF = "JOB_DefLateralVar_REF";
		public const string JOB_DEFREHABCATALOG = "JOB_DefRehabCatalog";
		public const string JOB_DEFREHABVARIANT_REF = "JOB_DefRehabVariant_REF";
		public const string JOB_DEFGRIDSYSTEM = "JOB_DefGridSystem";
		public const string JOB_DEFMEDIANAMING = "JOB_DefMediaNaming";
		public const string JOB_DEFUNIT = "JOB_DefUnit";
		public const string JOB_NODEOBSZEROPOINT = "JOB_NodeObsZeroPoint";
		public const string JOB_NODEENTRYZEROPOINT = "JOB_NodeEntryZeroPoint";
		public const string JOB_ROOTPATH = "JOB_RootPath";
		public const string JOB_CONDITION = "JOB_Condition";
		public const string JOB_BUDGET = "JOB_Budget";
		public const string JOB_STATUS = "JOB_Status";
		public const string JOB_ZONE_REF = "JOB_Zone_REF";
		public const string JOB_OPERATOR_REF = "JOB_Operator_REF";
		public const string JOB_EQUIPMENT_REF = "JOB_Equipment_REF";
		public const string JOB_CAMERA_REF = "JOB_Camera_REF";
		public const string JOB_DISPOSALNO = "JOB_DisposalNo";
		public const string JOB_DISPOSALMEMO = "JOB_DisposalMemo";
		public const string JOB_INVOICE = "JOB_Invoice";
		public const string JOB_SUBSCRIPTIONPERIOD = "JOB_SubscriptionPeriod";
		public const string JOB_DEMAND = "JOB_Demand";
		public const string JOB_DEMANDDATE = "JOB_DemandDate";
		public const string JOB_OBSERVER = "JOB_Observer";
		public const string JOB_EXECUTIONDATE = "JOB_ExecutionDate";
		public const string JOB_EXECUTIONTIME = "JOB_ExecutionTime";
		public const string JOB_ENDDATE = "JOB_EndDate";
		public const string JOB_ENDTIME = "JOB_EndTime";
		public const string JOB_LASTEXECUTION = "JOB_LastExecution";
		public const string JOB_NEXTEXECUTION = "JOB_NextExecution";
		public const string JOB_YOURSIGN = "JOB_YourSign";
		public const string JOB_YOURREFERENCE = "JOB_YourReference";
		public const string JOB_YOURMEMO = "JOB_YourMemo";
		public const string JOB_VALIDVARIANT_REF = "JOB_ValidVariant_REF";
		public const string JOB_GROSSAMOUNT = "JOB_GrossAmount";
		public const string JOB_DISCOUNT1TEXT = "JOB_Discount1Text";
		public const string JOB_DISCOUNT1CODE = "JOB_Discount1Code";
		public const string JOB_DISCOUNT1REF = "JOB_Discount1Ref";
		public const string JOB_DISCOUNT1RATE = "JOB_Discount1Rate";
		public const string JOB_DISCOUNT1AMOUNT = "JOB_Discount1Amount";
		public const string JOB_DISCOUNT2TEXT = "JOB_Discount2Text";
		public const string JOB_DISCOUNT2CODE = "JOB_Discount2Code";
		public const string JOB_DISCOUNT2REF = "JOB_Discount2Ref";
		public const string JOB_DISCOUNT2RATE = "JOB_Discount2Rate";
		public const string JOB_DISCOUNT2AMOUNT = "JOB_Discount2Amount";
		public const string JOB_DISCOUNT3TEXT = "JOB_Discount3Text";
		public const string JOB_DISCOUNT3CODE = "JOB_Discount3Code";
		public const string JOB_DISCOUNT3REF = "JOB_Discount3Ref";
		public const string JOB_DISCOUNT3RATE = "JOB_Discount3Rate";
		public const string JOB_DISCOUNT3AMOUNT = "JOB_Discount3Amount";
		public const string JOB_VATINCLUDED = "JOB_VATIncluded";
		public const string JOB_VATRATE = "JOB_VATRate";
		public const string JOB_VATAMOUNT = "JOB_VATAmount";
		public const string JOB_NETAMOUNT = "JOB_NetAmount";
		public const string JOB_TERMSOFPAYMENT1TEXT = "JOB_TermsOfPayment1Text";
		public const string JOB_TERMSOFPAYMENT1DAYS = "JOB_TermsOfPayment1Days";
		public const string JOB_TERMSOFPAYMENT1RATE = "JOB_TermsOfPayment1Rate";
		public const string JOB_TERMSOFPAYMENT1AMOUNT = "JOB_TermsOfPayment1Amount";
		public const string JOB_TERMSOFPAYMENT2TEXT = "JOB_TermsOfPayment2Text";
		public const string JOB_TERMSOFPAYMENT2DAYS = "JOB_TermsOfPayment2Days";
		public const string JOB_TERMSOFPAYMANT2RATE = "JOB_TermsOfPaymant2Rate";
		public const string JOB_TERMSOFPAYMENT2AMOUNT = "JOB_TermsOfPayment2Amount";
		public const string JOB_TERMSOFPAYMENT3TEXT = "JOB_TermsOfPayment3Text";
		public const string JOB_TERMSOFPAYMENT3DAYS = "JOB_TermsOfPayment3Days";
		public const string JOB_TERMSOFPAYMENT3RATE = "JOB_TermsOfPayment3Rate";
		public const string JOB_TERMSOFPAYMENT3AMOUNT = "JOB_TermsOfPayment3Amount";
		public const string JOB_INCOMEACCOUNT = "JOB_IncomeAccount";
		public const string JOB_COSTUNIT = "JOB_CostUnit";
		public const string JOB_AMOUNTPAID = "JOB_AmountPaid";
		public const string JOB_DATEPAID = "JOB_DatePaid";
		public const string JOB_LASTINVOICENUMBER = "JOB_LastInvoiceNumber";
		public const string JOB_WARRANTY = "JOB_Warranty";
		public const string JOB_PLANDATA = "JOB_PlanData";
		public const string JOB_PROTECTIONAREA = "JOB_ProtectionArea";
		public const string JOB_GROUNDWATER = "JOB_GroundWater";
		public const string JOB_MEMO = "JOB_Memo";
		public const string JOB_MAPSETTINGS = "JOB_MapSettings";
		public const string JOB_WORKGROUP = "JOB_WorkGroup";
		public const string JOB_GAEBSTATUS = "JOB_GAEBStatus";
		public const string JOB_MERGESTATUS = "JOB_MERGEStatus";
		public const string JOB_WORKSTATUS = "JOB_WORKStatus";
		public const string JOB_PRIORITY = "JOB_Priority";
		public const string JOB_ISPREORPOSTJOB = "JOB_IsPreOrPostJob";
		public const string JOB_ADDRESSLIST = "JOB_AddressList";
		public const string JOB_SCOPE = "JOB_Scope";
		public const string JOB_SERVICES = "JOB_Services";
		public const string JOB_PREINSPECTIONCOMPLETED = "JOB_PreInspectionCompleted";
		public const string JOB_LASTMODIFIEDBY = "JOB_LastModifiedBy";
		public const string JOB_DIVISION = "JOB_Division";
		public const string JOB_CREWCLASS = "JOB_Crewclass";
		public const string JOB_POSITIVECONTACT = "JOB_PositiveContact";
		public const string JOB_HOSTDIR_REF = "JOB_HostDir_REF";
		public const string JOB_FOREIGN_REF = "JOB_Foreign_REF";
		public const string JOB_SORTORDER = "JOB_SortOrder";
		public const string JOB_SYSDATA = "JOB_SysData";
		public const string JOB_DELETED = "JOB_Deleted";
		public const string JOB_TIMESTAMP = "JOB_TimeStamp";
		#endregion

		#region Referenced view columns
		/// <summary>
		/// Column names with a V_ prefix, kept apart from the table columns above but used the same
		/// way in query text.
		/// </summary>
		public const string V_JOB_CLEAN = "V_JOB_Clean";
		public const string V_JOB_FLUSH = "V_JOB_Flush";
		public const string V_JOB_SUCTION = "V_JOB_Suction";
		public const string V_JOB_REHAB = "V_JOB_Rehab";
		public const string V_JOB_VERIFY = "V_JOB_Verify";
		public const string V_JOB_COMPLETE = "V_JOB_Complete";
		public const string V_JOB_ISSUBSCRIPTION = "V_JOB_IsSubscription";
		public const string V_JOB_FIXATION = "V_JOB_Fixation";
		public const string V_JOB_SEPARATEINVOICE = "V_JOB_SeparateInvoice";
		#endregion

		/// <summary>
		/// Ready-made ORDER BY fragments for the orderBy parameters; they use the alias T0, which
		/// is the alias NavigatorShortList gives the JOB set. NameType sorts by key and then type;
		/// TypeName sorts by type and then key.
		/// </summary>
		public static class SortOrderBy
		{
			public const string Default = "T0.JOB_SortOrder";
			public const string NameType = "T0.JOB_Key, T0.JOB_Type";
			public const string TypeName = "T0.JOB_Type, T0.JOB_Key";
		}

		/// <summary>
		/// A call to new Job() with no arguments binds here rather than to the constructor with
		/// defaulted parameters, so it creates no JOB entity of its own.
		/// </summary>
		public Job() { }

		public Job(JOB obj) : base(obj) { }

		public Job(JOB[] obj) : base(obj) { }

		/// <summary>
		/// Wraps an error instead of data and hands it to the base constructor.
		/// </summary>
		public Job(Exception err) : base(err) { }

		/// <summary>
		/// Returns the JOB with the given key, and checks changes still pending in the context
		/// before it asks the database. Keys are compared without regard to case, and a null or
		/// empty key looks for a job whose key is null or empty. A match that is marked Deleted
		/// gives null, so a pending delete hides the row even though the database still holds it.
		/// </summary>
		public static JOB FindByKey(WCUSEREntities ent, string key)
		{
			// Only Added, Deleted and Modified entries are scanned, and only those whose runtime
			// type is exactly JOB; unchanged rows are reached through the database query further
			// down.
			var localresults = ((System.Data.Entity.Core.Objects.ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted | System.Data.Entity.EntityState.Modified).Where(r => ((object)r.Entity).GetType().Equals(typeof(JOB)));
			JOB localobj;

			// A missing key is treated as its own case because key.Equals below could not be
			// called on a null key.
			if (string.IsNullOrEmpty(key))
			{
				foreach (var result in localresults)
				{
					localobj = (JOB)result.Entity;
					if (string.IsNullOrEmpty(localobj.JOB_Key))
					{
						// The first matching entry decides the result: a deleted match ends the
						// search with null rather than going on to the database.
						if (result.State == System.Data.Entity.EntityState.Deleted)
							return null;
						return localobj;
					}
				}

				// The query tests for null and for "" on the database side, so a stored null and a
				// stored empty string both count as having no key.
				return ent.JOB.FirstOrDefault(r => r.JOB_Key == null || r.JOB_Key == "");
			}

			foreach (var result in localresults)
			{
				localobj = (JOB)result.Entity;
				// Here key is not null, so calling Equals on it is valid; an entity with a null
				// JOB_Key compares as false. For example, key "a1" matches a pending job keyed
				// "A1".
				if (key.Equals(localobj.JOB_Key, StringComparison.OrdinalIgnoreCase))
				{
					if (result.State == System.Data.Entity.EntityState.Deleted)
						return null;
					return localobj;
				}
			}
			// Reached only when no pending entry matched; returns null if the database has no such
			// key either.
			return ent.JOB.FirstOrDefault(r => r.JOB_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Hides the base Delete. An options value above 1 takes the plain delete path; 1, 0 or a
		/// negative value goes to DeleteUndo with the given undo point. For example, options 2
		/// calls Delete and options 1 calls DeleteUndo. Both paths pass null as the last argument.
		/// </summary>
		public new static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
		{
			if (options > 1)
				return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, null);
			return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, null);
		}

		#region Custom data access object code
				#region === NAVIGATOR ===
		/// <summary>
		/// Returns navigator entries for jobs whose JOB_Deleted is null; the query selects only
		/// JOB_PK. For criteria "T0.JOB_Type = 'X'" the text becomes "SELECT T0.JOB_PK FROM
		/// WCUSEREntities.JOB AS T0 WHERE ((T0.JOB_Deleted Is Null) AND (T0.JOB_Type = 'X'))".
		/// Criteria and orderBy are inserted verbatim, so they must be valid Entity SQL that refers
		/// to the alias T0.
		/// </summary>
		public static NavigatorObjects[] NavigatorShortList(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			var localquery = "";
			localquery += "SELECT T0.JOB_PK FROM WCUSEREntities.JOB AS T0 WHERE ((T0.JOB_Deleted Is Null)";
			if (!string.IsNullOrEmpty(criteria))
				localquery += " AND (" + criteria + ")";
			// Closes the outer parenthesis opened before JOB_Deleted; it is added whether or not
			// criteria were given.
			localquery += ")";

			if (!string.IsNullOrEmpty(orderBy))
				localquery += " ORDER BY " + orderBy;

			IQueryable<DbDataRecord> localresult;
			// Only positive values take effect, so zero or a negative value means no skipping or
			// no limit. Skip is applied before Take: skip 20 with take 10 yields the 21st to 30th
			// rows of the ordered result.
			if ((skip > 0) && (take > 0))
				localresult = new ObjectQuery<DbDataRecord>(localquery, ent, MergeOption).Skip(skip).Take(take);
			else if (skip > 0)
				localresult = new ObjectQuery<DbDataRecord>(localquery, ent, MergeOption).Skip(skip);
			else if (take > 0)
				localresult = new ObjectQuery<DbDataRecord>(localquery, ent, MergeOption).Take(take);
			else
				localresult = new ObjectQuery<DbDataRecord>(localquery, ent, MergeOption);

			// ToArray materializes the sequence, so the query runs here, against the context
			// passed in.
			return localresult.ToNavigatorObjects().ToArray<NavigatorObjects>();
		}
		#endregion
				#region === TREEVIEW ===
		/// <summary>
		/// Builds tree nodes from the jobs that JOBS returns. Each node's parent is the job's
		/// JOB_TechAsst_REF, so jobs hang under their technical asset, and its _Type is JOB_Type.
		/// The projection runs in memory over the array JOBS returns.
		/// </summary>
		public static TreeViewObjects[] TreeViewShortList(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			var qry = from r in JOBS(ent, criteria, orderBy, skip, take) select new TreeViewObjects { Value = r.Value, Display = r.Display, _Type = r.JOB_Type, Parent = r.JOB_TechAsst_REF };
			return qry.ToArray<TreeViewObjects>();
		}
		#endregion


		/// <summary>
		/// Stores the other object's PrimaryKey in JOB_TechAsst_REF, or clears the column when that
		/// object is not valid. Nothing changes when this job is not valid. Only the in-memory
		/// entity is changed; every Set method below follows the same pattern.
		/// </summary>
		public void SetTechAsset(TechAsset obj)
		{ if (IsValid(this)) { if (IsValid(obj)) { Data.JOB_TechAsst_REF = obj.PrimaryKey; } else { Data.JOB_TechAsst_REF = null; } } }
		/// <summary>
		/// Returns null when there is no find callback, this job is not valid, or the reference is
		/// null. Otherwise it asks the callback for a TechAsset by GUID and returns it only if its
		/// Deleted value is null, so a soft-deleted target reads as missing. Every Get method below
		/// works the same way.
		/// </summary>
		public TechAsset GetTechAsset()
		{
			if ((OnFindCallBack != null) && IsValid(this))
				if (Data.JOB_TechAsst_REF != null)
				{
					var newobj = OnFindCallBack(typeof(TechAsset), (Guid)Data.JOB_TechAsst_REF);
					if (newobj.Deleted == null)
						return (TechAsset)newobj;
				}
			return null;
		}

		/// <summary>
		/// The location link lives in JOB_Location_REF and resolves as _Location.
		/// </summary>
		public void SetLocation(_Location obj)
		{ if (IsValid(this)) { if (IsValid(obj)) { Data.JOB_Location_REF = obj.PrimaryKey; } else { Data.JOB_Location_REF = null; } } }
		public _Location GetLocation()
		{
			if ((OnFindCallBack != null) && IsValid(this))
				if (Data.JOB_Location_REF != null)
				{
					var newobj = OnFindCallBack(typeof(_Location), (Guid)Data.JOB_Location_REF);
					if (newobj.Deleted == null)
						return (_Location)newobj;
				}
			return null;
		}

		/// <summary>
		/// The point link lives in JOB_Point_REF and resolves as _Point.
		/// </summary>
		public void SetPoint(_Point obj)
		{ if (IsValid(this)) { if (IsValid(obj)) { Data.JOB_Point_REF = obj.PrimaryKey; } else { Data.JOB_Point_REF = null; } } }
		public _Point GetPoint()
		{
			if ((OnFindCallBack != null) && IsValid(this))
				if (Data.JOB_Point_REF != null)
				{
					var newobj = OnFindCallBack(typeof(_Point), (Guid)Data.JOB_Point_REF);
					if (newobj.Deleted == null)
						return (_Point)newobj;
				}
			return null;
		}

		/// <summary>
		/// The operator link lives in JOB_Operator_REF and resolves as _Operator.
		/// </summary>
		public void SetOperator(_Operator obj)
		{ if (IsValid(this)) { if (IsValid(obj)) { Data.JOB_Operator_REF = obj.PrimaryKey; } else { Data.JOB_Operator_REF = null; } } }
		public _Operator GetOperator()
		{
			if ((OnFindCallBack != null) && IsValid(this))
				if (Data.JOB_Operator_REF != null)
				{
					var newobj = OnFindCallBack(typeof(_Operator), (Guid)Data.JOB_Operator_REF);
					if (newobj.Deleted == null)
						return (_Operator)newobj;
				}
			return null;
		}

		/// <summary>
		/// Equipment and camera are separate columns that both resolve to the Equipment type, so
		/// the same Equipment object can fill either role.
		/// </summary>
		public void SetEquipment(Equipment obj)
		{ if (IsValid(this)) { if (IsValid(obj)) { Data.JOB_Equipment_REF = obj.PrimaryKey; } else { Data.JOB_Equipment_REF = null; } } }
		public Equipment GetEquipment()
		{
			if ((OnFindCallBack != null) && IsValid(this))
				if (Data.JOB_Equipment_REF != null)
				{
					var newobj = OnFindCallBack(typeof(Equipment), (Guid)Data.JOB_Equipment_REF);
					if (newobj.Deleted == null)
						return (Equipment)newobj;
				}
			return null;
		}

		/// <summary>
		/// The camera is stored in JOB_Camera_REF, independent of JOB_Equipment_REF.
		/// </summary>
		public void SetCamera(Equipment obj)
		{ if (IsValid(this)) { if (IsValid(obj)) { Data.JOB_Camera_REF = obj.PrimaryKey; } else { Data.JOB_Camera_REF = null; } } }
		public Equipment GetCamera()
		{
			if ((OnFindCallBack != null) && IsValid(this))
				if (Data.JOB_Camera_REF != null)
				{
					var newobj = OnFindCallBack(typeof(Equipment), (Guid)Data.JOB_Camera_REF);
					if (newobj.Deleted == null)
						return (Equipment)newobj;
				}
			return null;
		}

		/// <summary>
		/// The section, node and lateral default catalogs are three columns that all resolve as
		/// Catalog.
		/// </summary>
		public void SetDefaultSectionCatalog(Catalog obj)
		{ if (IsValid(this)) { if (IsValid(obj)) { Data.JOB_DefSectionCat_REF = obj.PrimaryKey; } else { Data.JOB_DefSectionCat_REF = null; } } }
		public Catalog GetDefaultSectionCatalog()
		{
			if ((OnFindCallBack != null) && IsValid(this))
				if (Data.JOB_DefSectionCat_REF != null)
				{
					var newobj = OnFindCallBack(typeof(Catalog), (Guid)Data.JOB_DefSectionCat_REF);
					if (newobj.Deleted == null)
						return (Catalog)newobj;
				}
			return null;
		}

		public void SetDefaultNodeCatalog(Catalog obj)
		{ if (IsValid(this)) { if (IsValid(obj)) { Data.JOB_DefNodeCat_REF = obj.PrimaryKey; } else { Data.JOB_DefNodeCat_REF = null; } } }
		public Catalog GetDefaultNodeCatalog()
		{
			if ((OnFindCallBack != null) && IsValid(this))
				if (Data.JOB_DefNodeCat_REF != null)
				{
					var newobj = OnFindCallBack(typeof(Catalog), (Guid)Data.JOB_DefNodeCat_REF);
					if (newobj.Deleted == null)
						return (Catalog)newobj;
				}
			return null;
		}

		public void SetDefaultLateralCatalog(Catalog obj)
		{ if (IsValid(this)) { if (IsValid(obj)) { Data.JOB_DefLateralCat_REF = obj.PrimaryKey; } else { Data.JOB_DefLateralCat_REF = null; } } }
		public Catalog GetDefaultLateralCatalog()
		{
			if ((OnFindCallBack != null) && IsValid(this))
				if (Data.JOB_DefLateralCat_REF != null)
				{
					var newobj = OnFindCallBack(typeof(Catalog), (Guid)Data.JOB_DefLateralCat_REF);
					if (newobj.Deleted == null)
						return (Catalog)newobj;
				}
			return null;
		}

		/// <summary>
		/// The three default templates follow the same pattern, using their Tpl_REF columns and the
		/// UserTemplate type.
		/// </summary>
		public void SetDefaultSectionTemplate(UserTemplate obj)
		{ if (IsValid(this)) { if (IsValid(obj)) { Data.JOB_DefSectionTpl_REF = obj.PrimaryKey; } else { Data.JOB_DefSectionTpl_REF = null; } } }
		public UserTemplate GetDefaultSectionTemplate()
		{
			if ((OnFindCallBack != null) && IsValid(this))
				if (Data.JOB_DefSectionTpl_REF != null)
				{
					var newobj = OnFindCallBack(typeof(UserTemplate), (Guid)Data.JOB_DefSectionTpl_REF);
					if (newobj.Deleted == null)
						return (UserTemplate)newobj;
				}
			return null;
		}

		public void SetDefaultNodeTemplate(UserTemplate obj)
		{ if (IsValid(this)) { if (IsValid(obj)) { Data.JOB_DefNodeTpl_REF = obj.PrimaryKey; } else { Data.JOB_DefNodeTpl_REF = null; } } }
		public UserTemplate GetDefaultNodeTemplate()
		{
			if ((OnFindCallBack != null) && IsValid(this))
				if (Data.JOB_DefNodeTpl_REF != null)
				{
					var newobj = OnFindCallBack(typeof(UserTemplate), (Guid)Data.JOB_DefNodeTpl_REF);
					if (newobj.Deleted == null)
						return (UserTemplate)newobj;
				}
			return null;
		}

		public void SetDefaultLateralTemplate(UserTemplate obj)
		{ if (IsValid(this)) { if (IsValid(obj)) { Data.JOB_DefLateralTpl_REF = obj.PrimaryKey; } else { Data.JOB_DefLateralTpl_REF = null; } } }
		public UserTemplate GetDefaultLateralTemplate()
		{
			if ((OnFindCallBack != null) && IsValid(this))
				if (Data.JOB_DefLateralTpl_REF != null)
				{
					var newobj = OnFindCallBack(typeof(UserTemplate), (Guid)Data.JOB_DefLateralTpl_REF);
					if (newobj.Deleted == null)
						return (UserTemplate)newobj;
				}
			return null;
		}

		/// <summary>
		/// Two steps: first it fetches every JobPX link row of this job, unfiltered and unpaged,
		/// then it selects the linked participants with an OR list of their keys. With criteria "C"
		/// and links to g1 and g2, the second criteria become "(C) AND ((T0.P_PK = GUID 'g1') OR
		/// (T0.P_PK = GUID 'g2') )". Without criteria, the OR list stands alone.
		/// </summary>
		public PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				var newselect = (JOBPX[])OnSelectCallBack(typeof(JobPX), "(T0.JPX_Job_FK = GUID '" + PrimaryKey.ToString() + "')", "", 0, 0);
				// A job with no links gives null, not an empty array, which is the same result as
				// a missing callback.
				if (newselect.Length > 0)
				{
					string strcrit2;
					strcrit2 = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";
					foreach (var newsel in newselect)
						strcrit2 += "(T0.P_PK = GUID '" + newsel.JPX_Participant_REF.ToString() + "') OR ";
					// Cutting the last three characters removes the trailing "OR " that the loop
					// leaves; the string is never empty here because at least one link was
					// appended.
					if (strcrit2 != "")
						strcrit2 = strcrit2.Substring(0, strcrit2.Length - 3);
					if (!string.IsNullOrEmpty(criteria))
						strcrit2 += ")";

					// orderBy, skip and take apply only to this participant query, not to the
					// earlier link query.
					var newsel2 = (PARTICIPANT[])OnSelectCallBack(typeof(Participant), strcrit2, orderBy, skip, take);
					if (newsel2 == null)
						return null;

					// Each participant's V_P_AsType is set to the JPX_Type of its link row. If
					// several links point to the same participant, the first one found wins.
					foreach (var newx in newsel2)
						newx.V_P_AsType = (from r in newselect where r.JPX_Participant_REF == newx.P_PK select r.JPX_Type).FirstOrDefault<string>();

					return newsel2;
				}
			}
			return null;
		}

		/// <summary>
		/// Creates a JobPX link between this job and the participant with the given role type.
		/// Returns null without creating anything when the new callback is missing or the
		/// participant is not valid.
		/// </summary>
		public JobPX AddParticipantAs(Participant participant, string asType = "UKN")
		{
			if ((OnNewCallBack != null) && IsValid(participant))
				return (JobPX)OnNewCallBack(typeof(JobPX), "", PrimaryKey, participant.PrimaryKey, asType, true);
			return null;
		}

		/// <summary>
		/// Both document members only forward their arguments unchanged to the base class.
		/// </summary>
		public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			return base.DOCUMENTS(criteria, orderBy, skip, take);
		}

		public override DocuX AddDocument(Docu obj, bool exclusive = false)
		{
			return base.AddDocument(obj, exclusive);
		}

		/// <summary>
		/// Caller criteria are wrapped in parentheses and ANDed with the job filter. For example,
		/// criteria "X" gives "(X) AND (T0.REP_Job_REF = GUID '&lt;key&gt;')". When criteria is
		/// null, appending to it leaves just the job filter, because string concatenation treats
		/// null as empty.
		/// </summary>
		public SECREP[] SECREPS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				if (!string.IsNullOrEmpty(criteria))
					criteria = "(" + criteria + ") AND ";
				criteria += "(T0.REP_Job_REF = GUID '" + PrimaryKey.ToString() + "')";

				return (SECREP[])OnSelectCallBack(typeof(SecReport), criteria, orderBy, skip, take);
			}
			return null;
		}

		/// <summary>
		/// Same scheme as SECREPS, but inspections are tied to the job through INS_Job_FK instead
		/// of REP_Job_REF.
		/// </summary>
		public SECINSP[] SECINSPS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				if (!string.IsNullOrEmpty(criteria))
					criteria = "(" + criteria + ") AND ";
				criteria += "(T0.INS_Job_FK = GUID '" + PrimaryKey.ToString() + "')";

				return (SECINSP[])OnSelectCallBack(typeof(SecInspection), criteria, orderBy, skip, take);
			}
			return null;
		}

		/// <summary>
		/// Uses the same REP_Job_REF column as SECREPS, but asks the callback for NodeReport rows.
		/// </summary>
		public NODREP[] NODREPS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				if (!string.IsNullOrEmpty(criteria))
					criteria = "(" + criteria + ") AND ";
				criteria += "(T0.REP_Job_REF = GUID '" + PrimaryKey.ToString() + "')";

				return (NODREP[])OnSelectCallBack(typeof(NodeReport), criteria, orderBy, skip, take);
			}
			return null;
		}

		/// <summary>
		/// Uses the same INS_Job_FK filter as SECINSPS, for NodeInspection rows.
		/// </summary>
		public NODINSP[] NODINSPS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
				if (!string.IsNullOrEmpty(criteria))
					criteria = "(" + criteria + ") AND ";
				criteria += "(T0.INS_Job_FK = GUID '" + PrimaryKey.ToString() + "')";

				return (NODINSP[])OnSelectCallBack(typeof(NodeInspection), criteria, orderBy, skip, take);
			}
			return null;
		}

		/// <summary>
		/// Creates a section report through the new callback, passing method, type, this job's key
		/// and seekFirst. On a valid result it sets REP_Job_REF explicitly, so SECREPS, which
		/// filters on that column, will list the report. The result is returned even when it is not
		/// valid.
		/// </summary>
		public SecReport NewReport(string method = "New Report Method", string type = "UKN", bool seekFirst = false)
		{
			if (OnNewCallBack != null)
			{
				var result = (SecReport)OnNewCallBack(typeof(SecReport), "", method, type, PrimaryKey, seekFirst);
				if (IsValid(result))
					result.Data.REP_Job_REF = PrimaryKey;
				return result;
			}
			return null;
		}



		/// <summary>
		/// Thin wrapper over the base GetObjects with the context cast to ObjectContext;
		/// TreeViewShortList takes its rows from here.
		/// </summary>
		public static JOB[] JOBS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{ return GetObjects((System.Data.Entity.Core.Objects.ObjectContext)ent, criteria, orderBy, skip, take); }

		#endregion
	}
}
