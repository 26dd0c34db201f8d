/*
 * Appends column references that use the qualifier INS to the SQL text held by a shared
 * QueryBuilder. Each property getter checks the builder's query type. In update mode it appends
 * the bare column name followed by " = ". In any other mode it appends the column prefixed with
 * "INS.". It then passes the same builder to a new ComparisonOperator so the caller can continue
 * the expression. The builder is the only state and is shared, not copied, so reading a property
 * changes its m_sqlString. The order of property reads therefore sets the order of columns in the
 * SQL, and the query type must be set before any property is read.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
	public class QLSINSP
	{
		#region Private methodes
		/// <summary>
		/// The builder whose m_sqlString every getter extends and whose m_queryType every getter
		/// tests. Only the constructor assigns it, so one instance always writes into the same
		/// query. If the constructor was given null, the first property read throws a
		/// NullReferenceException when it dereferences this field.
		/// </summary>
		private QueryBuilder m_queryBuilder = null;
		#endregion Private methodes
		#region Public methodes
		/// <summary>
		/// Stores the builder reference without appending anything, so constructing an instance
		/// leaves the SQL text unchanged until a property is read. Two objects given the same
		/// builder would both append to one shared string.
		/// </summary>
		public QLSINSP(QueryBuilder qb)
		{ 
			m_queryBuilder = qb;
		}
		#endregion Public methodes
		#region Properties
		/// <summary>
		/// Reading this property writes to the query: the text is appended before the getter
		/// returns. Reading it twice appends the column twice, and so does any tool that evaluates
		/// the getter, such as a debugger watch.
		/// </summary>
		public ComparisonOperator INS_AbortReason
		{
			get 
			{ 
				// The mode is checked when the property is read, by comparing m_queryType with the
				// enum value cast to int. Changing the mode afterwards does not alter text already
				// appended. For example, if m_sqlString is "WHERE " and the mode is not update,
				// the result is "WHERE INS.INS_AbortReason"; in update mode an empty string
				// becomes "INS_AbortReason = ".
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_AbortReason = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_AbortReason";
				// A new ComparisonOperator is built on each read and receives this same builder,
				// so it works on the m_sqlString just extended. No space or comma is put before
				// the column, so separators between references must come from other calls. Reading
				// INS_PK and then INS_Key with nothing in between, outside update mode, yields
				// "INS.INS_PKINS.INS_Key".
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_AbortReason   
		
		/// <summary>
		/// Same pattern: appends "INS_Atmosphere = " in update mode, otherwise
		/// "INS.INS_Atmosphere", then returns a ComparisonOperator on the shared builder.
		/// </summary>
		public ComparisonOperator INS_Atmosphere
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Atmosphere = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Atmosphere";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Atmosphere   
		
		/// <summary>
		/// In update mode appends "INS_AxialRef = "; in any other mode appends "INS.INS_AxialRef".
		/// </summary>
		public ComparisonOperator INS_AxialRef
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_AxialRef = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_AxialRef";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_AxialRef   
		
		/// <summary>
		/// Appends "INS_Camera_REF = " when m_queryType equals the update value, else the qualified
		/// "INS.INS_Camera_REF".
		/// </summary>
		public ComparisonOperator INS_Camera_REF
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Camera_REF = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Camera_REF";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Camera_REF   
		
		/// <summary>
		/// Update mode yields "INS_CameraPreset = "; every other mode yields "INS.INS_CameraPreset"
		/// with no trailing operator.
		/// </summary>
		public ComparisonOperator INS_CameraPreset
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_CameraPreset = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_CameraPreset";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_CameraPreset   
		
		/// <summary>
		/// Appends "INS_Catalog_REF = " for updates, otherwise "INS.INS_Catalog_REF"; each read
		/// appends again.
		/// </summary>
		public ComparisonOperator INS_Catalog_REF
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Catalog_REF = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Catalog_REF";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Catalog_REF   
		
		/// <summary>
		/// Update mode appends "INS_Certificate = "; other modes append "INS.INS_Certificate".
		/// </summary>
		public ComparisonOperator INS_Certificate
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Certificate = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Certificate";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Certificate   
		
		/// <summary>
		/// Appends "INS_Cleaned = " in update mode, "INS.INS_Cleaned" otherwise. This column name
		/// is distinct from INS_CleanedDate and INS_CleanedMethod below, because the full name is
		/// always written.
		/// </summary>
		public ComparisonOperator INS_Cleaned
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Cleaned = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Cleaned";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Cleaned   
		
		/// <summary>
		/// Update mode gives "INS_CleanedDate = "; otherwise "INS.INS_CleanedDate" is appended.
		/// </summary>
		public ComparisonOperator INS_CleanedDate
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_CleanedDate = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_CleanedDate";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_CleanedDate   
		
		/// <summary>
		/// Appends "INS_CleanedMethod = " for updates, else "INS.INS_CleanedMethod".
		/// </summary>
		public ComparisonOperator INS_CleanedMethod
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_CleanedMethod = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_CleanedMethod";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_CleanedMethod   
		
		/// <summary>
		/// In update mode the text is "INS_ContractNumber = "; in other modes it is
		/// "INS.INS_ContractNumber".
		/// </summary>
		public ComparisonOperator INS_ContractNumber
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_ContractNumber = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_ContractNumber";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_ContractNumber   
		
		/// <summary>
		/// Appends "INS_Control = " when updating, otherwise "INS.INS_Control".
		/// </summary>
		public ComparisonOperator INS_Control
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Control = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Control";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Control   
		
		/// <summary>
		/// Update mode appends "INS_Deleted = "; any other mode appends "INS.INS_Deleted", leaving
		/// the comparison to the returned object.
		/// </summary>
		public ComparisonOperator INS_Deleted
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Deleted = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Deleted";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Deleted   
		
		/// <summary>
		/// Appends "INS_Demand = " for updates and "INS.INS_Demand" otherwise.
		/// </summary>
		public ComparisonOperator INS_Demand
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Demand = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Demand";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Demand   
		
		/// <summary>
		/// Update mode yields "INS_DemandDate = "; other modes yield "INS.INS_DemandDate".
		/// </summary>
		public ComparisonOperator INS_DemandDate
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_DemandDate = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_DemandDate";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_DemandDate   
		
		/// <summary>
		/// Appends "INS_Drainage = " or "INS.INS_Drainage" depending on the mode. This is a
		/// separate column from INS_StatDrainage.
		/// </summary>
		public ComparisonOperator INS_Drainage
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Drainage = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Drainage";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Drainage   
		
		/// <summary>
		/// In update mode appends "INS_EndDate = "; otherwise "INS.INS_EndDate".
		/// </summary>
		public ComparisonOperator INS_EndDate
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_EndDate = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_EndDate";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_EndDate   
		
		/// <summary>
		/// Appends "INS_EndObject = " for updates, else "INS.INS_EndObject". This differs from
		/// INS_EndObject_REF and INS_EndObjectType only by its suffix.
		/// </summary>
		public ComparisonOperator INS_EndObject
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_EndObject = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_EndObject";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_EndObject   
		
		/// <summary>
		/// Update mode gives "INS_EndObject_REF = "; other modes give "INS.INS_EndObject_REF".
		/// </summary>
		public ComparisonOperator INS_EndObject_REF
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_EndObject_REF = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_EndObject_REF";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_EndObject_REF   
		
		/// <summary>
		/// Appends "INS_EndObjectType = " when updating, otherwise "INS.INS_EndObjectType".
		/// </summary>
		public ComparisonOperator INS_EndObjectType
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_EndObjectType = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_EndObjectType";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_EndObjectType   
		
		/// <summary>
		/// In update mode the appended text is "INS_EndTime = "; in other modes it is
		/// "INS.INS_EndTime".
		/// </summary>
		public ComparisonOperator INS_EndTime
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_EndTime = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_EndTime";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_EndTime   
		
		/// <summary>
		/// Appends "INS_Equipment_REF = " for updates, else "INS.INS_Equipment_REF".
		/// </summary>
		public ComparisonOperator INS_Equipment_REF
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Equipment_REF = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Equipment_REF";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Equipment_REF   
		
		/// <summary>
		/// Update mode yields "INS_EvalDate = "; otherwise "INS.INS_EvalDate" is appended.
		/// </summary>
		public ComparisonOperator INS_EvalDate
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_EvalDate = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_EvalDate";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_EvalDate   
		
		/// <summary>
		/// Appends "INS_EvalType = " in update mode and "INS.INS_EvalType" in any other.
		/// </summary>
		public ComparisonOperator INS_EvalType
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_EvalType = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_EvalType";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_EvalType   
		
		/// <summary>
		/// Update mode appends "INS_Flushed = "; other modes append "INS.INS_Flushed".
		/// </summary>
		public ComparisonOperator INS_Flushed
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Flushed = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Flushed";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Flushed   
		
		/// <summary>
		/// Appends "INS_Foreign_REF = " for updates, otherwise "INS.INS_Foreign_REF".
		/// </summary>
		public ComparisonOperator INS_Foreign_REF
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Foreign_REF = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Foreign_REF";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Foreign_REF   
		
		/// <summary>
		/// In update mode appends "INS_HighestGrade = "; else "INS.INS_HighestGrade".
		/// </summary>
		public ComparisonOperator INS_HighestGrade
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_HighestGrade = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_HighestGrade";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_HighestGrade   
		
		/// <summary>
		/// Update mode gives "INS_ImpExpCtrl = "; other modes give "INS.INS_ImpExpCtrl".
		/// </summary>
		public ComparisonOperator INS_ImpExpCtrl
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_ImpExpCtrl = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_ImpExpCtrl";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_ImpExpCtrl   
		
		/// <summary>
		/// Appends "INS_InspectedLength = " when updating, otherwise "INS.INS_InspectedLength".
		/// </summary>
		public ComparisonOperator INS_InspectedLength
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_InspectedLength = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_InspectedLength";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_InspectedLength   
		
		/// <summary>
		/// Update mode appends "INS_InspectionDir = "; any other mode appends
		/// "INS.INS_InspectionDir".
		/// </summary>
		public ComparisonOperator INS_InspectionDir
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_InspectionDir = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_InspectionDir";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_InspectionDir   
		
		/// <summary>
		/// Appends "INS_IsImperial = " for updates, else "INS.INS_IsImperial".
		/// </summary>
		public ComparisonOperator INS_IsImperial
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_IsImperial = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_IsImperial";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_IsImperial   
		
		/// <summary>
		/// In update mode the text is "INS_Job_FK = "; otherwise it is "INS.INS_Job_FK".
		/// </summary>
		public ComparisonOperator INS_Job_FK
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Job_FK = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Job_FK";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Job_FK   
		
		/// <summary>
		/// Appends "INS_Key = " in update mode and "INS.INS_Key" otherwise. Like every getter here,
		/// it adds no separator before the name.
		/// </summary>
		public ComparisonOperator INS_Key
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Key = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Key";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Key   
		
		/// <summary>
		/// Update mode yields "INS_LateralSection_FK = "; other modes yield
		/// "INS.INS_LateralSection_FK".
		/// </summary>
		public ComparisonOperator INS_LateralSection_FK
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_LateralSection_FK = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_LateralSection_FK";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_LateralSection_FK   
		
		/// <summary>
		/// Appends "INS_MapNumber = " for updates, otherwise "INS.INS_MapNumber".
		/// </summary>
		public ComparisonOperator INS_MapNumber
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_MapNumber = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_MapNumber";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_MapNumber   
		
		/// <summary>
		/// In update mode appends "INS_MaterialOrigin = "; else "INS.INS_MaterialOrigin".
		/// </summary>
		public ComparisonOperator INS_MaterialOrigin
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_MaterialOrigin = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_MaterialOrigin";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_MaterialOrigin   
		
		/// <summary>
		/// Update mode gives "INS_Memo = "; other modes give "INS.INS_Memo". This is distinct from
		/// INS_ProcessingMemo.
		/// </summary>
		public ComparisonOperator INS_Memo
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Memo = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Memo";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Memo   
		
		/// <summary>
		/// Appends "INS_Method = " when updating, otherwise "INS.INS_Method".
		/// </summary>
		public ComparisonOperator INS_Method
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Method = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Method";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Method   
		
		/// <summary>
		/// Update mode appends "INS_Observer = "; any other mode appends "INS.INS_Observer".
		/// </summary>
		public ComparisonOperator INS_Observer
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Observer = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Observer";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Observer   
		
		/// <summary>
		/// Appends "INS_Operating = " for updates and "INS.INS_Operating" otherwise.
		/// </summary>
		public ComparisonOperator INS_Operating
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Operating = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Operating";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Operating   
		
		/// <summary>
		/// In update mode the text is "INS_Operator_REF = "; in other modes it is
		/// "INS.INS_Operator_REF".
		/// </summary>
		public ComparisonOperator INS_Operator_REF
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Operator_REF = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Operator_REF";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Operator_REF   
		
		/// <summary>
		/// Appends "INS_OrigStandard = " for updates, else "INS.INS_OrigStandard".
		/// </summary>
		public ComparisonOperator INS_OrigStandard
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_OrigStandard = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_OrigStandard";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_OrigStandard   
		
		/// <summary>
		/// Update mode yields "INS_PhotoMedia = "; otherwise "INS.INS_PhotoMedia" is appended.
		/// </summary>
		public ComparisonOperator INS_PhotoMedia
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_PhotoMedia = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_PhotoMedia";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_PhotoMedia   
		
		/// <summary>
		/// Appends "INS_PhotoRef = " in update mode, "INS.INS_PhotoRef" in any other.
		/// </summary>
		public ComparisonOperator INS_PhotoRef
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_PhotoRef = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_PhotoRef";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_PhotoRef   
		
		/// <summary>
		/// Update mode appends "INS_PK = "; other modes append "INS.INS_PK". The mode check is the
		/// same as for every other column; this one is not treated specially.
		/// </summary>
		public ComparisonOperator INS_PK
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_PK = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_PK";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_PK   
		
		/// <summary>
		/// Appends "INS_Present_REF = " for updates, otherwise "INS.INS_Present_REF".
		/// </summary>
		public ComparisonOperator INS_Present_REF
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Present_REF = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Present_REF";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Present_REF   
		
		/// <summary>
		/// In update mode appends "INS_Pressure = "; else "INS.INS_Pressure".
		/// </summary>
		public ComparisonOperator INS_Pressure
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Pressure = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Pressure";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Pressure   
		
		/// <summary>
		/// Update mode gives "INS_Priority = "; other modes give "INS.INS_Priority".
		/// </summary>
		public ComparisonOperator INS_Priority
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Priority = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Priority";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Priority   
		
		/// <summary>
		/// Appends "INS_ProcessingMemo = " when updating, otherwise "INS.INS_ProcessingMemo".
		/// </summary>
		public ComparisonOperator INS_ProcessingMemo
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_ProcessingMemo = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_ProcessingMemo";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_ProcessingMemo   
		
		/// <summary>
		/// Update mode appends "INS_ProcessingState = "; any other mode appends
		/// "INS.INS_ProcessingState".
		/// </summary>
		public ComparisonOperator INS_ProcessingState
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_ProcessingState = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_ProcessingState";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_ProcessingState   
		
		/// <summary>
		/// Appends "INS_Purpose = " for updates, else "INS.INS_Purpose".
		/// </summary>
		public ComparisonOperator INS_Purpose
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Purpose = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Purpose";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Purpose   
		
		/// <summary>
		/// In update mode the text is "INS_RadialRef = "; otherwise it is "INS.INS_RadialRef".
		/// </summary>
		public ComparisonOperator INS_RadialRef
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_RadialRef = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_RadialRef";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_RadialRef   
		
		/// <summary>
		/// Appends "INS_RapportNumber = " in update mode and "INS.INS_RapportNumber" in other
		/// modes.
		/// </summary>
		public ComparisonOperator INS_RapportNumber
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_RapportNumber = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_RapportNumber";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_RapportNumber   
		
		/// <summary>
		/// Update mode yields "INS_RapportType = "; other modes yield "INS.INS_RapportType".
		/// </summary>
		public ComparisonOperator INS_RapportType
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_RapportType = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_RapportType";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_RapportType   
		
		/// <summary>
		/// Appends "INS_Rate = " for updates, otherwise "INS.INS_Rate". The four INS_Rate… columns
		/// that follow are separate names.
		/// </summary>
		public ComparisonOperator INS_Rate
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Rate = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Rate";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Rate   
		
		/// <summary>
		/// In update mode appends "INS_RateDate = "; else "INS.INS_RateDate".
		/// </summary>
		public ComparisonOperator INS_RateDate
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_RateDate = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_RateDate";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_RateDate   
		
		/// <summary>
		/// Update mode gives "INS_RateManual = "; other modes give "INS.INS_RateManual".
		/// </summary>
		public ComparisonOperator INS_RateManual
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_RateManual = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_RateManual";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_RateManual   
		
		/// <summary>
		/// Appends "INS_RateText = " when updating, otherwise "INS.INS_RateText".
		/// </summary>
		public ComparisonOperator INS_RateText
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_RateText = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_RateText";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_RateText   
		
		/// <summary>
		/// Update mode appends "INS_RateVisa = "; any other mode appends "INS.INS_RateVisa".
		/// </summary>
		public ComparisonOperator INS_RateVisa
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_RateVisa = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_RateVisa";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_RateVisa   
		
		/// <summary>
		/// Appends "INS_Rehab = " for updates and "INS.INS_Rehab" otherwise.
		/// </summary>
		public ComparisonOperator INS_Rehab
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Rehab = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Rehab";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Rehab   
		
		/// <summary>
		/// In update mode the text is "INS_RehabDate = "; in other modes it is "INS.INS_RehabDate".
		/// </summary>
		public ComparisonOperator INS_RehabDate
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_RehabDate = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_RehabDate";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_RehabDate   
		
		/// <summary>
		/// Appends "INS_RehabMethod = " for updates, else "INS.INS_RehabMethod".
		/// </summary>
		public ComparisonOperator INS_RehabMethod
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_RehabMethod = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_RehabMethod";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_RehabMethod   
		
		/// <summary>
		/// Update mode yields "INS_ReverseSetup = "; otherwise "INS.INS_ReverseSetup" is appended.
		/// </summary>
		public ComparisonOperator INS_ReverseSetup
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_ReverseSetup = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_ReverseSetup";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_ReverseSetup   
		
		/// <summary>
		/// Appends "INS_ShapeOrigin = " in update mode, "INS.INS_ShapeOrigin" in any other.
		/// </summary>
		public ComparisonOperator INS_ShapeOrigin
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_ShapeOrigin = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_ShapeOrigin";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_ShapeOrigin   
		
		/// <summary>
		/// Update mode appends "INS_SheetNumber = "; other modes append "INS.INS_SheetNumber".
		/// </summary>
		public ComparisonOperator INS_SheetNumber
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_SheetNumber = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_SheetNumber";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_SheetNumber   
		
		/// <summary>
		/// Appends "INS_SoftwareName = " for updates, otherwise "INS.INS_SoftwareName".
		/// </summary>
		public ComparisonOperator INS_SoftwareName
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_SoftwareName = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_SoftwareName";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_SoftwareName   
		
		/// <summary>
		/// In update mode appends "INS_SoftwareVersion = "; else "INS.INS_SoftwareVersion".
		/// </summary>
		public ComparisonOperator INS_SoftwareVersion
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_SoftwareVersion = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_SoftwareVersion";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_SoftwareVersion   
		
		/// <summary>
		/// Update mode gives "INS_SortOrder = "; other modes give "INS.INS_SortOrder".
		/// </summary>
		public ComparisonOperator INS_SortOrder
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_SortOrder = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_SortOrder";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_SortOrder   
		
		/// <summary>
		/// Appends "INS_Standard = " when updating, otherwise "INS.INS_Standard". The name is
		/// written whole, so it never stands in for INS_StandardVersion.
		/// </summary>
		public ComparisonOperator INS_Standard
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Standard = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Standard";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Standard   
		
		/// <summary>
		/// Update mode appends "INS_StandardVersion = "; any other mode appends
		/// "INS.INS_StandardVersion".
		/// </summary>
		public ComparisonOperator INS_StandardVersion
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StandardVersion = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StandardVersion";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StandardVersion   
		
		/// <summary>
		/// Appends "INS_StartDate = " for updates and "INS.INS_StartDate" otherwise.
		/// </summary>
		public ComparisonOperator INS_StartDate
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StartDate = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StartDate";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StartDate   
		
		/// <summary>
		/// In update mode the text is "INS_StartObject_REF = "; in other modes it is
		/// "INS.INS_StartObject_REF".
		/// </summary>
		public ComparisonOperator INS_StartObject_REF
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StartObject_REF = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StartObject_REF";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StartObject_REF   
		
		/// <summary>
		/// Appends "INS_StartTime = " for updates, else "INS.INS_StartTime".
		/// </summary>
		public ComparisonOperator INS_StartTime
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StartTime = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StartTime";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StartTime   
		
		/// <summary>
		/// Update mode yields "INS_StatConstrType = "; otherwise "INS.INS_StatConstrType" is
		/// appended.
		/// </summary>
		public ComparisonOperator INS_StatConstrType
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StatConstrType = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StatConstrType";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StatConstrType   
		
		/// <summary>
		/// Appends "INS_StatDefectDensity = " in update mode, "INS.INS_StatDefectDensity" in any
		/// other.
		/// </summary>
		public ComparisonOperator INS_StatDefectDensity
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StatDefectDensity = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StatDefectDensity";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StatDefectDensity   
		
		/// <summary>
		/// Update mode appends "INS_StatDefectLength = "; other modes append
		/// "INS.INS_StatDefectLength".
		/// </summary>
		public ComparisonOperator INS_StatDefectLength
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StatDefectLength = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StatDefectLength";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StatDefectLength   
		
		/// <summary>
		/// Appends "INS_StatDrainage = " for updates, otherwise "INS.INS_StatDrainage".
		/// </summary>
		public ComparisonOperator INS_StatDrainage
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StatDrainage = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StatDrainage";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StatDrainage   
		
		/// <summary>
		/// In update mode appends "INS_StatDrainCoeff = "; else "INS.INS_StatDrainCoeff".
		/// </summary>
		public ComparisonOperator INS_StatDrainCoeff
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StatDrainCoeff = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StatDrainCoeff";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StatDrainCoeff   
		
		/// <summary>
		/// Update mode gives "INS_State = "; other modes give "INS.INS_State". This is a different
		/// column from the INS_Stat… names around it.
		/// </summary>
		public ComparisonOperator INS_State
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_State = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_State";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_State   
		
		/// <summary>
		/// Appends "INS_StatHydraulicCoeff = " when updating, otherwise
		/// "INS.INS_StatHydraulicCoeff".
		/// </summary>
		public ComparisonOperator INS_StatHydraulicCoeff
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StatHydraulicCoeff = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StatHydraulicCoeff";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StatHydraulicCoeff   
		
		/// <summary>
		/// Update mode appends "INS_StatOverlapCoeff = "; any other mode appends
		/// "INS.INS_StatOverlapCoeff".
		/// </summary>
		public ComparisonOperator INS_StatOverlapCoeff
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StatOverlapCoeff = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StatOverlapCoeff";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StatOverlapCoeff   
		
		/// <summary>
		/// Appends "INS_StatStatePoints = " for updates and "INS.INS_StatStatePoints" otherwise.
		/// </summary>
		public ComparisonOperator INS_StatStatePoints
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StatStatePoints = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StatStatePoints";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StatStatePoints   
		
		/// <summary>
		/// In update mode the text is "INS_StatWaterCoeff = "; in other modes it is
		/// "INS.INS_StatWaterCoeff".
		/// </summary>
		public ComparisonOperator INS_StatWaterCoeff
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StatWaterCoeff = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StatWaterCoeff";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StatWaterCoeff   
		
		/// <summary>
		/// Appends "INS_StatWaterLevel = " for updates, else "INS.INS_StatWaterLevel".
		/// </summary>
		public ComparisonOperator INS_StatWaterLevel
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StatWaterLevel = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StatWaterLevel";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StatWaterLevel   
		
		/// <summary>
		/// Update mode yields "INS_StatYearBuiltCoeff = "; otherwise "INS.INS_StatYearBuiltCoeff"
		/// is appended.
		/// </summary>
		public ComparisonOperator INS_StatYearBuiltCoeff
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_StatYearBuiltCoeff = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_StatYearBuiltCoeff";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_StatYearBuiltCoeff   
		
		/// <summary>
		/// Appends "INS_Sucked = " in update mode, "INS.INS_Sucked" in any other.
		/// </summary>
		public ComparisonOperator INS_Sucked
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Sucked = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Sucked";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Sucked   
		
		/// <summary>
		/// Update mode appends "INS_SysData = "; other modes append "INS.INS_SysData".
		/// </summary>
		public ComparisonOperator INS_SysData
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_SysData = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_SysData";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_SysData   
		
		/// <summary>
		/// Appends "INS_Temperature = " for updates, otherwise "INS.INS_Temperature".
		/// </summary>
		public ComparisonOperator INS_Temperature
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Temperature = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Temperature";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Temperature   
		
		/// <summary>
		/// In update mode appends "INS_Template_REF = "; else "INS.INS_Template_REF".
		/// </summary>
		public ComparisonOperator INS_Template_REF
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Template_REF = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Template_REF";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Template_REF   
		
		/// <summary>
		/// Update mode gives "INS_TimeStamp = "; other modes give "INS.INS_TimeStamp".
		/// </summary>
		public ComparisonOperator INS_TimeStamp
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_TimeStamp = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_TimeStamp";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_TimeStamp   
		
		/// <summary>
		/// Appends "INS_Type = " when updating, otherwise "INS.INS_Type".
		/// </summary>
		public ComparisonOperator INS_Type
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Type = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Type";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Type   
		
		/// <summary>
		/// Update mode appends "INS_Variant_REF = "; any other mode appends "INS.INS_Variant_REF".
		/// </summary>
		public ComparisonOperator INS_Variant_REF
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Variant_REF = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Variant_REF";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Variant_REF   
		
		/// <summary>
		/// Appends "INS_Verified = " for updates and "INS.INS_Verified" otherwise.
		/// </summary>
		public ComparisonOperator INS_Verified
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Verified = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Verified";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Verified   
		
		/// <summary>
		/// In update mode the text is "INS_VideoMedia = "; in other modes it is
		/// "INS.INS_VideoMedia".
		/// </summary>
		public ComparisonOperator INS_VideoMedia
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_VideoMedia = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_VideoMedia";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_VideoMedia   
		
		/// <summary>
		/// Appends "INS_VideoRef = " for updates, else "INS.INS_VideoRef".
		/// </summary>
		public ComparisonOperator INS_VideoRef
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_VideoRef = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_VideoRef";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_VideoRef   
		
		/// <summary>
		/// Update mode yields "INS_VideoType = "; otherwise "INS.INS_VideoType" is appended.
		/// </summary>
		public ComparisonOperator INS_VideoType
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_VideoType = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_VideoType";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_VideoType   
		
		/// <summary>
		/// Appends "INS_Weather = " in update mode, "INS.INS_Weather" in any other.
		/// </summary>
		public ComparisonOperator INS_Weather
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS_Weather = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.INS_Weather";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //INS_Weather   
		
		/// <summary>
		/// This name starts with V_ rather than INS_, but the getter works the same way. Update
		/// mode appends "V_INS_Abandoned = ", and other modes still prefix "INS.", giving
		/// "INS.V_INS_Abandoned".
		/// </summary>
		public ComparisonOperator V_INS_Abandoned
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "V_INS_Abandoned = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.V_INS_Abandoned";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //V_INS_Abandoned   
		
		/// <summary>
		/// Like the previous property, update mode appends "V_INS_Completed = " and other modes
		/// append "INS.V_INS_Completed". The qualifier is the same as for the INS_ columns.
		/// </summary>
		public ComparisonOperator V_INS_Completed
		{
			get 
			{ 
				if (m_queryBuilder.m_queryType == (int)eQueryType.UpdateStatement)
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "V_INS_Completed = ";
				else
					m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "INS.V_INS_Completed";
				return new ComparisonOperator(m_queryBuilder); ;
			}
			set{}
		} //V_INS_Completed   
		#endregion Properties
	}
}
