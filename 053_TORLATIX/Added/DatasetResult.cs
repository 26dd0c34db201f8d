/*
 * Builds an ADO.NET DataSet that holds one validation result in five typed tables joined by four
 * named relations. Each table class adds its columns through the shared Column helper, which gives
 * int and bool columns default values, and makes its own row class, whose properties read and
 * write columns by name. The relations link rules, main objects and sub objects to failures, and
 * main objects to sub objects, so a row reaches its parents and children by relation name. No
 * relation creates constraints, so keys are not enforced and a lookup may find no row.
 */
using System;
using System.Data;

namespace TORLATIX.ValvaRia.DataValidator.BelleRen
{
    /// <summary>
    /// The result of a validation run (Definition.DataFromDbConnection): the failed rules, the
    /// main objects (sections, laterals, nodes with their inspection) and sub objects
    /// (observations) they failed on, and one failure row per finding. The tables and relations
    /// are the ones the validation panel binds to (Rules_Failures, MainObjects_SubObjects,
    /// MainObjects_Failures, SubObjects_Failures); primary keys are set by Definition.
    /// </summary>
    public partial class DatasetResult : DataSet
    {
        /// <summary>
        /// Tables are added before relations because a relation can only be added once both of its
        /// columns belong to tables of this set. Each relation passes false for createConstraints,
        /// so no unique or foreign-key constraint is made: ids may repeat, and a child may name a
        /// parent id that no row has.
        /// </summary>
        public DatasetResult()
        {
            DataSetName = "DatasetResult";
            // Each table is both stored in its get-only property and added to Tables; this
            // constructor is the only place those properties are set.
            Tables.Add(MainObjects = new MainObjectsDataTable());
            Tables.Add(Rules = new RulesDataTable());
            Tables.Add(SubObjects = new SubObjectsDataTable());
            Tables.Add(SubObjects2 = new SubObjects2DataTable());
            Tables.Add(Failures = new FailuresDataTable());
            // Parent and child columns of each relation have the same type (int for rule ids, Guid
            // for object ids), as a DataRelation requires.
            Relations.Add(new DataRelation("Rules_Failures", Rules.IdColumn, Failures.RuleIdColumn, false));
            Relations.Add(new DataRelation("MainObjects_SubObjects", MainObjects.IdColumn, SubObjects.MainObjectIdColumn, false));
            Relations.Add(new DataRelation("MainObjects_Failures", MainObjects.IdColumn, Failures.MainObjectIdColumn, false));
            Relations.Add(new DataRelation("SubObjects_Failures", SubObjects.IdColumn, Failures.SubObjectIdColumn, false));
        }

        public MainObjectsDataTable MainObjects { get; }
        public RulesDataTable Rules { get; }
        public SubObjectsDataTable SubObjects { get; }
        public SubObjects2DataTable SubObjects2 { get; }
        public FailuresDataTable Failures { get; }

        /// <summary>A table of the result with its typed rows; counters start at 0, flags at false.</summary>
        public abstract class ResultTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            protected ResultTable(string name) { TableName = name; }
            /// <summary>
            /// Count and the indexer work on Rows; an index outside 0 to Count-1 throws.
            /// </summary>
            public int Count => Rows.Count;
            public TRow this[int index] => (TRow)Rows[index];
            /// <summary>
            /// The row type reported here and NewRowFromBuilder in each table together make NewRow
            /// build the typed row, which the casts in the NewXxxRow methods rely on.
            /// </summary>
            protected override Type GetRowType() { return typeof(TRow); }
            /// <summary>
            /// Only int columns get the default 0 and bool columns false; Guid, string, DateTime
            /// and decimal columns start as DBNull. For example, a new MainObjectsRow has
            /// FailureCount 0 and IsVirtual false but Text and Id are DBNull until set.
            /// </summary>
            protected DataColumn Column(string name, Type type)
            {
                var column = Columns.Add(name, type);
                if (type == typeof(int)) column.DefaultValue = 0;
                else if (type == typeof(bool)) column.DefaultValue = false;
                return column;
            }
        }

