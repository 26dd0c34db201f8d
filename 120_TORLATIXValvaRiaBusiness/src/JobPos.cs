#region Using Directives

using System;
using System.Linq;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;
#endregion //Using Directives

namespace TORLATIX.ValvaRia.Business
{
	#region JobPos

	/// <summary>
	/// Summary description for JobPos
	/// </summary>
	[Serializable()]
	[DataContract()]
	[DefaultProperty("Name")]
	public sealed class JobPos : BaseObjects<JobPos, TORLATIX.ValvaRia.Data.EF.JOBPOS>
	{
		#region Common Query Partitions
		/// <summary>
		/// These names match the JOBPOS column names and are meant for building the criteria and
		/// orderBy strings passed to JOBPOSS.
		/// </summary>
		public const string POS_PK = "POS_PK";
		public const string POS_JOB_FK = "POS_Job_FK";
		public const string POS_JOBVARIANT_FK = "POS_JobVariant_FK";
		public const string POS_JOBPOS_REF = "POS_JobPos_REF";
		public const string POS_TYPE = "POS_Type";
		public const string POS_LEVEL = "POS_Level";
		public const string POS_PRODUCTGROUP = "POS_ProductGroup";
		public const string POS_REHABGROUP = "POS_RehabGroup";
		public const string POS_METHODGROUP_REF = "POS_MethodGroup_REF";
		public const string POS_SINGLEMETHOD_REF = "POS_SingleMethod_REF";
		public const string POS_COSTPOS_REF = "POS_CostPos_REF";
		public const string POS_WORKPROC = "POS_WorkProc";
		public const string POS_NUMBER = "POS_Number";
		public const string POS_POSITION = "POS_Position";
		public const string POS_SUBPOSITION = "POS_SubPosition";
		public const string POS_ITEMNO = "POS_ItemNo";
		public const string POS_TEXT1 = "POS_Text1";
		public const string POS_TEXT2 = "POS_Text2";
		public const string POS_TEXT3 = "POS_Text3";
		public const string POS_QUANTITY1 = "POS_Quantity1";
		public const string POS_QUANTITY2 = "POS_Quantity2";
		public const string POS_QUANTITY3 = "POS_Quantity3";
		public const string POS_UNIT = "POS_Unit";
		public const string POS_PRICE1 = "POS_Price1";
		public const string POS_PRICE2 = "POS_Price2";
		public const string POS_PRICE3 = "POS_Price3";
		public const string POS_DISCOUNT1 = "POS_Discount1";
		public const string POS_DISCOUNT2 = "POS_Discount2";
		public const string POS_VATRATE = "POS_VATRate";
		public const string POS_TOTAL1 = "POS_Total1";
		public const string POS_TOTAL2 = "POS_Total2";
		public const string POS_TOTAL3 = "POS_Total3";
		public const string POS_FORMULA1 = "POS_Formula1";
		public const string POS_FORMULA2 = "POS_Formula2";
		public const string POS_FORMULARESULT = "POS_FormulaResult";
		public const string POS_FINISHED = "POS_Finished";
		public const string POS_REPORTSTO = "POS_ReportsTo";
		public const string POS_ISCHARGED = "POS_IsCharged";
		public const string POS_STARTDATE = "POS_StartDate";
		public const string POS_ENDDATE = "POS_EndDate";
		public const string POS_STARTTIME = "POS_StartTime";
		public const string POS_ENDTIME = "POS_EndTime";
		public const string POS_EXECUTIONDATE = "POS_ExecutionDate";
		public const string POS_PRIORITY = "POS_Priority";
		public const string POS_WATERCONSUMPTION = "POS_WaterConsumption";
		public const string POS_ELECTRICCONSUMPTION = "POS_ElectricConsumption";
		public const string POS_INSPECTION_REF = "POS_Inspection_REF";
		public const string POS_OBJECTTYPE = "POS_ObjectType";
		public const string POS_OBJECT = "POS_Object";
		public const string POS_OBJECT_REF = "POS_Object_REF";
		public const string POS_OBJECTLENGTH = "POS_ObjectLength";
		public const string POS_DEFECTCODE = "POS_DefectCode";
		public const string POS_DEFECT = "POS_Defect";
		public const string POS_DEFECT_REF = "POS_Defect_REF";
		public const string POS_FROMINFO = "POS_FromInfo";
		public const string POS_TOINFO = "POS_ToInfo";
		public const string POS_LENGTH = "POS_Length";
		public const string POS_PROFILE = "POS_Profile";
		public const string POS_SIZE1 = "POS_Size1";
		public const string POS_SIZE2 = "POS_Size2";
		public const string POS_MATERIAL = "POS_Material";
		public const string POS_DISTANCE = "POS_Distance";
		public const string POS_CLOCKPOS1 = "POS_ClockPos1";
		public const string POS_CLOCKPOS2 = "POS_ClockPos2";
		public const string POS_COLOR = "POS_Color";
		public const string POS_ZONE_REF = "POS_Zone_REF";
		public const string POS_WORKGROUP_REF = "POS_WorkGroup_REF";
		public const string POS_WORKPROC_REF = "POS_WorkProc_REF";
		public const string POS_OPERATOR_REF = "POS_Operator_REF";
		public const string POS_PRESENT_REF = "POS_Present_REF";
		public const string POS_EQUIPMENT_REF = "POS_Equipment_REF";
		public const string POS_CAMERA_REF = "POS_Camera_REF";
		public const string POS_SHAPE_WKT = "POS_Shape_WKT";
		public const string POS_GAEBSTATUS = "POS_GAEBStatus";
		public const string POS_MERGESTATUS = "POS_MERGEStatus";
		public const string POS_WORKSTATUS = "POS_WorkStatus";
		public const string POS_CONTROL = "POS_Control";
		public const string POS_SORTORDER = "POS_SortOrder";
		public const string POS_SYSDATA = "POS_SysData";
		public const string POS_DELETED = "POS_Deleted";
		public const string POS_TIMESTAMP = "POS_TimeStamp";

