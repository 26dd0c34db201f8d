/*
 * Wraps the JOBINVPOS entity in BaseObjects<JobInvPos, JOBINVPOS>. A constructor creates a new
 * position with a type and an optional job position reference. Two lookups first search every
 * entry the context tracks and only then query the store, one by type and job position, one also
 * by invoice. Deletion goes through the base class's DeleteUndo path, and a static method forwards
 * paged listing.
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
	public sealed class JobInvPos : BaseObjects<JobInvPos, JOBINVPOS>
	{
		/// <summary>
		/// With no arguments this creates a row with type "UKN" and no job position. It gets a
		/// fresh Guid key and is stored as the single element of m_object before CreateEntityKey
		/// and the state assignment run.
		/// </summary>
		public JobInvPos(String type = "UKN", Guid? jobpos = null) : base(true) // New!
		{
			m_object = (new JOBINVPOS[1]
			{
				new JOBINVPOS
				{
					POS_PK = Guid.NewGuid(),
					POS_Type = type,
					POS_JobPos_REF = jobpos
				}
			});
			CreateEntityKey();
			ObjectState = new ObjectState(true, 1); // new!
		}

		/// <summary>
		/// These constants spell JOBINVPOS property names; POS_Type, POS_JobPos_REF and
		/// POS_JobInvoice_FK appear under those names in the lookups below.
		/// </summary>
		public const String POS_PK = "POS_PK";
		public const String POS_JOBINVOICE_FK = "POS_JobInvoice_FK";
		public const String POS_INVPOS_REF = "POS_InvPos_REF";
		public const String POS_TYPE = "POS_Type";
		public const String POS_LEVEL = "POS_Level";
		public const String POS_POSITION = "POS_Position";
		public const String POS_PRODUCTGROUP = "POS_ProductGroup";
		public const String POS_REHABGROUP = "POS_RehabGroup";
		public const String POS_METHODGROUP_REF = "POS_MethodGroup_REF";
		public const String POS_SINGLEMETHOD_REF = "POS_SingleMethod_REF";
		public const String POS_COSTPOS_REF = "POS_CostPos_REF";
		public const String POS_ITEMNO = "POS_ItemNo";
		public const String POS_TEXT1 = "POS_Text1";
		public const String POS_TEXT2 = "POS_Text2";
		public const String POS_TEXT3 = "POS_Text3";
		public const String POS_QUANTITY1 = "POS_Quantity1";
		public const String POS_QUANTITY2 = "POS_Quantity2";
		public const String POS_QUANTITY3 = "POS_Quantity3";
		public const String POS_UNIT = "POS_Unit";
		public const String POS_PRICE1 = "POS_Price1";
		public const String POS_PRICE2 = "POS_Price2";
		public const String POS_PRICE3 = "POS_Price3";
		public const String POS_DISCOUNT1 = "POS_Discount1";
		public const String POS_DISCOUNT2 = "POS_Discount2";
		public const String POS_VATRATE = "POS_VATRate";
		public const String POS_TOTAL1 = "POS_Total1";
		public const String POS_TOTAL2 = "POS_Total2";
		public const String POS_TOTAL3 = "POS_Total3";
		public const String POS_OFFERS = "POS_Offers";
		public const String POS_FORMULA1 = "POS_Formula1";
		public const String POS_FORMULA2 = "POS_Formula2";
		public const String POS_FORMULARESULT = "POS_FormulaResult";
		public const String POS_REPORTSTO = "POS_ReportsTo";
		public const String POS_ISCHARGED = "POS_IsCharged";
		public const String POS_PRIORITY = "POS_Priority";
		public const String POS_WATERCONSUMPTION = "POS_WaterConsumption";
		public const String POS_ELECTRICCONSUMPTION = "POS_ElectricConsumption";
		public const String POS_JOBPOS_REF = "POS_JobPos_REF";
		public const String POS_REPORT_REF = "POS_Report_REF";
		public const String POS_REPPOS_REF = "POS_RepPos_REF";
		public const String POS_OBJECTTYPE = "POS_ObjectType";
		public const String POS_OBJECT = "POS_Object";
		public const String POS_PROFILE = "POS_Profile";
		public const String POS_SIZE1 = "POS_Size1";
		public const String POS_SIZE2 = "POS_Size2";
		public const String POS_MATERIAL = "POS_Material";
		public const String POS_DISTANCE = "POS_Distance";
		public const String POS_CLOCKPOS1 = "POS_ClockPos1";
		public const String POS_CLOCKPOS2 = "POS_ClockPos2";
		public const String POS_COLOR = "POS_Color";
		public const String POS_OBJECT_REF = "POS_Object_REF";
		public const String POS_OPERATOR_REF = "POS_Operator_REF";
		public const String POS_PRESENT_REF = "POS_Present_REF";
		public const String POS_EQUIPMENT_REF = "POS_Equipment_REF";
		public const String POS_CAMERA_REF = "POS_Camera_REF";
		public const String POS_SORTORDER = "POS_SortOrder";
		public const String POS_SYSDATA = "POS_SysData";
		public const String POS_DELETED = "POS_Deleted";
		public const String POS_TIMESTAMP = "POS_TimeStamp";

		public static JOBINVPOS FindByTypeAndJobPos(WCUSEREntities ent, string type, Guid? jobpos)
		{
			// A null or empty type returns null at once, before the context or the store is
			// touched.
			if (String.IsNullOrEmpty(type))
			{
				return null;
			}
			// Unlike the other wrappers' lookups, this scan covers Added, Modified, Unchanged and
			// Deleted entries, so an edited but unsaved row is matched in memory before the store
			// is asked.
			foreach (var stateEntry in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(JOBINVPOS))))
			{
				JOBINVPOS obj = (JOBINVPOS)stateEntry.Entity;
				// The type comparison is ordinal and case-sensitive. A null jobpos matches any job
				// position, so type "UKN" with jobpos null returns the first tracked "UKN" row
				// whatever its POS_JobPos_REF.
				if (type.Equals(obj.POS_Type) && (!jobpos.HasValue || jobpos.Equals(obj.POS_JobPos_REF)))
				{
					// The first matching entry decides: if it is pending deletion the result is
					// null, even if another entry would also match.
					if (stateEntry.State == System.Data.Entity.EntityState.Deleted)
					{
						return null;
					}
					return obj;
				}
			}
			// The store query repeats the in-memory rule: the job position is filtered only when
			// jobpos has a value.
			if (!jobpos.HasValue)
			{
				return (ent.JOBINVPOS.FirstOrDefault(r => type.Equals(r.POS_Type)));
			}
			else
			{
				return (ent.JOBINVPOS.FirstOrDefault(r => type.Equals(r.POS_Type) && jobpos.Equals(r.POS_JobPos_REF)));
			}
		}

		/// <summary>
		/// Works like FindByTypeAndJobPos, but the row must also belong to the given invoice
		/// through POS_JobInvoice_FK.
		/// </summary>
		public static JOBINVPOS FindByInvoiceAndTypeAndJobPos(WCUSEREntities ent, Guid invoice, string type, Guid? jobpos)
		{
			if (String.IsNullOrEmpty(type))
			{
				return null;
			}
			// This scan filters with "is", which also accepts types derived from JOBINVPOS,
			// whereas FindByTypeAndJobPos requires the exact type.
			foreach (var stateEntry in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity is JOBINVPOS))
			{
				JOBINVPOS obj = (JOBINVPOS)stateEntry.Entity;
				if (invoice.Equals(obj.POS_JobInvoice_FK) && type.Equals(obj.POS_Type) && (!jobpos.HasValue || jobpos.Equals(obj.POS_JobPos_REF)))
				{
					if (stateEntry.State == System.Data.Entity.EntityState.Deleted)
					{
						return null;
					}
					return obj;
				}
			}
			if (!jobpos.HasValue)
			{
				return (ent.JOBINVPOS.FirstOrDefault(r => invoice == r.POS_JobInvoice_FK && type == r.POS_Type));
			}
			else
			{
				// jobpos.Value is read only in this branch, where HasValue is already known to be
				// true.
				return (ent.JOBINVPOS.FirstOrDefault(r => invoice == r.POS_JobInvoice_FK && type == r.POS_Type && jobpos.Value == r.POS_JobPos_REF));
			}
		}

		/// <summary>
		/// Routes through BaseObjects.DeleteUndo, where JobGPX, JobObjX and JobPX call
		/// BaseObjects.Delete; the arguments are passed as given, with null last.
		/// </summary>
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options)
		{
			return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, null);
		}

		public JobInvPos()
		{
		}

		public JobInvPos(JOBINVPOS obj) : base(obj)
		{
		}

		public JobInvPos(JOBINVPOS[] obj) : base(obj)
		{

		}

		public JobInvPos(Exception err) : base(err)
		{

		}

		public static JOBINVPOS[] JOBINVPOSS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			return GetObjects(ent, criteria, orderBy, skip, take);
		}
	}
}
