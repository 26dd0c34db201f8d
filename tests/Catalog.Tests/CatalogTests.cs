/*
 * Converts a small old-form catalog file into the newer catalog layout and checks the result
 * through both catalog providers. WriteOldCatalog writes the old NewDataSet XML into a temp
 * directory that is created per test. CatalogConverter.Convert writes the converted catalog and a
 * WCCatalog.toc into a target directory, and CatalogProvider or TemplateCatalogProvider is then
 * pointed at a directory through its static CatalogDirectory. Because those settings are static,
 * each test assigns them itself before reading. The constructor and Dispose create and remove the
 * temp directory around every test.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Catalog.Conversion;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace Catalog.Tests
{
    public class CatalogTests : IDisposable
    {
        /// <summary>
        /// Matches the CAT_PK that WriteOldCatalog writes, so lookups by this id find that catalog.
        /// </summary>
        private static readonly Guid CatalogId = Guid.Parse("11111111-0000-0000-0000-000000000001");
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "cattest_" + Guid.NewGuid().ToString("N"));

        public CatalogTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// An old-form catalog: one class, base code BAA without extensions (an op code), base
        /// code BAB with the extensions BABA and BABB (op codes under BAB), one parameter and one
        /// value list.
        /// </summary>
        private string WriteOldCatalog(string extraRows = "")
        {
            // Rows are linked through GUID keys. PARAMX ties the Width parameter to extension BABB
            // only, CPX ties the catalog to its profile, LC ties class MAT to that profile, and
            // LIST places item B under that class. extraRows lands just before the closing tag, as
            // further top-level records.
            string xml = $@"<NewDataSet>
  <CATALOG>
    <CAT_PK>11111111-0000-0000-0000-000000000001</CAT_PK>
    <CAT_Country>DE</CAT_Country>
    <CAT_Language>de</CAT_Language>
    <CAT_ObjectType>SEC</CAT_ObjectType>
    <CAT_BaseType>EN13508</CAT_BaseType>
    <CAT_CustomType>STD</CAT_CustomType>
    <CAT_Description>Test</CAT_Description>
    <CAT_Version>1</CAT_Version>
  </CATALOG>
  <CLASS><CLASS_PK>22222222-0000-0000-0000-000000000001</CLASS_PK><CLASS_Catalog_FK>11111111-0000-0000-0000-000000000001</CLASS_Catalog_FK><CLASS_Item>Pipe</CLASS_Item><CLASS_SortOrder>1</CLASS_SortOrder></CLASS>
  <BASECODE><BC_PK>33333333-0000-0000-0000-000000000001</BC_PK><BC_Class_FK>22222222-0000-0000-0000-000000000001</BC_Class_FK><BC_Catalog_FK>11111111-0000-0000-0000-000000000001</BC_Catalog_FK>
    <BC_Item>Deformation</BC_Item><BC_Code>BAA</BC_Code><BC_TypeFlags>1</BC_TypeFlags><BC_Ordinal>1</BC_Ordinal></BASECODE>
  <BASECODE><BC_PK>33333333-0000-0000-0000-000000000002</BC_PK><BC_Class_FK>22222222-0000-0000-0000-000000000001</BC_Class_FK><BC_Catalog_FK>11111111-0000-0000-0000-000000000001</BC_Catalog_FK>
    <BC_Item>Crack</BC_Item><BC_Code>BAB</BC_Code><BC_Ordinal>2</BC_Ordinal></BASECODE>
  <CHAREXT><CE_PK>44444444-0000-0000-0000-000000000001</CE_PK><CE_BaseCode_FK>33333333-0000-0000-0000-000000000002</CE_BaseCode_FK><CE_Catalog_FK>11111111-0000-0000-0000-000000000001</CE_Catalog_FK>
    <CE_Item>Surface</CE_Item><CE_Code>BABA</CE_Code><CE_Ordinal>3</CE_Ordinal></CHAREXT>
  <CHAREXT><CE_PK>44444444-0000-0000-0000-000000000002</CE_PK><CE_BaseCode_FK>33333333-0000-0000-0000-000000000002</CE_BaseCode_FK><CE_Catalog_FK>11111111-0000-0000-0000-000000000001</CE_Catalog_FK>
    <CE_Item>Open</CE_Item><CE_Code>BABB</CE_Code><CE_Ordinal>4</CE_Ordinal></CHAREXT>
  <PARAM><PARAM_PK>55555555-0000-0000-0000-000000000001</PARAM_PK><PARAM_Catalog_FK>11111111-0000-0000-0000-000000000001</PARAM_Catalog_FK><PARAM_DataType>INT</PARAM_DataType>
    <PARAM_Placeholder>%1</PARAM_Placeholder><PARAM_Caption>Width</PARAM_Caption><PARAM_Unit>mm</PARAM_Unit><PARAM_SortOrder>1</PARAM_SortOrder></PARAM>
  <PARAMX><PX_PK>66666666-0000-0000-0000-000000000001</PX_PK><PX_CharExt_FK>44444444-0000-0000-0000-000000000002</PX_CharExt_FK><PX_Param_FK>55555555-0000-0000-0000-000000000001</PX_Param_FK>
    <PX_Mandatory>true</PX_Mandatory><PX_RangeFrom>1</PX_RangeFrom><PX_RangeTo>50</PX_RangeTo><PX_Column_ID>COL_ID_Q1</PX_Column_ID></PARAMX>
  <CATPRO><PRO_PK>77777777-0000-0000-0000-000000000001</PRO_PK><PRO_Format>STD</PRO_Format></CATPRO>
  <CPX><CPX_PK>88888888-0000-0000-0000-000000000001</CPX_PK><CPX_Catalog_FK>11111111-0000-0000-0000-000000000001</CPX_Catalog_FK><CPX_Profile_FK>77777777-0000-0000-0000-000000000001</CPX_Profile_FK><CPX_IsStart>true</CPX_IsStart></CPX>
  <LC><LC_PK>99999999-0000-0000-0000-000000000001</LC_PK><LC_Profile_FK>77777777-0000-0000-0000-000000000001</LC_Profile_FK><LC_Class_ID>MAT</LC_Class_ID></LC>
  <LIST><LIST_PK>aaaaaaaa-0000-0000-0000-000000000001</LIST_PK><LIST_Class_FK>99999999-0000-0000-0000-000000000001</LIST_Class_FK><LIST_Item>B</LIST_Item><LIST_Caption>Concrete</LIST_Caption><LIST_SortOrder>1</LIST_SortOrder></LIST>
{extraRows}</NewDataSet>";
            // The file name becomes the catalog name that the template side reports, which is why
            // one test expects old.
            string file = Path.Combine(_dir, "old.xml");
            File.WriteAllText(file, xml);
            return file;
        }

        [Fact]
        public void ConvertedCatalogLoadsAndLooksCodesUp()
        {
            string target = Path.Combine(_dir, "version4");
            Directory.CreateDirectory(target);
            // Converts into a separate version4 subdirectory, so the directory handed to
            // CatalogProvider holds only converted output and not old.xml.
            new CatalogConverter(WriteOldCatalog(), target).Convert();

            CatalogProvider.CatalogDirectory = target;
            var header = CatalogProvider.CatalogHeaders.Single();
            // The file name joins the base type, custom type, country, language and object type,
            // here EN13508, STD, DE, de and SEC.
            Assert.Equal("EN13508_STD_DE_de_SEC.xml", header.XmlFile);

            var helper = CatalogProvider.GetWCCatalog(CatalogId).ToCatalogHelper();
            // BAB is not an op code because it has extensions. Each extension is an op code, and
            // so is each base code without any. Sorting keeps the check independent of the
            // helper's order.
            Assert.Equal(new[] { "BAA", "BABA", "BABB" }, helper.OpCodes.Select(o => o.Code).OrderBy(c => c));
            var babb = helper.GetOpCode("BABB");
            // An extension's text joins its base code's item with its own item, here Crack and
            // Open.
            Assert.Equal("Crack, Open", babb.Text);
            Assert.Equal("BAB", babb.BC.Code);
            var width = babb.Parameters.Single();
            Assert.Equal("Width", width.Caption);
            Assert.True(width.Mandatory);
            Assert.Equal(50m, width.RangeTo);
            Assert.Equal("Deformation", helper.GetOpCode("BAA").Text);
            // The value list reached through the profile and the class holds the single item B,
            // with the caption Concrete.
            Assert.Equal("Concrete", CatalogProvider.GetWCCatalog(CatalogId).ValueLists.Single().Items.Single().Value.Items.Single().Value);
        }

        [Fact]
        public void CatalogContextOverAnOldCatalogFileListsItsOpCodeParameters()
        {
            var assembly = typeof(CatalogConverter).Assembly;
            // Reaches XmlCatalogContext and CatalogContext by name through reflection and builds a
            // context directly over the old XML file, without any conversion.
            var xmlContext = assembly.GetType("TORLATIX.ValvaRia.Catalog.Conversion.XmlCatalogContext").GetMethod("Create").Invoke(null, new object[] { WriteOldCatalog() });
            var context = assembly.GetType("TORLATIX.ValvaRia.Catalog.Conversion.CatalogContext").GetMethod("Create", new[] { xmlContext.GetType() }).Invoke(null, new[] { xmlContext });

            var parameters = (IQueryable<object>)context.GetType().GetProperty("OpCodeParameters").GetValue(context);
            Assert.NotNull(parameters);
            // The file has exactly one PARAMX row, so exactly one op-code parameter is expected.
            Assert.Single(parameters);
        }

        [Fact]
        public void CatalogHelperFindsCodesWhateverTheirCase()
        {
            string target = Path.Combine(_dir, "version4");
            Directory.CreateDirectory(target);
            new CatalogConverter(WriteOldCatalog(), target).Convert();
            CatalogProvider.CatalogDirectory = target;

            var helper = CatalogProvider.GetWCCatalog(CatalogId).ToCatalogHelper();
            // Lookups match codes regardless of letter case, and a null code yields null instead
            // of throwing.
            Assert.Equal("Crack, Open", helper.GetOpCode("babb").Text);
            Assert.Equal("Deformation", helper.GetOpCode("Baa").Text);
            Assert.Null(helper.GetOpCode(null));
        }

        [Fact]
        public void TemplateSideListsTheOldFormCatalogs()
        {
            // Only the old-form file is written; the template side reads it without conversion.
            WriteOldCatalog();
            TemplateCatalogProvider.CatalogDirectory = _dir;

            // .Result blocks until the asynchronous load finishes, and the load must report true.
            Assert.True(TemplateCatalogProvider.Instance.LoadCatalogHeadersAsync().Result);

            var header = TemplateCatalogProvider.Instance.CatalogHeaders.Single();
            Assert.Equal(CatalogId, header.CAT_PK);
            Assert.Equal("EN13508", header.CAT_BaseType);
            Assert.Equal("old", header.CatalogName);
        }

        [Fact]
        public void ConversionSkipsACatalogThatFailsAndListsTheRest()
        {
            // A second catalog whose key stands twice cannot be converted.
            string twice = @"
  <CATALOG><CAT_PK>11111111-0000-0000-0000-000000000002</CAT_PK><CAT_ObjectType>NOD</CAT_ObjectType></CATALOG>
  <CATALOG><CAT_PK>11111111-0000-0000-0000-000000000002</CAT_PK><CAT_ObjectType>NOD</CAT_ObjectType></CATALOG>";
            // Converts directly into the temp directory that also holds old.xml. The second
            // catalog repeats its CAT_PK, yet Convert still returns, writes the first catalog and
            // lists only that one in the table of contents.
            new CatalogConverter(WriteOldCatalog(twice), _dir).Convert();

            var toc = WCCatalogToc.ReadFromXml(Path.Combine(_dir, "WCCatalog.toc"));
            Assert.Equal(CatalogId, toc.CatalogHeaders.Single().Id);
            Assert.True(File.Exists(Path.Combine(_dir, "EN13508_STD_DE_de_SEC.xml")));
        }

        [Fact]
        public void TemplateSideReadsAHeaderWrittenWithoutWhitespace()
        {
            // The elements follow each other with no line breaks, and only four header fields are
            // present. ReadCatalogHeaders reads the directory that is assigned just below.
            File.WriteAllText(Path.Combine(_dir, "compact.xml"), "<NewDataSet><CATALOG><CAT_PK>11111111-0000-0000-0000-000000000001</CAT_PK>" +
                "<CAT_Country>DE</CAT_Country><CAT_Language>de</CAT_Language><CAT_ObjectType>SEC</CAT_ObjectType></CATALOG></NewDataSet>");
            TemplateCatalogProvider.CatalogDirectory = _dir;

            var header = TORLATIX.ValvaRia.Template.CatalogHeader.ReadCatalogHeaders().Single();
            Assert.Equal(CatalogId, header.CAT_PK);
            Assert.Equal("DE", header.CAT_Country);
            Assert.Equal("de", header.CAT_Language);
            Assert.Equal("SEC", header.CAT_ObjectType);
        }
    }
}
