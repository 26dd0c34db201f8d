/*
 * Appends table-qualified column names to a QueryBuilder's SQL text while a filter condition is
 * being built step by step. Each property getter on QLSC checks the builder's query type. For
 * SeeQuery it writes a column from one of several tables such as Swimming, Basin, Photo or
 * BranchInfo; for any other type it writes the matching column, mostly from RoadInfo. The getter
 * then returns a new ComparisonOperator given the same builder, and the caller continues the
 * condition through that object. All state lives in the QueryBuilder passed to the constructor.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no state of its own besides the builder. Every CON_ property works the same way, so a
    /// new column is added by copying one property and changing its two column strings.
    /// </summary>
    public class QLSC
    {
        /// <summary>
        /// Builder whose m_sqlString and m_queryType every getter reads or changes. It is never
        /// checked for null, so a null builder makes each getter throw a NullReferenceException.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Only stores the builder. No SQL text is written until a CON_ property is read.
        /// </summary>
        public QLSC(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Reading this getter changes the builder's SQL text. Each read appends again, so reading
        /// it twice, or inspecting it in a debugger, adds the column twice.
        /// </summary>
        public ComparisonOperator CON_AreaType
        {
            get
            {
                // m_queryType is held as an int, so the enum is cast before comparing. Any value
                // other than SeeQuery takes the else branch. Example: with m_sqlString ending in
                // "WHERE " and type SeeQuery, the text becomes "WHERE Swimming.AreaType";
                // otherwise it becomes "WHERE RoadInfo.RoadType".
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "Swimming.AreaType";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.RoadType";
                // Hands the same builder on, so the comparison written next lands right after this
                // column name. No space is inserted, so any spacing must already be in
                // m_sqlString.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning to the property does nothing and leaves the SQL text unchanged.
            set { }
        }

        /// <summary>
        /// Column BendClkH has the same name in both branches; only the table differs, BendInfo or
        /// RoadInfo.
        /// </summary>
        public ComparisonOperator CON_BendClkH
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "BendInfo.BendClkH";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.BendClkH";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Writes Basin.Building for SeeQuery, otherwise RoadInfo.Building.
        /// </summary>
        public ComparisonOperator CON_Building
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "Basin.Building";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.Building";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes ChemSpill.DangerousMat for SeeQuery, otherwise RoadInfo.DangerousMat.
        /// </summary>
        public ComparisonOperator CON_DangerousMat
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "ChemSpill.DangerousMat";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.DangerousMat";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Uses the same ChemSpill table as CON_DangerousMat for SeeQuery, otherwise RoadInfo.
        /// </summary>
        public ComparisonOperator CON_DangerousSource
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "ChemSpill.DangerousSource";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.DangerousSource";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Selects the Deleted column from Photo for SeeQuery, otherwise from RoadInfo.
        /// </summary>
        public ComparisonOperator CON_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "Photo.Deleted";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.Deleted";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The other-type branch here uses NodeInfo rather than RoadInfo, unlike the other
        /// properties in this class.
        /// </summary>
        public ComparisonOperator CON_Distance
        {
            get
            {
                // SeeQuery reads Distance from BranchInfo, the same table used by CON_SysData,
                // CON_TimeStamp and CON_Type.
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "BranchInfo.Distance";
                else
                    m_queryBuilder.m_sqlString += "NodeInfo.Distance";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes InFlow.ForeignWater for SeeQuery, otherwise RoadInfo.ForeignWater.
        /// </summary>
        public ComparisonOperator CON_ForeignWater
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "InFlow.ForeignWater";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.ForeignWater";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes JointInfo.JointAngle for SeeQuery, otherwise RoadInfo.JointAngle.
        /// </summary>
        public ComparisonOperator CON_JointAngle
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "JointInfo.JointAngle";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.JointAngle";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The property name and the written column differ: it appends the jabbr column, from
        /// JointInfo or RoadInfo.
        /// </summary>
        public ComparisonOperator CON_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "JointInfo.jabbr";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.jabbr";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The _REF suffix is not part of the column: the text written is InFlow.Location or
        /// RoadInfo.Location.
        /// </summary>
        public ComparisonOperator CON_Location_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "InFlow.Location";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.Location";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes JointInfo.Memo for SeeQuery, otherwise RoadInfo.Memo.
        /// </summary>
        public ComparisonOperator CON_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "JointInfo.Memo";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.Memo";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        /// <summary>
        /// Writes Basin.OutflowCoefficient for SeeQuery, otherwise RoadInfo.OutflowCoefficient.
        /// </summary>
        public ComparisonOperator CON_OutflowCoefficient
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "Basin.OutflowCoefficient";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.OutflowCoefficient";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes ProjectInfo.Owner for SeeQuery, otherwise RoadInfo.Owner.
        /// </summary>
        public ComparisonOperator CON_Owner
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "ProjectInfo.Owner";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.Owner";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes Swimming.Perimeter for SeeQuery, otherwise RoadInfo.Perimeter.
        /// </summary>
        public ComparisonOperator CON_Perimeter
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "Swimming.Perimeter";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.Perimeter";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes Photo.PK for SeeQuery, otherwise RoadInfo.PK.
        /// </summary>
        public ComparisonOperator CON_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "Photo.PK";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.PK";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Drops the _REF suffix and writes EntryInfo.Point for SeeQuery, otherwise RoadInfo.Point.
        /// </summary>
        public ComparisonOperator CON_Point_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "EntryInfo.Point";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.Point";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Drops the _REF suffix and writes InFlow.Polyline for SeeQuery, otherwise
        /// RoadInfo.Polyline.
        /// </summary>
        public ComparisonOperator CON_Polyline_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "InFlow.Polyline";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.Polyline";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes GSInfo.SortOrder for SeeQuery, otherwise RoadInfo.SortOrder.
        /// </summary>
        public ComparisonOperator CON_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "GSInfo.SortOrder";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.SortOrder";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        /// <summary>
        /// Writes ProjectInfo.State for SeeQuery, otherwise RoadInfo.State.
        /// </summary>
        public ComparisonOperator CON_State
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "ProjectInfo.State";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.State";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes the Time column, BranchInfo.Time or RoadInfo.Time, which is the same text
        /// CON_TimeStamp writes.
        /// </summary>
        public ComparisonOperator CON_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "BranchInfo.Time";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.Time";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes ProjectInfo.System for SeeQuery, otherwise RoadInfo.System.
        /// </summary>
        public ComparisonOperator CON_System
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "ProjectInfo.System";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.System";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends BranchInfo.Time for SeeQuery and RoadInfo.Time otherwise, matching CON_SysData.
        /// </summary>
        public ComparisonOperator CON_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "BranchInfo.Time";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.Time";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends the jType column, from BranchInfo for SeeQuery and from RoadInfo otherwise.
        /// </summary>
        public ComparisonOperator CON_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryBuilder.QueryType.SeeQuery)
                    m_queryBuilder.m_sqlString += "BranchInfo.jType";
                else
                    m_queryBuilder.m_sqlString += "RoadInfo.jType";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
