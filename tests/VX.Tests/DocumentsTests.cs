using Xunit;

namespace VX.Tests
{
    /// <summary>The documents of a project's objects and the meta database update (the driver's DocumentsGroup, in the start of the collection "Project").</summary>
    [Collection("Project")]
    public class DocumentsTests
    {
        private readonly ProjectsRun vx;

        public DocumentsTests(ProjectsRun vx) => this.vx = vx;

        [Fact]
        public void A_file_dropped_on_the_section_tab_twice_is_copied_and_registered_for_the_section()
        {
            // the second copy of the same name gets its suffix; both rows of the section, both shown on its tab
            Assert.Equal("H1:survey.txt:UKN:survey|H1:survey_2.txt:UKN:survey_2", vx.Seen["documents"]);
            Assert.Equal("survey.txt=pipe survey H1|survey_2.txt=pipe survey H1", vx.Seen["document files"]);
            Assert.Equal("2", vx.Seen["document items"]);
        }

        [Fact]
        public void A_copy_dropped_after_a_removed_one_keeps_the_existing_copies()
        {
            // inflow_2.txt removed: the fourth drop takes a free name, inflow_3.txt keeps its content
            Assert.Equal("inflow.txt=inflow A|inflow_3.txt=inflow A|inflow_4.txt=inflow B", vx.Seen["document copies"]);
        }

        [Fact]
        public void The_document_browser_lists_the_documents_folder_and_the_viewer_keeps_its_editing_off()
        {
            // (the folder also holds what earlier groups of the start wrote there)
            Assert.EndsWith("survey.txt:14B|survey_2.txt:14B|create folder shown=False", vx.Seen["document browser"]);
        }

        [Fact]
        public void The_meta_database_update_requests_the_open_project()
        {
            Assert.Equal("P1 requested", vx.Seen["meta update"]);
        }

        [Fact]
        public void An_outside_photo_added_twice_to_the_inspection_is_copied_under_a_free_name()
        {
            // the second copy of the same name gets its suffix; both rows of the inspection
            Assert.Equal("manhole.jpg|manhole_1.jpg rows I-H1:manhole.jpg|I-H1:manhole_1.jpg files manhole.jpg|manhole_1.jpg", vx.Seen["asset photos"]);
        }
    }
}
