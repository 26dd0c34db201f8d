using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>In the start of the collection "Project": the analyst, reporting and work order jobs (the driver's AnalystGroup).</summary>
    [Collection("Project")]
    public class AnalystTests
    {
        private readonly ProjectsRun vx;

        public AnalystTests(ProjectsRun vx) => this.vx = vx;

        /// <summary>
        /// The observation catalog editor: the installed catalog, its general remark BDB renamed BDX, saved over its file
        /// (the editor keys each table's rows by its first column, the key) with its converted copy in Version4, where the
        /// scoring reads it, and opened again: the same catalog with its country, language, style (a bit mask by position),
        /// parameters and ratings. The second save sets BDB back.
        /// </summary>
        [Fact]
        public void The_catalog_editor_saves_a_changed_code_and_opens_it_again()
        {
            Assert.True(vx.Seen.ContainsKey("job catalog editor"), string.Join(" | ", vx.Seen));
            Assert.Equal("WRC_MSCC-5_UK_ENG_SEC codes=BAB,BCD,BCE,BDB,SA", vx.Seen["catalog loaded"]);
            Assert.Equal("UK ENG style=4 PARAM=3 PARAMX=5 RATING=2 BAB=COL_ID_CLK1,COL_ID_CLK2", vx.Seen["catalog loaded content"]);
            Assert.StartsWith("Catalog Editor Catalog successfully exported/saved!", vx.Seen["catalog save box"]);
            Assert.DoesNotContain(vx.Seen.Values, v => v.Contains("Catalog Editor - Error"));
            Assert.Equal("written BAB:COL_ID_CLK1+COL_ID_CLK2,BCD:,BCE:COL_ID_REMARKS,BDX:COL_ID_REMARKS,SA:COL_ID_REMARKS", vx.Seen["catalog version4"]);
            Assert.Equal("WRC_MSCC-5_UK_ENG_SEC codes=BAB,BCD,BCE,BDX,SA", vx.Seen["catalog reopened"]);
            Assert.Equal(vx.Seen["catalog loaded content"], vx.Seen["catalog reopened content"]);
            // what the saves left: the one catalog file, set back, with every row; the copy in Version4 only
            string catalogs = Path.Combine(vx.Folder, "docs", "Common", "Catalogs");
            Assert.Equal(new[] { "WRC_MSCC-5_UK_ENG_SEC.xml" }, Directory.GetFiles(catalogs, "*.xml").Select(Path.GetFileName));
            Assert.DoesNotContain("version4", Directory.GetDirectories(catalogs).Select(Path.GetFileName));
            XElement[] rows = XDocument.Load(Path.Combine(catalogs, "WRC_MSCC-5_UK_ENG_SEC.xml")).Root.Elements().ToArray();
            string Value(XElement row, string column) => (string)row.Elements().FirstOrDefault(e => e.Name.LocalName == column);
            XElement header = rows.Single(r => r.Name.LocalName == "CATALOG");
            Assert.Equal("UK ENG 4", $"{Value(header, "CAT_Country")} {Value(header, "CAT_Language")} {Value(header, "CAT_Style")}");
            string[] parameters = rows.Where(r => r.Name.LocalName == "PARAM").Select(r => Value(r, "PARAM_PK")).ToArray();
            Assert.Equal(3, parameters.Length);
            Assert.Equal(2, rows.Count(r => r.Name.LocalName == "RATING"));
            Assert.Equal(5, rows.Count(r => r.Name.LocalName == "PARAMX" && parameters.Contains(Value(r, "PX_Param_FK"))));
        }

        /// <summary>
        /// The scoring wizard (RatingDialog) grades each section inspection's observations by the catalog's ratings:
        /// a crack (BAB, rated |4|2) structural 4 and operational 2, a general remark (BDB, ||3) operational 3, the
        /// start node (BCD, no rating) nothing. Remove scoring clears them.
        /// </summary>
        [Fact]
        public void Scoring_grades_the_observations_by_the_catalogs_ratings_and_remove_clears_them()
        {
            Assert.True(vx.Seen.ContainsKey("job scoring"), string.Join(" | ", vx.Seen));
            Assert.StartsWith("BAB:4/2,BAB:4/2,BCD:/,BCD:/,BDB:/3,BDB:/3 ", vx.Seen["scored"]);
            Assert.StartsWith("BAB:/,BAB:/,BCD:/,BCD:/,BDB:/,BDB:/ ", vx.Seen["scoring removed"]);
        }

        /// <summary>
        /// The scoring writes each section inspection's statistics rows, structural and operational (STR, OPE: the
        /// installed catalog is of English style), graded by the catalog's object ratings: the highest structural grade
        /// 4 of one defect (BAB), the highest operational grade 3 of two (BAB 2, BDB 3); the section window's Ratings
        /// pane lists those of its inspection.
        /// </summary>
        [Fact]
        public void Scoring_writes_the_statistics_rows_the_ratings_pane_lists()
        {
            Assert.True(vx.Seen.ContainsKey("job scoring control"), string.Join(" | ", vx.Seen));
            Assert.Equal("OPE:3/2,OPE:3/2,STR:4/1,STR:4/1", vx.Seen["statistics"]);
            Assert.Matches("^STR\\|WRC_MSCC-5\\|[^|]*\\|4\\|.*; OPE\\|WRC_MSCC-5\\|[^|]*\\|3\\|", vx.Seen["ratings shown"]);
        }

        /// <summary>
        /// The Excel report generator's workbook of the fields chosen (section, length, observation code and distance):
        /// one row per observation of each section inspection, and the lengths' sum (30 + 40) in the last row.
        /// </summary>
        [Fact]
        public void The_report_generator_writes_a_workbook_of_the_chosen_fields()
        {
            Assert.True(vx.Seen.ContainsKey("job report generator"), string.Join(" | ", vx.Seen));
            string[] rows = vx.Seen["report workbook"].Split(new[] { " / " }, System.StringSplitOptions.None);
            Assert.Equal("Section: Section|Length|Code|Distance", rows[0]);
            Assert.Equal(new[] { "H1|30|BAB|4.5", "H1|30|BCD|0", "H1|30|BDB|12.25", "H2|40|BAB|5.5", "H2|40|BCD|0", "H2|40|BDB|12.25" },
                rows.Skip(1).Take(6).OrderBy(r => r, System.StringComparer.Ordinal));
            Assert.Equal("|70", rows.Last());
        }

        /// <summary>A click on a column header of the report generator's field grid picks no field (and throws nothing).</summary>
        [Fact]
        public void A_click_on_a_column_header_of_the_report_generator_picks_no_field()
        {
            Assert.True(vx.Seen.ContainsKey("report header click"), string.Join(" | ", vx.Seen));
            Assert.Equal("fields 0", vx.Seen["report header click"]);
        }

        /// <summary>
        /// The inclination export of I-H1's measurement (1, 2, 1.5, 0.5 % at 0, 10, 20, 30 m): the inclination smoothed
        /// over each point and its neighbours (1.5, 1.5, 1.333, 1.0) and the altitude summed from it, 10 m a step
        /// (0.15, 0.2917, 0.4083).
        /// </summary>
        [Fact]
        public void The_inclination_export_writes_the_smoothed_curve_and_its_altitudes()
        {
            Assert.True(vx.Seen.ContainsKey("job inclination"), string.Join(" | ", vx.Seen));
            Assert.Equal("H1, I-H1_", vx.Seen["inclination export"].Substring(0, 9));
            Assert.EndsWith(": Distance [m];Inclination [%];Altitude [m] / 0.000;1.500;0.0000 / 10.000;1.500;0.1500 / 20.000;1.333;0.2917 / 30.000;1.000;0.4083 / ",
                vx.Seen["inclination export"]);
        }

        /// <summary>A text column given a range by mistake: the catalog's check before export counts it and lists it for review.</summary>
        [Fact]
        public void The_catalogs_check_lists_a_text_column_with_a_range()
        {
            Assert.True(vx.Seen.ContainsKey("job catalog validation"), string.Join(" | ", vx.Seen));
            Assert.Contains("There are 1 failures", vx.Seen["validation question"]);
            Assert.Contains("OBS_Remark", vx.Seen["validation review"]);
        }

        /// <summary>Save at the editor's third level on a catalog from a file: the export dialog's OK with no database chosen is refused with its message.</summary>
        [Fact]
        public void The_catalog_editors_save_to_no_chosen_database_is_refused()
        {
            Assert.True(vx.Seen.ContainsKey("job catalog save without target"), string.Join(" | ", vx.Seen));
            Assert.Equal("other=True Invalid connection info []. Catalog not saved! returned", vx.Seen["catalog save without target"]);
        }

        /// <summary>
        /// A rehab catalog made in the rehab catalog editor (a method group LIN with CIPP at 120 and SHL at 85.5 a metre),
        /// saved to the method catalog folder and named by the work order variant: its CSV export lists each method under
        /// its group.
        /// </summary>
        [Fact]
        public void The_rehab_catalog_editors_catalog_is_exported_to_csv()
        {
            Assert.True(vx.Seen.ContainsKey("job rehab catalog"), string.Join(" | ", vx.Seen));
            Assert.Contains("\"MG_SortOrder\",\"MG_Key\"", vx.Seen["rehab csv"]);
            Assert.Contains(" / \"1\",\"LIN\",\"REN\",\"Lining\",\"\",\"1\",\"CIPP\",\"REN\",\"Cured in place pipe\",\"m\",\"120\",", vx.Seen["rehab csv"]);
            Assert.Contains(" / \"1\",\"LIN\",\"REN\",\"Lining\",\"\",\"2\",\"SHL\",\"REN\",\"Short liner\",\"m\",\"85.5\",", vx.Seen["rehab csv"]);
        }

        /// <summary>The rehab editor's column template gives each column its own row's caption, also where one column's name begins another's.</summary>
        [Fact]
        public void The_rehab_editor_gives_each_column_its_own_template_caption()
        {
            Assert.Equal("SM_DefaultLength=Length,SM_DefaultLengthUnit=Length unit", vx.Seen["rehab template"]);
        }

        /// <summary>
        /// The document centre prints the section inspection report of every section into one preview: a page for each
        /// section's inspection (H1 with I-H1, H2 with I-H2).
        /// </summary>
        [Fact]
        public void The_document_centre_prints_the_section_inspection_report_of_each_section_into_its_preview()
        {
            Assert.True(vx.Seen.ContainsKey("job document centre"), string.Join(" | ", vx.Seen));
            Assert.StartsWith("2 page(s): ", vx.Seen["document centre preview"]);
            Assert.Contains("_SEC-Inspection.lst: H1 I-H1 / ", vx.Seen["document centre preview"]);
            Assert.Contains("_SEC-Inspection.lst: H2 I-H2 / ", vx.Seen["document centre preview"]);
        }

        /// <summary>The work log of November 2026 (the inspections of 2 and 3 November) is printed into the preview.</summary>
        [Fact]
        public void The_work_log_of_the_inspections_in_the_range_is_printed_into_the_preview()
        {
            Assert.True(vx.Seen.ContainsKey("job work log"), string.Join(" | ", vx.Seen));
            Assert.StartsWith("1 page(s): ", vx.Seen["work log preview"]);
        }

        /// <summary>The report designer, begun behind its licence check, lists the project's report layouts and hands the first on.</summary>
        [Fact]
        public void The_report_designer_lists_the_projects_report_layouts()
        {
            Assert.True(vx.Seen.ContainsKey("job report designer"), string.Join(" | ", vx.Seen));
            Assert.StartsWith("PRJ-WorkLog.lst,SEC-Inspection.lst / chosen PRJ-WorkLog.lst", vx.Seen["report designer"]);
        }

        /// <summary>
        /// Reprocess of an inclination measurement where the camera went back (0, 10, 8, 12, 20 m): the way back (8) and the
        /// point it went back over (10) are left out.
        /// </summary>
        [Fact]
        public void Reprocess_leaves_out_the_points_where_the_camera_went_back()
        {
            Assert.True(vx.Seen.ContainsKey("job inclination reprocess"), string.Join(" | ", vx.Seen));
            Assert.Equal("0,12,20", vx.Seen["inclination reprocessed"]);
        }

        /// <summary>Restore after the reprocess (the mark kept while VX runs) gives back every point the reprocess left out.</summary>
        [Fact]
        public void Restore_gives_back_the_points_the_reprocess_left_out()
        {
            Assert.Equal("0,10,8,12,20", vx.Seen["inclination restored"]);
        }

        /// <summary>
        /// The inclination window of I-H1 (1, 2, 1.5, 0.5 % at 0, 10, 20, 30 m): the inclination averaged over each point
        /// and its neighbours (1.5, 1.5, 1.333, 1) and the altitude summed from it (0.15, 0.2917, 0.4083); smoothed over
        /// 13 points, more than the 4 readings, the readings stay as measured and give 0.15, 0.325, 0.425.
        /// </summary>
        [Fact]
        public void The_inclination_window_draws_the_altitude_and_inclination_of_the_inspection()
        {
            Assert.True(vx.Seen.ContainsKey("job inclination window"), string.Join(" | ", vx.Seen));
            Assert.Equal("Pipe: 0;0 30;0.4083 | Calc. Alt.: 0;0 10;0.15 20;0.2917 30;0.4083 | Meas. Inc.[%]: 0;1.5 10;1.5 20;1.3333 30;1", vx.Seen["inclination window"]);
            Assert.Equal("Pipe: 0;0 30;0.425 | Calc. Alt.: 0;0 10;0.15 20;0.325 30;0.425 | Meas. Inc.[%]: 0;1 10;2 20;1.5 30;0.5", vx.Seen["inclination window smoothed"]);
        }

        /// <summary>The temperature window of I-H1 draws the temperatures its measurement holds (12.5, 13, 14.5, 13.5 °C at 0, 10, 20, 30 m).</summary>
        [Fact]
        public void The_temperature_window_draws_the_temperatures_recorded_along_the_inspection()
        {
            Assert.True(vx.Seen.ContainsKey("job temperature window"), string.Join(" | ", vx.Seen));
            Assert.Equal("ValvaRia VX Temperature | Meas. Temp.[°C]: 0;12.5 10;13 20;14.5 30;13.5", vx.Seen["temperature window"]);
        }

        /// <summary>
        /// The TallaDor window of the observation's electro scan: its readings from 0 to 30 000 mm shown from 0 to 30 m, the
        /// defect list (the whole graph, then the file's defect with its grade) and the final corrected defect current at
        /// each reading's distance.
        /// </summary>
        [Fact]
        public void The_TallaDor_window_shows_the_scans_defect_current_and_its_defects_in_metres()
        {
            Assert.True(vx.Seen.ContainsKey("job TallaDor window"), string.Join(" | ", vx.Seen));
            Assert.Equal("BCD 0-30 | Show whole graph, Defect #1 (Grade C) | Defect Current: 0;2 5;3 10;55 15;48 20;4 25;2 30;1", vx.Seen["TallaDor window"]);
        }

        /// <summary>
        /// Ignore length 10 m on both sections' measurements: the readings up to 10 m are left out (2 measurements marked,
        /// 2 + 3 readings: 7 changes), and shown again.
        /// </summary>
        [Fact]
        public void Ignore_length_leaves_out_the_first_metres_and_shows_them_again()
        {
            Assert.True(vx.Seen.ContainsKey("job inclination ignore length"), string.Join(" | ", vx.Seen));
            Assert.Equal("7 changes saved.", vx.Seen["inclination ignore message"]);
            Assert.Equal("I-H1: 20,30 | I-H2: 12,20", vx.Seen["inclination ignored"]);
            Assert.Equal("I-H1: 0,10,20,30 | I-H2: 0,10,8,12,20", vx.Seen["inclination ignored shown"]);
        }

        /// <summary>The template editor opens its document with the template editor in it.</summary>
        [Fact]
        public void The_template_editor_opens()
        {
            Assert.True(vx.Seen.ContainsKey("job template editor"), string.Join(" | ", vx.Seen));
            Assert.Equal("TemplateContentEditor", vx.Seen["template editor"]);
        }

        /// <summary>
        /// The work order wizard lists the project's job; the project is read-only under the refused licence, and the
        /// wizard saves nothing without an active filter (its objects are the filter's).
        /// </summary>
        [Fact]
        public void The_work_order_wizard_lists_the_jobs_and_saves_nothing_without_a_filter()
        {
            Assert.True(vx.Seen.ContainsKey("job work orders"), string.Join(" | ", vx.Seen));
            Assert.Equal("True", vx.Seen["work orders readonly"]);
            Assert.Equal("jobs=01 ok=False readonly=True", vx.Seen["work order wizard"]);
        }

        /// <summary>
        /// The data validation of the section window checks the project's section inspections against the installed
        /// rules of the section catalog: H2, without a material, breaks the material rule; H1 (PVC) passes.
        /// </summary>
        [Fact]
        public void The_validation_lists_the_section_without_a_material()
        {
            Assert.True(vx.Seen.ContainsKey("job validation"), string.Join(" | ", vx.Seen));
            Assert.Equal("H2/I-H2|102|Section without a material|error", vx.Seen["validation failures"]);
        }

        /// <summary>
        /// The work orders window lists the project's rehab job WO1 (not the inspection job) and the main window's form
        /// switch ends (its activation threw without a template); the planned methods report prints I-H1's planned
        /// positions into the preview, and nothing for I-H2, which has none.
        /// </summary>
        [Fact]
        public void The_work_orders_window_lists_the_rehab_job_and_the_planned_methods_are_printed()
        {
            Assert.True(vx.Seen.ContainsKey("job work orders manage"), string.Join(" | ", vx.Seen));
            Assert.StartsWith("window=True rows=1 jobs=WO1 ", vx.Seen["work orders"]);
            Assert.EndsWith(" switching=False", vx.Seen["work orders"]);
            Assert.Equal("1 page(s): 2_SEC-WorkOrderPlannedMethods.lst: H1 / ", vx.Seen["planned methods I-H1"]);
            Assert.Equal("(none)", vx.Seen["planned methods I-H2"]);
        }
    }
}