		/// <summary>
		/// The V_ names are not JOBPOS columns in this file. They are extra names used by queries
		/// alongside the POS_ columns.
		/// </summary>
		public const string V_POS_PICTURE1 = "V_POS_Picture1";
		public const string V_POS_PICTURE2 = "V_POS_Picture2";
		public const string V_POS_PICTURE3 = "V_POS_Picture3";
		public const string V_POS_PICTURE4 = "V_POS_Picture4";
		public const string V_POS_PICTURE5 = "V_POS_Picture5";
		public const string V_POS_PICTURE6 = "V_POS_Picture6";
		public const string V_POS_CLIP = "V_POS_Clip";
		public const string V_POS_CLIP2 = "V_POS_Clip2";
		public const string V_POS_CLIP3 = "V_POS_Clip3";
		public const string V_POS_INSTALLPROTOCOL = "V_POS_InstallProtocol";
		public const string V_POS_TYPE = "V_POS_Type";
		public const string V_POS_INVOICENAME = "V_POS_InvoiceName";
		public const string V_POS_ISATTACHEDTOINVOICE = "V_POS_IsAttachedToInvoice";
		public const string V_POS_ISFROMMASSPLANNING = "V_POS_IsFromMassplanning";
		public const string V_POS_HASPROTOCOLS = "V_POS_HasProtocols";
		#endregion //Common query Partitions

		/// <summary>
		/// Overload rule: new JobPos("x") binds here, not to the (position, type) overload, because
		/// C# prefers the candidate that needs no default filled in. So a single string always sets
		/// POS_Type, never POS_Position. new JobPos() with no arguments binds to the parameterless
		/// constructor below and creates no record.
		/// </summary>
		public JobPos(string type = "UKN")
			: base(true)
		{
			// if cache enabled and no record is available then we need to create a new cached object
			m_object = new JOBPOS[1];
			m_object[0] = new JOBPOS();
			// The key must be assigned before CreateEntityKey, which runs after it, so that the
			// entity key is built from this new Guid rather than an empty one.
			m_object[0].POS_PK = System.Guid.NewGuid();
			m_object[0].POS_Type = type;
			CreateEntityKey();

			ObjectState = new ObjectState(true, 1);
		}

