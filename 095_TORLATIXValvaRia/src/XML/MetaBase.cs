/*
 * MetaBase is a DataSet that holds a meta catalog. Its constructor declares skeleton tables with
 * key columns. LoadSchema then merges the XSD from the schema directory into the set, at most once
 * per instance. The two LoadFromDatabase overloads need SchemaPath and CatalogDatabase set, and
 * throw otherwise. They merge the schema, switch off constraint checking, copy entity rows from
 * the MetaDatabase into tables of the same name, and accept the changes. If the fill throws,
 * RejectChanges discards the rows and false is returned. Version reads the METAVER rows.
 */
namespace TORLATIX.ValvaRia.XML
{
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Database;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.IO;

    public class MetaBase : DataSet, IDisposable
    {
        /// <summary>
        /// This is the XSD file name that LoadSchema joins to SchemaPath unless DefaultSchema is
        /// changed.
        /// </summary>
        public const string DEFAULT_CATALOG_SCHEMA = "WCMETA.xsd";

        private MetaDatabase m_metaDatabase;

        private string m_catalogServer = "";

        private string m_catalogPath = "";

        private string m_schemaPath = "";

        private string m_memoDirectory = "";

        private string m_defaultSchema = MetaBase.DEFAULT_CATALOG_SCHEMA;

        /// <summary>
        /// This flag is set once an XSD has been merged, and nothing in the class clears it. Later
        /// LoadSchema calls, even with another path, then do nothing.
        /// </summary>
        private bool m_schemaLoaded;

        private bool m_disableEmptyRows;

        /// <summary>
        /// The constructor declares ten tables, each with a long control column. The four cross
        /// tables MGMGX, MGSMX, SMCPX and REATX also get a Deleted DateTime column. The XSD merged
        /// later can add further columns and tables to these.
        /// </summary>
        public MetaBase()
        {
            DataTable _table;

            this.BeginInit();

            this.DataSetName = "ValvaRiaMeta";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/ValvaRiaMeta.xsd";

            _table = new DataTable("METAVER");
            _table.Columns.Add(new DataColumn("VER_Control", typeof(long)));
            this.Tables.Add(_table);

            _table = new DataTable("REHABILITATION");
            _table.Columns.Add(new DataColumn("REHA_Control", typeof(long)));
            Tables.Add(_table);

            _table = new DataTable("METHODGROUP");
            _table.Columns.Add(new DataColumn("MG_Control", typeof(long)));
            Tables.Add(_table);

            _table = new DataTable("MGMGX");
            _table.Columns.Add(new DataColumn("MMX_Control", typeof(long)));
            _table.Columns.Add(new DataColumn("MMX_Deleted", typeof(DateTime)));
            Tables.Add(_table);

            _table = new DataTable("MGSMX");
            _table.Columns.Add(new DataColumn("MSX_Control", typeof(long)));
            _table.Columns.Add(new DataColumn("MSX_Deleted", typeof(DateTime)));
            Tables.Add(_table);

            _table = new DataTable("SMDGX");
            _table.Columns.Add(new DataColumn("SDX_Control", typeof(long)));
            Tables.Add(_table);

            _table = new DataTable("SINGLEMETHOD");
            _table.Columns.Add(new DataColumn("SM_Control", typeof(long)));
            Tables.Add(_table);

            _table = new DataTable("SMCPX");
            _table.Columns.Add(new DataColumn("SCX_Control", typeof(long)));
            _table.Columns.Add(new DataColumn("SCX_Deleted", typeof(DateTime)));
            Tables.Add(_table);

            _table = new DataTable("REHABATTR");
            _table.Columns.Add(new DataColumn("RA_Control", typeof(long)));
            Tables.Add(_table);

            _table = new DataTable("REATX");
            _table.Columns.Add(new DataColumn("RAX_Control", typeof(long)));
            _table.Columns.Add(new DataColumn("RAX_Deleted", typeof(DateTime)));
            Tables.Add(_table);

            // AcceptChanges runs before EndInit, so a new instance starts with no pending changes.
            this.AcceptChanges();
            this.EndInit();
        }

