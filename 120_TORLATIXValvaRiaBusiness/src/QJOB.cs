/*
 * Assembles SQL text one column at a time for columns whose names begin with JOB_ or V_JOB_. Each
 * property getter appends one bracketed column name, preceded by a space, to the m_sqlString of a
 * shared QueryBuilder. It then returns a new ComparisonOperator built on that same builder, so a
 * caller reads a column and goes on with the returned object. The builder's m_queryType, checked
 * on every read, picks the spelling: the mixed-case name for SQLServerCE and an upper-case,
 * underscore-separated name for every other type. Reading a property is therefore a write, and the
 * order of reads is the order in which names appear in the string. Setters accept a value and
 * throw it away.
 */
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no state besides the builder reference, so two QJOB instances built on the same
    /// QueryBuilder append into one string, in whatever order their properties happen to be read.
    /// </summary>
    public class QJOB
    {
        #region Private Variables ************************************************************************************

        /// <summary>
        /// Because this field can be assigned null, QueryBuilder is a reference type. The builder
        /// is therefore shared with whoever passed it in rather than copied, and text appended here
        /// is visible through every other reference to it.
        /// </summary>
        QueryBuilder m_queryBuilder = null;
        #endregion

        #region Constructors *****************************************************************************************
        /// <summary>
        /// Stores the argument without checking it. A null qb is accepted here and only fails
        /// later, with a NullReferenceException, the first time any property getter reads
        /// m_queryType.
        /// </summary>
        public QJOB(QueryBuilder qb)
        {
            // Only the reference is kept, not the current query type. If the caller changes
            // qb.m_queryType afterwards, the next property read uses the new value.
            m_queryBuilder = qb;
        }
        #endregion

        #region Properties *******************************************************************************************
        /// <summary>
        /// Worked example: if m_sqlString ends in WHERE and the query type is SQLServerCE, reading
        /// this leaves it ending in WHERE [JOB_AmountPaid]. With any other query type it ends in
        /// WHERE [JOB_AMOUNT_PAID].
        /// </summary>
        public ComparisonOperator JOB_AmountPaid
        {
            get
            {
                // The stored query type is compared with SQLServerCE cast to int, so only an exact
                // match takes the mixed-case branch. Every other number, including values that
                // match no enum member, gets the upper-case underscore spelling.
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_AmountPaid]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_AMOUNT_PAID]";

                // A fresh ComparisonOperator is created on every read and handed this same builder
                // instance, so the builder it holds already ends with the column name just
                // appended; nothing is cached between reads.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter ignores its value. Assigning to this or any other column property leaves
            // the builder untouched, so only reads put text into the SQL.
            set { }
        }

        /// <summary>
        /// On SQL Server CE the _REF suffix is kept as written. Otherwise only the Camera part
        /// changes case, which gives [JOB_CAMERA_REF].
        /// </summary>
        public ComparisonOperator JOB_Camera_REF
        {
            get
            {
                // Both literals use square brackets, so the name is quoted the same way whichever
                // branch is taken; only the letters inside differ.
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Camera_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_CAMERA_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Single-word name, so the two spellings differ only in letter case: [JOB_Condition]
        /// versus [JOB_CONDITION].
        /// </summary>
        public ComparisonOperator JOB_Condition
        {
            get
            {
                // The branch is decided again on each read. A builder whose query type is switched
                // part way through ends up with both spellings mixed in one string.
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Condition]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_CONDITION]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// ContractNumber splits at the capital N, so builders other than CE get
        /// [JOB_CONTRACT_NUMBER].
        /// </summary>
        public ComparisonOperator JOB_ContractNumber
        {
            get
            {
                // The leading space in both literals keeps the name apart from the text already in
                // the builder. Reading two properties in a row gives " [A] [B]", with nothing
                // between them unless something else is appended in between.
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_ContractNumber]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_CONTRACT_NUMBER]";

                // Throwing away the returned operator does not undo the append. The column text
                // stays in m_sqlString whether or not the caller uses the result.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The non-CE spelling is [JOB_COST_UNIT]. If m_sqlString is still null, the += yields just
        /// " [JOB_COST_UNIT]", because C# string concatenation treats null as empty.
        /// </summary>
        public ComparisonOperator JOB_CostUnit
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_CostUnit]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_COST_UNIT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Date is one word, so both forms keep a single segment after JOB_: [JOB_Date] and
        /// [JOB_DATE].
        /// </summary>
        public ComparisonOperator JOB_Date
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Date]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DATE]";

                // Nothing detects repeats: reading JOB_Date twice appends [JOB_Date] twice.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// DatePaid becomes DATE_PAID. This and JOB_Date append different columns, even though one
        /// name begins with the other.
        /// </summary>
        public ComparisonOperator JOB_DatePaid
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DatePaid]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DATE_PAID]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// DefGridSystem has three capitals and becomes DEF_GRID_SYSTEM, with one underscore at
        /// each word boundary.
        /// </summary>
        public ComparisonOperator JOB_DefGridSystem
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefGridSystem]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_GRID_SYSTEM]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Abbreviations are kept as they are, not expanded: DefInspName maps to DEF_INSP_NAME.
        /// </summary>
        public ComparisonOperator JOB_DefInspName
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefInspName]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_INSP_NAME]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The nine Def...Cat/Tpl/Var_REF properties starting here share one pattern. Each capital
        /// in the middle part starts a new upper-case word and _REF stays last, so
        /// DefLateralCat_REF becomes DEF_LATERAL_CAT_REF.
        /// </summary>
        public ComparisonOperator JOB_DefLateralCat_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefLateralCat_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_LATERAL_CAT_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same as the previous property with Tpl in place of Cat: [JOB_DEF_LATERAL_TPL_REF]
        /// outside CE.
        /// </summary>
        public ComparisonOperator JOB_DefLateralTpl_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefLateralTpl_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_LATERAL_TPL_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE this appends [JOB_DEF_LATERAL_VAR_REF]. The three Lateral properties differ
        /// only in the segment before _REF.
        /// </summary>
        public ComparisonOperator JOB_DefLateralVar_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefLateralVar_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_LATERAL_VAR_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Node form of the Cat/Tpl/Var group. Outside CE the text is [JOB_DEF_NODE_CAT_REF].
        /// </summary>
        public ComparisonOperator JOB_DefNodeCat_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefNodeCat_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_NODE_CAT_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends [JOB_DefNodeTpl_REF] for a CE builder and [JOB_DEF_NODE_TPL_REF] for any other.
        /// </summary>
        public ComparisonOperator JOB_DefNodeTpl_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefNodeTpl_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_NODE_TPL_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Last of the Node trio, [JOB_DEF_NODE_VAR_REF] outside CE. As with the others, the
        /// returned operator is new and the empty setter drops any assigned value.
        /// </summary>
        public ComparisonOperator JOB_DefNodeVar_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefNodeVar_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_NODE_VAR_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Section form of the group: DefSectionCat_REF becomes DEF_SECTION_CAT_REF outside CE.
        /// </summary>
        public ComparisonOperator JOB_DefSectionCat_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefSectionCat_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_SECTION_CAT_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_DEF_SECTION_TPL_REF]. The spelling follows the builder's
        /// query type at the moment of the read, not at construction.
        /// </summary>
        public ComparisonOperator JOB_DefSectionTpl_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefSectionTpl_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_SECTION_TPL_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Last of the nine Def..._REF properties (three Lateral, three Node, three Section).
        /// Outside CE the text is [JOB_DEF_SECTION_VAR_REF].
        /// </summary>
        public ComparisonOperator JOB_DefSectionVar_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefSectionVar_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_SECTION_VAR_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// DefStandard maps to DEF_STANDARD. Unlike the group above, it has no _REF suffix.
        /// </summary>
        public ComparisonOperator JOB_DefStandard
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefStandard]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_STANDARD]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// DefTestType splits into three words: [JOB_DEF_TEST_TYPE].
        /// </summary>
        public ComparisonOperator JOB_DefTestType
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefTestType]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_TEST_TYPE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends [JOB_DefUnit] or [JOB_DEF_UNIT]. This is a different column from JOB_CostUnit,
        /// despite the shared word Unit.
        /// </summary>
        public ComparisonOperator JOB_DefUnit
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DefUnit]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEF_UNIT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Only the bracketed name is appended here, with no operator or value. The non-CE form is
        /// [JOB_DELETED].
        /// </summary>
        public ComparisonOperator JOB_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Deleted]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DELETED]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Single-word name, so the spellings are [JOB_Demand] and [JOB_DEMAND].
        /// </summary>
        public ComparisonOperator JOB_Demand
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Demand]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEMAND]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// DemandDate becomes DEMAND_DATE. Reading JOB_Demand and then this property appends two
        /// separate bracketed names, not one joined name.
        /// </summary>
        public ComparisonOperator JOB_DemandDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DemandDate]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DEMAND_DATE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The non-CE form is [JOB_DESCRIPTION]. Like every getter here it changes the builder, so
        /// reading it only to look at the returned object still adds text, and so does a debugger
        /// that evaluates the property.
        /// </summary>
        public ComparisonOperator JOB_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Description]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DESCRIPTION]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// In the non-CE spelling a digit counts as its own word: Discount1Amount becomes
        /// DISCOUNT_1_AMOUNT, with an underscore on each side of the 1.
        /// </summary>
        public ComparisonOperator JOB_Discount1Amount
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount1Amount]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_1_AMOUNT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Discount1Code maps to DISCOUNT_1_CODE outside CE, with the same digit rule as the amount
        /// column.
        /// </summary>
        public ComparisonOperator JOB_Discount1Code
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount1Code]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_1_CODE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_DISCOUNT_1_RATE].
        /// </summary>
        public ComparisonOperator JOB_Discount1Rate
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount1Rate]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_1_RATE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Here Ref is a word inside the Pascal-case name rather than a _REF suffix, yet the non-CE
        /// spelling still ends in _REF: DISCOUNT_1_REF.
        /// </summary>
        public ComparisonOperator JOB_Discount1Ref
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount1Ref]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_1_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Last of the five Discount1 columns (Amount, Code, Rate, Ref, Text). Outside CE the text
        /// is [JOB_DISCOUNT_1_TEXT].
        /// </summary>
        public ComparisonOperator JOB_Discount1Text
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount1Text]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_1_TEXT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The Discount2 block repeats the Discount1 pattern with 2 as the digit segment, giving
        /// [JOB_DISCOUNT_2_AMOUNT].
        /// </summary>
        public ComparisonOperator JOB_Discount2Amount
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount2Amount]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_2_AMOUNT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// [JOB_Discount2Code] on CE, [JOB_DISCOUNT_2_CODE] otherwise.
        /// </summary>
        public ComparisonOperator JOB_Discount2Code
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount2Code]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_2_CODE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_DISCOUNT_2_RATE].
        /// </summary>
        public ComparisonOperator JOB_Discount2Rate
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount2Rate]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_2_RATE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// As with Discount1Ref, the embedded Ref becomes the word REF: [JOB_DISCOUNT_2_REF].
        /// </summary>
        public ComparisonOperator JOB_Discount2Ref
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount2Ref]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_2_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// [JOB_DISCOUNT_2_TEXT] outside CE. The digit is a fixed part of the column name, not an
        /// index the caller can pass in.
        /// </summary>
        public ComparisonOperator JOB_Discount2Text
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount2Text]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_2_TEXT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Discount3 block, with the same five-column layout. Outside CE the text is
        /// [JOB_DISCOUNT_3_AMOUNT].
        /// </summary>
        public ComparisonOperator JOB_Discount3Amount
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount3Amount]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_3_AMOUNT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_DISCOUNT_3_CODE].
        /// </summary>
        public ComparisonOperator JOB_Discount3Code
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount3Code]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_3_CODE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_DISCOUNT_3_RATE].
        /// </summary>
        public ComparisonOperator JOB_Discount3Rate
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount3Rate]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_3_RATE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// [JOB_Discount3Ref] on CE, [JOB_DISCOUNT_3_REF] otherwise.
        /// </summary>
        public ComparisonOperator JOB_Discount3Ref
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount3Ref]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_3_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Closes the fifteen Discount properties (three digits times five suffixes). Outside CE
        /// the text is [JOB_DISCOUNT_3_TEXT].
        /// </summary>
        public ComparisonOperator JOB_Discount3Text
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Discount3Text]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISCOUNT_3_TEXT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// DisposalMemo becomes DISPOSAL_MEMO.
        /// </summary>
        public ComparisonOperator JOB_DisposalMemo
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DisposalMemo]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISPOSAL_MEMO]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// No is kept as written, not expanded, so the non-CE text is [JOB_DISPOSAL_NO].
        /// </summary>
        public ComparisonOperator JOB_DisposalNo
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_DisposalNo]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_DISPOSAL_NO]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// EndDate becomes END_DATE. Date and time are separate columns here and in JOB_EndTime.
        /// </summary>
        public ComparisonOperator JOB_EndDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_EndDate]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_END_DATE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_END_TIME].
        /// </summary>
        public ComparisonOperator JOB_EndTime
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_EndTime]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_END_TIME]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// EnteredBy splits before By, giving [JOB_ENTERED_BY].
        /// </summary>
        public ComparisonOperator JOB_EnteredBy
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_EnteredBy]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_ENTERED_BY]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Equipment_REF only changes case: [JOB_EQUIPMENT_REF].
        /// </summary>
        public ComparisonOperator JOB_Equipment_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Equipment_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_EQUIPMENT_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Estim is kept abbreviated, so EstimHours becomes ESTIM_HOURS.
        /// </summary>
        public ComparisonOperator JOB_EstimHours
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_EstimHours]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_ESTIM_HOURS]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Three-word name, giving [JOB_ESTIM_INSP_LENGTH] outside CE.
        /// </summary>
        public ComparisonOperator JOB_EstimInspLength
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_EstimInspLength]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_ESTIM_INSP_LENGTH]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// [JOB_ESTIM_WATER] outside CE. JOB_GroundWater, further down, appends a different column.
        /// </summary>
        public ComparisonOperator JOB_EstimWater
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_EstimWater]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_ESTIM_WATER]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// ExecutionDate becomes EXECUTION_DATE.
        /// </summary>
        public ComparisonOperator JOB_ExecutionDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_ExecutionDate]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_EXECUTION_DATE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_EXECUTION_TIME]. Reading ExecutionDate and then
        /// ExecutionTime appends both names, separated only by a space.
        /// </summary>
        public ComparisonOperator JOB_ExecutionTime
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_ExecutionTime]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_EXECUTION_TIME]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_FOREIGN_REF].
        /// </summary>
        public ComparisonOperator JOB_Foreign_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Foreign_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_FOREIGN_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// GrossAmount becomes GROSS_AMOUNT.
        /// </summary>
        public ComparisonOperator JOB_GrossAmount
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_GrossAmount]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_GROSS_AMOUNT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_GROUND_WATER].
        /// </summary>
        public ComparisonOperator JOB_GroundWater
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_GroundWater]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_GROUND_WATER]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// HostDir_REF becomes HOST_DIR_REF, with Dir kept as written.
        /// </summary>
        public ComparisonOperator JOB_HostDir_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_HostDir_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_HOST_DIR_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// IncomeAccount maps to INCOME_ACCOUNT.
        /// </summary>
        public ComparisonOperator JOB_IncomeAccount
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_IncomeAccount]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_INCOME_ACCOUNT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Single-word name: [JOB_Invoice] or [JOB_INVOICE].
        /// </summary>
        public ComparisonOperator JOB_Invoice
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Invoice]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_INVOICE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// IsDefault splits after Is, giving [JOB_IS_DEFAULT].
        /// </summary>
        public ComparisonOperator JOB_IsDefault
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_IsDefault]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_IS_DEFAULT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Job_REF repeats the JOB prefix, so the non-CE text is [JOB_JOB_REF], with JOB twice.
        /// </summary>
        public ComparisonOperator JOB_Job_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Job_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_JOB_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// JobId becomes JOB_ID, so the non-CE column is [JOB_JOB_ID]. It differs from JOB_Job_REF
        /// only in the last word.
        /// </summary>
        public ComparisonOperator JOB_JobId
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_JobId]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_JOB_ID]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Single-word name: [JOB_Key] or [JOB_KEY], in the same bracket delimiters as every other
        /// column here.
        /// </summary>
        public ComparisonOperator JOB_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Key]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_KEY]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// LastExecution becomes LAST_EXECUTION.
        /// </summary>
        public ComparisonOperator JOB_LastExecution
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_LastExecution]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_LAST_EXECUTION]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Three words, giving [JOB_LAST_INVOICE_NUMBER] outside CE.
        /// </summary>
        public ComparisonOperator JOB_LastInvoiceNumber
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_LastInvoiceNumber]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_LAST_INVOICE_NUMBER]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_LOCATION_REF].
        /// </summary>
        public ComparisonOperator JOB_Location_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Location_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_LOCATION_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Single-word Memo. Other columns also end in Memo (DisposalMemo, ProcessingMemo,
        /// YourMemo), and each of them appends its own distinct name.
        /// </summary>
        public ComparisonOperator JOB_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Memo]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_MEMO]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// NetAmount becomes NET_AMOUNT.
        /// </summary>
        public ComparisonOperator JOB_NetAmount
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_NetAmount]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_NET_AMOUNT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Four words: NodeEntryZeroPoint becomes NODE_ENTRY_ZERO_POINT.
        /// </summary>
        public ComparisonOperator JOB_NodeEntryZeroPoint
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_NodeEntryZeroPoint]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_NODE_ENTRY_ZERO_POINT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Obs is kept abbreviated, giving [JOB_NODE_OBS_ZERO_POINT].
        /// </summary>
        public ComparisonOperator JOB_NodeObsZeroPoint
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_NodeObsZeroPoint]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_NODE_OBS_ZERO_POINT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// [JOB_Number] or [JOB_NUMBER].
        /// </summary>
        public ComparisonOperator JOB_Number
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Number]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_NUMBER]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_OBSERVER].
        /// </summary>
        public ComparisonOperator JOB_Observer
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Observer]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_OBSERVER]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Operator_REF becomes OPERATOR_REF. This column name has nothing to do with the
        /// ComparisonOperator the getter returns.
        /// </summary>
        public ComparisonOperator JOB_Operator_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Operator_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_OPERATOR_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// PK is already upper case, so both branches append the same text, [JOB_PK], and the query
        /// type has no effect on this property.
        /// </summary>
        public ComparisonOperator JOB_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_PK]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_PK]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// PlanData becomes PLAN_DATA.
        /// </summary>
        public ComparisonOperator JOB_PlanData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_PlanData]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_PLAN_DATA]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_POINT_REF].
        /// </summary>
        public ComparisonOperator JOB_Point_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Point_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_POINT_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_PROCESSING_MEMO].
        /// </summary>
        public ComparisonOperator JOB_ProcessingMemo
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_ProcessingMemo]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_PROCESSING_MEMO]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// ProcessingState maps to PROCESSING_STATE.
        /// </summary>
        public ComparisonOperator JOB_ProcessingState
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_ProcessingState]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_PROCESSING_STATE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_PROTECTION_AREA].
        /// </summary>
        public ComparisonOperator JOB_ProtectionArea
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_ProtectionArea]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_PROTECTION_AREA]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// [JOB_Purpose] or [JOB_PURPOSE].
        /// </summary>
        public ComparisonOperator JOB_Purpose
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Purpose]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_PURPOSE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// RootPath becomes ROOT_PATH. Only the column name is appended, never a path value.
        /// </summary>
        public ComparisonOperator JOB_RootPath
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_RootPath]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_ROOT_PATH]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// SortOrder becomes SORT_ORDER. This appends a column name like the others, not an ORDER
        /// BY clause.
        /// </summary>
        public ComparisonOperator JOB_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_SortOrder]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_SORT_ORDER]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_SUBSCRIPTION_PERIOD].
        /// </summary>
        public ComparisonOperator JOB_SubscriptionPeriod
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_SubscriptionPeriod]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_SUBSCRIPTION_PERIOD]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// SysData maps to SYS_DATA, keeping Sys abbreviated, while JOB_SystemName below spells out
        /// System and becomes SYSTEM_NAME.
        /// </summary>
        public ComparisonOperator JOB_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_SysData]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_SYS_DATA]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_SYSTEM_NAME].
        /// </summary>
        public ComparisonOperator JOB_SystemName
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_SystemName]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_SYSTEM_NAME]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// TechAsst_REF becomes TECH_ASST_REF.
        /// </summary>
        public ComparisonOperator JOB_TechAsst_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TechAsst_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TECH_ASST_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Both spellings keep the name exactly as in the property: TermsOfPaymant2Rate on CE and
        /// TERMS_OF_PAYMANT_2_RATE otherwise, where Of and the digit each become their own word.
        /// </summary>
        public ComparisonOperator JOB_TermsOfPaymant2Rate
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TermsOfPaymant2Rate]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TERMS_OF_PAYMANT_2_RATE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// TermsOfPayment1Amount becomes TERMS_OF_PAYMENT_1_AMOUNT, with a word break before Of,
        /// Payment and Amount and underscores around the digit.
        /// </summary>
        public ComparisonOperator JOB_TermsOfPayment1Amount
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TermsOfPayment1Amount]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TERMS_OF_PAYMENT_1_AMOUNT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_TERMS_OF_PAYMENT_1_DAYS].
        /// </summary>
        public ComparisonOperator JOB_TermsOfPayment1Days
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TermsOfPayment1Days]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TERMS_OF_PAYMENT_1_DAYS]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_TERMS_OF_PAYMENT_1_RATE].
        /// </summary>
        public ComparisonOperator JOB_TermsOfPayment1Rate
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TermsOfPayment1Rate]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TERMS_OF_PAYMENT_1_RATE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_TERMS_OF_PAYMENT_1_TEXT].
        /// </summary>
        public ComparisonOperator JOB_TermsOfPayment1Text
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TermsOfPayment1Text]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TERMS_OF_PAYMENT_1_TEXT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Second terms block, [JOB_TERMS_OF_PAYMENT_2_AMOUNT] outside CE.
        /// </summary>
        public ComparisonOperator JOB_TermsOfPayment2Amount
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TermsOfPayment2Amount]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TERMS_OF_PAYMENT_2_AMOUNT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_TERMS_OF_PAYMENT_2_DAYS].
        /// </summary>
        public ComparisonOperator JOB_TermsOfPayment2Days
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TermsOfPayment2Days]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TERMS_OF_PAYMENT_2_DAYS]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_TERMS_OF_PAYMENT_2_TEXT].
        /// </summary>
        public ComparisonOperator JOB_TermsOfPayment2Text
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TermsOfPayment2Text]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TERMS_OF_PAYMENT_2_TEXT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Third terms block, [JOB_TERMS_OF_PAYMENT_3_AMOUNT] outside CE.
        /// </summary>
        public ComparisonOperator JOB_TermsOfPayment3Amount
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TermsOfPayment3Amount]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TERMS_OF_PAYMENT_3_AMOUNT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_TERMS_OF_PAYMENT_3_DAYS].
        /// </summary>
        public ComparisonOperator JOB_TermsOfPayment3Days
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TermsOfPayment3Days]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TERMS_OF_PAYMENT_3_DAYS]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_TERMS_OF_PAYMENT_3_RATE].
        /// </summary>
        public ComparisonOperator JOB_TermsOfPayment3Rate
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TermsOfPayment3Rate]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TERMS_OF_PAYMENT_3_RATE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_TERMS_OF_PAYMENT_3_TEXT].
        /// </summary>
        public ComparisonOperator JOB_TermsOfPayment3Text
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TermsOfPayment3Text]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TERMS_OF_PAYMENT_3_TEXT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// TimeStamp is treated as two words, giving TIME_STAMP.
        /// </summary>
        public ComparisonOperator JOB_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TIME_STAMP]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// [JOB_Type] or [JOB_TYPE].
        /// </summary>
        public ComparisonOperator JOB_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Type]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_TYPE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// ValidVariant_REF becomes VALID_VARIANT_REF.
        /// </summary>
        public ComparisonOperator JOB_ValidVariant_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_ValidVariant_REF]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_VALID_VARIANT_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// VAT stays together as one word, so VATAmount becomes VAT_AMOUNT rather than splitting at
        /// every capital.
        /// </summary>
        public ComparisonOperator JOB_VATAmount
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_VATAmount]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_VAT_AMOUNT]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_VAT_INCLUDED].
        /// </summary>
        public ComparisonOperator JOB_VATIncluded
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_VATIncluded]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_VAT_INCLUDED]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_VAT_RATE].
        /// </summary>
        public ComparisonOperator JOB_VATRate
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_VATRate]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_VAT_RATE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// [JOB_Version] or [JOB_VERSION].
        /// </summary>
        public ComparisonOperator JOB_Version
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Version]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_VERSION]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_WARRANTY].
        /// </summary>
        public ComparisonOperator JOB_Warranty
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_Warranty]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_WARRANTY]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// YourMemo becomes YOUR_MEMO.
        /// </summary>
        public ComparisonOperator JOB_YourMemo
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_YourMemo]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_YOUR_MEMO]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_YOUR_REFERENCE]. Reference is written out in full here,
        /// while the _REF columns use the short form.
        /// </summary>
        public ComparisonOperator JOB_YourReference
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_YourReference]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_YOUR_REFERENCE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [JOB_YOUR_SIGN].
        /// </summary>
        public ComparisonOperator JOB_YourSign
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [JOB_YourSign]";
                else
                    m_queryBuilder.m_sqlString += " [JOB_YOUR_SIGN]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// From here on the names begin with V_JOB_ instead of JOB_. The prefix passes through
        /// unchanged and only the rest is upper-cased, so V_JOB_Clean becomes V_JOB_CLEAN.
        /// </summary>
        public ComparisonOperator V_JOB_Clean
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [V_JOB_Clean]";
                else
                    m_queryBuilder.m_sqlString += " [V_JOB_CLEAN]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [V_JOB_COMPLETE].
        /// </summary>
        public ComparisonOperator V_JOB_Complete
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [V_JOB_Complete]";
                else
                    m_queryBuilder.m_sqlString += " [V_JOB_COMPLETE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [V_JOB_FIXATION].
        /// </summary>
        public ComparisonOperator V_JOB_Fixation
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [V_JOB_Fixation]";
                else
                    m_queryBuilder.m_sqlString += " [V_JOB_FIXATION]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [V_JOB_FLUSH].
        /// </summary>
        public ComparisonOperator V_JOB_Flush
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [V_JOB_Flush]";
                else
                    m_queryBuilder.m_sqlString += " [V_JOB_FLUSH]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// IsSubscription splits after Is, giving [V_JOB_IS_SUBSCRIPTION].
        /// </summary>
        public ComparisonOperator V_JOB_IsSubscription
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [V_JOB_IsSubscription]";
                else
                    m_queryBuilder.m_sqlString += " [V_JOB_IS_SUBSCRIPTION]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [V_JOB_REHAB].
        /// </summary>
        public ComparisonOperator V_JOB_Rehab
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [V_JOB_Rehab]";
                else
                    m_queryBuilder.m_sqlString += " [V_JOB_REHAB]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// SeparateInvoice becomes SEPARATE_INVOICE after the V_JOB_ prefix.
        /// </summary>
        public ComparisonOperator V_JOB_SeparateInvoice
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [V_JOB_SeparateInvoice]";
                else
                    m_queryBuilder.m_sqlString += " [V_JOB_SEPARATE_INVOICE]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Outside CE the text is [V_JOB_SUCTION].
        /// </summary>
        public ComparisonOperator V_JOB_Suction
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [V_JOB_Suction]";
                else
                    m_queryBuilder.m_sqlString += " [V_JOB_SUCTION]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Last column property. Like all the others, it appends one bracketed name, [V_JOB_Verify]
        /// or [V_JOB_VERIFY], and returns a fresh ComparisonOperator, and its setter discards any
        /// value.
        /// </summary>
        public ComparisonOperator V_JOB_Verify
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryTypeEnum.EnumType.SQLServerCE)
                    m_queryBuilder.m_sqlString += " [V_JOB_Verify]";
                else
                    m_queryBuilder.m_sqlString += " [V_JOB_VERIFY]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        #endregion
    }
}
