/*
 * Three column-accessor classes (QMSECUDF, QPROPX, QPARTFUNC) append SQL column names to the text
 * that a shared QueryBuilder is building. Each class keeps the builder it was given. Each property
 * getter appends one column name to the builder's m_sqlString and returns a new ComparisonOperator
 * over that same builder, so a caller can keep writing the expression on the same string. When
 * m_queryType is 2 the name goes in bare; for any other value it is qualified with the table name.
 * Reading a property is what writes the SQL, so properties must be read in the order their columns
 * should appear.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
	#region QMSECUDF
	
	/// <summary>
	/// Exposes columns of SYS_FLD_AdditionalData; every getter follows the same
	/// branch-append-return pattern, differing only in the column text.
	/// </summary>
	public class QMSECUDF
	{
		/// <summary>
		/// The builder whose m_queryType is read and whose m_sqlString is appended to by every
		/// getter; it is shared with each ComparisonOperator the getters return.
		/// </summary>
		private QueryBuilder m_queryBuilder;

		#region Constructor

		/// <summary>
		/// Stores qb as given with no null check, so a null builder only fails later, with a
		/// NullReferenceException on the first property read.
		/// </summary>
		public QMSECUDF(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}

		#endregion

		#region Nested Columns


		#region UDF_Caption

		/// <summary>
		/// Reading this property changes state: each read appends text, so reading it twice
		/// (including through a debugger watch) adds the column twice.
		/// </summary>
		public ComparisonOperator UDF_Caption
		{
			get
			{
				// Example: if m_sqlString ends in "WHERE " and m_queryType is 2, it becomes "WHERE
				// ABT"; with any other query type it becomes "WHERE SYS_FLD_AdditionalData.ABT".
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "ABT";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.ABT";

				// A fresh operator per read, but it wraps the same builder, so whatever it appends
				// lands directly after the column name just written.
				return new ComparisonOperator(m_queryBuilder);
			}
			// Assignments are accepted and discarded; they neither change the builder nor append
			// anything.
			set{}
		}

		#endregion

		#region UDF_Class_FK

		public ComparisonOperator UDF_Class_FK
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SPF_ClassFK";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SPF_ClassFK";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_Column_ID

		public ComparisonOperator UDF_Column_ID
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SPF_Data_ID";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SPF_Data_ID";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_DataSource

		public ComparisonOperator UDF_DataSource
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "STX_DataSource";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.STX_DataSource";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_DataType

		public ComparisonOperator UDF_DataType
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SPF_DataType";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SPF_DataType";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_Default

		public ComparisonOperator UDF_Default
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SNU_Default";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SNU_Default";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_Deleted

		public ComparisonOperator UDF_Deleted
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SLO_Deleted";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SLO_Deleted";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_Format

		public ComparisonOperator UDF_Format
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "STX_Format";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.STX_Format";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_IsSystem

		public ComparisonOperator UDF_IsSystem
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SLO_IsSystem";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SLO_IsSystem";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_Length

		public ComparisonOperator UDF_Length
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SPF_Length";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SPF_Length";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_Mandatory

		public ComparisonOperator UDF_Mandatory
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SLO_Mandatory";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SLO_Mandatory";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_Mask

		public ComparisonOperator UDF_Mask
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "STX_Mask";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.STX_Mask";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_PK

		/// <summary>
		/// The property name and the emitted column differ: this writes UDFP_ID, so searching the
		/// SQL for "UDF_PK" finds nothing.
		/// </summary>
		public ComparisonOperator UDF_PK
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "UDFP_ID";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.UDFP_ID";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_RangeFrom

		public ComparisonOperator UDF_RangeFrom
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SNU_RangeFrom";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SNU_RangeFrom";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_RangeTo

		public ComparisonOperator UDF_RangeTo
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SNU_RangeTo";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SNU_RangeTo";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_ReadOnly

		public ComparisonOperator UDF_ReadOnly
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SLO_ReadOnly";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SLO_ReadOnly";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_SortOrder

		public ComparisonOperator UDF_SortOrder
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "ISO_SortOrder";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.ISO_SortOrder";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_Steps

		public ComparisonOperator UDF_Steps
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "INS_Steps";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.INS_Steps";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_SysData

		/// <summary>
		/// Same pattern as the other properties; only the column text SbLOB_SysData differs.
		/// </summary>
		public ComparisonOperator UDF_SysData
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SbLOB_SysData";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SbLOB_SysData";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_TableDir_REF

		public ComparisonOperator UDF_TableDir_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SPF_TableDir_REF";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SPF_TableDir_REF";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_TimeStamp

		public ComparisonOperator UDF_TimeStamp
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "STS_TimeStamp";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.STS_TimeStamp";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region UDF_Visible

		/// <summary>
		/// Last accessor of this class; in both branches the appended text has no leading or
		/// trailing space, so the text around it must supply any separators.
		/// </summary>
		public ComparisonOperator UDF_Visible
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "SLO_Visible";
				else
					m_queryBuilder.m_sqlString += "SYS_FLD_AdditionalData.SLO_Visible";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#endregion
	}
	
	#endregion
	
	#region QPROPX

	/// <summary>
	/// Same accessor pattern for BIT_PropertyX columns; property names start with PPX_ while the
	/// emitted column names use other prefixes.
	/// </summary>
	public class QPROPX
	{
		private QueryBuilder m_queryBuilder;

		#region Constructor

		/// <summary>
		/// Keeps qb unchecked, exactly as the QMSECUDF constructor does.
		/// </summary>
		public QPROPX(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}

		#endregion

		#region Nested Columns


		#region PPX_Participant_FK

		public ComparisonOperator PPX_Participant_FK
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "TPX_Participant_FK";
				else
					m_queryBuilder.m_sqlString += "BIT_PropertyX.TPX_Participant_FK";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region PPX_PK

		/// <summary>
		/// Emits PPX_ID, not a column called PPX_PK.
		/// </summary>
		public ComparisonOperator PPX_PK
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "PPX_ID";
				else
					m_queryBuilder.m_sqlString += "BIT_PropertyX.PPX_ID";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region PPX_Property_FK

		/// <summary>
		/// Maps to FPP_ID in both branches, so the property name does not appear in the SQL.
		/// </summary>
		public ComparisonOperator PPX_Property_FK
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "FPP_ID";
				else
					m_queryBuilder.m_sqlString += "BIT_PropertyX.FPP_ID";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region PPX_TimeStamp

		/// <summary>
		/// Appends MPX_TimeStamp, or BIT_PropertyX.MPX_TimeStamp for any query type other than 2.
		/// </summary>
		public ComparisonOperator PPX_TimeStamp
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "MPX_TimeStamp";
				else
					m_queryBuilder.m_sqlString += "BIT_PropertyX.MPX_TimeStamp";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region PPX_Type

		public ComparisonOperator PPX_Type
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "OPX_Type";
				else
					m_queryBuilder.m_sqlString += "BIT_PropertyX.OPX_Type";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#endregion
	}
	
	#endregion
	
	#region QPARTFUNC

	/// <summary>
	/// Same accessor pattern for BIT_PartFunc columns; the bare names emitted when m_queryType is 2
	/// use prefixes such as G_, FPF_, IPF_, MPF_ and OPF_ rather than the F_ of the property names.
	/// </summary>
	public class QPARTFUNC
	{
		private QueryBuilder m_queryBuilder;

		#region Constructor

		public QPARTFUNC(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}

		#endregion

		#region Nested Columns


		#region F_Deleted

		/// <summary>
		/// Writes G_Deleted, not F_Deleted, in both branches.
		/// </summary>
		public ComparisonOperator F_Deleted
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "G_Deleted";
				else
					m_queryBuilder.m_sqlString += "BIT_PartFunc.G_Deleted";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region F_Function

		public ComparisonOperator F_Function
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "G_Function";
				else
					m_queryBuilder.m_sqlString += "BIT_PartFunc.G_Function";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region F_PK

		/// <summary>
		/// The primary-key column written here is FPF_ID.
		/// </summary>
		public ComparisonOperator F_PK
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "FPF_ID";
				else
					m_queryBuilder.m_sqlString += "BIT_PartFunc.FPF_ID";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region F_SortOrder

		public ComparisonOperator F_SortOrder
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "IPF_SortOrder";
				else
					m_queryBuilder.m_sqlString += "BIT_PartFunc.IPF_SortOrder";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region F_SysData

		public ComparisonOperator F_SysData
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "G_SysData";
				else
					m_queryBuilder.m_sqlString += "BIT_PartFunc.G_SysData";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region F_TimeStamp

		public ComparisonOperator F_TimeStamp
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "MPF_TimeStamp";
				else
					m_queryBuilder.m_sqlString += "BIT_PartFunc.MPF_TimeStamp";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region F_TypeFlag

		/// <summary>
		/// Appends OPF_TypeFlag, or BIT_PartFunc.OPF_TypeFlag for any query type other than 2.
		/// </summary>
		public ComparisonOperator F_TypeFlag
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "OPF_TypeFlag";
				else
					m_queryBuilder.m_sqlString += "BIT_PartFunc.OPF_TypeFlag";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion

		#region V_F_Marked
		
		/// <summary>
		/// Unlike the other properties, the column name written here is the same as the property
		/// name.
		/// </summary>
		public ComparisonOperator V_F_Marked
		{
			get
			{
				// This bare form begins with a space, so with m_queryType 2 and m_sqlString "X"
				// the result is "X V_F_Marked"; the qualified branch adds no space.
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += " V_F_Marked";
				else
					m_queryBuilder.m_sqlString += "BIT_PartFunc.V_F_Marked";
				
				return new ComparisonOperator(m_queryBuilder);
			}
			// Like every setter in these classes, this ignores the assigned value.
			set{}
		}

		#endregion

		#endregion
	}
	
	#endregion
}