        public abstract class ResultRow : DataRow
        {
            protected ResultRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Casts the stored value directly, so reading a string, Guid, DateTime or decimal
            /// column that still holds DBNull throws InvalidCastException; int and bool columns are
            /// readable at once because of their defaults.
            /// </summary>
            protected T Get<T>(string column) { return (T)this[column]; }
            /// <summary>
            /// Returns null when no parent row has the matching key, which can happen because the
            /// relations enforce nothing, e.g. a failure whose RuleId names no rule.
            /// </summary>
            protected TParent Parent<TParent>(string relation) where TParent : DataRow { return (TParent)GetParentRow(relation); }
            /// <summary>
            /// Copies the child rows into a typed array; a row with no children gives an empty
            /// array, not null.
            /// </summary>
            protected TChild[] Children<TChild>(string relation) where TChild : DataRow { return Array.ConvertAll(GetChildRows(relation), r => (TChild)r); }
        }

        public class MainObjectsDataTable : ResultTable<MainObjectsRow>
        {
            public MainObjectsDataTable() : base("MainObjects")
            {
                // Only the key columns are kept as properties, for building relations; all other
                // columns are reached by name through the row accessors, so a name here must match
                // the string in MainObjectsRow exactly.
                IdColumn = Column("Id", typeof(Guid));
                Column("Text", typeof(string));
                Column("SecLatNodId", typeof(Guid));
                Column("SecLatNodNo", typeof(int));
                Column("InspectionNo", typeof(int));
                Column("TimeStamp", typeof(DateTime));
                Column("SecLatNodeKey", typeof(string));
                Column("FailureCount", typeof(int));
                Column("ErrorsCount", typeof(int));
                Column("WarningsCount", typeof(int));
                Column("IsVirtual", typeof(bool));
            }
            public DataColumn IdColumn { get; }
            /// <summary>
            /// The new row is detached and already carries the int and bool defaults; it joins the
            /// table only through AddMainObjectsRow, and adding a row that already belongs to a
            /// table throws.
            /// </summary>
            public MainObjectsRow NewMainObjectsRow() { return (MainObjectsRow)NewRow(); }
            public void AddMainObjectsRow(MainObjectsRow row) { Rows.Add(row); }
            /// <summary>
            /// No constraint cascades, so the removed object's sub objects and failures stay in
            /// their tables and their MainObjectsRow parent lookup then returns null.
            /// </summary>
            public void RemoveMainObjectsRow(MainObjectsRow row) { Rows.Remove(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MainObjectsRow(builder); }
        }

        public class MainObjectsRow : ResultRow
        {
            /// <summary>
            /// Rows are created only by their table through NewRowFromBuilder, never directly.
            /// </summary>
            internal MainObjectsRow(DataRowBuilder builder) : base(builder) { }
            public Guid Id { get => Get<Guid>("Id"); set => this["Id"] = value; }
            public string Text { get => Get<string>("Text"); set => this["Text"] = value; }
            public Guid SecLatNodId { get => Get<Guid>("SecLatNodId"); set => this["SecLatNodId"] = value; }
            public int SecLatNodNo { get => Get<int>("SecLatNodNo"); set => this["SecLatNodNo"] = value; }
            public int InspectionNo { get => Get<int>("InspectionNo"); set => this["InspectionNo"] = value; }
            public DateTime TimeStamp { get => Get<DateTime>("TimeStamp"); set => this["TimeStamp"] = value; }
            public string SecLatNodeKey { get => Get<string>("SecLatNodeKey"); set => this["SecLatNodeKey"] = value; }
            public int FailureCount { get => Get<int>("FailureCount"); set => this["FailureCount"] = value; }
            public int ErrorsCount { get => Get<int>("ErrorsCount"); set => this["ErrorsCount"] = value; }
            public int WarningsCount { get => Get<int>("WarningsCount"); set => this["WarningsCount"] = value; }
            public bool IsVirtual { get => Get<bool>("IsVirtual"); set => this["IsVirtual"] = value; }
            /// <summary>
            /// Finds the sub objects whose MainObjectId equals this row's Id through the
            /// MainObjects_SubObjects relation.
            /// </summary>
            public SubObjectsRow[] GetSubObjectsRows() { return Children<SubObjectsRow>("MainObjects_SubObjects"); }
            public FailuresRow[] GetFailuresRows() { return Children<FailuresRow>("MainObjects_Failures"); }
        }

