/*
 * Converts a node template to and from the rows of the system template tables, and checks that
 * columns from user tables merge into a template file. Execute and Store build throwaway in-memory
 * SQLite tables. Store derives each column's SQL type from the row type's properties, adds extra
 * columns that stay NULL, and inserts each row through positional parameters. The tests fill these
 * tables with the rows that TemplateConverter produced, or with hand-built user rows. They then
 * read a template back through TemplateConverter and compare its columns, lists and conditions.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conversion;
using TORLATIX.ValvaRia.Template.Conversion.EFDTO;
using ValvaRia.Core.Models.Conditions;
using Xunit;

namespace Catalog.Tests
{
    public class TemplateConversionTests
    {
        /// <summary>
        /// Key of the node table's directory entry; the column extension row below also uses it as
        /// its own key.
        /// </summary>
        private static readonly Guid NodeTable = Guid.Parse("dddddddd-0000-0000-0000-000000000001");
        /// <summary>
        /// Program view key that the converted depth column points at and that the PROGVIEW row
        /// defines.
        /// </summary>
        private static readonly Guid DetailView = Guid.Parse("cccccccc-0000-0000-0000-000000000001");

        private static void Execute(SQLiteConnection con, string sql, params object[] values)
        {
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }

        private static string SqlType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            // A nullable type maps like its underlying type. Guid, string, bool and decimal each
            // get their own name, and every other type falls to INTEGER, DateTime and double
            // included.
            return type == typeof(Guid) ? "GUID" : type == typeof(string) ? "TEXT" : type == typeof(bool) ? "BIT" : type == typeof(decimal) ? "DECIMAL" : "INTEGER";
        }

        /// <summary>
        /// Creates a system table with the columns of the row type (plus extra ones) and stores the rows.
        /// </summary>
        private static void Store<T>(SQLiteConnection con, string table, IEnumerable<T> rows, Func<T, object[]> values, string[] names, params string[] extra)
        {
            // Each name is looked up as a public property of T. The values delegate must return
            // its values in the same order as names, because the i-th value binds to the i-th
            // parameter.
            var props = names.Select(n => typeof(T).GetProperty(n)).ToList();
            // Extra column definitions are appended after the property columns and are never
            // inserted into, so they hold NULL in every row.
            Execute(con, $"CREATE TABLE {table} ({string.Join(", ", props.Select(p => p.Name + " " + SqlType(p.PropertyType)).Concat(extra))})");
            foreach (var row in rows)
                Execute(con, $"INSERT INTO {table} ({string.Join(", ", names)}) VALUES ({string.Join(", ", names.Select((n, i) => "@p" + i))})", values(row));
        }

        [Fact]
        public void TemplateConvertsToTableRowsAndBack()
        {
            // TemplateTests.TemplateXml supplies the node template, whose id is
            // TemplateTests.TemplateId.
            var template = WCTemplate.Create(new MemoryStream(Encoding.UTF8.GetBytes(TemplateTests.TemplateXml())));

            // The template becomes one list of row objects per system table, without any database
            // involved.
            EFDTOModel rows = TemplateConverter.Convert(template);

            Assert.Equal("NodeTemplate", rows.SYSTPL.Single().TPL_Key);
            var depthRow = rows.SYSCOL.Single(c => c.COL_Bound_Column == "NOD_Depth");
            Assert.Equal("DEC", depthRow.COL_DataType);
            Assert.Equal(DetailView, depthRow.COL_ProgView_FK);
            var typeRow = rows.SYSCOL.Single(c => c.COL_Bound_Column == "NOD_Type");
            Assert.Equal("Type", typeRow.COL_Caption);
            Assert.Equal("NodeTypes", typeRow.COL_DataSource);
            Assert.Equal("Manhole", rows.SYSLIST.Single(l => l.LIST_Name == "NodeTypes" && l.LIST_Item == "MH").LIST_Caption);
            // A stored column whose list is a system type (the project types) takes that type's items.
            rows.SYSCOL.Single(c => c.COL_Bound_Column == "NOD_Cover").COL_DataSource = "PROJTYPE";
            TemplateConversionEx.InitConversionOnUpgrade();

            using (var con = new SQLiteConnection("Data Source=:memory:"))
            {
                con.Open();
                // The row lists are stored exactly as converted, apart from the edited cover
                // column.
                Store(con, "SYSTPL", rows.SYSTPL, r => r.GetValues(), EFDTOSYSTPL.GetFieldNames(), "TPL_Catalog_REF GUID");
                Store(con, "SYSCOL", rows.SYSCOL, r => r.GetValues(), EFDTOSYSCOL.GetFieldNames(), "COL_Deleted DATETIME");
                Store(con, "SYSLIST", rows.SYSLIST, r => r.GetValues(), EFDTOSYSLIST.GetFieldNames(), "LIST_Deleted DATETIME");
                Store(con, "SYSCLASS", rows.SYSCLASS, r => r.GetValues(), EFDTOSYSCLASS.GetFieldNames(), "CLASS_Deleted DATETIME");
                Store(con, "SYSCTX", rows.SYSCTX, r => r.GetValues(), EFDTOSYSCTX.GetFieldNames(), "CTX_Deleted DATETIME", "CTX_IsStart BIT");
                // PROGVIEW names DetailView detail_n with NodeTable as its main table, and
                // TABLEDIR names NodeTable NODE. Together they make the view that is read back
                // bind to NODE.
                Execute(con, "CREATE TABLE PROGVIEW (PV_PK GUID, PV_Key TEXT, PV_Type TEXT, PV_MainTable GUID, PV_Description TEXT)");
                Execute(con, "INSERT INTO PROGVIEW VALUES (@p0, 'detail_n', 'DET', @p1, 'Node')", DetailView, NodeTable);
                Execute(con, "CREATE TABLE TABLEDIR (TDIR_PK GUID, TDIR_Key TEXT)");
                Execute(con, "INSERT INTO TABLEDIR VALUES (@p0, 'NODE')", NodeTable);
                // TYPE, VXCONSTRAINT and CATDIR are created but left empty.
                Execute(con, "CREATE TABLE TYPE (TYPE_PK GUID)");
                Execute(con, "CREATE TABLE VXCONSTRAINT (VXC_PK GUID)");
                Execute(con, "CREATE TABLE CATDIR (CDIR_PK GUID, CDIR_Key TEXT, CDIR_Country TEXT, CDIR_Language TEXT, CDIR_BaseType TEXT, CDIR_CustomType TEXT, CDIR_ObjectType TEXT, CDIR_Deleted DATETIME)");
                // The depth column becomes mandatory when the node type lies between 2 and 4.
                Execute(con, "CREATE TABLE SYSCOLEXT (EXT_PK GUID, EXT_Column_FK GUID, EXT_Property TEXT, EXT_Value TEXT)");
                // The extension row uses NodeTable as its key and points at the depth column's PK.
                // The condition row below refers to it through that same key.
                Execute(con, "INSERT INTO SYSCOLEXT VALUES (@p0, @p1, 'MAN', 'true')", NodeTable, depthRow.COL_PK);
                Execute(con, "CREATE TABLE SYSCOLCOND (COND_PK GUID, COND_Extension_FK GUID, COND_Bound_TableDir_FK GUID, COND_Bound_Column TEXT, COND_Operator TEXT, COND_Value TEXT)");
                // Operator BET with 2;4 reads back as a range condition on NOD_Type, in which 3
                // lies inside the range and 5 outside it.
                Execute(con, "INSERT INTO SYSCOLCOND VALUES (@p0, @p1, @p2, 'NOD_Type', 'BET', '2;4')", Guid.NewGuid(), NodeTable, NodeTable);

                var back = TemplateConverter.Convert(con, TemplateTests.TemplateId).Single();

                Assert.Equal("NodeTemplate", back.Name);
                var view = back.Views.Single(v => v.Name == "detail_n");
                Assert.Equal("NODE", view.BoundObject.ObjectName);
                // The column order follows the template, so Columns[1] is the depth column.
                Assert.Equal(new[] { "NOD_Type", "NOD_Depth", "NOD_Cover" }, view.Columns.Select(c => c.BoundProperty.PropertyName));
                Assert.Equal(TemplateColumnDataType.Decimal, view.Columns[1].DataType);
                Assert.Equal("Manhole", back.GetTemplateValue("NODE", "NOD_Type", "MH"));
                // Reading NOD_Cover's value PUB returns a project-type caption, which comes from
                // the PROJTYPE data source assigned before storing.
                Assert.Equal("Public-TVI (TV-Inspection for the public sector)", back.GetTemplateValue("NODE", "NOD_Cover", "PUB"));

                var action = view.Columns[1].ColumnActions.Actions.Single();
                Assert.True(action.Actions.Single().Mandatory);
                PropertyCondition condition = action.Conditions.Single();
                Assert.Equal("NODE", condition.BoundProperty.ObjectName);
                Assert.Equal(ConditionCompareType.Range, condition.Compare.Type);
                Assert.True(condition.IsFulfilled(3));
                Assert.False(condition.IsFulfilled(5));
            }
        }

        [Fact]
        public void ATemplateWithTwoIdentifiersGetsOneColumnRowForEach()
        {
            Guid english = Guid.NewGuid();
            // The added identifier and the English caption Kind go in by plain text replacement,
            // so the template text must contain both search strings exactly.
            string xml = TemplateTests.TemplateXml()
                .Replace("</SupportedIdentifiers>", $@"<TemplateIdentifier Id=""{english}"" Language=""en"" SystemOfUnits=""Metric"" /></SupportedIdentifiers>")
                .Replace("Type</TextItem></Caption>", $@"Type</TextItem><TextItem TemplateIdentifier=""{english}"">Kind</TextItem></Caption>");

            var rows = TemplateConverter.Convert(WCTemplate.Create(new MemoryStream(Encoding.UTF8.GetBytes(xml)))).SYSCOL.Where(c => c.COL_Bound_Column == "NOD_Type").ToList();

            // Each identifier gets its own NOD_Type row with its own caption, in identifier order,
            // and the two rows have distinct primary keys.
            Assert.Equal(new[] { TemplateTests.TemplateId + " Type", english + " Kind" }, rows.Select(c => c.COL_Template_FK + " " + c.COL_Caption));
            Assert.NotEqual(rows[0].COL_PK, rows[1].COL_PK);
        }

        [Fact]
        public void UserColumnsAreMergedIntoTheTemplateFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tplmerge_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "node.xml"), TemplateTests.TemplateXml());
                // The table of contents maps the template id to node.xml under the key
                // NodeTemplate and assigns one catalog.
                File.WriteAllText(Path.Combine(dir, "WCTemplate.toc"), $@"<WCTemplateTOC><IdNameRelation TemplateId=""{TemplateTests.TemplateId}"" FileXml=""node.xml"" Key=""NodeTemplate"">
  <AssignedCatalog CatalogId=""11111111-0000-0000-0000-000000000001"" /></IdNameRelation></WCTemplateTOC>");
                // This static setting is read by the merge below, so it must point at this temp
                // directory first.
                TemplateCatalogProvider.TemplateDirectory = dir;

                // The project's user tables hold the node type column unchanged, a material
                // column the user added after it and the depth column with a new caption.
                var detailN = ReverseCompatibilityHelper.GetViewInfo("detail_n").ViewId;
                // Each caption is the name without its first four characters, NOD_, and the sort
                // orders run from 1 to 3.
                var userCols = new[] { "NOD_Type", "NOD_Material", "NOD_Depth" }.Select((name, i) => new EFDTOSYSCOL
                {
                    COL_Template_FK = TemplateTests.TemplateId, COL_ProgView_FK = detailN, COL_Bound_Column = name,
                    COL_Caption = name.Substring(4), COL_DataType = "TXT", COL_SortOrder = i + 1, COL_Visible = true
                }).ToList();
                using (var con = new SQLiteConnection("Data Source=:memory:"))
                {
                    con.Open();
                    Execute(con, "CREATE TABLE USRTPL (TPL_PK GUID)");
                    Store(con, "USRCOL", userCols, r => r.GetValues(), EFDTOSYSCOL.GetFieldNames(), "COL_Deleted DATETIME", "COL_Modified BIT");
                    // Every user column except NOD_Type is flagged as modified.
                    Execute(con, "UPDATE USRCOL SET COL_Modified = 1 WHERE COL_Bound_Column <> 'NOD_Type'");
                    // USRLIST gets its columns but no rows, and the remaining user tables get only
                    // a key column.
                    Store(con, "USRLIST", new EFDTOSYSLIST[0], r => r.GetValues(), EFDTOSYSLIST.GetFieldNames(), "LIST_Deleted DATETIME");
                    Execute(con, "CREATE TABLE USRCLASS (CLASS_PK GUID)");
                    Execute(con, "CREATE TABLE USRCOLEXT (EXT_PK GUID)");
                    Execute(con, "CREATE TABLE USRCOLCOND (COND_PK GUID)");

                    var merged = TemplateConverter.GetMergedWcTemplate(con, TemplateTests.TemplateId);

                    var columns = merged.GetView(TemplateViewType.detail_n).Columns.OrderBy(c => c.Ordinal);
                    // The added NOD_Material stays where the user put it, the template's NOD_Cover
                    // follows, and the ordinals are renumbered 1 to 4.
                    Assert.Equal(new[] { "NOD_Type", "NOD_Material", "NOD_Depth", "NOD_Cover" }, columns.Select(c => c.BoundProperty.PropertyName));
                    Assert.Equal(new[] { 1, 2, 3, 4 }, columns.Select(c => c.Ordinal));
                    // NOD_Cover is absent from the user rows and has no caption item, so the last
                    // entry is null.
                    Assert.Equal(new[] { "Type", "Material", "Depth", null }, columns.Select(c => c.Caption.Items.FirstOrDefault()?.Value));

                    // Without USRTPL the user templates cannot be read, and GetUserTemplates
                    // reports this as an ArgumentException.
                    Execute(con, "DROP TABLE USRTPL");
                    Assert.Throws<ArgumentException>(() => TemplateConverter.GetUserTemplates(con));
                }
            }
            finally
            {
                // Deletes the template directory together with node.xml and the table of contents,
                // even when an assertion failed.
                Directory.Delete(dir, true);
            }
        }
    }
}
