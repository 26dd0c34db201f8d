/*
 * Keeps an in-memory catalogue of legacy table metadata: which schema each table belongs to, a
 * Guid per table, view descriptions, column relations and system types. The static constructor
 * runs the Set methods once, before any member of the class is first used, and the public methods
 * shown here only read the resulting collections. A table can be looked up by name or by Guid, and
 * GetTableRelation(Guid, string) resolves the Guid to a name and then uses the name-based
 * overload. A lookup that finds nothing returns a default instead of throwing: null for names and
 * objects, Guid.Empty for ids, and an empty sequence for collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace TORLATIX.ValvaRia.Template
{
    public static partial class ReverseCompatibilityHelper
    {
        /// <summary>
        /// Maps an upper-case table name to its schema name. GetTableSchema relies on every key
        /// being upper case, because it upper-cases its argument before the lookup.
        /// </summary>
        private static Dictionary<string, string> _tableSchema { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// Maps a table name to its Guid. GetTableId reads it by key and GetTableName scans its
        /// values, so it serves lookups in both directions.
        /// </summary>
        private static Dictionary<string, Guid> _tablePks { get; set; } = new Dictionary<string, Guid>();
        /// <summary>
        /// View descriptions searched by ViewId or by view name, or filtered by a caller's
        /// predicate.
        /// </summary>
        private static List<TableView> _tableViews { get; set; } = new List<TableView>();
        /// <summary>
        /// Column relations matched on table and column name, ignoring case.
        /// </summary>
        private static List<TableRelation> _tableRelations { get; set; } = new List<TableRelation>();
        /// <summary>
        /// System type entries, possibly several per name; GetSystemType returns them ordered by
        /// SortOrder.
        /// </summary>
        private static List<SystemType> _systemTypes { get; set; } = new List<SystemType>();

        /// <summary>
        /// Runs once per application domain, before the first access to any member, so the lookups
        /// never see a half-filled table. A duplicate key passed to Dictionary.Add here would
        /// throw, and the class would then fail with a TypeInitializationException on every use.
        /// </summary>
        static ReverseCompatibilityHelper()
        {
            // Fills the table-to-schema map first; the other Set methods follow in a fixed order.
            SetTableSchema();
            SetTablePks();
            SetTableViews();
            SetTableRelations();
        }

        /// <summary>
        /// Returns the schema of a table, or null when the table is unknown. A null tableName
        /// throws NullReferenceException at the ToUpper call.
        /// </summary>
        public static string GetTableSchema(string tableName)
        {
            // Upper-casing makes the lookup ignore case: "job" becomes "JOB", which resolves to
            // "WCUSER". TryGetValue leaves schemaName null on a miss.
            _tableSchema.TryGetValue(tableName.ToUpper(), out string schemaName);
            return schemaName;
        }

        /// <summary>
        /// Returns the names of all tables in one schema, for example every WCCAT table for
        /// "wccat", or an empty list when no table matches.
        /// </summary>
        public static List<string> GetSchemaTableNames(string schemaName)
        {
            // The argument is upper-cased inside the lambda, once per entry, and compared exactly
            // against the stored upper-case schema names.
            var list = _tableSchema
                .Where(t => t.Value == schemaName.ToUpper())
                .Select(t => t.Key)
                .ToList();
            return list;
        }

        /// <summary>
        /// Returns the table's Guid, or Guid.Empty when the name is unknown.
        /// </summary>
        public static Guid GetTableId(string tableName)
        {
            // The name is used exactly as given, with no upper-casing as in GetTableSchema, so a
            // match depends on the dictionary's default case-sensitive comparer.
            _tablePks.TryGetValue(tableName, out Guid tableId);
            return tableId;
        }

        /// <summary>
        /// Reverse lookup from Guid to table name. It scans every entry in turn rather than using a
        /// key lookup.
        /// </summary>
        public static string GetTableName(Guid tableId)
        {
            // On a miss, FirstOrDefault returns a default KeyValuePair, so the returned Key is
            // null. If several names shared one Guid, the first one found would be returned.
            var table = _tablePks.FirstOrDefault(t => t.Value == tableId);
            return table.Key;
        }

        /// <summary>
        /// Returns the view with the matching ViewId, or null.
        /// </summary>
        public static TableView GetViewInfo(Guid viewId)
        {
            var view = _tableViews.FirstOrDefault(t => t.ViewId == viewId);
            return view;
        }
        /// <summary>
        /// Finds a view by name, ignoring case, or returns null.
        /// </summary>
        public static TableView GetViewInfo(string viewName)
        {
            var view = _tableViews.FirstOrDefault(t => t.View.Equals(viewName, StringComparison.OrdinalIgnoreCase));
            return view;
        }
        /// <summary>
        /// Filters views with a caller-supplied predicate.
        /// </summary>
        public static IEnumerable<TableView> GetViews(Func<TableView, bool> condition)
        {
            // Where is deferred, so the condition runs only when the caller enumerates the result,
            // and it reads the list as it is at that moment.
            var views = _tableViews.Where(condition);
            return views;
        }
        /// <summary>
        /// Returns the relation for one table column, matching both names without regard to case,
        /// or null.
        /// </summary>
        public static TableRelation GetTableRelation(string tableName, string columnName)
        {
            var table = _tableRelations.FirstOrDefault(t => t.Table.Equals(tableName, StringComparison.OrdinalIgnoreCase) && t.Column.Equals(columnName, StringComparison.OrdinalIgnoreCase));
            return table;
        }
        /// <summary>
        /// Resolves the Guid to a table name, then uses the name-based overload.
        /// </summary>
        public static TableRelation GetTableRelation(Guid tableId, string columnName)
        {
            // An unknown Guid gives a null name here. Because string.Equals(null,
            // OrdinalIgnoreCase) returns false, the overload then finds nothing and returns null
            // instead of throwing.
            var tableName = GetTableName(tableId);
            return GetTableRelation( tableName , columnName );
        }
        /// <summary>
        /// Returns every system type with the given name, ignoring case, ordered by SortOrder. The
        /// result is an empty list when none match.
        /// </summary>
        public static List<SystemType> GetSystemType(string typeName)
        {
            // OrderBy is stable, so entries with equal SortOrder keep their list order.
            var types = _systemTypes.Where(t => t.Name.Equals(typeName, StringComparison.OrdinalIgnoreCase))
                .OrderBy(t => t.SortOrder)
                .ToList();
            return types;
        }
        /// <summary>
        /// Checks only whether at least one system type has this name, ignoring case, without
        /// building the list that GetSystemType returns.
        /// </summary>
        public static bool IsSystemType(string typeName)
        {
            return _systemTypes.Any(t => t.Name.Equals(typeName, StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// Assigns each legacy table to one of four schemas: WCCAT, WCMETA, WCSYS or WCUSER. Every
        /// key is written in upper case to match the upper-cased lookup in GetTableSchema.
        /// </summary>
        private static void SetTableSchema()
        {
            // WCCAT group. Adding a table name that is already present would throw and break the
            // static initialization of the class.
            _tableSchema.Add("BASECODE", "WCCAT");
            _tableSchema.Add("CATALOG", "WCCAT");
            _tableSchema.Add("CATLOG", "WCCAT");
            _tableSchema.Add("CATPRO", "WCCAT");
            _tableSchema.Add("CATTRASH", "WCCAT");
            _tableSchema.Add("CATVER", "WCCAT");
            _tableSchema.Add("CHAREXT", "WCCAT");
            _tableSchema.Add("CLASS", "WCCAT");
            _tableSchema.Add("CLX", "WCCAT");
            _tableSchema.Add("COL", "WCCAT");
            _tableSchema.Add("COLT", "WCCAT");
            _tableSchema.Add("CPX", "WCCAT");
            _tableSchema.Add("CT", "WCCAT");
            _tableSchema.Add("DAT", "WCCAT");
            _tableSchema.Add("EXPDEF", "WCCAT");
            _tableSchema.Add("LC", "WCCAT");
            _tableSchema.Add("LIST", "WCCAT");
            _tableSchema.Add("PARAM", "WCCAT");
            _tableSchema.Add("PARAMX", "WCCAT");
            _tableSchema.Add("PT", "WCCAT");
            _tableSchema.Add("RATING", "WCCAT");
            _tableSchema.Add("RATOBJ", "WCCAT");
            _tableSchema.Add("RATOVR", "WCCAT");
            _tableSchema.Add("RATPARAM", "WCCAT");

            // WCMETA group.
            _tableSchema.Add("CONTACT", "WCMETA");
            _tableSchema.Add("COSTPOS", "WCMETA");
            _tableSchema.Add("COSTVAR", "WCMETA");
            _tableSchema.Add("DIRECTORY", "WCMETA");
            _tableSchema.Add("EQINTX", "WCMETA");
            _tableSchema.Add("EQOPX", "WCMETA");
            _tableSchema.Add("EQSENS", "WCMETA");
            _tableSchema.Add("EQSPSX", "WCMETA");
            _tableSchema.Add("EQUIPMENT", "WCMETA");
            _tableSchema.Add("INTERFACE", "WCMETA");
            _tableSchema.Add("METACLASS", "WCMETA");
            _tableSchema.Add("METACOL", "WCMETA");
            _tableSchema.Add("METAIDX", "WCMETA");
            _tableSchema.Add("METALOG", "WCMETA");
            _tableSchema.Add("METAOBJ", "WCMETA");
            _tableSchema.Add("METATRASH", "WCMETA");
            _tableSchema.Add("METAVER", "WCMETA");
            _tableSchema.Add("METHODGROUP", "WCMETA");
            _tableSchema.Add("MGMGX", "WCMETA");
            _tableSchema.Add("MGSMX", "WCMETA");
            _tableSchema.Add("OPERATOR", "WCMETA");
            _tableSchema.Add("PACKER", "WCMETA");
            _tableSchema.Add("PARTHIST", "WCMETA");
            _tableSchema.Add("PARTICIPANT", "WCMETA");
            _tableSchema.Add("PITSTD", "WCMETA");
            _tableSchema.Add("PROPERTY", "WCMETA");
            _tableSchema.Add("PROPX", "WCMETA");
            _tableSchema.Add("REATX", "WCMETA");
            _tableSchema.Add("REHABATTR", "WCMETA");
            _tableSchema.Add("REHABILITATION", "WCMETA");
            _tableSchema.Add("SINGLEMETHOD", "WCMETA");
            _tableSchema.Add("SMCPX", "WCMETA");
            _tableSchema.Add("SMDGX", "WCMETA");
            _tableSchema.Add("TAX", "WCMETA");
            _tableSchema.Add("TOFP", "WCMETA");
            _tableSchema.Add("WGEQX", "WCMETA");
            _tableSchema.Add("WGOPX", "WCMETA");
            _tableSchema.Add("WGWPX", "WCMETA");
            _tableSchema.Add("WORKGROUP", "WCMETA");
            _tableSchema.Add("WORKPROC", "WCMETA");

            // WCSYS group, including the names with underscores, which are stored exactly as
            // written.
            _tableSchema.Add("CATDIR", "WCSYS");
            _tableSchema.Add("CATUX", "WCSYS");
            _tableSchema.Add("CR", "WCSYS");
            _tableSchema.Add("HOSTDIR", "WCSYS");
            _tableSchema.Add("HOSTUX", "WCSYS");
            _tableSchema.Add("INI", "WCSYS");
            _tableSchema.Add("LANG", "WCSYS");
            _tableSchema.Add("MANDATOR", "WCSYS");
            _tableSchema.Add("METADIR", "WCSYS");
            _tableSchema.Add("METAUX", "WCSYS");
            _tableSchema.Add("PROCESS", "WCSYS");
            _tableSchema.Add("PROGRAM", "WCSYS");
            _tableSchema.Add("PROGVIEW", "WCSYS");
            _tableSchema.Add("PROJDIR", "WCSYS");
            _tableSchema.Add("PROJUX", "WCSYS");
            _tableSchema.Add("SYSCLASS", "WCSYS");
            _tableSchema.Add("SYSCOL", "WCSYS");
            _tableSchema.Add("SYSCOLCOND", "WCSYS");
            _tableSchema.Add("SYSCOLEXT", "WCSYS");
            _tableSchema.Add("SYSCTX", "WCSYS");
            _tableSchema.Add("SYSDAT", "WCSYS");
            _tableSchema.Add("SYSLIST", "WCSYS");
            _tableSchema.Add("SYSLOG", "WCSYS");
            _tableSchema.Add("SYSSYMBOL", "WCSYS");
            _tableSchema.Add("SYSTPL", "WCSYS");
            _tableSchema.Add("SYSTRASH", "WCSYS");
            _tableSchema.Add("SYSVAR", "WCSYS");
            _tableSchema.Add("SYSVER", "WCSYS");
            _tableSchema.Add("TABLEDIR", "WCSYS");
            _tableSchema.Add("TYPE", "WCSYS");
            _tableSchema.Add("UGROUP", "WCSYS");
            _tableSchema.Add("UGROUP_PERMISSION", "WCSYS");
            _tableSchema.Add("USER", "WCSYS");
            _tableSchema.Add("USER_PERMISSION", "WCSYS");
            _tableSchema.Add("VXBUILD", "WCSYS");
            _tableSchema.Add("VXCFG", "WCSYS");
            _tableSchema.Add("VXCOLUMN", "WCSYS");
            _tableSchema.Add("VXCONSTRAINT", "WCSYS");
            _tableSchema.Add("VXDT", "WCSYS");
            _tableSchema.Add("VXSQL", "WCSYS");
            _tableSchema.Add("VXTABLE", "WCSYS");
            _tableSchema.Add("VXVERSION", "WCSYS");
            _tableSchema.Add("WEBSPOOL", "WCSYS");
            _tableSchema.Add("WEBTOKEN", "WCSYS");

            // WCUSER group. It is the last group added, and new tables must use an upper-case name
            // that no other group already uses.
            _tableSchema.Add("DOCU", "WCUSER");
            _tableSchema.Add("DOCUX", "WCUSER");
            _tableSchema.Add("GEOAREA", "WCUSER");
            _tableSchema.Add("GEOAREAASSET", "WCUSER");
            _tableSchema.Add("GEOOBJ", "WCUSER");
            _tableSchema.Add("GEOOBJX", "WCUSER");
            _tableSchema.Add("INVPOSCOST", "WCUSER");
            _tableSchema.Add("JOB", "WCUSER");
            _tableSchema.Add("JOBGPX", "WCUSER");
            _tableSchema.Add("JOBHIST", "WCUSER");
            _tableSchema.Add("JOBINVCOST", "WCUSER");
            _tableSchema.Add("JOBINVOICE", "WCUSER");
            _tableSchema.Add("JOBINVPOS", "WCUSER");
            _tableSchema.Add("JOBOBJX", "WCUSER");
            _tableSchema.Add("JOBPOS", "WCUSER");
            _tableSchema.Add("JOBPOSATTR", "WCUSER");
            _tableSchema.Add("JOBPOSCOST", "WCUSER");
            _tableSchema.Add("JOBPOSEXT", "WCUSER");
            _tableSchema.Add("JOBPOSMM", "WCUSER");
            _tableSchema.Add("JOBPOSSTAT", "WCUSER");
            _tableSchema.Add("JOBPROX", "WCUSER");
            _tableSchema.Add("JOBPX", "WCUSER");
            _tableSchema.Add("JOBREPCOST", "WCUSER");
            _tableSchema.Add("JOBREPORT", "WCUSER");
            _tableSchema.Add("JOBREPPOS", "WCUSER");
            _tableSchema.Add("JOBREPSTAT", "WCUSER");
            _tableSchema.Add("JOBVAR", "WCUSER");
            _tableSchema.Add("LOCATION", "WCUSER");
            _tableSchema.Add("NODATTR", "WCUSER");
            _tableSchema.Add("NODBLDG", "WCUSER");
            _tableSchema.Add("NODE", "WCUSER");
            _tableSchema.Add("NODENTRY", "WCUSER");
            _tableSchema.Add("NODHIST", "WCUSER");
            _tableSchema.Add("NODINSP", "WCUSER");
            _tableSchema.Add("NODMES", "WCUSER");
            _tableSchema.Add("NODMP", "WCUSER");
            _tableSchema.Add("NODOBS", "WCUSER");
            _tableSchema.Add("NODOBSMM", "WCUSER");
            _tableSchema.Add("NODPART", "WCUSER");
            _tableSchema.Add("NODPX", "WCUSER");
            _tableSchema.Add("NODREP", "WCUSER");
            _tableSchema.Add("NODSOC", "WCUSER");
            _tableSchema.Add("NODSTAT", "WCUSER");
            _tableSchema.Add("POINT", "WCUSER");
            _tableSchema.Add("PROJECT", "WCUSER");
            _tableSchema.Add("PROJECTPX", "WCUSER");
            _tableSchema.Add("PROJHIST", "WCUSER");
            _tableSchema.Add("SECATTR", "WCUSER");
            _tableSchema.Add("SECHIST", "WCUSER");
            _tableSchema.Add("SECINSP", "WCUSER");
            _tableSchema.Add("SECMES", "WCUSER");
            _tableSchema.Add("SECMP", "WCUSER");
            _tableSchema.Add("SECOBS", "WCUSER");
            _tableSchema.Add("SECOBSMM", "WCUSER");
            _tableSchema.Add("SECPX", "WCUSER");
            _tableSchema.Add("SECREP", "WCUSER");
            _tableSchema.Add("SECSOC", "WCUSER");
            _tableSchema.Add("SECSTAT", "WCUSER");
            _tableSchema.Add("SECTION", "WCUSER");
            _tableSchema.Add("TAPX", "WCUSER");
            _tableSchema.Add("TECHASST", "WCUSER");
            _tableSchema.Add("USRCLASS", "WCUSER");
            _tableSchema.Add("USRCOL", "WCUSER");
            _tableSchema.Add("USRCOLCOND", "WCUSER");
            _tableSchema.Add("USRCOLEXT", "WCUSER");
            _tableSchema.Add("USRLIST", "WCUSER");
            _tableSchema.Add("USRLOG", "WCUSER");
            _tableSchema.Add("USRSYMBOL", "WCUSER");
            _tableSchema.Add("USRTPL", "WCUSER");
            _tableSchema.Add("USRTRASH", "WCUSER");
            _tableSchema.Add("USRVAR", "WCUSER");
            _tableSchema.Add("USRVER", "WCUSER");
        }
    }
}