		/// <summary>
		/// new JobPos("a", "b") binds here, not to (itemNo, text1), for the same overload rule. The
		/// two strings become Position and Type. To set ItemNo and Text1, pass a third argument.
		/// </summary>
		public JobPos(string position, string type = "UKN")
			: base(true)
		{
			// if cache enabled and no record is available then we need to create a new cached object
			m_object = new JOBPOS[1];
			m_object[0] = new JOBPOS();
			m_object[0].POS_PK = System.Guid.NewGuid();
			m_object[0].POS_Position = position;
			m_object[0].POS_Type = type;
			CreateEntityKey();

			ObjectState = new ObjectState(true, 1);
		}

		public JobPos(string itemNo, string text1, string type = "UKN")
			: base(true)
		{
			// if cache enabled and no record is available then we need to create a new cached object
			m_object = new JOBPOS[1];
			m_object[0] = new JOBPOS();
			m_object[0].POS_PK = System.Guid.NewGuid();
			m_object[0].POS_ItemNo = itemNo;
			m_object[0].POS_Text1 = text1;
			m_object[0].POS_Type = type;
			CreateEntityKey();

			ObjectState = new ObjectState(true, 1);
		}

		public JobPos(Guid job, string position, string type = "UKN")
			: base(true)
		{
			// if cache enabled and no record is available then we need to create a new cached object
			m_object = new JOBPOS[1];
			m_object[0] = new JOBPOS();
			m_object[0].POS_PK = System.Guid.NewGuid();
			m_object[0].POS_Job_FK = job;
			m_object[0].POS_Position = position;
			m_object[0].POS_Type = type;
			CreateEntityKey();

			ObjectState = new ObjectState(true, 1);
		}

