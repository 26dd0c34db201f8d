/*
 * Turns C# property reads into SQL text for the property table. Each getter appends one column
 * name to the shared QueryBuilder's m_sqlString and returns a new ComparisonOperator built over
 * that same builder. Under a SELECT query the name is qualified with the Q_PROP. prefix; under any
 * other query type it is left bare. No spaces, commas or operators are added here, so what
 * surrounds a name comes from text already in the builder and from whatever is appended after the
 * getter returns. Because reading a getter writes, the order of reads fixes the order of names in
 * the SQL, and each read adds text again.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// QPROPERTY contains methods and properties to create a query on the property table.
    /// </summary>
    public class QPROPERTY
    {
        /// <summary>
        /// The constructor assigns null to this field, so QueryBuilder must be a reference type.
        /// Text appended through this field therefore shows up in the caller's own builder, not in
        /// a copy.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Initializes QPROPERTY object at once with a QueryBuilder instance given as parameter.
        /// </summary>
        /// <param name="qb">The query builder the column names are appended to.</param>
        public QPROPERTY(QueryBuilder qb)
        {
            m_queryBuilder = null;
            // There is no null check. A null qb is stored as is, and the first getter read then
            // throws a NullReferenceException when it reaches m_queryType.
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// With m_sqlString ending in "WHERE " under SELECT, a read leaves "WHERE
        /// Q_PROP.ACCESSIBILITY". Under any other type it leaves "WHERE ACCESSIBILITY".
        /// </summary>
        public ComparisonOperator PROP_Accessibility
        {
            get
            {
                // The query type is checked on every read, not once in the constructor. Changing
                // m_queryType on the builder between reads changes the form of every later name.
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.ACCESSIBILITY";
                else
                    m_queryBuilder.m_sqlString += "ACCESSIBILITY";

                // The name is appended before this operator is constructed, so the operator starts
                // from a builder that already ends in the column name. A new instance is created
                // on each read.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Address1 to Address4 are separate columns. Reading two of them in a row with nothing in
        /// between gives joined text such as "Q_PROP.ADDRESS1Q_PROP.ADDRESS2", because no separator
        /// is inserted.
        /// </summary>
        public ComparisonOperator PROP_Address1
        {
            get
            {
                // Every query type other than SELECT falls to the else branch and gets the
                // unqualified ADDRESS1.
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.ADDRESS1";
                else
                    m_queryBuilder.m_sqlString += "ADDRESS1";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Reading this twice, even only to look at its value, appends ADDRESS2 twice, because the
        /// getter writes on every evaluation.
        /// </summary>
        public ComparisonOperator PROP_Address2
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.ADDRESS2";
                else
                    m_queryBuilder.m_sqlString += "ADDRESS2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The SQL text comes only from the string literals below. Renaming the property changes
        /// nothing in the generated query, while editing a literal does.
        /// </summary>
        public ComparisonOperator PROP_Address3
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.ADDRESS3";
                else
                    m_queryBuilder.m_sqlString += "ADDRESS3";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Under SELECT this appends "Q_PROP.ADDRESS4", which is 15 characters: 7 for the prefix
        /// and 8 for the name. Otherwise it appends only the 8-character "ADDRESS4".
        /// </summary>
        public ComparisonOperator PROP_Address4
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.ADDRESS4";
                else
                    m_queryBuilder.m_sqlString += "ADDRESS4";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// This appends ADDRESSKEY. The caller's reference to the builder and the returned operator
        /// both point to the same instance, so both see the new text.
        /// </summary>
        public ComparisonOperator PROP_AddressKey
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.ADDRESSKEY";
                else
                    m_queryBuilder.m_sqlString += "ADDRESSKEY";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The qualified form Q_PROP.CADASTRENUMBER is produced only when m_queryType equals SELECT
        /// exactly.
        /// </summary>
        public ComparisonOperator PROP_CadastreNumber
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.CADASTRENUMBER";
                else
                    m_queryBuilder.m_sqlString += "CADASTRENUMBER";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// CITYKEY is appended right after whatever m_sqlString currently ends with. A builder
        /// ending in "AND" with no trailing space would give "ANDQ_PROP.CITYKEY" under SELECT.
        /// </summary>
        public ComparisonOperator PROP_CityKey
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.CITYKEY";
                else
                    m_queryBuilder.m_sqlString += "CITYKEY";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Only the column name is written here. Any value to compare CITYNAME against is added
        /// later through the returned operator or the builder.
        /// </summary>
        public ComparisonOperator PROP_CityName
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.CITYNAME";
                else
                    m_queryBuilder.m_sqlString += "CITYNAME";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// COUNTRYKEY and CITYKEY follow the same two-branch rule, differing only in the literal
        /// they append.
        /// </summary>
        public ComparisonOperator PROP_CountryKey
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.COUNTRYKEY";
                else
                    m_queryBuilder.m_sqlString += "COUNTRYKEY";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// With SELECT and an empty m_sqlString, a read leaves exactly "Q_PROP.COUNTRYNAME".
        /// </summary>
        public ComparisonOperator PROP_CountryName
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.COUNTRYNAME";
                else
                    m_queryBuilder.m_sqlString += "COUNTRYNAME";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// This appends DATESENDLETTER. The getter adds no formatting of any kind, whatever type
        /// the column holds.
        /// </summary>
        public ComparisonOperator PROP_DateSendLetter
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.DATESENDLETTER";
                else
                    m_queryBuilder.m_sqlString += "DATESENDLETTER";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The DELETED column is treated like every other column here. No filter is added
        /// automatically; the caller has to write any condition on it explicitly.
        /// </summary>
        public ComparisonOperator PROP_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.DELETED";
                else
                    m_queryBuilder.m_sqlString += "DELETED";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Each read builds a fresh string with +=. Strings are immutable, so m_sqlString is
        /// replaced by a longer instance rather than changed in place.
        /// </summary>
        public ComparisonOperator PROP_Discount
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.DISCOUNT";
                else
                    m_queryBuilder.m_sqlString += "DISCOUNT";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Outside SELECT this appends the bare DISPLAY, with no prefix that could tie it to this
        /// table.
        /// </summary>
        public ComparisonOperator PROP_Display
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.DISPLAY";
                else
                    m_queryBuilder.m_sqlString += "DISPLAY";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// PROP_Key appends KEY and PROP_PK appends PK. These are two different literals and
        /// produce two different column names.
        /// </summary>
        public ComparisonOperator PROP_Key
        {
            get
            {
                // Under SELECT this yields "Q_PROP.KEY"; otherwise only "KEY" is appended.
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.KEY";
                else
                    m_queryBuilder.m_sqlString += "KEY";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// LOGOFILE and LOGOIMAGE are separate columns. Each getter appends only its own literal.
        /// </summary>
        public ComparisonOperator PROP_LogoFile
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.LOGOFILE";
                else
                    m_queryBuilder.m_sqlString += "LOGOFILE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The choice between prefixed and bare name depends only on m_queryType. No other builder
        /// state is consulted.
        /// </summary>
        public ComparisonOperator PROP_LogoImage
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.LOGOIMAGE";
                else
                    m_queryBuilder.m_sqlString += "LOGOIMAGE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// With m_sqlString ending in "WHERE " and a non-SELECT type, a read leaves "WHERE MAP".
        /// </summary>
        public ComparisonOperator PROP_Map
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.MAP";
                else
                    m_queryBuilder.m_sqlString += "MAP";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// MEMO1, MEMO2 and MEMO3 each map to exactly one literal, whose digit matches the property
        /// name.
        /// </summary>
        public ComparisonOperator PROP_Memo1
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.MEMO1";
                else
                    m_queryBuilder.m_sqlString += "MEMO1";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Reading this property inside a loop appends MEMO2 once per iteration.
        /// </summary>
        public ComparisonOperator PROP_Memo2
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.MEMO2";
                else
                    m_queryBuilder.m_sqlString += "MEMO2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Under SELECT this appends 12 characters, "Q_PROP.MEMO3". Otherwise it appends 5,
        /// "MEMO3".
        /// </summary>
        public ComparisonOperator PROP_Memo3
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.MEMO3";
                else
                    m_queryBuilder.m_sqlString += "MEMO3";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// This appends MEMODISPO, written as one word in the SQL even though the property name is
        /// mixed case.
        /// </summary>
        public ComparisonOperator PROP_MemoDispo
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.MEMODISPO";
                else
                    m_queryBuilder.m_sqlString += "MEMODISPO";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// MEMOEXT and MEMOINT are distinct columns. Swapping these two literals would quietly
        /// query the other column.
        /// </summary>
        public ComparisonOperator PROP_MemoExt
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.MEMOEXT";
                else
                    m_queryBuilder.m_sqlString += "MEMOEXT";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The appended name for PROP_MemoInt is MEMOINT.
        /// </summary>
        public ComparisonOperator PROP_MemoInt
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.MEMOINT";
                else
                    m_queryBuilder.m_sqlString += "MEMOINT";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// NAME1 to NAME4 follow the Address1 to Address4 pattern: one numbered column per
        /// property.
        /// </summary>
        public ComparisonOperator PROP_Name1
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.NAME1";
                else
                    m_queryBuilder.m_sqlString += "NAME1";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Nothing here checks what the builder already contains. Calling this when a name is not
        /// expected still appends NAME2.
        /// </summary>
        public ComparisonOperator PROP_Name2
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.NAME2";
                else
                    m_queryBuilder.m_sqlString += "NAME2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Under SELECT a read appends "Q_PROP.NAME3".
        /// </summary>
        public ComparisonOperator PROP_Name3
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.NAME3";
                else
                    m_queryBuilder.m_sqlString += "NAME3";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The returned ComparisonOperator is discarded if the caller only wants the side effect.
        /// The column name has been appended either way.
        /// </summary>
        public ComparisonOperator PROP_Name4
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.NAME4";
                else
                    m_queryBuilder.m_sqlString += "NAME4";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// This appends NOOFFLOORS. Any numeric comparison on it is expressed after this point,
        /// through the returned operator.
        /// </summary>
        public ComparisonOperator PROP_NoOfFloors
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.NOOFFLOORS";
                else
                    m_queryBuilder.m_sqlString += "NOOFFLOORS";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// With an empty m_sqlString and SELECT, a read leaves "Q_PROP.NOOFTENANTS".
        /// </summary>
        public ComparisonOperator PROP_NoOfTenants
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.NOOFTENANTS";
                else
                    m_queryBuilder.m_sqlString += "NOOFTENANTS";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// OBJECTDESCRIPTION, OBJECTNUMBER and OBJECTTYPE are three separate literals. Reading them
        /// in sequence appends all three in that order.
        /// </summary>
        public ComparisonOperator PROP_ObjectDescription
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.OBJECTDESCRIPTION";
                else
                    m_queryBuilder.m_sqlString += "OBJECTDESCRIPTION";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// This appends OBJECTNUMBER; under SELECT the prefixed form Q_PROP.OBJECTNUMBER.
        /// </summary>
        public ComparisonOperator PROP_ObjectNumber
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.OBJECTNUMBER";
                else
                    m_queryBuilder.m_sqlString += "OBJECTNUMBER";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// OBJECTTYPE is a different column from TYPE, which PROP_Type appends.
        /// </summary>
        public ComparisonOperator PROP_ObjectType
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.OBJECTTYPE";
                else
                    m_queryBuilder.m_sqlString += "OBJECTTYPE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Under SELECT this appends "Q_PROP.PK", 9 characters. Otherwise it appends "PK", 2
        /// characters.
        /// </summary>
        public ComparisonOperator PROP_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.PK";
                else
                    m_queryBuilder.m_sqlString += "PK";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// This appends PLANEXISTS. How the stored value is represented is left to whatever follows
        /// in the query.
        /// </summary>
        public ComparisonOperator PROP_PlanExists
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.PLANEXISTS";
                else
                    m_queryBuilder.m_sqlString += "PLANEXISTS";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The property is spelled POBox, but the literal is the all-capitals POBOX.
        /// </summary>
        public ComparisonOperator PROP_POBox
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.POBOX";
                else
                    m_queryBuilder.m_sqlString += "POBOX";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// This appends PROPERTY_REF, keeping the underscore from the property name.
        /// </summary>
        public ComparisonOperator PROP_Property_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.PROPERTY_REF";
                else
                    m_queryBuilder.m_sqlString += "PROPERTY_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Two reads in a row with no text between them give "RESPONSIBLERESPONSIBLE" outside
        /// SELECT.
        /// </summary>
        public ComparisonOperator PROP_Responsible
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.RESPONSIBLE";
                else
                    m_queryBuilder.m_sqlString += "RESPONSIBLE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// This appends SECURED, using the same branch rule as every getter in this class.
        /// </summary>
        public ComparisonOperator PROP_Secured
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.SECURED";
                else
                    m_queryBuilder.m_sqlString += "SECURED";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// SENDLETTER, SENDSTATE and DATESENDLETTER are three separate columns with their own
        /// getters.
        /// </summary>
        public ComparisonOperator PROP_SendLetter
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.SENDLETTER";
                else
                    m_queryBuilder.m_sqlString += "SENDLETTER";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Under SELECT a read appends "Q_PROP.SENDSTATE".
        /// </summary>
        public ComparisonOperator PROP_SendState
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.SENDSTATE";
                else
                    m_queryBuilder.m_sqlString += "SENDSTATE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Selecting SORTORDER as a condition column and ordering by it both go through this same
        /// getter, which only appends the name.
        /// </summary>
        public ComparisonOperator PROP_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.SORTORDER";
                else
                    m_queryBuilder.m_sqlString += "SORTORDER";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// This appends SYSDATA in the same way as the other columns.
        /// </summary>
        public ComparisonOperator PROP_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.SYSDATA";
                else
                    m_queryBuilder.m_sqlString += "SYSDATA";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The literal is TIMESTAMP, all capitals, whatever casing the property name uses.
        /// </summary>
        public ComparisonOperator PROP_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.TIMESTAMP";
                else
                    m_queryBuilder.m_sqlString += "TIMESTAMP";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// TYPE is appended with no prefix outside SELECT, so it is not tied to this table there.
        /// </summary>
        public ComparisonOperator PROP_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.TYPE";
                else
                    m_queryBuilder.m_sqlString += "TYPE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// This appends VVSNUMBER; under SELECT, Q_PROP.VVSNUMBER.
        /// </summary>
        public ComparisonOperator PROP_VVSNumber
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.VVSNUMBER";
                else
                    m_queryBuilder.m_sqlString += "VVSNUMBER";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// With m_sqlString ending in "WHERE " under SELECT, a read leaves "WHERE
        /// Q_PROP.WATERFLOW".
        /// </summary>
        public ComparisonOperator PROP_WaterFlow
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.WATERFLOW";
                else
                    m_queryBuilder.m_sqlString += "WATERFLOW";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// X_COORDINATE, Y_COORDINATE and Z_COORDINATE are three separate literals. Reading all
        /// three appends them in the order they are read.
        /// </summary>
        public ComparisonOperator PROP_X_Coordinate
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.X_COORDINATE";
                else
                    m_queryBuilder.m_sqlString += "X_COORDINATE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Under a non-SELECT type this appends the 12-character "Y_COORDINATE".
        /// </summary>
        public ComparisonOperator PROP_Y_Coordinate
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.Y_COORDINATE";
                else
                    m_queryBuilder.m_sqlString += "Y_COORDINATE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// This appends YEAROFCONSTRUCTION. The literal is 18 characters long, or 25 with the
        /// Q_PROP. prefix.
        /// </summary>
        public ComparisonOperator PROP_YearOfConstruction
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.YEAROFCONSTRUCTION";
                else
                    m_queryBuilder.m_sqlString += "YEAROFCONSTRUCTION";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The coordinate columns share no state beyond the builder's string. Each getter touches
        /// only m_sqlString, and reads m_queryType.
        /// </summary>
        public ComparisonOperator PROP_Z_Coordinate
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.Z_COORDINATE";
                else
                    m_queryBuilder.m_sqlString += "Z_COORDINATE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// This is the last getter in the class and follows the same rule: it appends ZIPCODE,
        /// prefixed with Q_PROP. only under SELECT.
        /// </summary>
        public ComparisonOperator PROP_ZIPCode
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.SELECT)
                    m_queryBuilder.m_sqlString += "Q_PROP.ZIPCODE";
                else
                    m_queryBuilder.m_sqlString += "ZIPCODE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
