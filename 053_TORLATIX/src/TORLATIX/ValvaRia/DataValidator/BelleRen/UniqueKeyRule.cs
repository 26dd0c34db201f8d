/*
 * Reports every non-deleted node or pipe row whose OBJ_Key is shared with another non-deleted row
 * of the same table, with one result per row. Proceed can first look up the key of the object
 * behind a given inspection and store it in NameToCheckFor. The inherited GetDataReader then calls
 * GetSqlQuery, which reads that field to limit the search to that one key. ForNode, fixed in the
 * constructor, chooses the NODE or SECTION tables and the label texts. NameToCheckFor is shared
 * between Proceed and GetSqlQuery, so two enumerations running at once on one instance would
 * overwrite each other's key.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TORLATIX.ValvaRia.DataValidator.BelleRen
{
    public class UniqueKeyRule : UniversalRule
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataValidator.BelleRen.UniqueKeyRule";

        /// <summary>
        /// Null or empty means no key filter. It is set again at the start of each enumeration of
        /// Proceed.
        /// </summary>
        private string NameToCheckFor { get; set; }

        private bool ForNode { get; }

        /// <summary>
        /// Copied into RuleId of every result this rule yields.
        /// </summary>
        public override int Id { get => 1; }

        public override string Description { get; set; }
        public override string FailureText { get; set; }

        public UniqueKeyRule(bool forNode)
        {
            ForNode = forNode;
            // Description and FailureText receive the same text, chosen by ForNode.
            Description = FailureText = ForNode ? TORLATIX.Core.Translation.Txt(CLASS_NAME, "nodeDuplicationErrorLabel", "Duplicated node ID's") : TORLATIX.Core.Translation.Txt(CLASS_NAME, "pipeDuplicationErrorLabel", "Duplicated pipe ID's");
        }

        /// <summary>
        /// Returns the OBJ_Key of the node or section that inspection inspPk belongs to. inspPk
        /// must hold a value, since .Value throws on null. ExecuteScalar yields null when no row
        /// matches and DBNull for a null key; the as-cast turns both, and any non-string value,
        /// into null.
        /// </summary>
        private string GetMainObjectKey(IDbConnection dbConnection, Guid? inspPk)
        {
            string result = null;

            // The connection is opened only if it was closed, and it is closed again only in that
            // case, so a connection the caller opened stays open.
            bool hadToOPen = dbConnection.State == ConnectionState.Closed;

            if (hadToOPen)
            {
                dbConnection.Open();
            }

            using (IDbCommand cmd = dbConnection.CreateCommand())
            {
                if (ForNode)
                {
                    cmd.CommandText = "SELECT OBJ_Key FROM NODINSP JOIN NODE ON INS_Node_FK = OBJ_PK WHERE NODINSP.INS_PK = @p1";
                }
                else
                {
                    cmd.CommandText = "SELECT OBJ_Key FROM SECINSP JOIN SECTION ON INS_Section_FK = OBJ_PK WHERE SECINSP.INS_PK = @p1";
                }

                IDbDataParameter param1 = cmd.CreateParameter();
                param1.ParameterName = "p1";
                param1.Value = inspPk.Value;
                cmd.Parameters.Add(param1);

                result = cmd.ExecuteScalar() as string;
            }

            if (hadToOPen)
            {
                dbConnection.Close();
            }

            return result;
        }


        /// <summary>
        /// Proceed is an iterator: nothing runs, not even the key lookup or the query, until the
        /// caller starts enumerating. Each row of the duplicate query becomes one result. values[0]
        /// must be a Guid, since it is unboxed directly.
        /// </summary>
        public override IEnumerable<UniversalValidationResult> Proceed(IDbConnection dbConnection, Guid? inspPk)
        {
            NameToCheckFor = null;
            if (inspPk != null)
            {
                // Must run before GetDataReader, because GetSqlQuery reads NameToCheckFor. A key
                // from an earlier call is cleared when inspPk is null.
                NameToCheckFor = GetMainObjectKey(dbConnection, inspPk);
            }

            // GetDataReader opens the connection if needed and leaves it open. The rows come back
            // already buffered.
            IDataReader reader = GetDataReader(dbConnection, inspPk);

            int fieldValueCount = reader.FieldCount;

            while (reader.Read())
            {
                object[] values = new object[fieldValueCount];
                reader.GetValues(values);

                yield return new UniversalValidationResult
                {
                    MainObjectPK = (Guid)values[0],
                    MainObjectText = PrepareMainObjectText(values),
                    RuleId = Id,
                    RuleFauilureText = FailureText
                };
            }
        }

        /// <summary>
        /// values follows the column order of GetSqlQuery: 0 OBJ_PK, 1 OBJ_SortOrder, 2 OBJ_Type, 3
        /// OBJ_Key. For example, a section row (pk, 5, "LAT", "K1") gets the lateral label with 5
        /// and K1 as its two arguments. Any other type, including null, gets the section label.
        /// </summary>
        private string PrepareMainObjectText(object[] values)
        {
            if (ForNode)
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "nodeObjectLabel", "Node No: {0} - {1}", values[1], values[3]);
            }
            else
            {
                if ((values[2] as string) == "LAT")
                {
                    return TORLATIX.Core.Translation.Txt(CLASS_NAME, "lateralObjectLabel", "Lateral No: {0} - {1}", values[1], values[3]);
                }

                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "sectionObjectLabel", "Section No: {0} - {1}", values[1], values[3]);
            }
        }

        protected override string GetSqlQuery()
        {
            string table = ForNode ? "NODE" : "SECTION";

            // Restrict to the main object KEY if PK is available
            string namingFilter = string.IsNullOrEmpty(NameToCheckFor) ? "" : " AND " + table + ".OBJ_Key = '" + NameToCheckFor.Replace("'", "''") + "'";

            // The inner query counts non-deleted rows per OBJ_Key and keeps keys that occur more
            // than once. Joining back returns each non-deleted row carrying such a key, sorted by
            // key: for keys A, A, B the result is the two A rows. The key filter applies only
            // inside the inner query. Apostrophes in the key are doubled, so K'1 is written as
            // 'K''1'.
            return $@"SELECT a.OBJ_PK, a.OBJ_SortOrder, a.OBJ_Type, a.OBJ_Key 
                    FROM {table} a
                    JOIN (SELECT {table}.OBJ_Key, COUNT(*) c
                    FROM {table} 
                    WHERE {table}.OBJ_Deleted IS NULL{namingFilter}
                    GROUP BY {table}.OBJ_Key
                    HAVING count(*) > 1 ) b
                    ON a.OBJ_Key = b.OBJ_Key
                    WHERE a.OBJ_Deleted is NULL
                    ORDER BY a.OBJ_Key";
        }
    }
}
