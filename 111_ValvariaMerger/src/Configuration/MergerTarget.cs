/*
 * Enumerations choosing where a merge writes and how existing data is cleared or copied.
 */
using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.Configuration;

public enum MergerTarget
{
    NewProject,
    ExistingProject
}

public enum MergerEfficiency
{
    ClearExistingProject = 0,
    Default = 1,
    CopyDuplicatedDataOnly = 1 << 1,
    
    AutomaticMerge = Default | CopyDuplicatedDataOnly
    
}
