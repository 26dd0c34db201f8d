/*
 * Reads the rows of one validation scope from a SQL Server or Oracle database, runs the scope's
 * variables and rules over them, and records failures in the definition's result tables. A scope
 * collects field names through GetOrCreateField, and the index a field gets there is used as the
 * position of its value in every row array handed to ProceedWithRules, GetFieldValue and the
 * rules. GetDataReader builds a SELECT from those fields, joins referenced tables, adds the
 * restriction, inspection and main-object filters, and reads the main query plus each data record
 * query into one DataProvider. Named scopes form a static tree built by Initialize; a parent
 * collects record keys from its rows, and a child's row list is processed only when it shares a
 * key value with them. Variables are recalculated per row before the rules run, and static
 * Calculate_* helpers derive dates, numbers, text parts and WKT geometry values from field values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using TORLATIX.Data;
using System.Globalization;

namespace TORLATIX.ValvaRia.DataValidator.BelleRen
{
    /// <summary>
    /// One node of the scope tree, owning the query parts, the ordered field list, record keys,
    /// variables, data records and rules for one kind of row. Instances returned by GetNamedScope
    /// are static and shared, so fields, restrictions and rules added to them stay until Initialize
    /// builds new objects.
    /// </summary>
    public class Scope
    {

        private readonly string _name = "";
        /// <summary>
        /// FROM clause text including its joins; its first word is taken as the main table by
        /// GetMainDataTable.
        /// </summary>
        private string _sqlTableSource = "";
        /// <summary>
        /// Base filter without the WHERE keyword; SetRestriction ANDs further conditions onto it
        /// and GetSqlWhereClause adds the inspection and main-object filters around it.
        /// </summary>
        private string _sqlWhere = "";
        /// <summary>
        /// ORDER BY list; PrepareBaseQuery puts the group column in front of it, and an empty value
        /// means no ORDER BY at all.
        /// </summary>
        private string _sqlOrderby = "";
        /// <summary>
        /// Set by AddSubScope; null marks a root scope, which changes how CreateMainObjectRecord,
        /// AddFailure and IsRelatedToParent behave.
        /// </summary>
        private Scope _parentScope;
        public List<Scope> SubScopes { get; } = new List<Scope>();
        public List<Rule> Rules { get; } = new List<Rule>();
        /// <summary>
        /// Field names in the order they were first requested; a name's index is the column
        /// position used for every row array, and names are compared without regard to case.
        /// </summary>
        private List<string> _fields = new List<string>();
        /// <summary>
        /// Maps a name exactly as passed to GetFieldValue to its index, so the case-insensitive
        /// search runs once per spelling.
        /// </summary>
        private Dictionary<string, int> _fieldIndexCache = new Dictionary<string, int>();
        /// <summary>
        /// Composite format string built by SetInfoExpression; its placeholders {0}, {1} and so on
        /// refer by position to the ids in _infoExpressionFieldIds.
        /// </summary>
        private string _infoExpression = "";
        private List<int> _infoExpressionFieldIds = new List<int>();
        /// <summary>
        /// Field ids of this scope's key columns; in the named scopes the first two added become
        /// fields 0 and 1, which CreateMainObjectRecord and AddFailure read as object ids.
        /// </summary>
        public List<int> RecordKeyFieldIds { get; } = new List<int>();
        /// <summary>
        /// Key values seen in this scope's rows, filled only when the scope has sub scopes;
        /// children test their rows against this set.
        /// </summary>
        private HashSet<object> _recordKeys = new HashSet<object>();
        /// <summary>
        /// Keyed by the variable's name attribute, so two variables with one name make
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, Variable> _variables = new Dictionary<string, Variable>();
        private Dictionary<string, DataRecord> _dataRecords = new Dictionary<string, DataRecord>();
        /// <summary>
        /// -1 means no $ field exists; otherwise it is the index of the last field whose name
        /// starts with $, whose text PrepareBaseQuery and whose value ProceedWithRules replace.
        /// </summary>
        private int _codeSequenceFieldId = -1;
        /// <summary>
        /// Name of a field to group rows by; when it is not empty PrepareBaseQuery adds it to the
        /// fields and puts it first in the ORDER BY.
        /// </summary>
        public string Group { get; set; } = "";
        /// <summary>
        /// A scope made from a name gets NamedScope Unknown, which Initialize never registers, so
        /// GetNamedScope cannot return it.
        /// </summary>
        public Scope(string name)
        {
            NamedScope = NamedScopes.Unknown;
            _name = name;
        }
        public Scope(NamedScopes scope)
        {
            NamedScope = scope;
        }
        /// <summary>
        /// Returns the shared instance built by Initialize; a value that was never registered, such
        /// as Unknown, makes the dictionary throw KeyNotFoundException.
        /// </summary>
        public static Scope GetNamedScope(NamedScopes scope)
        {
            return _allNamedScopes[scope];
        }
        /// <summary>
        /// Only the text true, in any case and with surrounding blanks, turns case sensitivity on;
        /// null, empty or any other text leaves it off. Example: " True " gives true, "yes" gives
        /// false.
        /// </summary>
        public void SetCaseSensitive(string expr)
        {
            CaseSensitive = false;
            if (!string.IsNullOrEmpty(expr))
                CaseSensitive = expr.ToUpperInvariant().Trim() == "TRUE";
        }
        /// <summary>
        /// Square brackets become double quotes, so "[OBJ_Key] = 'A'" becomes "\"OBJ_Key\" = 'A'"
        /// with an unqualified column. A further call ANDs onto the existing filter: base X plus
        /// that gives (X) AND ("OBJ_Key" = 'A'). Null or empty input leaves the filter unchanged.
        /// </summary>
        public void SetRestriction(string expr)
        {
            if (string.IsNullOrEmpty(expr))
                return;
            if (string.IsNullOrEmpty(_sqlWhere))
            {
                _sqlWhere = expr.Replace("[", "\"").Replace("]", "\"");
                return;
            }
            _sqlWhere = "(" + _sqlWhere + ") AND (" + expr.Replace("[", "\"").Replace("]", "\"") + ")";
        }
        /// <summary>
        /// Replaces each {field} or {field:format} with a positional placeholder and records the
        /// field id for it, creating the field if needed. Trace for "No {OBJ_Key} at
        /// {OBS_Distance:0.00}": the first pass emits "No {0" and stores the OBJ_Key id, the second
        /// emits "} at {1" and stores the OBS_Distance id, and the remaining ":0.00}" is appended,
        /// giving "No {0} at {1:0.00}" for GetRecordInfoText.
        /// </summary>
        public void SetInfoExpression(string expr)
        {
            var info = "";
            while (expr.IndexOf("{") >= 0)
            {
                info += expr.Substring(0, expr.IndexOf("{") + 1);
                expr = expr.Substring(expr.IndexOf("{") + 1);
                // The text up to the closing brace is the field name, still including any :format
                // part.
                var fieldName = expr.Substring(0, expr.IndexOf("}"));
                if (fieldName.IndexOf(":") >= 0)
                {
                    // Keeping the text from the colon onward leaves the format part in place, so
                    // it ends up right after the placeholder number.
                    expr = expr.Substring(expr.IndexOf(":"));
                    fieldName = fieldName.Substring(0, fieldName.IndexOf(":"));
                }
                else
                {
                    expr = expr.Substring(expr.IndexOf("}"));
                }
                var id = GetOrCreateField(fieldName, "");
                // The placeholder number is the count of ids stored so far, so numbers follow the
                // order of appearance; a field used twice gets two numbers and two id entries.
                info += _infoExpressionFieldIds.Count.ToString();
                _infoExpressionFieldIds.Add(id);
            }
            // Whatever follows the last brace, or the whole text when there is none, is kept
            // unchanged.
            info += expr;
            _infoExpression = info;
        }
        public void AddSubScope(Scope scope)
        {
            // Linking the child lets it fall back to this scope's Definition in AddFailure and
            // test its rows against this scope's record keys in IsRelatedToParent.
            scope._parentScope = this;
            SubScopes.Add(scope);
        }

        /// <summary>
        /// Takes the text before the first space of the table source, so "SECTION JOIN SECINSP ON
        /// ..." gives SECTION; a source without spaces is returned whole.
        /// </summary>
        private string GetMainDataTable()
        {
            if (!_sqlTableSource.Contains(" "))
                return _sqlTableSource;
            return _sqlTableSource.Substring(0, _sqlTableSource.IndexOf(" ")).Trim();
        }
        #region GetDataReader
        /// <summary>
        /// Runs the main query once per block of up to 500 main object ids, plus every data record
        /// query in each block, and gathers all results in one DataProvider. With no ids the loop
        /// still runs once, without an id filter. Example: 1200 ids give blocks of 500, 500 and 200
        /// taken at skip 0, 500 and 1000. A closed connection is opened and then left open.
        /// </summary>
        public IDataReader GetDataReader(IDbConnection con, Guid? inspPk = null, IEnumerable<Guid> mainObjIds=null)
        {
            int maxItemsPerRun = 500;
            List<Guid> allMainOjbIds = mainObjIds != null ? mainObjIds.ToList() : new List<Guid>();
            int totalItems = allMainOjbIds.Count;
            int itemCount = 0;

            string fs = "\"";
            #region DBORA

            // The database kind is judged from the connection's type name; any type whose full
            // name contains ORACLE is treated as Oracle, which changes parameter style, key format
            // and identifier quoting.
            bool isOracleDb = con.GetType().FullName.ToUpperInvariant().Contains("ORACLE");

            #endregion DBORA

            Dictionary<string, string> wcmetaFieldNameTranslation;
            // The base query is built once for all blocks; building it may also add the group
            // field and change _sqlOrderby.
            var baseQry = PrepareBaseQuery(con, fs, isOracleDb, out wcmetaFieldNameTranslation);

            DataProvider result = new DataProvider();
            var first = true;


            // itemCount == 0 guarantees one pass when there are no ids; after any pass itemCount
            // is at least 500, so the loop stops once all ids have been covered.
            while ((itemCount < totalItems) || itemCount == 0)
            {
                var qry = baseQry;
                var ids = allMainOjbIds.Skip(itemCount).Take(maxItemsPerRun).ToList();
                // Advanced by the full block size even for a short last block, which is what ends
                // the loop.
                itemCount += maxItemsPerRun;

                // The WHERE clause is rebuilt per block because the number of id placeholders
                // depends on the block size.
                string sqlWhere = GetSqlWhereClause(_sqlWhere, inspPk, ids);
                if (sqlWhere!= "")
                {
                    qry+= " WHERE " + sqlWhere;
                }
                if (_sqlOrderby != "")
                    qry += " ORDER BY " + _sqlOrderby;

                if (con.State == ConnectionState.Closed)
                    con.Open();

                using (var cmd = con.CreateCommand())
                {
                    // The INSPK parameter is added only when an inspection key is given, matching
                    // the @INSPK filter GetSqlWhereClause writes in that case.
                    if (inspPk != null)
                    {
                        var arg = cmd.CreateParameter();
                        arg.ParameterName = "INSPK";
                        // Oracle gets the key as its byte array and a colon-prefixed parameter
                        // name in the text; other providers get the Guid value itself.
                        if (isOracleDb)
                        {
                            arg.Value = inspPk.Value.ToByteArray();
                            qry = qry.Replace("@INSPK", ":INSPK");
                        }
                        else
                        {
                            arg.Value = inspPk.Value;
                        }
                        cmd.Parameters.Add(arg);
                    }
                    // Numbering starts at 1 to match @IN1 to @INn in the WHERE clause; the ids are
                    // passed as strings.
                    var idx = 1;
                    foreach (var oid in ids)
                    {
                        var argName = "IN" + (idx++);
                        var arg = cmd.CreateParameter();
                        arg.ParameterName = argName;
                        arg.Value = oid.ToString();
                        cmd.Parameters.Add(arg);
                    }


                    cmd.CommandText = qry;

                    // Total column count of all data records, handed to the DataProvider together
                    // with the main reader.
                    var fieldCount = _dataRecords.Values.Sum(t => t.FieldCount);

                    // A main table with neither SEC nor NOD gets no id filter, so only the first
                    // block reads its rows.
                    if (first || GetMainDataTable().Contains("SEC") || GetMainDataTable().Contains("NOD"))
                    using (var reader = cmd.ExecuteReader())
                    {
                        result.FromDataReader(reader, fieldCount, wcmetaFieldNameTranslation, first);
                        reader.Close();
                    }

                    //Prepare additional queries for data records
                    foreach (var dataRecord in _dataRecords.Values)
                    {
                        // Each data record query reuses this command, replacing its text while the
                        // parameters added above stay attached.
                        cmd.CommandText = dataRecord.CreateSql();
                        using (var reader = cmd.ExecuteReader())
                        {
                            result.AppendDataRecord(dataRecord, reader, first);
                            reader.Close();
                        }
                    }

                    // Every block after the first reads with first set to false.
                    first = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds "SELECT columns FROM table source" plus LEFT JOINs for referenced tables, without
        /// WHERE or ORDER BY. Each name in _fields becomes one select item in field order: dotted
        /// names go through joins or become WCMETA placeholders, prefixed names are qualified with
        /// their table, Oracle names are quoted, and $CodeSequence is replaced at the end.
        /// wcmetaFieldNameTranslation maps each WCMETA__nn column to a longer name built from its
        /// reference.
        /// </summary>
        private string PrepareBaseQuery(IDbConnection con, string fs, bool isOracleDb, out Dictionary<string, string> wcmetaFieldNameTranslation)
        {
            wcmetaFieldNameTranslation = new Dictionary<string, string>();
            //Prepare query
            int wcmetaFieldCount = 0;
            string tableMain = GetMainDataTable();

            //Pepare group field
            if (Group != "")
            {
                // Group is added to the field list so its value is in every row, and then
                // qualified by its prefix for the ORDER BY.
                GetOrCreateField(Group);
                string groupField = Group;
                // Example with fs as a double quote: Group INS_Type on a SECTION main table
                // becomes "SECINSP"."INS_Type", and on any main table not starting with SEC it
                // becomes "NODINSP"."INS_Type". OBJ_ names go to NODE only when the main table
                // starts with NOD, otherwise to SECTION. A Group without one of these prefixes is
                // used unqualified.
                if (groupField.StartsWith("OBJ_"))
                {
                    groupField = string.Format("{2}{0}{2}.{2}{1}{2}", tableMain.StartsWith("NOD") ? "NODE" : "SECTION", groupField, fs);
                }
                else if (groupField.StartsWith("INS_"))
                {
                    if (tableMain.StartsWith("SEC"))
                        groupField = string.Format("{2}{0}{2}.{2}{1}{2}", "SECINSP", groupField, fs);
                    else
                        groupField = string.Format("{2}{0}{2}.{2}{1}{2}", "NODINSP", groupField, fs);
                }
                else if (groupField.StartsWith("OBS_"))
                {
                    if (tableMain.StartsWith("SEC"))
                        groupField = string.Format("{2}{0}{2}.{2}{1}{2}", "SECOBS", groupField, fs);
                    else
                        groupField = string.Format("{2}{0}{2}.{2}{1}{2}", "NODOBS", groupField, fs);
                }
                else if (groupField.StartsWith("OMM_"))
                {
                    if (tableMain.StartsWith("SEC"))
                        groupField = string.Format("{2}{0}{2}.{2}{1}{2}", "SECOBSMM", groupField, fs);
                    else
                        groupField = string.Format("{2}{0}{2}.{2}{1}{2}", "NODOBSMM", groupField, fs);
                }

                // The group column goes first so rows of one group come together; the Contains
                // test stops it being added again when the query is rebuilt, since _sqlOrderby
                // keeps the change.
                if (_sqlOrderby == "")
                    _sqlOrderby = groupField;
                else if (!_sqlOrderby.Contains(groupField))
                    _sqlOrderby = groupField + "," + _sqlOrderby;
            }

            // Maps an upper-cased reference column to TABLE.KEY of the table it points to; targets
            // starting with WCMETA. are not joined but replaced by NULL placeholders. A dotted
            // field whose part before the dot is not a key here makes the indexer throw
            // KeyNotFoundException.
            var refMapping = new Dictionary<string, string>
            {
                {"OBJ_Node_REF".ToUpperInvariant(), "NODE.OBJ_PK"},
                {"OBJ_Project_FK".ToUpperInvariant(), "PROJECT.PRJ_PK"},
                {"OBJ_Property_REF".ToUpperInvariant(), "WCMETA.PROPERTY.PROP_PK"},
                {"OBJ_TechAsst_FK".ToUpperInvariant(), "TECHASST.TEA_PK"},
                {"OBJ_FromNode_REF".ToUpperInvariant(), "NODE.OBJ_PK"},
                {"OBJ_Section_REF".ToUpperInvariant(), "SECTION.SEC_PK"},
                {"OBJ_ToNode_REF".ToUpperInvariant(), "NODE.OBJ_PK"},

                {"INS_Camera_REF".ToUpperInvariant(), "WCMETA.EQUIPMENT.EQ_PK"},
                {"INS_Equipment_REF".ToUpperInvariant(), "WCMETA.EQUIPMENT.EQ_PK"},
                {"INS_Job_FK".ToUpperInvariant(), "JOB.JOB_PK"},
                {"INS_Node_FK".ToUpperInvariant(), "NODE.OBJ_PK"},
                {"INS_Operator_REF".ToUpperInvariant(), "WCMETA.OPERATOR.OP_PK"},
                {"INS_Present_REF".ToUpperInvariant(), "WCMETA.OPERATOR.OP_PK"},
                {"INS_EndNode_REF".ToUpperInvariant(), "NODE.OBJ_PK"},
                {"INS_Section_FK".ToUpperInvariant(), "SECTION.OBJ_PK"},
                {"INS_StartNode_REF".ToUpperInvariant(), "NODE.OBJ_PK"},

                {"OBS_Entry_REF".ToUpperInvariant(), "NODENTRY.NOE_PK"},
                {"OBS_Inspection_FK".ToUpperInvariant(), "NODINSP.INS_PK"},
                {"OBS_Part_REF".ToUpperInvariant(), "NODPART.NOP_PK"},
                {"OBS_Report_REF".ToUpperInvariant(), "NODREP.REP_PK"},
                {"OBS_LateralSection_REF".ToUpperInvariant(), "SECTION.OBJ_PK"},

                {"NOP_NODE_FK", "NODE.OBJ_PK" },
                {"NOP_MANUFACTURER_REF", "WCMETA.PARTICIPANT.P_PK"},

                {"NOE_NODE_FK", "NODE.OBJ_PK" },
                {"NOE_SECTION_REF", "SECTION.OBJ_PK" },

                {"POS_Object_REF", "SECTION.OBJ_PK" }
            };

            // Upper-cased reference column to its LEFT JOIN text; the alias J<n> of each join is
            // the number of joins present when it was added.
            var refTables = new Dictionary<string, string>();
            string fieldListPrepared = "";
            foreach (string fieldName in _fields)
            {
                string dbField = fieldName;

                //substitute accross joins
                if (fieldName.Contains("."))
                {
                    // For "OBJ_Project_FK.PRJ_Name", field is OBJ_Project_FK and the part after
                    // the dot is the column read from the joined table.
                    string field = fieldName.Substring(0, fieldName.IndexOf("."));
                    if (refTables.ContainsKey(field.ToUpperInvariant()))
                    {
                        // A reference seen before reuses its alias: its position among the entries
                        // gives the n of J<n>, the same number that was used when its join was
                        // added.
                        for (int i = 0; i < refTables.Count; i++)
                        {
                            if (refTables.ElementAt(i).Key == field.ToUpperInvariant())
                            {
                                if (isOracleDb)
                                {
                                    dbField = "\"" + (string.Format("J{0}", i)) + "\"" + "." + "\"" + fieldName.Substring(fieldName.IndexOf(".") + 1) + "\"";
                                }
                                else
                                {
                                    dbField = (string.Format("J{0}", i)) + "." + fieldName.Substring(fieldName.IndexOf(".") + 1);
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        string refTable = refMapping[field.ToUpperInvariant()];
                        if (refTable.StartsWith("WCMETA."))
                        {
                            wcmetaFieldCount++;
                            // Example: the first WCMETA field "INS_Operator_REF.OP_Name" selects
                            // NULL AS WCMETA__01 and is recorded under
                            // WCMETA__OPERATOR__OP_PK__INS_Operator_REF__OP_Name01, made by
                            // joining target, field and counter and turning every dot into two
                            // underscores.
                            string newFieldName = "WCMETA__" + wcmetaFieldCount.ToString("00");
                            dbField = "NULL AS " + newFieldName;
                            string oldFieldName = (refTable + "." + fieldName + wcmetaFieldCount.ToString("00")).Replace(".", "__");


                            wcmetaFieldNameTranslation.Add( newFieldName, oldFieldName);
                        }
                        else
                        {
                            // Splits a target such as "PROJECT.PRJ_PK" into the table PROJECT and
                            // the key column PRJ_PK.
                            var refField = refTable.Substring(refTable.IndexOf(".") + 1);
                            refTable = refTable.Substring(0, refTable.IndexOf("."));

                            string joinSql;
                            // Example for the first join on a SECTION main table under SQL Server:
                            // "OBJ_Project_FK.PRJ_Name" selects J0.PRJ_Name and adds LEFT JOIN
                            // PROJECT AS J0 ON "SECTION"."OBJ_Project_FK" = "J0"."PRJ_PK". Oracle
                            // drops AS and quotes the alias and column in the select item.
                            if (isOracleDb)
                            {
                                joinSql = "LEFT JOIN {1} J{0} ON {5}{4}{5}.{5}{2}{5} = {5}J{0}{5}.{5}{3}{5}";
                                dbField = "\"" + (string.Format("J{0}", refTables.Count)) + "\"" + "." + "\"" + fieldName.Substring(fieldName.IndexOf(".") + 1) + "\"";
                            }
                            else
                            {
                                joinSql = "LEFT JOIN {1} AS J{0} ON {5}{4}{5}.{5}{2}{5} = {5}J{0}{5}.{5}{3}{5}";
                                dbField = (string.Format("J{0}", refTables.Count)) + "." + fieldName.Substring(fieldName.IndexOf(".") + 1);
                            }
                            // The left side of the join is the table that owns the prefix: OBJ_
                            // goes to SECTION or NODE, INS_ to the inspection table, OBS_ to the
                            // observation table, NOP_, NOE_ and POS_ to NODPART, NODENTRY and
                            // JOBPOS. Any other prefix adds no join even though an alias was
                            // assigned.
                            if (field.StartsWith("OBJ_"))
                            {
                                if (tableMain.StartsWith("SEC"))
                                    refTables.Add(field.ToUpperInvariant(), string.Format(joinSql, refTables.Count, refTable, field, refField, "SECTION", fs));
                                else
                                    refTables.Add(field.ToUpperInvariant(), string.Format(joinSql, refTables.Count, refTable, field, refField, "NODE", fs));
                            }
                            else if (field.StartsWith("INS_"))
                            {
                                if (tableMain.StartsWith("SEC"))
                                    refTables.Add(field.ToUpperInvariant(), string.Format(joinSql, refTables.Count, refTable, field, refField, "SECINSP", fs));
                                else
                                    refTables.Add(field.ToUpperInvariant(), string.Format(joinSql, refTables.Count, refTable, field, refField, "NODINSP", fs));
                            }
                            else if (field.StartsWith("OBS_"))
                            {
                                if (tableMain.StartsWith("SEC"))
                                    refTables.Add(field.ToUpperInvariant(), string.Format(joinSql, refTables.Count, refTable, field, refField, "SECOBS", fs));
                                else
                                    refTables.Add(field.ToUpperInvariant(), string.Format(joinSql, refTables.Count, refTable, field, refField, "NODOBS", fs));
                            }
                            else if (field.StartsWith("NOP_"))
                                refTables.Add(field.ToUpperInvariant(), string.Format(joinSql, refTables.Count, refTable, field, refField, "NODPART", fs));
                            else if (field.StartsWith("NOE_"))
                                refTables.Add(field.ToUpperInvariant(), string.Format(joinSql, refTables.Count, refTable, field, refField, "NODENTRY", fs));
                            else if (field.StartsWith("POS_"))
                                refTables.Add(field.ToUpperInvariant(), string.Format(joinSql, refTables.Count, refTable, field, refField, "JOBPOS", fs));
                        }
                    }
                }

                //Jobposition does not have a main table as we currently have in the data model
                if (tableMain.ToUpperInvariant() != "JOBPOS")
                {
                    // Plain prefixed names get their table: on a main table starting with SEC,
                    // OBJ_Key becomes "SECTION"."OBJ_Key", INS_ names go to SECINSP and OBS_ names
                    // to SECOBS; other main tables use NODE, NODINSP and NODOBS. Join results
                    // start with J, and names with other prefixes are left as they are.
                    if (dbField.StartsWith("OBJ_"))
                    {
                        if (tableMain.ToUpperInvariant().StartsWith("SEC"))
                            dbField = string.Format("{2}{0}{2}.{2}{1}{2}", "SECTION", dbField, fs);
                        else
                            dbField = string.Format("{2}{0}{2}.{2}{1}{2}", "NODE", dbField, fs);
                    }
                    else if (dbField.StartsWith("INS_"))
                    {
                        if (tableMain.ToUpperInvariant().StartsWith("SEC"))
                            dbField = string.Format("{2}{0}{2}.{2}{1}{2}", "SECINSP", dbField, fs);
                        else
                            dbField = string.Format("{2}{0}{2}.{2}{1}{2}", "NODINSP", dbField, fs);
                    }
                    else if (dbField.StartsWith("OBS_"))
                    {
                        if (tableMain.ToUpperInvariant().StartsWith("SEC"))
                            dbField = string.Format("{2}{0}{2}.{2}{1}{2}", "SECOBS", dbField, fs);
                        else
                            dbField = string.Format("{2}{0}{2}.{2}{1}{2}", "NODOBS", dbField, fs);
                    }
                }

                //Put fieldname to quotes (if necessary for DB server type)
                if (isOracleDb)
                {
                    // Oracle gets the name wrapped in quotes; items already containing a quote,
                    // the $CodeSequence placeholder and NULL AS placeholders are left alone.
                    if (dbField != string.Empty && (!dbField.Contains("\"")) 
                        && (!dbField.Contains("$CodeSequence"))
                        && (!dbField.Contains("NULL AS"))
                        )
                        dbField = "\"" + dbField + "\"";
                }
                // An empty name adds no column to the select list.
                if (dbField != string.Empty)
                    fieldListPrepared += dbField + ",";
            }
            if (fieldListPrepared.EndsWith(","))
                fieldListPrepared = fieldListPrepared.Substring(0, fieldListPrepared.Length - 1);
            // The $CodeSequence placeholder is replaced only when such a field exists: on
            // SqlConnection by the opcode sub query from GetSqlSpecialField, elsewhere by the
            // inspection key column aliased CS for SECTION or NODE main tables. For any other main
            // table on another provider the placeholder stays in the text.
            int csPos = _codeSequenceFieldId;
            if (csPos >= 0)
            {
                if (con.GetType().Name == "SqlConnection")
                {
                    var forSection = (tableMain.ToUpperInvariant() == "SECTION");
                    fieldListPrepared = fieldListPrepared.Replace("$CodeSequence", GetSqlSpecialField("$CodeSequence", forSection));
                }
                else if (tableMain.ToUpperInvariant() == "SECTION")
                {
                    fieldListPrepared = fieldListPrepared.Replace("$CodeSequence", "\"SECINSP\".\"INS_PK\" AS CS");
                }
                else if (tableMain.ToUpperInvariant() == "NODE")
                {
                    fieldListPrepared = fieldListPrepared.Replace("$CodeSequence", "\"NODINSP\".\"INS_PK\" AS CS");
                }

            }
            // With no fields at all, every column is selected.
            if (fieldListPrepared.Length == 0)
            {
                fieldListPrepared = "*";
            }
            else if (fieldListPrepared.EndsWith(","))
            {
                fieldListPrepared = fieldListPrepared.Substring(0, fieldListPrepared.Length - 2);
            }
            

            string qry = "SELECT " + fieldListPrepared;
            qry += " FROM " + _sqlTableSource;
            // Joins follow the table source in the order they were added, so each alias is defined
            // exactly once.
            foreach (var table in refTables.Values)
            {
                qry += " " + table;
            }
            return qry;
        }

        private string GetSqlWhereClause(string sqlWhere, Guid? inspPk, List<Guid> mainObjIds)
        {
            var tableMain = GetMainDataTable();

            string inspTable = "";
            string inspField = "";
            if (inspPk != null)
            {
                if (tableMain == "SECTION")
                {
                    inspTable = "SECINSP";
                    inspField = "INS_PK";
                }
                else if (tableMain == "SECOBS")
                {
                    inspTable = "SECOBS";
                    inspField = "OBS_Inspection_FK";
                }
                else if (tableMain == "NODE")
                {
                    inspTable = "NODINSP";
                    inspField = "INS_PK";
                }
                else if (tableMain == "NODOBS")
                {
                    inspTable = "NODOBS";
                    inspField = "OBS_Inspection_FK";
                }
                else if (tableMain == "SECOBSMM")
                {
                    inspTable = "SECOBS";
                    inspField = "OBS_Inspection_FK";
                }
                else if (tableMain == "NODOBSMM")
                {
                    inspTable = "NODOBS";
                    inspField = "OBS_Inspection_FK";
                }
                else if (tableMain == "JOBPOS")
                {
                    inspTable = "JOBPOS";
                    inspField = "POS_Inspection_REF";
                }

                if (!string.IsNullOrEmpty(inspTable) && !string.IsNullOrEmpty(inspField))
                {
                    sqlWhere = "\"" + inspTable + "\" .\"" + inspField + "\" = @INSPK AND (" + _sqlWhere + ")";
                    sqlWhere = sqlWhere.Replace(" AND ()", "");
                }
            }
            // For three ids and a main table containing SEC this appends AND ("SECTION"."OBJ_PK"
            // IN (@IN1,@IN2,@IN3)); the placeholders match the parameters GetDataReader adds. Main
            // tables containing neither SEC nor NOD get no id filter.
            if (mainObjIds.Count > 0)
            {
                var args = string.Join(",", Enumerable.Range(1, mainObjIds.Count).Select(x => ("@IN" + x)));

                if (tableMain.Contains("SEC"))
                {
                    sqlWhere += " AND (\"SECTION\".\"OBJ_PK\" IN (" + args + "))";
                }
                else if (tableMain.Contains("NOD"))
                {
                    sqlWhere += " AND (\"NODE\".\"OBJ_PK\" IN (" + args + "))";
                }


            }

            return sqlWhere;
        }

        // replace code sequence with sub query that returns the opcodes sequentially as stored in the database
        // needs separate queries for section and or nodes, 
        // as we dont have a lateralmain table in the database at the moment.
        private string GetSqlSpecialField(string field, bool forSection)
        {
            string result = "";
            // Only $CodeSequence, in any case, is known; other names give an empty string. The sub
            // query concatenates a comma and the code of each non-deleted observation of the row's
            // inspection in sort order through FOR XML PATH(''), then appends a comma, so codes A
            // and B give ",A,B," in column SP1.
            if (field.ToUpperInvariant() == "$CODESEQUENCE")
            {
                if (forSection)
                {
                    result = "((SELECT ','+OBS_OpCode FROM SECOBS WHERE SECOBS.OBS_Inspection_FK = SECINSP.INS_PK AND SECOBS.OBS_Deleted IS NULL ORDER BY SECOBS.OBS_SortOrder FOR XML PATH(''))+',') AS SP1";
                }
                else
                {
                    result = "((SELECT ','+OBS_OpCode FROM NODOBS WHERE NODOBS.OBS_Inspection_FK = NODINSP.INS_PK AND NODOBS.OBS_Deleted IS NULL ORDER BY NODOBS.OBS_SortOrder FOR XML PATH(''))+',') AS SP1";
                }
            }
            return result;
        }
        #endregion GetDataReader
        #region Properties
        /// <summary>
        /// Identifies the shared scope this is; Unknown for scopes made from a name.
        /// </summary>
        public NamedScopes NamedScope { get; }
        /// <summary>
        /// Read for the result tables and code sequences; a child scope may leave it null, and
        /// AddFailure then uses its parent's.
        /// </summary>
        public Definition Definition { get; set; }
        public bool CaseSensitive { get; set; }
        #endregion Properties
        #region DataRecords
        /// <summary>
        /// Returns null when no data record has that name.
        /// </summary>
        internal DataRecord GetDataRecord(string name)
        {
            _dataRecords.TryGetValue(name, out var result);
            return result;
        }
        /// <summary>
        /// The record is stored under its name attribute; a second record with the same name makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public void AddXmlDataRecord(XmlElement eleDataRecordItem)
        {
            var dataRecord = new DataRecord(this, eleDataRecordItem);
            _dataRecords.Add(dataRecord.Name, dataRecord);
        }
        /// <summary>
        /// A secondary query described by an XML element, with its own field list read by its own
        /// SELECT. KeyConnectFieldId indexes into this record's Fields, while ScopeKeyFieldId
        /// indexes into the owning scope's fields.
        /// </summary>
        public class DataRecord
        {
            private Scope _scope;
            public string Name { get; } = "";
            public string Table { get; } = "";
            private readonly string _aggregate = "";
            public string Parameters { get; } = "";
            public string ScopeKey { get; } = "";
            public int ScopeKeyFieldId { get; } = -1;

            public string KeyConnect { get; } = "";
            public int KeyConnectFieldId { get; } = -1;
            private string _restriction = "";
            public List<string> Fields { get; } = new List<string>();
            public DataRecord(Scope scope, XmlElement eleDataRecordItem)
            {
                _scope = scope;
                Name = eleDataRecordItem.GetAttribute("name");
                Table = eleDataRecordItem.GetAttribute("table");
                KeyConnect = eleDataRecordItem.GetAttribute("keyconnect");
                // Fields is still empty here, so KeyConnect always becomes field 0 of the record;
                // a missing attribute gives an empty name that still takes that slot.
                KeyConnectFieldId = GetOrCreateField(KeyConnect);
                ScopeKey = eleDataRecordItem.GetAttribute("scopekey");
                // ScopeKey is added to the owning scope's fields, so the main query selects it
                // too.
                ScopeKeyFieldId = _scope.GetOrCreateField(ScopeKey);


                _restriction = eleDataRecordItem.GetAttribute("restriction");
                Parameters = eleDataRecordItem.GetAttribute("parameters");
                _aggregate = eleDataRecordItem.GetAttribute("aggregate");
            }

            /// <summary>
            /// The same case-insensitive find-or-append as Scope.GetOrCreateField, applied to this
            /// record's list; returns the existing index or the new last index.
            /// </summary>
            public int GetOrCreateField(string field)
            {
                var fieldId = -1;
                if (Fields.Where(t => t.ToUpperInvariant() == field.ToUpperInvariant()).Count() > 0)
                {
                    for (var i = 0; i < Fields.Count; i++)
                    {
                        if (Fields[i].ToUpperInvariant() == field.ToUpperInvariant())
                        {
                            fieldId = i;
                            break;
                        }
                    }
                }
                else
                {
                    fieldId = Fields.Count;
                    Fields.Add(field);
                }
                return fieldId;
            }
            public int FieldCount => Fields.Count;
            public int ResultValueStartIndex { get; set; }
            /// <summary>
            /// Example: table NODPART with fields NOP_PK and NOP_Type and restriction "[NOP_Type] =
            /// 'X'" gives SELECT "NODPART"."NOP_PK","NODPART"."NOP_Type" FROM NODPART WHERE
            /// "NODPART"."NOP_Type" = 'X', since brackets become the table-qualified quoted column.
            /// </summary>
            public string CreateSql()
            {
                // A table name ending in ~CD switches to the fixed observation query; Fields and
                // the restriction are not used for it.
                if (Table.EndsWith("~CD"))
                {
                    return CreateSql_CD();
                }

                string sqlFields = "SELECT " + string.Join(",", Fields.Select(t => string.Format("\"{0}\".\"{1}\"", Table, t)));
                string sqlWhere = "";
                if (!string.IsNullOrEmpty(this._restriction))
                {
                    var fmt = "\"{0}\".\"";
                    sqlWhere = _restriction.Replace("[", string.Format(fmt, Table)).Replace("]", "\"");
                    sqlWhere = " WHERE " + sqlWhere;
                }
                return string.Format("{0} FROM {1}{2}", sqlFields, Table, sqlWhere);
            }
            private string CreateSql_CD()
            {
                // The text before ~ is the observation table, so SECOBS~CD reads from SECOBS.
                var tblPrefix = Table.Substring(0, Table.IndexOf("~"));
                // Only NODOBS uses OBS_Depth as the distance column; any other prefix reads
                // OBS_Distance.
                var distanceFieldName = tblPrefix == "NODOBS" ? "OBS_Depth" : "OBS_Distance";

                var cdFields = new List<string>()
                {
                    "OBS_PK",
                    "OBS_Inspection_FK",
                    distanceFieldName,
                    "OBS_CD_Code1",
                    "OBS_CD_Code2",
                    "OBS_SortOrder",

                    "OBS_ClockPos1",
                    "OBS_ClockPos2",
                    "OBS_C1_Value",
                    "OBS_C2_Value",
                    "OBS_Q1_Value",
                    "OBS_Q2_Value",
                    "OBS_Q3_Value",
                    "OBS_O1_Value",
                    "OBS_O2_Value",
                    "OBS_O3_Value",

                    "OBS_OpCode",
                };
                string sqlFields = "SELECT " + string.Join(",", cdFields.Select(t => string.Format("\"{0}\".\"{1}\"", tblPrefix, t)));
                // Rows are limited to non-deleted observations whose first CD code is neither null
                // nor empty.
                string sqlWhere = string.Format("WHERE \"{0}\".\"OBS_Deleted\" IS NULL AND NOT (\"{0}\".\"OBS_CD_Code1\" IS NULL OR \"{0}\".\"OBS_CD_Code1\" = '')", tblPrefix);
                return string.Format("{0} FROM {1} {2}", sqlFields, tblPrefix, sqlWhere);
            }//CreateSql_CD
        }
        #endregion DataRecords
        #region Fields
        /// <summary>
        /// Reading this adds Group to the field list when it is missing, even when Group is empty.
        /// </summary>
        public int GroupFieldId { get { return GetOrCreateField(Group); } }
        /// <summary>
        /// True once GetOrCreateField has created a field whose name starts with $.
        /// </summary>
        public bool HasCodeSequenceQuery { get { return _codeSequenceFieldId >= 0; } }
        /// <summary>
        /// Case-insensitive search for the first matching name; an empty name always fails, because
        /// the found text is checked with IsNullOrEmpty.
        /// </summary>
        public bool TryGetFieldIndex(string fieldColumnName, out int index)
        {
            index = -1;
            var temp = _fields.FirstOrDefault(t => t.ToUpperInvariant().Equals(fieldColumnName.ToUpperInvariant()));
            if (!string.IsNullOrEmpty(temp))
            {
                index = _fields.IndexOf(temp);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the row value for a named field only when it already is of type T; a missing
        /// field, null, DBNull or a value of another type, such as a long asked for as int, all
        /// give default(T). Null or empty rows and blank names also give default.
        /// </summary>
        public T GetFieldValue<T>(string fieldColumnName, object[] values)
        {
            T result = default;

            if (values == null || values.Length == 0 || string.IsNullOrWhiteSpace(fieldColumnName))
                return result;

            // The index is cached under the exact spelling passed in; a failed lookup is not
            // cached and is repeated on the next call.
            var ic = _fieldIndexCache.TryGetValue(fieldColumnName, out var fci);
            if (!ic && TryGetFieldIndex(fieldColumnName, out fci))
            {
                _fieldIndexCache.Add(fieldColumnName, fci);
                ic = true;
            }
            if (ic)
            {
                object value = values[fci];
                if (value is T tVal)
                    result = tVal;
            }
            return result;
        }

        /// <summary>
        /// Finds a field by name without regard to case, or appends it and returns the new index.
        /// Example: with OBJ_PK and INS_PK present, "ins_pk" returns 1 and "OBJ_Key" is appended as
        /// 2. With a data record name the field goes into that record's own list instead, and an
        /// unknown record gives -1 without adding anything.
        /// </summary>
        public int GetOrCreateField(string field, string dataRecordName = "")
        {
            var fieldId = -1;
            if (!string.IsNullOrEmpty(dataRecordName))
            {
                //find field from datarecord in scope
                if (_dataRecords.TryGetValue(dataRecordName, out var dataRecord))
                {
                    fieldId = dataRecord.GetOrCreateField(field);
                }
                return fieldId;
            }

            if (_fields.Where(t => t.ToUpperInvariant() == field.ToUpperInvariant()).Count() > 0)
            {
                for (var i = 0; i < _fields.Count; i++)
                {
                    if (_fields[i].ToUpperInvariant() == field.ToUpperInvariant())
                    {
                        fieldId = i;
                        break;
                    }
                }
            }
            else
            {
                fieldId = _fields.Count;
                _fields.Add(field);
                // A $ name is stored as written and marked as the code sequence field;
                // PrepareBaseQuery substitutes the SQL text for $CodeSequence later. A later $
                // field moves the mark to itself.
                if (field.StartsWith("$"))
                {
                    var tableMain = GetMainDataTable();
                    field = GetSqlSpecialField(field, tableMain.StartsWith("SEC"));
                    _codeSequenceFieldId = fieldId;
                }
            }
            return fieldId;
        }
        /// <summary>
        /// Record keys are ordinary fields, so this returns the same id GetOrCreateField would, and
        /// one field can serve as both.
        /// </summary>
        public int AddRecordKey(string field)
        {
            int fieldId = GetOrCreateField(field);
            RecordKeyFieldIds.Add(fieldId);
            return fieldId;
        }
        #endregion Fields
        #region Rules
        /// <summary>
        /// Rules run in the order they were added.
        /// </summary>
        public void AddXmlRule(XmlElement eleRule)
        {
            this.Rules.Add(new Rule(this, eleRule));
        }
        #endregion Rules
        #region Variables
        /// <summary>
        /// Keyed by the name attribute; a duplicate name makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public void AddXmlVariable(XmlElement eleVariableItem)
        {
            var variable = new Variable(this, eleVariableItem);
            _variables.Add(variable.Name, variable);
        }
        /// <summary>
        /// A named value recomputed per row from a field, a parameter or another variable by the
        /// method named in XML, with an optional empty value that replaces null results.
        /// </summary>
        internal class Variable
        {
            private Scope _scope;
            public string Name { get; } = "";
            public string Method { get; } = "";
            public string Record { get; } = "";
            public string Field { get; } = "";
            public int FieldId { get; } = -1;
            public string Parameters { get; } = "";
            /// <summary>
            /// NaN means no empty value was configured.
            /// </summary>
            private readonly double _emptyValue = double.NaN;
            public Variable(Scope scope, XmlElement eleVariableItem)
            {
                _scope = scope;
                this.Name = eleVariableItem.GetAttribute("name");
                // Method is upper-cased so XML may use any case; Record is trimmed and lower-cased
                // so it matches prev and next.
                this.Method = eleVariableItem.GetAttribute("method").ToUpperInvariant();
                this.Field = eleVariableItem.GetAttribute("field");
                this.Record = eleVariableItem.GetAttribute("record");
                if (!string.IsNullOrEmpty(Record))
                    this.Record = this.Record.Trim().ToLowerInvariant();

                this.Parameters = eleVariableItem.GetAttribute("parameters");
                // Without a field attribute FieldId stays -1, and the method works on the
                // CurrentValue left by the previous call.
                if (!string.IsNullOrEmpty(this.Field))
                {
                    this.FieldId = _scope.GetOrCreateField(this.Field);
                }
                // emptyvalue is parsed with the invariant culture; a missing or unparsable value
                // leaves NaN. Example: "0" makes empty results read as 0.0.
                var emptyValue = eleVariableItem.GetAttribute("emptyvalue");
                if (!string.IsNullOrEmpty(emptyValue) && 
                    !double.TryParse(emptyValue, NumberStyles.Any, CultureInfo.InvariantCulture, out _emptyValue))
                    _emptyValue = double.NaN;
            }
            /// <summary>
            /// Computes CurrentValue for one row. A null row sets NoData and keeps the old value.
            /// Prefixes are stripped before the switch: INITIAL limits the method to the initial
            /// call, and NUMERIC in front of TEXT asks for a numeric result from a text method.
            /// </summary>
            public void Calculate(object[] currentValues, bool isInitial)
            {
                NoData = currentValues == null;
                if (NoData)
                    return;
                bool numericResult = false;
                string method = this.Method;
                // INITIAL methods run only when isInitial is true, which for row lists is the
                // first row; the single-row ProceedWithRules always passes false, so they never
                // run there.
                if (method.StartsWith("INITIAL"))
                {
                    if (!isInitial)
                        return;
                    method = method.Substring(7);
                }

                if (method.StartsWith("NUMERICTEXT"))
                {
                    numericResult = true;
                    // Removing the seven letters of NUMERIC leaves TEXTLEFT, TEXTRIGHT or
                    // TEXTSUBSTR, which the switch handles.
                    method = method.Substring(7);
                }


                // Without a field the input is the value left by the previous call, except on the
                // initial call, where it starts as null.
                object currentValue = null;
                if (this.FieldId >= 0)
                {
                    currentValue = currentValues[this.FieldId];
                }
                else if (!isInitial)
                {
                    currentValue = CurrentValue;
                }

                // Parameters are first tried as the name of another variable in this scope, whose
                // CurrentValue is taken as it stands at this moment; failing that, as an
                // invariant-culture number, so "1,000.5" gives 1000.5. The parsed number is also
                // kept for the default case.
                object paramValue = null;
                double number = double.NaN;
                if (paramValue == null && !string.IsNullOrEmpty(this.Parameters))
                {
                    paramValue = _scope.GetVariableValue(this.Parameters);
                }
                if (paramValue == null && double.TryParse(this.Parameters, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number))
                {
                    paramValue = number;
                }

                // Null or DBNull input is replaced by the empty value before the method runs, when
                // one is set.
                currentValue = FieldOrEmptyValue(currentValue);
                switch (method)
                {
                    case "TEXTSUBSTR":
                    case "TEXTLEFT":
                    case "TEXTRIGHT":
                        // Text methods get the raw Parameters text, not the resolved variable
                        // value; Convert.ToString turns a null input into an empty string.
                        var tempText = DataValidator.BelleRen.Scope.CalculateTextValue(method, System.Convert.ToString(currentValue), this.Parameters) as string;
                        // A numeric result is parsed with the current culture; text that does not
                        // parse leaves CurrentValue unchanged, while a plain text method stores
                        // the text, null included.
                        if (numericResult && double.TryParse(tempText, out number))
                        {
                            this.CurrentValue = number;
                        }
                        else if (!numericResult)
                        {
                            this.CurrentValue = tempText;
                        }
                        break;
                    case "WKT":
                        {
                            this.CurrentValue = DataValidator.BelleRen.Scope.CalculateWKTValue(currentValue, this.Parameters);
                        }
                        break;
                    case "VALUE":
                        // VALUE takes only the parameter; VALUEOF prefers the field or previous
                        // value and falls back to the parameter.
                        this.CurrentValue = paramValue;
                        break;
                    case "VALUEOF":
                        this.CurrentValue = currentValue ?? paramValue;
                        break;

                    case "YEAROF":
                        this.CurrentValue = DataValidator.BelleRen.Scope.Calculate_YearOf(currentValue);
                        break;
                    case "MONTHOF":
                        this.CurrentValue = DataValidator.BelleRen.Scope.Calculate_MonthOf(currentValue);
                        break;
                    case "DAYOF":
                        this.CurrentValue = DataValidator.BelleRen.Scope.Calculate_DayOf(currentValue);
                        break;
                    case "DATEOF":
                        this.CurrentValue = DataValidator.BelleRen.Scope.Calculate_DateOf(currentValue);
                        break;
                    case "TIMEOF":
                        this.CurrentValue = DataValidator.BelleRen.Scope.Calculate_TimeOf(currentValue);
                        break;
                    case "HOUROF":
                        this.CurrentValue = DataValidator.BelleRen.Scope.Calculate_HourOf(currentValue);
                        break;
                    case "MINUTEOF":
                        this.CurrentValue = DataValidator.BelleRen.Scope.Calculate_MinuteOf(currentValue);
                        break;

                    //Calculation of values
                    case "NUMERICVALUEOF":
                        this.CurrentValue = DataValidator.BelleRen.Scope.Calculate_NumericValueOf(currentValue);
                        break;
                    // Example: field text "3.5" with parameters "2" and no variable named 2 gives
                    // paramValue 2.0, which is passed on as "2", and Calculate_AddSubtract returns
                    // 5.5.
                    case "CALCULATEADD":
                        this.CurrentValue = DataValidator.BelleRen.Scope.Calculate_AddSubtract(
                            currentValue,
                            true,
                            System.Convert.ToString(paramValue, CultureInfo.InvariantCulture));
                        break;
                    case "CALCULATESUBTRACT":
                        this.CurrentValue = DataValidator.BelleRen.Scope.Calculate_AddSubtract(
                            currentValue,
                            false,
                            System.Convert.ToString(paramValue, CultureInfo.InvariantCulture));
                        break;
                    case "CALCULATEMULTIPLY":
                        this.CurrentValue = DataValidator.BelleRen.Scope.Calculate_MultiplyDivide(
                            currentValue,
                            true,
                            System.Convert.ToString(paramValue, CultureInfo.InvariantCulture));
                        break;
                    case "CALCULATEDIVIDE":
                        this.CurrentValue = DataValidator.BelleRen.Scope.Calculate_MultiplyDivide(
                            currentValue,
                            false,
                            System.Convert.ToString(paramValue, CultureInfo.InvariantCulture));
                        break;

                    // These methods read the local clock through DateTime.Now.
                    case "CURRENTDATE":
                        CurrentValue = DateTime.Now.Date;
                        break;
                    case "CURRENTYEAR":
                        CurrentValue = DateTime.Now.Year;
                        break;
                    case "CURRENTMONTH":
                        CurrentValue = DateTime.Now.Month;
                        break;
                    case "CURRENTDAY":
                        CurrentValue = DateTime.Now.Day;
                        break;
                    // An unknown method with a numeric parameter just stores that number, so
                    // parameters "5" give 5.0; without one CurrentValue keeps its previous value.
                    default:
                        if (!string.IsNullOrEmpty(this.Parameters) && !double.IsNaN(number))
                        {
                            this.CurrentValue = number;
                        }
                        break;
                }
                // Results that end up null or DBNull take the empty value when one is set.
                if (this.CurrentValue == null || this.CurrentValue == DBNull.Value)
                {
                    if (!double.IsNaN(EmptyValue))
                        this.CurrentValue = EmptyValue;
                }
            }

            //returns the EmptyValue, if Fieldvalue == DBNull.Value or null
            private object FieldOrEmptyValue(object fieldValue)
            {
                if (!double.IsNaN(EmptyValue))
                {
                    if (fieldValue == null || fieldValue == DBNull.Value)
                        return EmptyValue;
                }
                return fieldValue;
            }

            /// <summary>
            /// Set on every call; true when the row given was null, such as the prev row for the
            /// first record or the next row for the last.
            /// </summary>
            public bool NoData { get; set; }
            /// <summary>
            /// Kept between calls and also written from outside through SetVariableValue.
            /// </summary>
            public object CurrentValue { get; set; }
            public double EmptyValue { get { return _emptyValue; } }
        }
        #endregion variables

        /// <summary>
        /// Adds the main object row for a root scope's row unless one already exists for values[1].
        /// In the named root scopes fields 0 and 1 are OBJ_PK and INS_PK, so the inspection key is
        /// the row id and the object key its SecLatNodId. Rows whose INS_SortOrder is zero, missing
        /// or not an int get no record here.
        /// </summary>
        private void CreateMainObjectRecord(object[] values)
        {
            if (_parentScope != null)
                return;
            var mainObjectRec = Definition.Result.MainObjects.Rows.Find((Guid)values[1]) as DatasetResult.MainObjectsRow;
            if (mainObjectRec == null)
            {
                var inspectionNumber = GetFieldValue<int>("INS_SortOrder", values);
                if (inspectionNumber != 0)
                {
                    mainObjectRec = Definition.Result.MainObjects.NewMainObjectsRow();
                    FillMainObjectRow(mainObjectRec, (Guid)values[1], (Guid)values[0], inspectionNumber, values);
                    Definition.Result.MainObjects.AddMainObjectsRow(mainObjectRec);
                }
            }
        }

        /// <summary>
        /// Handles one row of a root scope: ensures the main object record, then, unless
        /// jobPosOnly, translates the code sequence, stores record keys, calculates each variable
        /// with isInitial false and runs each active rule without neighbouring rows.
        /// </summary>
        public void ProceedWithRules(object[] values, bool jobPosOnly = false)
        {
            CreateMainObjectRecord(values);
            if (jobPosOnly)
                return;
            //translate code sequence to fitting values
            if ((_codeSequenceFieldId >= 0)
                && (Definition.AllCodeSequences != null)
                && (Definition.AllCodeSequences.Count > 0))
            {
                // Outside SQL Server the code sequence column holds the inspection key; a value
                // that parses as a Guid is swapped for its entry in AllCodeSequences, while the
                // comma list from SQL Server does not parse and stays as it is.
                var csCurrent = values[_codeSequenceFieldId].ToString();
                if (Guid.TryParse(csCurrent, out var csCurrentId))
                {
                    values[_codeSequenceFieldId] = Definition.AllCodeSequences[csCurrentId];
                }
            }
            // Keys are stored before the rules run, so child scopes can test their rows against
            // this one.
            AddRecordKeyValues(values);

            foreach (var variable in this._variables.Values)
            {
                variable.Calculate(values, false);
            }
            foreach (var rule in Rules.Where(r => !r.IsDeactivated))
            {
                // as this is used for the root element, there are no pre's and post's
                rule.Proceed(values, false, false, null, null);
            }
        }
        /// <summary>
        /// Handles all rows of a child or list scope as one ordered series. The whole list is
        /// accepted or skipped on its first row alone: if that row shares no record key with the
        /// parent, nothing runs. Record keys of all rows are stored before the first variable or
        /// rule runs.
        /// </summary>
        public void ProceedWithRules(List<object[]> values)
        {
            if (!IsRelatedToParent(values.FirstOrDefault()))
            {
                return;
            }
            values.ForEach(t => AddRecordKeyValues(t));
            object[] valuesNext = null;
            object[] valuesCurrent;
            object[] valuesPrev = null;
            for (var i = 0; i < values.Count; i++)
            {
                bool isFirst = (i == 0);
                bool isLast = (i == (values.Count - 1));

                // valuesPrev and valuesNext are set before the variables because prev and next
                // variables read them; on the first row prev is null and on the last row next is
                // null, which makes those variables report NoData.
                if (i > 0)
                    valuesPrev = values[i - 1];
                if (i + 1 < values.Count)
                    valuesNext = values[i + 1];
                else
                    valuesNext = null;

                foreach (var variable in _variables.Values)
                {
                    valuesCurrent = values[i];
                    // Record picks the row a variable reads: prev, next, or the current row for
                    // any other value.
                    switch (variable.Record)
                    {
                        case "prev":
                            valuesCurrent = valuesPrev;
                            break;
                        case "next":
                            valuesCurrent = valuesNext;
                            break;
                    }
                    // isFirst is passed as isInitial, so INITIAL variables are computed only from
                    // the first row and variables without a field start from null there.
                    variable.Calculate(valuesCurrent, isFirst);
                }
                ProceedWithRules(values[i], isFirst, isLast, valuesNext, valuesPrev);
            }
        }
        /// <summary>
        /// Runs each active rule with the row and its neighbours; the flags tell a rule whether it
        /// sees the first or the last row.
        /// </summary>
        public void ProceedWithRules(object[] valuesCurrent, bool isFirst, bool isLast, object[] valuesNext, object[] valuesPrev)
        {
            foreach (var rule in Rules.Where(r => !r.IsDeactivated))
            {
                rule.Proceed(valuesCurrent, isFirst, isLast, valuesNext, valuesPrev);
            }
        }
        public bool IsVariable(string name)
        {
            return _variables.ContainsKey(name);
        }
        /// <summary>
        /// Returns null for an unknown name, the same as for a variable whose value is null.
        /// </summary>
        public object GetVariableValue(string name)
        {
            object result = null;
            if (_variables.ContainsKey(name))
                result = _variables[name].CurrentValue;
            return result;
        }
        /// <summary>
        /// Unknown names are ignored.
        /// </summary>
        public void SetVariableValue(string name, object val)
        {
            if (_variables.TryGetValue(name, out var variable))
            {
                variable.CurrentValue = val;
            }
        }
        /// <summary>
        /// False for unknown names as well as for variables that had data on their last
        /// calculation.
        /// </summary>
        public bool IsVariableWithoutData(string name)
        {
            bool result = false;
            if (_variables.ContainsKey(name))
                result = _variables[name].NoData;
            return result;
        }
        /// <summary>
        /// Only scopes with sub scopes keep keys, since only children read them. Every record key
        /// value of the row is added, so a row with keys OBJ_PK and INS_PK adds both values.
        /// Nothing in this class removes keys, so they accumulate over all rows this Scope object
        /// handles.
        /// </summary>
        private void AddRecordKeyValues(IEnumerable<object> values)
        {
            if (SubScopes.Count == 0)
                return;
            foreach (var recordKeyFieldId in this.RecordKeyFieldIds)
            {
                var recordKey = values.ElementAt(recordKeyFieldId);
                _recordKeys.Add(recordKey);
            }
        }
        /// <summary>
        /// A root scope accepts any row. A child row is related when any of its record key values
        /// is in the parent's key set. Example: an observation row's OBS_Inspection_FK equals an
        /// INS_PK stored by the inspection scope, so it is related. Values are compared with
        /// Equals, so a boxed int never matches a boxed long.
        /// </summary>
        private bool IsRelatedToParent(IEnumerable<object> values)
        {
            if (_parentScope == null)
                return true;
            foreach (var keyRecordField in RecordKeyFieldIds)
            {
                var recordKey = values.ElementAt(keyRecordField);
                if (_parentScope._recordKeys.Contains(recordKey))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Records one failure of a rule: counts it on the rule row, on the main object row and,
        /// when given, on the sub object row, then adds a Failures row. Rule and sub object rows
        /// are created on first use with zero counts and incremented right after.
        /// </summary>
        private void AddFailure(Rule rule, object[] values, object mainObjectId, object secLatNodId = null, object subObjectId = null)
        {
            // A child scope without its own Definition uses its direct parent's; only one level up
            // is tried.
            var definition = this.Definition;
            if ((definition == null) && (_parentScope != null))
                definition = _parentScope.Definition;

            var ruleId = definition.Result.Rules.Rows.Find(rule.Id) as DatasetResult.RulesRow;
            if (ruleId == null)
            {
                ruleId = definition.Result.Rules.NewRulesRow();
                ruleId.Id = rule.Id;
                ruleId.FailureText = rule.FailureText;
                ruleId.Description = rule.Description;
                ruleId.FailureCount = 0;
                ruleId.IsError = rule.IsFailureError;
                ruleId.IsWarning = !rule.IsFailureError;
                ruleId.PropertyName = rule.ValidatePropertyName;
                definition.Result.Rules.AddRulesRow(ruleId);
            }
            ruleId.FailureCount++;
            // When no main object row exists yet, the related id is taken from a sub object row
            // whose id equals mainObjectId, else Guid.Empty, and the row is created only when
            // INS_SortOrder is non-zero; otherwise no main object count is kept.
            var mainObjectRec = definition.Result.MainObjects.Rows.Find(mainObjectId) as DatasetResult.MainObjectsRow;
            if (mainObjectRec == null)
            {
                var secLatNodeId = definition.Result.SubObjects.FirstOrDefault(x => x.Id.Equals(mainObjectId))?.MainObjectId;
                var inspectionNumber = GetFieldValue<int>("INS_SortOrder", values);
                if (inspectionNumber != 0)
                {
                    mainObjectRec = definition.Result.MainObjects.NewMainObjectsRow();

                    FillMainObjectRow(mainObjectRec, (Guid)mainObjectId, secLatNodeId??Guid.Empty, inspectionNumber, values);


                    definition.Result.MainObjects.AddMainObjectsRow(mainObjectRec);
                }
            }
            if (mainObjectRec != null)
            {
                mainObjectRec.FailureCount++;
                if (rule.IsFailureError)
                {
                    mainObjectRec.ErrorsCount++;
                }
                else
                {
                    mainObjectRec.WarningsCount++;
                }
            }
            if (subObjectId != null)
            {
                var subObjectRow = definition.Result.SubObjects.Rows.Find(subObjectId) as DatasetResult.SubObjectsRow;
                if (subObjectRow == null)
                {
                    subObjectRow = definition.Result.SubObjects.NewSubObjectsRow();
                    subObjectRow.Id = (Guid)subObjectId;
                    subObjectRow.MainObjectId = (Guid)mainObjectId;
                    // Text, observation number, distance and code come from the current row;
                    // fields that are missing or of another type give 0 or null through
                    // GetFieldValue.
                    subObjectRow.Text = GetRecordInfoText(values);
                    subObjectRow.ObsNo = GetFieldValue<int>("OBS_SortOrder", values);
                    subObjectRow.ObsDistance = GetFieldValue<decimal>("OBS_Distance", values);
                    subObjectRow.ObsCode = GetFieldValue<string>("OBS_OpCode", values);
                    subObjectRow.FailureCount = 0;
                    subObjectRow.WarningsCount = 0;
                    subObjectRow.ErrorsCount = 0;
                    definition.Result.SubObjects.AddSubObjectsRow(subObjectRow);
                }
                subObjectRow.FailureCount++;
                if (rule.IsFailureError)
                {
                    subObjectRow.ErrorsCount++;
                }
                else
                {
                    subObjectRow.WarningsCount++;
                }
            }
            var failure = definition.Result.Failures.NewFailuresRow();
            // A Guid secLatNodId from a root scope is used as is. Otherwise the id comes from the
            // sub object row with this subObjectId; that row exists by now, so SecLatNodId becomes
            // its MainObjectId, and without a sub object it is Guid.Empty.
            if (secLatNodId is Guid)
            {
                Guid entry = (Guid)secLatNodId;
                failure.SecLatNodId = entry;
            }
            else
            {
                failure.SecLatNodId = definition.Result.SubObjects.FirstOrDefault(x => x.Id.Equals(subObjectId))?.MainObjectId ?? Guid.Empty;
            }
            failure.MainObjectId = (Guid)mainObjectId;
            if (subObjectId != null)
                failure.SubObjectId = (Guid)subObjectId;
            failure.RuleId = rule.Id;
            failure.IsError = rule.IsFailureError;
            failure.IsWarning = !rule.IsFailureError;
            definition.Result.Failures.AddFailuresRow(failure);
        }
        /// <summary>
        /// Starts a main object row with all counts at zero; the text comes from the info
        /// expression and the numbers, start date and key from the named fields, each default when
        /// absent.
        /// </summary>
        private void FillMainObjectRow(DatasetResult.MainObjectsRow rowTofill, Guid mainObjectId, Guid relatedMainObjId, int inspectionNumber, object[] values)
        {
            rowTofill.Id = mainObjectId;
            rowTofill.SecLatNodId = relatedMainObjId;
            rowTofill.Text = GetRecordInfoText(values);
            rowTofill.SecLatNodNo = GetFieldValue<int>("OBJ_SortOrder", values);
            rowTofill.InspectionNo = inspectionNumber;
            rowTofill.TimeStamp = GetFieldValue<DateTime>("INS_StartDate", values);
            rowTofill.SecLatNodeKey = GetFieldValue<string>("OBJ_Key", values);
            rowTofill.FailureCount = 0;
            rowTofill.ErrorsCount = 0;
            rowTofill.WarningsCount = 0;
        }

        /// <summary>
        /// For a child scope values[0] is the sub object id and values[1] the main object id; for a
        /// root scope values[1] is the main object id and values[0] the related object id. In the
        /// named scopes these are the first two record keys, such as OBS_PK and OBS_Inspection_FK
        /// for observations or OBJ_PK and INS_PK for inspections.
        /// </summary>
        public void AddFailure(Rule rule, object[] values)
        {
            if (_parentScope != null)
            {
                AddFailure(rule, values, values[1], null, values[0]);
                return;
            }
            AddFailure(rule, values, values[1], values[0], null);
        }
        /// <summary>
        /// Without placeholders the expression is returned as stored, with no formatting applied.
        /// </summary>
        private string GetRecordInfoText(object[] values)
        {
            string text = _infoExpression;
            if (_infoExpressionFieldIds.Count > 0)
            {
                var infValues = new object[_infoExpressionFieldIds.Count];
                for (var i = 0; i < _infoExpressionFieldIds.Count; i++)
                {
                    infValues[i] = values[_infoExpressionFieldIds[i]];
                }
                // Values are passed in placeholder order, so {1:0.00} formats the second recorded
                // field.
                text = string.Format(_infoExpression, infValues);
            }
            return text;
        }
        /// <summary>
        /// Registry of the shared named scopes; Initialize replaces it with a new dictionary.
        /// </summary>
        private static System.Collections.Generic.Dictionary<NamedScopes, Scope> _allNamedScopes;

        /// <summary>
        /// Fills the registry once before the class is first used.
        /// </summary>
        static Scope()
        {
            Initialize();
        }

        /// <summary>
        /// Builds the fixed scope trees: section, lateral and node inspections as roots, with
        /// observations, observation media, job positions, node parts and node entries below them.
        /// Each scope's first two AddRecordKey calls fix fields 0 and 1, which AddFailure and
        /// CreateMainObjectRecord rely on. Calling it again replaces every scope, dropping fields,
        /// rules and keys added to the old ones; objects fetched earlier keep working but are no
        /// longer registered.
        /// </summary>
        public static void Initialize()
        {
            Scope scope;
            _allNamedScopes = new System.Collections.Generic.Dictionary<NamedScopes, Scope>();


            //SEC > INSP > OBS > OBS_MM
            scope = new Scope(NamedScopes.SectionInspections)
            {
                _sqlTableSource = @"SECTION JOIN SECINSP ON ""SECTION"".""OBJ_PK"" = ""SECINSP"".""INS_Section_FK""",
                _sqlWhere = @"NOT ""SECTION"".""OBJ_Type"" = 'LAT' AND ""SECTION"".""OBJ_Deleted"" IS NULL AND ""SECINSP"".""INS_Deleted"" IS NULL AND ""SECINSP"".""INS_Type""!='CLN'",
                _sqlOrderby = @"""SECTION"".""OBJ_SortOrder"""
            };
            // These calls make OBJ_PK field 0 and INS_PK field 1.
            scope.AddRecordKey("OBJ_PK");
            scope.AddRecordKey("INS_PK");
            _allNamedScopes.Add(scope.NamedScope, scope);
            // Children look up their parent in the registry, so the parent must be registered
            // first.
            scope = new Scope(NamedScopes.SectionInspectionObservations);
            _allNamedScopes[NamedScopes.SectionInspections].AddSubScope(scope);
            scope._sqlTableSource = @"SECOBS JOIN SECINSP ON ""SECOBS"".""OBS_Inspection_FK"" = ""SECINSP"".""INS_PK"" JOIN SECTION ON ""SECINSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK""";
            scope._sqlWhere = @"NOT ""SECTION"".""OBJ_Type"" = 'LAT' AND ""SECINSP"".""INS_Deleted"" IS NULL AND ""SECOBS"".""OBS_Deleted"" IS NULL";
            scope._sqlOrderby = @"""SECOBS"".""OBS_SortOrder""";
            scope.AddRecordKey("OBS_PK");
            scope.AddRecordKey("OBS_Inspection_FK");
            _allNamedScopes.Add(scope.NamedScope, scope);
            scope = new Scope(NamedScopes.SectionInspectionObservationMedias);
            _allNamedScopes[NamedScopes.SectionInspectionObservations].AddSubScope(scope);
            scope._sqlTableSource = @"SECOBSMM JOIN SECOBS ON ""SECOBSMM"".""OMM_Observation_FK"" = ""SECOBS"".""OBS_PK"" JOIN SECINSP ON ""SECOBS"".""OBS_Inspection_FK"" = ""SECINSP"".""INS_PK"" JOIN SECTION ON ""SECINSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK""";
            scope._sqlWhere = @"NOT ""SECTION"".""OBJ_Type"" = 'LAT' AND ""SECINSP"".""INS_Deleted"" IS NULL AND ""SECOBS"".""OBS_Deleted"" IS NULL AND ""SECOBSMM"".""OMM_Deleted"" IS NULL";
            scope._sqlOrderby = @"""SECOBSMM"".""OMM_SortOrder""";
            scope.AddRecordKey("OMM_PK");
            scope.AddRecordKey("OMM_Observation_FK");
            // OBJ_Key, INS_StartDate and OBS_Distance are record keys as well, so
            // IsRelatedToParent accepts a media row when any of these values is found in the
            // parent's key set.
            scope.AddRecordKey("OBJ_Key");
            scope.AddRecordKey("INS_StartDate");
            scope.AddRecordKey("OBS_Distance");
            _allNamedScopes.Add(scope.NamedScope, scope);

            // Job positions sit under section inspections only.
            scope = new Scope(NamedScopes.SectionJobPositions);
            _allNamedScopes[NamedScopes.SectionInspections].AddSubScope(scope);
            scope._sqlTableSource = @"JOBPOS JOIN SECINSP ON ""JOBPOS"".""POS_Inspection_REF"" = ""SECINSP"".""INS_PK"" JOIN SECTION ON ""SECINSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK""";
            scope._sqlWhere = @"NOT ""SECTION"".""OBJ_Type"" = 'LAT' AND ""SECINSP"".""INS_Deleted"" IS NULL AND ""JOBPOS"".""POS_Deleted"" IS NULL";
            scope._sqlOrderby = @"""JOBPOS"".""POS_Distance""";
            scope.AddRecordKey("POS_PK");
            scope.AddRecordKey("INS_PK");
            _allNamedScopes.Add(scope.NamedScope, scope);

            //LAT > INSP > OBS > OBS_MM
            scope = new Scope(NamedScopes.LateralInspections)
            {
                _sqlTableSource = @"SECTION JOIN SECINSP ON ""SECTION"".""OBJ_PK"" = ""SECINSP"".""INS_Section_FK""",
                _sqlWhere = @"""SECTION"".""OBJ_Type"" = 'LAT' AND ""SECTION"".""OBJ_Deleted"" IS NULL AND ""SECINSP"".""INS_Deleted"" IS NULL AND ""SECINSP"".""INS_Type""!='CLN'",
                _sqlOrderby = @"""SECTION"".""OBJ_SortOrder"""
            };
            scope.AddRecordKey("OBJ_PK");
            scope.AddRecordKey("INS_PK");
            _allNamedScopes.Add(scope.NamedScope, scope);
            scope = new Scope(NamedScopes.LateralInspectionObservations);
            _allNamedScopes[NamedScopes.LateralInspections].AddSubScope(scope);
            scope._sqlTableSource = @"SECOBS JOIN SECINSP ON ""SECOBS"".""OBS_Inspection_FK"" = ""SECINSP"".""INS_PK"" JOIN SECTION ON ""SECINSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK""";
            scope._sqlWhere = @"""SECTION"".""OBJ_Type"" = 'LAT' AND ""SECINSP"".""INS_Deleted"" IS NULL AND ""SECOBS"".""OBS_Deleted"" IS NULL";
            scope._sqlOrderby = @"""SECOBS"".""OBS_SortOrder""";
            scope.AddRecordKey("OBS_PK");
            scope.AddRecordKey("OBS_Inspection_FK");
            _allNamedScopes.Add(scope.NamedScope, scope);
            scope = new Scope(NamedScopes.LateralInspectionObservationMedias);
            _allNamedScopes[NamedScopes.LateralInspectionObservations].AddSubScope(scope);
            scope._sqlTableSource = @"SECOBSMM JOIN SECOBS ON ""SECOBSMM"".""OMM_Observation_FK"" = ""SECOBS"".""OBS_PK"" JOIN SECINSP ON ""SECOBS"".""OBS_Inspection_FK"" = ""SECINSP"".""INS_PK"" JOIN SECTION ON ""SECINSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK""";
            scope._sqlWhere = @"""SECTION"".""OBJ_Type"" = 'LAT' AND ""SECINSP"".""INS_Deleted"" IS NULL AND ""SECOBS"".""OBS_Deleted"" IS NULL AND ""SECOBSMM"".""OMM_Deleted"" IS NULL";
            scope._sqlOrderby = @"""SECOBSMM"".""OMM_SortOrder""";
            scope.AddRecordKey("OMM_PK");
            scope.AddRecordKey("OMM_Observation_FK");
            scope.AddRecordKey("OBJ_Key");
            scope.AddRecordKey("INS_StartDate");
            scope.AddRecordKey("OBS_Distance");
            _allNamedScopes.Add(scope.NamedScope, scope);

            //NOD - INSP - OBS - OBS_MM
            scope = new Scope(NamedScopes.NodeInspections)
            {
                _sqlTableSource = @"NODE JOIN NODINSP ON ""NODE"".""OBJ_PK"" = ""NODINSP"".""INS_Node_FK""",
                _sqlWhere = @"""NODE"".""OBJ_Deleted"" IS NULL AND ""NODINSP"".""INS_Deleted"" IS NULL AND ""NODINSP"".""INS_Type""!='CLN'",
                _sqlOrderby = @"""NODE"".""OBJ_SortOrder"""
            };
            scope.AddRecordKey("OBJ_PK");
            scope.AddRecordKey("INS_PK");
            _allNamedScopes.Add(scope.NamedScope, scope);

            // Parts and entries are joined to the node beside its inspections, so each part or
            // entry appears once per inspection of its node.
            var subScope = new Scope(NamedScopes.NodeParts);
            scope.AddSubScope(subScope);
            subScope._sqlTableSource = @"NODE JOIN NODINSP ON ""NODE"".""OBJ_PK"" = ""NODINSP"".""INS_Node_FK"" JOIN NODPART ON ""NODE"".""OBJ_PK"" = ""NODPART"".""NOP_Node_FK""";
            subScope._sqlWhere = @"""NODE"".""OBJ_Deleted"" IS NULL AND ""NODPART"".""NOP_Deleted"" IS NULL";
            subScope._sqlOrderby = @"""NODPART"".""NOP_SortOrder""";
            subScope.AddRecordKey("NOP_PK");
            subScope.AddRecordKey("INS_PK");
            subScope.AddRecordKey("NOP_Node_FK");
            _allNamedScopes.Add(subScope.NamedScope, subScope);

            var subScope2 = new Scope(NamedScopes.NodeEntries);
            scope.AddSubScope(subScope2);
            subScope2._sqlTableSource = @"NODE JOIN NODINSP ON ""NODE"".""OBJ_PK"" = ""NODINSP"".""INS_Node_FK"" JOIN NODENTRY ON ""NODE"".""OBJ_PK"" = ""NODENTRY"".""NOE_Node_FK""";
            subScope2._sqlWhere = @"""NODE"".""OBJ_Deleted"" IS NULL AND ""NODENTRY"".""NOE_Deleted"" IS NULL";
            subScope2._sqlOrderby = @"""NODENTRY"".""NOE_SortOrder""";
            subScope2.AddRecordKey("NOE_PK");
            subScope2.AddRecordKey("INS_PK");
            subScope2.AddRecordKey("NOE_Node_FK");
            _allNamedScopes.Add(subScope2.NamedScope, subScope2);

            scope = new Scope(NamedScopes.NodeInspectionObservations);
            _allNamedScopes[NamedScopes.NodeInspections].AddSubScope(scope);
            scope._sqlTableSource = @"NODOBS JOIN NODINSP ON ""NODOBS"".""OBS_Inspection_FK"" = ""NODINSP"".""INS_PK"" JOIN NODE ON ""NODINSP"".""INS_Node_FK"" = ""NODE"".""OBJ_PK""";
            scope._sqlWhere = @"""NODINSP"".""INS_Deleted"" IS NULL AND ""NODOBS"".""OBS_Deleted"" IS NULL";
            scope._sqlOrderby = @"""NODOBS"".""OBS_SortOrder""";
            scope.AddRecordKey("OBS_PK");
            scope.AddRecordKey("OBS_Inspection_FK");
            _allNamedScopes.Add(scope.NamedScope, scope);
            scope = new Scope(NamedScopes.NodeInspectionObservationMedias);
            _allNamedScopes[NamedScopes.NodeInspectionObservations].AddSubScope(scope);
            scope._sqlTableSource = @"NODOBSMM JOIN NODOBS ON ""NODOBSMM"".""OMM_Observation_FK"" = ""NODOBS"".""OBS_PK"" JOIN NODINSP ON ""NODOBS"".""OBS_Inspection_FK"" = ""NODINSP"".""INS_PK"" JOIN NODE ON ""NODINSP"".""INS_Node_FK"" = ""NODE"".""OBJ_PK""";
            scope._sqlWhere = @"""NODINSP"".""INS_Deleted"" IS NULL AND ""NODOBS"".""OBS_Deleted"" IS NULL AND ""NODOBSMM"".""OMM_Deleted"" IS NULL";
            scope._sqlOrderby = @"""NODOBSMM"".""OMM_SortOrder""";
            scope.AddRecordKey("OMM_PK");
            scope.AddRecordKey("OMM_Observation_FK");
            scope.AddRecordKey("OBJ_Key");
            scope.AddRecordKey("INS_StartDate");
            scope.AddRecordKey("OBS_Distance");
            _allNamedScopes.Add(scope.NamedScope, scope);
        }

        /// <summary>
        /// Applies a text method with up to five comma-separated integer parameters; parts that do
        /// not parse count as 0. TEXTLEFT "3" on "ABCDE" gives "ABC" and TEXTRIGHT "2" gives "DE";
        /// a value shorter than the count gives null, as does an unknown method.
        /// </summary>
        internal static object CalculateTextValue(string method, string value, string parameters)
        {
            object result = null;
            var splitParams = parameters.Split(new char[] { ',' });
            var intValues = new int[] { 0, 0, 0, 0, 0 };
            for (var iP = 0; iP < splitParams.Length; iP++)
            {
                if (!int.TryParse(splitParams[iP], out intValues[iP]))
                {
                    intValues[iP] = 0;
                }
            }
            switch (method)
            {
                case "TEXTSUBSTR":
                    // TEXTSUBSTR positions start at 1: the parameters "2,3" on "ABCDE" give "BCD".
                    // A value that is too short, a start of 0 or a count past the end gives null.
                    if (intValues[0] >= 1 && value.Length >= intValues[0])
                    {
                        if (splitParams.Length > 1)
                        {
                            if (intValues[1] >= 0 && intValues[1] <= value.Length - intValues[0] + 1)
                                result = value.Substring(intValues[0] - 1, intValues[1]);
                        }
                        else
                        {
                            result = value.Substring(intValues[0] - 1);
                        }
                    }
                    break;
                case "TEXTLEFT":
                    // A count of 0 gives an empty string rather than null.
                    if (value.Length >= intValues[0])
                    {
                        result = value.Substring(0, intValues[0]);
                    }
                    break;
                case "TEXTRIGHT":
                    if (value.Length >= intValues[0])
                    {
                        result = value.Substring(value.Length - intValues[0], intValues[0]);
                    }
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Parameters name a geometry function such as "=GetX()", matched after removing spaces and
        /// upper-casing. Null or DBNull values and unknown functions give null; =ISVALIDXY() gives
        /// 1 when both X and Y are found, else 0.
        /// </summary>
        internal static object CalculateWKTValue(object value, string parameters)
        {
            object result = null;

            if (value == null || value == DBNull.Value)
                return result;

            string method = parameters.Replace(" ", "").ToUpperInvariant();

            switch (method)
            {
                case "=ISVALIDXY()":
                    var x = ShapeWKTHelper.GetX(Convert.ToString(value));
                    var y = ShapeWKTHelper.GetY(Convert.ToString(value));
                    result = ((x == null) || (y == null)) ? 0 : 1;
                    break;
                case "=GETX()":
                    result = ShapeWKTHelper.GetX(Convert.ToString(value));
                    break;
                case "=GETY()":
                    result = ShapeWKTHelper.GetY(Convert.ToString(value));
                    break;
                case "=GETZ()":
                    result = ShapeWKTHelper.GetZ(Convert.ToString(value));
                    break;
                case "=GET2D()":
                    result = ShapeWKTHelper.Get2DLength(Convert.ToString(value));
                    break;
                case "=GET3D()":
                    result = ShapeWKTHelper.Get3DLength(Convert.ToString(value));
                    break;
                // A 3D length of zero gives null instead of a division.
                case "=GET2DTO3DRATIO()":
                    var tmp3d = ShapeWKTHelper.Get3DLength(Convert.ToString(value));
                    if (tmp3d == 0)
                    {
                        result = null;
                    }
                    else
                    {
                        var tmp2d = ShapeWKTHelper.Get2DLength(Convert.ToString(value));
                        result = tmp2d / tmp3d;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Adds the parameter to, or subtracts it from, the value, both turned into doubles by
        /// Calculate_NumericValueOf. Null, empty or unparsable text on either side gives null.
        /// Example: "3.5" and "2" give 5.5 or 1.5.
        /// </summary>
        internal static object Calculate_AddSubtract(object value, bool add, string parameters)
        {
            if (value == null || value == DBNull.Value)
                return null;
            var first = Calculate_NumericValueOf(value);
            if (first == null || first is string)
                return null;
            var second = Calculate_NumericValueOf(parameters);
            if (second == null || second is string)
                return null;
            if (add)
                return Convert.ToDouble(first) + Convert.ToDouble(second);
            else
                return Convert.ToDouble(first) - Convert.ToDouble(second);
        }

        /// <summary>
        /// Same input rules as Calculate_AddSubtract. Example: 10 and "4" give 40 or 2.5.
        /// </summary>
        internal static object Calculate_MultiplyDivide(object value, bool multiply, string parameters)
        {
            if (value == null || value == DBNull.Value)
                return null;
            var first = Calculate_NumericValueOf(value);
            if (first == null || first is string)
                return null;
            var second = Calculate_NumericValueOf(parameters);
            if (second == null || second is string)
                return null;

            var d1 = Convert.ToDouble(first);
            var d2 = Convert.ToDouble(second);

            if (multiply)
                return d1 * d2;
            else
            {
                // Dividing by zero returns the dividend unchanged, so 10 divided by 0 gives 10.
                if (d2 == 0)
                    return d1;
                else
                    return d1 / d2;
            }

        }

        /// <summary>
        /// Date parts accept a DateTime directly or parse text with the current culture; anything
        /// else, including unparsable text, gives null.
        /// </summary>
        internal static object Calculate_DateOf(object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            if (value is DateTime dt)
                return dt.Date;
            var result = DateTime.TryParse(Convert.ToString(value), out var dtValue);
            if (result)
                return dtValue.Date;
            return null;
        }
        internal static object Calculate_TimeOf(object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            if (value is DateTime dt)
                return GetTimeOnly(dt);
            var result = DateTime.TryParse(Convert.ToString(value), out var dtValue);
            if (result)
                return GetTimeOnly(dtValue);
            return null;
        }

        /// <summary>
        /// Keeps only the time of day as ticks from the start of DateTime, so the date part becomes
        /// that of DateTime.MinValue and only hours, minutes and smaller units carry meaning.
        /// </summary>
        internal static DateTime GetTimeOnly(DateTime dateTime)
        {
            var time = new DateTime(dateTime.Subtract(dateTime.Date).Ticks);
            return time;
        }

        internal static object Calculate_HourOf(object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            if (value is DateTime dt)
                return dt.Hour;
            var result = DateTime.TryParse(Convert.ToString(value), out var dtValue);
            if (result)
                return dtValue.Hour;
            return null;
        }
        internal static object Calculate_MinuteOf(object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            if (value is DateTime dt)
                return dt.Minute;
            var result = DateTime.TryParse(Convert.ToString(value), out var dtValue);
            if (result)
                return dtValue.Minute;
            return null;
        }
        internal static object Calculate_YearOf(object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            if (value is DateTime dt)
                return dt.Year;
            var result = DateTime.TryParse(Convert.ToString(value), out var dtValue);
            if (result)
                return dtValue.Year;
            return null;
        }
        internal static object Calculate_MonthOf(object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            if (value is DateTime dt)
                return dt.Month;
            var result = DateTime.TryParse(Convert.ToString(value), out var dtValue);
            if (result)
                return dtValue.Month;
            return null;
        }
        internal static object Calculate_DayOf(object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            if (value is DateTime dt)
                return dt.Day;
            var result = DateTime.TryParse(Convert.ToString(value), out var dtValue);
            if (result)
                return dtValue.Day;
            return null;
        }

        /// <summary>
        /// Turns a value into a number where it can: a DateTime becomes its OLE Automation date,
        /// where noon adds 0.5 to the day count, and text is parsed. Empty text and Guids give
        /// null, unparsable text is returned as the string and other types as they are, so callers
        /// treat a string result as not numeric.
        /// </summary>
        internal static object Calculate_NumericValueOf(object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            if (value is DateTime dt)
                return dt.ToOADate();
            if (value is string)
            {
                if ((string)value == string.Empty)
                    return null;
                // Strings are parsed as double precision with the invariant culture, so a comma
                // is not read as a decimal separator.
                bool result = Double.TryParse((string)value, NumberStyles.Any, CultureInfo.InvariantCulture, out var numericValue);
                if (result)
                {
                    return numericValue;
                }
            }
            //Guid are no reasonable input. Will always lead to "NaN", so null is better here
            if (value is Guid)
                return null;
            return value;
        }
    }
}