        public class RulesDataTable : ResultTable<RulesRow>
        {
            public RulesDataTable() : base("Rules")
            {
                // The rule id is an int, matching Failures.RuleId for the Rules_Failures relation.
                IdColumn = Column("Id", typeof(int));
                Column("Description", typeof(string));
                Column("FailureCount", typeof(int));
                Column("FailureText", typeof(string));
                Column("IsError", typeof(bool));
                Column("IsWarning", typeof(bool));
                Column("PropertyName", typeof(string));
                Column("IsCriticalError", typeof(bool));
                Column("IsVirtual", typeof(bool));
            }
            public DataColumn IdColumn { get; }
            public RulesRow NewRulesRow() { return (RulesRow)NewRow(); }
            public void AddRulesRow(RulesRow row) { Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RulesRow(builder); }
        }

        public class RulesRow : ResultRow
        {
            internal RulesRow(DataRowBuilder builder) : base(builder) { }
            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string Description { get => Get<string>("Description"); set => this["Description"] = value; }
            public int FailureCount { get => Get<int>("FailureCount"); set => this["FailureCount"] = value; }
            public string FailureText { get => Get<string>("FailureText"); set => this["FailureText"] = value; }
            public bool IsError { get => Get<bool>("IsError"); set => this["IsError"] = value; }
            public bool IsWarning { get => Get<bool>("IsWarning"); set => this["IsWarning"] = value; }
            public string PropertyName { get => Get<string>("PropertyName"); set => this["PropertyName"] = value; }
            public bool IsCriticalError { get => Get<bool>("IsCriticalError"); set => this["IsCriticalError"] = value; }
            public bool IsVirtual { get => Get<bool>("IsVirtual"); set => this["IsVirtual"] = value; }
            public FailuresRow[] GetFailuresRows() { return Children<FailuresRow>("Rules_Failures"); }
        }

        public class SubObjectsDataTable : ResultTable<SubObjectsRow>
        {
            public SubObjectsDataTable() : base("SubObjects")
            {
                IdColumn = Column("Id", typeof(Guid));
                MainObjectIdColumn = Column("MainObjectId", typeof(Guid));
                Column("Text", typeof(string));
                Column("ObsNo", typeof(int));
                // ObsDistance has no default, so it must be set before it is read.
                Column("ObsDistance", typeof(decimal));
                Column("ObsCode", typeof(string));
                Column("FailureCount", typeof(int));
                Column("WarningsCount", typeof(int));
                Column("ErrorsCount", typeof(int));
            }
            public DataColumn IdColumn { get; }
            public DataColumn MainObjectIdColumn { get; }
            public SubObjectsRow NewSubObjectsRow() { return (SubObjectsRow)NewRow(); }
            public void AddSubObjectsRow(SubObjectsRow row) { Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SubObjectsRow(builder); }
        }

