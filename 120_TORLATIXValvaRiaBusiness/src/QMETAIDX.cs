/*
 * Exposes the columns of the METAIDX table as properties that write column references into a
 * shared QueryBuilder's SQL text, one property read at a time. Each getter checks the builder's
 * m_queryType and appends either a bracketed, table-qualified name for SELECT queries or a bare
 * column name for every other query type. It then returns a new ComparisonOperator bound to the
 * same builder, so the caller keeps working against that builder. Because reading a property
 * changes m_sqlString, properties must be read in the order their tokens should appear, and every
 * read appends again. Setters accept and discard any value.
 */
namespace TORLATIX.ValvaRia.Business

{
    /// <summary>
    /// Holds nothing but the builder reference, so two instances built over the same QueryBuilder
    /// write into that builder's single m_sqlString and their output interleaves in call order.
    /// </summary>
    public class QMETAIDX
    {

        //QueryBuilder holder
        private QueryBuilder m_queryBuilder;

        #region constructor

        /// <summary>
        /// Keeps the caller's builder reference and never replaces it, so text appended here is
        /// seen by anything else holding qb. No null check is made; a null qb surfaces as a
        /// NullReferenceException on the first property read, when m_queryType is dereferenced.
        /// </summary>
        public QMETAIDX(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        #endregion

        #region MI_Deleted
        /// <summary>
        /// Reading this property is a write. With m_queryType SELECT, an m_sqlString of "X" becomes
        /// "X [METAIDX].[MI_Deleted]"; with any other type it becomes "X MI_Deleted". A debugger
        /// watch or a second read appends the column again.
        /// </summary>
        public ComparisonOperator MI_Deleted
        {
            //Getter method
            get
            {
                // The SELECT form names the METAIDX table explicitly in bracketed identifiers,
                // while other query types get the bare column. The leading space in each literal
                // keeps this token apart from whatever text precedes it.
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_Deleted]";
                else
                    m_queryBuilder.m_sqlString += " MI_Deleted";

                // A fresh ComparisonOperator is built on each read and given only the builder, so
                // all accumulated text lives in m_sqlString and not in the returned object.
                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_Foreign_REF
        /// <summary>
        /// The same two-way rule applies: SELECT appends " [METAIDX].[MI_Foreign_REF]" and any
        /// non-SELECT type appends " MI_Foreign_REF", the same column name without qualifier or
        /// brackets.
        /// </summary>
        public ComparisonOperator MI_Foreign_REF
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_Foreign_REF]";
                else
                    m_queryBuilder.m_sqlString += " MI_Foreign_REF";

                // The column text is already in m_sqlString before this object is constructed, so
                // discarding the return value still leaves the column appended.
                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_Insp_REF
        /// <summary>
        /// The branch is decided when the property is read, so m_queryType must be set first;
        /// changing it afterwards does not rewrite text already appended.
        /// </summary>
        public ComparisonOperator MI_Insp_REF
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_Insp_REF]";
                else
                    m_queryBuilder.m_sqlString += " MI_Insp_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_InspIdx1
        /// <summary>
        /// This is the first of nine columns, MI_InspIdx1 to MI_InspIdx9, which differ only in the
        /// numeric suffix. Under SELECT it appends " [METAIDX].[MI_InspIdx1]".
        /// </summary>
        public ComparisonOperator MI_InspIdx1
        {
            //Getter method
            get
            {
                // m_queryType is compared only against SELECT, so every other value falls through
                // to the bare-name branch.
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_InspIdx1]";
                else
                    m_queryBuilder.m_sqlString += " MI_InspIdx1";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_InspIdx2
        /// <summary>
        /// Nothing checks for text already present. Two reads in a row on a non-SELECT builder turn
        /// "X" into "X MI_InspIdx2 MI_InspIdx2".
        /// </summary>
        public ComparisonOperator MI_InspIdx2
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_InspIdx2]";
                else
                    m_queryBuilder.m_sqlString += " MI_InspIdx2";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_InspIdx3
        /// <summary>
        /// Under SELECT this appends 24 characters, " [METAIDX].[MI_InspIdx3]", and otherwise 12
        /// characters, " MI_InspIdx3".
        /// </summary>
        public ComparisonOperator MI_InspIdx3
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_InspIdx3]";
                else
                    m_queryBuilder.m_sqlString += " MI_InspIdx3";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_InspIdx4
        /// <summary>
        /// The setter body is empty, so assigning MI_InspIdx4 compiles but neither stores a value
        /// nor touches the SQL text; only the getter has an effect.
        /// </summary>
        public ComparisonOperator MI_InspIdx4
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_InspIdx4]";
                else
                    m_queryBuilder.m_sqlString += " MI_InspIdx4";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_InspIdx5
        /// <summary>
        /// The non-SELECT literal matches the property name exactly, as it does for most columns in
        /// this class.
        /// </summary>
        public ComparisonOperator MI_InspIdx5
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_InspIdx5]";
                else
                    m_queryBuilder.m_sqlString += " MI_InspIdx5";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_InspIdx6
        /// <summary>
        /// Under SELECT, an empty m_sqlString becomes " [METAIDX].[MI_InspIdx6]", leading space
        /// included, because the appended text always starts with a space.
        /// </summary>
        public ComparisonOperator MI_InspIdx6
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_InspIdx6]";
                else
                    m_queryBuilder.m_sqlString += " MI_InspIdx6";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_InspIdx7
        /// <summary>
        /// The result depends on m_queryType and the existing m_sqlString alone, so reading
        /// MI_InspIdx7 through any instance sharing the builder appends the same text.
        /// </summary>
        public ComparisonOperator MI_InspIdx7
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_InspIdx7]";
                else
                    m_queryBuilder.m_sqlString += " MI_InspIdx7";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_InspIdx8
        /// <summary>
        /// For a non-SELECT builder holding "A", this read leaves "A MI_InspIdx8".
        /// </summary>
        public ComparisonOperator MI_InspIdx8
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_InspIdx8]";
                else
                    m_queryBuilder.m_sqlString += " MI_InspIdx8";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_InspIdx9
        /// <summary>
        /// This is the last of the MI_InspIdx columns. Reading MI_InspIdx1 through MI_InspIdx9 in
        /// order on a SELECT builder appends nine qualified names separated by single spaces and no
        /// commas.
        /// </summary>
        public ComparisonOperator MI_InspIdx9
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_InspIdx9]";
                else
                    m_queryBuilder.m_sqlString += " MI_InspIdx9";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_InspTableDir_REF
        /// <summary>
        /// The _REF column follows the same rule: " [METAIDX].[MI_InspTableDir_REF]" for SELECT, "
        /// MI_InspTableDir_REF" otherwise.
        /// </summary>
        public ComparisonOperator MI_InspTableDir_REF
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_InspTableDir_REF]";
                else
                    m_queryBuilder.m_sqlString += " MI_InspTableDir_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_Object_REF
        /// <summary>
        /// This starts the MI_Object group, which has one _REF column, nine numbered columns and a
        /// table _REF column, laid out the same way as the MI_Insp group above.
        /// </summary>
        public ComparisonOperator MI_Object_REF
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_Object_REF]";
                else
                    m_queryBuilder.m_sqlString += " MI_Object_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObjectIdx1
        /// <summary>
        /// Under SELECT, "X" becomes "X [METAIDX].[MI_ObjectIdx1]"; otherwise it becomes "X
        /// MI_ObjectIdx1".
        /// </summary>
        public ComparisonOperator MI_ObjectIdx1
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObjectIdx1]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObjectIdx1";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObjectIdx2
        /// <summary>
        /// Each read allocates a new ComparisonOperator, so no returned object is shared between
        /// properties.
        /// </summary>
        public ComparisonOperator MI_ObjectIdx2
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObjectIdx2]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObjectIdx2";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObjectIdx3
        /// <summary>
        /// The getter's only side effect is the single string append before construction; the
        /// builder's query type is read but never changed.
        /// </summary>
        public ComparisonOperator MI_ObjectIdx3
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObjectIdx3]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObjectIdx3";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObjectIdx4
        /// <summary>
        /// The empty setter means an assignment to MI_ObjectIdx4 does not add the column to the SQL
        /// text.
        /// </summary>
        public ComparisonOperator MI_ObjectIdx4
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObjectIdx4]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObjectIdx4";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObjectIdx5
        /// <summary>
        /// On a non-SELECT builder this contributes exactly " MI_ObjectIdx5", 14 characters.
        /// </summary>
        public ComparisonOperator MI_ObjectIdx5
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObjectIdx5]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObjectIdx5";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObjectIdx6
        /// <summary>
        /// The qualified form always uses the literal table name METAIDX, whatever the builder
        /// otherwise refers to.
        /// </summary>
        public ComparisonOperator MI_ObjectIdx6
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObjectIdx6]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObjectIdx6";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObjectIdx7
        /// <summary>
        /// Reading MI_ObjectIdx7 and then MI_ObjectIdx8 on a non-SELECT builder holding "X" gives
        /// "X MI_ObjectIdx7 MI_ObjectIdx8", in read order.
        /// </summary>
        public ComparisonOperator MI_ObjectIdx7
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObjectIdx7]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObjectIdx7";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObjectIdx8
        /// <summary>
        /// Appending uses string concatenation, so each read builds a new m_sqlString value on the
        /// same builder.
        /// </summary>
        public ComparisonOperator MI_ObjectIdx8
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObjectIdx8]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObjectIdx8";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObjectIdx9
        /// <summary>
        /// This is the last numbered Object column; its SELECT text is "
        /// [METAIDX].[MI_ObjectIdx9]".
        /// </summary>
        public ComparisonOperator MI_ObjectIdx9
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObjectIdx9]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObjectIdx9";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObjectTableDir_REF
        /// <summary>
        /// The branch rule is unchanged: " [METAIDX].[MI_ObjectTableDir_REF]" for SELECT, "
        /// MI_ObjectTableDir_REF" for every other type.
        /// </summary>
        public ComparisonOperator MI_ObjectTableDir_REF
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObjectTableDir_REF]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObjectTableDir_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_Obs_REF
        /// <summary>
        /// This starts the MI_Obs group, which has the same layout as the Insp and Object groups:
        /// one _REF column, nine numbered columns and a table _REF column.
        /// </summary>
        public ComparisonOperator MI_Obs_REF
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_Obs_REF]";
                else
                    m_queryBuilder.m_sqlString += " MI_Obs_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObsIdx1
        /// <summary>
        /// Under SELECT, "X" becomes "X [METAIDX].[MI_ObsIdx1]".
        /// </summary>
        public ComparisonOperator MI_ObsIdx1
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObsIdx1]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObsIdx1";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObsIdx2
        /// <summary>
        /// A second read of MI_ObsIdx2 appends " MI_ObsIdx2" again on a non-SELECT builder, since
        /// no state records that it was already added.
        /// </summary>
        public ComparisonOperator MI_ObsIdx2
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObsIdx2]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObsIdx2";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObsIdx3
        /// <summary>
        /// The returned operator is new, while the builder inside it is the same object this
        /// instance was constructed with.
        /// </summary>
        public ComparisonOperator MI_ObsIdx3
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObsIdx3]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObsIdx3";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObsIdx4
        /// <summary>
        /// Only the getter writes; assigning MI_ObsIdx4 has no effect on the query.
        /// </summary>
        public ComparisonOperator MI_ObsIdx4
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObsIdx4]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObsIdx4";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObsIdx5
        /// <summary>
        /// On a non-SELECT builder this contributes " MI_ObsIdx5", 11 characters.
        /// </summary>
        public ComparisonOperator MI_ObsIdx5
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObsIdx5]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObsIdx5";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObsIdx6
        /// <summary>
        /// With m_queryType SELECT and an m_sqlString of "A", this read leaves "A
        /// [METAIDX].[MI_ObsIdx6]".
        /// </summary>
        public ComparisonOperator MI_ObsIdx6
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObsIdx6]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObsIdx6";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObsIdx7
        /// <summary>
        /// The order of reads fixes the order in the SQL text, so MI_ObsIdx7 read before MI_ObsIdx6
        /// appears before it.
        /// </summary>
        public ComparisonOperator MI_ObsIdx7
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObsIdx7]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObsIdx7";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObsIdx8
        /// <summary>
        /// The non-SELECT literal here is the property name unchanged, " MI_ObsIdx8".
        /// </summary>
        public ComparisonOperator MI_ObsIdx8
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObsIdx8]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObsIdx8";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObsIdx9
        /// <summary>
        /// This is the last numbered Obs column; under SELECT it appends " [METAIDX].[MI_ObsIdx9]".
        /// </summary>
        public ComparisonOperator MI_ObsIdx9
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObsIdx9]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObsIdx9";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ObsTableDir_REF
        /// <summary>
        /// SELECT appends " [METAIDX].[MI_ObsTableDir_REF]"; any other type appends "
        /// MI_ObsTableDir_REF".
        /// </summary>
        public ComparisonOperator MI_ObsTableDir_REF
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ObsTableDir_REF]";
                else
                    m_queryBuilder.m_sqlString += " MI_ObsTableDir_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_PK
        /// <summary>
        /// Unlike most columns here, the non-SELECT branch does not reuse the property's name.
        /// SELECT appends " [METAIDX].[MI_PK]", but every other query type appends " pk_REF", so
        /// editing one literal alone changes only one query type's output.
        /// </summary>
        public ComparisonOperator MI_PK
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_PK]";
                else
                    m_queryBuilder.m_sqlString += " pk_REF";

                // The same builder comes back whichever branch ran, so the caller cannot tell from
                // the return value which name was written.
                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_ProjDir_REF
        /// <summary>
        /// Both branches use the same name here: " [METAIDX].[MI_ProjDir_REF]" or "
        /// MI_ProjDir_REF".
        /// </summary>
        public ComparisonOperator MI_ProjDir_REF
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_ProjDir_REF]";
                else
                    m_queryBuilder.m_sqlString += " MI_ProjDir_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_SortOrder
        /// <summary>
        /// The non-SELECT text drops the MI_ prefix, appending " SortOrder" rather than "
        /// MI_SortOrder". This makes it the second property, besides MI_PK, whose two branches use
        /// different names.
        /// </summary>
        public ComparisonOperator MI_SortOrder
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_SortOrder]";
                else
                    m_queryBuilder.m_sqlString += " SortOrder";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_SysData
        /// <summary>
        /// On a non-SELECT builder holding "X", this read leaves "X MI_SysData".
        /// </summary>
        public ComparisonOperator MI_SysData
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_SysData]";
                else
                    m_queryBuilder.m_sqlString += " MI_SysData";

                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

        #region MI_TimeStamp
        /// <summary>
        /// This is the last accessor. With m_queryType SELECT and an m_sqlString of "X", reading it
        /// leaves "X [METAIDX].[MI_TimeStamp]".
        /// </summary>
        public ComparisonOperator MI_TimeStamp
        {
            //Getter method
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT)
                    m_queryBuilder.m_sqlString += " [METAIDX].[MI_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += " MI_TimeStamp";
                
                // As with every property here, the text is appended before the operator is
                // returned, so the column is in the SQL even if the result is ignored.
                return new ComparisonOperator(m_queryBuilder);
            }
            //Setter method
            set { }
        }

        #endregion

    }
}
