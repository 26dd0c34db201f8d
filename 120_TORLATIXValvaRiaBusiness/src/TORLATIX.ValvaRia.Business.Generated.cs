/*
 * Builds SQL text through property reads: each getter on QSUBSCRIPTION or QPOLYLINE appends one
 * column name to the shared QueryBuilder's m_sqlString. It then returns a new ComparisonOperator
 * constructed on that same builder, so a chained expression writes its columns in the order they
 * are read. The builder is the only state, and the caller owns it; these classes keep a reference
 * and never copy or reset its text. QPOLYLINE wraps names in double quotes unless the builder's
 * m_queryType is 2, while QSUBSCRIPTION writes bare names for every query type.
 */
namespace TORLATIX.ValvaRia.Business
{
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    using System.Xml.Serialization;
    using TORLATIX.Data;
    using TORLATIX.ValvaRia.Data;

    /// <summary>
    /// Column accessor for SUB_ columns; every read of a property changes the builder, so just
    /// evaluating one, for example in a watch window or a repeated expression, appends the name
    /// again.
    /// </summary>
    public class QSUBSCRIPTION
    {
        /// <summary>
        /// Set only by the constructor; a null builder is accepted here and fails with a
        /// NullReferenceException on the first property read instead.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;
        /// <summary>
        /// Several accessors may share one builder; each appends to the same string, so their reads
        /// interleave in call order.
        /// </summary>
        public QSUBSCRIPTION(QueryBuilder qb )
        {
            m_queryBuilder = qb;
        }

        public ComparisonOperator SUB_Deleted
        {
            get {
	            // Both branches append the same unquoted name, so m_queryType has no effect on
	            // output here; starting from "WHERE ", reading this property leaves "WHERE
	            // SUB_Deleted".
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_Deleted"; else m_queryBuilder.m_sqlString += "SUB_Deleted"; 
	            // A fresh ComparisonOperator on each read, constructed on the same builder, so any
	            // text it adds continues right after the column name.
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            // The setter discards the value and leaves the builder unchanged; only reads produce
            // SQL text.
            set { }
        }

        public ComparisonOperator SUB_Description
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_Description"; else m_queryBuilder.m_sqlString += "SUB_Description"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_EndDate
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_EndDate"; else m_queryBuilder.m_sqlString += "SUB_EndDate"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_InspName
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_InspName"; else m_queryBuilder.m_sqlString += "SUB_InspName"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_Key
        {
            get {
	            // Same pattern as the other SUB_ columns: the name is appended with no separator,
	            // so any space or operator before it must already be in m_sqlString.
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_Key"; else m_queryBuilder.m_sqlString += "SUB_Key"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_PK
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_PK"; else m_queryBuilder.m_sqlString += "SUB_PK"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_ReleasedBy
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_ReleasedBy"; else m_queryBuilder.m_sqlString += "SUB_ReleasedBy"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_RenewedBy
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_RenewedBy"; else m_queryBuilder.m_sqlString += "SUB_RenewedBy"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_RenewedOn
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_RenewedOn"; else m_queryBuilder.m_sqlString += "SUB_RenewedOn"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_SortOrder
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_SortOrder"; else m_queryBuilder.m_sqlString += "SUB_SortOrder"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_StartDate
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_StartDate"; else m_queryBuilder.m_sqlString += "SUB_StartDate"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_SysData
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_SysData"; else m_queryBuilder.m_sqlString += "SUB_SysData"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_TimeStamp
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_TimeStamp"; else m_queryBuilder.m_sqlString += "SUB_TimeStamp"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_Type
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_Type"; else m_queryBuilder.m_sqlString += "SUB_Type"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_Version
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_Version"; else m_queryBuilder.m_sqlString += "SUB_Version"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator SUB_WebLink
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "SUB_WebLink"; else m_queryBuilder.m_sqlString += "SUB_WebLink"; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }
    }
}
namespace TORLATIX.ValvaRia.Business
{
	using System.Data.SqlServerCe;
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    using System.Xml.Serialization;
    using TORLATIX.Data;
    using TORLATIX.ValvaRia.Data;

    /// <summary>
    /// Column accessor for POL_ columns; unlike QSUBSCRIPTION, the text depends on the builder's
    /// m_queryType at the moment of each read, so changing that value between reads mixes quoted
    /// and bare names in one string.
    /// </summary>
    public class QPOLYLINE
    {
        /// <summary>
        /// Reference to the caller's builder, shared with every ComparisonOperator this class
        /// returns.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;
        public QPOLYLINE(QueryBuilder qb )
        {
            m_queryBuilder = qb;
        }

        public ComparisonOperator POL_AreaAmount
        {
            get {
	            // With m_queryType 2 the bare name is appended; for any other value the name is
	            // wrapped in double quotes, the standard SQL delimited-identifier form, so "WHERE
	            // " becomes WHERE "POL_AreaAmount".
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "POL_AreaAmount"; else m_queryBuilder.m_sqlString += "\"POL_AreaAmount\""; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            // Assigning is a no-op, as in QSUBSCRIPTION.
            set { }
        }

        public ComparisonOperator POL_Date
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "POL_Date"; else m_queryBuilder.m_sqlString += "\"POL_Date\""; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator POL_Deleted
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "POL_Deleted"; else m_queryBuilder.m_sqlString += "\"POL_Deleted\""; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator POL_Leg_FK
        {
            get {
	            // Quoting applies to the whole name, underscores included, so with m_queryType 0
	            // the text gained is "POL_Leg_FK" with its quotes, 12 characters.
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "POL_Leg_FK"; else m_queryBuilder.m_sqlString += "\"POL_Leg_FK\""; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator POL_Name
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "POL_Name"; else m_queryBuilder.m_sqlString += "\"POL_Name\""; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator POL_PK
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "POL_PK"; else m_queryBuilder.m_sqlString += "\"POL_PK\""; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator POL_SortOrder
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "POL_SortOrder"; else m_queryBuilder.m_sqlString += "\"POL_SortOrder\""; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator POL_SysData
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "POL_SysData"; else m_queryBuilder.m_sqlString += "\"POL_SysData\""; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator POL_TimeStamp
        {
            get {
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "POL_TimeStamp"; else m_queryBuilder.m_sqlString += "\"POL_TimeStamp\""; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }

        public ComparisonOperator POL_Type
        {
            get {
	            // Last POL_ column; reading it twice in a row appends the quoted name twice with
	            // nothing between, since the getter adds no separator.
	            if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "POL_Type"; else m_queryBuilder.m_sqlString += "\"POL_Type\""; 
	            return new ComparisonOperator(m_queryBuilder); 
	            }
            set { }
        }
    }
}
