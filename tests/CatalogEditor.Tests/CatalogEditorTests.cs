/*
 * Tests the table editor over an in-memory DataSet holding two catalogs and the code classes of
 * both. OpenClasses builds an editor from the column list, names the parent and child keys, binds
 * it to the CLASS table sorted by CLASS_SortOrder and requeries with one catalog row. After that,
 * the editor's input controls, reached through _classCols, show the current row. The tests check
 * which rows are shown, in what order, and that edits are written back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using Xunit;

namespace CatalogEditor.Tests
{
    /// <summary>The catalog editor's table editor, as the observation catalog editor joins it: a catalog's code classes.</summary>
    public class CatalogEditorTests
    {
        /// <summary>
        /// Two catalogs, so the filter on the parent key can be seen to exclude the other catalog's
        /// rows.
        /// </summary>
        private static readonly Guid CatalogA = Guid.NewGuid(), CatalogB = Guid.NewGuid();
        private readonly DataSet _catalog = new DataSet();
        /// <summary>
        /// The column names match the CLASS table's columns; CreateControls gives each one an Input
        /// control, which the tests read and write through this list.
        /// </summary>
        private readonly List<CatalogColumn> _classCols = new List<CatalogColumn>
        {
            new CatalogColumn("CLASS_PK", "PrimaryKey", 18, 0, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_Catalog_FK", "Catalog_FK", 18, 0, 1, 0, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_Item", "Item", 2, 1, 1, 200, 100, "<New Class...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_SortOrder", "Sort Order", 26, 0, 1, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_Deleted", "Deleted", 26, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL)
        };

        public CatalogEditorTests()
        {
            DataTable catalogs = _catalog.Tables.Add("CATALOG");
            catalogs.Columns.Add("CAT_PK", typeof(Guid));
            catalogs.Rows.Add(CatalogA);
            catalogs.Rows.Add(CatalogB);
            DataTable classes = _catalog.Tables.Add("CLASS");
            classes.Columns.Add("CLASS_PK", typeof(Guid));
            classes.Columns.Add("CLASS_Catalog_FK", typeof(Guid));
            classes.Columns.Add("CLASS_Item", typeof(string));
            classes.Columns.Add("CLASS_SortOrder", typeof(int));
            classes.Columns.Add("CLASS_Deleted", typeof(DateTime));
            // Joint and Pipe are added out of sort order, Removed carries a deletion time, and
            // Manhole belongs to the other catalog.
            classes.Rows.Add(Guid.NewGuid(), CatalogA, "Joint", 2, DBNull.Value);
            classes.Rows.Add(Guid.NewGuid(), CatalogA, "Pipe", 1, DBNull.Value);
            classes.Rows.Add(Guid.NewGuid(), CatalogA, "Removed", 3, DateTime.Now);
            classes.Rows.Add(Guid.NewGuid(), CatalogB, "Manhole", 1, DBNull.Value);
        }

        private BaseCatalogEditor OpenClasses(Guid catalog)
        {
            var editor = new BaseCatalogEditor();
            editor.CreateControls(_classCols);
            editor.ParentKeyName = "CAT_PK";
            editor.ChildKeyName = "CLASS_Catalog_FK";
            // With CLASS_SortOrder as the sort column, Pipe, with order 1, comes before Joint,
            // with order 2.
            editor.Bind(_catalog, "CLASS", null, "CLASS_SortOrder");
            // Select compares the Guid column with the quoted Guid text to find the single catalog
            // row; its CAT_PK is the value that CLASS_Catalog_FK must match.
            editor.Requery(_catalog.Tables["CATALOG"].Select("CAT_PK = '" + catalog + "'"));
            return editor;
        }

        [Fact]
        public void OpenedCatalogShowsItsCodesInOrder()
        {
            using (BaseCatalogEditor editor = OpenClasses(CatalogA))
            {
                Assert.Equal("Pipe", editor.CurrentRow["CLASS_Item"]);
                Assert.Equal("Pipe", _classCols[2].Input.Text);
                // Find moves the current row, and the input control follows it.
                Assert.True(editor.Find("CLASS_Item", "Joint"));
                Assert.Equal("Joint", _classCols[2].Input.Text);
                // Another catalog's code and a deleted code are not shown.
                Assert.False(editor.Find("CLASS_Item", "Manhole"));
                Assert.False(editor.Find("CLASS_Item", "Removed"));
            }
        }

        [Fact]
        public void EditedInputIsWrittenToTheCodeAndMarksTheEditorDirty()
        {
            using (BaseCatalogEditor editor = OpenClasses(CatalogB))
            {
                int dirty = 0;
                // The handler keeps the state passed with the last OnDirty event.
                editor.OnDirty += (sender, state) => dirty = state;
                _classCols[2].Input.Text = "Manhole cover";
                // Update writes the input's text into the current row, the only row shown for
                // catalog B; the Select then checks that exactly one row of that catalog carries
                // the new text.
                editor.Update();
                Assert.Equal(1, dirty);
                Assert.True(editor.IsDirty);
                Assert.Single(_catalog.Tables["CLASS"].Select("CLASS_Item = 'Manhole cover' AND CLASS_Catalog_FK = '" + CatalogB + "'"));
            }
        }
    }
}
