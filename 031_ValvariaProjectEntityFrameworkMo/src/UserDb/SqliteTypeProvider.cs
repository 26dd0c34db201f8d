/*
 * Supplies SQLite type names: plain datetime for dates and nvarchar for long text.
 */
namespace Valvaria.Project.EntityFrameworkModel.UserDb
{
    public class SqliteTypeProvider : IDbTypeProvider
    {
        public string DateTimeTypeName => "datetime";

        public string MaxLengthTextTypeName => "nvarchar";
    }
}
