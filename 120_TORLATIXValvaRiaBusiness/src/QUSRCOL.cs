/*
 * Maps each listed column to a getter that writes the column's name into the SQL text of a shared
 * QueryBuilder and returns a ComparisonOperator built on that same builder. Every getter reads the
 * builder's query type at the moment of the read. For QUERYTYPE.ACTIVITYLOG it appends the name
 * with the prefix "A."; for any other type it appends the bare name. The builder is the only
 * state, so the order in which callers read these properties is the order the names appear in
 * m_sqlString. Setters are empty, so only reads have any effect.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no SQL text of its own and routes every read through the builder given to the
    /// constructor. Several QUSRCOL instances created over one builder all write into the same
    /// text.
    /// </summary>
    public class QUSRCOL
    {
        /// <summary>
        /// Every getter reads m_queryType from this builder and appends to its m_sqlString. Nothing
        /// in this class replaces the builder after construction.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// Stores the given builder without checking it. If qb is null, construction still
        /// succeeds, and the first property read throws NullReferenceException when it dereferences
        /// the builder to read m_queryType.
        /// </summary>
        public QUSRCOL(QueryBuilder qb)
        {
            // The field ends up holding qb before the constructor returns, so no getter can ever
            // see the intermediate null.
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Reading this property has a side effect. Each get appends to m_sqlString, so evaluating
        /// it twice, for example from a debugger watch window, writes "COL_AccessLevel" into the
        /// text twice.
        /// </summary>
        public ComparisonOperator COL_AccessLevel
        {
            get 
            {
                // m_queryType is an int, so the enum is cast for the comparison. Any other value
                // takes the unprefixed branch, including an int that matches no QUERYTYPE member.
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_AccessLevel";
                else
                    m_queryBuilder.m_sqlString += "COL_AccessLevel";

                // A new ComparisonOperator is created on every read, but it wraps the same
                // builder. Whatever it writes therefore follows directly after the name that was
                // just appended.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignments compile and are discarded; they neither read nor change the builder.
            set { }
        }

        /// <summary>
        /// Example: if m_sqlString ends in "WHERE " and the query type is ACTIVITYLOG, reading this
        /// yields "WHERE A.COL_BackColor"; for any other type it yields "WHERE COL_BackColor".
        /// </summary>
        public ComparisonOperator COL_BackColor
        {
            get 
            {
                // No space or separator is written before the name. The text already in
                // m_sqlString must end with whatever separator the statement needs at this point.
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_BackColor";
                else
                    m_queryBuilder.m_sqlString += "COL_BackColor";

                // The name is in m_sqlString before this object exists. A caller that ignores the
                // returned operator still leaves the bare column name in the text.
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// An object initializer such as new QUSRCOL(qb) { COL_BasedOn_REF = x } compiles, but it
        /// leaves the builder untouched because the setter is empty.
        /// </summary>
        public ComparisonOperator COL_BasedOn_REF
        {
            get 
            { 
                // "A." is a fixed literal. For ACTIVITYLOG queries, the alias A has to be
                // introduced by the rest of the builder's text, because nothing in this class
                // writes it.
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_BasedOn_REF";
                else
                    m_queryBuilder.m_sqlString += "COL_BasedOn_REF";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Each getter spells the column name twice, once per branch, and both literals match the
        /// property name. A rename has to change both literals, or ACTIVITYLOG and other queries
        /// will name different columns.
        /// </summary>
        public ComparisonOperator COL_Bound_Column
        {
            get
            { 
                // The query type is read on each call, not cached. If it changes between reads,
                // only names appended afterwards change form. Example: COL_Bound_Column read under
                // ACTIVITYLOG and then COL_Caption read under another type gives
                // "A.COL_Bound_Column" followed later by "COL_Caption".
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Bound_Column";
                else
                    m_queryBuilder.m_sqlString += "COL_Bound_Column";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// If m_sqlString is null, C# string concatenation treats it as empty. The text then
        /// becomes just "COL_Bound_TableDir_REF" or "A.COL_Bound_TableDir_REF".
        /// </summary>
        public ComparisonOperator COL_Bound_TableDir_REF
        {
            get 
            { 
                // Strings are immutable, so += stores a new string in the builder. A reference to
                // m_sqlString taken before this read keeps the old text without this name.
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Bound_TableDir_REF";
                else
                    m_queryBuilder.m_sqlString += "COL_Bound_TableDir_REF";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Two reads with nothing written between them run the names together. On an empty builder
        /// of a non-ACTIVITYLOG type, reading COL_Caption and then COL_Category leaves
        /// "COL_CaptionCOL_Category".
        /// </summary>
        public ComparisonOperator COL_Caption
        {
            get 
            { 

                // The prefix is decided by the builder, not by this instance. Two QUSRCOL objects
                // sharing one builder therefore write the same form of a name at any given moment.
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Caption";
                else
                    m_queryBuilder.m_sqlString += "COL_Caption";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// C# evaluates operands left to right. In an expression that reads COL_Category before
        /// another column property, "COL_Category" lands first in m_sqlString.
        /// </summary>
        public ComparisonOperator COL_Category
        {
            get 
            { 

                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Category";
                else
                    m_queryBuilder.m_sqlString += "COL_Category";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The return type is ComparisonOperator whatever kind of data the column holds. This
        /// getter does no numeric handling; it writes only the name.
        /// </summary>
        public ComparisonOperator COL_ColIndex
        {
            get 
            { 
                // Names are written verbatim, with no quoting, bracketing or escaping, so the SQL
                // sees exactly the literal in the chosen branch.
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ColIndex";
                else
                    m_queryBuilder.m_sqlString += "COL_ColIndex";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Starting from an empty builder under ACTIVITYLOG, this read leaves exactly
        /// "A.COL_ColorCondition", which is 20 characters: 2 for the prefix and 18 for the name.
        /// </summary>
        public ComparisonOperator COL_ColorCondition
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ColorCondition";
                else
                    m_queryBuilder.m_sqlString += "COL_ColorCondition";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The _REF suffix is simply part of the literal. The getter treats this column the same as
        /// any other and adds no join or lookup.
        /// </summary>
        public ComparisonOperator COL_Column_REF
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Column_REF";
                else
                    m_queryBuilder.m_sqlString += "COL_Column_REF";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The builder is a reference type held by reference. Text appended here is visible to
        /// every holder of that QueryBuilder, including the caller that created this object.
        /// </summary>
        public ComparisonOperator COL_Condition
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Condition";
                else
                    m_queryBuilder.m_sqlString += "COL_Condition";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// COL_ControlInitValue1, 2 and 3 are separate columns with separate getters. Reading one
        /// never writes either of the others.
        /// </summary>
        public ComparisonOperator COL_ControlInitValue1
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ControlInitValue1";
                else
                    m_queryBuilder.m_sqlString += "COL_ControlInitValue1";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The getter never returns null and always writes before returning. Reading the property
        /// only to test its result still changes m_sqlString.
        /// </summary>
        public ComparisonOperator COL_ControlInitValue2
        {
            get
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ControlInitValue2";
                else
                    m_queryBuilder.m_sqlString += "COL_ControlInitValue2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
            
        /// <summary>
        /// The number at the end is part of the column name. Under ACTIVITYLOG the written text is
        /// "A.COL_ControlInitValue3", and nothing is inserted between the name and the digit.
        /// </summary>
        public ComparisonOperator COL_ControlInitValue3
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ControlInitValue3";
                else
                    m_queryBuilder.m_sqlString += "COL_ControlInitValue3";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Only the column name is written here. What comparison or value follows it is decided by
        /// the caller through the returned ComparisonOperator.
        /// </summary>
        public ComparisonOperator COL_ControlType
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ControlType";
                else
                    m_queryBuilder.m_sqlString += "COL_ControlType";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// COL_DataSource and its Display, Field, Filter, SortField, Type and Variant siblings are
        /// separate literals. Reading COL_DataSource writes only "COL_DataSource", never a longer
        /// sibling name.
        /// </summary>
        public ComparisonOperator COL_DataSource
        {
            get 
            { 
                // Under ACTIVITYLOG the appended text is exactly two characters longer than the
                // bare name: the same name with "A." in front.
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_DataSource";
                else
                    m_queryBuilder.m_sqlString += "COL_DataSource";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_DataSourceDisplay
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_DataSourceDisplay";
                else
                    m_queryBuilder.m_sqlString += "COL_DataSourceDisplay";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Example: with m_sqlString "x" and a non-ACTIVITYLOG type, reading this leaves
        /// "xCOL_DataSourceField". The caller must add any separator before the read.
        /// </summary>
        public ComparisonOperator COL_DataSourceField
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_DataSourceField";
                else
                    m_queryBuilder.m_sqlString += "COL_DataSourceField";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_DataSourceFilter
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_DataSourceFilter";
                else
                    m_queryBuilder.m_sqlString += "COL_DataSourceFilter";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// A property read inside a loop appends once per iteration. Reading
        /// COL_DataSourceSortField three times writes the name three times in a row.
        /// </summary>
        public ComparisonOperator COL_DataSourceSortField
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_DataSourceSortField";
                else
                    m_queryBuilder.m_sqlString += "COL_DataSourceSortField";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// ACTIVITYLOG is the only query type handled specially in this class. Every other
        /// QUERYTYPE value shares the else branch and gets the bare name.
        /// </summary>
        public ComparisonOperator COL_DataSourceType
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_DataSourceType";
                else
                    m_queryBuilder.m_sqlString += "COL_DataSourceType";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_DataSourceVariant
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_DataSourceVariant";
                else
                    m_queryBuilder.m_sqlString += "COL_DataSourceVariant";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The getter has no knowledge of the surrounding statement. Whether "COL_DataType" ends up
        /// in a condition, a list or anything else depends only on the text already in the builder.
        /// </summary>
        public ComparisonOperator COL_DataType
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_DataType";
                else
                    m_queryBuilder.m_sqlString += "COL_DataType";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// "COL_Default" is written as an ordinary column reference. The getter supplies no default
        /// value of any kind.
        /// </summary>
        public ComparisonOperator COL_Default
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Default";
                else
                    m_queryBuilder.m_sqlString += "COL_Default";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// No filter on this column is added implicitly. The column takes part in a condition only
        /// if the caller reads it and then completes a comparison through the returned operator.
        /// </summary>
        public ComparisonOperator COL_Deleted
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Deleted";
                else
                    m_queryBuilder.m_sqlString += "COL_Deleted";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The text is appended at the end only. Nothing already in m_sqlString is changed or
        /// removed by this or any other getter.
        /// </summary>
        public ComparisonOperator COL_DisplayFmt
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_DisplayFmt";
                else
                    m_queryBuilder.m_sqlString += "COL_DisplayFmt";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// COL_EvalObjColor and COL_EvalObjSymbol differ only in their last word. Each getter
        /// writes its own full literal and does not depend on the other having been read.
        /// </summary>
        public ComparisonOperator COL_EvalObjColor
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_EvalObjColor";
                else
                    m_queryBuilder.m_sqlString += "COL_EvalObjColor";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_EvalObjSymbol
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_EvalObjSymbol";
                else
                    m_queryBuilder.m_sqlString += "COL_EvalObjSymbol";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// COL_Export_ID, with an underscore, and COL_ExportMap, without one, are written exactly
        /// as spelled. A caller must choose the property whose spelling matches the column.
        /// </summary>
        public ComparisonOperator COL_Export_ID
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Export_ID";
                else
                    m_queryBuilder.m_sqlString += "COL_Export_ID";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_ExportMap
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ExportMap";
                else
                    m_queryBuilder.m_sqlString += "COL_ExportMap";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// COL_Font1, COL_Font2 and COL_Font3 each append only their own name. The three getters
        /// share the builder but have no other connection.
        /// </summary>
        public ComparisonOperator COL_Font1
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Font1";
                else
                    m_queryBuilder.m_sqlString += "COL_Font1";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_Font2
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Font2";
                else
                    m_queryBuilder.m_sqlString += "COL_Font2";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_Font3
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Font3";
                else
                    m_queryBuilder.m_sqlString += "COL_Font3";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Same shape as COL_BackColor. Reading both, one after the other, appends both names with
        /// no separator between them.
        /// </summary>
        public ComparisonOperator COL_ForeColor
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ForeColor";
                else
                    m_queryBuilder.m_sqlString += "COL_ForeColor";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The read appends to the end of the current text. Writing this name in another position
        /// requires the builder's text to already stop at that position.
        /// </summary>
        public ComparisonOperator COL_GroupLevel
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_GroupLevel";
                else
                    m_queryBuilder.m_sqlString += "COL_GroupLevel";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Example: on an empty builder with a non-ACTIVITYLOG type, reading COL_Height gives 10
        /// characters of text, the length of "COL_Height", and no more.
        /// </summary>
        public ComparisonOperator COL_Height
        {
            get
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Height";
                else
                    m_queryBuilder.m_sqlString += "COL_Height";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_ImportMap
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ImportMap";
                else
                    m_queryBuilder.m_sqlString += "COL_ImportMap";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Each read returns a new operator object. Keeping two operators from two reads gives two
        /// objects on one builder, and both append to the same text.
        /// </summary>
        public ComparisonOperator COL_InputFmt
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_InputFmt";
                else
                    m_queryBuilder.m_sqlString += "COL_InputFmt";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// COL_Left, COL_Top, COL_Width and COL_Height are independent getters. Combining them in
        /// one condition takes one read each, in the order their names should appear.
        /// </summary>
        public ComparisonOperator COL_Left
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Left";
                else
                    m_queryBuilder.m_sqlString += "COL_Left";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The returned operator is the only way this class lets the caller continue the
        /// expression. The getter itself writes no comparison symbol.
        /// </summary>
        public ComparisonOperator COL_Length
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Length";
                else
                    m_queryBuilder.m_sqlString += "COL_Length";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_Mandatory
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Mandatory";
                else
                    m_queryBuilder.m_sqlString += "COL_Mandatory";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Under ACTIVITYLOG this writes "A.COL_Mapping_ID". Otherwise it writes "COL_Mapping_ID",
        /// keeping the same case and underscores.
        /// </summary>
        public ComparisonOperator COL_Mapping_ID
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Mapping_ID";
                else
                    m_queryBuilder.m_sqlString += "COL_Mapping_ID";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Follows the same three steps as every other getter: test the query type, append one
        /// literal, return an operator over the shared builder.
        /// </summary>
        public ComparisonOperator COL_Modified
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Modified";
                else
                    m_queryBuilder.m_sqlString += "COL_Modified";


                // The operator is created after the append, so it receives a builder whose text
                // already ends with this column's name.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator COL_Multiplier
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Multiplier";
                else
                    m_queryBuilder.m_sqlString += "COL_Multiplier";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Only the column name is written. No character or value held in the column is read or
        /// used by the getter.
        /// </summary>
        public ComparisonOperator COL_PasswordChar
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_PasswordChar";
                else
                    m_queryBuilder.m_sqlString += "COL_PasswordChar";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The key column gets no special handling. Under ACTIVITYLOG it is prefixed like the rest,
        /// giving "A.COL_PK".
        /// </summary>
        public ComparisonOperator COL_PK
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_PK";
                else
                    m_queryBuilder.m_sqlString += "COL_PK";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_Precision
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Precision";
                else
                    m_queryBuilder.m_sqlString += "COL_Precision";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The _FK suffix is part of the literal. No join to another table is written by this
        /// getter.
        /// </summary>
        public ComparisonOperator COL_ProgView_FK
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ProgView_FK";
                else
                    m_queryBuilder.m_sqlString += "COL_ProgView_FK";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// A range test on COL_RangeFrom and COL_RangeTo takes two separate reads. Each read
        /// appends its own name and returns its own operator.
        /// </summary>
        public ComparisonOperator COL_RangeFrom
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_RangeFrom";
                else
                    m_queryBuilder.m_sqlString += "COL_RangeFrom";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_RangeTo
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_RangeTo";
                else
                    m_queryBuilder.m_sqlString += "COL_RangeTo";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Reading this appends "COL_ReadOnly" or "A.COL_ReadOnly" whatever the caller intends. The
        /// getter has no read-only mode of its own.
        /// </summary>
        public ComparisonOperator COL_ReadOnly
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ReadOnly";
                else
                    m_queryBuilder.m_sqlString += "COL_ReadOnly";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_RowIndex
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_RowIndex";
                else
                    m_queryBuilder.m_sqlString += "COL_RowIndex";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The name is written wherever the builder's text currently ends. Using it in an ordering
        /// clause requires that clause's keyword to be in the text already.
        /// </summary>
        public ComparisonOperator COL_SortOrder
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_SortOrder";
                else
                    m_queryBuilder.m_sqlString += "COL_SortOrder";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The whole column name is written; no bit test or mask is built here. Any comparison on
        /// the column comes from the returned operator.
        /// </summary>
        public ComparisonOperator COL_StateBits
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_StateBits";
                else
                    m_queryBuilder.m_sqlString += "COL_StateBits";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_Steps
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Steps";
                else
                    m_queryBuilder.m_sqlString += "COL_Steps";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Under ACTIVITYLOG this writes "A.COL_SubViewOrField". Otherwise it writes
        /// "COL_SubViewOrField", in both cases without spaces.
        /// </summary>
        public ComparisonOperator COL_SubViewOrField
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_SubViewOrField";
                else
                    m_queryBuilder.m_sqlString += "COL_SubViewOrField";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_SysData
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_SysData";
                else
                    m_queryBuilder.m_sqlString += "COL_SysData";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_TabIndex
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_TabIndex";
                else
                    m_queryBuilder.m_sqlString += "COL_TabIndex";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Same shape as COL_ProgView_FK: the name is written as-is, and no template table is
        /// referenced by this getter.
        /// </summary>
        public ComparisonOperator COL_Template_FK
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Template_FK";
                else
                    m_queryBuilder.m_sqlString += "COL_Template_FK";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_TextAlign
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_TextAlign";
                else
                    m_queryBuilder.m_sqlString += "COL_TextAlign";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_TextRange
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_TextRange";
                else
                    m_queryBuilder.m_sqlString += "COL_TextRange";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The getter writes only the name "COL_TimeStamp". It does not read a clock or add any
        /// date value to the text.
        /// </summary>
        public ComparisonOperator COL_TimeStamp
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "COL_TimeStamp";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator COL_ToolTip
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ToolTip";
                else
                    m_queryBuilder.m_sqlString += "COL_ToolTip";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Example: under ACTIVITYLOG, reading COL_Left and then COL_Top with nothing between them
        /// leaves "A.COL_LeftA.COL_Top".
        /// </summary>
        public ComparisonOperator COL_Top
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Top";
                else
                    m_queryBuilder.m_sqlString += "COL_Top";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_TransferTo
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_TransferTo";
                else
                    m_queryBuilder.m_sqlString += "COL_TransferTo";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The null-text rule holds here as well: on a builder whose m_sqlString is null, the
        /// result is just "COL_Unit" or "A.COL_Unit".
        /// </summary>
        public ComparisonOperator COL_Unit
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Unit";
                else
                    m_queryBuilder.m_sqlString += "COL_Unit";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_ValueTransfer
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_ValueTransfer";
                else
                    m_queryBuilder.m_sqlString += "COL_ValueTransfer";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// COL_Virtual and COL_VirtualExpression are distinct literals. Reading the shorter one
        /// never writes the longer name.
        /// </summary>
        public ComparisonOperator COL_Virtual
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Virtual";
                else
                    m_queryBuilder.m_sqlString += "COL_Virtual";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        public ComparisonOperator COL_VirtualExpression
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_VirtualExpression";
                else
                    m_queryBuilder.m_sqlString += "COL_VirtualExpression";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Under a non-ACTIVITYLOG type on an empty builder, the result is exactly "COL_Visible",
        /// which is 11 characters.
        /// </summary>
        public ComparisonOperator COL_Visible
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Visible";
                else
                    m_queryBuilder.m_sqlString += "COL_Visible";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Completing a size condition needs COL_Width and COL_Height read separately, each
        /// followed by its own comparison through its returned operator.
        /// </summary>
        public ComparisonOperator COL_Width
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.COL_Width";
                else
                    m_queryBuilder.m_sqlString += "COL_Width";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// The V_COL_ names follow the same prefix rule as the COL_ names. Under ACTIVITYLOG this
        /// writes "A.V_COL_HasValueList".
        /// </summary>
        public ComparisonOperator V_COL_HasValueList
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.V_COL_HasValueList";
                else
                    m_queryBuilder.m_sqlString += "V_COL_HasValueList";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// Even with the V_ prefix, the getter writes the full literal "V_COL_IsStandalone" and
        /// returns an operator on the shared builder, like every other member.
        /// </summary>
        public ComparisonOperator V_COL_IsStandalone
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.V_COL_IsStandalone";
                else
                    m_queryBuilder.m_sqlString += "V_COL_IsStandalone";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// V_COL_ProgViewType and COL_ProgView_FK are separate names. Reading one appends nothing
        /// for the other.
        /// </summary>
        public ComparisonOperator V_COL_ProgViewType
        {
            get 
            { 
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.V_COL_ProgViewType";
                else
                    m_queryBuilder.m_sqlString += "V_COL_ProgViewType";

                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// A new column follows this same shape: test m_queryType against ACTIVITYLOG, append "A."
        /// plus the name or the bare name, then return a new ComparisonOperator over
        /// m_queryBuilder.
        /// </summary>
        public ComparisonOperator V_COL_Source
        {
            get 
            {
                if (m_queryBuilder.m_queryType == (int)QUERYTYPE.ACTIVITYLOG)
                    m_queryBuilder.m_sqlString += "A.V_COL_Source";
                else
                    m_queryBuilder.m_sqlString += "V_COL_Source";

                return new ComparisonOperator(m_queryBuilder); 
            }
            // As with every other setter here, assigning V_COL_Source is accepted and leaves
            // m_sqlString unchanged.
            set { }
        }
    }
}
