/*
 * A mutable value type for one template column, giving its view, its bound field, its caption, its
 * data type and an optional value list with its provider.
 */
using System;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Templates.Models
{
    public struct TemplateColumnSetting
    {
        public string TemplateViewName;

        public bool IsDetailView => TemplateViewName?.StartsWith("detail_") ?? false;

        public ColumnReference Field;

        public string Caption;

        public NamedDataTypeMapping DataType;

        public string ValueListName;
        public TemplateColumnValueProvider ValueProvider;
    }
}
