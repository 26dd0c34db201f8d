/*
 * Turns a MiraculixEditorModel into a case-insensitive map from target keys to delegates, each of
 * which extracts a string from MiraculixObjectData. Build walks each field that has a catalog
 * field and derives the key from its template field or custom field. For each catalog column it
 * makes a delegate that reads a data value, returns a typed constant, or looks up an internal
 * list, with an optional substring function applied. Internal lists go into the shared
 * InternalList during Build and are read when the delegates run. GetTypesForObject separately
 * gathers reference column names for fields that link a user table to a meta table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure
{
    internal class MiraculixMappingDictionaryBuilder
    {
        public MiraculixMappingDictionaryBuilder()
        {
            InternalList = new MiraculixInternalListCollection();
        }

        public MiraculixInternalListCollection InternalList { get; set; }

        public Dictionary<string, Func<MiraculixObjectData, string>> Build(MiraculixEditorModel mappingConfiguration)
        {
            // Keys compare case-insensitively, so "PIPE.Len" and "pipe.LEN" count as the same key
            // for the duplicate check.
            var result = new Dictionary<string, Func<MiraculixObjectData, string>>(StringComparer.OrdinalIgnoreCase);
            Guid templateId = mappingConfiguration.TemplatePk;

            foreach (var field in mappingConfiguration.Fields)
            {
                if (field.CatalogField != null)
                {
                    foreach (var column in field.CatalogField.CatalogColumns)
                    {
                        Func<string, string> stringFunction = null;
                        if (column.Function != null)
                        {
                            stringFunction = CreateCustomFunction(column);
                        }
                        // The key comes from the field alone, so every column of one field gets
                        // the same key. A second column, or another field with the same target,
                        // reaches the duplicate throw below.
                        var dictionaryKey = CreateDictionaryKey(field);
                        if (result.ContainsKey(dictionaryKey))
                        {
                            throw new IncorrectMappingException($"Mapping contains errors. Field: {dictionaryKey} is mapped more than once! Please correct mapping. ");
                        }
                        result.Add(dictionaryKey, CreateFuncForColumn(column, stringFunction, templateId));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Key formats: a template field gives upper-cased TDIR_Key "." bound column (TDIR_Key
        /// "pipe" with column "Len" gives "PIPE.Len"). A custom field on a meta table gives a
        /// four-part key. Any other custom field gives reference column "." target column, or
        /// target table "." target column when there is no reference column name. A field with
        /// neither a template field nor a custom field throws.
        /// </summary>
        private static string CreateDictionaryKey(MappingField field)
        {
            if (field.TemplateField != null)
            {
                if (string.IsNullOrWhiteSpace(field.TemplateField.TDIR_Key) || string.IsNullOrWhiteSpace(field.TemplateField.COL_Bound_Column))
                {
                    throw new IncorrectMappingException($"Mapping contains errors. Template field is mapped inccorelty! Field (template field: {field.TemplateFieldDisplay}; catalog field: {field.CatalogFieldDisplay}).");
                }
                return $"{field.TemplateField.TDIR_Key.ToUpperInvariant()}.{field.TemplateField.COL_Bound_Column}";
            }
            else if (field.CustomField != null)
            {
                if (field.CustomField.TargetTable == null || string.IsNullOrWhiteSpace(field.CustomField.TargetTable.Name)
                || field.CustomField.TargetColumn == null || string.IsNullOrWhiteSpace(field.CustomField.TargetColumn.Name))
                {
                    throw new IncorrectMappingException($"Mapping contains errors. Custom field is mapped inccorelty! Field ({field.CatalogField.Caption}).");
                }

                // Tables whose Pk is in MetaTablesImportedInMiraculix are keyed with their
                // reference table and column as well, so the same target column can be mapped once
                // per reference.
                if (MiraculixEditorConstants.MetaTablesImportedInMiraculix.Contains(field.CustomField.TargetTable.Pk))
                {
                    return CreateKeyForMetaObject(field);
                }
                else
                {
                    return field.CustomField.ReferenceColumn != null && !string.IsNullOrWhiteSpace(field.CustomField.ReferenceColumn.Name) ?
                     $"{field.CustomField.ReferenceColumn.Name}.{field.CustomField.TargetColumn.Name}" :
                     $"{field.CustomField.TargetTable.Name}.{field.CustomField.TargetColumn.Name}";
                }
            }
            else
            {
                throw new IncorrectMappingException($"MappingField does not contains template nor custom  field! {field.CatalogFieldDisplay}");
            }
        }

        /// <summary>
        /// Builds "ReferenceTable.ReferenceColumn.TargetTable.TargetColumn". The reference table
        /// and column only have to be non-null; their names are not checked for blanks.
        /// </summary>
        private static string CreateKeyForMetaObject(MappingField field)
        {
            if (field.CustomField.TargetTable == null || string.IsNullOrWhiteSpace(field.CustomField.TargetTable.Name)
                        || field.CustomField.TargetColumn == null || string.IsNullOrWhiteSpace(field.CustomField.TargetColumn.Name)
                        || field.CustomField.ReferenceTable == null || field.CustomField.ReferenceColumn == null)
            {
                throw new IncorrectMappingException($"Mapping contains errors. Meta field is mapped incorrect! Field ({field.CatalogField.Caption}).");
            }
            var customField = field.CustomField;
            return $"{customField.ReferenceTable.Name}.{customField.ReferenceColumn.Name}.{customField.TargetTable.Name}.{customField.TargetColumn.Name}";
        }

        /// <summary>
        /// Looks only at direct children, not deeper levels. It returns the first child whose value
        /// under the column caption renders as a non-empty string, and otherwise returns false with
        /// a null result.
        /// </summary>
        private static bool TryGetAggregatedValue(MiraculixObjectData miraculixData, MappingElement column, out MiraculixObjectValue result)
        {
            foreach (var miraculixObjectData in miraculixData.Children)
            {
                if (miraculixObjectData.Values.TryGetValue(column.Caption, out var data))
                {
                    if (!string.IsNullOrEmpty(data?.ToString()))
                    {
                        result = data;
                        return true;
                    }
                }
            }
            result = null;
            return false;
        }

        /// <summary>
        /// Chooses the delegate by element type. Catalog fields and user-typed field names read
        /// data by caption, typed strings return a constant, and internal list fields do a list
        /// lookup. Any other type throws.
        /// </summary>
        private Func<MiraculixObjectData, string> CreateFuncForColumn(MappingElement column,
            Func<string, string> stringFunction, Guid templateId)
        {
            switch (column.ElementType)
            {
                case MappingElementType.CatalogField:
                case MappingElementType.FieldNameTypedInByUser:
                    var col = column;
                    // With no custom function the value passes through unchanged.
                    stringFunction = stringFunction ?? (text => text);
                    return data =>
                    {
                        // The node's own value wins even when it is null. The children are
                        // searched only when the caption is absent here.
                        if (!data.Values.TryGetValue(col.Caption, out var valueData))
                        {
                            // If no child has the value either, valueData is null and the identity
                            // function returns null.
                            TryGetAggregatedValue(data, col, out valueData);
                        }
                        return stringFunction(valueData?.ToString());
                    };
                case MappingElementType.StringTypedInByUser:
                    var mappElement = column;
                    // The data argument is ignored, and every call yields the same typed string,
                    // passed through the function when one exists.
                    return stringFunction == null
                        ? data => mappElement.StringTypedInByUser
                        : (Func<MiraculixObjectData, string>)(data => stringFunction(mappElement.StringTypedInByUser));
                case MappingElementType.InternalListField:
                    // Loads the list now, at build time, so the delegate below finds it when it
                    // runs. The column's function is not applied on this path.
                    InternalList.InitializeListByName(column.ValueListName, templateId);
                    return data => InternalList.GetInternalValue(data, column);
                default:
                    throw new NotImplementedException("MiraculixMappingDictionaryBuilder mapping type not implemented");
            }
        }

        /// <summary>
        /// Only Substring is supported, and it needs the parameters named exactly START_CHAR and
        /// LENGTH. Each value must be a boxed int, because "as int?" gives null for a string such
        /// as "3" or for a long, and that leads to the format exception.
        /// </summary>
        private Func<string, string> CreateCustomFunction(MappingElement column)
        {
            if (column.Function.FunctionType != MappingElementFunctionType.Substring)
            {
                throw new NotImplementedException("FunctionType was not implemented");
            }

            var startCharParameter = column.Function.FuctionParameters.FirstOrDefault(x => x.Name == "START_CHAR");
            var lenghtParameter = column.Function.FuctionParameters.FirstOrDefault(x => x.Name == "LENGTH");

            if (startCharParameter == null || lenghtParameter == null)
            {
                throw new MissingFunctionParameterException($"Function parameter was not provided. Column: {(!string.IsNullOrWhiteSpace(column.Catalog_Column_ID) ? column.Catalog_Column_ID : string.Empty)}");
            }
            var legth = lenghtParameter.Value as int?;
            var startChar = startCharParameter.Value as int?;
            if (!startChar.HasValue || !legth.HasValue)
            {
                throw new MissingFunctionParameterException($"Function parameter in wrong format!");
            }

            return (data) => data.SubstringSafe(startChar.Value, legth.Value);
        }

        /// <summary>
        /// Returns the distinct reference column names of fields whose custom field has all four
        /// table and column objects set, references userTable and targets metaTable. Fields missing
        /// a catalog field are left out.
        /// </summary>
        public List<string> GetTypesForObject(MiraculixEditorModel mappingConfiguration, Guid userTable, Guid metaTable)
        {
            return mappingConfiguration.Fields
                .Where(x => x.CatalogField != null)
                .Where(x => x.CustomField != null && x.CustomField.ReferenceTable != null && x.CustomField.TargetTable != null)
                .Where(x => x.CustomField.TargetColumn != null && x.CustomField.ReferenceColumn != null)
                .Where(x => x.CustomField.ReferenceTable.Pk.Equals(userTable))
                .Where(x => x.CustomField.TargetTable.Pk.Equals(metaTable))
                .Select(x => x.CustomField.ReferenceColumn.Name)
                .Distinct()
                .ToList();
        }
    }
}
