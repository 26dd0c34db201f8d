using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>The forms whose designer resources were written for this version that need a running VX with a project (the driver's FormsGroup, in the start of the collection "Project").</summary>
    [Collection("Project")]
    public class FormsTests
    {
        private readonly ProjectsRun vx;

        public FormsTests(ProjectsRun vx) => this.vx = vx;

        [Fact]
        public void Each_form_opens_with_the_resources_its_designer_reads()
        {
            var forms = vx.Seen.Where(p => p.Key.StartsWith("form ")).ToList();
            Assert.Equal(14, forms.Count);
            Assert.All(forms, p => Assert.StartsWith("opened", p.Value));
        }

        /// <summary>
        /// In the ObjectDialogs group, after the Analyst group made the rehab catalog Rehab_TEST_USA_ENG with
        /// CIPP/SHL under LIN, the section window's mass planning offers the current variant's catalog methods for
        /// the codes of the sections' latest inspections.
        /// </summary>
        [Fact]
        public void Mass_planning_offers_the_rehab_catalogs_methods()
        {
            Assert.StartsWith("TEST_USA_ENG (v", vx.Seen["massplanning catalog"]);
            // (the group LIN, then its methods in the catalog file's order)
            Assert.StartsWith("Damages BAB:2,BCD:2,BDB:2 methods LIN,", vx.Seen["massplanning"]);
            Assert.Equal(new[] { "CIPP", "SHL" }, vx.Seen["massplanning"].Split(',').Skip(3).OrderBy(m => m));
        }
    }
}
