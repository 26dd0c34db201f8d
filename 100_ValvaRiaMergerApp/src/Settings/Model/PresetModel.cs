/*
 * Saved preset that pairs an id and a name with one project location, flagged as a source or a
 * target preset.
 */
using System;

namespace Valvaria.Merger.App.Settings.Model
{
    public class PresetModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public IMergerProject TargetDatabaseModel { get; set; }
        public bool IsSourceDatabasePreset { get; set; }
    }
}
