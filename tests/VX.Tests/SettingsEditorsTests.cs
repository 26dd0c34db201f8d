using Xunit;

namespace VX.Tests
{
    /// <summary>The contractor settings editor and the Miraculix mapping editor (the driver's SettingsEditorsGroup).</summary>
    [Collection("Tools")]
    public class SettingsEditorsTests
    {
        private readonly ToolsRun vx;

        public SettingsEditorsTests(ToolsRun vx) => this.vx = vx;

        /// <summary>
        /// The start-up set (Backups/ContractorSettings.xml) given a description, a target and a file: a relative target
        /// refused; Backup saves the set and copies the file under the target (Drive-&lt;its path&gt;); Restore copies it back
        /// over a change; opened again, the editor shows the set; chosen as the contractor at the login, it is restored.
        /// </summary>
        [Fact]
        public void A_contractor_set_is_saved_backed_up_restored_and_shown_again()
        {
            Assert.True(vx.Seen.ContainsKey("contractor reopened"), string.Join(" | ", vx.Seen));
            Assert.Equal("Backups/ContractorSettings.xml True", vx.Seen["contractor set"]);
            // (the field set back to the set's target, its default under the Windows root C:\)
            Assert.Matches(@"^Invalid target path! \| C:\\ContractorSettings/\d{8}_\d{6}$", vx.Seen["contractor wrong target"]);
            Assert.Equal("ContractorSettings | Night shift crew | <run>/contractor-backup | File <run>/docs/Contractor/crew.txt", vx.Seen["contractor set saved"]);
            Assert.Matches(@"^Contracter settings sucessfully saved! \| /Drive-.*/docs/Contractor/crew\.txt: crew A$", vx.Seen["contractor backup"]);
            Assert.Equal("Contracter settings sucessfully loaded! | crew A", vx.Seen["contractor restore"]);
            Assert.Equal("ContractorSettings | Night shift crew | <run>/contractor-backup | File <run>/docs/Contractor/crew.txt", vx.Seen["contractor reopened"]);
            Assert.Equal(",ContractorSettings", vx.Seen["login contractors"]);
            Assert.Equal("crew A", vx.Seen["contractor login restore"]);
        }

        /// <summary>
        /// A mapping of the installed catalog and template for sections, nodes and laterals: refused without its catalog
        /// names, then saved with them and a name prefix into the mappings folder; the editor opened again offers it for
        /// the template and loads it.
        /// </summary>
        [Fact]
        public void A_miraculix_mapping_is_saved_and_loaded_again()
        {
            Assert.True(vx.Seen.ContainsKey("miraculix reopened"), string.Join(" | ", vx.Seen));
            Assert.Equal("Please specify CustomCatalog, CustomBase and all templates.", vx.Seen["miraculix save refused"]);
            Assert.Equal("Configuration has been saved | Sewer mapping.conf", vx.Seen["miraculix saved"]);
            Assert.StartsWith("WRC_MSCC-5_UK_ENG_SEC | WRC_MSCC5_UK (v1, Metric) | WRC_MSCC5_UK (v1, Metric) | WRC_MSCC-5_UK_ENG_SEC | WRC base | WRC custom | P1_ | ", vx.Seen["miraculix file"]);
            Assert.Equal("Mapping for this template already exist. Do you want to load it?", vx.Seen["miraculix offered"]);
            Assert.StartsWith("WRC base | WRC custom | P1_ | ", vx.Seen["miraculix reopened"]);
        }
    }
}
