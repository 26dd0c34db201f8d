/*
 * Supplies SQL Server type names: datetime2 with three fractional-second digits, and nvarchar(max)
 * text.
 */
namespace Valvaria.Project.EntityFrameworkModel.UserDb
{
    public class SqlServerTypeProvider : IDbTypeProvider
    {
        public string DateTimeTypeName => "datetime2(3)";

        public string MaxLengthTextTypeName => "nvarchar(max)";
    }
}
