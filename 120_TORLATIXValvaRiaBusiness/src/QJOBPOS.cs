namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Holds all functionality needed to build queries for the table 'JOBPOS'
	/// </summary>
	public class QJOBPOS
	{
		/// <summary>
		/// Shared with every ComparisonOperator this class returns. Each getter appends to this
		/// builder's query text, so all column steps for one query must come through the same
		/// QJOBPOS instance, or one that wraps the same builder.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		/// <summary>
		/// Returns a new instance of the class QJOBPOS
		/// </summary>
		/// <param name="qb">The query builder to be used</param>
		public QJOBPOS(QueryBuilder qb)
		{
			// The constructor does not check qb. When qb is null, construction still succeeds, and
			// the first property read throws NullReferenceException instead.
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
		/// <summary>
		/// Adds the following text to the query 'Column POS_Camera_REF':
		/// </summary>
		public ComparisonOperator POS_Camera_REF
		{ 
			// Reading this property changes the query. Each read appends the column name again, so
			// reading it twice, including from a debugger watch, puts the name into the text
			// twice. Read it exactly once per comparison step.
			get 
			{ 
				// Query type 2 takes the bare column name. Every other value, including 0 and
				// negative numbers, takes the name qualified with the table, e.g. "COMP_CODE"
				// versus "JOBPOS.COMP_CODE". The type is checked on every read, so a type change
				// on the builder between reads applies to later columns only.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "COMP_CODE";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.COMP_CODE";
				// A fresh ComparisonOperator is made on every read, but it wraps the same builder.
				// The comparison text it adds follows the column name appended just before.
				return new ComparisonOperator(m_queryBuilder);
			}
			// Assignment is accepted and ignored: it changes neither the query nor any state, and
			// it does not throw.
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_CostPos_REF':
		/// </summary>
		public ComparisonOperator POS_CostPos_REF
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_IDENT";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_IDENT";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Deleted':
		/// </summary>
		public ComparisonOperator POS_Deleted
		{ 
			get 
			{ 
				// The name of this property does not tell which column it adds. It appends
				// POS_USER, and the column text in each getter is the only reliable guide to the
				// SQL produced.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_USER";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_USER";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Discount1':
		/// </summary>
		public ComparisonOperator POS_Discount1
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_MDATE";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_MDATE";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Discount2':
		/// </summary>
		public ComparisonOperator POS_Discount2
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_CREAT";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_CREAT";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_ElectricConsumption':
		/// </summary>
		public ComparisonOperator POS_ElectricConsumption
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_MUSER";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_MUSER";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Equipment_REF':
		/// </summary>
		public ComparisonOperator POS_Equipment_REF
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_ATTRIB";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_ATTRIB";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Finished':
		/// </summary>
		public ComparisonOperator POS_Finished
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_SYNC";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_SYNC";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_IsCharged':
		/// </summary>
		public ComparisonOperator POS_IsCharged
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_SYNCDATE";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_SYNCDATE";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_ItemNo':
		/// </summary>
		public ComparisonOperator POS_ItemNo
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_CODE";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_CODE";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Job_FK':
		/// </summary>
		public ComparisonOperator POS_Job_FK
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_JOB_KEY";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_JOB_KEY";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_JobPos_REF':
		/// </summary>
		public ComparisonOperator POS_JobPos_REF
		{ 
			get 
			{ 
				// Unlike most columns here, this name has no POS_ prefix. It becomes
				// "JOBPOS.JOB_NO" outside query type 2.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "JOB_NO";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.JOB_NO";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_JobVariant_FK':
		/// </summary>
		public ComparisonOperator POS_JobVariant_FK
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_JODAT_KEY";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_JODAT_KEY";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Level':
		/// </summary>
		public ComparisonOperator POS_Level
		{ 
			get 
			{ 
				// Appends the same column, POS_TYP, as POS_Type. Queries built through either
				// property produce identical text.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_TYP";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_TYP";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_MethodGroup_REF':
		/// </summary>
		public ComparisonOperator POS_MethodGroup_REF
		{ 
			get 
			{ 
				// Appends the same column, POS_KEY, as POS_PK. Both properties produce identical
				// text.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_KEY";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_KEY";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Object_REF':
		/// </summary>
		public ComparisonOperator POS_Object_REF
		{ 
			get 
			{ 
				// Appends LATI. Like LONGI below, the column name has no POS_ prefix.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "LATI";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.LATI";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_ObjectType':
		/// </summary>
		public ComparisonOperator POS_ObjectType
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "LONGI";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.LONGI";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Operator_REF':
		/// </summary>
		public ComparisonOperator POS_Operator_REF
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_PERSONNEL";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_PERSONNEL";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_PK':
		/// </summary>
		public ComparisonOperator POS_PK
		{ 
			get 
			{ 
				// Appends POS_KEY, the same text as POS_MethodGroup_REF, so a comparison on either
				// property matches the same column.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_KEY";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_KEY";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Position':
		/// </summary>
		public ComparisonOperator POS_Position
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_ORTSL_BEZEICHNUNG";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_ORTSL_BEZEICHNUNG";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Present_REF':
		/// </summary>
		public ComparisonOperator POS_Present_REF
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_HOUSE";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_HOUSE";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Price1':
		/// </summary>
		public ComparisonOperator POS_Price1
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_DIST";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_DIST";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Price2':
		/// </summary>
		public ComparisonOperator POS_Price2
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_DIST1";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_DIST1";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_ProductGroup':
		/// </summary>
		public ComparisonOperator POS_ProductGroup
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_PARENT";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_PARENT";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Quantity1':
		/// </summary>
		public ComparisonOperator POS_Quantity1
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_GAUGE";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_GAUGE";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Quantity2':
		/// </summary>
		public ComparisonOperator POS_Quantity2
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_FORMULA_QTY";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_FORMULA_QTY";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_ReportsTo':
		/// </summary>
		public ComparisonOperator POS_ReportsTo
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_ARGUNIT";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_ARGUNIT";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_SingleMethod_REF':
		/// </summary>
		public ComparisonOperator POS_SingleMethod_REF
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "CRITM";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.CRITM";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_SortOrder':
		/// </summary>
		public ComparisonOperator POS_SortOrder
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_SORTNO";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_SORTNO";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_SysData':
		/// </summary>
		public ComparisonOperator POS_SysData
		{ 
			get 
			{ 
				// In this property and the two that follow, the property name and the column name
				// agree apart from case. Many other properties append a column with an unrelated
				// name.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_SYSDATA";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_SYSDATA";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Text1':
		/// </summary>
		public ComparisonOperator POS_Text1
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_TEXT1";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_TEXT1";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Text2':
		/// </summary>
		public ComparisonOperator POS_Text2
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_TEXT2";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_TEXT2";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Text3':
		/// </summary>
		public ComparisonOperator POS_Text3
		{ 
			get 
			{ 
				// Appends POS_FILE, not a third text column, even though POS_Text1 and POS_Text2
				// map to POS_TEXT1 and POS_TEXT2.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_FILE";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_FILE";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_TimeStamp':
		/// </summary>
		public ComparisonOperator POS_TimeStamp
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_ALARM";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_ALARM";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Total1':
		/// </summary>
		public ComparisonOperator POS_Total1
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_JETTING";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_JETTING";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Total2':
		/// </summary>
		public ComparisonOperator POS_Total2
		{ 
			get 
			{ 
				// Appends POS_LEVEL. The POS_Level property itself appends POS_TYP, so the level
				// column is reached only through POS_Total2.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_LEVEL";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_LEVEL";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Type':
		/// </summary>
		public ComparisonOperator POS_Type
		{ 
			get 
			{ 
				// Appends POS_TYP, the same text as POS_Level.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_TYP";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_TYP";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_Unit':
		/// </summary>
		public ComparisonOperator POS_Unit
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_UNIT";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_UNIT";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_VATRate':
		/// </summary>
		public ComparisonOperator POS_VATRate
		{ 
			get 
			{ 
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_VAT";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_VAT";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Adds the following text to the query 'Column POS_WaterConsumption':
		/// </summary>
		public ComparisonOperator POS_WaterConsumption
		{ 
			get 
			{ 
				// Like every getter above, this appends raw text with no separator. Any space,
				// operator or keyword needed between this column and the previous fragment must
				// already be in the query text or be added by the returned ComparisonOperator.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=  "POS_WATER_CONSUM";
				else
					m_queryBuilder.m_sqlString +=  "JOBPOS.POS_WATER_CONSUM";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

	}

}
