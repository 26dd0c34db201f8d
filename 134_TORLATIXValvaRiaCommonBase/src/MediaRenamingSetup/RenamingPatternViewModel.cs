/*
 * Stores media renaming presets in an XML settings file and turns them into the Pattern objects
 * used for renaming. Save copies a RenamingPatternViewModel into a SettingsModel and serializes
 * it. Load first moves an older settings file into place, then deserializes.
 * CreatePatternsViewModel and GetRenamingPattern both call Load and resolve a pattern by name,
 * either from the built-in patterns of MediaNameProvider or from the stored custom presets. The
 * legacy string properties on CustomPresetModel are read from older XML into PatternModel fields,
 * and their ShouldSerialize methods keep them from being written again.
 */
using TORLATIX.ValvaRia.MediaRenaming;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.CommonBase.Helpers;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup
{
    /// <summary>
    /// One named custom preset. Equality and hashing use Name alone, so two instances with the same
    /// name count as the same preset in List.Contains, IndexOf or hash-based collections, whatever
    /// their pattern models hold.
    /// </summary>
    [Serializable]
    public class CustomPresetModel
    {
        /// <summary>
        /// Name of the preset. Unique.
        /// Setting is stored inside a list of avaialbe presets. Each preset has unique name.
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// SettingsModel.SelectedPreset returns the first preset with this flag set, so if several
        /// presets are flagged, only the earliest in the list takes effect.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Legacy values from older XML. The six media setters below do not store into these
        /// fields; they build the matching PatternModel field instead.
        /// </summary>
        private string customSectionVideoPattern;
        private string customSectionPicturePattern;
        private string customLateralVideoPattern;
        private string customLateralPicturePattern;
        private string customNodeVideoPattern;
        private string customNodePicturePattern;

        public string CustomSectionVideoPattern
        {
            get { return customSectionVideoPattern; }
            // The XmlSerializer calls this when it reads the legacy element, and the value is
            // wrapped in a new PatternModel. It throws InvalidOperationException if a model or
            // legacy value is already present, so the legacy value is taken only when it is the
            // first one set on this instance.
            set
            {
                if (customSectionVideoPatternModel != null || customSectionVideoPattern != null)
                {
                    throw new InvalidOperationException("This property is intended to be used only by XmlSerializer for backwards compatibility");
                }

                // if only XML with old properties defined, then connect old data with a new property
                customSectionVideoPatternModel = new PatternModel(value);
            }
        }
        public string CustomSectionPicturePattern
        {
            get { return customSectionPicturePattern; }
            set
            {
                if (customSectionVideoPatternModel != null || customSectionPicturePatternModel != null)
                {
                    throw new InvalidOperationException("This property is intended to be used only by XmlSerializer for backwards compatibility");
                }

                // if only XML with old properties defined, then connect old data with a new property
                customSectionPicturePatternModel = new PatternModel(value);
            }
        }
        public string CustomLateralVideoPattern
        {
            get { return customLateralVideoPattern; }
            set
            {
                if (customLateralVideoPattern != null || customLateralVideoPatternModel != null)
                {
                    throw new InvalidOperationException("This property is intended to be used only by XmlSerializer for backwards compatibility");
                }

                // if only XML with old properties defined, then connect old data with a new property
                customLateralVideoPatternModel = new PatternModel(value);
            }
        }
        public string CustomLateralPicturePattern
        {
            get { return customLateralPicturePattern; }
            set
            {
                if (customLateralPicturePattern != null || customLateralPicturePatternModel != null)
                {
                    throw new InvalidOperationException("This property is intended to be used only by XmlSerializer for backwards compatibility");
                }

                // if only XML with old properties defined, then connect old data with a new property
                customLateralPicturePatternModel = new PatternModel(value);
            }
        }
        public string CustomNodeVideoPattern
        {
            get { return customNodeVideoPattern; }
            set
            {
                if (customNodeVideoPattern != null || customNodeVideoPatternModel != null)
                {
                    throw new InvalidOperationException("This property is intended to be used only by XmlSerializer for backwards compatibility");
                }

                // if only XML with old properties defined, then connect old data with a new property
                customNodeVideoPatternModel = new PatternModel(value);
            }
        }
        public string CustomNodePicturePattern
        {
            get { return customNodePicturePattern; }
            set
            {
                if (customNodePicturePattern != null || customNodePicturePatternModel != null)
                {
                    throw new InvalidOperationException("This property is intended to be used only by XmlSerializer for backwards compatibility");
                }

                // if only XML with old properties defined, then connect old data with a new property
                customNodePicturePatternModel = new PatternModel(value);
            }
        }

        private string customPDFPattern;

        /// <summary>
        /// The PDF pattern keeps both forms: the PatternModel for the current data and the raw
        /// string alongside it.
        /// </summary>
        public string CustomPDFPattern
        {
            get { return customPDFPattern; }
            set
            {
                // Unlike the six setters above, a second assignment is not an error. For example,
                // setting "X" and then "Y" leaves the model built from "X", while the string
                // becomes "Y".
                if (customPDFPattern == null && customPDFPatternModel == null)
                {
                    // if only XML with old properties defined, then connect old data with a new property
                    customPDFPatternModel = new PatternModel(value);
                }

                // to be backwards compatible backup of old datamodel is needed - because we are writing the xml at a end of the session.
                // so if the value from XmlSerializer is stored ONLY into a new datamodel (not into the old one as well) any old report are lost 
                // after program end 
                customPDFPattern = value;
            }
        }

        /// <summary>
        /// These models are what ToRenamingPattern and RenamingConfig copy into a Pattern. The
        /// objects are assigned, not cloned, so a change made through the Pattern also shows up
        /// here.
        /// </summary>
        private PatternModel customSectionVideoPatternModel;
        private PatternModel customSectionPicturePatternModel;
        private PatternModel customLateralVideoPatternModel;
        private PatternModel customLateralPicturePatternModel;
        private PatternModel customNodeVideoPatternModel;
        private PatternModel customNodePicturePatternModel;
        private PatternModel customPDFPatternModel;

        public PatternModel CustomSectionVideoPatternModel
        {
            get { return customSectionPicturePatternModel; }
            set { customSectionPicturePatternModel = value; }
        }
        public PatternModel CustomSectionPicturePatternModel
        {
            get { return customSectionVideoPatternModel; }
            set { customSectionVideoPatternModel = value; }
        }
        public PatternModel CustomLateralVideoPatternModel
        {
            get { return customLateralVideoPatternModel; }
            set { customLateralVideoPatternModel = value; }
        }
        public PatternModel CustomLateralPicturePatternModel
        {
            get { return customLateralPicturePatternModel; }
            set { customLateralPicturePatternModel = value; }
        }
        public PatternModel CustomNodeVideoPatternModel
        {
            get { return customNodeVideoPatternModel; }
            set { customNodeVideoPatternModel = value; }
        }
        public PatternModel CustomNodePicturePatternModel
        {
            get { return customNodePicturePatternModel; }
            set { customNodePicturePatternModel = value; }
        }

        public PatternModel CustomPDFPatternModel
        {
            get { return customPDFPatternModel; }
            set { customPDFPatternModel = value; }
        }

        /// <summary>
        /// This list is handed on by reference to every Pattern built from this preset.
        /// </summary>
        public List<CustomTypePattern> CustomTypePatterns { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            if (obj is CustomPresetModel p)
            {
                return p.Name == Name;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // A preset with a null Name falls back to the object hash, so two nameless presets
            // hash differently, yet Equals reports them as equal because null == null.
            return Name?.GetHashCode() ?? base.GetHashCode();
        }

        /// <summary>
        /// Copies the name, the six section, lateral and node models and the custom type list into
        /// a new Pattern. CustomPDFPatternModel is not copied.
        /// </summary>
        public Pattern ToRenamingPattern()
        {
            return new Pattern()
            {
                Name = Name,
                SectionPhotoPatternModel = CustomSectionPicturePatternModel,
                SectionVideoPatternModel = CustomSectionVideoPatternModel,
                LateralPhotoPatternModel = CustomLateralPicturePatternModel,
                LateralVideoPatternModel = CustomLateralVideoPatternModel,
                NodePhotoPatternModel = CustomNodePicturePatternModel,
                NodeVideoPatternModel = CustomNodeVideoPatternModel,
                CustomTypePatterns = CustomTypePatterns
            };
        }

        /// <summary>
        /// XmlSerializer checks ShouldSerializeX methods before it writes property X. Returning
        /// false means the legacy string elements are never written, so a saved file carries only
        /// the *PatternModel elements, while older files can still be read.
        /// </summary>
        public bool ShouldSerializeCustomSectionVideoPattern() { return false; }
        public bool ShouldSerializeCustomSectionPicturePattern() { return false; }
        public bool ShouldSerializeCustomLateralVideoPattern() { return false; }
        public bool ShouldSerializeCustomLateralPicturePattern() { return false; }
        public bool ShouldSerializeCustomNodeVideoPattern() { return false; }
        public bool ShouldSerializeCustomNodePicturePattern() { return false; }
        public bool ShouldSerializeCustomPDFPattern() { return false; }
    }

    /// <summary>
    /// Holds the state that Save writes and CreatePatternsViewModel rebuilds: the active pattern
    /// plus the custom and report preset lists.
    /// </summary>
    public class RenamingPatternViewModel
    {
        public Pattern SelectedPattern { get; set; }
        public List<CustomPresetModel> CustomPresets { get; set; }

        public List<ReportPresetModel> ReportPresets { get; set; }

        /// <summary>
        /// Each access builds a new list. Because OrderByDescending on a bool puts true first,
        /// "Custom" is placed ahead of the rest, which follow in name order. For example, "B",
        /// "Custom", "A" becomes "Custom", "A", "B".
        /// </summary>
        public static List<Pattern> AvailablePatterns =>
            MediaNameProvider.AvailablePatterns
                .OrderByDescending(p => p.Name == "Custom")
                .ThenBy(p => p.Name)
                .ToList();

        /// <summary>
        /// Starts on the built-in "Custom" pattern, or on null if the provider has none. Both
        /// preset lists stay null until they are assigned.
        /// </summary>
        public RenamingPatternViewModel()
        {
            SelectedPattern = AvailablePatterns.FirstOrDefault(pattern => pattern.Name == "Custom");
        }
    }

    /// <summary>
    /// Named set of six PDF naming patterns, for section, lateral and node reports and their
    /// inspection variants. IEquatable makes List.Contains and IndexOf compare these presets by
    /// Name.
    /// </summary>
    public class ReportPresetModel : IEquatable<ReportPresetModel>
    {
        /// <summary>
        /// Name of the preset. Unique.
        /// Setting is stored inside a list of avaialbe presets. Each preset has unique name.
        /// </summary>
        public string Name { get; set; }
        public bool IsActive { get; set; }

        public PatternModel SectionPDFPattern { get; set; }
        public PatternModel LateralPDFPattern { get; set; }
        public PatternModel NodePDFPattern { get; set; }
        public PatternModel NodeInspPDFPattern { get; set; }
        public PatternModel SectionInspPDFPattern { get; set; }
        public PatternModel LateralInspPDFPattern { get; set; }

        /// <summary>
        /// The resulting Pattern carries only the six PDF models. Its Name and media models are
        /// left unset.
        /// </summary>
        public Pattern ToRenamingPattern()
        {
            return new Pattern()
            {
                SectionPDFPatternModel = SectionPDFPattern,
                LateralPDFPatternModel = LateralPDFPattern,
                NodePDFPatternModel = NodePDFPattern,
                NodeInspectionPDFPatternModel = NodeInspPDFPattern,
                SectionInspectionPDFPatternModel = SectionInspPDFPattern,
                LateralInspectionPDFPatternModel = LateralInspPDFPattern,
            };
        }

        public override string ToString()
        {
            // An unnamed preset shows as an empty string rather than null.
            return Name ?? "";
        }

        public bool Equals(ReportPresetModel other)
        {
            return Name.Equals(other.Name);
        }
    }

    /// <summary>
    /// Root document of the settings file, serialized under the element name "Settings".
    /// </summary>
    [Serializable]
    [XmlRoot("Settings")]
    public class SettingsModel
    {
        /// <summary>
        /// The selection is stored in two ways: by name here, taken from the view model's
        /// SelectedPattern, and by the IsSelected flag on the custom presets. The computed
        /// SelectedPreset property reads the flag, and because it is read-only, the XmlSerializer
        /// does not write it.
        /// </summary>
        public string SelectedPresetName { get; set; }

        public List<CustomPresetModel> CustomPresets { get; set; }
        public List<ReportPresetModel> ReportPresets { get; set; }

        /// <summary>
        /// Xml deserialization doesn't support backing fields in automatic properties - http://stackoverflow.com/a/647187
        /// (I have been bitten by this issue.)
        /// </summary>
        public CustomPresetModel SelectedPreset => CustomPresets?.FirstOrDefault(t => t.IsSelected);
    }

    /// <summary>
    /// Static entry point for reading and writing the renaming settings file at FilePath.
    /// </summary>
    public class RenamingConfig
    {
        /// <summary>
        /// Name of the file at the older location, used only by the migration in Load.
        /// </summary>
        private static string _oldConfigFileName = "settings.xml";
        private static string _configFileName = "MediaRenamingSettings.xml";

        public static string FilePath { get; private set; }

        /// <summary>
        /// The path is fixed once, when the type is first used, so later changes to ConfigPath are
        /// not picked up.
        /// </summary>
        static RenamingConfig()
        {
            FilePath = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ConfigPath, _configFileName);
        }

        /// <summary>
        /// Creates the config directory before writing. data.SelectedPattern must be non-null
        /// because its Name is read. The preset lists are stored as they are, including when they
        /// are null.
        /// </summary>
        public static void Save(RenamingPatternViewModel data)
        {
            EnsureConfigDirectoryExists();
            var config = new SettingsModel
            {
                SelectedPresetName = data.SelectedPattern.Name,
                CustomPresets = data.CustomPresets,
                ReportPresets = data.ReportPresets
            };

            var serializer = new XmlSerializationProvider<SettingsModel>();
            serializer.SerializeModelToFile(config, FilePath, true);
        }

        public static SettingsModel Load()
        {
            // The migration runs before the read, so the first Load after an older install finds
            // the moved file at FilePath.
            BackwardCompatibility_RemoveOldRenamingAndMoveFileToNewLocationIfNotExists();

            var serializer = new XmlSerializationProvider<SettingsModel>();
            // Callers treat a null result as "no settings yet".
            var config = serializer.DeserializeFromFile(FilePath);
            return config;
        }

        /// <summary>
        /// Without settings, this returns the default view model. Otherwise it looks up the stored
        /// name among the built-in patterns and falls back to a new Pattern named "Custom".
        /// Example: the stored name is "Foo" and no built-in pattern matches, so a new "Custom"
        /// pattern is used, and it is then filled from the flagged preset, if there is one.
        /// </summary>
        public static RenamingPatternViewModel CreatePatternsViewModel()
        {
            var config = Load();
            if (config == null)
                return new RenamingPatternViewModel();

            var patterns = MediaNameProvider.AvailablePatterns.FirstOrDefault(x => x.Name == config.SelectedPresetName);
            if (patterns == null)
                patterns = new Pattern() { Name = "Custom" };

            var viewModel = new RenamingPatternViewModel
            {
                SelectedPattern = patterns,
                CustomPresets = config.CustomPresets,
                ReportPresets = config.ReportPresets
            };

            // Only a "Custom" selection takes its models from the flagged preset. A named built-in
            // pattern keeps its own models.
            if (viewModel.SelectedPattern.Name == "Custom" && config.SelectedPreset != null)
            {
                viewModel.SelectedPattern.SectionVideoPatternModel = config.SelectedPreset.CustomSectionVideoPatternModel;
                viewModel.SelectedPattern.SectionPhotoPatternModel = config.SelectedPreset.CustomSectionPicturePatternModel;
                viewModel.SelectedPattern.LateralVideoPatternModel = config.SelectedPreset.CustomLateralVideoPatternModel;
                viewModel.SelectedPattern.LateralPhotoPatternModel = config.SelectedPreset.CustomLateralPicturePatternModel;
                viewModel.SelectedPattern.NodeVideoPatternModel = config.SelectedPreset.CustomNodeVideoPatternModel;
                viewModel.SelectedPattern.NodePhotoPatternModel = config.SelectedPreset.CustomNodePicturePatternModel;
                viewModel.SelectedPattern.CustomTypePatterns = config.SelectedPreset.CustomTypePatterns;
            }

            return viewModel;
        }

        /// <summary>
        /// The lookup runs in this order: a custom preset with the given name, then a built-in
        /// pattern with that name, then the flagged preset. A null or empty name skips straight to
        /// the flagged preset.
        /// </summary>
        public static Pattern GetRenamingPattern(string patternName = null)
        {
            var config = Load();
            if (config == null)
                return null;

            if (!string.IsNullOrEmpty(patternName))
            {
                var customOne =
                    config.CustomPresets?.FirstOrDefault(customPattern => customPattern.Name == patternName)?.ToRenamingPattern();

                if (customOne == null)
                {
                    customOne = MediaNameProvider.AvailablePatterns.FirstOrDefault(f => f.Name == patternName);
                }

                if (customOne != null)
                {
                    return customOne;
                }
            }
            
            // With no flagged preset, or one without a name, there is nothing to fall back to.
            if (config.SelectedPreset?.Name == null)
                return null;

            // This matches the preset's own name, not SelectedPresetName. Example: the flagged
            // preset is "Mine" and no built-in pattern is called "Mine", so a Pattern named "Mine"
            // is built from that preset's models. A flagged preset named "Custom" also takes this
            // branch.
            var defaultPattern = MediaNameProvider.AvailablePatterns?.FirstOrDefault(x => x.Name == config.SelectedPreset.Name);
            if (defaultPattern == null || (defaultPattern.Name == "Custom" && config.SelectedPreset != null))
            {
                defaultPattern = new Pattern()
                {
                    Name = config.SelectedPreset.Name,
                    SectionVideoPatternModel = config.SelectedPreset.CustomSectionVideoPatternModel,
                    SectionPhotoPatternModel = config.SelectedPreset.CustomSectionPicturePatternModel,
                    LateralVideoPatternModel = config.SelectedPreset.CustomLateralVideoPatternModel,
                    LateralPhotoPatternModel = config.SelectedPreset.CustomLateralPicturePatternModel,
                    NodeVideoPatternModel = config.SelectedPreset.CustomNodeVideoPatternModel,
                    NodePhotoPatternModel = config.SelectedPreset.CustomNodePicturePatternModel,
                    CustomTypePatterns = config.SelectedPreset.CustomTypePatterns
                };
            }

            return defaultPattern;
        }

        /// <summary>
        /// Runs only while the new file is missing. It moves the older settings.xml from the plugin
        /// folder under DataRoot to FilePath, then deletes that whole plugin folder recursively.
        /// Any exception is swallowed. For example, if the move succeeds but the delete fails, the
        /// settings are still read from the new path.
        /// </summary>
        private static void BackwardCompatibility_RemoveOldRenamingAndMoveFileToNewLocationIfNotExists()
        {
            if (!System.IO.File.Exists(FilePath))
            {
                var backup =
                    System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot, "Plugins",
                        "ProjectMediaFilesRenaming", _oldConfigFileName);

                if (System.IO.File.Exists(backup))
                {
                    try
                    {
                        System.IO.File.Move(backup, FilePath);
                        System.IO.Directory.Delete(Path.GetDirectoryName(backup), true);
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
        }
        /// <summary>
        /// Save calls this so that serialization has a directory to write FilePath into.
        /// </summary>
        private static void EnsureConfigDirectoryExists()
        {
            var configDir = Path.GetDirectoryName(FilePath);
            if (!Directory.Exists(configDir))
                Directory.CreateDirectory(configDir);
        }
    }
}
