/*
 * Appends column references for the ECMES table to a shared QueryBuilder's SQL text, one column
 * per property read. The constructor stores the builder. Every getter then checks the builder's
 * m_queryType. For UPDATE it appends a bare column name; for any other type it appends a
 * comma-led, table-qualified name. It then hands the same builder on inside a new
 * ComparisonOperator. All state lives in the builder, and this class only grows its m_sqlString,
 * so the columns appear in the order callers read the properties. The setters do nothing, and the
 * three V_-prefixed properties write a different name in UPDATE mode than in the other branch.
 */
using System;
using System.Data.SqlClient;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Holds nothing but the builder reference; each public property acts as an append operation
	/// dressed as a getter, so merely reading one changes the query under construction.
	/// </summary>
	public class QSECMES
	{
		//Query for ECMES Class 
		
		private QueryBuilder m_queryBuilder = null; 

		/// <summary>
		/// QueryBuilder must be a reference type, since the field starts as null, so the object
		/// passed in is shared, not copied: text appended through this wrapper is seen by the
		/// caller and by any other wrapper over the same builder.
		/// </summary>
		public QSECMES(QueryBuilder qb)
		{
			// No null check happens here; a null qb is accepted and only fails, with a
			// NullReferenceException, the first time any property getter dereferences
			// m_queryBuilder.
			m_queryBuilder = qb;
		}

//Columns for Table:ECMES
			
		public ComparisonOperator MES_AllowedLoss { 
			// Every read appends, so reading MES_AllowedLoss twice writes the column twice, and
			// even evaluating it in a debugger watch alters the SQL being built.
			get{
				// m_queryType is an int compared against the enum cast to int, and it is checked
				// on every read, so a builder whose type changes between reads gets different
				// fragments per column. Example: with m_sqlString "s", an UPDATE read yields
				// "sAllowedLoss ", any other type yields "s,ECMES.AllowedLoss ".
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"AllowedLoss ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.AllowedLoss ";
				
				// A new ComparisonOperator is created on each read and wraps the same builder, so
				// whatever it appends next continues directly after this column name; this class
				// keeps nothing between reads.
				return new ComparisonOperator(m_queryBuilder);}
			// The setter is empty: assigning to the property compiles, appends nothing and leaves
			// both the builder and later reads unchanged.
			set{}
		}
		
		/// <summary>
		/// Declaration order here has no effect on the SQL; only the order in which the caller
		/// reads these properties decides where each column lands.
		/// </summary>
		public ComparisonOperator MES_Control { 
			get{
				// Trace of two reads in a non-UPDATE query starting from "s": MES_Control then
				// MES_Date gives "s,ECMES.Control ,ECMES.Date ", the trailing space of each
				// fragment separating it from the comma of the next.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Control ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Control ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_CorrectionValue { 
			get{
				// The column text is a constant verbatim literal; no caller-supplied value enters
				// the string in this getter, and nothing here adds a value or operator after the
				// name.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"CorrectionValue ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.CorrectionValue ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Date { 
			get{
				// In UPDATE mode the name is written with neither the ECMES qualifier nor a
				// leading comma, so the text right before it is whatever m_sqlString already ends
				// with; this getter adds no separator in front.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Date ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Date ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Deleted { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Deleted ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Deleted ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Description { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Description ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Description ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_EndPoint { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"EndPoint ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.EndPoint ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		/// <summary>
		/// Columns ending in _REF or _FK are appended exactly like every other column; this class
		/// adds no join or second table for them, only the ECMES-qualified or bare name.
		/// </summary>
		public ComparisonOperator MES_Equipment_REF { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Equipment_REF ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Equipment_REF ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_GelActive { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"GelActive ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.GelActive ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_GelAmount { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"GelAmount ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.GelAmount ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Inspection_FK { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Inspection_FK ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Inspection_FK ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		/// <summary>
		/// Same two-branch append as Inspection_FK above; reading it in a non-UPDATE query adds
		/// ",ECMES.Job_FK ".
		/// </summary>
		public ComparisonOperator MES_Job_FK { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Job_FK ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Job_FK ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Memo { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Memo ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Memo ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Method { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Method ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Method ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_MinAllowed { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"MinAllowed ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.MinAllowed ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Name { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Name ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Name ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Number { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Number ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Number ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_PK { 
			get{
				// The key column gets no special treatment in either branch: UPDATE mode appends
				// "PK " and other types append ",ECMES.PK ", just as for data columns.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"PK ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.PK ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Point_REF { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Point_REF ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Point_REF ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Precision { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Precision ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Precision ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Procedure { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Procedure ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Procedure ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Quality { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Quality ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Quality ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Reason { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Reason ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Reason ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_SlowDownDuration { 
			get{
				// Each getter distinguishes only two cases, UPDATE and everything else, so any
				// other ENUM_QUERYTYPE value shares the qualified, comma-led form.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"SlowDownDuration ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.SlowDownDuration ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Socket_FK { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Socket_FK ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Socket_FK ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_SortOrder { 
			get{
				// Appending SortOrder does not order anything by itself; it is one more column
				// fragment, placed wherever the caller's read falls in the string.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"SortOrder ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.SortOrder ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_StartPoint { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"StartPoint ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.StartPoint ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_SysData { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"SysData ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.SysData ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_TestDuration { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"TestDuration ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.TestDuration ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_TestValue { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"TestValue ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.TestValue ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_TimeEnd { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"TimeEnd ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.TimeEnd ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_TimeSlowDown { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"TimeSlowDown ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.TimeSlowDown ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_TimeStamp { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"TimeStamp ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.TimeStamp ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_TimeStart { 
			get{
				// Each getter performs exactly one concatenation on m_sqlString, so N property
				// reads produce N fragments in read order; three reads in a non-UPDATE query add
				// three ",ECMES.… " pieces.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"TimeStart ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.TimeStart ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_TimeTestEnd { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"TimeTestEnd ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.TimeTestEnd ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_TimeTestStart { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"TimeTestStart ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.TimeTestStart ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Type { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Type ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Type ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Visa { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Visa ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Visa ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_WaterLevel { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"WaterLevel ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.WaterLevel ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Weather { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Weather ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Weather ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		/// <summary>
		/// The X_, Y_ and Z_ families each repeat the same eight suffixes (Axis, AxisFrom, AxisTo,
		/// AxisUnit, Color, Dim, EndRef, StartRef); each is an independent column, and reading one
		/// never appends its siblings.
		/// </summary>
		public ComparisonOperator MES_X_Axis { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"X_Axis ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.X_Axis ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_X_AxisFrom { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"X_AxisFrom ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.X_AxisFrom ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_X_AxisTo { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"X_AxisTo ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.X_AxisTo ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_X_AxisUnit { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"X_AxisUnit ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.X_AxisUnit ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_X_Color { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"X_Color ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.X_Color ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_X_Dim { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"X_Dim ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.X_Dim ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_X_EndRef { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"X_EndRef ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.X_EndRef ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_X_StartRef { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"X_StartRef ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.X_StartRef ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Y_Axis { 
			get{
				// UPDATE-mode trace: with m_sqlString "s ", reading MES_Y_Axis leaves "s Y_Axis ",
				// and the returned operator continues from that point.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Y_Axis ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Y_Axis ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Y_AxisFrom { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Y_AxisFrom ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Y_AxisFrom ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Y_AxisTo { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Y_AxisTo ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Y_AxisTo ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Y_AxisUnit { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Y_AxisUnit ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Y_AxisUnit ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Y_Color { 
			get{
				// Because the builder is shared, two QSECMES objects over one QueryBuilder append
				// to one string, so interleaved reads from both interleave their columns.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Y_Color ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Y_Color ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Y_Dim { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Y_Dim ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Y_Dim ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Y_EndRef { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Y_EndRef ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Y_EndRef ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Y_StartRef { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Y_StartRef ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Y_StartRef ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Z_Axis { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Z_Axis ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Z_Axis ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Z_AxisFrom { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Z_AxisFrom ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Z_AxisFrom ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Z_AxisTo { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Z_AxisTo ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Z_AxisTo ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Z_AxisUnit { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Z_AxisUnit ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Z_AxisUnit ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Z_Color { 
			get{
				// Fragment lengths follow from the literals: the non-UPDATE ",ECMES.Z_Color " is
				// the name plus 8 characters (7 for ",ECMES." and 1 for the trailing space), while
				// the UPDATE "Z_Color " is the name plus 1.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Z_Color ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Z_Color ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Z_Dim { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Z_Dim ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Z_Dim ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Z_EndRef { 
			get{
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Z_EndRef ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Z_EndRef ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator MES_Z_StartRef { 
			get{
				// Last of the plain MES_ columns; from here on, the V_ properties write different
				// text in the two branches.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"Z_StartRef ";
				else 
					m_queryBuilder.m_sqlString += @",ECMES.Z_StartRef ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		/// <summary>
		/// Unlike the MES_ columns, this property's UPDATE fragment and its other fragment name
		/// different identifiers, so the same read produces two different column names depending on
		/// the query type.
		/// </summary>
		public ComparisonOperator V_MES_Cancelled { 
			get{
				// UPDATE mode keeps the MES_ prefix ("MES_Cancelled "), whereas the other branch
				// drops it and qualifies the bare name with a space after the comma. Example:
				// m_sqlString "s " becomes "s MES_Cancelled " for UPDATE and "s , ECMES.Cancelled
				// " otherwise.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"MES_Cancelled ";
				else 
					m_queryBuilder.m_sqlString += @", ECMES.Cancelled ";
				
				// Returns the same kind of operator as the MES_ columns, so callers chain it
				// identically even though the appended name differs by branch.
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator V_MES_Executed { 
			get{
				// Follows V_MES_Cancelled: UPDATE gives "MES_Executed ", any other type gives ",
				// ECMES.Executed ", whose qualified form is name plus 9 characters (8 for ",
				// ECMES." and 1 for the trailing space).
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"MES_Executed ";
				else 
					m_queryBuilder.m_sqlString += @", ECMES.Executed ";
				
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
		public ComparisonOperator V_MES_Initialized { 
			get{
				// Same branch split as the two V_ properties above: "MES_Initialized " for UPDATE,
				// ", ECMES.Initialized " for every other query type.
				if (m_queryBuilder.m_queryType == (int)(ENUM_QUERYTYPE.UPDATE))
					m_queryBuilder.m_sqlString += @"MES_Initialized ";
				else 
					m_queryBuilder.m_sqlString += @", ECMES.Initialized ";
				
				// Like every getter here, returns a fresh operator over the shared builder, so the
				// caller continues building from the text just appended.
				return new ComparisonOperator(m_queryBuilder);}
			set{}
		}
		
	}
}
