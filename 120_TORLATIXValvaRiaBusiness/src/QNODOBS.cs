namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Query definitions for QueryNode Class
	/// </summary>
	public class QNODOBS
	{
		/// <summary>
		/// Local member to hold backlink to the main Querybuilder object [private]
		/// </summary>
		private QueryBuilder m_queryBuilder;
	
		/// <summary>
		/// Local QueryNodeClass constructor for internal building of queries
		/// </summary>
		/// <param name="qb">Backlink to querybuilder</param>
		public QNODOBS(QueryBuilder qb)
		{
			// The builder is kept, not copied, so every getter below writes into the same query
			// string the caller is assembling. It is not checked for null. A null builder only
			// fails at the first property read, with a NullReferenceException when m_queryType is
			// read.
			m_queryBuilder = qb;
		}
		
		/// <summary>
		/// Define the OBS_Altitude field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Altitude
		{
			// Reading this property changes state: each read appends text to
			// m_queryBuilder.m_sqlString. Two reads, including one from a debugger watch or a
			// logging call, append the name twice. Nothing is added before the name, so the
			// caller's string must already end with any space or keyword needed. With query type 2
			// and "WHERE " already built, the string becomes "WHERE [Altitude]". With any other
			// type it becomes "WHERE OBS_Altitude". Only the exact value 2 selects the bracketed
			// form; 0, 1, negative or unset values all take the prefixed branch. The name is
			// appended first and the ComparisonOperator is returned second, so the condition reads
			// field first and comparison after. The returned object is new on every read but holds
			// the same builder, so it continues the same string.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Altitude]";} else {m_queryBuilder.m_sqlString += "OBS_Altitude";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			// Assigning to this property is accepted and discarded: the value is never stored and
			// m_sqlString is left unchanged. The setter exists only so the member has both
			// accessors. A caller who assigns here gets no error and no effect on the query.
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_AtJoint field for SQL query
		/// </summary>
		public ComparisonOperator OBS_AtJoint
		{
			// Same pattern as OBS_Altitude. Type 2 drops the leading "OBS_" and brackets what
			// remains ("[AtJoint]"); every other type keeps the full name unbracketed
			// ("OBS_AtJoint").
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[AtJoint]";} else {m_queryBuilder.m_sqlString += "OBS_AtJoint";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_AtLining field for SQL query
		/// </summary>
		public ComparisonOperator OBS_AtLining
		{
			// Appends "[AtLining]" for type 2, otherwise "OBS_AtLining". The mapping is the same
			// as the getters above and keeps the one-read, one-append rule.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[AtLining]";} else {m_queryBuilder.m_sqlString += "OBS_AtLining";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_AtStep field for SQL query
		/// </summary>
		public ComparisonOperator OBS_AtStep
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[AtStep]";} else {m_queryBuilder.m_sqlString += "OBS_AtStep";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_BendClkH field for SQL query
		/// </summary>
		public ComparisonOperator OBS_BendClkH
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[BendClkH]";} else {m_queryBuilder.m_sqlString += "OBS_BendClkH";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_C1_Value field for SQL query
		/// </summary>
		public ComparisonOperator OBS_C1_Value
		{
			// Only the leading "OBS_" is removed for type 2. Underscores inside the rest of the
			// name stay, so this appends "[C1_Value]" rather than a further shortened form. Other
			// types append "OBS_C1_Value".
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[C1_Value]";} else {m_queryBuilder.m_sqlString += "OBS_C1_Value";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_C2_Value field for SQL query
		/// </summary>
		public ComparisonOperator OBS_C2_Value
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[C2_Value]";} else {m_queryBuilder.m_sqlString += "OBS_C2_Value";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_CD_Code1 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_CD_Code1
		{
			// As with C1_Value, the inner underscore survives: "[CD_Code1]" for type 2,
			// "OBS_CD_Code1" otherwise.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[CD_Code1]";} else {m_queryBuilder.m_sqlString += "OBS_CD_Code1";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_CD_Code2 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_CD_Code2
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[CD_Code2]";} else {m_queryBuilder.m_sqlString += "OBS_CD_Code2";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Char1 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Char1
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Char1]";} else {m_queryBuilder.m_sqlString += "OBS_Char1";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Char2 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Char2
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Char2]";} else {m_queryBuilder.m_sqlString += "OBS_Char2";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Class field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Class
		{
			// For type 2 the bare column name is a plain word, "Class". The square brackets quote
			// it as an identifier so it is not parsed as part of the statement's own syntax. Other
			// types use "OBS_Class" without brackets.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Class]";} else {m_queryBuilder.m_sqlString += "OBS_Class";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Class_REF field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Class_REF
		{
			// The "_REF" suffix is part of the column name and is kept in both forms:
			// "[Class_REF]" for type 2, "OBS_Class_REF" otherwise.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Class_REF]";} else {m_queryBuilder.m_sqlString += "OBS_Class_REF";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_ClockPos1 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_ClockPos1
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[ClockPos1]";} else {m_queryBuilder.m_sqlString += "OBS_ClockPos1";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_ClockPos2 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_ClockPos2
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[ClockPos2]";} else {m_queryBuilder.m_sqlString += "OBS_ClockPos2";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Code_REF field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Code_REF
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Code_REF]";} else {m_queryBuilder.m_sqlString += "OBS_Code_REF";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_CodeTypeFlags field for SQL query
		/// </summary>
		public ComparisonOperator OBS_CodeTypeFlags
		{
			// Appends only the column name. Any flag masking or bit test on this field has to be
			// written by the caller around this text, because the getter adds nothing but the
			// name.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[CodeTypeFlags]";} else {m_queryBuilder.m_sqlString += "OBS_CodeTypeFlags";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_ContDefectLength field for SQL query
		/// </summary>
		public ComparisonOperator OBS_ContDefectLength
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[ContDefectLength]";} else {m_queryBuilder.m_sqlString += "OBS_ContDefectLength";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Control field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Control
		{
			// Another plain-word column, "Control", that relies on the brackets in type 2.
			// Changing the type-2 branch to emit an unbracketed name would place this word bare in
			// the query text.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Control]";} else {m_queryBuilder.m_sqlString += "OBS_Control";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Deleted field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Deleted
		{
			// Appends "[Deleted]" or "OBS_Deleted". It adds no filter of its own. Whether deleted
			// rows are included depends entirely on the condition the caller completes after this
			// name.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Deleted]";} else {m_queryBuilder.m_sqlString += "OBS_Deleted";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Demand field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Demand
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Demand]";} else {m_queryBuilder.m_sqlString += "OBS_Demand";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_DemandDate field for SQL query
		/// </summary>
		public ComparisonOperator OBS_DemandDate
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[DemandDate]";} else {m_queryBuilder.m_sqlString += "OBS_DemandDate";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Depth field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Depth
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Depth]";} else {m_queryBuilder.m_sqlString += "OBS_Depth";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_DimChange field for SQL query
		/// </summary>
		public ComparisonOperator OBS_DimChange
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[DimChange]";} else {m_queryBuilder.m_sqlString += "OBS_DimChange";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Entry_REF field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Entry_REF
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Entry_REF]";} else {m_queryBuilder.m_sqlString += "OBS_Entry_REF";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Foreign_REF field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Foreign_REF
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Foreign_REF]";} else {m_queryBuilder.m_sqlString += "OBS_Foreign_REF";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_FrameRate field for SQL query
		/// </summary>
		public ComparisonOperator OBS_FrameRate
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[FrameRate]";} else {m_queryBuilder.m_sqlString += "OBS_FrameRate";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_GradeH field for SQL query
		/// </summary>
		public ComparisonOperator OBS_GradeH
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[GradeH]";} else {m_queryBuilder.m_sqlString += "OBS_GradeH";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_GradeO field for SQL query
		/// </summary>
		public ComparisonOperator OBS_GradeO
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[GradeO]";} else {m_queryBuilder.m_sqlString += "OBS_GradeO";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_GradeS field for SQL query
		/// </summary>
		public ComparisonOperator OBS_GradeS
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[GradeS]";} else {m_queryBuilder.m_sqlString += "OBS_GradeS";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Inspection_FK field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Inspection_FK
		{
			// The "_FK" suffix is kept like "_REF": "[Inspection_FK]" for type 2,
			// "OBS_Inspection_FK" otherwise.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Inspection_FK]";} else {m_queryBuilder.m_sqlString += "OBS_Inspection_FK";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_JointAngle field for SQL query
		/// </summary>
		public ComparisonOperator OBS_JointAngle
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[JointAngle]";} else {m_queryBuilder.m_sqlString += "OBS_JointAngle";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_MaterialChange field for SQL query
		/// </summary>
		public ComparisonOperator OBS_MaterialChange
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[MaterialChange]";} else {m_queryBuilder.m_sqlString += "OBS_MaterialChange";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Memo field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Memo
		{
			// Appends "[Memo]" or "OBS_Memo". The same one-read, one-append rule applies here as
			// everywhere in this class.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Memo]";} else {m_queryBuilder.m_sqlString += "OBS_Memo";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_O1_Value field for SQL query
		/// </summary>
		public ComparisonOperator OBS_O1_Value
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[O1_Value]";} else {m_queryBuilder.m_sqlString += "OBS_O1_Value";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_O2_Value field for SQL query
		/// </summary>
		public ComparisonOperator OBS_O2_Value
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[O2_Value]";} else {m_queryBuilder.m_sqlString += "OBS_O2_Value";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_O3_Value field for SQL query
		/// </summary>
		public ComparisonOperator OBS_O3_Value
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[O3_Value]";} else {m_queryBuilder.m_sqlString += "OBS_O3_Value";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Observation field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Observation
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Observation]";} else {m_queryBuilder.m_sqlString += "OBS_Observation";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Observer field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Observer
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Observer]";} else {m_queryBuilder.m_sqlString += "OBS_Observer";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_OpCode field for SQL query
		/// </summary>
		public ComparisonOperator OBS_OpCode
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[OpCode]";} else {m_queryBuilder.m_sqlString += "OBS_OpCode";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Part_REF field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Part_REF
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Part_REF]";} else {m_queryBuilder.m_sqlString += "OBS_Part_REF";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_PartType field for SQL query
		/// </summary>
		public ComparisonOperator OBS_PartType
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[PartType]";} else {m_queryBuilder.m_sqlString += "OBS_PartType";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_PK field for SQL query
		/// </summary>
		public ComparisonOperator OBS_PK
		{
			// Shortest mapping in the class: "OBS_PK" becomes "[PK]" for type 2. The prefix is the
			// only thing that tells this column apart from other tables' "PK" in the prefixed
			// form.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[PK]";} else {m_queryBuilder.m_sqlString += "OBS_PK";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Priority field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Priority
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Priority]";} else {m_queryBuilder.m_sqlString += "OBS_Priority";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Q1_Value field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Q1_Value
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Q1_Value]";} else {m_queryBuilder.m_sqlString += "OBS_Q1_Value";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Q2_Value field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Q2_Value
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Q2_Value]";} else {m_queryBuilder.m_sqlString += "OBS_Q2_Value";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Q3_Value field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Q3_Value
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Q3_Value]";} else {m_queryBuilder.m_sqlString += "OBS_Q3_Value";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_RateDate field for SQL query
		/// </summary>
		public ComparisonOperator OBS_RateDate
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[RateDate]";} else {m_queryBuilder.m_sqlString += "OBS_RateDate";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_RateText field for SQL query
		/// </summary>
		public ComparisonOperator OBS_RateText
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[RateText]";} else {m_queryBuilder.m_sqlString += "OBS_RateText";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_RateValue field for SQL query
		/// </summary>
		public ComparisonOperator OBS_RateValue
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[RateValue]";} else {m_queryBuilder.m_sqlString += "OBS_RateValue";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_RateVisa field for SQL query
		/// </summary>
		public ComparisonOperator OBS_RateVisa
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[RateVisa]";} else {m_queryBuilder.m_sqlString += "OBS_RateVisa";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Report_REF field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Report_REF
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Report_REF]";} else {m_queryBuilder.m_sqlString += "OBS_Report_REF";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_ScoreH field for SQL query
		/// </summary>
		public ComparisonOperator OBS_ScoreH
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[ScoreH]";} else {m_queryBuilder.m_sqlString += "OBS_ScoreH";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_ScoreO field for SQL query
		/// </summary>
		public ComparisonOperator OBS_ScoreO
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[ScoreO]";} else {m_queryBuilder.m_sqlString += "OBS_ScoreO";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_ScoreS field for SQL query
		/// </summary>
		public ComparisonOperator OBS_ScoreS
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[ScoreS]";} else {m_queryBuilder.m_sqlString += "OBS_ScoreS";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Severity field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Severity
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Severity]";} else {m_queryBuilder.m_sqlString += "OBS_Severity";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_ShapeChange field for SQL query
		/// </summary>
		public ComparisonOperator OBS_ShapeChange
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[ShapeChange]";} else {m_queryBuilder.m_sqlString += "OBS_ShapeChange";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_SortOrder field for SQL query
		/// </summary>
		public ComparisonOperator OBS_SortOrder
		{
			// Appends "[SortOrder]" or "OBS_SortOrder" as a filter field. It does not add an ORDER
			// BY clause; any ordering is up to the caller.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[SortOrder]";} else {m_queryBuilder.m_sqlString += "OBS_SortOrder";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Spare1 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Spare1
		{
			// The Spare fields are listed in text order, so Spare10 sits between Spare1 and
			// Spare2. Property order has no effect on the generated query, because each getter
			// only appends when it is read.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Spare1]";} else {m_queryBuilder.m_sqlString += "OBS_Spare1";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Spare10 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Spare10
		{
			// Appends "[Spare10]" or "OBS_Spare10". The number is part of the name, not an index.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Spare10]";} else {m_queryBuilder.m_sqlString += "OBS_Spare10";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Spare2 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Spare2
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Spare2]";} else {m_queryBuilder.m_sqlString += "OBS_Spare2";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Spare3 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Spare3
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Spare3]";} else {m_queryBuilder.m_sqlString += "OBS_Spare3";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Spare4 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Spare4
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Spare4]";} else {m_queryBuilder.m_sqlString += "OBS_Spare4";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Spare5 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Spare5
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Spare5]";} else {m_queryBuilder.m_sqlString += "OBS_Spare5";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Spare6 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Spare6
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Spare6]";} else {m_queryBuilder.m_sqlString += "OBS_Spare6";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Spare7 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Spare7
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Spare7]";} else {m_queryBuilder.m_sqlString += "OBS_Spare7";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Spare8 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Spare8
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Spare8]";} else {m_queryBuilder.m_sqlString += "OBS_Spare8";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_Spare9 field for SQL query
		/// </summary>
		public ComparisonOperator OBS_Spare9
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[Spare9]";} else {m_queryBuilder.m_sqlString += "OBS_Spare9";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_SysData field for SQL query
		/// </summary>
		public ComparisonOperator OBS_SysData
		{
			// Appends "[SysData]" or "OBS_SysData". It follows the same mapping as the other OBS_
			// fields.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[SysData]";} else {m_queryBuilder.m_sqlString += "OBS_SysData";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_TangentAngle field for SQL query
		/// </summary>
		public ComparisonOperator OBS_TangentAngle
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[TangentAngle]";} else {m_queryBuilder.m_sqlString += "OBS_TangentAngle";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_TimeCtr field for SQL query
		/// </summary>
		public ComparisonOperator OBS_TimeCtr
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[TimeCtr]";} else {m_queryBuilder.m_sqlString += "OBS_TimeCtr";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_TimeFrame field for SQL query
		/// </summary>
		public ComparisonOperator OBS_TimeFrame
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[TimeFrame]";} else {m_queryBuilder.m_sqlString += "OBS_TimeFrame";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_TimeStamp field for SQL query
		/// </summary>
		public ComparisonOperator OBS_TimeStamp
		{
			// "TimeStamp" is also a plain word in type 2, so the brackets are what keep
			// "[TimeStamp]" read as a column name. Other types append "OBS_TimeStamp".
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[TimeStamp]";} else {m_queryBuilder.m_sqlString += "OBS_TimeStamp";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_U1_Value field for SQL query
		/// </summary>
		public ComparisonOperator OBS_U1_Value
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[U1_Value]";} else {m_queryBuilder.m_sqlString += "OBS_U1_Value";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_U2_Value field for SQL query
		/// </summary>
		public ComparisonOperator OBS_U2_Value
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[U2_Value]";} else {m_queryBuilder.m_sqlString += "OBS_U2_Value";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_U3_Value field for SQL query
		/// </summary>
		public ComparisonOperator OBS_U3_Value
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[U3_Value]";} else {m_queryBuilder.m_sqlString += "OBS_U3_Value";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_VideoCtr field for SQL query
		/// </summary>
		public ComparisonOperator OBS_VideoCtr
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[VideoCtr]";} else {m_queryBuilder.m_sqlString += "OBS_VideoCtr";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the OBS_WaterLevel field for SQL query
		/// </summary>
		public ComparisonOperator OBS_WaterLevel
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[WaterLevel]";} else {m_queryBuilder.m_sqlString += "OBS_WaterLevel";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the V_OBS_Clip field for SQL query
		/// </summary>
		public ComparisonOperator V_OBS_Clip
		{
			// The V_OBS_ fields follow a different rule from the OBS_ fields above. The prefix is
			// never stripped, so type 2 appends "[V_OBS_Clip]" and other types append
			// "V_OBS_Clip". The brackets are the only difference between the two branches.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[V_OBS_Clip]";} else {m_queryBuilder.m_sqlString += "V_OBS_Clip";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the V_OBS_Component field for SQL query
		/// </summary>
		public ComparisonOperator V_OBS_Component
		{
			// Same V_OBS_ rule: "[V_OBS_Component]" for type 2, "V_OBS_Component" otherwise. The
			// full name appears in both.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[V_OBS_Component]";} else {m_queryBuilder.m_sqlString += "V_OBS_Component";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the V_OBS_LaserScan field for SQL query
		/// </summary>
		public ComparisonOperator V_OBS_LaserScan
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[V_OBS_LaserScan]";} else {m_queryBuilder.m_sqlString += "V_OBS_LaserScan";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the V_OBS_OpenContDefect field for SQL query
		/// </summary>
		public ComparisonOperator V_OBS_OpenContDefect
		{
			// "[V_OBS_OpenContDefect]" for type 2, "V_OBS_OpenContDefect" otherwise. The name is
			// kept whole in both branches, like the other V_OBS_ fields.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[V_OBS_OpenContDefect]";} else {m_queryBuilder.m_sqlString += "V_OBS_OpenContDefect";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the V_OBS_Picture1 field for SQL query
		/// </summary>
		public ComparisonOperator V_OBS_Picture1
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[V_OBS_Picture1]";} else {m_queryBuilder.m_sqlString += "V_OBS_Picture1";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the V_OBS_Picture2 field for SQL query
		/// </summary>
		public ComparisonOperator V_OBS_Picture2
		{
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[V_OBS_Picture2]";} else {m_queryBuilder.m_sqlString += "V_OBS_Picture2";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		/// <summary>
		/// Define the V_OBS_Scan field for SQL query
		/// </summary>
		public ComparisonOperator V_OBS_Scan
		{
			// Last of the V_OBS_ fields. It appends "[V_OBS_Scan]" or "V_OBS_Scan" and returns a
			// ComparisonOperator on the same builder, like every getter in this class.
			get {  if (m_queryBuilder.m_queryType == 2){m_queryBuilder.m_sqlString += "[V_OBS_Scan]";} else {m_queryBuilder.m_sqlString += "V_OBS_Scan";}; return  new ComparisonOperator(m_queryBuilder);	} //Getter
			set {} //Setter

		}
		
	}
	
	
}
