/*
 * Builds pieces of a SQL string for one table's columns. Each property getter appends an alias
 * prefix and a column name to the shared QueryBuilder's m_sqlString, then returns a new
 * ComparisonOperator over that same builder, so a caller can chain straight on from the column
 * reference. The prefix is "SCH." when the builder's m_queryType is 2 and "OSTAT." for any other
 * value. Reading a property is what writes the text, so the order in which callers read properties
 * is the order in which column names appear in the string.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data;
using System.Data.Objects.DataClasses;

using TORLATIX.Core_VX;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Holds no state of its own beyond the builder reference. Every property follows the same
	/// pattern and differs only in the column literal it appends. The property names do not always
	/// match the column text, so when adding or changing a column, go by the string literal rather
	/// than the property name.
	/// </summary>
	public class QLSOBSSTAT {
		/// <summary>
		/// The builder that all getters share. Its m_queryType is read and its m_sqlString is
		/// changed on every property read, so the same instance must be the one the caller later
		/// takes the finished SQL from.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		/// <summary>
		/// The builder passed here becomes the target of every property; no SQL is written until a
		/// property is read.
		/// </summary>
		public QLSOBSSTAT(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
		
		// List of fields
		public ComparisonOperator OS_AtJointPoints {
			// Reading the property has a side effect: each read appends again. Reading
			// OS_AtJointPoints twice, for example in a watch window or a logging call, puts the
			// column into the string twice.
			get { 
				// Only the exact value 2 selects "SCH."; values such as 0, 1 or 3 all fall to the
				// else branch and get "OSTAT.".
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				// No space or separator is added before the alias. With m_queryType 1 this getter
				// turns a string ending in "WHERE " into "WHERE OSTAT.ATJ_PNTS", so any spacing
				// must already be in m_sqlString.
				m_queryBuilder.m_sqlString += "ATJ_PNTS";
				// The returned operator is built over the same builder, not a copy of its string,
				// so whatever it appends continues directly after the column name.
				return new ComparisonOperator(m_queryBuilder);}
			// Assigning to the property does nothing; the value is discarded and the SQL string is
			// left unchanged.
			set {}
		}
		public ComparisonOperator OS_ChannelFactorPoints {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "CHNL_FACTOR_PNTS";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_ClockPositionPoints {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "CLKPOSI_PNTS";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_Control {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "CTRL";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_DefectDensity {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "DFCT_DENS";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_DefectLength {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "DFCT_LNGTH";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		/// <summary>
		/// Appends the DELETED column; with m_queryType 2 the text is "SCH.DELETED".
		/// </summary>
		public ComparisonOperator OS_Deleted {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "DELETED";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_DrainagePoints {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "DRAIN_PNTS";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_FinalGradeAuto {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "FIN_GRD_AUTO";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_FinalGradeManu {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "FIN_GRD_MANU";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_FinalScoreAuto {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "FIN_SCOR_AUTO";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_FinalScoreManu {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "FIN_SCOR_MANU";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_GroundWaterPoints {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "GROUND_WATER_PNTS";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_HydraulicsFactorPoints {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "HYDRA_FACTOR_PNTS";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_InterimGradeAuto {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "INT_GRD_AUTO";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_InterimGradeManu {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "INT_GRD_MANU";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_InterimScoreAuto {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "INT_SCORE_AUTO";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_InterimScoreManu {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "INT_SCORE_MANU";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_Memo {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "MEMO";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		/// <summary>
		/// The property is named as a foreign key, but the column it appends is OSTAT_REF, giving
		/// "OSTAT.OSTAT_REF" or "SCH.OSTAT_REF".
		/// </summary>
		public ComparisonOperator OS_Observation_FK {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "OSTAT_REF";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_OverlapFactorPoints {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "OVERLAP_FACTOR_PNTS";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		/// <summary>
		/// Maps to the column literally named ID, so with m_queryType 2 the appended text is
		/// "SCH.ID" and otherwise "OSTAT.ID".
		/// </summary>
		public ComparisonOperator OS_PK {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "ID";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		/// <summary>
		/// Appends PROF_REF; the property name and the column text differ here, so search by the
		/// literal when tracing SQL.
		/// </summary>
		public ComparisonOperator OS_Profile_REF {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "PROF_REF";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		/// <summary>
		/// The column text is PROT_AREA_PNT, singular, unlike the other point columns ending in
		/// PNTS.
		/// </summary>
		public ComparisonOperator OS_ProtAreaPoints {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "PROT_AREA_PNT";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		/// <summary>
		/// The column appended is SEVE_FACTOR_PNTS, which does not spell out the property name;
		/// keep the literal as it stands, since it is what reaches the SQL.
		/// </summary>
		public ComparisonOperator OS_SewageFactorPoints {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "SEVE_FACTOR_PNTS";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_SoilTypePoints {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "SOIL_TYPE_PNTS";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_SortOrder {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "SORT_ORDER";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		/// <summary>
		/// Appends STAT_REF after the alias, for example "OSTAT.STAT_REF" when m_queryType is 0.
		/// </summary>
		public ComparisonOperator OS_Statistics_REF {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "STAT_REF";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_SysData {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "SYS_DATA";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		/// <summary>
		/// Appends the column named TIMESTAMP behind the alias, so the SQL text reads
		/// "OSTAT.TIMESTAMP" or "SCH.TIMESTAMP".
		/// </summary>
		public ComparisonOperator OS_TimeStamp {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "TIMESTAMP";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		/// <summary>
		/// Maps to the short column name TYP, giving "SCH.TYP" when m_queryType is 2.
		/// </summary>
		public ComparisonOperator OS_Type {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "TYP";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_ValuationData {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "VAL_DATA";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_ValuationMethod {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "VAL_METH";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_ValuationText {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "VAL_TEXT";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_ValuatorVisa {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "VALUATOR_VISA";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		/// <summary>
		/// Appends WW_PNTS; as with the other point columns, the prefix choice happens first and
		/// the column name follows with no separator.
		/// </summary>
		public ComparisonOperator OS_WasteWaterPoints {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "WW_PNTS";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		public ComparisonOperator OS_YearBuiltFactorPoints {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "YEAR_BUILT_FACTOR_PNTS";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		/// <summary>
		/// Uses the same alias logic as the plain columns even though the column name itself starts
		/// with V_OS_; with m_queryType 2 the text is "SCH.V_OS_DFCT_LNGTH_SCORE_AUTO".
		/// </summary>
		public ComparisonOperator V_OS_DefectLengthScoreAuto {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				m_queryBuilder.m_sqlString += "V_OS_DFCT_LNGTH_SCORE_AUTO";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
		/// <summary>
		/// Counterpart of the property above that differs only in the MANU suffix of the column.
		/// With m_queryType 1 the appended text is "OSTAT.V_OS_DFCT_LNGTH_SCORE_MANU".
		/// </summary>
		public ComparisonOperator V_OS_DefectLengthScoreManu {
			get { 
				if(m_queryBuilder.m_queryType==2)
					m_queryBuilder.m_sqlString += "SCH.";
				else
					m_queryBuilder.m_sqlString += "OSTAT.";
				// This is the last column the class exposes. A new column can be added by
				// repeating the same getter shape: an alias choice on m_queryType, then the column
				// literal, then a new ComparisonOperator over the shared builder.
				m_queryBuilder.m_sqlString += "V_OS_DFCT_LNGTH_SCORE_MANU";
				return new ComparisonOperator(m_queryBuilder);}
			set {}
		}
	}
}
