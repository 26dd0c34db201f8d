/*
 * Builds a catalog XML document in memory, one element per row under a single root in the catalog
 * namespace. It writes the document as <Name>.xml into a unique temp folder, which Dispose
 * deletes. The constructor adds the CATALOG row keyed by Key, and Row and its helpers CodeClass,
 * BaseCode and CharExt append further rows pointing at that key. Save must come after the last
 * row, since it writes the document as it stands.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.Core;

namespace Standards.Tests
{
    /// <summary>
    /// Writes a small catalog file as VX reads them (the catalog XML beside its schema, the
    /// protected texts encoded as the catalog format stores them) into a fresh folder.
    /// </summary>
    internal sealed class TestCatalog : IDisposable
    {
        private static readonly XNamespace Ns = "http://tempuri.org/ValvaRiaCatalog.xsd";
        private readonly XElement _root = new XElement(Ns + "ValvaRiaCatalog");

        public TestCatalog(string name, long style)
        {
            Name = name;
            Folder = Path.Combine(Path.GetTempPath(), "StandardsTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // Key already holds its value here, because property initialisers run before the
            // constructor body.
            Row("CATALOG", "CAT_PK", Key, "CAT_Country", "UK", "CAT_Language", "ENG", "CAT_Version", "1", "CAT_Style", style,
                "CAT_Created", "2024-01-01T00:00:00", "CAT_SortOrder", 1);
        }

        public string Name { get; }
        public string Folder { get; }
        public Guid Key { get; } = Guid.NewGuid();
        public static string SchemaFolder => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema");

        /// <summary>Adds a row: column name, value pairs; values of the protected columns are encoded.</summary>
        public Guid Row(string table, params object[] columnsAndValues)
        {
            var row = new XElement(Ns + table);
            // Arguments alternate column name and value; an odd count makes the last column read
            // past the array and throw.
            for (int i = 0; i < columnsAndValues.Length; i += 2)
            {
                string column = (string)columnsAndValues[i];
                object value = columnsAndValues[i + 1];
                // Booleans are written lower-case, as xs:boolean expects, where Convert.ToString
                // would give "True". Other values use the invariant culture, so a decimal keeps
                // its point.
                string text = value is bool b ? (b ? "true" : "false") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                row.Add(new XElement(Ns + column, Protected.Contains(column) ? CatalogCrypto.EnCrypt(text) : text));
            }
            _root.Add(row);
            // Callers pass the primary key as the first value, so that value is returned when it
            // is a Guid; otherwise the result is Guid.Empty.
            return columnsAndValues.Length > 1 && columnsAndValues[1] is Guid g ? g : Guid.Empty;
        }

        public Guid CodeClass(string item, bool isVirtual = false)
        {
            return Row("CLASS", "CLASS_PK", Guid.NewGuid(), "CLASS_Catalog_FK", Key, "CLASS_Item", item, "CLASS_IsVirtual", isVirtual, "CLASS_SortOrder", 1);
        }

        public Guid BaseCode(Guid codeClass, string code, bool isVirtual = false)
        {
            return Row("BASECODE", "BC_PK", Guid.NewGuid(), "BC_Catalog_FK", Key, "BC_Class_FK", codeClass, "BC_Code", code, "BC_Item", "Item " + code,
                "BC_IsVirtual", isVirtual, "BC_SortOrder", 1);
        }

        public Guid CharExt(Guid baseCode, string code)
        {
            return Row("CHAREXT", "CE_PK", Guid.NewGuid(), "CE_Catalog_FK", Key, "CE_BaseCode_FK", baseCode, "CE_Code", code, "CE_Item", "Item " + code,
                "CE_SortOrder", 1);
        }

        public string Save()
        {
            // Each call rewrites the whole file from the current rows; the folder returned is what
            // CatalogBase takes as CatalogPath and MemoPath.
            new XDocument(_root).Save(Path.Combine(Folder, Name + ".xml"));
            return Folder;
        }

        private static readonly string[] Protected =
        {
            "CLASS_Item", "BC_Item", "BC_Code", "BC_ObsText", "CE_Item", "CE_Code", "CE_ObsText", "COL_Column_ID", "COL_Caption",
            "LC_Class_ID", "LC_Caption", "LIST_Caption", "PARAM_Caption", "PARAM_Prefix", "PARAM_Suffix", "RAT_Grade", "RAT_Score",
            "RAO_Formula", "RAV_Formula", "RAP_Formula"
        };

        public void Dispose()
        {
            // Only IOException is swallowed, so a file still held open does not fail the test; any
            // other exception still propagates.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
