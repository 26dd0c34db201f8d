/*
 * Typed row for the PROJECT table, whose properties read and write the row's Values array by
 * looking up a column with the same name in the owning data set. CreateQueryForMetaDbData builds a
 * query that selects the key and the meta-database connection columns and keeps only rows with no
 * PRJ_Deleted value. ValvaRiaQuery.GetAllColumns adds PRJ_Deleted to the selected columns, because
 * the filter expression reads that property. If the data set lacks a property's column, reading it
 * gives null or default and writing it is dropped.
 */
using System;
using System.Linq;
using ValvaRia.API.Data.DataModel;
using ValvaRia.API.Data.DataQuery;
using ValvaRia.API.Data.DataSet;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data.DataModel
{
    public class ProjectData: ValvaRiaDataRow
    {
        public static string OBJECT_NAME { get; } = "PROJECT";
        
        public static ColumnReference KEY_COLUMN { get; } = SchemaInfos.GetColumnReference(OBJECT_NAME, "PRJ_PK");

        /// <summary>
        /// Each entry must match a column name that SchemaInfos knows for PROJECT. The names also
        /// equal property names here, so GetAllColumns can dedupe by PropertyName.
        /// </summary>
        private static readonly string[] _columnsForMetaDbData = new string[]  {
            "PRJ_MetaDatabaseType", "PRJ_MetaAuthentication", "PRJ_MetaServerOrPath", "PRJ_MetaPort",
            "PRJ_MetaService", "PRJ_MetaDatabase", "PRJ_MetaDatabaseOption", "PRJ_MetaUser", "PRJ_MetaPassword", "PRJ_MetaEncrypted" };

        public static ValvaRiaQuery CreateQueryForMetaDbData()
        {
            var _dbColumns = _columnsForMetaDbData.Select(col => SchemaInfos.GetColumnReference(OBJECT_NAME, col));
            // KEY_COLUMN is not in the list above; GetAllColumns inserts it at position 0 when no
            // selected column equals it.
            var _query = new ValvaRiaQuery(KEY_COLUMN, _dbColumns)
                .WithFilter<ProjectData>(t => t.PRJ_Deleted == null);

            return _query;
        }

        public ProjectData(ValvaRiaDataSet dataSet, object[] values) : base(dataSet, values)
        {
        }

        public override ColumnReference PrimaryKeyColumn => KEY_COLUMN;

        /// <summary>
        /// Reads Guid.Empty when the column is missing or holds null.
        /// </summary>
        public Guid PRJ_PK
        {
            get => this.GetValue<Guid>("PRJ_PK");
            set => this.SetValue<Guid>(value, "PRJ_PK");
        }

        public string? PRJ_Path
        {
            get => this.GetValue<string>("PRJ_Path");
            set => this.SetValue<string?>(value, "PRJ_Path");
        }

        public string? PRJ_MetaDatabaseType
        {
            get => this.GetValue<string>("PRJ_MetaDatabaseType");
            set => this.SetValue<string?>(value, "PRJ_MetaDatabaseType");
        }

        public int? PRJ_MetaAuthentication
        {
            // GetValue unboxes with a plain cast, so the stored object must be a boxed int or
            // null. A boxed long or short throws InvalidCastException.
            get => this.GetValue<int?>("PRJ_MetaAuthentication");
            set => this.SetValue<int?>(value, "PRJ_MetaAuthentication");
        }

        public string? PRJ_MetaServerOrPath
        {
            get => this.GetValue<string>("PRJ_MetaServerOrPath");
            set => this.SetValue<string?>(value, "PRJ_MetaServerOrPath");
        }

        public string? PRJ_MetaPort
        {
            get => this.GetValue<string>("PRJ_MetaPort");
            set => this.SetValue<string?>(value, "PRJ_MetaPort");
        }

        public string? PRJ_MetaService
        {
            get => this.GetValue<string>("PRJ_MetaService");
            set => this.SetValue<string?>(value, "PRJ_MetaService");
        }

        public string? PRJ_MetaDatabase
        {
            get => this.GetValue<string>("PRJ_MetaDatabase");
            set => this.SetValue<string?>(value, "PRJ_MetaDatabase");
        }

        public string? PRJ_MetaDatabaseOption
        {
            get => this.GetValue<string>("PRJ_MetaDatabaseOption");
            set => this.SetValue<string?>(value, "PRJ_MetaDatabaseOption");
        }

        public string? PRJ_MetaUser
        {
            get => this.GetValue<string>("PRJ_MetaUser");
            set => this.SetValue<string?>(value, "PRJ_MetaUser");
        }

        public string? PRJ_MetaPassword
        {
            get => this.GetValue<string>("PRJ_MetaPassword");
            set => this.SetValue<string?>(value, "PRJ_MetaPassword");
        }

        /// <summary>
        /// The same unboxing rule applies: only a boxed bool or null reads back without an
        /// exception.
        /// </summary>
        public bool? PRJ_MetaEncrypted
        {
            get => this.GetValue<bool?>("PRJ_MetaEncrypted");
            set => this.SetValue<bool?>(value, "PRJ_MetaEncrypted");
        }

        /// <summary>
        /// The filter in CreateQueryForMetaDbData tests this property against null, so soft-deleted
        /// projects drop out of that query.
        /// </summary>
        public DateTime? PRJ_Deleted
        {
            get => this.GetValue<DateTime?>("PRJ_Deleted");
            set => this.SetValue<DateTime?>(value, "PRJ_Deleted");
        }
    }
}