        public void Dipose()
        {

        }

        /// <summary>
        /// A missing schema file is not an error here. The method just returns and m_schemaLoaded
        /// stays false, so a later call can try again.
        /// </summary>
        private void LoadSchema(string schemaFilePath)
        {
            DataSet _schema;

            if (!m_schemaLoaded && File.Exists(schemaFilePath))
            {
                _schema = new DataSet();
                _schema.ReadXmlSchema(schemaFilePath);
                this.Merge(_schema);
                // The namespace read from the XSD replaces the one assigned in the constructor.
                this.Namespace = _schema.Namespace;
                this.AcceptChanges();
                m_schemaLoaded = true;
            }
        }

        /// <summary>
        /// The path comes from the current SchemaPath and DefaultSchema. For example, a SchemaPath
        /// of "Schemas" gives "Schemas\WCMETA.xsd" on Windows.
        /// </summary>
        public void LoadSchema()
        {
            this.LoadSchema(System.IO.Path.Combine(m_schemaPath, m_defaultSchema));
        }

        public bool LoadFromFile(string catalogName, bool isEncrypted)
        {
            return true;
        }

        public bool LoadFromServer(string catalogName)
        {
            return true;
        }

        /// <summary>
        /// The catalog name is split on underscores into at most four keys for FindRehabByRehab.
        /// Missing parts become empty strings and parts after the fourth are ignored: "A_B_C" is
        /// looked up as ("A", "B", "C", ""). The guards, the split and the schema load run outside
        /// the try, so their exceptions reach the caller; a null catalogName throws at Split.
        /// </summary>
        public bool LoadFromDatabase(string catalogName)
        {
            bool _success;
            string[] _keys;

            if (string.IsNullOrEmpty(m_schemaPath))
                throw new Exception("Schema directory not set!");

            if (m_metaDatabase == null)
                throw new Exception("Database not set!");

            _keys = catalogName.Split('_');
            this.LoadSchema(Path.Combine(m_schemaPath, m_defaultSchema));
            // Any pending row state is committed here, so the RejectChanges in the catch undoes
            // only rows added by this fill.
            this.AcceptChanges();

            _success = false;

            try
            {
                var rehab = m_metaDatabase.FindRehabByRehab(_keys.Length > 0 ? _keys[0] : "",
                                                     _keys.Length > 1 ? _keys[1] : "",
                                                     _keys.Length > 2 ? _keys[2] : "",
                                                     _keys.Length > 3 ? _keys[3] : "");
                
                // When no rehabilitation is found, the method returns false and the set keeps the
                // merged schema but no new rows.
                if (BaseObjects.IsFound(rehab))
                {
                    // Constraint checks are switched off so tables can be filled one after another
                    // without keys between them being checked. Nothing in this class switches them
                    // back on.
                    this.EnforceConstraints = false;
                    this.MergeFromDatabase(m_metaDatabase, rehab);
                    this.AcceptChanges();
                    _success = true;
                }
            }
            catch (Exception)
            {
                // The exception is swallowed. Rows added since the last AcceptChanges are rolled
                // back, and the method returns false.
                this.RejectChanges();
            }

            return _success;
        }

        /// <summary>The whole meta catalog: the rows of every rehabilitation catalog (false when the load throws).</summary>
        public bool LoadFromDatabase()
        {
            if (string.IsNullOrEmpty(m_schemaPath))
                throw new Exception("Schema directory not set!");
            if (m_metaDatabase == null)
                throw new Exception("Database not set!");

            this.LoadSchema(Path.Combine(m_schemaPath, m_defaultSchema));
            this.AcceptChanges();
            try
            {
                // This follows the same sequence as the single-catalog overload, but a null
                // catalog makes MergeFromDatabase read every rehabilitation catalog.
                this.EnforceConstraints = false;
                this.MergeFromDatabase(m_metaDatabase, null);
                this.AcceptChanges();
                return true;
            }
            catch (Exception)
            {
                this.RejectChanges();
                return false;
            }
        }

