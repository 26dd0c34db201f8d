using System;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation;
using TORLATIX.ValvaRia.Data.EF;
using Xunit;

namespace VXForms.Tests
{
    /// <summary>The project view's row models: Merge writes the edits a row holds onto its record.</summary>
    public class EditModelMergeTests
    {
        /// <summary>An id typed as text for a Guid field (the job position of a cost line) reaches the record.</summary>
        [Fact]
        public void A_pending_id_text_is_merged_into_a_Guid_field()
        {
            var cost = new JOBPOSCOST { COST_PK = Guid.NewGuid(), COST_Key = "K1" };
            var row = new JobPosCostRowModel(cost, null);
            var jobPosition = Guid.NewGuid();

            row.SetValue("COST_JobPos_FK", jobPosition.ToString());
            row.SetValue("COST_Key", "K2");
            row.Merge();

            Assert.Equal(jobPosition, cost.COST_JobPos_FK);
            Assert.Equal("K2", cost.COST_Key);
        }
    }
}