        /// <summary>
        /// Returns the position record that matches the given job, position and type.
        /// This method first checks for a local added or deleted record. If a local record is found, and it is deleted, null will be returned.
        /// </summary>
        /// <param name="ent">The entity context.</param>
        /// <param name="job">The job key.</param>
        /// <param name="position">The position.</param>
        /// <param name="type">The position type.</param>
        /// <returns>The matching record, or null.</returns>
        public static TORLATIX.ValvaRia.Data.EF.JOBPOS FindByJobAndPositionAndType(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, Guid job, string position, string type)
        {
            // An empty position or type never matches anything, so no context scan or database
            // query is done.
            if (string.IsNullOrEmpty(position) || string.IsNullOrEmpty(type))
            {
                return null;
            }

            // What are we working with locally first?
            foreach (ObjectStateEntry obj in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.JOBPOS))))
            {
                TORLATIX.ValvaRia.Data.EF.JOBPOS lobj = (TORLATIX.ValvaRia.Data.EF.JOBPOS)obj.Entity;

                // Matches
                if (
                    (lobj.POS_Job_FK == job) &&
                    position.Equals(lobj.POS_Position, StringComparison.OrdinalIgnoreCase) &&
                    type.Equals(lobj.POS_Type, StringComparison.OrdinalIgnoreCase)
                   )
                {
                    // we found a match, but it's deleted, return null so that it will be created
                    if (obj.State == EntityState.Deleted)
                    {
                        return null;
                    }

                    // Found it, return it
                    return lobj;
                }
            }

            // If we get to here, is the record in the context?, or do we get it from the database?
            return ent.JOBPOS.FirstOrDefault(r => (r.POS_Job_FK == job) && (r.POS_Position.Equals(position, StringComparison.OrdinalIgnoreCase) && (r.POS_Type.Equals(type, StringComparison.OrdinalIgnoreCase))));
        }

        /// <summary>
        /// Returns the position record that matches the given variant, distance and item number.
        /// This method first checks for a local added or deleted record. If a local record is found, and it is deleted, null will be returned.
        /// </summary>
        /// <param name="ent">The entity context.</param>
        /// <param name="variant">The job variant key.</param>
        /// <param name="distance">The distance.</param>
        /// <param name="itemNo">The item number.</param>
        /// <returns>The matching record, or null.</returns>
        public static TORLATIX.ValvaRia.Data.EF.JOBPOS FindByVariantAndDistanceAndItemNo(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, Guid variant, decimal? distance, string itemNo)
        {
            // An empty itemNo returns null without any lookup.
            if (string.IsNullOrEmpty(itemNo))
            {
                return null;
            }

            // What are we working with locally first?
            foreach (ObjectStateEntry obj in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.JOBPOS))))
            {
                TORLATIX.ValvaRia.Data.EF.JOBPOS lobj = (TORLATIX.ValvaRia.Data.EF.JOBPOS)obj.Entity;

                // Matches
                if ((lobj.POS_JobVariant_FK == variant) && (lobj.POS_Distance == distance) && (itemNo.Equals(lobj.POS_ItemNo, StringComparison.OrdinalIgnoreCase)))
                {
                    // we found a match, but it's deleted, return null so that it will be created
                    if (obj.State == EntityState.Deleted)
                    {
                        return null;
                    }

                    // Found it, return it
                    return lobj;
                }
            }

            // If we get to here, is the record in the context?, or do we get it from the database?
            return ent.JOBPOS.FirstOrDefault(r => ((r.POS_JobVariant_FK == variant) && (r.POS_Distance == distance) && (r.POS_ItemNo.Equals(itemNo, StringComparison.OrdinalIgnoreCase))));
        }

        /// <summary>
        /// Returns the position record that matches the given variant, distance, item number and work group.
        /// This method first checks for a local added or deleted record. If a local record is found, and it is deleted, null will be returned.
        /// </summary>
        /// <param name="ent">The entity context.</param>
        /// <param name="variant">The job variant key.</param>
        /// <param name="distance">The distance.</param>
        /// <param name="itemNo">The item number.</param>
        /// <param name="workGroup">The work group key.</param>
        /// <returns>The matching record, or null.</returns>
        public static TORLATIX.ValvaRia.Data.EF.JOBPOS FindByVariantAndDistanceAndItemNoAndWorkGroup(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, Guid variant, decimal? distance, string itemNo, Guid? workGroup)
        {
            // Both itemNo and workGroup are required. A missing work group returns null even if a
            // record with a null POS_WorkGroup_REF exists.
            if (string.IsNullOrEmpty(itemNo))
            {
                return null;
            }
            if (!workGroup.HasValue)
            {
                return null;
            }

            // What are we working with locally first?
            foreach (ObjectStateEntry obj in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.JOBPOS))))
            {
                TORLATIX.ValvaRia.Data.EF.JOBPOS lobj = (TORLATIX.ValvaRia.Data.EF.JOBPOS)obj.Entity;

                // Matches
                if ((lobj.POS_JobVariant_FK == variant) && (lobj.POS_Distance == distance) && (itemNo.Equals(lobj.POS_ItemNo, StringComparison.OrdinalIgnoreCase)))
                {
                    // The work group is tested separately from the other keys. A match on variant,
                    // distance and item number in a different work group is skipped, and the scan
                    // continues.
                    if (lobj.POS_WorkGroup_REF == workGroup)
                    {
                        // we found a match, but it's deleted, return null so that it will be created
                        if (obj.State == EntityState.Deleted)
                        {
                            return null;
                        }

                        // Found it, return it
                        return lobj;
                    }
                }
            }

            // If we get to here, is the record in the context?, or do we get it from the database?
            return ent.JOBPOS.FirstOrDefault(r => ((r.POS_JobVariant_FK == variant) && (r.POS_Distance == distance) && (r.POS_ItemNo.Equals(itemNo, StringComparison.OrdinalIgnoreCase)) && (r.POS_WorkGroup_REF == workGroup)));
        }

		#region Overrides

		// Custom Deletes
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
		{
			return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
		}

		#endregion //Overrides

		/// <summary>
		/// Creates no JOBPOS record. It is used when the object is filled later or by
		/// deserialization.
		/// </summary>
		public JobPos()
		{
		}
		public JobPos(JOBPOS obj)
			: base(obj)
		{
		}
		public JobPos(JOBPOS[] obj)
			: base(obj)
		{
		}
		/// <summary>
		/// Wraps a failure into the business object instead of throwing it to the caller.
		/// </summary>
		public JobPos(Exception err)
			: base(err)
		{
		}
		/// <summary>
		/// Paged query: skip rows are passed over, then at most take rows are returned, filtered by
		/// criteria and sorted by orderBy. Those strings use the column-name constants above.
		/// </summary>
		public static JOBPOS[] JOBPOSS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			return JobPos.GetObjects(ent, criteria, orderBy, skip, take);
		}

	}

	#endregion //JobPos

	#region Job Position Multimedia

	/// <summary>
	/// Summary description for JobPosMM
	/// </summary>
	[Serializable()]
	[DataContract()]
	[DefaultProperty("Name")]
	public sealed class JobPosMM : BaseObjects<JobPosMM, TORLATIX.ValvaRia.Data.EF.JOBPOSMM>
	{
		#region Common Query Partitions
		/// <summary>
		/// These names match the JOBPOSMM column names for criteria and orderBy strings.
		/// OMM_JobPos_FK links a file to its JobPos record.
		/// </summary>
		public const string OMM_PK = "OMM_PK";
		public const string OMM_JOBPOS_FK = "OMM_JobPos_FK";
		public const string OMM_TYPE = "OMM_Type";
		public const string OMM_KEY = "OMM_Key";
		public const string OMM_FILENO = "OMM_FileNo";
		public const string OMM_HOSTDIR_REF = "OMM_HostDir_REF";
		public const string OMM_FILEPATH = "OMM_FilePath";
		public const string OMM_FILENAME = "OMM_FileName";
		public const string OMM_FILETYPE = "OMM_FileType";
		public const string OMM_CREATIONDATE = "OMM_CreationDate";
		public const string OMM_TARGETDISK = "OMM_TargetDisk";
		public const string OMM_TARGETNAME = "OMM_TargetName";
		public const string OMM_ID = "OMM_ID";
		public const string OMM_SORTORDER = "OMM_SortOrder";
		public const string OMM_SYSDATA = "OMM_SysData";
		public const string OMM_DELETED = "OMM_Deleted";
		public const string OMM_TIMESTAMP = "OMM_TimeStamp";
		#endregion //Common query Partitions


		/// <summary>
		/// new JobPosMM() with no arguments binds here, not to the defaulted constructor below. So
		/// it creates no record, and the default file name is only applied when at least one
		/// argument is given.
		/// </summary>
		public JobPosMM()
		{
		}
		public JobPosMM(JOBPOSMM obj)
			: base(obj)
		{
		}
		public JobPosMM(JOBPOSMM[] obj)
			: base(obj)
		{
		}
		public JobPosMM(Exception err)
			: base(err)
		{
		}
		/// <summary>
		/// Paged query with the same skip, take, criteria and orderBy rules as JOBPOSS.
		/// </summary>
		public static JOBPOSMM[] JOBPOSMMS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			return JobPosMM.GetObjects(ent, criteria, orderBy, skip, take);
		}

		/// <summary>
		/// Every argument is optional, so this constructor is only reached when at least one
		/// argument is passed. It builds a single new cached JOBPOSMM record.
		/// </summary>
		public JobPosMM(string fileName = "New Multi Media File", string type = "UKN")
			: base(true)
		{
			// if cache enabled and no record is available then we need to create a new cached object
			m_object = new JOBPOSMM[1];
			m_object[0] = new JOBPOSMM();
			// As with JobPos, the Guid is assigned before CreateEntityKey so that the key is built
			// from it.
			m_object[0].OMM_PK = System.Guid.NewGuid();
			m_object[0].OMM_FileName = fileName;
			m_object[0].OMM_Type = type;
			CreateEntityKey();

			ObjectState = new ObjectState(true, 1);
		}

	}

	#endregion //Job Position Multimedia

}