        /// <summary>
        /// The method runs fourteen queries and then fills fourteen tables. METAVER, WORKPROC,
        /// METALOG and METATRASH are always read in full. When a catalog is given, the
        /// rehabilitation table holds only that catalog's own entity, and every other table is
        /// restricted to rows linked to that catalog's primary key. All queries run before any
        /// table is filled, so a failing query leaves the tables untouched.
        /// </summary>
        private void MergeFromDatabase(MetaDatabase database, Rehabilitation catalog)
        {
            // Without a catalog every rehabilitation catalog's rows are read.
            bool all = catalog == null;
            int start = -1;
            var metaVer = database.METAVERS("", "", 0, 0);
            var workProc = database.WORKPROCS(null, null, start, start);
            var rehabilitation = all ? database.REHABILITATIONS(null, null, start, start) : new REHABILITATION[] { catalog.Data };
            var metaLog = database.METALOGS(null, null, start, start);
            var metaTrash = database.METATRASHS("", "", 0, 0);
            // For tables that carry a rehab foreign key, EqualGUID supplies the comparison for the
            // column, and the catalog key is appended in single quotes.
            var methodGroup = database.METHODGROUPS(all ? null : TORLATIX.Core.ESQL.EqualGUID("MG_Rehab_FK") + " '" + catalog.PrimaryKey.ToString() + "'", null, start, start);
            // The cross tables MGMGX, MGSMX, SMCPX and REATX have no rehab key. They are filtered
            // by a subquery that selects the primary keys of the parent METHODGROUP, SINGLEMETHOD
            // or REHABATTR rows belonging to the catalog.
            var mgmgX = database.MGMGXS(all ? null : "T0.MMX_Parent_FK In (SELECT VALUE T1.MG_PK FROM WCMETAEntities.METHODGROUP AS T1 WHERE (T1.MG_Rehab_FK = GUID'" + catalog.PrimaryKey.ToString() + "'))", null, start, start);
            var singleMethod = database.SINGLEMETHODS(all ? null : TORLATIX.Core.ESQL.EqualGUID("SM_Rehab_FK") + " '" + catalog.PrimaryKey.ToString() + "'", null, start, start);
            var mgsmX = database.MGSMXS(all ? null : "T0.MSX_MethodGroup_FK In (SELECT VALUE T1.MG_PK FROM WCMETAEntities.METHODGROUP AS T1 WHERE (T1.MG_Rehab_FK = GUID'" + catalog.PrimaryKey.ToString() + "'))", null, start, start);
            var smdgX = database.SMDGXS(all ? null : TORLATIX.Core.ESQL.EqualGUID("SDX_Rehab_FK") + " '" + catalog.PrimaryKey.ToString() + "'", null, start, start);
            var costpos = database.COSTPOSS(all ? null : TORLATIX.Core.ESQL.EqualGUID("CP_Rehab_FK") + " '" + catalog.PrimaryKey.ToString() + "'", null, start, start);
            var smcpX = database.SMCPXS(all ? null : "T0.SCX_SingleMethod_FK In (SELECT VALUE T1.SM_PK FROM WCMETAEntities.SINGLEMETHOD AS T1 WHERE (T1.SM_Rehab_FK = GUID'" + catalog.PrimaryKey.ToString() + "'))", null, start, start);
            var rehabAttr = database.REHABATTRS(all ? null : TORLATIX.Core.ESQL.EqualGUID("RA_Rehab_FK") + " '" + catalog.PrimaryKey.ToString() + "'", null, start, start);
            var reatX = database.REATXS(all ? null : "T0.RAX_Attribute_FK In (SELECT VALUE T1.RA_PK FROM WCMETAEntities.REHABATTR AS T1 WHERE (T1.RA_Rehab_FK = GUID'" + catalog.PrimaryKey.ToString() + "'))", null, start, start);

            // Each call names the target table and the column prefix for that table. For example,
            // METHODGROUP pairs with "MG_" and REATX with "RAX_".
            metaVer.FillDataTableFromEntityObject(this, "METAVER", new string[] { "VER_"});
            workProc.FillDataTableFromEntityObject(this, "WORKPROC", new string[] { "WP_" });
            rehabilitation.FillDataTableFromEntityObject(this, "REHABILITATION", new string[] { "REHA_" });
            metaLog.FillDataTableFromEntityObject(this, "METALOG", new string[] { "L_" });
            metaTrash.FillDataTableFromEntityObject(this, "METATRASH", new string[] { "T_" });
            methodGroup.FillDataTableFromEntityObject(this, "METHODGROUP", new string[] { "MG_" });
            mgmgX.FillDataTableFromEntityObject(this, "MGMGX", new string[] { "MMX_" });
            singleMethod.FillDataTableFromEntityObject(this, "SINGLEMETHOD", new string[] { "SM_" });
            mgsmX.FillDataTableFromEntityObject(this, "MGSMX", new string[] { "MSX_" });
            smdgX.FillDataTableFromEntityObject(this, "SMDGX", new string[] { "SDX_" });
            costpos.FillDataTableFromEntityObject(this, "COSTPOS", new string[] { "CP_" });
            smcpX.FillDataTableFromEntityObject(this, "SMCPX", new string[] { "SCX_" });
            rehabAttr.FillDataTableFromEntityObject(this, "REHABATTR", new string[] { "RA_" });
            reatX.FillDataTableFromEntityObject(this, "REATX", new string[] { "RAX_" });

            return;
        }

