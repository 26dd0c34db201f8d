using Valvaria.Merger.Configuration;

namespace Valvaria.Merger.ProjectPreValidate;

/// <summary>
/// A step run on the projects before they are validated (MergerOptions.PreValidationActions).
/// </summary>
public interface IPreValidateAction
{
    void PerformAction(MergerConfiguration configuration);
}
