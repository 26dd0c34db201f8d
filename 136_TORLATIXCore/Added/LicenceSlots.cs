namespace TORLATIX.Core
{
    // This build's own numbers for licence slots that VX's ribbon names and no source declares (no other name of an
    // existing slot means them). No licence grants these numbers, so the licence client refuses them and the tools
    // they gate stay locked; they are distinct from every id the licence client knows (its modules, standards,
    // imports and exports), never aliases.

    /// <summary>Licence slots of the window user profile tools (load, save, save as).</summary>
    public static class Features
    {
        public const int WindowUserProfile = 9801;
        public const int WindowUserProfileSave = 9802;
        public const int WindowUserProfileSaveAs = 9803;
        /// <summary>Editing several relined inspections at once (the project view's multi-edit actions).</summary>
        public const int EditMultipleRelinedInspections = 9846;
    }

    /// <summary>
    /// Feature ids of the new project wizard's catalog licences: the module slots of the licence client (TORLATIX.Net's
    /// Modules DDMS 1936, GDMS 1939, LFD 1935 and TFL 1621) under the names the wizard uses.
    /// </summary>
    public static class VXFeatures
    {
        public const int DDMSExport = 1936;
        public const int GDMSExport = 1939;
        public const int TryLanesForDrains = 1935;
        public const int FeatureTfLImports = 1621;
    }

    /// <summary>Licence slot of the key, group and asset number generator (the object windows check the generated keys' lengths under it).</summary>
    public static class FeatureCode
    {
        public const int eCDLicenseFeature_AutoKeyGenerator = 9834;
    }

    /// <summary>Licence slot of the rehabilitation logic queries (the work order positions panel runs them with it).</summary>
    public static class LicFeature
    {
        public const int DLL_CANALYSIS = 9847;
    }

    /// <summary>Licence slot of video recording for a lateral's observations (the project view's observation list).</summary>
    public static class FeatureDefinitions
    {
        public const int FI11_VideoRecording = 9843;
    }

    /// <summary>Licence slot of editing a node's entries (the project view's node entry list).</summary>
    public static class ValvaRiaLicFeatures
    {
        public const int PROJECT_ENTRIES = 9844;
    }

    /// <summary>Licence slots of single editors (the work order invoice).</summary>
    public static class LicenseItemPermissionsFlag
    {
        public const int EDITOR_INVOICE = 9804;
    }

    /// <summary>Licence slots of the editions above the ones TORLATIX.Net.Enums.Modules lists (a range from MANAGER to ENTERPRISE).</summary>
    public static class LicenseEditions
    {
        public const int MANAGER = 9811;
        public const int ENTERPRISE = 9812;
    }
}
