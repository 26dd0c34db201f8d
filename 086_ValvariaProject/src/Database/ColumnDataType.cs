/*
 * Column value kinds; `ModelBuilderHelpers` maps CLR types onto these.
 */
namespace Valvaria.Project.Database
{
    public enum ColumnDataType
    {
        String,
        DateTime,
        Bool,
        Integer,
        Guid,

        Binary,

        Decimal,
        Long,
    }
}
