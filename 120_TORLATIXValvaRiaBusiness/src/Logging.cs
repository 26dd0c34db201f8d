/*
 * Builds a query text through a fluent chain in which every wrapper holds the same QueryBuilder
 * and appends tokens to its m_sqlString. A QUSRVAR property appends a field token and returns a
 * ComparisonOperator. That object appends an operator token and formatted value(s), then returns a
 * LinkageOperator, which appends joining tokens and hands back the QueryBuilder for the next
 * QUSRVAR step. Select, Where and OrderBy differ only in the first argument they pass to
 * QueryBuilder, and Complete reads it back as m_queryType to decide how to close the text before
 * setting m_completed. The DateOnly and TimeOnly structs serve only as type tags for value
 * formatting.
 */
using System;
using System.Globalization;
using System.Security;
using System.Security.Cryptography;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Entry point for one field in a chain: each property getter writes to the shared builder, so
    /// merely reading a property changes the query text.
    /// </summary>
    public class QUSRVAR
    {
        /// <summary>
        /// Shared with every ComparisonOperator this class creates, so all steps of one chain
        /// append to the same m_sqlString.
        /// </summary>
        QueryBuilder m_queryBuilder = null;

        public QUSRVAR(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        public ComparisonOperator VAR_Deleted
        {
            get
            {
                // Only query type 2 (the type a Where passes) takes the first token; Select and
                // OrderBy builders both take the second. The same pattern repeats in every
                // property below.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "`";
                else
                    m_queryBuilder.m_sqlString += "s";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator VAR_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "t";
                else
                    m_queryBuilder.m_sqlString += "u";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator VAR_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "v";
                else
                    m_queryBuilder.m_sqlString += "w";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator VAR_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "x";
                else
                    m_queryBuilder.m_sqlString += "y";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator VAR_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "z";
                else
                    m_queryBuilder.m_sqlString += "{";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator VAR_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "|";
                else
                    m_queryBuilder.m_sqlString += "}";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator VAR_Template_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "~";
                else
                    m_queryBuilder.m_sqlString += "\u0080";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator VAR_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\u0081";
                else
                    m_queryBuilder.m_sqlString += "\u0082";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }

    /// <summary>
    /// Holds no data; EvaluateValue compares asType against typeof(DateOnly) to choose date-only
    /// formatting, so callers pass typeof(DateOnly) rather than an instance.
    /// </summary>
    public struct DateOnly
    {
        /// <summary>
        /// Hides object.GetType with `new`, so this body runs only when called on a variable typed
        /// as this struct; either way the result is this struct's type.
        /// </summary>
        public new Type GetType()
        {
            return typeof(DateOnly);
        }
    }

    /// <summary>
    /// Type tag like DateOnly; selecting it in EvaluateValue formats just the time part of the
    /// parsed value.
    /// </summary>
    public struct TimeOnly
    {
        public new Type GetType()
        {
            return typeof(TimeOnly);
        }
    }

    [System.ComponentModel.DefaultProperty("ToString")]
    public class Select : QueryBuilder
    {
        /// <summary>
        /// Passes 1 as the first base argument, where Where passes 2 and OrderBy 3; Complete takes
        /// its final branch for 1, stripping one trailing marker.
        /// </summary>
        public Select(DatabaseType databaseType, int sqlType)
            : base(1, databaseType, sqlType)
        {
            // Nothing
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }

    [System.ComponentModel.DefaultProperty("ToString")]
    public class Where : QueryBuilder
    {
        public Where(DatabaseType databaseType, int sqlType)
            : base(2, databaseType, sqlType)
        {
            // Opens the text with the same token LBracket appends, so the closing token Complete
            // adds for type 2 pairs with it.
            m_sqlString += "\u0083";
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }

    [System.ComponentModel.DefaultProperty("ToString")]
    public class OrderBy : QueryBuilder
    {
        public OrderBy(DatabaseType databaseType, int sqlType)
            : base(3, databaseType, sqlType)
        {
            // Nothing
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }

    /// <summary>
    /// Returned by each QUSRVAR property; appends the operator and value for that field, or
    /// ordering and alias tokens, and passes the same builder on.
    /// </summary>
    public class ComparisonOperator
    {
        QueryBuilder m_queryBuilder = null;

        public ComparisonOperator(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Ends a chain right after a field, with no operator. The type 2 and type 3 branches match
        /// those in LinkageOperator.Complete, so either object can finish a query.
        /// </summary>
        public QueryBuilder Complete()
        {
            // Trimming first means EndsWith below sees the last real character, not trailing
            // spaces such as the " " EvaluateValue returns on failure.
            m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString.Trim();
            if (m_queryBuilder.m_queryType == 3) // OderBy
            {
                // Removes exactly one trailing marker character; a second one in a row would stay.
                if (m_queryBuilder.m_sqlString.EndsWith("\u0084")) m_queryBuilder.m_sqlString =
                    m_queryBuilder.m_sqlString.Substring(0, m_queryBuilder.m_sqlString.Length - 1);
            }
            else if (m_queryBuilder.m_queryType == 2) // Where
            {
                // Closes the token the Where constructor opened.
                m_queryBuilder.m_sqlString += "˙";
            }
            else
            {
                if (m_queryBuilder.m_sqlString.EndsWith("\u0084")) m_queryBuilder.m_sqlString =
                    m_queryBuilder.m_sqlString.Substring(0, m_queryBuilder.m_sqlString.Length - 1);
            }
            // Set last, after the text is in its final form.
            m_queryBuilder.m_completed = true;
            return m_queryBuilder;
        }

        /// <summary>
        /// Turns a value into the text placed after an operator token. The type comes from asType
        /// when given, else from the value's runtime type. Any exception, such as a FormatException
        /// from Convert or Guid.Parse, is swallowed, and a null value is skipped; both yield " ".
        /// </summary>
        private string EvaluateValue(object value, Type asType)
        {
            try
            {
                if (value != null)
                {
                    Type p = asType == null ? value.GetType() : asType;

                    // Check if numeric
                    if (p.Equals(typeof(short)) || p.Equals(typeof(int)) || p.Equals(typeof(long)))
                    {
                        // Lets numeric strings be passed with an integer asType: "42" with
                        // typeof(int) becomes 42L and prints "42"; "4x" throws and falls through
                        // to " ".
                        if (value is string) value = Convert.ToInt64(value);
                        return value.ToString() ?? "";
                    }
                    else if (p.Equals(typeof(double)) || p.Equals(typeof(float)) || p.Equals(typeof(float)) || p.Equals(typeof(decimal)))
                    {
                        // Strings are parsed and printed with the invariant culture, so "3.5"
                        // stays "3.5" whatever the current culture. Non-string values use
                        // ToString, which follows the current culture.
                        if (value is string) return Convert.ToString(p.Equals(typeof(decimal)) ? (object)Convert.ToDecimal(value, CultureInfo.InvariantCulture) : Convert.ToDouble(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        return value.ToString() ?? "";
                    }
                    // Check if bool
                    else if (p.Equals(typeof(bool)) || p.Equals(typeof(bool)))
                    {
                        bool boolValue;
                        // TryParse's result is ignored; text other than "true"/"false" (any
                        // casing) leaves boolValue false, so "1" or "yes" is written as the false
                        // token.
                        bool.TryParse(value + "", out boolValue);
                        // m_sqlType 1 picks one token set. Every other value picks the second set,
                        // and the date branches below also pass m_databaseType to CoreLib.
                        if (m_queryBuilder.m_sqlType == 1)
                            return boolValue ? "\u0099" : "\u009a";
                        else
                            return boolValue ? "\u0014" : "\u009b";
                    }
                    // Check if datetime
                    else if (p.Equals(typeof(DateTime)))
                    {
                        DateTime dateValue;
                        // An unparsable value leaves dateValue at DateTime.MinValue rather than
                        // failing, so that date is what gets written.
                        DateTime.TryParse(value + "", out dateValue);
                        if (m_queryBuilder.m_sqlType == 1)
                            return "\u009c" + ValvaRiaBusiness.CoreLib.ToSqlDateTime(dateValue, 1) + "\u008a";
                        else
                            return "\u008a" + ValvaRiaBusiness.CoreLib.ToSqlDateTime(dateValue, (int)m_queryBuilder.m_databaseType) + "\u008a";
                    }
                    // Check if DateOnly
                    else if (p.Equals(typeof(DateOnly)))
                    {
                        DateTime dateValue;
                        DateTime.TryParse(value + "", out dateValue);
                        // Drops the time of day: "2020-01-02 13:45" becomes midnight of that date
                        // before formatting.
                        dateValue = dateValue.Date;
                        if (m_queryBuilder.m_sqlType == 1)
                            return "\u009c" + ValvaRiaBusiness.CoreLib.ToSqlDateTime(dateValue, 1) + "\u008a";
                        else
                            return "\u008a" + ValvaRiaBusiness.CoreLib.ToSqlDateTime(dateValue, (int)m_queryBuilder.m_databaseType) + "\u008a";
                    }
                    // Check if TimeOnly
                    else if (p.Equals(typeof(TimeOnly)))
                    {
                        DateTime dateValue;
                        DateTime.TryParse(value + "", out dateValue);
                        if (m_queryBuilder.m_sqlType == 1)
                            return "\u009d" + ValvaRiaBusiness.CoreLib.ToSqlTime(dateValue, 1) + "\u008a";
                        else
                            return "\u008a" + ValvaRiaBusiness.CoreLib.ToSqlTime(dateValue, (int)m_queryBuilder.m_databaseType) + "\u008a";
                    }
                    // Check if GUID
                    else if (p.Equals(typeof(Guid)))
                    {
                        // Guid.Parse throws on malformed text, which the catch turns into " ".
                        if (m_queryBuilder.m_sqlType == 1)
                            return "\u009e" + Guid.Parse(value + "") + "\u008a";
                        else
                            return "\u008a" + Guid.Parse(value + "") + "\u008a";
                    }
                    // Treat as string
                    else
                        return "\u009f" + (value + "").Replace("'", "''") + "\u008a";
                }
            }
            catch (Exception ) { }

            // Reached for null input or after any exception, leaving a blank where a value was
            // expected.
            return " ";
        }

        /// <summary>
        /// Appends an ordering token and returns the builder so another field can follow.
        /// </summary>
        public QueryBuilder Ascending
        {
            get
            {
                m_queryBuilder.m_sqlString += "¡";
                return m_queryBuilder;
            }
            set
            {
            }
        }

		public QueryBuilder Descending
        {
            get
            {
                m_queryBuilder.m_sqlString += "¢";
                return m_queryBuilder;
            }
            set
            {
            }
        }

		/// <summary>
		/// Each comparison appends operator token, value, closing token, and returns a
		/// LinkageOperator so the chain continues with AND, OR, brackets or Complete.
		/// </summary>
		public LinkageOperator Equals(object value, Type asType = null)
        {
            m_queryBuilder.m_sqlString += "£" + EvaluateValue(value, asType) + "˙";
            return new LinkageOperator(m_queryBuilder);
        }

		public LinkageOperator NotEquals(object value, Type asType = null)
        {
            m_queryBuilder.m_sqlString += "¤" + EvaluateValue(value, asType) + "˙";
            return new LinkageOperator(m_queryBuilder);
        }

		public LinkageOperator Less(object value, Type asType = null)
        {
            m_queryBuilder.m_sqlString += "¥" + EvaluateValue(value, asType) + "˙";
            return new LinkageOperator(m_queryBuilder);
        }

		public LinkageOperator Greather(object value, Type asType = null)
        {
            m_queryBuilder.m_sqlString += "¦" + EvaluateValue(value, asType) + "˙";
            return new LinkageOperator(m_queryBuilder);
        }

		public LinkageOperator LessOrEqual(object value, Type asType = null)
        {
            m_queryBuilder.m_sqlString += "§" + EvaluateValue(value, asType) + "˙";
            return new LinkageOperator(m_queryBuilder);
        }

		public LinkageOperator GreatherOrEqual(object value, Type asType = null)
        {
            m_queryBuilder.m_sqlString += "¨" + EvaluateValue(value, asType) + "˙";
            return new LinkageOperator(m_queryBuilder);
        }

		/// <summary>
		/// Both bounds are formatted with the same asType and separated by the token AND also uses.
		/// </summary>
		public LinkageOperator Between(object value1, object value2, Type asType = null)
        {
            m_queryBuilder.m_sqlString += "©" + EvaluateValue(value1, asType) + "ª" + EvaluateValue(value2, asType) + "˙";
            return new LinkageOperator(m_queryBuilder);
        }

		/// <summary>
		/// Each formatted item gets " ," appended, and the last two characters are cut off: items 1
		/// and 2 give "1 ,2 ," and then "1 ,2". An empty array leaves list empty, so Substring(0,
		/// -2) throws ArgumentOutOfRangeException, and a null array throws on the foreach. Neither
		/// is caught here.
		/// </summary>
		public LinkageOperator In(object[] values, Type asType = null)
        {
            m_queryBuilder.m_sqlString += "«";
            string list = "";
            foreach (object item in values)
                list += EvaluateValue(item, asType) + " ,";

            m_queryBuilder.m_sqlString += list.Substring(0, list.Length - 2);
            m_queryBuilder.m_sqlString += "˙";
            return new LinkageOperator(m_queryBuilder);
        }

		/// <summary>
		/// Values go through EvaluateValue like any string, so single quotes are doubled ("O'Brien"
		/// becomes "O''Brien") but other characters pass unchanged. The Like token is the same one
		/// LinkageOperator.NOT appends.
		/// </summary>
		public LinkageOperator Like(object value, Type asType = null)
        {
            m_queryBuilder.m_sqlString += "¬" + EvaluateValue(value, asType) + "˙";
            return new LinkageOperator(m_queryBuilder);
        }

		public LinkageOperator NotLike(object value, Type asType = null)
        {
            m_queryBuilder.m_sqlString += "­" + EvaluateValue(value, asType) + "˙";
            return new LinkageOperator(m_queryBuilder);
        }

        /// <summary>
        /// Takes no value, so no closing token follows, unlike the comparisons above.
        /// </summary>
        public LinkageOperator IsNull()
        {
            m_queryBuilder.m_sqlString += "®";
            return new LinkageOperator(m_queryBuilder);
        }

        public LinkageOperator IsNotNull()
        {
            m_queryBuilder.m_sqlString += "¯";
            return new LinkageOperator(m_queryBuilder);
        }

        /// <summary>
        /// A null or empty name appends nothing and the builder is returned unchanged; a non-empty
        /// name is inserted as given, with no quoting.
        /// </summary>
        public QueryBuilder AS(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                m_queryBuilder.m_sqlString += "° " + name + "˙";
            }
            return m_queryBuilder;
        }

        /// <summary>
        /// Returns the builder rather than a ComparisonOperator, so the chain resumes at a field
        /// step.
        /// </summary>
        public QueryBuilder LBracket
        {
            get
            {
                m_queryBuilder.m_sqlString += "\u0083";
                return m_queryBuilder;
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends the same token that closes comparisons and the Where clause.
        /// </summary>
        public QueryBuilder RBracket
        {
            get
            {
                m_queryBuilder.m_sqlString += "˙";
                return m_queryBuilder;
            }
            set
            {
            }
        }
    }

    /// <summary>
    /// Returned after each comparison; joins conditions or finishes the query, always through the
    /// one shared builder.
    /// </summary>
    public class LinkageOperator
    {
        QueryBuilder m_queryBuilder = null;

        public LinkageOperator(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Identical to ComparisonOperator.Complete; for Where builders it adds the closing token
        /// that matches the constructor's opening one.
        /// </summary>
        public QueryBuilder Complete()
        {
            m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString.Trim();
            if (m_queryBuilder.m_queryType == 3) // OderBy
            {
                if (m_queryBuilder.m_sqlString.EndsWith("\u0084")) m_queryBuilder.m_sqlString =
                    m_queryBuilder.m_sqlString.Substring(0, m_queryBuilder.m_sqlString.Length - 1);
            }
            else if (m_queryBuilder.m_queryType == 2) // Where
            {
                m_queryBuilder.m_sqlString += "˙";
            }
            else
            {
                if (m_queryBuilder.m_sqlString.EndsWith("\u0084")) m_queryBuilder.m_sqlString =
                    m_queryBuilder.m_sqlString.Substring(0, m_queryBuilder.m_sqlString.Length - 1);
            }
            m_queryBuilder.m_completed = true;
            return m_queryBuilder;
        }

        /// <summary>
        /// Returns the builder so the next QUSRVAR field can be chained; the token equals Between's
        /// separator.
        /// </summary>
        public QueryBuilder AND
        {
            get
            {
                m_queryBuilder.m_sqlString += "ª";
                return m_queryBuilder;
            }
            set
            {
            }
        }

		public QueryBuilder OR
        {
            get
            {
                m_queryBuilder.m_sqlString += "±";
                return m_queryBuilder;
            }
            set
            {
            }
        }

		/// <summary>
		/// Appends the same token Like uses, then returns the builder for the next field.
		/// </summary>
		public QueryBuilder NOT
        {
            get
            {
                m_queryBuilder.m_sqlString += "¬";
                return m_queryBuilder;
            }
            set
            {
            }
        }

		/// <summary>
		/// Unlike ComparisonOperator.LBracket, this stays on the linkage side, so AND, OR or
		/// Complete can follow directly.
		/// </summary>
		public LinkageOperator LBracket
        {
            get
            {
                m_queryBuilder.m_sqlString += "\u0083";
                return new LinkageOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Closes a group and stays on the linkage side, so several groups can be closed in a row
        /// before AND, OR or Complete.
        /// </summary>
        public LinkageOperator RBracket
        {
            get
            {
                m_queryBuilder.m_sqlString += "˙";
                return new LinkageOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }

}
