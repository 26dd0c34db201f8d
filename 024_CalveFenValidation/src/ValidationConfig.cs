/*
 * Empty base class; ValidationExecutionContext.Validate accepts only configurations derived from
 * it.
 */
namespace CalveFen.Validation
{
    public class ValidationConfig
    {
    }
}
