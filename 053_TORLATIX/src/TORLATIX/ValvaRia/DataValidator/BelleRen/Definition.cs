/*
 * Loads validation rule definitions from XML files into named scopes and runs them against an
 * inspection database, collecting failures into a DatasetResult. The constructors parse each file
 * (or an extension plus the base file it names) into scopes for sections, laterals and nodes, each
 * with nested subscopes, and mark deactivated rules. DataFromDbConnection then resets Result,
 * optionally adds universal-rule failures as critical errors, builds per-inspection observation
 * code strings, and calls Validate. Validate streams each selected scope's records, replaces
 * meta-table placeholder columns with looked-up values, and feeds single records or grouped
 * batches to the scopes' rules. Afterwards main objects without failures are removed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using TORLATIX.Core;
using TORLATIX.Data;
using DataValidator.BelleRen;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using IDbCommand = System.Data.IDbCommand;
using IDbConnection = System.Data.IDbConnection;


namespace TORLATIX.ValvaRia.DataValidator.BelleRen
{
    public class Definition
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataValidator.BelleRen.Definition";
        /// <summary>
        /// Shared by every instance: maps a connection type to the first IDataAdapter type found in
        /// that connection's assembly module, so the module scan in GetDataAdapter runs once per
        /// connection type.
        /// </summary>
        private readonly static Dictionary<Type, Type> _connectionRelatedDataAdapterType = new Dictionary<Type, Type>();
        /// <summary>
        /// Replaced with a fresh DatasetResult at the start of each DataFromDbConnection call;
        /// AddCriticalError and the scopes' rules fill it during that call.
        /// </summary>
        public DatasetResult Result { get; private set; }
        /// <summary>
        /// Set only while a DataFromDbConnection call runs and reset to null at its end;
        /// GetMetaDataTables falls back to it when no meta connection is passed.
        /// </summary>
        public IDbConnection Connection { get; private set; }
        /// <summary>
        /// Filled from the path column of the first non-deleted PROJECT row at each
        /// DataFromDbConnection call; Convert.ToString turns a null or DBNull result into an empty
        /// string.
        /// </summary>
        public string CurrentProjectRootFolder { get; set; }
        /// <summary>
        /// Keyed by inspection key; each value is a comma-led list of that inspection's observation
        /// op codes in sort order, built by the first DataFromDbConnection overload or supplied to
        /// the second.
        /// </summary>
        public Dictionary<Guid, StringBuilder> AllCodeSequences { get; set; }
        /// <summary>
        /// Besides naming the loaded file, ReadXml uses this path to decide whether a plain
        /// definition file is a node file, so it must be set before ReadXml runs.
        /// </summary>
        public string ValidationFile { get; private set; } = "";
        /// <summary>The last write time (UTC) of <see cref="ValidationFile"/> when the definition was read.</summary>
        public DateTime ValidationFileLastWriteDate { get; private set; }
        private string CriticalErrorTxt;
        private XmlDocument _xmlDoc;
        private XmlDocument _xmlDocBasedOn;
        private UniversalValidationProcessor _universalValidationProcessor;

        /// <summary>
        /// Keyed "sec", "lat" or "nod" and filled by PrepareScope in insertion order; ReadXml
        /// relies on that order when it adds extension rules by index.
        /// </summary>
        private readonly Dictionary<string, Scope> _scopes = new Dictionary<string, Scope>();
        /// <summary>
        /// Full path of the base definition an extension file names; stays empty for a plain
        /// definition file.
        /// </summary>
        private string _xmlFileBasedOn = "";

        /// <summary>
        /// Reads one definition file: the write time is captured first, then the XML is parsed into
        /// scopes, and only then is the critical error label translated.
        /// </summary>
        public Definition(string xmlFile)
        {
            _universalValidationProcessor = new UniversalValidationProcessor();
            ValidationFile = xmlFile;
            ValidationFileLastWriteDate = File.GetLastWriteTimeUtc(xmlFile);
            _xmlDoc = new XmlDocument();
            _xmlDoc.Load(ValidationFile);
            ReadXml();
            InitializeTranslations();
        }

        /// <summary>
        /// One definition of the rules of several files (e.g. a standard's section and node files),
        /// each read as the one-file definition reads it; ValidationFile is then the first of them.
        /// </summary>
        public Definition(IEnumerable<string> xmlFiles)
        {
            // All files are read into the same _scopes dictionary, so two files that declare the
            // same scope key make PrepareScope's Dictionary.Add throw.
            _universalValidationProcessor = new UniversalValidationProcessor();
            List<string> files = xmlFiles.ToList();
            foreach (string xmlFile in files)
            {
                // ValidationFile is switched to each file before ReadXml so that the node-file
                // test inside ReadXml looks at the file being read.
                ValidationFile = xmlFile;
                _xmlDoc = new XmlDocument();
                _xmlDoc.Load(ValidationFile);
                ReadXml();
            }
            // After the loop ValidationFile points at the first file again; with an empty list it
            // becomes an empty string and the write date stays at its default.
            ValidationFile = files.FirstOrDefault() ?? "";
            if (files.Count > 0)
                ValidationFileLastWriteDate = File.GetLastWriteTimeUtc(ValidationFile);
            InitializeTranslations();
        }

        private void InitializeTranslations()
        {
            // Used as the prefix of critical-error texts built by AddCriticalError and
            // AddCriticalErrorInReverseWay; falls back to "Critical Error" when no translation is
            // found.
            CriticalErrorTxt = Translation.Txt(CLASS_NAME, "errorLabel", "Critical Error");
        }

        /// <summary>
        /// Gathers rules from each top-level scope and its direct subscopes only; rules that
        /// ReadXml placed on a third-level scope (the subscope's first subscope) are not in the
        /// returned list.
        /// </summary>
        public List<Rule> AllRules()
        {
            List<Rule> returnList = new List<Rule>();
            foreach (Scope scope in _scopes.Values)
            {
                returnList.AddRange(scope.Rules);
                foreach (Scope subScope in scope.SubScopes)
                {
                    returnList.AddRange(subScope.Rules);
                }
            }
            return returnList;
        }

        /// <summary>
        /// Records universal-rule results of one rule id as critical errors: per result it finds or
        /// creates a main object row keyed by the result's main object key and one rule row for the
        /// rule id, then adds a failure row linking them. The same results are then also recorded
        /// in reverse form by AddCriticalErrorInReverseWay.
        /// </summary>
        private void AddCriticalError(int ruleId, IEnumerable<UniversalValidationResult> ruleValidationResults)
        {
            foreach (var ruleValidationResult in ruleValidationResults)
            {
                // A main object may already exist from an earlier result or rule group; only
                // missing ones are created, and existing rows keep their counts.
                var mainObj = Result.MainObjects.FirstOrDefault(i => i.Id == ruleValidationResult.MainObjectPK);
                if (mainObj == null)
                {
                    mainObj = Result.MainObjects.NewMainObjectsRow();
                    mainObj.Id = ruleValidationResult.MainObjectPK;
                    mainObj.Text = ruleValidationResult.MainObjectText;
                    // The counts are the size of the whole rule group, not the number of results
                    // for this main object; with 3 results for one rule spread over 2 objects,
                    // each new object row gets 3.
                    mainObj.FailureCount = ruleValidationResults.Count();
                    mainObj.ErrorsCount = ruleValidationResults.Count();
                    // Marked virtual with a minimum time stamp, so these rows stand for objects
                    // created only to carry critical errors.
                    mainObj.IsVirtual = true;
                    mainObj.TimeStamp = DateTime.MinValue;
                    Result.MainObjects.AddMainObjectsRow(mainObj);
                }

                // The rule row is created once per rule id; later results of the same group find
                // it and only add failure rows.
                var r = Result.Rules.FirstOrDefault(i => i.Id == ruleValidationResult.RuleId);
                if (r == null)
                {
                    r = Result.Rules.NewRulesRow();
                    r.Id = ruleValidationResult.RuleId;
                    r.FailureCount = ruleValidationResults.Count();
                    r.Description = ruleValidationResult.RuleFauilureText;
                    // The failure text is the translated critical error label joined to the
                    // result's text, e.g. "Critical Error: " followed by the rule's failure text.
                    r.FailureText = CriticalErrorTxt + ": " + ruleValidationResult.RuleFauilureText;
                    r.IsError = true;
                    r.IsWarning = false;
                    r.IsCriticalError = true;
                    Result.Rules.AddRulesRow(r);
                }

                var f = Result.Failures.NewFailuresRow();
                f.MainObjectId = mainObj.Id;
                f.RuleId = r.Id;
                // The failure's SecLatNodId repeats the main object key of the result.
                f.SecLatNodId = ruleValidationResult.MainObjectPK;
                Result.Failures.AddFailuresRow(f);
            } 
            AddCriticalErrorInReverseWay(ruleId, ruleValidationResults);
        }

        /// <summary>
        /// Builds the reverse view of one rule group: a single new main object stands for the rule,
        /// and each result becomes its own virtual rule row whose failure text is the affected
        /// object's text, linked back through a failure row.
        /// </summary>
        private void AddCriticalErrorInReverseWay(int ruleId, IEnumerable<UniversalValidationResult> ruleValidationResults)
        {
            var mainObj = Result.MainObjects.NewMainObjectsRow();
            mainObj.Id = Guid.NewGuid();
            // The synthetic object's text comes from the first result only; an empty group gives
            // the label followed by ": " and nothing else, since FirstOrDefault yields null.
            mainObj.Text = CriticalErrorTxt + ": " + ruleValidationResults.FirstOrDefault()?.RuleFauilureText;
            mainObj.FailureCount = ruleValidationResults.Count();
            mainObj.ErrorsCount = ruleValidationResults.Count();
            mainObj.TimeStamp = DateTime.MinValue;
            Result.MainObjects.AddMainObjectsRow(mainObj);

            foreach (var ruleValidationResult in ruleValidationResults)
            {
                var r = Result.Rules.NewRulesRow();
                    // Virtual rule ids count up from 900000 using the current number of rule rows;
                    // with 3 rule rows already present, the next one gets 900004 and the one after
                    // 900005.
                    r.Id = 900000 + Result.Rules.Rows.Count + 1;
                    r.FailureCount = ruleValidationResults.Count();
                    r.Description = ruleValidationResult.RuleFauilureText;
                    r.FailureText = ruleValidationResult.MainObjectText;
                    r.IsError = true;
                    r.IsWarning = false;
                    r.IsCriticalError = true;
                    r.IsVirtual = true;
                    Result.Rules.AddRulesRow(r);

                var f = Result.Failures.NewFailuresRow();
                f.MainObjectId = mainObj.Id;
                f.RuleId = r.Id;
                f.IsError = true;
                f.IsWarning = false;
                // The object key of the result is kept on the failure, so each virtual rule row
                // can still be traced to the real object.
                f.SecLatNodId = ruleValidationResult.MainObjectPK;
                Result.Failures.AddFailuresRow(f);
            }
        }

        /// <summary>
        /// Runs a full validation: resets Result, returns it empty when the connection is null,
        /// optionally records universal-rule failures, opens the connection if needed, reads the
        /// project folder, builds the code sequences for non-SqlConnection connections, then
        /// validates the selected scopes. The flags choose scopes as described in Validate; inspPk
        /// narrows the queries to one inspection.
        /// </summary>
        public DatasetResult DataFromDbConnection(IDbConnection connection,
            bool sectionOnly = false,
            bool lateralOnly = false,
            bool nodeOnly = false,
            Guid? inspPk = null, 
            IDbConnection metaConnection = null, 
            bool jobPosOnly = false,
            IEnumerable<Guid> currentMainObjectIds = null,
            bool includeUniversalRules = false,
            bool skipMediaValidation = false,
            CancellationToken cancelToken = default(CancellationToken))
        {
            Result = new DatasetResult();
            // Primary keys on the Id columns make Rows.Find available and make adding a second row
            // with an existing Id throw a ConstraintException.
            Result.Rules.PrimaryKey = new DataColumn[] { Result.Rules.IdColumn };
            Result.MainObjects.PrimaryKey = new DataColumn[] { Result.MainObjects.IdColumn };
            Result.SubObjects.PrimaryKey = new DataColumn[] { Result.SubObjects.IdColumn };
            Result.SubObjects2.PrimaryKey = new DataColumn[] { Result.SubObjects2.IdColumn };
            Connection = connection;
            if (Connection == null)
            {
                return Result;
            }
            // Universal results are grouped by rule id so that AddCriticalError handles each
            // rule's results together and creates one rule row per id.
            if (includeUniversalRules)
            {
                var universalValidationResults = _universalValidationProcessor.Validate(connection, nodeOnly, inspPk);
                var allResults = universalValidationResults.GroupBy(i => i.RuleId);
                foreach (var ruleValidationResults in allResults)
                {
                    AddCriticalError(ruleValidationResults.Key, ruleValidationResults);
                }
            }
            // Oracle is recognised by the connection type's full name containing "ORACLE" in any
            // case; it changes parameter markers and how key values are read.
            var isOracle = Connection.GetType().FullName.ToUpperInvariant().Contains("ORACLE");
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            IDbCommand cmd = connection.CreateCommand();
            cmd.CommandText = "SELECT \"PROJECT\".\"PRJ_Path\" FROM \"PROJECT\" WHERE \"PROJECT\".\"PRJ_Deleted\" IS NULL";
            CurrentProjectRootFolder = Convert.ToString(cmd.ExecuteScalar());
            cmd.Dispose();
            cmd = null;

            // For a connection whose type is named SqlConnection this block is skipped and
            // AllCodeSequences keeps whatever it held before.
            if (Connection.GetType().Name != "SqlConnection")
            {
                AllCodeSequences = new Dictionary<Guid, StringBuilder>();
                // Two passes over the same steps: pass 1 uses the section tables SECINSP and
                // SECOBS, pass 2 the node tables NODINSP and NODOBS.
                for (int z = 1; z <= 2; z++)
                {
                    string a = z == 1 ? "SECINSP" : "NODINSP";
                    string b = z == 1 ? "SECOBS" : "NODOBS";
                    DataSet ds1 = new DataSet();
                    DataSet ds2 = new DataSet();
                    DataTable perPrimDt = null;
                    cmd = Connection.CreateCommand();
                    // GROUP BY returns each inspection key once per table, which matters because
                    // Dictionary.Add below throws on a repeated key.
                    cmd.CommandText = "SELECT \"" + a + "\".\"INS_PK\" FROM \"" + a + "\" WHERE \"" + a + "\".\"INS_Deleted\" IS NULL GROUP BY \"" + a + "\".\"INS_PK\"";
                    if (inspPk != null)
                    {
                        cmd.CommandText = "SELECT \"" + a + "\".\"INS_PK\" FROM \"" + a + "\" WHERE \"" + a + "\".\"INS_PK\" = @INSPK AND \"" + a + "\".\"INS_Deleted\" IS NULL GROUP BY \"" + a + "\".\"INS_PK\"";
                        // The command object is reused for both queries of a pass, so earlier
                        // parameters are cleared before the new one is added.
                        cmd.Parameters.Clear();
                        IDbDataParameter p = cmd.CreateParameter();
                        p.ParameterName = "INSPK";
                        // Oracle gets the key as a byte array and the ":INSPK" marker; other
                        // providers get the Guid itself under "@INSPK".
                        if (isOracle)
                        {
                            p.Value = inspPk.Value.ToByteArray();
                            cmd.CommandText = cmd.CommandText.Replace("@INSPK", ":INSPK");
                        }
                        else
                        {
                            p.Value = inspPk.Value;
                        }
                        cmd.Parameters.Add(p);
                    }
                    // GetDataAdapter finds the adapter class for this provider; the fill puts the
                    // result set into the first table of the DataSet.
                    GetDataAdapter(cmd).Fill(ds1);
                    perPrimDt = ds1.Tables[0];
                    if (isOracle)
                    {
                        // Each inspection gets a StringBuilder that starts with a single comma and
                        // has room for 255 characters; Oracle keys arrive as bytes and are turned
                        // into Guids first.
                        perPrimDt.AsEnumerable().Select(item => new { insp = item[0], sb = new StringBuilder(",", 255) }).ToList().ForEach(t => { AllCodeSequences.Add(t.insp.ToGuid().Value, t.sb); });
                    }
                    else
                    {
                        perPrimDt.AsEnumerable().Select(item => new { insp = item[0], sb = new StringBuilder(",", 255) }).ToList().ForEach(t => { AllCodeSequences.Add((Guid)t.insp, t.sb); });
                    }
                    // The key table is emptied and disposed before the observation query, as only
                    // the dictionary is needed from here on.
                    perPrimDt.Rows.Clear(); perPrimDt.Dispose(); perPrimDt = null;
                    DataTable obsDt = null;

                    cmd.CommandText = "SELECT \"" + b + "\".\"OBS_Inspection_FK\", \"" + b + "\".\"OBS_OpCode\", \"" + b + "\".\"OBS_SortOrder\" FROM \"" + b + "\" WHERE \"" + b + "\".\"OBS_Deleted\" IS NULL";
                    if (inspPk != null)
                    {
                        cmd.CommandText = "SELECT \"" + b + "\".\"OBS_Inspection_FK\", \"" + b + "\".\"OBS_OpCode\", \"" + b + "\".\"OBS_SortOrder\" FROM \"" + b + "\" WHERE \"" + b + "\".\"OBS_Inspection_FK\" = @INSPK AND \"" + b + "\".\"OBS_Deleted\" IS NULL";
                        cmd.Parameters.Clear();
                        IDbDataParameter p = cmd.CreateParameter();
                        p.ParameterName = "INSPK";
                        if (isOracle)
                        {
                            p.Value = inspPk.Value.ToByteArray();
                            cmd.CommandText = cmd.CommandText.Replace("@INSPK", ":INSPK");
                        }
                        else
                        {
                            p.Value = inspPk.Value;
                        }
                        cmd.Parameters.Add(p);
                    }
                    GetDataAdapter(cmd).Fill(ds2);
                    obsDt = ds2.Tables[0];
                    DataColumn colObsInspectionFk = obsDt.Columns[0];
                    DataColumn colObsOpCode = obsDt.Columns[1];
                    DataColumn colObsSortOrder = obsDt.Columns[2];
                    // Observations are appended in ascending sort order, a null sort order
                    // counting as 0; for op codes "BCD" with order 2 and "AEC" with order 1, the
                    // sequence becomes ",AEC,BCD,", so every code sits between two commas.
                    foreach (var row in obsDt.AsEnumerable().OrderBy(t => t.Field<int?>(colObsSortOrder) ?? 0))
                    {
                        Guid insp_pk = Guid.Empty;
                        if (isOracle)
                        {
                            insp_pk = row[colObsInspectionFk].ToGuid().Value;
                        }
                        else
                        {
                            insp_pk = row.Field<Guid>(colObsInspectionFk);
                        }
                        StringBuilder sb;
                        // Observations whose inspection key has no entry, for example one not
                        // present in the key query, are skipped.
                        if (AllCodeSequences.TryGetValue(insp_pk, out sb))
                        {
                            sb.Append(row.Field<string>(colObsOpCode)).Append(",");
                        }
                    }
                    obsDt.Rows.Clear(); obsDt.Dispose(); obsDt = null;
                }
            }
            // The cancellation token and the media flag reach only this overload's Validate call;
            // the other overload uses their defaults.
            Validate(sectionOnly, lateralOnly, nodeOnly, inspPk, metaConnection, jobPosOnly, isOracle, currentMainObjectIds, skipMediaValidation, cancelToken);
            if (connection == null)
            {
                Connection.Close();
                Connection.Dispose();
            }
            // The connection is detached from this instance after validation; the caller still
            // owns and closes it.
            Connection = null;

            // Main objects without failures are dropped; the query is copied with ToArray first so
            // rows can be removed while iterating.
            foreach (var mainObjRow in Result.MainObjects.AsEnumerable().Where(item => item.FailureCount == 0).ToArray())
            {
                Result.MainObjects.RemoveMainObjectsRow(mainObjRow);
            }
            return Result;
        }

        /// <summary>
        /// Validates with code sequences the caller already has: no universal rules run and no
        /// sequences are built, and Validate runs once per inspection key in the dictionary with
        /// that key narrowing the queries. All runs add to the same Result; an empty dictionary
        /// returns a Result with empty tables.
        /// </summary>
        public DatasetResult DataFromDbConnection(IDbConnection connection,
            Dictionary<Guid, StringBuilder> _allCodeSequences,
            bool sectionOnly = false,
            bool lateralOnly = false,
            bool nodeOnly = false,
            IDbConnection metaConnection = null,
            bool jobPosOnly = false,
            IEnumerable<Guid> currentMainObjectIds = null)
        {
            AllCodeSequences = _allCodeSequences;
            Result = new DatasetResult();
            Result.Rules.PrimaryKey = new DataColumn[] { Result.Rules.IdColumn };
            Result.MainObjects.PrimaryKey = new DataColumn[] { Result.MainObjects.IdColumn };
            Result.SubObjects.PrimaryKey = new DataColumn[] { Result.SubObjects.IdColumn };
            Result.SubObjects2.PrimaryKey = new DataColumn[] { Result.SubObjects2.IdColumn };
            Connection = connection;
            if (Connection == null)
            {
                return Result;
            }
            var isOracle = Connection.GetType().FullName.ToUpperInvariant().Contains("ORACLE");
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            IDbCommand cmd = connection.CreateCommand();
            cmd.CommandText = "SELECT \"PROJECT\".\"PRJ_Path\" FROM \"PROJECT\" WHERE \"PROJECT\".\"PRJ_Deleted\" IS NULL";
            CurrentProjectRootFolder = Convert.ToString(cmd.ExecuteScalar());
            cmd.Dispose();
            cmd = null;
            // Each run validates every selected scope again for a single inspection, so the number
            // of queries grows with the number of keys.
            foreach (var inspGuid in AllCodeSequences.Keys)
            {
                Validate(sectionOnly, lateralOnly, nodeOnly, inspGuid, metaConnection, jobPosOnly, isOracle, currentMainObjectIds);
            }
            if (connection == null)
            {
                Connection.Close();
                Connection.Dispose();
            }
            Connection = null;
            foreach (var mainObjRow in Result.MainObjects.AsEnumerable().Where(item => item.FailureCount == 0).ToArray())
            {
                Result.MainObjects.RemoveMainObjectsRow(mainObjRow);
            }
            return Result;
        }

        /// <summary>
        /// Walks the top-level scopes chosen by the flags, streaming each scope's records through
        /// its rules, then each subscope and sub-subscope with rules, batching rows of one group
        /// together. The values buffer is reused across readers and reallocated whenever a new
        /// reader reports its field count.
        /// </summary>
        private void Validate(bool sectionOnly, bool lateralOnly, bool nodeOnly, Guid? inspPk, IDbConnection metaConnection, bool jobPosOnly, bool isOracle, IEnumerable<Guid> currentMainObjectIds,
            bool skipMediaValidation = false, CancellationToken cancelToken = default(CancellationToken))
        {
            int fieldCount = 0;
            object[] values = new object[1];
            IDataReader rdr = null;
            foreach (var scope in _scopes.Values)
            {
                // Cancellation is checked only between scopes and subscopes, not per record, so a
                // long scan finishes its current reader before stopping.
                cancelToken.ThrowIfCancellationRequested();
                bool check = false;
                // With jobPosOnly set, a scope whose tree has a job position scope is taken;
                // otherwise the flag tests below still decide, so jobPosOnly alone does not
                // exclude a top-level scope.
                if (jobPosOnly && ScopeContainsJobPositions(scope))
                {
                    check = true;
                }
                else if (scope.NamedScope == NamedScopes.SectionInspections && (!lateralOnly && !nodeOnly))
                {
                    check = true;
                }
                else if (scope.NamedScope == NamedScopes.LateralInspections && (!sectionOnly && !nodeOnly))
                {
                    check = true;
                }
                else if (scope.NamedScope == NamedScopes.NodeInspections && (!sectionOnly && !lateralOnly))
                {
                    check = true;
                }
                else if ((scope.NamedScope == NamedScopes.SectionInspections) && sectionOnly)
                {
                    check = true;
                }
                else if ((scope.NamedScope == NamedScopes.LateralInspections) && lateralOnly)
                {
                    check = true;
                }
                else if ((scope.NamedScope == NamedScopes.NodeInspections) && nodeOnly)
                {
                    check = true;
                }
                else
                {
                    check = false;
                }
                if (check == false)
                {
                    continue;
                }
                // The scope is given this definition before its reader is created and its rules
                // run.
                scope.Definition = this;
                fieldCount = 0;
                rdr = scope.GetDataReader(Connection, inspPk, currentMainObjectIds);
                // Meta lookups are loaded from the reader's column names before the first Read, so
                // the substitution below can run on every record.
                DataSet ds = GetMetaDataTables(rdr, metaConnection);
                int j = 0, k = 0, m = 0;
                while (rdr.Read())
                {
                    j++;
                    if (fieldCount == 0)
                    {
                        fieldCount = rdr.FieldCount;
                        values = new object[fieldCount];
                    }
                    // GetValues overwrites the shared buffer each time; that is safe for top-level
                    // records because each record is handed to the rules before the next Read.
                    rdr.GetValues(values);
                    // On Oracle every byte array value in the record, not only key columns, is
                    // turned into a Guid before the rules see it.
                    if (isOracle)
                    {
                        for (int i = 0; i < values.Length; i++)
                        {
                            var v = values[i] as byte[];
                            if (v != null)
                            {
                                values[i] = v.ToGuid();
                            }
                        }
                    }
                    // Placeholder meta columns are replaced with their looked-up values before the
                    // rules run on the record.
                    SetValuesForMetaTableFields(ds, values);
                    scope.ProceedWithRules(values, jobPosOnly);
                    var objKey = scope.GetFieldValue<string>("OBJ_Key", values);
                    var copy = new object[values.Length];
                    values.CopyTo(copy, 0);
                }
                rdr.Close();
                rdr.Dispose(); rdr = null;

                fieldCount = 0;
                // One list holds the current batch for all subscope levels and is cleared before
                // each level starts.
                var observations = new List<object[]>();
                foreach (var subscope in scope.SubScopes)
                {
                    cancelToken.ThrowIfCancellationRequested();
                    if (jobPosOnly && !ScopeContainsJobPositions(subscope)) { continue; };
                    // Subscopes without rules are not queried at all, but their own subscopes are
                    // still visited below.
                    if (subscope.Rules.Count > 0)
                    {
                        subscope.Definition = this;
                        fieldCount = 0;
                        object groupValue = null;
                        rdr = subscope.GetDataReader(Connection, inspPk, currentMainObjectIds);
                        DataSet subDs = GetMetaDataTables(rdr, metaConnection);
                        while (rdr.Read())
                        {
                            k++;
                            if (fieldCount == 0)
                            {
                                fieldCount = rdr.FieldCount;
                                values = new object[fieldCount];
                            }
                            rdr.GetValues(values);
                            if (isOracle)
                            {
                                for (int i = 0; i < values.Length; i++)
                                {
                                    var v = values[i] as byte[];
                                    if (v != null)
                                    {
                                        values[i] = v.ToGuid();
                                    }
                                }
                            }
                            SetValuesForMetaTableFields(subDs, values);
                            // Rows are batched while the group column keeps its value; for group
                            // values A, A, B the first two rows go in one batch, which is handed
                            // to the rules when B arrives, and B is handed over after the loop.
                            // Only consecutive rows are grouped, so the reader's row order decides
                            // the batches.
                            if (!values[subscope.GroupFieldId].Equals(groupValue) && observations.Count > 0)
                            {
                                subscope.ProceedWithRules(observations);
                                observations.Clear();
                            }
                            // The row is cloned because the buffer is overwritten by the next
                            // GetValues while the batch still holds it.
                            observations.Add((object[])values.Clone());
                            groupValue = values[subscope.GroupFieldId];
                        }
                        // The last group is never followed by a change of value, so it is flushed
                        // here after the reader is exhausted.
                        if (observations.Count > 0)
                        {
                            subscope.ProceedWithRules(observations);
                            observations.Clear();
                        }
                        rdr.Close();
                        rdr.Dispose(); rdr = null;
                    }

                    fieldCount = 0;
                    observations.Clear();
                    var mainObs = Result.MainObjects;
                    foreach (var subscope2 in subscope.SubScopes)
                    {
                        cancelToken.ThrowIfCancellationRequested();
                        if (jobPosOnly && !ScopeContainsJobPositions(subscope2)) { continue; };
                        // The observation media are left out when the caller skips them (export without media).
                        if (skipMediaValidation && subscope2.NamedScope.ToString().EndsWith("Medias")) { continue; }
                        if (subscope2.Rules.Count > 0)
                        {
                            subscope2.Definition = this;
                            fieldCount = 0;
                            object groupValue = null;
                            // Unlike the levels above, this reader gets null for the inspection
                            // key rather than inspPk.
                            rdr = subscope2.GetDataReader(Connection, null, currentMainObjectIds);
                            DataSet subDs2 = GetMetaDataTables(rdr, metaConnection);
                            while (rdr.Read())
                            {
                                m++;
                                if (fieldCount == 0)
                                {
                                    fieldCount = rdr.FieldCount;
                                    values = new object[fieldCount];
                                }
                                rdr.GetValues(values);
                                if (isOracle)
                                {
                                    for (int i = 0; i < values.Length; i++)
                                    {
                                        var v = values[i] as byte[];
                                        if (v != null)
                                        {
                                            values[i] = v.ToGuid();
                                        }
                                    }
                                }
                                SetValuesForMetaTableFields(subDs2, values);
                                if (!values[subscope2.GroupFieldId].Equals(groupValue) && observations.Count > 0)
                                {
                                    subscope2.ProceedWithRules(observations);
                                    observations.Clear();
                                }
                                observations.Add((object[])values.Clone());
                                groupValue = values[subscope2.GroupFieldId];
                            }
                            if (observations.Count > 0)
                            {
                                subscope2.ProceedWithRules(observations);
                                observations.Clear();
                            }
                            rdr.Close();
                            rdr.Dispose(); rdr = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds an adapter for the command's provider by scanning the module that defines the
        /// connection type for the first type implementing IDataAdapter, caching the type per
        /// connection type. The adapter is created through a constructor taking the command; when
        /// no such type is found the method returns null.
        /// </summary>
        private IDataAdapter GetDataAdapter(IDbCommand cmd)
        {
            IDataAdapter adapter = null;
            Type foundTye = null;
            var connectionType = cmd.Connection.GetType();
            if (_connectionRelatedDataAdapterType.ContainsKey(connectionType))
            {
                foundTye = _connectionRelatedDataAdapterType[connectionType];
            }
            else
            {
                foreach (var item in cmd.Connection.GetType().Module.GetTypes())
                {
                    if (item.GetInterface("IDataAdapter") != null)
                    {
                        foundTye = item;
                        _connectionRelatedDataAdapterType.Add(connectionType, foundTye);
                        break;
                    }
                }
            }
            if (foundTye != null)
            {
                adapter = (IDataAdapter)Activator.CreateInstance(foundTye, cmd);
            }
            return adapter;
        }

        /// <summary>
        /// A scope counts when its own NamedScope name contains "JobPositions" or any scope below
        /// it does, checked recursively through every level.
        /// </summary>
        private bool ScopeContainsJobPositions(Scope scope)
        {
            if (scope.NamedScope.ToString().Contains("JobPositions"))
            {
                return true;
            }
            if (scope.SubScopes.Count > 0 && scope.SubScopes.Any(s => ScopeContainsJobPositions(s)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps a scope attribute to top-level scopes and registers them under "sec", "lat" or
        /// "nod"; "seclat" registers and returns both section and lateral scopes, so every rule of
        /// that block is added to both. An unknown name returns an empty list and the block is
        /// skipped; a key registered twice makes Dictionary.Add throw.
        /// </summary>
        private List<Scope> PrepareScope(string scopeName)
        {
            List<Scope> returnList = new List<Scope>();
            Scope scope = null;
            switch (scopeName)
            {
                case "seclat":
                    scope = Scope.GetNamedScope(NamedScopes.SectionInspections);
                    _scopes.Add("sec", scope);
                    returnList.Add(scope);
                    scope = Scope.GetNamedScope(NamedScopes.LateralInspections);
                    _scopes.Add("lat", scope);
                    returnList.Add(scope);
                    break;
                case "sec":
                    scope = Scope.GetNamedScope(NamedScopes.SectionInspections);
                    _scopes.Add("sec", scope);
                    returnList.Add(scope);
                    break;
                case "lat":
                    scope = Scope.GetNamedScope(NamedScopes.LateralInspections);
                    _scopes.Add("lat", scope);
                    returnList.Add(scope);
                    break;
                case "nod":
                    scope = Scope.GetNamedScope(NamedScopes.NodeInspections);
                    _scopes.Add("nod", scope);
                    returnList.Add(scope);
                    break;
            }
            return returnList;
        }

        /// <summary>
        /// Reads the loaded document into scopes. An extension file ("wcvalidationextension" root)
        /// first loads the base file it names from the shared documents folder, reads that, then
        /// adds its own rules; a plain file is read directly. In both cases the loaded document's
        /// deactivated rules are applied last.
        /// </summary>
        private void ReadXml()
        {
            // Scope.Initialize runs at the start of every read, including each file read by the
            // multi-file constructor.
            Scope.Initialize();
            var isNode = false;
            if (_xmlDoc.DocumentElement.Name == "wcvalidationextension")
            {
                XmlNode basedOnNode = _xmlDoc.DocumentElement.SelectSingleNode("settings/basedon");
                // The base file name from settings/basedon is combined with the CommonDocuments
                // folder and "TORLATIX\Common\DataValidator"; a missing basedon element makes
                // InnerText throw.
                _xmlFileBasedOn = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), 
                    @"TORLATIX\Common\DataValidator", 
                    basedOnNode.InnerText);
                // Whether the base is a node definition is decided from the base file's path, not
                // the extension's.
                isNode = IsNodeValidationFile(_xmlFileBasedOn);
                _xmlDocBasedOn = new XmlDocument();
                _xmlDocBasedOn.Load(_xmlFileBasedOn);
                ReadXml(_xmlDocBasedOn.DocumentElement, isNode);
                // Universal rules are read from the extension document, not from the base file.
                _universalValidationProcessor.InitalizeRulesFromXml(_xmlDoc, isNode);

                foreach (XmlElement ele in _xmlDoc.DocumentElement.SelectNodes("rules/rule"))
                {
                    // ElementAt relies on the dictionary's insertion order. With a "seclat" base,
                    // index 0 is "sec" and index 1 is "lat"; a single-scope base uses index 0.
                    var kvp = _scopes.ElementAt(0);
                    kvp.Value.AddXmlRule(ele);
                }
                // Nested extension rules go to the second registered scope when there is one,
                // otherwise to the only scope; with a "seclat" base they go to "lat", with a "nod"
                // base to "nod" itself rather than to a subscope.
                foreach (XmlElement subele in _xmlDoc.DocumentElement.SelectNodes("rules/rules/rule"))
                {
                    var kvp = _scopes.ElementAt(Math.Min(1, _scopes.Count - 1));
                    kvp.Value.AddXmlRule(subele);
                }
            }
            else
            {
                isNode = IsNodeValidationFile(ValidationFile);
                ReadXml(_xmlDoc.DocumentElement, isNode);
                _universalValidationProcessor.InitalizeRulesFromXml(_xmlDoc, isNode);
            }
            // Deactivation ids are read from the loaded document, so for an extension they come
            // from the extension file; XmlConvert throws when an id is not an integer.
            XmlNodeList deactivated = _xmlDoc.DocumentElement.SelectNodes("deactivatedrules/rule");
            foreach (XmlElement ele in deactivated)
            {
                var id = XmlConvert.ToInt32(ele.GetAttribute("id"));
                foreach (var scope in _scopes.Values)
                {
                    // Only top-level scope rules are searched, and the search stops at the first
                    // scope holding the id, so with a "seclat" block only the section copy of a
                    // shared rule is deactivated.
                    var r = scope.Rules.Find(t => t.Id == id);
                    if (r != null)
                    {
                        r.IsDeactivated = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A path is treated as a node definition when it contains "_NOD" in any case, e.g.
        /// "Std_nod.xml"; the test covers the whole path, folders included, and an empty or blank
        /// path gives false.
        /// </summary>
        private bool IsNodeValidationFile(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return false;
            }
            return fileName.ToUpperInvariant().Contains("_NOD");
        }

        /// <summary>
        /// Parses one definition root into scopes: each "rules" child picks its top-level scopes
        /// and sets their restriction, info expression and case sensitivity, then adds rules,
        /// variables and foreign data records; nested "rules" elements fill a subscope, and rules
        /// one level deeper fill that subscope's first subscope.
        /// </summary>
        private void ReadXml(XmlElement eleRoot, bool isNode = false)
        {
            // Translation is applied to the whole document first, so rule texts read below already
            // carry the current language.
            ApplyXmlTranslation(eleRoot.OwnerDocument);
            var nodeList = eleRoot.GetElementsByTagName("rules");
            var deactivatedRules = new List<string>();
            foreach (XmlNode child in eleRoot.ChildNodes)
            {
                if (child.LocalName == "deactivatedrules")
                {
                    XmlNodeList deactivated = ((XmlElement)child).SelectNodes("rule");
                    if (deactivated != null && deactivated.Count > 0)
                    {
                        deactivatedRules = deactivated.Cast<XmlNode>()
                          .Select(node => node.Attributes["id"].Value)
                          .ToList();
                    }
                }
                else if (child.LocalName == "rules")
                {
                    XmlElement child1 = (XmlElement)child;
                    string scope = child1.GetAttribute("scope");
                    // GetAttribute returns an empty string for a missing attribute, so a missing
                    // or blank scope falls back to "nod" for node files and "seclat" otherwise.
                    if (scope.Trim()?.Length == 0)
                    {
                        scope = isNode ? "nod" : "seclat";
                    }
                    foreach (Scope scopeItem in PrepareScope(scope))
                    {
                        scopeItem.SetRestriction(child1.GetAttribute("restriction"));
                        scopeItem.SetInfoExpression(child1.GetAttribute("infoexpr"));
                        scopeItem.SetCaseSensitive(child1.GetAttribute("casesensitive"));
                        foreach (XmlNode childLvl2 in child1.ChildNodes)
                        {
                            if (childLvl2.LocalName == "rule")
                            {
                                scopeItem.AddXmlRule((XmlElement)childLvl2);
                                continue;
                            }
                            if (childLvl2.LocalName == "variables")
                            {
                                foreach (XmlNode childLvl3 in childLvl2.ChildNodes)
                                {
                                    if (childLvl3.LocalName == "item")
                                    {
                                        scopeItem.AddXmlVariable((XmlElement)childLvl3);
                                    }
                                }
                                continue;
                            }
                            if (childLvl2.LocalName == "foreigndata")
                            {
                                foreach (XmlNode childLvl3 in childLvl2.ChildNodes)
                                {
                                    if (childLvl3.LocalName == "datarecord")
                                    {
                                        scopeItem.AddXmlDataRecord((XmlElement)childLvl3);
                                    }
                                }
                                continue;
                            }
                            if (childLvl2.LocalName == "rules")
                            {
                                Scope subscope = null;
                                // The nested scope attribute is compared in lower case; "nodpart",
                                // "nodentry" and "jobposition" pick dedicated subscopes and set
                                // the column their rows are grouped by.
                                var restr = ((XmlElement)childLvl2).GetAttribute("scope").ToLowerInvariant();
                                if (restr == "nodpart")
                                {
                                    subscope = scopeItem.SubScopes.Find(t => t.NamedScope == NamedScopes.NodeParts);
                                    if (subscope != null)
                                    {
                                        subscope.Group = "INS_PK";
                                    }
                                }
                                else if (restr == "nodentry")
                                {
                                    subscope = scopeItem.SubScopes.Find(t => t.NamedScope == NamedScopes.NodeEntries);
                                    if (subscope != null)
                                    {
                                        subscope.Group = "INS_PK";
                                    }
                                }
                                else if (restr == "jobposition")
                                {
                                    subscope = scopeItem.SubScopes.Find(t => t.NamedScope == NamedScopes.SectionJobPositions ||
                                                                             t.NamedScope == NamedScopes.LateralJobPositions ||
                                                                             t.NamedScope == NamedScopes.NodeJobPositions);
                                    if (subscope != null)
                                    {
                                        subscope.Group = "POS_Object_REF";
                                    }
                                }
                                // Any other value, or a dedicated subscope the top-level scope
                                // does not have, falls back to the observation subscope grouped by
                                // its inspection key.
                                if (subscope == null)
                                {
                                    subscope = scopeItem.SubScopes.Find(t => t.NamedScope == NamedScopes.SectionInspectionObservations ||
                                                                             t.NamedScope == NamedScopes.LateralInspectionObservations ||
                                                                             t.NamedScope == NamedScopes.NodeInspectionObservations);
                                    if (subscope != null)
                                    {
                                        subscope.Group = "OBS_Inspection_FK";
                                    }
                                }
                                subscope.SetInfoExpression(((XmlElement)childLvl2).GetAttribute("infoexpr"));
                                subscope.SetCaseSensitive(((XmlElement)childLvl2).GetAttribute("casesensitive"));
                                foreach (XmlNode childLvl3 in childLvl2.ChildNodes)
                                {
                                    if (childLvl3.LocalName == "rule")
                                    {
                                        subscope.AddXmlRule((XmlElement)childLvl3);
                                        continue;
                                    }
                                    if (childLvl3.LocalName == "variables")
                                    {
                                        foreach (XmlNode childLvl4 in childLvl3.ChildNodes)
                                        {
                                            if (childLvl4.LocalName == "item")
                                            {
                                                subscope.AddXmlVariable((XmlElement)childLvl4);
                                            }
                                        }
                                        continue;
                                    }
                                    if (childLvl3.LocalName == "foreigndata")
                                    {
                                        foreach (XmlNode childLvl4 in childLvl3.ChildNodes)
                                        {
                                            if (childLvl4.LocalName == "datarecord")
                                            {
                                                subscope.AddXmlDataRecord((XmlElement)childLvl4);
                                            }
                                        }
                                        continue;
                                    }
                                    if (childLvl3.LocalName == "rules")
                                    {
                                        // Third-level rules always go to the subscope's first
                                        // subscope, grouped by the observation key; when the
                                        // subscope has none, the element is ignored.
                                        if (subscope.SubScopes.Count > 0)
                                        {
                                            var subsubscope = subscope.SubScopes[0];
                                            subsubscope.SetInfoExpression(((XmlElement)childLvl3).GetAttribute("infoexpr"));
                                            subsubscope.SetCaseSensitive(((XmlElement)childLvl3).GetAttribute("casesensitive"));
                                            subsubscope.Group = "OMM_Observation_FK";
                                            foreach (XmlNode childLvl4 in childLvl3.ChildNodes)
                                            {
                                                if (childLvl4.LocalName == "rule")
                                                {
                                                    subsubscope.AddXmlRule((XmlElement)childLvl4);
                                                    continue;
                                                }
                                                if (childLvl4.LocalName == "variables")
                                                {
                                                    foreach (XmlNode childLvl5 in childLvl4.ChildNodes)
                                                    {
                                                        if (childLvl5.LocalName == "item")
                                                        {
                                                            subsubscope.AddXmlVariable((XmlElement)childLvl5);
                                                        }
                                                    }
                                                    continue;
                                                }
                                                if (childLvl4.LocalName == "foreigndata")
                                                {
                                                    foreach (XmlNode childLvl5 in childLvl4.ChildNodes)
                                                    {
                                                        if (childLvl5.LocalName == "datarecord")
                                                        {
                                                            subsubscope.AddXmlDataRecord((XmlElement)childLvl5);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits the current language at the first underscore, e.g. "de_CH" gives the language
        /// "de"; without an underscore, with one at position 0, or with no current language, the
        /// language part is null. Translation is applied to each element below the document
        /// element, but not to the root itself.
        /// </summary>
        private static void ApplyXmlTranslation(XmlDocument xmlDoc)
        {
            string language = null;
            string languageAndCountry = Translation.CurrentLanguage;
            int pos = languageAndCountry?.IndexOf("_") ?? -1;
            if (pos > 0)
            {
                language = languageAndCountry.Substring(0, pos);
            }
            foreach (var child in xmlDoc.DocumentElement.ChildNodes)
            {
                var childEle = child as XmlElement;
                if (childEle != null)
                {
                    ApplyXmlTranslation(childEle, languageAndCountry, language);
                }
            }
        }

        /// <summary>
        /// Applies translation to this element and then recursively to every element below it, in
        /// document order.
        /// </summary>
        private static void ApplyXmlTranslation(XmlElement ele, string languageAndCountry, string language)
        {
            TranslationHelper.ApplyTranslation(ele, languageAndCountry, language);
            foreach (var child in ele.ChildNodes)
            {
                var childEle = child as XmlElement;
                if (childEle != null)
                {
                    ApplyXmlTranslation(childEle, languageAndCountry, language);
                }
            }
        }

        /// <summary>
        /// Builds lookup tables for placeholder columns named "WCMETA__table__key__datakey__source"
        /// plus two trailing characters. For "WCMETA__T__K__D__S01" the last two characters are
        /// dropped, each "__" becomes "$", and the split gives table T, key K, data key D and
        /// source field S. A ValidatorSettings table records, per placeholder, where the value
        /// comes from and where it goes; each meta table is then loaded in full.
        /// </summary>
        private DataSet GetMetaDataTables(IDataReader dataReader, IDbConnection metaConnection)
        {
            var finalMetaFields = new Dictionary<string, List<string>>();
            var ds = new DataSet();
            DataTable adt = new DataTable("ValidatorSettings");
            adt.Columns.Add("SetName", typeof(string));
            adt.Columns.Add("MetaTableName", typeof(string));
            adt.Columns.Add("MetaTableKey", typeof(string));
            adt.Columns.Add("MetaTableFieldName", typeof(string));
            adt.Columns.Add("MetaTableFieldIndex", typeof(int));
            adt.Columns.Add("MetaTableFieldResultIndex", typeof(int));
            adt.Columns.Add("SourceField", typeof(string));
            adt.Columns.Add("SourceFieldResultIndex", typeof(int));
            ds.Tables.Add(adt);
            List<string> allFieldsInRecord = new List<string>();
            for (int i = 0; i < dataReader.FieldCount; i++)
            {
                allFieldsInRecord.Add(dataReader.GetName(i));
            }
            for (int i = 0; i < allFieldsInRecord.Count; i++)
            {
                string item = allFieldsInRecord[i];
                if (item.StartsWith("WCMETA__"))
                {
                    var parts = item.Substring(0, item.Length - 2).Replace("__", "$").Split('$');
                    string tableName = parts[1];
                    string keyField = parts[2];
                    string dataKeyField = parts[3];
                    string sourceFieldName = parts[4];
                    List<string> fields = null;
                    // Each meta table's field list starts with its key field, so the key is column
                    // 0 of the query and of the loaded table.
                    if (!finalMetaFields.ContainsKey(tableName))
                    {
                        fields = new List<string>() { keyField };
                        finalMetaFields.Add(tableName, fields);
                    }
                    else
                    {
                        fields = finalMetaFields[tableName];
                    }
                    if (!fields.Contains(sourceFieldName))
                    {
                        fields.Add(sourceFieldName);
                    }
                    DataRow dr = adt.NewRow();
                    dr.SetField("SetName", "Mapping");
                    dr.SetField("MetaTableName", tableName);
                    dr.SetField("MetaTableKey", keyField);
                    dr.SetField("MetaTableFieldName", sourceFieldName);
                    // The field's position in the list equals its column position in the meta
                    // query, which SetValuesForMetaTableFields uses to pick the value from the
                    // found row.
                    dr.SetField("MetaTableFieldIndex", fields.IndexOf(sourceFieldName));
                    dr.SetField("MetaTableFieldResultIndex", i);
                    dr.SetField("SourceField", dataKeyField);
                    // IndexOf gives the reader column that holds the key to look up; it is -1 when
                    // the record has no column of that name.
                    dr.SetField("SourceFieldResultIndex", allFieldsInRecord.IndexOf(dataKeyField));
                    adt.Rows.Add(dr);
                }
            }
            metaConnection = metaConnection ?? Connection;
            // A closed connection is opened here and closed again at the end, while a connection
            // that was already open is left open.
            var connectionOpen = metaConnection.State == ConnectionState.Closed;
            if (connectionOpen)
            {
                metaConnection.Open();
            }
            var isOracle = metaConnection.GetType().FullName.ToUpperInvariant().Contains("ORACLE");
            foreach (var kvp in finalMetaFields)
            {
                string allfields = "";
                DataTable dt = new DataTable(kvp.Key);
                for (int i = 0; i < kvp.Value.Count; i++)
                {
                    Type t = typeof(object);
                    if (i == 0)
                    {
                        // The key column is typed Guid and made the primary key, so Rows.Find can
                        // look records up by the Guid key values of the main reader.
                        t = typeof(Guid);
                        allfields += "\"" + kvp.Key + "\".\"" + kvp.Value[i] + "\"";
                    }
                    else
                    {
                        allfields += ",\"" + kvp.Key + "\".\"" + kvp.Value[i] + "\"";
                    }
                    dt.Columns.Add(kvp.Value[i], t);
                }
                dt.PrimaryKey = new[] { dt.Columns[0] };
                ds.Tables.Add(dt);
                string sql = string.Format("SELECT {0} FROM {1}", allfields, kvp.Key);
                IDbCommand cmd = metaConnection.CreateCommand();
                cmd.CommandText = sql;
                IDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    object[] values = new object[kvp.Value.Count];
                    dr.GetValues(values);
                    // Oracle returns the key as bytes; it is converted so it matches the Guid
                    // column and the Guid keys in the records.
                    if (isOracle && values[0] is byte[])
                    {
                        values[0] = ((byte[])values[0]).ToGuid();
                    }
                    // With a primary key set, LoadDataRow updates an existing row with the same
                    // key instead of adding a duplicate.
                    dt.LoadDataRow(values, true);
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            if (connectionOpen)
            {
                metaConnection.Close();
            }
            return ds;
        }

        /// <summary>
        /// Replaces each placeholder column of a record with the value from the matching meta table
        /// row, found by the record's data key; when no row matches, the placeholder keeps the
        /// value the reader returned.
        /// </summary>
        private void SetValuesForMetaTableFields(DataSet metaDs, object[] values)
        {
            DataTable dt = metaDs.Tables["ValidatorSettings"];
            foreach (DataRow dr in dt.Rows)
            {
                string setName = dr.Field<string>("SetName");
                if (setName == "Mapping")
                {
                    var key = values[dr.Field<int>("SourceFieldResultIndex")];
                    string tableName = dr.Field<string>("MetaTableName");
                    DataRow adr = metaDs.Tables[tableName].Rows.Find(key);
                    if (adr != null)
                    {
                        int resultIndex = dr.Field<int>("MetaTableFieldResultIndex");
                        int metaIndex = dr.Field<int>("MetaTableFieldIndex");
                        values[resultIndex] = adr[metaIndex];
                    }
                }
            }
        }
    }
}
