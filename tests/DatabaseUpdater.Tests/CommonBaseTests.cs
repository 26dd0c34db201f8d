using System;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.ColumnRestrictions;
using Xunit;

namespace DatabaseUpdater.Tests
{
    public class CommonBaseTests
    {
        /// <summary>A template column becomes the USRCOL row that the grids and the print settings work with.</summary>
        [Fact]
        public void TemplateColumnBecomesAUserColumn()
        {
            var templateId = Guid.NewGuid();
            var template = new WCTemplate();
            template.SupportedIdentifiers.Add(new TemplateIdentifier { Id = templateId, SystemOfUnits = TemplateSystemOfUnits.Imperial });
            var length = new TemplateColumn
            {
                Ordinal = 4,
                DataType = TemplateColumnDataType.Decimal,
                BoundProperty = new TemplateBoundProperty { ObjectName = "SECTION", PropertyName = "OBJ_Length" },
                NumericRangeRestriction = new TemplateRestrictionNumericRange { From = 0, Step = 0.5, Precision = 2 },
                VisibilityRestriction = new TemplateRestrictionVisibility { GroupLevel = new TemplateRestrictionVisibility.GroupLevelRestriction { Level1 = true, Level3 = true } },
                MandatoryRestriction = new TemplateRestrictionMandatory(),
            };
            length.Caption.Add("Length");

            var column = length.ToUserColumn(template);

            Assert.Equal("ft", template.Unit());
            Assert.Equal(templateId, column.COL_Template_FK);
            Assert.Equal(ReverseCompatibilityHelper.GetTableId("SECTION"), column.COL_Bound_TableDir_REF);
            Assert.Equal("OBJ_Length", column.COL_Bound_Column);
            Assert.Equal("Length", column.COL_Caption);
            Assert.Equal("DEC", column.COL_DataType);
            Assert.Equal(0m, column.COL_RangeFrom);
            Assert.Null(column.COL_RangeTo);
            Assert.Equal(0.5m, column.COL_Steps);
            Assert.Equal(2, column.COL_Precision);
            Assert.Equal(5, column.COL_GroupLevel);
            Assert.True(column.COL_Mandatory);
            Assert.True(column.COL_Visible);
            // a time column is stored as TIM, not as the text that unknown types fall back to
            Assert.Equal("TIM", CommonTemplateExtensions.ToUserColumnDataType(TemplateColumnDataType.Time));
        }
    }
}
