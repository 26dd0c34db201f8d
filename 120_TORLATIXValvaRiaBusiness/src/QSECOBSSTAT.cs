/*
 * Builds SQL text through a shared QueryBuilder: each property getter appends one column name to
 * the builder's m_sqlString and hands back a ComparisonOperator wrapping that same builder. The
 * column is written as "ASSET.<name>" when the builder's m_queryType is 2 and as the bare name
 * otherwise, so the caller must set the query type before reading any property. Reading a property
 * is what changes state, which makes the order of reads the order the names appear in the SQL.
 * Setters accept a value and ignore it.
 */
using TORLATIX.ValvaRia.Data;
using System;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Column accessor over one QueryBuilder; it holds no SQL text of its own, so several instances
    /// built on the same builder all write into one string.
    /// </summary>
    public class QSECOBSSTAT
    {
        /// <summary>
        /// The only state here; every getter reads m_queryType from it and appends to its
        /// m_sqlString, so all text produced by this class lives in that one object.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Stores the builder reference without checking it; with a null qb, construction succeeds
        /// but the first property read throws NullReferenceException when it touches m_queryType.
        /// </summary>
        public QSECOBSSTAT(QueryBuilder qb)
        {
            this.m_queryBuilder = null;
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// Every getter in this class follows this shape: append a column name, then return a
        /// comparison object, so a read is a write and must happen exactly once per column
        /// reference.
        /// </summary>
        public ComparisonOperator OS_AtJointPoints
        {
            get
            {
                // Worked example: with m_sqlString "A = 1 AND " and m_queryType 2, this read
                // leaves "A = 1 AND ASSET.Joint_Points"; with m_queryType 0 or any other value it
                // leaves "A = 1 AND Joint_Points".
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Joint_Points";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Joint_Points";
                }
                // The new ComparisonOperator receives the same builder object, not a copy, because
                // QueryBuilder is a reference type, so anything it appends lands directly after
                // the column name just written.
                return new ComparisonOperator(this.m_queryBuilder);
            }
            // Assigning this property does nothing: the value is dropped, m_sqlString is
            // untouched, and no exception is raised, which is true of every setter in this class.
            set
            {
            }
        }

        /// <summary>
        /// No space or separator is added before or after the name, so the caller is responsible
        /// for spacing; the column text is Channel_Factor_Points.
        /// </summary>
        public ComparisonOperator OS_ChannelFactorPoints
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Channel_Factor_Points";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Channel_Factor_Points";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The column is ClockPosition_Points, with no underscore between Clock and Position, so
        /// the SQL name cannot be derived mechanically from the property name.
        /// </summary>
        public ComparisonOperator OS_ClockPositionPoints
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.ClockPosition_Points";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "ClockPosition_Points";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Reading this twice appends twice: starting from "X " with m_queryType 1, two reads give
        /// "X ControlControl", because every read appends again.
        /// </summary>
        public ComparisonOperator OS_Control
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Control";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Control";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Two different properties read back to back also run together: OS_DefectDensity then
        /// OS_DefectLength with m_queryType 2 yields "ASSET.Defect_DensityASSET.Defect_Length".
        /// </summary>
        public ComparisonOperator OS_DefectDensity
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Defect_Density";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Defect_Density";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Defect_Length; the ASSET prefix is chosen solely from m_queryType at the moment
        /// of the read, not fixed at construction.
        /// </summary>
        public ComparisonOperator OS_DefectLength
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Defect_Length";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Defect_Length";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Deleted; because reading alone mutates the builder, evaluating this property
        /// anywhere, even in a watch or log statement, changes the SQL being built.
        /// </summary>
        public ComparisonOperator OS_Deleted
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Deleted";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Deleted";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Drainage_Points, following the same Points-suffix pattern as the other scoring
        /// columns in this class.
        /// </summary>
        public ComparisonOperator OS_DrainagePoints
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Drainage_Points";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Drainage_Points";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The Auto and Manu variants differ only in the column suffix; both branches here and in
        /// OS_FinalGradeManu choose prefix the same way.
        /// </summary>
        public ComparisonOperator OS_FinalGradeAuto
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Final_Grade_Auto";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Final_Grade_Auto";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Final_Grade_Manu, the counterpart of Final_Grade_Auto.
        /// </summary>
        public ComparisonOperator OS_FinalGradeManu
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Final_Grade_Manu";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Final_Grade_Manu";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Final_Score_Auto; the prefix test compares against 2 exactly, so any other query
        /// type value, including negatives, takes the unprefixed branch.
        /// </summary>
        public ComparisonOperator OS_FinalScoreAuto
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Final_Score_Auto";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Final_Score_Auto";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Final_Score_Manu.
        /// </summary>
        public ComparisonOperator OS_FinalScoreManu
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Final_Score_Manu";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Final_Score_Manu";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The column is spelled Groundwater_Points with a lowercase w, though the property says
        /// GroundWater; case differences matter to any database whose identifiers are case
        /// sensitive.
        /// </summary>
        public ComparisonOperator OS_GroundWaterPoints
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Groundwater_Points";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Groundwater_Points";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Hydraulics_Factor_Points, with underscores around Factor unlike
        /// ClockPosition_Points.
        /// </summary>
        public ComparisonOperator OS_HydraulicsFactorPoints
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Hydraulics_Factor_Points";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Hydraulics_Factor_Points";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Interim grade and score columns come in the same Auto/Manu pairs as the final ones; this
        /// one appends Interim_Grade_Auto.
        /// </summary>
        public ComparisonOperator OS_InterimGradeAuto
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Interim_Grade_Auto";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Interim_Grade_Auto";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Interim_Grade_Manu.
        /// </summary>
        public ComparisonOperator OS_InterimGradeManu
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Interim_Grade_Manu";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Interim_Grade_Manu";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Interim_Score_Auto.
        /// </summary>
        public ComparisonOperator OS_InterimScoreAuto
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Interim_Score_Auto";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Interim_Score_Auto";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Interim_Score_Manu.
        /// </summary>
        public ComparisonOperator OS_InterimScoreManu
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Interim_Score_Manu";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Interim_Score_Manu";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Memo with the prefix rule unchanged; the getter does no quoting, so the name
        /// goes into the SQL exactly as written.
        /// </summary>
        public ComparisonOperator OS_Memo
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Memo";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Memo";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Here the property keeps the underscore and the column name matches it after dropping
        /// OS_: Observation_FK.
        /// </summary>
        public ComparisonOperator OS_Observation_FK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Observation_FK";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Observation_FK";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Overlap_Factor_Points.
        /// </summary>
        public ComparisonOperator OS_OverlapFactorPoints
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Overlap_Factor_Points";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Overlap_Factor_Points";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Shortest column in the class: m_queryType 2 gives "ASSET.PK", otherwise just "PK".
        /// </summary>
        public ComparisonOperator OS_PK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.PK";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "PK";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Profile_REF, keeping the uppercase REF exactly as in the property name.
        /// </summary>
        public ComparisonOperator OS_Profile_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Profile_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Profile_REF";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column ProtArea_Points, written with no underscore inside ProtArea.
        /// </summary>
        public ComparisonOperator OS_ProtAreaPoints
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.ProtArea_Points";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "ProtArea_Points";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Sewage_Factor_Points.
        /// </summary>
        public ComparisonOperator OS_SewageFactorPoints
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Sewage_Factor_Points";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Sewage_Factor_Points";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column SoilType_Points, no underscore between Soil and Type.
        /// </summary>
        public ComparisonOperator OS_SoilTypePoints
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.SoilType_Points";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "SoilType_Points";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends SortOrder with no ordering keywords; this class only writes the column name and
        /// leaves everything else to the returned operator and later calls.
        /// </summary>
        public ComparisonOperator OS_SortOrder
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.SortOrder";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "SortOrder";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Statistics_REF, same uppercase REF convention as Profile_REF.
        /// </summary>
        public ComparisonOperator OS_Statistics_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Statistics_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Statistics_REF";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column SysData.
        /// </summary>
        public ComparisonOperator OS_SysData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.SysData";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "SysData";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column TimeStamp, matching the property name after OS_ is dropped.
        /// </summary>
        public ComparisonOperator OS_TimeStamp
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.TimeStamp";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "TimeStamp";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends the bare word Type when m_queryType is not 2, and ASSET.Type when it is.
        /// </summary>
        public ComparisonOperator OS_Type
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Type";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Type";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Valuation_Data; the three Valuation columns share the underscore form that the
        /// property names omit.
        /// </summary>
        public ComparisonOperator OS_ValuationData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Valuation_Data";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Valuation_Data";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Valuation_Method.
        /// </summary>
        public ComparisonOperator OS_ValuationMethod
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Valuation_Method";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Valuation_Method";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Valuation_Text.
        /// </summary>
        public ComparisonOperator OS_ValuationText
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Valuation_Text";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Valuation_Text";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column Valuator_Visa.
        /// </summary>
        public ComparisonOperator OS_ValuatorVisa
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.Valuator_Visa";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Valuator_Visa";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column WasteWater_Points, keeping the capital W that the GroundWater column lacks.
        /// </summary>
        public ComparisonOperator OS_WasteWaterPoints
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.WasteWater_Points";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "WasteWater_Points";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Column YearBuilt_Factor_Points, the last of the OS_ properties whose column drops the
        /// OS_ prefix.
        /// </summary>
        public ComparisonOperator OS_YearBuiltFactorPoints
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.YearBuilt_Factor_Points";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "YearBuilt_Factor_Points";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Unlike the OS_ properties above, this column name keeps the full property name including
        /// its V_OS_ lead, so type 2 yields "ASSET.V_OS_DefectLengthScoreAuto".
        /// </summary>
        public ComparisonOperator V_OS_DefectLengthScoreAuto
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.V_OS_DefectLengthScoreAuto";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "V_OS_DefectLengthScoreAuto";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Manu counterpart of the property above, built the same way: the whole property name
        /// becomes the column, prefixed with ASSET. only when m_queryType is 2.
        /// </summary>
        public ComparisonOperator V_OS_DefectLengthScoreManu
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "ASSET.V_OS_DefectLengthScoreManu";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "V_OS_DefectLengthScoreManu";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            // Like every other setter here, this one discards the assigned value, so only reads
            // affect the builder.
            set
            {
            }
        }
    }
}
