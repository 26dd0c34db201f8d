/*
 * Checks that a `>=` comparison between two fields, with empty values allowed, reports nothing for
 * rows where one of the two fields is empty.
 */
using System.Collections.Generic;
using TORLATIX.GISValidator;
using TORLATIX.GISValidator.Model;
using Xunit;

namespace GIS.Tests
{
    public class ValidatorTests
    {
        [Fact]
        public void A_field_comparison_that_allows_empty_values_passes_a_row_with_one_field_empty()
        {
            var rule = new ValidationRule
            {
                Id = 1,
                Check = new Check { Type = ValidationTypeEnum.FieldCompareToOtherField, Field = "DEPTH_US", FieldToCompare = "DEPTH_DS", Operator = ">=", AllowEmpty = true },
                FailOperation = new FailOperation { Level = ValidationResultFlags.Error, FailMessage = "upstream shallower" }
            };
            // Columns map by index, so DEPTH_US is column 0 and DEPTH_DS column 1. The first row
            // leaves DEPTH_US empty and the second leaves DEPTH_DS empty, so neither row has both
            // values to compare.
            var pipes = new DataRows(new Dictionary<string, int> { { "DEPTH_US", 0 }, { "DEPTH_DS", 1 } },
                new List<List<object>> { new List<object> { "", "2.5" }, new List<object> { "3", "" } }, "pipes");

            var result = new Validator().Validate("pipes", new ValidationData { Rules = { rule } }, new Dictionary<string, DataRows> { { "pipes", pipes } });

            // A valid result alone is not enough: an empty Output shows that no warning-level
            // message slipped through either.
            Assert.True(result.IsValid);
            Assert.Empty(result.Output);
        }
    }
}
