// The data exchange wizards' stored choices that Properties/Settings.Designer.cs does not hold: written from
// their readers and writers (ExchangeUiSettings, Forms/Wizard*.cs, Forms/WizardSettings.cs), as user settings
// beside the ones the designer file declares.
namespace TORLATIX.ValvaRia.DataExchange.UI.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// UserScopedSetting keeps a separate value for each user. This is the only boolean here
        /// whose default is True, so reading it yields true until another value is stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ImportInspections
        {
            // ApplicationSettingsBase finds the setting by this exact key, so the key must match
            // the property name. A mismatch fails at run time with
            // SettingsPropertyNotFoundException rather than at compile time.
            get { return ((bool)(this["ImportInspections"])); }
            // Assigning changes only the in-memory value. It reaches the user's stored settings
            // only when Save is called on the settings instance.
            set { this["ImportInspections"] = value; }
        }

        /// <summary>
        /// Defaults to False. This property and the others in this partial half must not reuse a
        /// name the designer half declares, or the class does not compile.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalculateImportConnectorNodeZ
        {
            // The cast unboxes the stored object, which the settings infrastructure has already
            // converted from the default text "False" to a bool.
            get { return ((bool)(this["CalculateImportConnectorNodeZ"])); }
            set { this["CalculateImportConnectorNodeZ"] = value; }
        }

        /// <summary>
        /// Defaults to False, so the option starts off until the user turns it on and the settings
        /// are saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CreateMultipleInspections
        {
            get { return ((bool)(this["CreateMultipleInspections"])); }
            set { this["CreateMultipleInspections"] = value; }
        }

        /// <summary>
        /// The default string is parsed by bool conversion, so it must stay a text that conversion
        /// accepts, such as True or False.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExportPdfFiles
        {
            get { return ((bool)(this["ExportPdfFiles"])); }
            set { this["ExportPdfFiles"] = value; }
        }

        /// <summary>
        /// Defaults to False and is stored per user like the rest.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExportWithoutRating
        {
            get { return ((bool)(this["ExportWithoutRating"])); }
            set { this["ExportWithoutRating"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IgnoreCombinedInspections
        {
            get { return ((bool)(this["IgnoreCombinedInspections"])); }
            set { this["IgnoreCombinedInspections"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InterlisJoinSections
        {
            get { return ((bool)(this["InterlisJoinSections"])); }
            set { this["InterlisJoinSections"] = value; }
        }

        /// <summary>
        /// Defaults to False. The name is used unchanged both as the property and as the indexer
        /// key, and both must stay identical.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MiraculixImportInvertPCDStartEndWhenFlowAgainst
        {
            get { return ((bool)(this["MiraculixImportInvertPCDStartEndWhenFlowAgainst"])); }
            set { this["MiraculixImportInvertPCDStartEndWhenFlowAgainst"] = value; }
        }

        /// <summary>
        /// Defaults to False.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScoringAfterImport
        {
            get { return ((bool)(this["ScoringAfterImport"])); }
            set { this["ScoringAfterImport"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SplitCombinedInspections
        {
            get { return ((bool)(this["SplitCombinedInspections"])); }
            set { this["SplitCombinedInspections"] = value; }
        }

        /// <summary>
        /// Defaults to False.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ValidateProjectBeforeExport
        {
            get { return ((bool)(this["ValidateProjectBeforeExport"])); }
            set { this["ValidateProjectBeforeExport"] = value; }
        }

        /// <summary>
        /// String settings here default to an empty string, so readers get a non-null value until
        /// something else is stored. The setter does not reject null.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExportFileEncoding
        {
            // If null was stored, the cast passes null through to the reader.
            get { return ((string)(this["ExportFileEncoding"])); }
            set { this["ExportFileEncoding"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RenamingPatternName
        {
            // The setter stores whatever text it is given and does no check of its own.
            get { return ((string)(this["RenamingPatternName"])); }
            set { this["RenamingPatternName"] = value; }
        }

        /// <summary>
        /// Default is an empty string, and the value is stored per user like the other settings.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MiraculixMappingFileName
        {
            get { return ((string)(this["MiraculixMappingFileName"])); }
            set { this["MiraculixMappingFileName"] = value; }
        }
    }
}