        public bool LoadFromXML(string catalogName)
        {
            return true;
        }

        /// <summary>
        /// Callers get either all METAVER rows, possibly none, or, if Select throws, one blank row.
        /// That blank row comes from NewRow and is not added to the table.
        /// </summary>
        public DataRow[] Version()
        {
            DataTable _table = this.Tables["METAVER"];

            try
            {
                return _table.Select();
            }
            catch (Exception)
            {
                return new DataRow[] { _table.NewRow() };
            }
        }

        public string CatalogServer
        {
            get { return m_catalogServer; }
            set { m_catalogServer = value; }
        }

        /// <summary>
        /// This must be set before either LoadFromDatabase overload, which throws "Database not
        /// set!" otherwise.
        /// </summary>
        public MetaDatabase CatalogDatabase
        {
            get { return m_metaDatabase; }
            set { m_metaDatabase = value; }
        }

        public string CatalogPath
        {
            get { return m_catalogPath; }
            set { m_catalogPath = value; }
        }

        /// <summary>
        /// This must be non-empty before LoadFromDatabase, which throws "Schema directory not set!"
        /// otherwise.
        /// </summary>
        public string SchemaPath
        {
            get { return this.m_schemaPath; }
            set { m_schemaPath = value; }
        }

        public string MemoPath
        {
            get { return m_memoDirectory; }
            set { m_memoDirectory = value; }
        }

        public string DefaultSchema
        {
            get { return this.m_defaultSchema; }
            set { m_defaultSchema = value; }
        }

        /// <summary>
        /// The property has no setter; only the schema load changes it. The ReadOnly attribute also
        /// marks it read-only in property grids.
        /// </summary>
        [ReadOnly(true)]
        public bool SchemaLoaded
        {
            get { return m_schemaLoaded; }
        }

        public bool DisableEmptyRows
        {
            get { return m_disableEmptyRows; }
            set { m_disableEmptyRows = value; }
        }
    }
}
