/*
 * Builds column references into a SQL string held by a shared QueryBuilder. Each of the two
 * classes wraps the QueryBuilder passed to its constructor. Reading any of its properties appends
 * a qualified column name, such as QUSRSYMBOL.SYM_Key or QSECMP.MP_PK, straight onto the builder's
 * m_sqlString. The property then returns a new ComparisonOperator over that same builder, so the
 * caller carries on the expression from there. The string grows in exactly the order the
 * properties are read, and no separator is inserted, so the text before each read must already end
 * in a space, bracket or operator.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Exposes one getter per column, each qualified with QUSRSYMBOL, except V_SYM_Source, which
    /// uses a different qualifier. Every getter writes into the wrapped builder before returning,
    /// so reading a property is a state change, not a lookup.
    /// </summary>
    public class QUSRSYMBOL
    {
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Stores qb without checking it. A null qb is accepted here, but the first property read
        /// then throws NullReferenceException when it touches m_queryType.
        /// </summary>
        public QUSRSYMBOL(QueryBuilder qb)
        {
            this.m_queryBuilder = null;
            // From here on, this instance is the only builder the class ever writes to; no member
            // replaces it.
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// With m_sqlString "SELECT ", reading this gives "SELECT QUSRSYMBOL.SYM_Bound_Column", and
        /// the returned operator continues from that point.
        /// </summary>
        public ComparisonOperator SYM_Bound_Column
        {
            get
            {
                // m_queryType is read on every access, but both branches append identical text. A
                // query type of 2 or any other value yields the same SQL, so the check never
                // changes the output.
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Bound_Column";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Bound_Column";
                }
                // A fresh ComparisonOperator is created on each read. The column text is already
                // in the string before the operator exists, so anything it appends follows the
                // column name.
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Each read concatenates again. Reading this property twice in a row leaves
        /// "QUSRSYMBOL.SYM_Bound_ValueQUSRSYMBOL.SYM_Bound_Value" in the string, so keep the
        /// returned operator instead of rereading the property.
        /// </summary>
        public ComparisonOperator SYM_Bound_Value
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Bound_Value";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Bound_Value";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The name is appended with no leading space. With m_sqlString "WHERE", a read produces
        /// "WHEREQUSRSYMBOL.SYM_Color", so the caller must supply the space first.
        /// </summary>
        public ComparisonOperator SYM_Color
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Color";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Color";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The column name goes in verbatim, without brackets or quoting. The qualifier QUSRSYMBOL
        /// must therefore match the table name or alias used in the FROM part of the same string.
        /// </summary>
        public ComparisonOperator SYM_Deleted
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Deleted";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Deleted";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Same pattern as the other columns: one read appends "QUSRSYMBOL.SYM_Icon_ID" once and
        /// returns an operator bound to the same builder.
        /// </summary>
        public ComparisonOperator SYM_Icon_ID
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Icon_ID";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Icon_ID";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QUSRSYMBOL.SYM_Icon_Image". The getter knows nothing about the column's type,
        /// so any comparison built on it is passed through as text.
        /// </summary>
        public ComparisonOperator SYM_Icon_Image
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Icon_Image";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Icon_Image";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// With m_sqlString "SELECT * FROM QUSRSYMBOL WHERE ", reading this yields "SELECT * FROM
        /// QUSRSYMBOL WHERE QUSRSYMBOL.SYM_Key".
        /// </summary>
        public ComparisonOperator SYM_Key
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Key";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Key";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QUSRSYMBOL.SYM_ObsCode_Value". Because the append happens inside a getter,
        /// merely evaluating the property, for example in an expression that is later discarded,
        /// still changes the SQL.
        /// </summary>
        public ComparisonOperator SYM_ObsCode_Value
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_ObsCode_Value";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_ObsCode_Value";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QUSRSYMBOL.SYM_PK". Two builders that must stay separate need separate
        /// QUSRSYMBOL wrappers, since this class writes only to the builder given to its
        /// constructor.
        /// </summary>
        public ComparisonOperator SYM_PK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_PK";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_PK";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QUSRSYMBOL.SYM_SortOrder". Like every other getter here, it takes no arguments,
        /// so the position in the SQL depends only on when it is read.
        /// </summary>
        public ComparisonOperator SYM_SortOrder
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_SortOrder";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_SortOrder";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QUSRSYMBOL.SYM_SysData" to the existing string. An empty m_sqlString simply
        /// becomes that name.
        /// </summary>
        public ComparisonOperator SYM_SysData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_SysData";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_SysData";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QUSRSYMBOL.SYM_Template_FK". Reading it after another column without adding a
        /// separator in between fuses the two names into one token.
        /// </summary>
        public ComparisonOperator SYM_Template_FK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Template_FK";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Template_FK";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QUSRSYMBOL.SYM_TimeStamp" and returns an operator over the same builder, ready
        /// to take the comparison that follows.
        /// </summary>
        public ComparisonOperator SYM_TimeStamp
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_TimeStamp";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_TimeStamp";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QUSRSYMBOL.SYM_Type". The string is rebuilt by concatenation on every read, so
        /// m_sqlString refers to a new string each time.
        /// </summary>
        public ComparisonOperator SYM_Type
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Type";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QUSRSYMBOL.SYM_Type";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Unlike every other member of this class, this one writes the qualifier "v_QUSRSYMBOL",
        /// not "QUSRSYMBOL". A string mixing it with the other columns therefore refers to two
        /// different qualifiers, and both must be present in the FROM part.
        /// </summary>
        public ComparisonOperator V_SYM_Source
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // With m_sqlString "SELECT ", this gives "SELECT v_QUSRSYMBOL.SYM_Source".
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "v_QUSRSYMBOL.SYM_Source";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "v_QUSRSYMBOL.SYM_Source";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }
    }

    /// <summary>
    /// Follows the same append-and-return pattern as QUSRSYMBOL, but every column is qualified with
    /// QSECMP. It can share one QueryBuilder with a QUSRSYMBOL instance, and their text then
    /// interleaves in the order the properties are read.
    /// </summary>
    public class QSECMP
    {
        /// <summary>
        /// The builder this class appends to and hands to each ComparisonOperator it returns.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// No null check: a null qb is stored, and the first property read throws
        /// NullReferenceException.
        /// </summary>
        public QSECMP(QueryBuilder qb)
        {
            this.m_queryBuilder = null;
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// With m_sqlString "SELECT ", reading this yields "SELECT QSECMP.MP_AddedValue".
        /// </summary>
        public ComparisonOperator MP_AddedValue
        {
            get
            {
                // As in QUSRSYMBOL, both branches of this check append the same text, so
                // m_queryType has no effect on what this property writes.
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_AddedValue";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_AddedValue";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_Deleted". A condition on it is built by reading the property and then
        /// using the returned operator, in that order.
        /// </summary>
        public ComparisonOperator MP_Deleted
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Deleted";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Deleted";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_GelCounter" with no surrounding spaces.
        /// </summary>
        public ComparisonOperator MP_GelCounter
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_GelCounter";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_GelCounter";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_Key". After "WHERE QUSRSYMBOL.SYM_Key = " on a shared builder, a read
        /// gives "WHERE QUSRSYMBOL.SYM_Key = QSECMP.MP_Key".
        /// </summary>
        public ComparisonOperator MP_Key
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Key";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Key";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_Measurement_FK". The name carries no table alias other than QSECMP,
        /// so the FROM part must expose that exact qualifier.
        /// </summary>
        public ComparisonOperator MP_Measurement_FK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Measurement_FK";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Measurement_FK";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_PK". Each read writes it again, so reading the property only to
        /// inspect it alters the query.
        /// </summary>
        public ComparisonOperator MP_PK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_PK";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_PK";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_SortOrder". Its place in the SQL, for instance after an ORDER BY
        /// already in the string, depends only on when it is read.
        /// </summary>
        public ComparisonOperator MP_SortOrder
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_SortOrder";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_SortOrder";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_State" and returns a new operator over the shared builder.
        /// </summary>
        public ComparisonOperator MP_State
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_State";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_State";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_SysData". An empty m_sqlString becomes just that name.
        /// </summary>
        public ComparisonOperator MP_SysData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_SysData";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_SysData";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_TimeStamp" verbatim, with no quoting or escaping.
        /// </summary>
        public ComparisonOperator MP_TimeStamp
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_TimeStamp";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_TimeStamp";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_X_Value". This is distinct from MP_X_ValueSmoothed below, and
        /// choosing the wrong property silently writes the other column.
        /// </summary>
        public ComparisonOperator MP_X_Value
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_X_Value";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_X_Value";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_X_ValueSmoothed". With m_sqlString "SELECT ", the result is "SELECT
        /// QSECMP.MP_X_ValueSmoothed".
        /// </summary>
        public ComparisonOperator MP_X_ValueSmoothed
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_X_ValueSmoothed";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_X_ValueSmoothed";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_Y_Value". Selecting several columns needs a comma written to the
        /// builder between reads, because no getter adds one.
        /// </summary>
        public ComparisonOperator MP_Y_Value
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Y_Value";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Y_Value";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_Y_ValueSmoothed" and returns an operator over the same builder.
        /// </summary>
        public ComparisonOperator MP_Y_ValueSmoothed
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Y_ValueSmoothed";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Y_ValueSmoothed";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_Z_Value". Reading MP_Z_Value and then MP_Z_ValueSmoothed with nothing
        /// in between yields "QSECMP.MP_Z_ValueQSECMP.MP_Z_ValueSmoothed".
        /// </summary>
        public ComparisonOperator MP_Z_Value
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Z_Value";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Z_Value";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends "QSECMP.MP_Z_ValueSmoothed" and returns a new ComparisonOperator over the shared
        /// builder.
        /// </summary>
        public ComparisonOperator MP_Z_ValueSmoothed
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Z_ValueSmoothed";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString = this.m_queryBuilder.m_sqlString + "QSECMP.MP_Z_ValueSmoothed";
                }
                return new ComparisonOperator(this.m_queryBuilder);
            }
            set
            {
            }
        }
    }
}
