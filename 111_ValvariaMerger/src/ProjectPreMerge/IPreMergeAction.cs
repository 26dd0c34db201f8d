using Valvaria.Merger.Configuration;

namespace Valvaria.Merger.ProjectPreMerge;

/// <summary>
/// A step run after validation and before the data is merged (MergerOptions.PreMergeActions).
/// </summary>
public interface IPreMergeAction
{
    void PerformAction(MergerConfiguration configuration);
}
