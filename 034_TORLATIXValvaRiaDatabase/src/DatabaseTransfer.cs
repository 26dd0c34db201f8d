/*
 * Copies the rows of one schema's tables from a source connection to a destination connection, or
 * out to an XML file and back in. Tables are taken in TDIR_CreationOrder order, so a row
 * referenced through an _FK column is written before the rows that point to it. Callers set the
 * connectors and the optional exclude, include, filter, primary-key and callback lists through the
 * properties, call one of the copy methods, and then call Close. Copy, CopyToXML and CopyFromXML
 * read column definitions from the system database and move values field by field, dropping rows
 * whose keys fail the active filters. CopyFast instead moves Entity Framework objects in pages
 * between two database wrappers. Every copy method returns a row count and reports progress either
 * through the progress handler or on the debug console.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Drawing;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.WinApi;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Windows.Forms;
using TORLATIX.Data.SQLITE;
using System.Linq.Expressions;
using System.Reflection;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// Holds the settings for a transfer and runs it. The lists stay on the instance between calls,
    /// so one set of filters applies to every copy method called on it. The progress switch is
    /// static, so it is shared by all instances.
    /// </summary>
    public class DatabaseTransfer
    {
        #region Constants

        /// <summary>
        /// Key under which CopyFast looks up its translated progress messages with Translation.Txt.
        /// </summary>
        public const string CLASS_NAME = "TORLATIX.ValvaRia.Database.DatabaseTransfer";

        #endregion

        #region Class definitions

        /// <summary>
        /// Pairs a table key with a select statement. Copy and CopyToXML run SelectSql in place of
        /// their default full-table select. CopyFromXML keeps only the text after the first WHERE
        /// and uses it as a row filter on the dataset table.
        /// </summary>
        public class FilterQuery
        {
            #region Variables

            private string m_table;
            private string m_selectSql;

            #endregion

            #region Properties

            public string Table
            {
                get { return m_table; }
                set { m_table = value; }
            }

            public string SelectSql
            {
                get { return m_selectSql; }
                set { m_selectSql = value; }
            }

            #endregion

            #region Constructors

            public FilterQuery(string table, string selectSql)
            {
                m_table = table;
                m_selectSql = selectSql;
            }

            #endregion
        }

        /// <summary>
        /// Names one column of a callback table. Copy looks entries up by Field alone to decide
        /// whether the callback handler is called for a value of that column.
        /// </summary>
        public class FieldValue
        {
            #region Variables

            private string m_field;
            private object m_value;

            #endregion

            #region Properties

            public string Field
            {
                get { return m_field; }
                set { m_field = value; }
            }

            public object Value
            {
                get { return m_value; }
                set { m_value = value; }
            }

            #endregion

            #region Constructors

            public FieldValue(string field)
            {
                m_field = field;
            }
            #endregion
        }

        #endregion

        #region Constants

        public const int AUTO_COMMIT_INTERVALL = 1000;
        public const int AUTO_PROGRESS_INTERVALL = 100;

        #endregion

        #region Global variables

        /// <summary>
        /// Source connection. Copy, CopyToXML and CopyFast throw when it is null. Copy and
        /// CopyToXML open it if it is not already open.
        /// </summary>
        private DataConnector m_srcConnector;
        /// <summary>
        /// Destination connection. Copy, CopyFast and CopyFromXML throw when it is null, and Copy
        /// and CopyFromXML open it when needed.
        /// </summary>
        private DataConnector m_dstConnector;

        /// <summary>
        /// Supplies the TABLEDIR and VXCOLUMN records that set the table order and column lists for
        /// Copy, CopyToXML and CopyFromXML. CopyFast reads its table list from ValvaRiaData.TABLES
        /// instead.
        /// </summary>
        private SystemDatabase m_systemDatabase;
        /// <summary>
        /// Selects the TABLEDIR rows through TDIR_Schema. Copy passes it as the schema for insert
        /// commands on non-Oracle destinations, and CopyFast uses it to pick which database wrapper
        /// to build.
        /// </summary>
        private string m_schemaType;
        /// <summary>
        /// XSD file that shapes the DataSet. CopyToXML requires it to exist, while CopyFromXML
        /// reads it only when it exists.
        /// </summary>
        private string m_schemaFilePath;

        /// <summary>
        /// Keyed by table key. Tables without an entry are read with the default select.
        /// </summary>
        private Dictionary<string, FilterQuery> m_filterList;
        /// <summary>
        /// For each table key, the only primary keys whose rows are copied. Tables that are not in
        /// the dictionary skip this check.
        /// </summary>
        private Dictionary<string, List<Guid>> m_primaryKeyList;
        private List<string> m_excludeTables;
        /// <summary>
        /// For each table key, the column names to leave out. Only CopyToXML reads this, and it
        /// compares names with case sensitivity.
        /// </summary>
        private Dictionary<string, List<string>> m_excludeColumns;
        /// <summary>
        /// When set, Copy skips every table that is not listed. The other methods do not read this
        /// list.
        /// </summary>
        private List<string> m_includeTables;
        /// <summary>
        /// For each table key, the columns whose non-null values Copy passes to the callback
        /// handler before binding them.
        /// </summary>
        private Dictionary<string, List<FieldValue>> m_callBackTables;
        private Transfer_OnCallBack m_onCallBackTables;
        private Core_ShowProgress m_progressHandler;

        /// <summary>
        /// Static, so switching progress output on or off affects every transfer in the process.
        /// </summary>
        private static bool m_showProgress = false;

        public static string[] ExcludedForeignKeysEndings = new string[] { "Template_FK", "ProgView_FK" };

        #endregion

        #region Properties

        public DataConnector SrcConnector
		{
            get { return m_srcConnector; }
            set { m_srcConnector = value; }
		}

        public DataConnector DstConnector
        {
            get { return m_dstConnector; }
            set { m_dstConnector = value; }
        }

        public SystemDatabase SystemDatabase
        {
            get { return m_systemDatabase; }
            set { m_systemDatabase = value; }
        }

        public string SchemaType
        {
            get { return m_schemaType; }
            set { m_schemaType = value; }
        }

        public string SchemaFilePath
        {
            get { return m_schemaFilePath; }
            set { m_schemaFilePath = value; }
        }

        public static bool ShowProgress
        {
            get { return m_showProgress; }
            set { m_showProgress = value; }
        }

        public Dictionary<string, FilterQuery> FilterList
        {
            get { return m_filterList; }
            set { m_filterList = value; }
        }

        public Dictionary<string, List<Guid>> PrimaryKeyList
        {
            get { return m_primaryKeyList; }
            set { m_primaryKeyList = value; }
        }

        public List<string> ExcludeTables
        {
            get { return m_excludeTables; }
            set { m_excludeTables = value; }
        }

        public Dictionary<string, List<string>> ExcludeColumns
        {
            get { return m_excludeColumns; }
            set { m_excludeColumns = value; }
        }

        public List<string> IncludeTables
        {
            get { return m_includeTables; }
            set { m_includeTables = value; }
        }

        public Dictionary<string, List<FieldValue>> CallBackTables
        {
            get { return m_callBackTables; }
            set { m_callBackTables = value; }
        }

        public Transfer_OnCallBack OnCallBackTablesHandler
        {
            get { return m_onCallBackTables; }
            set { m_onCallBackTables = value; }
        }

        public Core_ShowProgress ProgressHandler
        {
            get { return m_progressHandler; }
            set { m_progressHandler = value; }
        }

        #endregion

        #region Constructors

        public DatabaseTransfer(SystemDatabase systemDatabase, string schemaType)
        {
            m_systemDatabase = systemDatabase;
            m_schemaType = schemaType;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Copies matching rows row by row with prepared insert commands and returns the number of
        /// rows the destination reported as inserted.
        /// </summary>
        public int Copy()
        {
            Exception exc = null;
            int m_totalRows = 0;

            // Both connectors must be set before anything is opened. A connection that is already
            // open is reused as it is.
            if (m_srcConnector == null)
            {
                throw (new Exception("Source data connector not defined!"));
            }
            if (m_dstConnector == null)
            {
                throw (new Exception("Destination data connector not defined!"));
            }

            if(m_srcConnector.State != ConnectionState.Open)
            {
                m_srcConnector.Open();
            }
            if (m_dstConnector.State != ConnectionState.Open)
            {
                m_dstConnector.Open();
            }

            BaseReader dataReader;
            if ((dataReader = m_srcConnector.CreateReader()) != null)
            {
                // A list counts as active once it is non-null, even when it is empty. An empty
                // include list, for example, skips every table.
                bool hasExcludes = (m_excludeTables != null);
                bool hasIncludes = (m_includeTables != null);
                bool hasFilter = (m_filterList != null);
                bool hasPrimaryKeys = (m_primaryKeyList != null);
                bool hasCallBacks = (m_callBackTables != null);

                // Keys of the rows inserted during this call, across all tables. For example, if
                // table A wrote key g1, a later row with an _FK value of g1 passes the check,
                // while one with g2 is dropped unless g2 was written earlier.
                List<Guid> writtenPKs = new List<Guid>();

                DatabaseType srcType = m_srcConnector.Information.DatabaseType;
                DatabaseType dstType = m_dstConnector.Information.DatabaseType;

                bool srcIsOracle = (srcType == DatabaseType.ORACLE);
                bool dstIsOracle = (dstType == DatabaseType.ORACLE);
                bool dstIsSqlite = (dstType == DatabaseType.SQLITE3);
                
                // Only tables that are both listed in TABLEDIR for the schema and found in the
                // source are visited, in TDIR_CreationOrder order.
                List<string> dataTables = m_srcConnector.BrowseTables();
                TABLEDIR[] rOrder = m_systemDatabase.TABLEDIRS(ESQL.EqualSTRING("TDIR_Schema") + " '" + m_schemaType + "'", "T0.TDIR_CreationOrder", 0, 0);
                if (rOrder != null && rOrder.Length > 0)
                {
                    foreach (TABLEDIR r in rOrder)
                    {
                        if(dataTables.Contains(r.TDIR_Key))
                        {
                            // The handler gets code 1 at the start of each table and code 2 for
                            // each row read. Without a handler, the console gets the table name
                            // and one dot per row. A table is announced even when it is excluded
                            // just below.
                            if (m_showProgress)
                            {
                                if (m_progressHandler != null)
                                {
                                    m_progressHandler(this, r.TDIR_Key, Color.White, FontStyle.Regular, 1);
                                }
                                else
                                {
                                    ConsoleDebugger.WriteSpecial("Table: " + r.TDIR_Key + "...", Color.White, Color.Black);
                                }
                            }

                            bool proceed = true;
                            // A table is copied only if it is not excluded and, when an include
                            // list exists, it is listed there.
                            if(hasExcludes && m_excludeTables.Contains(r.TDIR_Key))
                            {
                                proceed = false;
                            }
                            if(hasIncludes && !m_includeTables.Contains(r.TDIR_Key))
                            {
                                proceed = false;
                            }

                            if(proceed == true)
                            {
                                string pkColumn;
                                // The primary key column name is the prefix plus "PK". The target
                                // prefix is used when it is not empty, and the original prefix
                                // otherwise.
                                if(!string.IsNullOrEmpty(r.TDIR_TargetPrefix))
                                {
                                    pkColumn = r.TDIR_TargetPrefix + "PK";
                                }
                                else
                                {
                                    pkColumn = r.TDIR_OriginalPrefix + "PK";
                                }

                                // Persistent columns of the table, in creation order. The
                                // dictionary is keyed by the upper-cased name, so two column names
                                // that differ only in case make Add throw.
                                VXCOLUMN[] rColumns = m_systemDatabase.VXCOLUMNS("(" + ESQL.EqualGUID("VX_Table_FK") + " '" + r.TDIR_PK.ToString() + "') AND (T0.VX_IsPersistent = true)", "T0.VX_CreationOrder", 0, 0);
                                Dictionary<string, BaseReader.FieldProperty> fieldProps = new Dictionary<string, BaseReader.FieldProperty>();
                                foreach (VXCOLUMN vxColumn in rColumns)
                                {
                                    fieldProps.Add(vxColumn.VX_Column.ToUpperInvariant(), new BaseReader.FieldProperty() { Name = vxColumn.VX_Column, Type = vxColumn.VX_Type, Length = vxColumn.VX_Size });
                                }

                                string selectSql;
                                // On an Oracle source, the table is qualified with the quoted user
                                // name of the source connection. The {0} placeholder is passed to
                                // PrepareMapping together with the table key. A filter entry
                                // replaces the whole statement, including this qualification.
                                if (srcIsOracle)
                                {
                                    selectSql = "SELECT * FROM \"" + m_srcConnector.InformationEx.UserName + "\".{0}";
                                }
                                else
                                {
                                    selectSql = "SELECT * FROM {0}";
                                }
                                if (hasFilter && m_filterList.ContainsKey(r.TDIR_Key))
                                {
                                    selectSql = m_filterList[r.TDIR_Key].SelectSql;
                                }

                                // If mapping fails, the table is skipped with nothing written. The
                                // error goes into exc.
                                if (dataReader.PrepareMapping(r.TDIR_Key, selectSql, fieldProps, ref exc) == true)
                                {
                                    DbCommand insCommand;
                                    // An Oracle destination builds the insert command for the
                                    // upper-cased destination user name. Any other destination
                                    // gets the schema type.
                                    if (dstIsOracle)
                                    {
                                        insCommand = m_dstConnector.CreateInsertCommand(r.TDIR_Key, fieldProps, m_dstConnector.InformationEx.UserName.ToUpperInvariant());
                                    }
                                    else
                                    {
                                        insCommand = m_dstConnector.CreateInsertCommand(r.TDIR_Key, fieldProps, m_schemaType);
                                    }
                                    // One transaction per table covers every insert and the
                                    // version count query. It is committed only after the last
                                    // source row has been read.
                                    insCommand.Transaction = m_dstConnector.Connection.BeginTransaction();
                                    using (DbTransaction transaction = insCommand.Transaction)
                                    {
                                    while (dataReader.Read())
                                    {
                                        if (m_showProgress)
                                        {
                                            if (m_progressHandler != null)
                                            {
                                                m_progressHandler(this, r.TDIR_Key, Color.White, FontStyle.Regular, 2);
                                            }
                                            else
                                            {
                                                ConsoleDebugger.WriteSpecial(".", Color.White, Color.Black);
                                            }
                                        }

                                        object primaryKey = null;
                                        bool valid = true;
                                        // Only fields with a non-negative Index, meaning the ones
                                        // the reader mapped to a source column, are read and
                                        // bound.
                                        foreach (KeyValuePair<string, BaseReader.FieldProperty> field in fieldProps.Where(r => r.Value.Index >= 0))
                                        {
                                            object usrValue = dataReader.GetValue(field.Value.Index);
                                            if (usrValue != null)
                                            {
                                                // Oracle sources convert REC_GUID columns to Guid
                                                // first, so the key comparisons and casts below work
                                                // on Guid values.
                                                if (srcIsOracle && field.Value.Type.ToUpperInvariant() == "REC_GUID")
                                                {
                                                    usrValue = usrValue.ToGuid();
                                                }

                                                if (field.Value.Name == pkColumn)
                                                {
                                                    primaryKey = usrValue.ToGuid();
                                                }
                                                // Key checks run only when a filter or key list is
                                                // set. The primary key column is tested against the
                                                // table's key list. Otherwise, any _FK column of a
                                                // table whose key does not start with "USR" must
                                                // name a key in writtenPKs. The first failing field
                                                // drops the whole row.
                                                if (hasFilter || hasPrimaryKeys)
                                                {
                                                    if (field.Value.Name == pkColumn && hasPrimaryKeys && m_primaryKeyList.ContainsKey(r.TDIR_Key))
                                                    {
                                                        if (!m_primaryKeyList[r.TDIR_Key].Contains((Guid)primaryKey))
                                                        {
                                                            valid = false;
                                                            break;
                                                        }
                                                    }
                                                    else if (!r.TDIR_Key.StartsWith("USR"))
                                                    {
                                                        if (field.Value.Name.EndsWith("_FK"))
                                                        {
                                                            if (!writtenPKs.Contains((Guid)usrValue))
                                                            {
                                                                valid = false;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                // The callback receives the value by ref and can
                                                // replace it before it is bound. It runs only for
                                                // non-null values of listed fields, and only when a
                                                // handler is set.
                                                if (hasCallBacks)
                                                {
                                                    if (m_callBackTables.ContainsKey(r.TDIR_Key))
                                                    {
                                                        if (m_callBackTables[r.TDIR_Key].Find(field0 => field0.Field == field.Value.Name) != null)
                                                        {
                                                            if (m_onCallBackTables != null)
                                                            {
                                                                m_onCallBackTables(this, r.TDIR_Key, field.Value.Name, ref usrValue);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                usrValue = DBNull.Value;
                                            }

                                            // For Oracle, a Guid is bound as its byte array and a
                                            // DateTime goes through ToSqlDate, with parameter
                                            // names that have no "@". SQLite values are cast to
                                            // the column type with CastValueForColumn. Other
                                            // destinations get the value unchanged.
                                            if (dstIsOracle)
                                            {
                                                if (usrValue != DBNull.Value)
                                                {
                                                    if (usrValue.GetType() == typeof(Guid))
                                                        usrValue = ((Guid)usrValue).ToByteArray();
                                                    else
                                                        if (usrValue.GetType() == typeof(DateTime))
                                                        usrValue = usrValue.ToSqlDate((byte)3);
                                                }

                                                insCommand.Parameters[field.Value.Name].Value = usrValue;
                                            }
                                            else if (dstIsSqlite)
                                            {
                                                insCommand.Parameters["@" + field.Value.Name].Value = DataReader.CastValueForColumn(usrValue, field.Value.Type.ToUpperInvariant());
                                            }
                                            else
                                            {
                                                insCommand.Parameters["@" + field.Value.Name].Value = usrValue;
                                            }
                                        }
                                        // A row with no primary key value is never inserted, even
                                        // when all its checks passed.
                                        if (valid == true && primaryKey != null)
                                        {
                                            try
                                            {
                                                bool exeScalar = true;
                                                // A version table gets a row only while the
                                                // destination count of VER_PK is zero inside this
                                                // transaction. For example, with an empty
                                                // destination and two source rows, the first is
                                                // inserted, the count becomes 1, and the second is
                                                // skipped.
                                                if (pkColumn == "VER_PK")
                                                {
                                                    using (DbCommand selScalarCommand = insCommand.Connection.CreateCommand())
                                                    {
                                                        selScalarCommand.Transaction = insCommand.Transaction;
                                                        selScalarCommand.CommandText = "SELECT COUNT(VER_PK) FROM " + r.TDIR_Key;
                                                        exeScalar = Convert.ToInt32(selScalarCommand.ExecuteScalar()) == 0;
                                                    }
                                                }

                                                if (exeScalar)
                                                {
                                                    int rows;
                                                    // Only rows the destination reports as affected are
                                                    // counted. Keys are recorded only when filters or
                                                    // key lists are active, which matches the fact that
                                                    // foreign keys are checked only then.
                                                    if ((rows = insCommand.ExecuteNonQuery()) > 0)
                                                    {
                                                        m_totalRows += rows;

                                                        if (hasFilter || hasPrimaryKeys)
                                                        {
                                                            writtenPKs.Add((Guid)primaryKey);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A "?" on the console marks an insert that affected
                                                        // zero rows.
                                                        if (m_showProgress)
                                                        {
                                                            if (m_progressHandler == null)
                                                            {
                                                                ConsoleDebugger.Write("?", ConsoleColor.Red, ConsoleColor.Black);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                // An insert that throws is swallowed and marked with
                                                // "!", and the loop goes on to the next row in the
                                                // same transaction.
                                                if (m_showProgress)
                                                {
                                                    if (m_progressHandler == null)
                                                    {
                                                        ConsoleDebugger.Write("!", ConsoleColor.Red, ConsoleColor.Black);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Committed inside the using block, so the transaction is
                                    // disposed right after the commit.
                                    insCommand.Transaction.Commit();
                                    }

                                    if (m_showProgress)
                                    {
                                        if (m_progressHandler == null)
                                        {
                                            ConsoleDebugger.WriteLine("", ConsoleColor.White, ConsoleColor.Black);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (m_showProgress)
            {
                if (m_progressHandler == null)
                {
                    ConsoleDebugger.WriteLine("", ConsoleColor.White, ConsoleColor.Black);
                }
            }
            return m_totalRows;
        }

        /// <summary>
        /// Copies whole tables through Entity Framework contexts, reading pages of entities from
        /// the source wrapper and adding them to the destination context. Returns the sum of the
        /// counts from the destination commits. progressDivider sets how many entities pass between
        /// progress calls.
        /// </summary>
        public int CopyFast(int progressDivider)
        {
            int m_totalRows = 0;

            if (m_srcConnector == null)
            {
                throw (new Exception("Source data connector not defined!"));
            }
            if (m_dstConnector == null)
            {
                throw (new Exception("Destination data connector not defined!"));
            }

            Database srcDb = null, dstDb = null;
            ObjectContext srcCtx = null, dstCtx = null;

            string unhandledTables = "";

            // Each connector is wrapped in a new DataConnector bound to the schema name, and each
            // wrapper's Entity context is used for detaching and adding objects. An unknown schema
            // type throws before any table is read.
            switch (m_schemaType)
            {
                case "WCUSER":
                    srcDb = new UserDatabase(new DataConnector(m_srcConnector, "WCUSER", true), false);
                    dstDb = new UserDatabase(new DataConnector(m_dstConnector, "WCUSER", true), false);
                    srcCtx = (srcDb as UserDatabase).Entity;
                    dstCtx = (dstDb as UserDatabase).Entity;
                    break;
                case "WCMETA":
                    srcDb = new MetaDatabase(new DataConnector(m_srcConnector, "WCMETA", true), false);
                    dstDb = new MetaDatabase(new DataConnector(m_dstConnector, "WCMETA", true), false);
                    srcCtx = (srcDb as MetaDatabase).Entity;
                    dstCtx = (dstDb as MetaDatabase).Entity;
                    break;
                case "WCSYS":
                    srcDb = new SystemDatabase(new DataConnector(m_srcConnector, "WCSYS", true), false);
                    dstDb = new SystemDatabase(new DataConnector(m_dstConnector, "WCSYS", true), false);
                    srcCtx = (srcDb as SystemDatabase).Entity;
                    dstCtx = (dstDb as SystemDatabase).Entity;
                    break;
                case "WCCAT":
                    srcDb = new CatalogDatabase(new DataConnector(m_srcConnector, "WCCAT", true), false);
                    dstDb = new CatalogDatabase(new DataConnector(m_dstConnector, "WCCAT", true), false);
                    srcCtx = (srcDb as CatalogDatabase).Entity;
                    dstCtx = (dstDb as CatalogDatabase).Entity;
                    break;
                default:
                    throw (new Exception("Unknown schema type!"));
            }

            // Only ExcludeTables applies here. The include, filter, primary-key and callback lists
            // are not consulted.
            bool hasExcludes = (m_excludeTables != null);

            // autoCommit counts objects added since the last commit, and it carries across tables.
            // autoProgress counts objects since the last progress call.
            int autoCommit = 0, autoProgress = 0, offset = 0, rows = 0;

            string copyTableMessage = null;

            string writingDataMessage = Translation.Txt(CLASS_NAME, "txtWritingData", "Writing data to the database, please wait...");

            // The table list comes from the in-memory ValvaRiaData.TABLES list, filtered by schema
            // and sorted by creation order, rather than from the system database.
            var tables = ValvaRiaData.TABLES.TABLEDIRList.Where(r => r.TDIR_Schema == m_schemaType).OrderBy(r => r.TDIR_CreationOrder).ToList();
            foreach (TABLEDIR table in tables)
            {
                // The handler is told about every table with code 0, including tables that are
                // excluded just below.
                if (m_progressHandler != null)
                {
                    copyTableMessage = Translation.Txt(CLASS_NAME, "txtCopyTable", "Copy table") + " [" + table.TDIR_Key + "]...";
                    m_progressHandler(this, copyTableMessage, Color.Black, FontStyle.Regular, 0);
                }

                if (!(hasExcludes && m_excludeTables.Contains(table.TDIR_Key)))
                {
                    // Looks for a public method named after the table key plus "S" on the source
                    // wrapper. It is invoked with a null condition, an order of "T0." plus the key
                    // column, an offset and a count, and must return EntityObject[]. Tables
                    // without such a method are only noted in unhandledTables.
                    MethodInfo mi = srcDb.GetType().GetMethod(table.TDIR_Key + "S");
                    if (mi != null)
                    {
                        // The target prefix wins over the original prefix, as in Copy.
                        string pkColumnName = (!string.IsNullOrEmpty(table.TDIR_TargetPrefix) ? table.TDIR_TargetPrefix : table.TDIR_OriginalPrefix) + "PK";

                        offset = 0;
                        // A version table holds one row, as in Copy: one the destination has already is kept,
                        // and the table is not read (no page).
                        bool destinationHasVersion = pkColumnName == "VER_PK" && ((EntityObject[])mi.Invoke(dstDb, new object[] { null, "T0." + pkColumnName, 0, 1 }))?.Length > 0;
                        rows = destinationHasVersion ? 0 : 10000;
                        // Each round reads up to 10000 entities ordered by primary key, starting
                        // at offset. The loop ends only on an empty or null page, so a table of
                        // 25000 rows is read as 10000, 10000, 5000 and then an empty page.
                        while (rows > 0)
                        {
                            var rs = (EntityObject[])mi.Invoke(srcDb, new object[] { null, "T0." + pkColumnName, offset, rows });
                            if (rs != null && rs.Length > 0)
                            {
                                foreach (EntityObject r in rs)
                                {
                                    // The entity is detached from the source context before it is
                                    // added, because an object can be tracked by only one context.
                                    // The table key is used as the entity set name.
                                    srcCtx.Detach(r);
                                    dstCtx.AddObject(table.TDIR_Key, r);
                                    autoCommit++;

                                    if (m_progressHandler != null)
                                    {
                                        // With a divider of 100, the handler is called on the
                                        // 101st entity and the counter restarts, so one call is
                                        // made per 101 entities.
                                        if (++autoProgress > progressDivider)
                                        {
                                            m_progressHandler(this, "", Color.Black, FontStyle.Regular, 0);
                                            autoProgress = 0;
                                        }
                                    }
                                }

                                // Commits once the pending count reaches the page size of 10000,
                                // so a full page always commits. A short last page stays pending
                                // and is added to the next table's count. For example, 5000 left
                                // over plus a full page of 10000 commits 15000 together. If the
                                // commit is not executed it is rolled back; otherwise the context
                                // is cleared.
                                if (autoCommit >= rows)
                                {
                                    m_totalRows += dstDb.Commit(false, false);

                                    if (!dstDb.CurrentState.Executed)
                                    {
                                        dstDb.Rollback(null);
                                    }
                                    else
                                    {
                                        dstDb.Clear();
                                    }

                                    autoCommit = 0;
                                }

                                // The offset advances by the requested page size rather than by
                                // rs.Length. The two differ only on a short last page, which is
                                // always followed by an empty read that ends the loop.
                                offset += rows;
                            }
                            else
                            {
                                // End of table
                                rows = 0;
                            }
                        }
                    }
                    else
                    {
                        // Collects the keys of tables without a reader method as a
                        // newline-separated list.
                        unhandledTables += table.TDIR_Key + "\n";
                    }
                }
            }

            if (m_progressHandler != null)
            {
                m_progressHandler(this, writingDataMessage, Color.Black, FontStyle.Regular, 0);
            }

            // Commits whatever is still pending after the last table, such as the rows of a short
            // last page.
            m_totalRows += dstDb.Commit(false, false);

            return m_totalRows;
        }

        /// <summary>
        /// Writes the rows of the schema's tables into one XML file shaped by the XSD. The schema
        /// must define a DataTable for each TDIR_Key, with the VXCOLUMN names, because rows are
        /// looked up and filled by name. Returns the number of rows added to the DataSet.
        /// </summary>
        public int CopyToXML(string outputPath, string outputFile = null)
        {
            Exception exc = null;
            int m_totalRows = 0;

            // File.Exists returns false for a null path, so an unset schema path also throws here,
            // before the connector is checked.
            if (!File.Exists(m_schemaFilePath))
            {
                throw (new Exception("XSD Schema file not defined!"));
            }
            if (m_srcConnector == null)
            {
                throw (new Exception("Source data connector not defined!"));
            }
            if (string.IsNullOrEmpty(outputPath))
            {
                throw (new Exception("Output path not defined!"));
            }

            if (m_srcConnector.State != ConnectionState.Open)
            {
                m_srcConnector.Open();
            }

            BaseReader dataReader;
            if ((dataReader = m_srcConnector.CreateReader()) != null)
            {
                bool hasExcludes = (m_excludeTables != null);
                bool hasExcludesCols = (m_excludeColumns != null);
                bool hasFilters = (m_filterList != null);
                bool hasPrimaryKeys = (m_primaryKeyList != null);

                List<Guid> writtenPKs = new List<Guid>();

                // Without outputFile, the file is named after the source database. For example, a
                // database named Plant gives Plant.xml inside outputPath.
                string xmlPath;
                if (!string.IsNullOrEmpty(outputFile))
                {
                    xmlPath = Path.Combine(outputPath, outputFile);
                }
                else
                {
                    xmlPath = Path.Combine(outputPath, m_srcConnector.InformationEx.DatabaseName + ".xml");
                }

                // All rows are collected in memory and written in a single WriteXml call at the
                // end, so an exception thrown before that call leaves no output file.
                DataSet dataSet = new DataSet();
                dataSet.ReadXmlSchema(m_schemaFilePath);

                TABLEDIR[] rOrder = m_systemDatabase.TABLEDIRS(ESQL.EqualSTRING("TDIR_Schema") + " '" + m_schemaType + "'", "T0.TDIR_CreationOrder", 0, 0);
                if (rOrder != null && rOrder.Length > 0)
                {
                    foreach (TABLEDIR r in rOrder)
                    {
                        if (m_showProgress)
                        {
                            if (m_progressHandler != null)
                            {
                                m_progressHandler(this, r.TDIR_Key, Color.White, FontStyle.Regular, 1);
                            }
                            else
                            {
                                ConsoleDebugger.WriteSpecial("Table: " + r.TDIR_Key + "...", Color.White, Color.Black);
                            }
                        }

                        if (!(hasExcludes && m_excludeTables.Contains(r.TDIR_Key)))
                        {
                            string pkColumn;
                            if (!string.IsNullOrEmpty(r.TDIR_TargetPrefix))
                            {
                                pkColumn = r.TDIR_TargetPrefix + "PK";
                            }
                            else
                            {
                                pkColumn = r.TDIR_OriginalPrefix + "PK";
                            }

                            VXCOLUMN[] rColumns = m_systemDatabase.VXCOLUMNS("(" + ESQL.EqualGUID("VX_Table_FK") + " '" + r.TDIR_PK.ToString() + "') AND (T0.VX_IsPersistent = true)", "T0.VX_CreationOrder", 0, 0);
                            Dictionary<string, BaseReader.FieldProperty> fieldProps = new Dictionary<string, BaseReader.FieldProperty>();
                            foreach (VXCOLUMN vxColumn in rColumns)
                            {
                                // A column listed in ExcludeColumns for the table is left out of
                                // fieldProps. It is neither read nor set, so the DataRow keeps
                                // that column's default.
                                if (!(hasExcludesCols && m_excludeColumns.ContainsKey(r.TDIR_Key) && m_excludeColumns[r.TDIR_Key].Contains(vxColumn.VX_Column)))
                                {
                                    fieldProps.Add(vxColumn.VX_Column.ToUpperInvariant(), new BaseReader.FieldProperty() { Name = vxColumn.VX_Column, Type = vxColumn.VX_Type, Length = vxColumn.VX_Size });
                                }
                            }

                            // Unlike Copy, the default select has no Oracle owner qualification.
                            string selectSql = "SELECT * FROM {0}";
                            if (hasFilters && m_filterList.ContainsKey(r.TDIR_Key))
                            {
                                selectSql = m_filterList[r.TDIR_Key].SelectSql;
                            }

                            if (dataReader.PrepareMapping(r.TDIR_Key, selectSql, fieldProps, ref exc) == true)
                            {
                                while (dataReader.Read())
                                {
                                    if (m_showProgress)
                                    {
                                        if (m_progressHandler != null)
                                        {
                                            m_progressHandler(this, r.TDIR_Key, Color.White, FontStyle.Regular, 2);
                                        }
                                        else
                                        {
                                            ConsoleDebugger.WriteSpecial(".", Color.White, Color.Black);
                                        }
                                    }

                                    // NewRow creates a detached row. It reaches the table only
                                    // through Rows.Add below, and only when it is valid and has a
                                    // primary key.
                                    DataRow dataRow = dataSet.Tables[r.TDIR_Key].NewRow();
                                    Guid? primaryKey = null;
                                    bool valid = true;
                                    foreach (KeyValuePair<string, BaseReader.FieldProperty> field in fieldProps.Where(r => r.Value.Index >= 0))
                                    {
                                        object usrValue = dataReader.GetValue(field.Value.Index);
                                        if (usrValue != null)
                                        {
                                            if (field.Value.Name == pkColumn)
                                            {
                                                // The key is cast straight to Guid without ToGuid,
                                                // so the reader must return a Guid for this column.
                                                primaryKey = (Guid)usrValue;
                                            }
                                            // These are the same key checks as in Copy, except
                                            // that _FK columns are also checked on tables whose
                                            // key starts with "USR".
                                            if (hasFilters || hasPrimaryKeys)
                                            {
                                                if (field.Value.Name == pkColumn && hasPrimaryKeys && m_primaryKeyList.ContainsKey(r.TDIR_Key))
                                                {
                                                    if (!m_primaryKeyList[r.TDIR_Key].Contains((Guid)primaryKey))
                                                    {
                                                        valid = false;
                                                        break;
                                                    }
                                                }
                                                else if (field.Value.Name.EndsWith("_FK"))
                                                {
                                                    if (!writtenPKs.Contains((Guid)usrValue))
                                                    {
                                                        valid = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            usrValue = DBNull.Value;
                                        }

                                        // Values are set by column name. This line is outside the
                                        // try, so a value the DataTable column cannot hold throws
                                        // out of the method.
                                        dataRow[field.Value.Name] = usrValue;
                                    }
                                    if (valid && primaryKey != null)
                                    {
                                        try
                                        {
                                            // Rows.Add can fail on constraints from the XSD, such
                                            // as a duplicate key. Such a row is dropped, marked
                                            // with "!", and is not counted.
                                            dataSet.Tables[r.TDIR_Key].Rows.Add(dataRow);
                                            m_totalRows++;

                                            if (hasFilters || hasPrimaryKeys)
                                            {
                                                writtenPKs.Add((Guid)primaryKey);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            if (m_showProgress)
                                            {
                                                if (m_progressHandler == null)
                                                {
                                                    ConsoleDebugger.Write("!", ConsoleColor.Red, ConsoleColor.Black);
                                                }
                                            }
                                        }
                                    }
                                }

                                if (m_showProgress)
                                {
                                    if (m_progressHandler == null)
                                    {
                                        ConsoleDebugger.WriteLine("", ConsoleColor.White, ConsoleColor.Black);
                                    }
                                }
                            }
                            // A further blank line is written per table whenever progress is on,
                            // even when a handler is set.
                            if (m_showProgress)
                            {
                                ConsoleDebugger.WriteLine("", ConsoleColor.White, ConsoleColor.Black);
                            }
                        }
                    }
                }
                dataSet.WriteXml(xmlPath);
            }
            if (m_showProgress)
            {
                if (m_progressHandler == null)
                {
                    ConsoleDebugger.WriteLine("", ConsoleColor.White, ConsoleColor.Black);
                }
            }
            return m_totalRows;
        }

        /// <summary>
        /// Inserts rows from an XML file into the destination, table by table in creation order.
        /// Returns the number of inserted rows. A missing input file inserts nothing and returns 0.
        /// The system database must be set, because it supplies the table order.
        /// </summary>
        public int CopyFromXML(string inputFilePath)
        {
            int m_totalRows = 0;

            if (m_dstConnector == null)
            {
                throw (new Exception("Destination data connector not defined!"));
            }

            if (m_dstConnector.State != ConnectionState.Open)
            {
                m_dstConnector.Open();
            }

            if (File.Exists(inputFilePath) == true)
            {
                DataSet dataSet = new DataSet();
                // Without a schema file, ReadXml in Auto mode infers the tables and columns from
                // the data itself.
                if (File.Exists(m_schemaFilePath))
                {
                    dataSet.ReadXmlSchema(m_schemaFilePath);
                }
                dataSet.ReadXml(inputFilePath, XmlReadMode.Auto);

                bool hasFilters = (m_filterList != null);
                bool hasPrimaryKeys = (m_primaryKeyList != null);

                List<Guid> writtenPKs = new List<Guid>();

                TABLEDIR[] rOrder = m_systemDatabase.TABLEDIRS(ESQL.EqualSTRING("TDIR_Schema") + " '" + m_schemaType + "'", "T0.TDIR_CreationOrder", 0, 0);
                // Tables that are absent from the file are skipped without any output.
                foreach (TABLEDIR r in rOrder)
                {
                    if (dataSet.Tables.Contains(r.TDIR_Key))
                    {
                        if (m_showProgress)
                        {
                            ConsoleDebugger.WriteSpecial("Table: " + r.TDIR_Key + "...", Color.White, Color.Black);
                        }

                        string pkColumn;
                        if (!string.IsNullOrEmpty(r.TDIR_TargetPrefix))
                        {
                            pkColumn = r.TDIR_TargetPrefix + "PK";
                        }
                        else
                        {
                            pkColumn = r.TDIR_OriginalPrefix + "PK";
                        }

                        VXCOLUMN[] rColumns = m_systemDatabase.VXCOLUMNS("(" + ESQL.EqualGUID("VX_Table_FK") + " '" + r.TDIR_PK.ToString() + "') AND (T0.VX_IsPersistent = true)", "T0.VX_CreationOrder", 0, 0);
                        Dictionary<string, BaseReader.FieldProperty> fieldProps = new Dictionary<string, BaseReader.FieldProperty>();
                        foreach (VXCOLUMN vxColumn in rColumns)
                        {
                            fieldProps.Add(vxColumn.VX_Column.ToUpperInvariant(), new BaseReader.FieldProperty() { Name = vxColumn.VX_Column, Type = vxColumn.VX_Type, Length = vxColumn.VX_Size });
                        }
                        // Map the column order to the dataset table
                        foreach (KeyValuePair<string, BaseReader.FieldProperty> field in fieldProps)
                        {
                            if (dataSet.Tables[r.TDIR_Key].Columns.Contains(field.Value.Name))
                            {
                                // Index serves only as a marker here, because values are read by
                                // column name. Any value of 0 or more includes the field, and -2
                                // leaves it out of the row loop.
                                field.Value.Index = 1;
                            }
                            else
                            {
                                field.Value.Index = -2;
                            }
                        }

                        // No schema name is passed, and no transaction is begun, so each insert
                        // runs on its own.
                        DbCommand insCommand = m_dstConnector.CreateInsertCommand(r.TDIR_Key, fieldProps, (string)null);

                        string whereCond = "";
                        if (hasFilters && m_filterList.ContainsKey(r.TDIR_Key))
                        {
                            whereCond = m_filterList[r.TDIR_Key].SelectSql;
                            // For example, "SELECT * FROM T WHERE A = 1" leaves " A = 1" as the
                            // DataTable filter. Text without WHERE is used unchanged.
                            int idx = whereCond.IndexOf("WHERE", StringComparison.OrdinalIgnoreCase);
                            if (idx >= 0)
                            {
                                whereCond = whereCond.Substring(idx + 5);
                            }
                        }

                        // An empty filter expression selects every row of the table. An empty sort
                        // keeps the default order.
                        DataRow[] dataRows = dataSet.Tables[r.TDIR_Key].Select(whereCond, "");
                        foreach (DataRow dataRow in dataRows)
                        {
                            if (m_showProgress)
                            {
                                ConsoleDebugger.WriteSpecial(".", Color.White, Color.Black);
                            }

                            object primaryKey = null;
                            bool valid = true;
                            foreach (KeyValuePair<string, BaseReader.FieldProperty> field in fieldProps.Where(r => r.Value.Index >= 0))
                            {
                                object usrValue = dataRow[field.Value.Name];
                                // Foreign keys are only checked while a filter list is set. A
                                // DBNull value is written as is.
                                if (usrValue != DBNull.Value)
                                {
                                    if (hasFilters && field.Value.Name.EndsWith("_FK"))
                                    {
                                        if (!writtenPKs.Contains((Guid)usrValue))
                                        {
                                            valid = false;
                                            break;
                                        }
                                    }
                                    if (field.Value.Name == pkColumn)
                                    {
                                        primaryKey = (Guid)usrValue;
                                    }
                                }
                                else if (usrValue == null)
                                {
                                    usrValue = DBNull.Value;
                                }
                                // The parameter prefix is chosen per field from the destination
                                // type: no prefix for Oracle, "@" otherwise.
                                insCommand.Parameters[(m_dstConnector.Information.DatabaseType == DatabaseType.ORACLE ? "" : "@") + field.Value.Name].Value = usrValue;
                            }
                            // The primary-key list is checked only after all fields are bound. A
                            // row with no key value is never inserted.
                            if (primaryKey != null)
                            {
                                if (hasPrimaryKeys && m_primaryKeyList.ContainsKey(r.TDIR_Key))
                                {
                                    if (!m_primaryKeyList[r.TDIR_Key].Contains((Guid)primaryKey))
                                    {
                                        valid = false;
                                    }
                                }

                                if (valid == true)
                                {
                                    try
                                    {
                                        int rows;
                                        // Unlike Copy, every successful insert records its key,
                                        // whether or not a filter or key list is active.
                                        if ((rows = insCommand.ExecuteNonQuery()) > 0)
                                        {
                                            m_totalRows += rows;
                                            writtenPKs.Add((Guid)primaryKey);
                                        }
                                        else
                                        {
                                            // A "?" marks an insert that affected zero rows. A "!"
                                            // below marks one that threw, which is swallowed so
                                            // the next row is tried.
                                            if (m_showProgress)
                                            {
                                                ConsoleDebugger.Write("?", ConsoleColor.Red, ConsoleColor.Black);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        if (m_showProgress)
                                        {
                                            ConsoleDebugger.Write("!", ConsoleColor.Red, ConsoleColor.Black);
                                        }
                                    }
                                }
                            }
                        }

                        if (m_showProgress)
                        {
                            ConsoleDebugger.WriteLine("", ConsoleColor.White, ConsoleColor.Black);
                        }
                    }
                }
            }
            if (m_showProgress)
            {
                ConsoleDebugger.WriteLine("", ConsoleColor.White, ConsoleColor.Black);
            }
            return m_totalRows;
        }

        /// <summary>
        /// Either connector may be null; only the ones that are set get closed.
        /// </summary>
        public void Close()
        {
            if(m_srcConnector != null)
            {
                m_srcConnector.Close();
            }

            if(m_dstConnector != null)
            {
                m_dstConnector.Close();
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Builds connection infos for a temporary project database and a temporary meta database
        /// next to the source file. Each name uses the first "~$" number for which no file exists
        /// yet. If the source info is not valid, both outputs are left null.
        /// </summary>
        public static void TempTarget(ConnectionInfo srcProjectInfo, out ConnectionInfo dstProjectInfo, out ConnectionInfo dstMetaInfo)
        {
            dstProjectInfo = dstMetaInfo = null;

            if (ConnectionInfo.IsValid(srcProjectInfo))
            {
                string dbname = Path.GetFileNameWithoutExtension(srcProjectInfo.DatabaseName);
                string ext = srcProjectInfo.FileBaseExtension;

                // For example, a database named Plant.db in folder dir gives the bases dir/Plant
                // and dir/Plant_Meta, and ext comes from FileBaseExtension.
                string NAME_PROJECT = Path.Combine(srcProjectInfo.ServerOrPath, dbname);
                string NAME_META = Path.Combine(srcProjectInfo.ServerOrPath, dbname + "_Meta");

                string tempPath = null;
                int i = 0;
                // Tries Plant~$1, then Plant~$2 and so on, appending ext each time, until no file
                // exists at that path.
                do
                {
                    i++;
                    tempPath = NAME_PROJECT + "~$" + i.ToString() + ext;
                }
                while (File.Exists(tempPath));
                // The new info is built from the source info and the bare file name, without the
                // folder.
                dstProjectInfo = new ConnectionInfo(srcProjectInfo, Path.GetFileName(tempPath));

                // Starts from the number the project name ended on and increments after building
                // each name. For example, if Plant~$1 was free, Plant_Meta~$1 is tried first, and
                // Plant_Meta~$2 is tried next if that file exists.
                do
                {
                    tempPath = NAME_META + "~$" + i.ToString() + ext;
                    i++;
                }
                while (File.Exists(tempPath));
                dstMetaInfo = new ConnectionInfo(srcProjectInfo, Path.GetFileName(tempPath));
            }
        }

        #endregion
    }
}
