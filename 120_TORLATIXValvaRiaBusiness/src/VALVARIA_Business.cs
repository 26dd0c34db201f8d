using TORLATIX.Core_VX;
using System.Data.SqlClient;
using System.ServiceModel.Security;
using TORLATIX.ValvaRia.Data.ClassObjects;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Defines the QMETALOG class.
	/// </summary>
    public class QMETALOG
    {
		/// <summary>
		/// Defines the m_queryBuilder.
		/// </summary>
        private QueryBuilder m_queryBuilder;
		/// <summary>
		/// Initializes a new instance of the QMETALOG class.
		/// </summary>
		/// <param name="qb">The qb<see cref="QueryBuilder"/>.</param>
		public QMETALOG(QueryBuilder qb)
		{
			// The null assignment is overwritten on the next line, so the field ends up holding
			// qb. No null check is made here. A null qb only fails later, on the first property
			// read, when m_queryType is dereferenced.
			m_queryBuilder = null;

			// This instance does not copy the builder. It holds the caller's QueryBuilder, and
			// every property read changes that shared builder's m_sqlString. Selectors made from
			// the same builder therefore write into one query string, in the order they are read.
			m_queryBuilder = qb;
		}
   
		/// <summary>
		/// Gets or sets the L_Appendix.
		/// </summary>
        public ComparisonOperator L_Appendix
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Only an exact match with QueryType.queryFull picks the full column expression.
				// Any other query type, including an unset or unknown one, falls to the key-only
				// expression. The QueryType value is cast to byte because m_queryType is compared
				// as a byte.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Appendix_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Appendix_PK;

				// Each read has a side effect: the text is appended to m_queryBuilder.m_sqlString
				// before the ComparisonOperator is built. Reading the property twice, for example
				// in a debugger watch or a logging call, appends the expression twice and breaks
				// the query. The returned ComparisonOperator shares this same builder, so the
				// comparison it adds follows directly after the column text.
				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_Count.
		/// </summary>
        public ComparisonOperator L_Count
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Same rule as L_Appendix: the full column expression is appended only for
				// queryFull, otherwise the key-only one. The text is appended on every read, so
				// read this selector once per condition.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Count_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Count_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_Database_REF.
		/// </summary>
        public ComparisonOperator L_Database_REF
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// The full or key-only expression is picked from the builder's m_queryType at the
				// moment of reading. If the query type changes between reads, different parts of
				// one query can use different forms.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Database_REF_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Database_REF_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_DateTime.
		/// </summary>
        public ComparisonOperator L_DateTime
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// The expression is appended before the ComparisonOperator is returned. A
				// comparison chained on the result therefore always follows this column text.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_DateTime_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_DateTime_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_Deleted.
		/// </summary>
        public ComparisonOperator L_Deleted
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the full or key-only Deleted expression. Each read appends again, so
				// read it once per condition.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Deleted_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Deleted_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_GUID.
		/// </summary>
        public ComparisonOperator L_GUID
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// The GUID expression follows the same full-or-key rule. Any query type other than
				// queryFull gets the _PK variant.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_GUID_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_GUID_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_Key.
		/// </summary>
        public ComparisonOperator L_Key
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Key expression once per read. The returned ComparisonOperator writes
				// into the same shared builder.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Key_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Key_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_Memo.
		/// </summary>
        public ComparisonOperator L_Memo
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// The full or key-only Memo expression is chosen from m_queryType. Each read
				// changes m_sqlString.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Memo_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Memo_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_PK.
		/// </summary>
        public ComparisonOperator L_PK
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// The PK column follows the same pattern. In key-only mode it appends
				// Globals.QMETALOG_PK_PK, the key-only form of the PK field itself.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_PK_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_PK_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_Record_REF.
		/// </summary>
        public ComparisonOperator L_Record_REF
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Record_REF expression, full form only for queryFull. Each read
				// appends it again.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Record_REF_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Record_REF_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_Reference_REF.
		/// </summary>
        public ComparisonOperator L_Reference_REF
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Reference_REF expression, full form only for queryFull, before the
				// comparison step is returned.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Reference_REF_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Reference_REF_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_Result.
		/// </summary>
        public ComparisonOperator L_Result
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Result expression. A second read adds a second copy to the query
				// string.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Result_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Result_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_SortOrder.
		/// </summary>
        public ComparisonOperator L_SortOrder
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the SortOrder expression, full or key-only. It must be read right before
				// the comparison that uses it.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_SortOrder_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_SortOrder_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_Status.
		/// </summary>
        public ComparisonOperator L_Status
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Status expression, chosen from m_queryType when the property is
				// read.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Status_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Status_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_SysData.
		/// </summary>
        public ComparisonOperator L_SysData
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the SysData expression. Any type other than queryFull gets the _PK
				// variant.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_SysData_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_SysData_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_TableDir_REF.
		/// </summary>
        public ComparisonOperator L_TableDir_REF
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the TableDir_REF expression once per read into the shared builder.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_TableDir_REF_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_TableDir_REF_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_TimeStamp.
		/// </summary>
        public ComparisonOperator L_TimeStamp
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the TimeStamp expression, full form only for queryFull.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_TimeStamp_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_TimeStamp_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_Type.
		/// </summary>
        public ComparisonOperator L_Type
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Type expression. Each read changes m_sqlString.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Type_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Type_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_User.
		/// </summary>
        public ComparisonOperator L_User
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the User expression, full or key-only depending on the current
				// m_queryType.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_User_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_User_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_Version.
		/// </summary>
        public ComparisonOperator L_Version
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Version expression before the comparison step is returned.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Version_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Version_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the L_Workstation.
		/// </summary>
        public ComparisonOperator L_Workstation
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Workstation expression. A second read appends a second copy.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Workstation_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.QMETALOG_Workstation_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    };   





	/// <summary>
	/// Defines the QMETACLASS class.
	/// </summary>
    public class QMETACLASS
    {
		/// <summary>
		/// Defines the m_queryBuilder.
		/// </summary>
        private QueryBuilder m_queryBuilder;
		/// <summary>
		/// Initializes a new instance of the QMETACLASS class.
		/// </summary>
		/// <param name="qb">The qb<see cref="QueryBuilder"/>.</param>
		public QMETACLASS(QueryBuilder qb)
		{
			// The null assignment is overwritten by qb on the next line. No null check is made, so
			// a null builder only fails on the first property read.
			m_queryBuilder = null;

			// The caller's builder is stored, not copied. Every CLASS_ property read appends to
			// that shared builder's m_sqlString.
			m_queryBuilder = qb;
		}
   
		/// <summary>
		/// Gets or sets the CLASS_ButtonCaption.
		/// </summary>
        public ComparisonOperator CLASS_ButtonCaption
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Catalogue fields use the METACLASS_ constants, not a QMETACLASS_ prefix. The
				// full form is used only for queryFull, and every other query type gets the _PK
				// form. Each read appends, so read once per condition.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_ButtonCaption_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_ButtonCaption_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_ButtonColor.
		/// </summary>
        public ComparisonOperator CLASS_ButtonColor
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the ButtonColor expression before the ComparisonOperator on the same
				// builder is returned.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_ButtonColor_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_ButtonColor_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_Color.
		/// </summary>
        public ComparisonOperator CLASS_Color
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Color expression, chosen from m_queryType at read time.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_Color_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_Color_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_Deleted.
		/// </summary>
        public ComparisonOperator CLASS_Deleted
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Deleted expression from the METACLASS constants. Each read appends
				// again.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_Deleted_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_Deleted_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_Description.
		/// </summary>
        public ComparisonOperator CLASS_Description
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Description expression, full form only for queryFull.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_Description_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_Description_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_Key.
		/// </summary>
        public ComparisonOperator CLASS_Key
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Key expression. The returned comparison step writes into the same
				// shared builder.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_Key_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_Key_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_NumberFrom.
		/// </summary>
        public ComparisonOperator CLASS_NumberFrom
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the NumberFrom expression once per read.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_NumberFrom_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_NumberFrom_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_NumberTo.
		/// </summary>
        public ComparisonOperator CLASS_NumberTo
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the NumberTo expression once per read, full or key-only.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_NumberTo_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_NumberTo_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_PK.
		/// </summary>
        public ComparisonOperator CLASS_PK
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the catalogue's PK field. In key-only mode the text comes from
				// METACLASS_PK_PK.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_PK_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_PK_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_SortOrder.
		/// </summary>
        public ComparisonOperator CLASS_SortOrder
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the SortOrder expression. Read it right before its comparison.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_SortOrder_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_SortOrder_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_SysData.
		/// </summary>
        public ComparisonOperator CLASS_SysData
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the SysData expression. Any type other than queryFull gets the _PK
				// variant.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_SysData_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_SysData_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_Template_FK.
		/// </summary>
        public ComparisonOperator CLASS_Template_FK
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Template_FK expression, full form only for queryFull.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_Template_FK_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_Template_FK_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_TextA.
		/// </summary>
        public ComparisonOperator CLASS_TextA
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the TextA expression. Each read changes m_sqlString.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_TextA_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_TextA_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_TextB.
		/// </summary>
        public ComparisonOperator CLASS_TextB
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the TextB expression. A second read appends a second copy.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_TextB_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_TextB_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_TimeStamp.
		/// </summary>
        public ComparisonOperator CLASS_TimeStamp
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the TimeStamp expression, chosen from the current m_queryType.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_TimeStamp_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_TimeStamp_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    
		/// <summary>
		/// Gets or sets the CLASS_Type.
		/// </summary>
        public ComparisonOperator CLASS_Type
        {
			/// <summary>
			/// The get.
			/// </summary>
			/// <returns>The <see cref="ComparisonOperator"/>.</returns>
			get
			{
				// Appends the Type expression before the comparison step is returned.
				if (m_queryBuilder.m_queryType == (byte)QueryType.queryFull)
					m_queryBuilder.m_sqlString += Globals.METACLASS_Type_FULL;
				else
					m_queryBuilder.m_sqlString += Globals.METACLASS_Type_PK;

				return new ComparisonOperator(m_queryBuilder);
			}
			/// <summary>
			/// The set.
			/// </summary>
			/// <param name="value">The value<see cref="ComparisonOperator"/>.</param>
			set
			{
			}
		}
    };    
}
