/*
 * Inspection filter choices, numbered from `All` (0) to `Complete` (4).
 */
namespace Valvaria.Project.Model
{
    public enum InspectionFiltering
    {
        All,
        MostRecent,
        MostRecentComplete,
        Custom,
        Complete
    }
}
