/*
 * Writes column references for the NODCover table into a QueryBuilder's SQL text. Each property
 * getter appends one column name to m_queryBuilder.m_sqlString and then returns a new
 * ComparisonOperator built from the same m_queryBuilder, so a caller reads a property and
 * continues the expression through the returned object. The form written depends on the builder's
 * m_queryType at the moment of the read. qtUpdate gives the bracketed [NODCover].[Column] form,
 * and every other query type gives the plain NODCover.Column form. Reads therefore have side
 * effects, and the order in which properties are read is the order in which names appear in the
 * SQL.
 */
using System;
using System.Data.SqlClient;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no state of its own beyond the builder reference. None of its members read the SQL
    /// text back; they only append to it.
    /// </summary>
    public class QNODCOVER
    {
        /// <summary>
        /// Assigned only in the constructor and never reassigned afterwards. Every getter
        /// dereferences it without a null check.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// Stores qb as given. A null qb is accepted here and then throws a NullReferenceException
        /// at the first property read, when m_queryType is accessed.
        /// </summary>
        public QNODCOVER(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        /// <summary>
        /// Worked example: with m_queryType not qtUpdate and m_sqlString equal to "WHERE ", reading
        /// NOC_Brand leaves "WHERE NODCover.Brand". With qtUpdate the same read leaves "WHERE
        /// [NODCover].[Brand]". Nothing already in the string is changed.
        /// </summary>
        public ComparisonOperator NOC_Brand
        {
            get
            {
                // The mode is checked on every read rather than once at construction, so changing
                // m_queryType between two reads switches the form partway through the string.
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Brand]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Brand";
                // A fresh ComparisonOperator is created on each read. No space or separator is
                // added before returning, so the next text appended to m_sqlString lands directly
                // after the column name.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignment compiles but does nothing: the value is discarded and m_sqlString is left
            // unchanged. Only the getters have any effect, and the same holds for every property
            // below.
            set { }
        }
        /// <summary>
        /// The column text is exactly Certifiacte in both branches, matching the property name.
        /// Changing the spelling in one branch but not the other would make update and non-update
        /// queries name different columns.
        /// </summary>
        public ComparisonOperator NOC_Certifiacte
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Certifiacte]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Certifiacte";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Class
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Class]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Class";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Successive reads are not separated. Reading NOC_Class and then NOC_ConstructionDate,
        /// with nothing appended in between, yields "NODCover.ClassNODCover.ConstructionDate".
        /// Commas, operators or spaces have to be appended by other code between the reads.
        /// </summary>
        public ComparisonOperator NOC_ConstructionDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[ConstructionDate]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.ConstructionDate";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_DataState
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[DataState]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.DataState";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Deleted]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Deleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Fender
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Fender]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Fender";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Foreign_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Foreign_REF]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Foreign_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Like every column here, the name is appended as literal text. Only the qtUpdate branch
        /// wraps the table and column in square brackets, which is the T-SQL delimited-identifier
        /// form; the other branch writes them bare.
        /// </summary>
        public ComparisonOperator NOC_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Key]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Key";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Load
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Load]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Load";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Manufacturer_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Manufacturer_REF]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Manufacturer_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Material
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Material]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Material";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Measuring
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Measuring]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Measuring";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Memo]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Memo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Mounting
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Mounting]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Mounting";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The underscore and suffix are part of the column name and appear unchanged in both
        /// forms, as [NODCover].[Node_FK] or NODCover.Node_FK.
        /// </summary>
        public ComparisonOperator NOC_Node_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Node_FK]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Node_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Number
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Number]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Number";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Picture
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Picture]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Picture";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Any read counts, including one made only to inspect the value, such as a debugger
        /// evaluating the property. Each such read appends "NODCover.PK" or "[NODCover].[PK]"
        /// again.
        /// </summary>
        public ComparisonOperator NOC_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[PK]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Plate
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Plate]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Plate";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Point_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Point_REF]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Point_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_RenewDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[RenewDate]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.RenewDate";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_RingCount
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[RingCount]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.RingCount";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_SerialNo
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[SerialNo]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.SerialNo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Shape
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Shape]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Shape";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The table prefix NODCover is written literally in both branches of each getter rather
        /// than held in one place. Renaming the table means editing two strings in every property.
        /// </summary>
        public ComparisonOperator NOC_Size1
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Size1]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Size1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Size2
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Size2]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Size2";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[SortOrder]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_StartupDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[StartupDate]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.StartupDate";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[SysData]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.SysData";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Thickness
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Thickness]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Thickness";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The getter neither knows nor checks which clause the builder is currently writing. It
        /// only tells qtUpdate apart from every other query type, so a column read while building a
        /// WHERE part of an update query still gets the bracketed form.
        /// </summary>
        public ComparisonOperator NOC_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator NOC_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Type]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Type";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The properties are declared in alphabetical order by column name, ignoring case. This
        /// declaration order has no effect on the SQL; only the order of reads at run time does.
        /// </summary>
        public ComparisonOperator NOC_Ventilation
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.qtUpdate)
                    m_queryBuilder.m_sqlString += "[NODCover].[Ventilation]";
                else
                    m_queryBuilder.m_sqlString += "NODCover.Ventilation";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
