#pragma warning disable 1591

namespace TORLATIX.ValvaRia.Business
{
	using System;

	/// <summary>
	/// Holds no SQL text of its own; it only wraps a builder, so several instances made from one
	/// builder all append to the same m_sqlString.
	/// </summary>
	public class QJOBINVOICE
	{
		/// <summary>
		/// Only when the builder's m_queryType is exactly 2 are names written without the table
		/// prefix; every other value, including 0 and negative numbers, gets the "JOBINVOICE."
		/// form. Changing this constant changes the branch in every getter below at once.
		/// </summary>
		private const int c_updateQuery = 2;

		/// <summary>
		/// Keeps a reference to the builder, so later changes to the builder's m_queryType or
		/// m_sqlString are seen by the next property read. If qb is null the constructor still
		/// succeeds, and the first property read then throws a NullReferenceException when it
		/// touches m_queryType.
		/// </summary>
		public QJOBINVOICE(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
	
		/// <summary>
		/// Every property follows this pattern. With m_sqlString holding "WHERE " and m_queryType
		/// 0, reading JI_AmountPaid leaves "WHERE JOBINVOICE.AmountPaid". With m_queryType 2 and
		/// "SET " it leaves "SET AmountPaid". The column written is the property name without its
		/// JI_ prefix.
		/// </summary>
		public ComparisonOperator JI_AmountPaid
		{
			get
			{
				// The mode is checked at the moment of each read, not at construction, so
				// switching the builder's m_queryType between reads changes which form the later
				// properties write.
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"AmountPaid"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.AmountPaid"; 				
				// The returned ComparisonOperator is given the same builder, so whatever the
				// caller does with it works on the same m_sqlString. The getter itself appends no
				// space, operator or comma, only the name.
				return new ComparisonOperator(m_queryBuilder);
			}
			// Assigning to the property leaves the builder untouched; only reading it writes text.
			set { }
		}
	       
		/// <summary>
		/// Reading a property is a write. Reading JI_Clerk_REF twice, for example in two separate
		/// expressions, appends the name twice with nothing between the copies, giving
		/// "JOBINVOICE.Clerk_REFJOBINVOICE.Clerk_REF".
		/// </summary>
		public ComparisonOperator JI_Clerk_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Clerk_REF"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Clerk_REF"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Condition
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Condition"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Condition"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// CopyTo1_REF and CopyTo2_REF are separate columns with separate getters; each appends
		/// only its own name.
		/// </summary>
		public ComparisonOperator JI_CopyTo1_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"CopyTo1_REF"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.CopyTo1_REF"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_CopyTo2_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"CopyTo2_REF"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.CopyTo2_REF"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_CostUnit
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"CostUnit"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.CostUnit"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// Names are appended exactly as spelled, with no brackets or quotes added, so in the
		/// update branch the text written is just the word Date.
		/// </summary>
		public ComparisonOperator JI_Date
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Date"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Date"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_DatePaid
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"DatePaid"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.DatePaid"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Deleted
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Deleted"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Deleted"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Description
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Description"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Description"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// The discount columns come in three numbered sets, each with Amount, Code, Rate, Ref and
		/// Text getters that differ only in the name they append.
		/// </summary>
		public ComparisonOperator JI_Discount1Amount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount1Amount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount1Amount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount1Code
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount1Code"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount1Code"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount1Rate
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount1Rate"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount1Rate"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount1Ref
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount1Ref"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount1Ref"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount1Text
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount1Text"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount1Text"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// The second discount set follows the same rule: with m_queryType 2 this writes
		/// "Discount2Amount", otherwise "JOBINVOICE.Discount2Amount".
		/// </summary>
		public ComparisonOperator JI_Discount2Amount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount2Amount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount2Amount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount2Code
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount2Code"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount2Code"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount2Rate
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount2Rate"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount2Rate"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount2Ref
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount2Ref"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount2Ref"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount2Text
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount2Text"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount2Text"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount3Amount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount3Amount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount3Amount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount3Code
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount3Code"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount3Code"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount3Rate
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount3Rate"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount3Rate"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount3Ref
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount3Ref"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount3Ref"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Discount3Text
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Discount3Text"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Discount3Text"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// The order of declarations in this class has no effect on the SQL; only the order in
		/// which callers read properties decides where each name lands in m_sqlString.
		/// </summary>
		public ComparisonOperator JI_EnteredBy
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"EnteredBy"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.EnteredBy"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_ExecutionDate
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"ExecutionDate"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.ExecutionDate"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_FooterAdvert
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"FooterAdvert"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.FooterAdvert"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// GrossAmount, NetAmount and VATAmount each append one name only; nothing here combines or
		/// computes amounts.
		/// </summary>
		public ComparisonOperator JI_GrossAmount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"GrossAmount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.GrossAmount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_HeaderAdvert
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"HeaderAdvert"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.HeaderAdvert"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_IncomeAccount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"IncomeAccount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.IncomeAccount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_InvoiceTo_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"InvoiceTo_REF"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.InvoiceTo_REF"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// The prefix is the fixed text "JOBINVOICE."; this class takes no table alias, so a
		/// non-update read always writes "JOBINVOICE.Job_FK".
		/// </summary>
		public ComparisonOperator JI_Job_FK
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Job_FK"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Job_FK"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_JobVariant_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"JobVariant_REF"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.JobVariant_REF"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// As with Date, the bare form here is the plain word Key with nothing around it.
		/// </summary>
		public ComparisonOperator JI_Key
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Key"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Key"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Memo
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Memo"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Memo"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_NetAmount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"NetAmount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.NetAmount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Number
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Number"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Number"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// The Old amount getters write their own columns, separate from GrossAmount, NetAmount and
		/// VATAmount. With m_queryType 1 or 3, neither equal to 2, this one writes
		/// "JOBINVOICE.OldGrossAmount".
		/// </summary>
		public ComparisonOperator JI_OldGrossAmount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"OldGrossAmount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.OldGrossAmount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_OldNetAmount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"OldNetAmount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.OldNetAmount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_OldVATAmount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"OldVATAmount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.OldVATAmount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// Writes only PK or JOBINVOICE.PK; no value is added to the text by this getter.
		/// </summary>
		public ComparisonOperator JI_PK
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"PK"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.PK"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Revision
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Revision"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Revision"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_RevisionDate
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"RevisionDate"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.RevisionDate"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_SortOrder
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"SortOrder"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.SortOrder"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// Each getter does the same work: one comparison, one string append and one new
		/// ComparisonOperator per read.
		/// </summary>
		public ComparisonOperator JI_Status
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Status"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Status"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_SysData
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"SysData"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.SysData"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// The terms-of-payment columns come in three numbered sets of Amount, Days, Rate and Text.
		/// To add a column, copy one getter and change both string literals together. Keep the two
		/// literals the same apart from the prefix, or update and other queries would name
		/// different columns.
		/// </summary>
		public ComparisonOperator JI_TermsOfPayment1Amount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TermsOfPayment1Amount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TermsOfPayment1Amount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_TermsOfPayment1Days
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TermsOfPayment1Days"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TermsOfPayment1Days"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_TermsOfPayment1Rate
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TermsOfPayment1Rate"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TermsOfPayment1Rate"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_TermsOfPayment1Text
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TermsOfPayment1Text"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TermsOfPayment1Text"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// Same pattern for the second terms set. The update form writes "TermsOfPayment2Amount";
		/// any other query type writes "JOBINVOICE.TermsOfPayment2Amount".
		/// </summary>
		public ComparisonOperator JI_TermsOfPayment2Amount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TermsOfPayment2Amount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TermsOfPayment2Amount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_TermsOfPayment2Days
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TermsOfPayment2Days"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TermsOfPayment2Days"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_TermsOfPayment2Rate
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TermsOfPayment2Rate"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TermsOfPayment2Rate"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_TermsOfPayment2Text
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TermsOfPayment2Text"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TermsOfPayment2Text"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_TermsOfPayment3Amount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TermsOfPayment3Amount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TermsOfPayment3Amount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_TermsOfPayment3Days
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TermsOfPayment3Days"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TermsOfPayment3Days"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_TermsOfPayment3Rate
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TermsOfPayment3Rate"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TermsOfPayment3Rate"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_TermsOfPayment3Text
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TermsOfPayment3Text"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TermsOfPayment3Text"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// Each read does a read-then-assign on the shared m_sqlString. The resulting text depends
		/// on reads against one builder happening one at a time, in the order the text should
		/// appear.
		/// </summary>
		public ComparisonOperator JI_TimeStamp
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"TimeStamp"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.TimeStamp"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_Type
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"Type"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.Type"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// With m_sqlString empty and m_queryType 2, reading this leaves m_sqlString as exactly
		/// "VATAmount".
		/// </summary>
		public ComparisonOperator JI_VATAmount
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"VATAmount"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.VATAmount"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		public ComparisonOperator JI_VATIncluded
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"VATIncluded"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.VATIncluded"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	       
		/// <summary>
		/// Like every getter above, it has two outcomes only: equal to c_updateQuery, or any other
		/// m_queryType value.
		/// </summary>
		public ComparisonOperator JI_VATRate
		{
			get
			{
				if (m_queryBuilder.m_queryType == c_updateQuery)
					m_queryBuilder.m_sqlString += @"VATRate"; 
				else
					m_queryBuilder.m_sqlString += @"JOBINVOICE.VATRate"; 				
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		

		/// <summary>
		/// The only instance field. It is set in the constructor and never reassigned here, and the
		/// same reference is passed to every ComparisonOperator the getters return.
		/// </summary>
		private QueryBuilder m_queryBuilder;		
	}
}
#pragma warning restore 1591
