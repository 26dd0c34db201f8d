using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>Issue 23's forms that need a running VX with a project (the driver's FormsGroup, in the start of the collection "Project").</summary>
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
    }
}