        public class SubObjectsRow : ResultRow
        {
            internal SubObjectsRow(DataRowBuilder builder) : base(builder) { }
            public Guid Id { get => Get<Guid>("Id"); set => this["Id"] = value; }
            public Guid MainObjectId { get => Get<Guid>("MainObjectId"); set => this["MainObjectId"] = value; }
            public string Text { get => Get<string>("Text"); set => this["Text"] = value; }
            public int ObsNo { get => Get<int>("ObsNo"); set => this["ObsNo"] = value; }
            public decimal ObsDistance { get => Get<decimal>("ObsDistance"); set => this["ObsDistance"] = value; }
            public string ObsCode { get => Get<string>("ObsCode"); set => this["ObsCode"] = value; }
            public int FailureCount { get => Get<int>("FailureCount"); set => this["FailureCount"] = value; }
            public int WarningsCount { get => Get<int>("WarningsCount"); set => this["WarningsCount"] = value; }
            public int ErrorsCount { get => Get<int>("ErrorsCount"); set => this["ErrorsCount"] = value; }
            /// <summary>
            /// Null when no main object has this row's MainObjectId.
            /// </summary>
            public MainObjectsRow MainObjectsRow => Parent<MainObjectsRow>("MainObjects_SubObjects");
            public FailuresRow[] GetFailuresRows() { return Children<FailuresRow>("SubObjects_Failures"); }
        }

        public class SubObjects2DataTable : ResultTable<SubObjects2Row>
        {
            /// <summary>
            /// Holds only an Id column, takes part in no relation and has no typed New or Add
            /// helpers, so its rows come from the base NewRow.
            /// </summary>
            public SubObjects2DataTable() : base("SubObjects2") { IdColumn = Column("Id", typeof(Guid)); }
            public DataColumn IdColumn { get; }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SubObjects2Row(builder); }
        }

        public class SubObjects2Row : ResultRow
        {
            internal SubObjects2Row(DataRowBuilder builder) : base(builder) { }
        }

        public class FailuresDataTable : ResultTable<FailuresRow>
        {
            /// <summary>
            /// Failures have no Id column, so a failure is never a parent; each failure points up
            /// to a rule, a main object and a sub object through its three key columns.
            /// </summary>
            public FailuresDataTable() : base("Failures")
            {
                MainObjectIdColumn = Column("MainObjectId", typeof(Guid));
                // SubObjectId has no default: a failure added without it keeps DBNull, so
                // SubObjectsRow returns null and reading SubObjectId throws.
                SubObjectIdColumn = Column("SubObjectId", typeof(Guid));
                RuleIdColumn = Column("RuleId", typeof(int));
                Column("IsError", typeof(bool));
                Column("IsWarning", typeof(bool));
                Column("SecLatNodId", typeof(Guid));
            }
            public DataColumn MainObjectIdColumn { get; }
            public DataColumn SubObjectIdColumn { get; }
            public DataColumn RuleIdColumn { get; }
            public FailuresRow NewFailuresRow() { return (FailuresRow)NewRow(); }
            public void AddFailuresRow(FailuresRow row) { Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FailuresRow(builder); }
        }

        public class FailuresRow : ResultRow
        {
            internal FailuresRow(DataRowBuilder builder) : base(builder) { }
            public Guid MainObjectId { get => Get<Guid>("MainObjectId"); set => this["MainObjectId"] = value; }
            public Guid SubObjectId { get => Get<Guid>("SubObjectId"); set => this["SubObjectId"] = value; }
            public int RuleId { get => Get<int>("RuleId"); set => this["RuleId"] = value; }
            public bool IsError { get => Get<bool>("IsError"); set => this["IsError"] = value; }
            public bool IsWarning { get => Get<bool>("IsWarning"); set => this["IsWarning"] = value; }
            public Guid SecLatNodId { get => Get<Guid>("SecLatNodId"); set => this["SecLatNodId"] = value; }
            /// <summary>
            /// Each of these parent lookups returns null independently when its key column is
            /// DBNull or names no existing row.
            /// </summary>
            public RulesRow RulesRow => Parent<RulesRow>("Rules_Failures");
            public MainObjectsRow MainObjectsRow => Parent<MainObjectsRow>("MainObjects_Failures");
            public SubObjectsRow SubObjectsRow => Parent<SubObjectsRow>("SubObjects_Failures");
        }
    }
}
