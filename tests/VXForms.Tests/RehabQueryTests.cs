using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace VXForms.Tests
{
    /// <summary>The rehab logic query (WORK_ORDER_LOGIC_QUERIES): a query's text parsed as the query builder parses it (RehabQueryParser).</summary>
    public class RehabQueryTests
    {
        static RehabQueryParser Parser() => new RehabQueryParser(
            new[]
            {
                new QueryConditionField { FieldName = "OBJ_Size1", FieldCaption = "Height", FieldType = TemplateColumnDataType.Integer },
                new QueryConditionField { FieldName = "OBJ_Length", FieldCaption = "Length", FieldType = TemplateColumnDataType.Decimal },
            },
            new[] { new QueryActivityField { Text1 = "SHL" }, new QueryActivityField { Text1 = "CIPP" } },
            new WCTemplate());

        /// <summary>A condition with the equals operator keeps it: the operator is not read as greater-or-equal.</summary>
        [Fact]
        public void A_condition_with_equals_is_parsed_with_equals()
        {
            var query = Parser().Parse("IF (OBJ_Size1 = 300)\nTHEN\n{\n\tADD SHL\n}\nELSE\n{\n\tADD CIPP\n}\n");

            Assert.Equal(new[] { "OBJ_Size1|=|300" }, query.IfCondition.Select(c => c.FieldName + "|" + c.ConditionOperator + "|" + c.FieldValue));
        }

        /// <summary>
        /// A first condition in brackets gives the SQL condition the query runs (its conditions' parts joined, as
        /// RehabLogicQueriesProvider joins them) with the bracket before the field.
        /// </summary>
        [Fact]
        public void A_first_condition_in_brackets_gives_its_bracket_before_the_field_in_sql()
        {
            var query = Parser().Parse("IF ((OBJ_Size1 >= 300)\n\tOR OBJ_Length > 35)\nTHEN\n{\n\tADD SHL\n}\nELSE\n{\n\tADD CIPP\n}\n");

            Assert.Equal("(OBJ_Size1 >= 300) OR OBJ_Length > 35", string.Concat(query.IfCondition.Select(c => c.GetSqlPart())));
        }
    }
}
