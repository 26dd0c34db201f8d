/*
 * Turns property reads into SQL text. Each of the three classes holds a QueryBuilder, and every
 * getter appends one upper-case column name to that builder's m_sqlString, then returns a new
 * ComparisonOperator bound to the same builder. When m_queryType is 2 the column is written bare;
 * for any other value it carries an alias prefix (VER., OPX. or PPX.). Because reading a property
 * writes to shared state, properties appear in the SQL in the order they are read, and a property
 * read twice is appended twice. Callers continue through the returned ComparisonOperator, which
 * keeps building on the same string.
 */
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Business {
    /// <summary>
    /// Exposes the VER-prefixed columns. Every getter has the same shape and differs only in the
    /// column name it appends.
    /// </summary>
    public class QUSRVER {
        /// <summary>
        /// This builder is shared with every ComparisonOperator the class hands out, so all text
        /// lands in one m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// The builder is stored by reference. A null qb is accepted here, but the first property
        /// read then throws NullReferenceException when it reads m_queryType.
        /// </summary>
        public QUSRVER(QueryBuilder qb) {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        public ComparisonOperator VER_Creator {
            get {
                // Example: with m_queryType equal to 2 the string grows by "VER_CREATOR"; with 0,
                // 1 or any other value it grows by "VER.VER_CREATOR". No space or separator is
                // added, so the text before it must already end with whatever the SQL needs.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "VER_CREATOR"; else m_queryBuilder.m_sqlString += "VER.VER_CREATOR";
                // A new operator is created on each read and given the same builder, so the next
                // call in the chain appends directly after the column name.
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator VER_Date {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "VER_DATE"; else m_queryBuilder.m_sqlString += "VER.VER_DATE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator VER_GUID {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "VER_GUID"; else m_queryBuilder.m_sqlString += "VER.VER_GUID";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator VER_Memo {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "VER_MEMO"; else m_queryBuilder.m_sqlString += "VER.VER_MEMO";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator VER_PK {
            get {
                // m_queryType is checked at the moment of each read, not at construction. If it
                // changes between reads, one statement can mix bare and prefixed names, so set it
                // before any column is read.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "VER_PK"; else m_queryBuilder.m_sqlString += "VER.VER_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator VER_Security {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "VER_SECURITY"; else m_queryBuilder.m_sqlString += "VER.VER_SECURITY";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator VER_TimeStamp {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "VER_TIMESTAMP"; else m_queryBuilder.m_sqlString += "VER.VER_TIMESTAMP";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator VER_Type {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "VER_TYPE"; else m_queryBuilder.m_sqlString += "VER.VER_TYPE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator VER_Update {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "VER_UPDATE"; else m_queryBuilder.m_sqlString += "VER.VER_UPDATE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator VER_Version {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "VER_VERSION"; else m_queryBuilder.m_sqlString += "VER.VER_VERSION";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
    }
    /// <summary>
    /// Applies the same pattern to the OPX-prefixed columns: reading a property appends its name
    /// and returns an operator on the shared builder.
    /// </summary>
    public class QLSPX {
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Several wrappers can be built on one QueryBuilder, and their reads then interleave in a
        /// single string.
        /// </summary>
        public QLSPX(QueryBuilder qb) {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        public ComparisonOperator OPX_Participant_REF {
            get {
                // Example: if m_sqlString holds S and m_queryType is 2, it becomes S +
                // "OPX_PARTICIPANT_REF"; otherwise it becomes S + "OPX.OPX_PARTICIPANT_REF".
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OPX_PARTICIPANT_REF"; else m_queryBuilder.m_sqlString += "OPX.OPX_PARTICIPANT_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator OPX_PK {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OPX_PK"; else m_queryBuilder.m_sqlString += "OPX.OPX_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator OPX_Record_REF {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OPX_RECORD_REF"; else m_queryBuilder.m_sqlString += "OPX.OPX_RECORD_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator OPX_TableDir_REF {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OPX_TABLEDIR_REF"; else m_queryBuilder.m_sqlString += "OPX.OPX_TABLEDIR_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator OPX_TimeStamp {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OPX_TIMESTAMP"; else m_queryBuilder.m_sqlString += "OPX.OPX_TIMESTAMP";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator OPX_Type {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OPX_TYPE"; else m_queryBuilder.m_sqlString += "OPX.OPX_TYPE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator OPX_Visibility {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "OPX_VISIBILITY"; else m_queryBuilder.m_sqlString += "OPX.OPX_VISIBILITY";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
    }
    /// <summary>
    /// Applies the same pattern to the PPX-prefixed columns, including PPX_Project_FK alongside the
    /// participant reference.
    /// </summary>
    public class QPROJECTPX {
        private QueryBuilder m_queryBuilder;

        public QPROJECTPX(QueryBuilder qb) {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        public ComparisonOperator PPX_Participant_REF {
            get {
                // The prefix choice matches every other getter, so a statement built with
                // m_queryType 2 yields unqualified names from all three classes alike.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "PPX_PARTICIPANT_REF"; else m_queryBuilder.m_sqlString += "PPX.PPX_PARTICIPANT_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator PPX_PK {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "PPX_PK"; else m_queryBuilder.m_sqlString += "PPX.PPX_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator PPX_Project_FK {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "PPX_PROJECT_FK"; else m_queryBuilder.m_sqlString += "PPX.PPX_PROJECT_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator PPX_TimeStamp {
            get {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "PPX_TIMESTAMP"; else m_queryBuilder.m_sqlString += "PPX.PPX_TIMESTAMP";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
        public ComparisonOperator PPX_Type {
            get {
                // Reading PPX_Type twice, for instance to compare it against two values, appends
                // "PPX.PPX_TYPE" twice when m_queryType is not 2. Each read is a separate write to
                // the shared string.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "PPX_TYPE"; else m_queryBuilder.m_sqlString += "PPX.PPX_TYPE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set {
            }
        }
    }
}
