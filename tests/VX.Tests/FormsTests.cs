using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>One start of VX that opens issue 23's forms needing a running VX with a project (the driver's FormsGroup).</summary>
    public sealed class FormsRun : VxRun
    {
        public FormsRun() : base("Forms") { }
    }

    public class FormsTests : IClassFixture<FormsRun>
    {
        private readonly FormsRun vx;

        public FormsTests(FormsRun vx) => this.vx = vx;

        [Fact]
        public void Each_form_opens_with_the_resources_its_designer_reads()
        {
            var forms = vx.Seen.Where(p => p.Key.StartsWith("form ")).ToList();
            Assert.Equal(11, forms.Count);
            Assert.All(forms, p => Assert.StartsWith("opened", p.Value));
        }
    }
}
