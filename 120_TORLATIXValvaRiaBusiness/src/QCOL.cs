/*
 * Builds column references for the COLUMNS table by appending bracketed names to the SQL text held
 * in a QueryBuilder. Each property getter checks the builder's m_queryType: when it is 2 only the
 * bare bracketed name is appended, and for any other value the name is qualified as
 * [COLUMNS].[Name]. After appending, the getter returns a new ComparisonOperator on the same
 * builder, so the expression continues on the returned object. This class keeps nothing but the
 * builder reference and changes its m_sqlString in place, so the text appears in the order the
 * properties are read.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no SQL text of its own; every property read writes into the builder given to the
    /// constructor, so several instances sharing one builder all extend the same string.
    /// </summary>
    public class QCOL
    {
        /// <summary>
        /// The builder whose m_sqlString and m_queryType every getter reads or changes; it is
        /// assigned only in the constructor.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// Stores qb without checking it; with a null qb the constructor still succeeds, but the
        /// first property read throws NullReferenceException when it dereferences m_queryBuilder.
        /// </summary>
        public QCOL(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        #region Oper Classes
        /// <summary>
        /// Reading this property has a side effect: each read appends again, so reading COL_Caption
        /// twice, for example from a debugger watch, adds the column reference twice to the SQL
        /// text.
        /// </summary>
        public ComparisonOperator COL_Caption {
            get {
                // Only the exact value 2 selects the unqualified form; 0, 1, 3 or any other value
                // falls through to the COLUMNS-qualified branch.
                if (m_queryBuilder.m_queryType == 2)
                {
                    // Square brackets quote the identifier, so names that clash with keywords or
                    // contain characters such as a hyphen are still read as column names.
                    m_queryBuilder.m_sqlString += "[Caption]";
                }
                else
                {
                    // The qualifier is the fixed table name COLUMNS, also bracketed and joined to
                    // the column by a dot; with m_queryType 1 and an empty m_sqlString the result
                    // is "[COLUMNS].[Caption]".
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Caption]";
                }
                // Created after the append, so the returned operator continues from text that
                // already ends with the column reference; a fresh object is made on every read and
                // shares the same builder.
                return new ComparisonOperator( m_queryBuilder );
            }
            // The setter discards its value: assigning to this or any other property here compiles
            // but changes neither the builder nor the SQL text.
            set {
            }
        }

        /// <summary>
        /// If m_sqlString already holds "A AND " and m_queryType is 0, reading this property leaves
        /// "A AND [COLUMNS].[Category]".
        /// </summary>
        public ComparisonOperator COL_Category {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Category]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Category]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// The emitted name is a string literal, so renaming the property would not rename the
        /// column in the generated SQL.
        /// </summary>
        public ComparisonOperator COL_Column_ID {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Column_ID]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Column_ID]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// Nothing is inserted between the new name and earlier text, so any separator or space
        /// must already be at the end of m_sqlString.
        /// </summary>
        public ComparisonOperator COL_DataArrayType {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[DataArrayType]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[DataArrayType]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// Two reads in a row with no operator between them produce adjacent text such as
        /// [DataType][DataType], because nothing here checks what the string already ends with.
        /// </summary>
        public ComparisonOperator COL_DataType {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[DataType]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[DataType]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// DEFAULT is a reserved word in T-SQL; the brackets let it stand as a column name in both
        /// branches.
        /// </summary>
        public ComparisonOperator COL_Default {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Default]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Default]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// With m_queryType 2 this appends [Deleted], otherwise [COLUMNS].[Deleted], and then
        /// returns a new operator on the same builder.
        /// </summary>
        public ComparisonOperator COL_Deleted {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Deleted]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Deleted]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        public ComparisonOperator COL_DisplayFmt {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[DisplayFmt]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[DisplayFmt]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// m_queryType is read on every access rather than cached, so changing it on the builder
        /// between reads switches later references between the bare and the qualified form.
        /// </summary>
        public ComparisonOperator COL_Export_ID {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Export_ID]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Export_ID]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        public ComparisonOperator COL_InputFmt {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[InputFmt]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[InputFmt]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// If m_sqlString is null, the += concatenation treats it as empty, so the result is just
        /// the column reference.
        /// </summary>
        public ComparisonOperator COL_Internal {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Internal]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Internal]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// With m_queryType 2 and m_sqlString "(", the result is "([Length]"; with m_queryType 5 it
        /// is "([COLUMNS].[Length]".
        /// </summary>
        public ComparisonOperator COL_Length {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Length]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Length]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// The property name drops the hyphen but the SQL name keeps it: the appended identifier is
        /// [List-Class_REF], which parses as one name only because of the brackets.
        /// </summary>
        public ComparisonOperator COL_ListClass_REF {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[List-Class_REF]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[List-Class_REF]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        public ComparisonOperator COL_Mandatory {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Mandatory]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Mandatory]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// Each read returns a separate operator instance, but an operator kept from an earlier
        /// read still shares this builder and sees its current text.
        /// </summary>
        public ComparisonOperator COL_PK {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[PK]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[PK]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        public ComparisonOperator COL_Precision {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Precision]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Precision]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// Appends [Profile_FK] or [COLUMNS].[Profile_FK] in the same way as the other columns.
        /// </summary>
        public ComparisonOperator COL_Profile_FK {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Profile_FK]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Profile_FK]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// Related to COL_RangeTo by name only; each of the two properties appends just its own
        /// column, and nothing here checks how their values relate.
        /// </summary>
        public ComparisonOperator COL_RangeFrom {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[RangeFrom]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[RangeFrom]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        public ComparisonOperator COL_RangeTo {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[RangeTo]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[RangeTo]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// READONLY is also a T-SQL keyword, which the bracket quoting covers.
        /// </summary>
        public ComparisonOperator COL_ReadOnly {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[ReadOnly]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[ReadOnly]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// Same two-branch pattern; the choice depends on the builder's query type at the moment of
        /// the read.
        /// </summary>
        public ComparisonOperator COL_RefColumn_ID {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[RefColumn_ID]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[RefColumn_ID]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        public ComparisonOperator COL_RefDataArrayType {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[RefDataArrayType]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[RefDataArrayType]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// The getter appends only the column name; any ordering keyword or direction has to come
        /// from the builder or the returned operator.
        /// </summary>
        public ComparisonOperator COL_SortOrder {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[SortOrder]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[SortOrder]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        public ComparisonOperator COL_Steps {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Steps]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Steps]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        public ComparisonOperator COL_SysData {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[SysData]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[SysData]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// The bare form [TableDir_REF] is used only when m_queryType is exactly 2.
        /// </summary>
        public ComparisonOperator COL_TableDir_REF {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[TableDir_REF]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[TableDir_REF]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// TIMESTAMP is a T-SQL data type name; bracketing keeps it from being read as one.
        /// </summary>
        public ComparisonOperator COL_TimeStamp {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[TimeStamp]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[TimeStamp]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        public ComparisonOperator COL_ToolTip {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[ToolTip]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[ToolTip]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// Appends [Transport] or [COLUMNS].[Transport]; the builder's string grows on every read
        /// and is never trimmed here.
        /// </summary>
        public ComparisonOperator COL_Transport {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Transport]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Transport]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        public ComparisonOperator COL_TypeFlags {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[TypeFlags]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[TypeFlags]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// With m_queryType 2 this yields [Unit]; any other value yields [COLUMNS].[Unit].
        /// </summary>
        public ComparisonOperator COL_Unit {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Unit]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Unit]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        public ComparisonOperator COL_Virtual {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Virtual]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Virtual]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        /// <summary>
        /// To add a column accessor, copy this getter with the new name in both branches; the bare
        /// and qualified strings are written out separately and must be kept in step by hand.
        /// </summary>
        public ComparisonOperator COL_Visible {
            get {
                if (m_queryBuilder.m_queryType == 2)
                {
                    m_queryBuilder.m_sqlString += "[Visible]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[COLUMNS].[Visible]";
                }
                return new ComparisonOperator( m_queryBuilder );
            }
            set {
            }
        }

        #endregion
    }
}
