/*
 * Supplies column-name accessors for a fluent SQL text builder. Reading any property of QUSER or
 * QCR appends that column's bracketed name to the shared QueryBuilder's m_sqlString. It then hands
 * back a ComparisonOperator bound to the same builder, so the caller can continue the expression.
 * Neither class keeps state of its own beyond the builder reference, and each property chooses
 * between a schema- and table-qualified name and a bare column name by checking the builder's
 * m_queryType. Because the text grows in the exact order properties are read, the caller sets
 * clause order by the order of reads, and reading a property twice appends the name twice.
 */
using System.Data.OleDb;
using System.Data.SqlClient;

namespace TORLATIX.ValvaRia.Business {
    /// <summary>
    /// Column accessors for the [dbo].[USER] table; one instance is tied to one QueryBuilder and
    /// writes only into that builder's m_sqlString.
    /// </summary>
    public class QUSER {
        /// <summary>
        /// The builder whose m_sqlString every getter appends to and which each returned
        /// ComparisonOperator receives; it is set once in the constructor and never replaced.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// Stores the builder without checking it; passing null makes the first property read throw
        /// a NullReferenceException when it dereferences m_queryBuilder.
        /// </summary>
        public QUSER(QueryBuilder qb) {
            m_queryBuilder = qb;
        }
        /// <summary>
        /// A getter with side effects: any read, including one made only to inspect the value,
        /// appends text to the shared SQL string, so read it only where the column belongs in the
        /// query.
        /// </summary>
        public ComparisonOperator USER_Deleted {
            // With m_queryType equal to 2 the name is qualified with schema and table, e.g.
            // [dbo].[USER].[USER_Deleted]; any other value, including 0 or a negative, yields the
            // bare [USER_Deleted].
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_Deleted]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_Deleted]"; 
                }
                // A new ComparisonOperator is created on each read but shares this builder, so
                // whatever it appends lands directly after the column name just written.
                return new ComparisonOperator(m_queryBuilder); }
            // The setter discards the value and changes nothing; assigning a property never
            // touches the SQL string.
            set { }
        }
        public ComparisonOperator USER_Description {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_Description]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_Description]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_Disabled {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_Disabled]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_Disabled]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_FullName {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_FullName]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_FullName]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_IsSystem {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_IsSystem]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_IsSystem]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// Every accessor follows the same pattern and differs only in the column name inside the
        /// brackets, so adding a column means copying one property and changing both string
        /// literals consistently.
        /// </summary>
        public ComparisonOperator USER_Key {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_Key]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_Key]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_Lang_REF {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_Lang_REF]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_Lang_REF]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_Language {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_Language]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_Language]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_Password {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_Password]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_Password]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_PictureFile {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_PictureFile]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_PictureFile]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_PictureImage {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_PictureImage]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_PictureImage]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_PK {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_PK]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_PK]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_SortOrder {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_SortOrder]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_SortOrder]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_SysData {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_SysData]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_SysData]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_TimeStamp {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_TimeStamp]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_TimeStamp]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_UserGroup_FK {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_UserGroup_FK]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_UserGroup_FK]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator USER_WebAccess {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[USER].[USER_WebAccess]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[USER_WebAccess]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
    }
    /// <summary>
    /// Column accessors for the [dbo].[CustomReports] table, built the same way as QUSER; the
    /// qualified form names CustomReports, so the class name itself never appears in the SQL.
    /// </summary>
    public class QCR {
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// Several accessor objects can be given one builder, letting QUSER and QCR reads be mixed
        /// in one expression, each appending to the same m_sqlString in read order.
        /// </summary>
        public QCR(QueryBuilder qb) {
            m_queryBuilder = qb;
        }
        public ComparisonOperator CR_ColumnName {
            // Example: with m_sqlString empty and m_queryType 2, reading CR_ColumnName leaves
            // [dbo].[CustomReports].[CR_ColumnName]; with m_queryType 1 it leaves [CR_ColumnName],
            // which carries no table qualifier.
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[CustomReports].[CR_ColumnName]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[CR_ColumnName]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// No separator or space is written before the name, so any whitespace or keyword between
        /// tokens has to come from the text appended before or after this read.
        /// </summary>
        public ComparisonOperator CR_LevelMask {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[CustomReports].[CR_LevelMask]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[CR_LevelMask]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator CR_Mandator_FK {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[CustomReports].[CR_Mandator_FK]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[CR_Mandator_FK]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator CR_PK {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[CustomReports].[CR_PK]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[CR_PK]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator CR_TableDir_FK {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[CustomReports].[CR_TableDir_FK]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[CR_TableDir_FK]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator CR_TimeStamp {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[CustomReports].[CR_TimeStamp]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[CR_TimeStamp]"; 
                }
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator CR_UserGroup_FK {
            get { if (m_queryBuilder.m_queryType == 2) {
                m_queryBuilder.m_sqlString += @"[dbo].[CustomReports].[CR_UserGroup_FK]"; 
                }
                else {
                m_queryBuilder.m_sqlString += @"[CR_UserGroup_FK]"; 
                }
                // The append happens before the return, so the column name is already part of
                // m_sqlString even if the caller never uses the returned ComparisonOperator.
                return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
    }
}
