/*
 * Persisted application settings: remembered target and source projects, presets, and the merge
 * and validation switches. The constructor creates empty lists, so a new instance starts with no
 * null collections, though the setters can still replace them. Each switch is a nullable bool with
 * three states, and a new instance holds null in every one of them. The template equivalence table
 * is filled on every construction, before any stored values are applied.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Merger.App.Settings.Model
{
    public class SettingsModel
    {
        public SettingsModel()
        {
            TargetProjects = new List<IMergerProject>();
            SourceProjects = new List<IMergerProject>();
            Presets = new List<PresetModel>();
        }

        public List<IMergerProject> TargetProjects { get; set; }
        public List<IMergerProject> SourceProjects { get; set; }
        public List<PresetModel> Presets { get; set; }
        public bool RememberPreviousMerge { get; set; }
        public bool? IgnoreDuplicatesInSingleProject { get; set; }
        public bool? CopyDuplicatedDataOnly { get; set; }
        public bool? UseAddOnlyMergingForJobs { get; set; }
        public bool? UseAddOnlyMerging { get; set; }
        public bool? UseDifferentialMerging { get; set; }
        public bool? CopyMediaFiles { get; set; }
        public bool? TemplateValidation { get; set; }
        public bool? SystemCoordinateValidation { get; set; }
        public bool? SectionNodeKeyValidation { get; set; }
        public bool? SectionReferenceValidation { get; set; }
        public bool? SectionNodeTypeValidation { get; set; }
        public bool? InspectionReferenceValidation { get; set; }

        /// <summary>
        /// Maps each key id to its paired id, as seven fixed pairs set by the collection
        /// initializer. Keys must be unique, because the initializer calls Add and would throw at
        /// construction on a repeat. Lookups use Guid equality, so letter case in the parsed
        /// strings does not matter.
        /// </summary>
        public Dictionary<Guid, Guid> EquivalentTemplatesAndCatalogs { get; set; } = new Dictionary<Guid, Guid>()
        {
            { Guid.Parse("a46520a4-3f8f-4780-b420-70afdb5a3c01"), Guid.Parse("ca1d4609-1a24-4c99-a1a0-5372ac2acde8") },
            { Guid.Parse("df64e11e-356c-4645-9a70-229aed7293e2"), Guid.Parse("c1652f60-6878-416b-b93d-429356e70b06") },
            { Guid.Parse("69f98890-e103-41be-9871-2b2b90c23e64"), Guid.Parse("6814be8b-0e8c-4fb5-af69-2b231b21913f") },
            { Guid.Parse("58f43110-8b9e-4e64-bfa9-ad1dc48be80f"), Guid.Parse("5bd6104d-a405-4b39-a547-99aeda149d30") },
            { Guid.Parse("4b03a2e0-2e3d-4ea8-a232-7420275a2054"), Guid.Parse("533bbedb-e5fe-446a-a8e6-c708ce8ccb09") },
            { Guid.Parse("431aad53-53ec-4628-af3e-983a4168889e"), Guid.Parse("5eea4957-97c1-4142-b026-ba04cf509608") },
            { Guid.Parse("14bbdfff-5e30-4efc-b129-28474734b72a"), Guid.Parse("3d1dcdbb-85ec-4ddb-9eab-6ad1f87097bf") }
        };
    }
}
