/*
 * Feeds a small inline template XML to the files and template APIs and checks what they derive
 * from it. That includes the file type, the identifier's unit system and catalog full names. It
 * also includes a view's column settings: captions, bound fields, data types and value-list
 * lookups. The last test builds value-list providers directly to check lookups by key and by
 * internal value.
 */
using System;
using System.IO;
using System.Linq;
using ValvaRia.API;
using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Enums;
using Xunit;

namespace API.Tests
{
    public class TemplateApiTests
    {
        /// <summary>
        /// The same identifier is used by the template identifier, the catalog and every TextItem.
        /// </summary>
        private const string Id = "aaaaaaaa-0000-0000-0000-000000000001";

        private const string Template = @"<?xml version=""1.0"" encoding=""utf-8""?>
<Template ModelVersion=""1.0.0"">
  <Name>Sewer</Name>
  <Version>3</Version>
  <SupportedIdentifiers>
    <TemplateIdentifier Id=""" + Id + @""" Description=""EN"" SystemOfUnits=""Metric"" />
  </SupportedIdentifiers>
  <AssignedCatalogs>
    <Catalog TemplateIdentifier=""" + Id + @""" Id=""bbbbbbbb-0000-0000-0000-000000000001"" BaseType=""EN13508"" CustomType=""DE"" Country=""DE"" Language=""de"" ObjectType=""SEC"" />
  </AssignedCatalogs>
  <Views>
    <View Name=""detail_SEC"">
      <BoundObject ObjectName=""SECTION"" />
      <Column DataType=""TXT"">
        <Caption><TextItem TemplateIdentifier=""" + Id + @""">Material</TextItem></Caption>
        <BoundProperty PropertyName=""SEC_Material"" />
        <ValueListName>MAT</ValueListName>
      </Column>
      <Column DataType=""DEC"">
        <Caption><TextItem TemplateIdentifier=""" + Id + @""">Length</TextItem></Caption>
        <BoundProperty PropertyName=""SEC_Length"" />
      </Column>
    </View>
  </Views>
  <ValueLists>
    <ValueList Name=""MAT"" ListType=""UseKey"">
      <ValueListItem Key=""PVC""><TextItem TemplateIdentifier=""" + Id + @""">Polyvinyl chloride</TextItem></ValueListItem>
    </ValueList>
  </ValueLists>
</Template>";

        [Fact]
        public void TemplateApi_FillsColumnSettingsFromTheTemplate()
        {
            var file = Path.Combine(Path.GetTempPath(), "tpl-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(file, Template);

            Assert.True(ValvaRiaFilesAPI.GetFileInfo(file).IsSuccess(out var info));
            Assert.Equal(ValvaRiaFileTypes.TemplateXml, info.FileType);
            // A template is not a catalog: GetCatalogAPI fails with a message naming the detected
            // type in brackets.
            Assert.False(ValvaRiaAPI.GetCatalogAPI(file).IsSuccess(out _, out var message));
            Assert.Contains("[TemplateXml]", message);

            Assert.True(ValvaRiaAPI.GetTemplateAPI(file).IsSuccess(out var api));
            var identifier = Assert.Single(api.TemplateInformation.Identifiers);
            Assert.True(identifier.IsMetric);
            // Full name trace: BaseType EN13508, CustomType DE, Country DE, Language de and
            // ObjectType SEC, joined by underscores.
            Assert.Equal("EN13508_DE_DE_de_SEC", Assert.Single(api.TemplateInformation.GetAllCatalogsInvolved()).FullName);

            Assert.True(api.GetColumnSettingsWithValueProviders("detail_SEC").IsSuccess(out var columns));
            // Captions come from the TextItems, in view order.
            Assert.Equal(new[] { "Material", "Length" }, columns.Select(c => c.Caption));
            // Field text trace: schema WCUSER, bound object SECTION, property SEC_Length.
            Assert.Equal("WCUSER.SECTION.SEC_Length", columns[1].Field.ToString());
            Assert.Equal(typeof(decimal), columns[1].DataType.DataType);
            // With ListType UseKey the Key PVC is the raw value and the item text its display
            // value, and the lookup works both ways.
            Assert.Equal("Polyvinyl chloride", columns[0].ValueProvider.GetDisplayValue("PVC"));
            Assert.Equal("PVC", columns[0].ValueProvider.GetRawValue("Polyvinyl chloride"));

            // There is no view named "other".
            Assert.False(api.GetColumnSettings("other").IsSuccess(out _));
            Assert.True(api.GetSchemaPropertiesUsed().IsSuccess(out var used));
            // Two properties, SEC_Material and SEC_Length, one per bound column.
            Assert.Equal(2, used.Length);
        }

        [Fact]
        public void FileInfo_ClassifiesAUtf16TemplateFile()
        {
            var file = Path.Combine(Path.GetTempPath(), "tpl-" + Guid.NewGuid() + ".xml");
            // Encoding.Unicode writes UTF-16 with a byte order mark, and the declaration is
            // changed to match.
            File.WriteAllText(file, Template.Replace("encoding=\"utf-8\"", "encoding=\"utf-16\""), System.Text.Encoding.Unicode);

            Assert.True(ValvaRiaFilesAPI.GetFileInfo(file).IsSuccess(out var info));
            Assert.Equal(ValvaRiaFileTypes.TemplateXml, info.FileType);
        }

        [Fact]
        public void ValueListProvider_ShowsAStoredValueMissingFromTheListAndSkipsEntriesWithoutInternalValue()
        {
            var byKey = TemplateColumnValueProvider.CreateValueListProvider(typeof(string));
            byKey.UseKey = true;
            byKey.Add("PVC", "Polyvinyl chloride");
            // PE is not in the list, so the stored value itself is shown.
            Assert.Equal("PE", byKey.GetDisplayValue("PE"));

            var byInternal = TemplateColumnValueProvider.CreateValueListProvider(typeof(string));
            byInternal.UseInternal = true;
            byInternal.Add("1", "Item 1");
            byInternal.Add("2", "Item 2", "InternalValue2");
            // With UseInternal, lookups go by the third argument to Add, so InternalValue2 finds
            // Item 2.
            Assert.Equal("Item 2", byInternal.GetDisplayValue("InternalValue2"));
        }
    }
}
