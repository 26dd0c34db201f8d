/*
 * Lets callers name columns of a geo-object table while composing query text in a shared
 * QueryBuilder. Each property getter appends one bracketed, table-qualified column name to the
 * builder's m_sqlString. It then returns a new ComparisonOperator bound to the same builder. The
 * table prefix is chosen at every read from the builder's m_queryType: [GEO_KM] when it equals
 * query_records, [GEO_OBJ] for any other value. Because reading a property writes to the shared
 * string, the order of reads sets the order of the text. The setters store nothing.
 */
using System;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no query text of its own. Every property reads and writes state of the QueryBuilder
    /// given to the constructor, so this object and each ComparisonOperator it returns all edit the
    /// same string.
    /// </summary>
    public class QGEOOBJ
    {
        /// <summary>
        /// The shared builder. Its m_queryType picks the table prefix and its m_sqlString receives
        /// each column name. No code here replaces it after construction.
        /// </summary>
        QueryBuilder m_queryBuilder;

        /// <summary>
        /// Keeps the given builder as it is, with no null check. With a null qb, every later
        /// property read throws NullReferenceException when it reaches m_queryBuilder.m_queryType.
        /// </summary>
        public QGEOOBJ(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Each GO_ property below follows this same pattern with its own column name. Adding a
        /// column means copying one block and changing both bracketed names alike.
        /// </summary>
        public ComparisonOperator GO_AreaType
        {

            // Reading has a side effect. Each read appends again, so evaluating the property
            // twice, for instance in a debugger watch, puts the column name into the string twice.
            get
            {
                // m_queryType is an int, so the enum member is cast before the comparison.
                // Example: with m_queryType equal to query_records and m_sqlString ending in
                // 'WHERE ', this read leaves 'WHERE [GEO_KM].[AreaType]'. Any other value gives
                // 'WHERE [GEO_OBJ].[AreaType]'.
                if (m_queryBuilder.m_queryType == (int) ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[AreaType]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[AreaType]";

                // A fresh ComparisonOperator is built on every read and is handed the same builder
                // reference. Anything it appends therefore lands right after this column name.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter is empty. Assigning to the property compiles, but it neither stores the
            // value nor changes m_sqlString; this holds for every GO_ property.
            set
            {
            }
        }
        /// <summary>
        /// No space or separator is added before the name. m_sqlString must already end where a
        /// column reference may begin.
        /// </summary>
        public ComparisonOperator GO_Control
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int) ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Control]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Control]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// The square brackets quote the identifier in SQL Server style. This lets names that are
        /// also SQL keywords, such as Date here, stand as column names.
        /// </summary>
        public ComparisonOperator GO_Date
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Date]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Date]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// With m_queryType at query_records the text is [GEO_KM].[Deleted], otherwise
        /// [GEO_OBJ].[Deleted]. The column name is the same under both tables.
        /// </summary>
        public ComparisonOperator GO_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Deleted]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Deleted]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// The returned ComparisonOperator shares the string with this class. Column reads and its
        /// calls land in m_sqlString in the order they are made.
        /// </summary>
        public ComparisonOperator GO_FloodArea
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[FloodArea]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[FloodArea]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// The name is used exactly as spelled, underscore included, under the table chosen by
        /// m_queryType.
        /// </summary>
        public ComparisonOperator GO_Foreign_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Foreign_REF]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Foreign_REF]";
                
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// This class appends only the column name. Any operator or value after it must come from
        /// later calls on the builder.
        /// </summary>
        public ComparisonOperator GO_GeometryType
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[GeometryType]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[GeometryType]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Column names are literal text and keep their exact letter case, as in GEOSoftware.
        /// </summary>
        public ComparisonOperator GO_GEOSoftware
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[GEOSoftware]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[GEOSoftware]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }

        }

        /// <summary>
        /// Example: with m_queryType other than query_records, reading GO_GPSAccuracy and then
        /// GO_Key gives '[GEO_OBJ].[GPSAccuracy][GEO_OBJ].[Key]', because nothing is put between
        /// them.
        /// </summary>
        public ComparisonOperator GO_GPSAccuracy
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[GPSAccuracy]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[GPSAccuracy]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }

        }
        /// <summary>
        /// m_queryType is read fresh on each access. A builder switched to query_records after
        /// earlier reads gets [GEO_KM].[GridSystem] from this one.
        /// </summary>
        public ComparisonOperator GO_GridSystem
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[GridSystem]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[GridSystem]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Key is a keyword in SQL, and the brackets keep it usable as a column name. The return
        /// value is a ComparisonOperator, not this QGEOOBJ.
        /// </summary>
        public ComparisonOperator GO_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Key]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Key]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }

        }
        /// <summary>
        /// The getter makes no check that the Memo column exists in either table. It appends the
        /// text unconditionally.
        /// </summary>
        public ComparisonOperator GO_Memo
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Memo]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Memo]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ObjectType under whichever prefix the query_records test selects at this read.
        /// </summary>
        public ComparisonOperator GO_ObjectType
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[ObjectType]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[ObjectType]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends [GEO_KM].[Owner] or [GEO_OBJ].[Owner]. Reading it is the only way the name
        /// enters the string; assignment does nothing.
        /// </summary>
        public ComparisonOperator GO_Owner
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Owner]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Owner]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends the PK column under the chosen prefix. Like every getter here, it never clears
        /// or rewrites text already in m_sqlString.
        /// </summary>
        public ComparisonOperator GO_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[PK]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[PK]";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }

        }
        


        /// <summary>
        /// Its setter is written as an empty pair of braces on one line, and like the others it has
        /// no effect.
        /// </summary>
        public ComparisonOperator GO_ProtectionArea
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[ProtectionArea]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[ProtectionArea]";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {}
        }

        /// <summary>
        /// Appends the Record_REF column of [GEO_KM] or [GEO_OBJ], following the same single test
        /// on m_queryType.
        /// </summary>
        public ComparisonOperator GO_Record_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Record_REF]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Record_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// Appends RegisterNumber. A null m_sqlString would still work here, because string
        /// concatenation in C# treats null as empty.
        /// </summary>
        public ComparisonOperator GO_RegisterNumber
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[RegisterNumber]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[RegisterNumber]";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// Appends only the Shape_WKT column name. No geometry text is parsed or built here.
        /// </summary>
        public ComparisonOperator GO_Shape_WKT
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Shape_WKT]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Shape_WKT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The name is appended as plain text. Which clause it ends up in depends only on what
        /// m_sqlString held before the read.
        /// </summary>
        public ComparisonOperator GO_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[SortOrder]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[SortOrder]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends the SysData column under the prefix chosen from m_queryType.
        /// </summary>
        public ComparisonOperator GO_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[SysData]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[SysData]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends TableDir_REF for the selected table, with no separator before it.
        /// </summary>
        public ComparisonOperator GO_TableDir_REF
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[TableDir_REF]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[TableDir_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends TechAsst_REF for the selected table, then hands back a new ComparisonOperator on
        /// the same builder.
        /// </summary>
        public ComparisonOperator GO_TechAsst_REF
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[TechAsst_REF]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[TechAsst_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// TimeStamp is also a type name in SQL Server. The brackets make it read as a column
        /// reference.
        /// </summary>
        public ComparisonOperator GO_TimeStamp
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[TimeStamp]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Type is a common keyword, so the bracket quoting matters here as it does for Date and
        /// Key.
        /// </summary>
        public ComparisonOperator GO_Type
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Type]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Type]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// X_Reference, Y_Reference and Z_Reference below differ only in the column name they
        /// append.
        /// </summary>
        public ComparisonOperator GO_X_Reference
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[X_Reference]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[X_Reference]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends XY_Acc. Each call adds the full qualified name, so repeated reads grow the
        /// string by the same text each time.
        /// </summary>
        public ComparisonOperator GO_XY_Acc
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[XY_Acc]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[XY_Acc]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Y_Reference under the prefix chosen at this read.
        /// </summary>
        public ComparisonOperator GO_Y_Reference
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Y_Reference]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Y_Reference]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Z_Acc. The cast of query_records to int matches the int type of m_queryType.
        /// </summary>
        public ComparisonOperator GO_Z_Acc
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Z_Acc]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Z_Acc]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }


        /// <summary>
        /// Like all the others, reading this property appends to the shared string and returns a
        /// new ComparisonOperator, and assigning to it is ignored.
        /// </summary>
        public ComparisonOperator GO_Z_Reference
        {

            get
            {
                if (m_queryBuilder.m_queryType == (int)ValvaRiaDataObjects.e_geo_km_queryType.query_records)
                    m_queryBuilder.m_sqlString += "[GEO_KM].[Z_Reference]";
                else
                    m_queryBuilder.m_sqlString += "[GEO_OBJ].[Z_Reference]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }


    }



}
