/*
 * Carries one column's name, nullability and data type from `EntityBuilder` to
 * `DbModelBuilder.Build`, which adds each one to the table model.
 */
namespace Valvaria.Project.Database.ModelBuilder
{
    internal class ColumnDto
    {
        public ColumnDto(string name, bool isNullable, ColumnDataType dateType)
        {
            Name = name;
            IsNullable = isNullable;
            DateType = dateType;
        }

        public string Name { get; }
        public bool IsNullable { get; }
        public ColumnDataType DateType { get; }
    }
}
