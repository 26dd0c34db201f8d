// The data exchange wizards' settings, declared by no folder: written from its callers (Forms/Wizard*.cs,
// Forms/WizardSettings.cs, Forms/Options.cs, Controls/ShapesImport/NewProjectFromShapeFilesWizard.cs and VX's
// Logic/ReportGenerator.cs): one shared instance over this assembly's user settings (Properties/Settings),
// written back by Save.
using TORLATIX.ValvaRia.DataExchange.UI.Properties;

namespace TORLATIX.ValvaRia.DataExchange.UI
{
    /// <summary>
    /// Every property reads or writes m_settings directly and holds no copy, so a value set through
    /// this class is visible at once to every caller of Instance. The private constructor and the
    /// static field together make s_instance the only object of this class.
    /// </summary>
    public class ExchangeUiSettings
    {
        /// <summary>
        /// Created when the class is first used. Every caller of Instance gets this same object.
        /// </summary>
        private static readonly ExchangeUiSettings s_instance = new ExchangeUiSettings();

        /// <summary>
        /// Holds the object Settings.Default returned when the instance was built. Saving and
        /// reading both go through it.
        /// </summary>
        private readonly Settings m_settings = Settings.Default;

        /// <summary>
        /// Private, so code outside this class cannot build a second instance and must go through
        /// Instance.
        /// </summary>
        private ExchangeUiSettings()
        {
        }

        public static ExchangeUiSettings Instance
        {
            get { return s_instance; }
        }

        /// <summary>The data exchange configuration file, relative to the program folder.</summary>
        public string DataExchangeConfig
        {
            // Read-only here: there is no setter, so callers can read this path but cannot change
            // it through this class.
            get { return m_settings.DataExchangeConfig; }
        }

        public string StandardExport
        {
            // The property name differs from the setting behind it, which is spelled
            // standardExport with a lower-case first letter; the getter and setter map one to the
            // other.
            get { return m_settings.standardExport; }
            // Like every setter below, this changes only the settings held in memory for the
            // running process. The value reaches the user's configuration only when Save is
            // called.
            set { m_settings.standardExport = value; }
        }

        public bool Validation
        {
            get { return m_settings.Validation; }
            set { m_settings.Validation = value; }
        }

        public bool ExecuteMediaRenaming
        {
            get { return m_settings.ExecuteMediaRenaming; }
            set { m_settings.ExecuteMediaRenaming = value; }
        }

        public bool ImportInspections
        {
            get { return m_settings.ImportInspections; }
            set { m_settings.ImportInspections = value; }
        }

        public bool CalculateImportConnectorNodeZ
        {
            get { return m_settings.CalculateImportConnectorNodeZ; }
            set { m_settings.CalculateImportConnectorNodeZ = value; }
        }

        public bool CreateMultipleInspections
        {
            get { return m_settings.CreateMultipleInspections; }
            set { m_settings.CreateMultipleInspections = value; }
        }

        public bool ExportPdfFiles
        {
            get { return m_settings.ExportPdfFiles; }
            set { m_settings.ExportPdfFiles = value; }
        }

        public bool ExportWithoutRating
        {
            get { return m_settings.ExportWithoutRating; }
            set { m_settings.ExportWithoutRating = value; }
        }

        public bool IgnoreCombinedInspections
        {
            get { return m_settings.IgnoreCombinedInspections; }
            set { m_settings.IgnoreCombinedInspections = value; }
        }

        public bool InterlisJoinSections
        {
            get { return m_settings.InterlisJoinSections; }
            set { m_settings.InterlisJoinSections = value; }
        }

        public bool MiraculixImportInvertPCDStartEndWhenFlowAgainst
        {
            get { return m_settings.MiraculixImportInvertPCDStartEndWhenFlowAgainst; }
            set { m_settings.MiraculixImportInvertPCDStartEndWhenFlowAgainst = value; }
        }

        public bool ScoringAfterImport
        {
            get { return m_settings.ScoringAfterImport; }
            set { m_settings.ScoringAfterImport = value; }
        }

        public bool SplitCombinedInspections
        {
            get { return m_settings.SplitCombinedInspections; }
            set { m_settings.SplitCombinedInspections = value; }
        }

        public bool ValidateProjectBeforeExport
        {
            get { return m_settings.ValidateProjectBeforeExport; }
            set { m_settings.ValidateProjectBeforeExport = value; }
        }

        /// <summary>
        /// Kept as a plain string; this class neither parses it nor checks that it names a known
        /// encoding.
        /// </summary>
        public string ExportFileEncoding
        {
            get { return m_settings.ExportFileEncoding; }
            set { m_settings.ExportFileEncoding = value; }
        }

        /// <summary>
        /// Stored as a name only; this class does not check that a pattern with this name exists.
        /// </summary>
        public string RenamingPatternName
        {
            get { return m_settings.RenamingPatternName; }
            set { m_settings.RenamingPatternName = value; }
        }

        public string MiraculixMappingFileName
        {
            get { return m_settings.MiraculixMappingFileName; }
            set { m_settings.MiraculixMappingFileName = value; }
        }

        /// <summary>Writes the settings to the user's configuration.</summary>
        public void Save()
        {
            // Writes every value set through the setters since loading. Without this call those
            // changes are lost when the program ends.
            m_settings.Save();
        }
    }
}
