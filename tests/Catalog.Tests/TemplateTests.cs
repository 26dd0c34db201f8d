/*
 * Checks that a node template read from XML gives views, columns, conditions and value lists that
 * behave as the XML describes. Each test instance creates its own temporary folder and deletes it
 * on Dispose. The first test writes a template file and a table of contents into that folder,
 * points the static TemplateDirectory at it and loads the template by its id through the provider.
 * The other tests parse the same XML from memory with WCTemplate.Create. They then check merging a
 * modification onto a base template and the default equipment views.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace Catalog.Tests
{
    public class TemplateTests : IDisposable
    {
        /// <summary>
        /// Fixed id used both in the XML's identifiers and as the TemplateId that the table of
        /// contents maps to node.xml, so the provider lookup finds the file.
        /// </summary>
        internal static readonly Guid TemplateId = Guid.Parse("bbbbbbbb-0000-0000-0000-000000000001");
        /// <summary>
        /// A fresh folder name per test instance keeps tests from seeing each other's files;
        /// Dispose deletes it recursively with everything written into it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "tpltest_" + Guid.NewGuid().ToString("N"));

        public TemplateTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// A node template whose depth column becomes mandatory for manholes and shafts, and whose
        /// cover column is hidden when the depth exceeds 5.
        /// </summary>
        internal static string TemplateXml(bool isModification = false) => $@"<?xml version=""1.0"" encoding=""utf-8""?>
<Template ModelVersion=""3.0"" IsModification=""{isModification.ToString().ToLowerInvariant()}"">
  <SupportedIdentifiers><TemplateIdentifier Id=""{TemplateId}"" Language=""de"" SystemOfUnits=""Metric"" /></SupportedIdentifiers>
  <View Name=""detail_n"" Kind=""Detail"" Id=""cccccccc-0000-0000-0000-000000000001"">
    <BoundObject ObjectName=""NODE"" />
    <Column Ordinal=""1"" DataType=""Text"">
      <BoundProperty ObjectName=""NODE"" PropertyName=""NOD_Type"" />
      <Caption><TextItem TemplateIdentifier=""{TemplateId}"">Type</TextItem></Caption>
      <ValueListName>NodeTypes</ValueListName>
    </Column>
    <Column Ordinal=""2"" DataType=""Decimal"">
      <BoundProperty PropertyName=""NOD_Depth"" />
      <ColumnActions>
        <ColumnAction>
          <Condition><BoundProperty ObjectName=""NODE"" PropertyName=""NOD_Type"" /><Compare Type=""Contains"" Value=""MH;SH"" /></Condition>
          <Action Mandatory=""true"" />
        </ColumnAction>
      </ColumnActions>
    </Column>
    <Column Ordinal=""3"" DataType=""Text"">
      <BoundProperty ObjectName=""NODE"" PropertyName=""NOD_Cover"" />
      <ColumnActions>
        <ColumnAction>
          <Condition><BoundProperty ObjectName=""NODE"" PropertyName=""NOD_Depth"" /><Compare Type=""Greater"" Value=""5"" /></Condition>
          <Action Visible=""false"" />
        </ColumnAction>
      </ColumnActions>
    </Column>
  </View>
  <ValueList Name=""NodeTypes"" ListType=""UseKey"">
    <ValueListItem Key=""MH"" OrdinalIndex=""1""><Captions><TextItem TemplateIdentifier=""{TemplateId}"">Manhole</TextItem></Captions></ValueListItem>
  </ValueList>
  <Name>NodeTemplate</Name>
</Template>";

        [Fact]
        public void TemplateLoadsWithConditionsThatEvaluate()
        {
            // The table of contents links the template id to node.xml through FileXml, with Key
            // and SystemOfUnits matching the template's Name and identifier.
            File.WriteAllText(Path.Combine(_dir, "node.xml"), TemplateXml());
            File.WriteAllText(Path.Combine(_dir, "WCTemplate.toc"), $@"<WCTemplateTOC>
  <IdNameRelation TemplateId=""{TemplateId}"" FileXml=""node.xml"" Key=""NodeTemplate"" Version=""1"" SystemOfUnits=""Metric"">
    <AssignedCatalog CatalogId=""11111111-0000-0000-0000-000000000001"" OrdinalIndex=""1"" Country=""DE"" Language=""de"" />
  </IdNameRelation>
</WCTemplateTOC>");
            // TemplateDirectory is static, so it has to be set before the lookup and stays set for
            // any later test in the process.
            TemplateCatalogProvider.TemplateDirectory = _dir;

            var template = new TemplateCatalogProvider().GetWCTemplate(TemplateId);

            var view = template.GetView(TemplateViewType.detail_n);
            var depth = view.Columns.Single(c => c.BoundProperty.PropertyName == "NOD_Depth");
            var action = depth.ColumnActions.Actions.Single();
            var condition = action.Conditions.Single();
            Assert.Equal("NODE", condition.BoundProperty.ObjectName);
            // Contains takes a semicolon-separated list: "SH" is one of MH;SH and passes, "XX" is
            // not and fails.
            Assert.True(condition.IsFulfilled("SH"));
            Assert.False(condition.IsFulfilled("XX"));
            Assert.True(action.Actions.Single().IsMandatorySpecified);
            Assert.True(action.Actions.Single().Mandatory);

            var cover = view.Columns.Single(c => c.BoundProperty.PropertyName == "NOD_Cover").ColumnActions.Actions.Single();
            // Greater than 5: 7.5 passes, 4 fails, and DBNull, a field with no value, does not
            // count as greater.
            Assert.True(cover.Conditions.Single().IsFulfilled(7.5m));
            Assert.False(cover.Conditions.Single().IsFulfilled(4));
            Assert.False(cover.Conditions.Single().IsFulfilled(DBNull.Value));
            Assert.False(cover.Actions.Single().Visible);
            // NodeTypes is a UseKey list, so the stored key MH is shown as its caption Manhole.
            Assert.Equal("Manhole", template.GetTemplateValue("NODE", "NOD_Type", "MH"));
        }

        [Fact]
        public void OnlyAModificationMergesOntoABaseTemplate()
        {
            // The plain XML has IsModification false, so this is a base template.
            var template = WCTemplate.Create(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(TemplateXml())));
            // A column read from the database refers on to the key of a related table.
            template.Views[0].Columns[0].BoundProperty.RefersTo = new TemplateBoundProperty { ObjectName = "LOCATION", PropertyName = "LOC_PK", DisplayPropertyName = "LOC_Key" };

            // A second template that is not marked as a modification is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => template.MergeModification(WCTemplate.Create(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(TemplateXml())))));

            // The modification parsed from XML sets no RefersTo on its first column, so the
            // expected LOC_Key can only come from the base: the merge keeps base settings that the
            // modification leaves out.
            var merged = template.MergeModification(WCTemplate.Create(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(TemplateXml(isModification: true)))));
            Assert.Equal("LOC_Key", merged.Views[0].Columns[0].BoundProperty.RefersTo.DisplayPropertyName);
        }

        [Fact]
        public void DefaultEquipmentViewsBindToTheEquipmentObject()
        {
            var template = WCTemplate.Create(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(TemplateXml())));

            // The XML defines only detail_n, so grid_equipment exists because Create adds default
            // views; the test expects them bound to EQUIPMENT down to their columns.
            var grid = template.Views.Single(v => v.Name == "grid_equipment");
            Assert.Equal("EQUIPMENT", grid.BoundObject.ObjectName);
            Assert.Equal("EQUIPMENT", grid.Columns.Single(c => c.BoundProperty.PropertyName == "EQ_Type").BoundProperty.ObjectName);
        }
    }
}
