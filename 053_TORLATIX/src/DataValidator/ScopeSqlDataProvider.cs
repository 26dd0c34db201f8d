/*
 * Builds and runs the SQL that loads validation data for one scope, made of a main table source, a
 * where text and an order-by text. Callers register fields through GetOrCreateFieldIndex and may
 * narrow rows with SetRestriction or set Group. GetDataReader then uses PrepareBaseQuery to turn
 * the registered fields into a SELECT with LEFT JOINs. For each batch of main object ids it adds
 * the where clause from GetSqlWhereClause and fills one DataProvider from the main query and from
 * each DataRecord's own query. Registered fields and _codeSequenceFieldId persist between calls,
 * so fields must be registered before the reader is requested.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static TORLATIX.ValvaRia.DataValidator.BelleRen.Scope;
using CalveFen.Validation.Interfaces;

namespace DataValidator
{
    public class ScopeSqlDataProvider : IValidationDataProvider
    {
        private string _sqlTableSource = "";
        private string _sqlWhere = "";
        private string _sqlOrderby = "";

        /// <summary>
        /// Index in _fields of the last $-prefixed field registered; -1 means none, and
        /// PrepareBaseQuery substitutes $CodeSequence only when it is 0 or more.
        /// </summary>
        private int _codeSequenceFieldId = -1;

        /// <summary>
        /// Field names in registration order; a field's position here is the index
        /// GetOrCreateFieldIndex returns, and PrepareBaseQuery selects the fields in this order.
        /// </summary>
        private List<string> _fields = new List<string>();
        private Dictionary<string, DataRecord> _dataRecords = new Dictionary<string, DataRecord>();

        /// <summary>
        /// Null texts become empty strings, so later checks against "" treat them as absent.
        /// </summary>
        public ScopeSqlDataProvider(string sqlTableSource, string sqlWhere, string sqlOrderby, params string[] keyFields)
        {
            _sqlTableSource = sqlTableSource ?? string.Empty;
            _sqlWhere = sqlWhere ?? string.Empty;
            _sqlOrderby = sqlOrderby ?? string.Empty;
        }

        /// <summary>
        /// Returns null when no record has that name.
        /// </summary>
        internal DataRecord GetDataRecord(string name)
        {
            DataRecord retVal = null;
            _dataRecords.TryGetValue(name, out retVal);
            return retVal;
        }

        /// <summary>
        /// Field to group by; when set, PrepareBaseQuery registers it as a field and puts it first
        /// in the ORDER BY.
        /// </summary>
        public string Group { get; set; } = "";

        /// <summary>
        /// Sets where part for this data source. In case there is already restriction performs intersection operator.
        /// </summary>
        /// <param name="expr">Restriction expression.</param>
        public void SetRestriction(string expr)
        {
            if (string.IsNullOrEmpty(expr)) 
                return;

            // Square brackets become double quotes, so [OBJ_Key] = 1 becomes "OBJ_Key" = 1. If the
            // restriction was already A = 1, the result is (A = 1) AND ("OBJ_Key" = 1).
            if (string.IsNullOrEmpty(_sqlWhere))
                _sqlWhere = expr.Replace("[", "\"").Replace("]", "\"");
            else 
                _sqlWhere = "(" + _sqlWhere + ") AND (" + expr.Replace("[", "\"").Replace("]", "\"") +  ")";        
        }

        /// <summary>
        /// Runs the scope query in batches and returns one DataProvider filled from all of them; a
        /// null or empty id list still gives one run, without an id filter.
        /// </summary>
        public IDataReader GetDataReader(IDbConnection con, System.Guid? inspPk = null, IEnumerable<System.Guid> mainObjIds = null)
        {
            // Used as the number of ids per batch: 1200 ids run as three batches of 500, 500 and
            // 200.
            var WC_MAXCHARS_IN_WHERE_CLAUSE = 500;
            var mainObjIdsList = mainObjIds != null ? mainObjIds.ToList() : new List<System.Guid>();
            int mainObjIdsCount = mainObjIdsList.Count;
            int mainObjIdsIndex = 0;
            
            var ss = "\"";
            Dictionary<string, string> wcmetaFieldNameTranslation;
            string sql = PrepareBaseQuery(con, ss, out wcmetaFieldNameTranslation);
            var lr = new TORLATIX.ValvaRia.DataValidator.BelleRen.DataProvider();

            bool isFirstQueryToDatabase = true;

            // The index == 0 test lets an empty id list pass once; the index is then 500, which
            // ends the loop. For a non-empty list the loop stops once the index reaches or passes
            // the count.
            while (mainObjIdsIndex < mainObjIdsCount || mainObjIdsIndex == 0)
            {
                string sqlWithWhere = sql;
                var mainObjIdsForQuery = mainObjIdsList.Skip(mainObjIdsIndex).Take(WC_MAXCHARS_IN_WHERE_CLAUSE).ToList();
                mainObjIdsIndex += WC_MAXCHARS_IN_WHERE_CLAUSE;

                string wherePart = GetSqlWhereClause(_sqlWhere, inspPk, mainObjIdsForQuery);
                if (wherePart != "")
                    sqlWithWhere += " WHERE " + wherePart;

                if (_sqlOrderby != "") 
                    sqlWithWhere += " ORDER BY " + _sqlOrderby;

                // A closed connection is opened here, and this method does not close it.
                if (con.State == ConnectionState.Closed)
                    con.Open();

                using (IDbCommand cmd = con.CreateCommand())
                {
                    // The inspection key and each id of the batch go in as parameters. IN1, IN2, …
                    // restart at 1 for every batch and match the @IN1, @IN2, … that
                    // GetSqlWhereClause writes for the same list.
                    if (inspPk != null)
                    {
                        IDbDataParameter pInspPk = cmd.CreateParameter();
                        pInspPk.ParameterName = "INSPK";
                        pInspPk.Value = inspPk.Value;
                        cmd.Parameters.Add(pInspPk);
                    }

                    int idx = 1;
                    foreach (System.Guid mId in mainObjIdsForQuery)
                    {
                        string paramName = "IN" + idx++;

                        IDbDataParameter pIn = cmd.CreateParameter();
                        pIn.ParameterName = paramName;
                        pIn.Value = mId.ToString();
                        cmd.Parameters.Add(pIn);
                    }

                    cmd.CommandText = sqlWithWhere;

                    // here database is queried for data
                    int fieldsLength = _dataRecords.Values.Sum(t => t.FieldCount);

                    // After the first batch, the main query runs again only for section or node
                    // tables, whose where clause carries the id filter; for other tables the query
                    // text is the same in every batch. The if governs just the using statement
                    // below it.
                    if (isFirstQueryToDatabase || GetMainDataTable().Contains("SEC") || GetMainDataTable().Contains("NOD"))
                    using (IDataReader reader = cmd.ExecuteReader())
                    {
                        // fieldsLength, the total field count of all data records, and the WCMETA
                        // alias map from PrepareBaseQuery go to the DataProvider along with the
                        // first-query flag.
                        lr.FromDataReader(reader, fieldsLength, wcmetaFieldNameTranslation, isFirstQueryToDatabase);
                        reader.Close();
                    }

                    // Every data record runs its own SQL for the same batch of ids on the same
                    // command, so the INSPK and IN parameters stay attached.
                    foreach (var dr in _dataRecords.Values)
                    {
                        cmd.CommandText = dr.CreateSql(mainObjIdsForQuery);
                        using (IDataReader reader = cmd.ExecuteReader())
                        { 
                            lr.AppendDataRecord(dr, reader, isFirstQueryToDatabase);
                            reader.Close();
                        }
                    }

                    isFirstQueryToDatabase = false;
                }
            }

            return lr;
        }

        /// <summary>
        /// Looks a field up case-insensitively and returns its index, appending the field when it
        /// is new. With a dataRecordName the call goes to that DataRecord instead, and -1 comes
        /// back if no record has that name.
        /// </summary>
        public int GetOrCreateFieldIndex(string field, string dataRecordName = "")
        {
            int idx = -1;
            if (!string.IsNullOrEmpty(dataRecordName))
            {
                DataRecord dr;

                if (_dataRecords.TryGetValue(dataRecordName, out dr))
                {
                    idx = dr.GetOrCreateField(field);
                }

                return idx;
            }


            // Example: with fields OBJ_Key and INS_Key, asking for ins_key returns 1 and adds
            // nothing, while asking for OBS_Code appends it and returns 2.
            if (_fields.Where(t => t.ToUpperInvariant() == field.ToUpperInvariant()).Count() > 0)
            {
                for (int i = 0; i < _fields.Count; i++)
                {
                    if (_fields[i].ToUpperInvariant() == field.ToUpperInvariant())
                    {
                        idx = i;
                        break;
                    }
                }
            }
            else
            {
                // create new field
                idx = _fields.Count;
                _fields.Add(field);

                // The name is stored with its $ prefix, so PrepareBaseQuery can later replace
                // $CodeSequence in the finished field list; only the index is kept from here.
                if (field.StartsWith("$")) // "special" field
                {
                    field = GetSqlSpecialField(field, GetMainDataTable().StartsWith("SEC"));
                    _codeSequenceFieldId = idx;
                }
            }

            return idx;
        }

        public bool SupportsGeometryModelValidation { get { return false; } }

        /// <summary>
        /// The SQL scopes carry no geometry model (SupportsGeometryModelValidation is false), so there
        /// are no geometry records to hand out.
        /// </summary>
        public IEnumerable<T> GetData<T>(IEnumerable<object> ids = null) { return Enumerable.Empty<T>(); }

        /// <summary>
        /// First word of the table source: "SECTION LEFT JOIN ..." gives SECTION, and a source
        /// without a space is returned whole.
        /// </summary>
        internal string GetMainDataTable()
        {
            if (!_sqlTableSource.Contains(" ")) return _sqlTableSource;
            return _sqlTableSource.Substring(0, _sqlTableSource.IndexOf(" ")).Trim();
        }

        /// <summary>
        /// Builds the SELECT and FROM part with its joins but no WHERE or ORDER BY; it also
        /// registers the Group field and may change _sqlOrderby, so calling it changes provider
        /// state.
        /// </summary>
        private string PrepareBaseQuery(IDbConnection con, string ss, out Dictionary<string, string> wcmetaFieldNameTranslation)
        {
            wcmetaFieldNameTranslation = new Dictionary<string, string>();

            int wcmetaFieldNameAliasCounter = 0;
            string tableName = GetMainDataTable();

            // A group column is put first in the ORDER BY unless the order text already contains
            // it, so repeated calls do not add it twice.
            if (Group != "")
            {
                GetOrCreateFieldIndex(Group, "");

                string groupBy = Group;
                // The group column is qualified with the table its prefix points to: on a SECTION
                // scope INS_Key becomes "SECINSP"."INS_Key", OBJ_ columns on a JOBPOS scope use
                // JOBPOS, and other prefixes stay unqualified.
                if (groupBy.StartsWith("OBJ_")) // field from OBJ_ table
                {
                    string objTable = tableName.ToUpperInvariant() == "JOBPOS" ? tableName : (tableName.ToUpperInvariant().StartsWith("SEC") ? "SECTION" : "NODE");
                    groupBy = string.Format("{2}{0}{2}.{2}{1}{2}", objTable, groupBy, ss);
                }
                else if (groupBy.StartsWith("INS_"))
                {
                    if (tableName.StartsWith("SEC")) groupBy = string.Format("{2}{0}{2}.{2}{1}{2}", "SECINSP", groupBy, ss);
                    else groupBy = string.Format("{2}{0}{2}.{2}{1}{2}", "NODINSP", groupBy, ss);
                }
                else if (groupBy.StartsWith("OBS_"))
                {
                    if (tableName.StartsWith("SEC")) groupBy = string.Format("{2}{0}{2}.{2}{1}{2}", "SECOBS", groupBy, ss);
                    else groupBy = string.Format("{2}{0}{2}.{2}{1}{2}", "NODOBS", groupBy, ss);
                }
                else if (groupBy.StartsWith("OMM_"))
                {
                    if (tableName.StartsWith("SEC")) groupBy = string.Format("{2}{0}{2}.{2}{1}{2}", "SECOBSMM", groupBy, ss);
                    else groupBy = string.Format("{2}{0}{2}.{2}{1}{2}", "NODOBSMM", groupBy, ss);
                }

                if (_sqlOrderby == "") _sqlOrderby = groupBy;
                else if (!_sqlOrderby.Contains(groupBy))
                    _sqlOrderby = groupBy + "," + _sqlOrderby;
            }


            // Maps each foreign key column, upper-cased, to the table and key column it points to;
            // a dotted field such as INS_Job_FK.JOB_Key is looked up by the part before the dot.
            var tableAliases = new Dictionary<string, string>
            {
                { "OBJ_Node_REF".ToUpperInvariant(), "NODE.OBJ_PK" },
                { "OBJ_Project_FK".ToUpperInvariant(), "PROJECT.PRJ_PK" },
                { "OBJ_Property_REF".ToUpperInvariant(), "WCMETA.PROPERTY.PROP_PK" },
                { "OBJ_TechAsst_FK".ToUpperInvariant(), "TECHASST.TEA_PK" },
                { "OBJ_FromNode_REF".ToUpperInvariant(), "NODE.OBJ_PK" },
                { "OBJ_Section_REF".ToUpperInvariant(), "SECTION.SEC_PK" },
                { "OBJ_ToNode_REF".ToUpperInvariant(), "NODE.OBJ_PK" },

                { "INS_Camera_REF".ToUpperInvariant(), "WCMETA.EQUIPMENT.EQ_PK" },
                { "INS_Equipment_REF".ToUpperInvariant(), "WCMETA.EQUIPMENT.EQ_PK" },
                { "INS_Job_FK".ToUpperInvariant(), "JOB.JOB_PK" },
                { "INS_Node_FK".ToUpperInvariant(), "NODE.OBJ_PK" },
                { "INS_Operator_REF".ToUpperInvariant(), "WCMETA.OPERATOR.OP_PK" },
                { "INS_Present_REF".ToUpperInvariant(), "WCMETA.OPERATOR.OP_PK" },
                { "INS_EndNode_REF".ToUpperInvariant(), "NODE.OBJ_PK" },
                { "INS_Section_FK".ToUpperInvariant(), "SECTION.OBJ_PK" },
                { "INS_StartNode_REF".ToUpperInvariant(), "NODE.OBJ_PK" },

                { "OBS_Entry_REF".ToUpperInvariant(), "NODENTRY.NOE_PK" },
                { "OBS_Inspection_FK".ToUpperInvariant(), "NODINSP.INS_PK" },
                { "OBS_Part_REF".ToUpperInvariant(), "NODPART.NOP_PK" },
                { "OBS_Report_REF".ToUpperInvariant(), "NODREP.REP_PK" },

                { "OBS_LateralSection_REF".ToUpperInvariant(), "SECTION.OBJ_PK"	},

                { "NOP_NODE_FK", "NODE.OBJ_PK" },
                { "NOP_MANUFACTURER_REF", "WCMETA.PARTICIPANT.P_PK" },

                { "NOE_NODE_FK", "NODE.OBJ_PK" },
                { "NOE_SECTION_REF", "SECTION.OBJ_PK" },

                { "POS_Object_REF", "SECTION.OBJ_PK" }
            };

            var joins = new Dictionary<string, string>();

            string fields = "";
            foreach (string f in _fields)
            {
                string sf = f;

                // Dotted fields read a column of the referenced table. Each distinct prefix gets
                // one LEFT JOIN, aliased J0, J1, … in order of first use, and later fields with
                // the same prefix reuse that alias.
                if (f.Contains("."))
                {
                    string prefix = f.Substring(0, f.IndexOf("."));

                    if (joins.ContainsKey(prefix.ToUpperInvariant()))
                    {
                        // The alias number is the prefix's position in joins, found by walking the
                        // dictionary.
                        for (var i = 0; i < joins.Count; i++)
                        {
                            if (joins.ElementAt(i).Key == prefix.ToUpperInvariant())
                            {
                                sf = "J" + i.ToString() + "." + f.Substring(f.IndexOf(".") + 1);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A prefix missing from tableAliases throws KeyNotFoundException.
                        string rightPart = tableAliases[prefix.ToUpperInvariant()];

                        // WCMETA targets are not joined. The column is selected as NULL under an
                        // alias such as WCMETA__01, and the map records that alias against the
                        // full path with dots turned into __, for example
                        // WCMETA__PROPERTY__PROP_PK__OBJ_Property_REF__PROP_Name01.
                        if(rightPart.StartsWith("WCMETA."))
                        {
                            wcmetaFieldNameAliasCounter++;
                            string wcmetaFieldNameAlias = $"WCMETA__{wcmetaFieldNameAliasCounter:00}";
                            sf = "NULL AS " + wcmetaFieldNameAlias;
                            string wcmetaFieldNameUncertain = (rightPart + "." + f + wcmetaFieldNameAliasCounter.ToString("00")).Replace(".", "__");

                            wcmetaFieldNameTranslation.Add(wcmetaFieldNameAlias, wcmetaFieldNameUncertain);
                        }
                        else
                        {
                            string secondTable = rightPart.Substring(rightPart.IndexOf(".") + 1);
                            rightPart = rightPart.Substring(0, rightPart.IndexOf("."));

                            // alias the prefix as JX
                            string joinSql = "LEFT JOIN {1} AS J{0} ON {5}{4}{5}.{5}{2}{5} = {5}J{0}{5}.{5}{3}{5}";

                            // Example on a SECTION scope: INS_Job_FK.JOB_Key as the first join
                            // gives sf J0.JOB_Key and LEFT JOIN JOB AS J0 ON
                            // "SECINSP"."INS_Job_FK" = "J0"."JOB_PK".
                            sf = "J" + joins.Count.ToString() + "." + f.Substring(f.IndexOf(".") + 1);

                            // The table holding the prefix column depends on the prefix letters
                            // and on whether the scope is a section or a node table.
                            if (prefix.StartsWith("OBJ_")) // field from OBJ_ table
                            {
                                if (tableName.StartsWith("SEC")) joins.Add(prefix.ToUpperInvariant(), string.Format(joinSql, joins.Count, rightPart, prefix, secondTable, "SECTION", ss));
                                else joins.Add(prefix.ToUpperInvariant(), string.Format(joinSql, joins.Count, rightPart, prefix, secondTable, "NODE", ss));
                            }
                            else if (prefix.StartsWith("INS_"))
                            {
                                if (tableName.StartsWith("SEC")) joins.Add(prefix.ToUpperInvariant(), string.Format(joinSql, joins.Count, rightPart, prefix, secondTable, "SECINSP", ss));
                                else joins.Add(prefix.ToUpperInvariant(), string.Format(joinSql, joins.Count, rightPart, prefix, secondTable, "NODINSP", ss));
                            }
                            else if (prefix.StartsWith("OBS_"))
                            {
                                if (tableName.StartsWith("SEC")) joins.Add(prefix.ToUpperInvariant(), string.Format(joinSql, joins.Count, rightPart, prefix, secondTable, "SECOBS", ss));
                                else joins.Add(prefix.ToUpperInvariant(), string.Format(joinSql, joins.Count, rightPart, prefix, secondTable, "NODOBS", ss));
                            }
                            else if (prefix.StartsWith("NOP_")) joins.Add(prefix.ToUpperInvariant(), string.Format(joinSql, joins.Count, rightPart, prefix, secondTable, "NODPART", ss));
                            else if (prefix.StartsWith("NOE_")) joins.Add(prefix.ToUpperInvariant(), string.Format(joinSql, joins.Count, rightPart, prefix, secondTable, "NODENTRY", ss));
                            else if (prefix.StartsWith("POS_")) joins.Add(prefix.ToUpperInvariant(), string.Format(joinSql, joins.Count, rightPart, prefix, secondTable, "JOBPOS", ss));
                        }
                    }
                }

                // Plain OBJ_, INS_ and OBS_ columns are qualified with their quoted table on
                // section and node scopes; JOBPOS scopes and fields already turned into J or NULL
                // expressions are left as they are.
                if (tableName.ToUpperInvariant() != "JOBPOS")
                {
                    if (sf.StartsWith("OBJ_")) // field from OBJ_ table
                    {
                        if (tableName.ToUpperInvariant().StartsWith("SEC")) sf = string.Format("{2}{0}{2}.{2}{1}{2}", "SECTION", sf, ss);
                        else sf = string.Format("{2}{0}{2}.{2}{1}{2}", "NODE", sf, ss);
                    }
                    else if (sf.StartsWith("INS_"))
                    {
                        if (tableName.ToUpperInvariant().StartsWith("SEC")) sf = string.Format("{2}{0}{2}.{2}{1}{2}", "SECINSP", sf, ss);
                        else sf = string.Format("{2}{0}{2}.{2}{1}{2}", "NODINSP", sf, ss);
                    }
                    else if (sf.StartsWith("OBS_"))
                    {
                        if (tableName.ToUpperInvariant().StartsWith("SEC")) sf = string.Format("{2}{0}{2}.{2}{1}{2}", "SECOBS", sf, ss);
                        else sf = string.Format("{2}{0}{2}.{2}{1}{2}", "NODOBS", sf, ss);
                    }
                }

                if(sf != string.Empty)
                    fields += sf + ",";
            }


            if (fields.EndsWith(",")) fields = fields.Substring(0, fields.Length - 1);

            // $CodeSequence is swapped in the finished field list. On a SqlConnection, checked by
            // type name, it becomes the SP1 subquery from GetSqlSpecialField. Otherwise it becomes
            // the inspection key AS CS, on SECTION or NODE scopes only.
            if (_codeSequenceFieldId >= 0)
            {
                if (con.GetType().Name == "SqlConnection")
                {
                    bool forSec = tableName.ToUpperInvariant() == "SECTION";
                    fields = fields.Replace("$CodeSequence", GetSqlSpecialField("$CodeSequence", forSec));
                }
                else
                {
                    if (tableName.ToUpperInvariant() == "SECTION")
                    {
                        fields = fields.Replace("$CodeSequence", "\"SECINSP\".\"INS_PK\" AS CS");
                    }
                    else if (tableName.ToUpperInvariant() == "NODE")
                    {
                        fields = fields.Replace("$CodeSequence", "\"NODINSP\".\"INS_PK\" AS CS");
                    }
                }
            }

            // With no registered fields, every column is selected with *.
            if (fields.Length == 0)
            {
                fields = "*";
            }
            else if (fields.EndsWith(",")) fields = fields.Substring(0, fields.Length - 2);

            // Joins are appended in the order they were created, matching their J numbers.
            string sqlNoWhere = "SELECT " + fields;
            sqlNoWhere += " FROM " + _sqlTableSource;

            foreach (var join in joins.Values)
                sqlNoWhere += " " + join;

            return sqlNoWhere;
        }

        /// <summary>
        /// Combines the inspection filter, the given where text and the id filter for one batch.
        /// Without either filter the where text comes back unchanged, and an empty result makes
        /// GetDataReader leave out WHERE.
        /// </summary>
        private string GetSqlWhereClause(string sqlWhere, System.Guid? inspPk, List<System.Guid> mainObjIds)
        {
            string tableName = GetMainDataTable();

            //
            // restrictions
            //
            if (inspPk != null)
            {
                
                string inspTable = "";
                string inspRef = "";

                // Picks the table and column holding the inspection key for each known scope
                // table; any other table gets no inspection filter.
                if (tableName == "SECTION")
                {
                    inspTable = "SECINSP";
                    inspRef = "INS_PK";
                }
                else if (tableName == "SECOBS")
                {
                    inspTable = "SECOBS";
                    inspRef = "OBS_Inspection_FK";
                }
                else if (tableName == "NODE")
                {
                    inspTable = "NODINSP";
                    inspRef = "INS_PK";
                }
                else if (tableName == "NODOBS")
                {
                    inspTable = "NODOBS";
                    inspRef = "OBS_Inspection_FK";
                }
                else if (tableName == "JOBPOS")
                {
                    inspTable = "JOBPOS";
                    inspRef = "POS_Inspection_REF";
                }

                if (!string.IsNullOrEmpty(inspTable) && !string.IsNullOrEmpty(inspRef))
                {
                    // The restriction used here is _sqlWhere, which GetDataReader also passes as
                    // sqlWhere. An empty restriction leaves " AND ()", which is removed, so a
                    // SECTION scope with no restriction gives "SECINSP" ."INS_PK" = @INSPK.
                    sqlWhere = ("\"" + inspTable + "\" ." + "\"" + inspRef + "\" = @INSPK AND (" + _sqlWhere + ")").Replace(" AND ()", "");
                }
            }

            // Three ids give ("SECTION"."OBJ_PK" IN (@IN1,@IN2,@IN3)) for table names containing
            // SEC and the NODE form for NOD; other tables get no id filter.
            if (mainObjIds.Count > 0)
            {
                string mainObjpkReferences = string.Join(",", Enumerable.Range(1, mainObjIds.Count).Select(x => "@IN" + x.ToString()));
                string mainObjCondition = null;

                if (tableName.Contains("SEC"))
                {
                    mainObjCondition = "(\"SECTION\".\"OBJ_PK\" IN (" + mainObjpkReferences + "))";
                }
                else if (tableName.Contains("NOD"))
                {
                    mainObjCondition = "(\"NODE\".\"OBJ_PK\" IN (" + mainObjpkReferences + "))";
                }

                if (mainObjCondition != null)
                    sqlWhere = string.IsNullOrEmpty(sqlWhere) ? mainObjCondition : sqlWhere + " AND " + mainObjCondition;
            }

            return sqlWhere;
        }

        /// <summary>
        /// Only $CODESEQUENCE, matched in any letter case, is known; any other name gives an empty
        /// string.
        /// </summary>
        internal string GetSqlSpecialField(string field, bool forSection)
        {
            string sf = "";
            if (field.ToUpperInvariant() == "$CODESEQUENCE")
            {
                if (forSection)
                {
                    // SQL Server's FOR XML PATH('') joins the inspection's non-deleted op codes in
                    // sort order, each preceded by a comma, and a closing comma is appended, so
                    // codes A and B give ,A,B under the name SP1 followed by that comma, that is
                    // ,A,B,. With no observations the subquery is NULL, and so is the sum.
                    sf = "((SELECT ','+OBS_OpCode FROM SECOBS WHERE SECOBS.OBS_Inspection_FK = SECINSP.INS_PK AND SECOBS.OBS_Deleted IS NULL ORDER BY SECOBS.OBS_SortOrder FOR XML PATH(''))+',') AS SP1";
                }
                else
                {
                    sf = "((SELECT ','+OBS_OpCode FROM NODOBS WHERE NODOBS.OBS_Inspection_FK = NODINSP.INS_PK AND NODOBS.OBS_Deleted IS NULL ORDER BY NODOBS.OBS_SortOrder FOR XML PATH(''))+',') AS SP1";
                }
            }

            return sf;
        }
    }
}
