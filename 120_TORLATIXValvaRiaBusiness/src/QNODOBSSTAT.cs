/*
 * Provides column references for the query syntax built on a shared QueryBuilder, covering fields
 * of the OS alias and two fields of the V_OS alias. Each property getter does its work as a side
 * effect: it appends a column reference to the builder's m_sqlString and then returns a new
 * ComparisonOperator over the same builder, so the caller can keep chaining onto one growing SQL
 * string. When the builder's m_queryType is 2, every getter appends the alias's pk column as "pk"
 * instead of its own column. The SQL text therefore follows the order in which the properties are
 * read.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlServerCe;

using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no SQL of its own; all text goes into the builder passed to the constructor, so
    /// several instances built over one builder write into the same string.
    /// </summary>
    public class QNODOBSSTAT
    {
        /// <summary>
        /// Shared with every ComparisonOperator this class hands out. The getters read m_queryType
        /// from it and append to its m_sqlString. If it is null, the first property read throws a
        /// NullReferenceException, because each getter dereferences it before doing anything else.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;

        /// <summary>
        /// Stores the builder reference without checking it for null and without touching its SQL
        /// text, so constructing an instance adds nothing to the query.
        /// </summary>
        public QNODOBSSTAT(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Each read appends again, so reading the property twice (including evaluating it in a
        /// watch window) writes the column twice. No comma, space or operator is added before or
        /// after the column name, so separators must come from the surrounding chain.
        /// </summary>
        public ComparisonOperator OS_AtJointPoints
        {
            get
            {
                // Example: with m_sqlString "SELECT " and m_queryType 1, this produces "SELECT
                // OS.AtJointPoints". With m_queryType 2, the same read produces "SELECT OS.pk as
                // pk", ignoring which column was asked for.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.AtJointPoints";

                // A fresh operator is created on every read, but it wraps the same builder
                // instance, so whatever it appends lands after the text added just above.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignment compiles and is discarded; it neither changes the builder nor affects
            // what later reads append.
            set { }
        }

        /// <summary>
        /// Same pattern as above: the column name appended in the non-2 case is the only thing that
        /// differs between the OS properties.
        /// </summary>
        public ComparisonOperator OS_ChannelFactorPoints
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.ChannelFactorPoints";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_ClockPositionPoints
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.ClockPositionPoints";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The appended text is the bare identifier OS.Control with no quoting or bracketing; how
        /// the database treats that identifier is left to the SQL that is generated.
        /// </summary>
        public ComparisonOperator OS_Control
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.Control";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_DefectDensity
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.DefectDensity";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_DefectLength
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.DefectLength";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading this property adds no filter on its own; it only writes OS.Deleted into the
        /// string, and any comparison value must be supplied through the returned
        /// ComparisonOperator.
        /// </summary>
        public ComparisonOperator OS_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.Deleted";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_DrainagePoints
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.DrainagePoints";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_FinalGradeAuto
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.FinalGradeAuto";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_FinalGradeManu
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.FinalGradeManu";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes the column reference in place. Where it lands (select list, WHERE clause, ORDER
        /// BY) depends entirely on what text the builder already holds when the property is read.
        /// </summary>
        public ComparisonOperator OS_FinalScoreAuto
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.FinalScoreAuto";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_FinalScoreManu
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.FinalScoreManu";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_GroundWaterPoints
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.GroundWaterPoints";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_HydraulicsFactorPoints
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.HydraulicsFactorPoints";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_InterimGradeAuto
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.InterimGradeAuto";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_InterimGradeManu
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.InterimGradeManu";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_InterimScoreAuto
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.InterimScoreAuto";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_InterimScoreManu
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.InterimScoreManu";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.Memo";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// For m_queryType other than 2, appends OS.Observation_FK. For type 2, the result is
        /// identical to reading any other OS property: "OS.pk as pk".
        /// </summary>
        public ComparisonOperator OS_Observation_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.Observation_FK";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_OverlapFactorPoints
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.OverlapFactorPoints";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// This is the only OS property whose two branches name the same column; the type-2 branch
        /// differs only by adding the alias "as pk".
        /// </summary>
        public ComparisonOperator OS_PK
        {
            get
            {
                // Example: from "SELECT ", type 2 yields "SELECT OS.pk as pk" and type 1 yields
                // "SELECT OS.pk". Both reference the same column.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.pk";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_Profile_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.Profile_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_ProtAreaPoints
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.ProtAreaPoints";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_SewageFactorPoints
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.SewageFactorPoints";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_SoilTypePoints
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.SoilTypePoints";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.SortOrder";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// For the reference to resolve, the generated SQL must introduce OS as a table or alias
        /// name, since only the prefixed column is written here.
        /// </summary>
        public ComparisonOperator OS_Statistics_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.Statistics_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.SysData";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends OS.TimeStamp when m_queryType is not 2. No value conversion happens here;
        /// comparison values are handled by whatever the returned operator does next.
        /// </summary>
        public ComparisonOperator OS_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.TimeStamp";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.Type";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_ValuationData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.ValuationData";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_ValuationMethod
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.ValuationMethod";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_ValuationText
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.ValuationText";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_ValuatorVisa
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.ValuatorVisa";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OS_WasteWaterPoints
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.WasteWaterPoints";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Last of the OS-prefixed properties. It follows the same append-then-return steps, so
        /// reading it still changes the builder's string before the operator is returned.
        /// </summary>
        public ComparisonOperator OS_YearBuiltFactorPoints
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "OS.YearBuiltFactorPoints";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Uses the V_OS prefix instead of OS. With m_queryType 2 it appends "V_OS.pk as pk", so
        /// the generated SQL must also introduce V_OS for these references to resolve.
        /// </summary>
        public ComparisonOperator V_OS_DefectLengthScoreAuto
        {
            get
            {
                // Example: from "SELECT ", type 1 gives "SELECT V_OS.DefectLengthScoreAuto", and
                // type 2 gives "SELECT V_OS.pk as pk".
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "V_OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "V_OS.DefectLengthScoreAuto";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Mirrors the property above with a different column; both V_OS properties collapse to the
        /// same "V_OS.pk as pk" text when m_queryType is 2.
        /// </summary>
        public ComparisonOperator V_OS_DefectLengthScoreManu
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "V_OS.pk" + " as " + "pk";
                else m_queryBuilder.m_sqlString += "V_OS.DefectLengthScoreManu";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
