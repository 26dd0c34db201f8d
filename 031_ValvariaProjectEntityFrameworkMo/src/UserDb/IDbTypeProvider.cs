/*
 * Supplies store-specific column type names for dates and unbounded text.
 */
namespace Valvaria.Project.EntityFrameworkModel.UserDb
{
    public interface IDbTypeProvider
    {
        public string DateTimeTypeName { get; }
        public string MaxLengthTextTypeName { get; }
    }
}
