/*
 * Writes column names of one table into a SQL string that a QueryBuilder is assembling, with one
 * property per column. Each getter appends its name to the builder's m_sqlString and then returns
 * a new ComparisonOperator on the same builder, so the caller can go on with the comparison. The
 * name gets an "MP." prefix when m_queryType is 2 and is bare otherwise. Reading a property
 * changes the shared string, so reads must come in the order the SQL needs. Each extra read, even
 * one made by a debugger watch, appends the name again.
 */
using System;

namespace TORLATIX.ValvaRia.Business
{
    public class QNODMP
    {
        /// <summary>
        /// Every ComparisonOperator the getters return is given this same builder, so all appended
        /// text lands in one string.
        /// </summary>
        QueryBuilder m_queryBuilder;                                             // ist im Prinzip nur ein Index für die Spalten sinnvoller wäre
                                                                                // jedoch wenn das Schema sich ändern würde ist man aufgeschmissen
                                                                                // es liegt an der Genialität der Entwickler ob sie so etwas machen
                                                                                // wollen oder eher die geforderten Indexe als Eigenschaften anlegen
                                                                                // und die beiden Klassen Exklusivbestandteil des Querybuilder sind
        public QNODMP(QueryBuilder qb) { m_queryBuilder = qb; }                  // damit der Querybuilder die notwendigen Parameter setzen kann

        public ComparisonOperator MP_AddedValue
        {
            // Example: with m_queryType 2 and m_sqlString "WHERE ", the string becomes "WHERE
            // MP.AddedValue"; with any other type it becomes "WHERE AddedValue". No space or
            // operator is added by this getter.
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.AddedValue"; else
                m_queryBuilder.m_sqlString += "AddedValue";
                // The operator is given only the builder, so the column name is already in the
                // string by the time it takes over.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning to any of these properties compiles but does nothing; the builder is left
            // untouched.
            set { }
        }
        public ComparisonOperator MP_Deleted
        {
            get
            {
                // Both branches must name the same column; changing only one makes the prefixed
                // and bare queries refer to different columns.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "MP.Deleted";
                else m_queryBuilder.m_sqlString += "Deleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_GelCounter
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.GelCounter"; else
                m_queryBuilder.m_sqlString += "GelCounter";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_Key
        {
            get
            {
                // Key is wrapped in square brackets in both forms, as T-SQL quotes identifiers,
                // because KEY is a reserved word there; the prefix stays outside the brackets,
                // giving MP.[Key].
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.[Key]"; else
                m_queryBuilder.m_sqlString += "[Key]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_Measurement_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.Measurement_FK"; else
                m_queryBuilder.m_sqlString += "Measurement_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }  // assignment no no
        }
        public ComparisonOperator MP_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.PK"; else
                m_queryBuilder.m_sqlString += "PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }  // assignment no no
        }
        public ComparisonOperator MP_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.SortOrder"; else
                m_queryBuilder.m_sqlString += "SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_State
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "MP.State";
                else m_queryBuilder.m_sqlString += "State";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "MP.SysData";
                else m_queryBuilder.m_sqlString += "SysData";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.TimeStamp"; else
                m_queryBuilder.m_sqlString += "TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The X, Y and Z values and their smoothed versions follow the same pattern; only the
        /// literal name differs, so a renamed column needs both literals in its getter changed
        /// together.
        /// </summary>
        public ComparisonOperator MP_X_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.X_Value"; else
                m_queryBuilder.m_sqlString += "X_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_X_ValueSmoothed
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.X_ValueSmoothed"; else
                m_queryBuilder.m_sqlString += "X_ValueSmoothed";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Like every getter here, this one reads m_queryType on each call, so changing the
        /// builder's type between reads switches later names to the other form while earlier text
        /// stays as written.
        /// </summary>
        public ComparisonOperator MP_Y_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.Y_Value"; else
                m_queryBuilder.m_sqlString += "Y_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_Y_ValueSmoothed
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.Y_ValueSmoothed"; else
                m_queryBuilder.m_sqlString += "Y_ValueSmoothed";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_Z_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.Z_Value"; else
                m_queryBuilder.m_sqlString += "Z_Value";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Adding a column means another property in this same form, with its prefixed and bare
        /// literals kept in step.
        /// </summary>
        public ComparisonOperator MP_Z_ValueSmoothed
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "MP.Z_ValueSmoothed"; else
                m_queryBuilder.m_sqlString += "Z_ValueSmoothed";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
