using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems;
using Xunit;

namespace VXForms.Tests
{
    /// <summary>A condition row of the rehab work order query builder (QueryCondition).</summary>
    public class RehabQueryConditionTests
    {
        /// <summary>A value typed before any field is chosen is reported as a condition without a field.</summary>
        [Fact]
        public void A_value_typed_before_a_field_is_chosen_is_reported_without_a_field()
        {
            using (var row = new QueryCondition(true) { Tag = 0 })
            {
                RehabQueryCondition reported = null;
                row.OnQueryChanged = args => reported = (RehabQueryCondition)args.RehabQueryPart;
                var value = (Control)typeof(QueryCondition).GetField("valueAutoCompleteControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(row);

                value.Text = "35";

                Assert.NotNull(reported);
                Assert.Null(reported.FieldName);
                Assert.Equal(0, reported.SequenceNumber);
            }
        }

        /// <summary>A template without condition fields leaves the row with no field chosen.</summary>
        [Fact]
        public void An_empty_field_list_leaves_no_field_chosen()
        {
            using (var row = new QueryCondition(true) { Tag = 0 })
            {
                row.ResetFieldComboBoxItems(new QueryConditionField[0]);

                var field = (ComboBox)typeof(QueryCondition).GetField("fieldComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(row);
                Assert.Equal(-1, field.SelectedIndex);
            }
        }

        /// <summary>A row given a template without condition fields still reports itself, so the builder lists it in its place.</summary>
        [Fact]
        public void A_row_given_no_fields_is_reported_in_its_place()
        {
            using (var row = new QueryCondition(false) { Tag = 1 })
            {
                RehabQueryCondition reported = null;
                row.OnQueryChanged = args => reported = (RehabQueryCondition)args.RehabQueryPart;

                row.ResetFieldComboBoxItems(new QueryConditionField[0]);

                Assert.Equal(1, reported?.SequenceNumber);
            }
        }
    }
}
