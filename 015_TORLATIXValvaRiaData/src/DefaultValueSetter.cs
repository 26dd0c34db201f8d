/*
 * Applies a template's default values to a newly created entity object. SetDetaultTemplateValues
 * picks the template scope whose ObjectName equals the entity's runtime type name and passes each
 * of its items to TrySetValue. TrySetValue skips reference properties and treats values starting
 * with "=" as formulas. It sets string columns directly and converts other values with a
 * TypeConverter from an invariant string, falling back to Convert.ChangeType on the EF property
 * type when a cast fails. Column types are cached in static fields shared by all calls, and the
 * cache is rebuilt whenever the template identifier changes.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

namespace TORLATIX.ValvaRia.Data
{
    public class DefaultValueSetter
    {
        /// <summary>
        /// Column types keyed by "ObjectName.PropertyName". It stays null until TrySetValue first
        /// runs its identifier check, so GetColumnType must only be reached from TrySetValue.
        /// </summary>
        private static Dictionary<string, Type> _defaultValuesTypes;
        /// <summary>
        /// Identifier of the template whose column types are currently cached; only the first
        /// assigned catalog's identifier is compared.
        /// </summary>
        private static Guid _templateId;

        public static void SetDetaultTemplateValues(EntityObject newInstance, WCTemplate template)
        {
            // A null template makes the whole expression null, so nothing is set. When several
            // scopes share the type name, the first one wins.
            var defaultValueScope = template?.DefaultValues.Scopes.FirstOrDefault(x => x.ObjectName == newInstance.GetType().Name);
            if (defaultValueScope is null)
            {
                return;
            }
            var log = Logger.Get<DefaultValueSetter>(VXComponent.DataLayer);
            // The view is passed as null, so each TrySetValue call looks up the view named by its
            // own item. Assigning the parameter there does not change this local variable.
            TemplateView valuesView = null;
            foreach (var item in defaultValueScope.Items)
            {
                TrySetValue(newInstance, item, template, valuesView, log, newInstance.GetType());
            }
        }
        public static void TrySetValue(EntityObject newInstance, TemplateDefaultValueItem item, WCTemplate template, TemplateView valuesView, ILogger logger, Type createdType)
        {
            // Requires at least one assigned catalog. This check sits outside the try block, so a
            // failure here reaches the caller instead of being logged.
            if (_templateId != template.AssignedCatalogs[0].TemplateIdentifier)
            {
                _templateId = template.AssignedCatalogs[0].TemplateIdentifier;
                _defaultValuesTypes = new Dictionary<string, Type>();
            }

            try
            {
                // no default for references
                if (item.BoundProperty.RefersTo is not null)
                {
                    return;
                }

                // The view is matched by the item's View name; if none matches, GetColumnType
                // treats the column as a string.
                if (valuesView is null)
                {
                    // Load the underlying type of the column to parse into
                    valuesView = template.Views.FirstOrDefault(view => view.Name == item.View);
                }

                // The type is resolved and cached even when the value turns out to be a formula.
                Type columnType = GetColumnType(item, valuesView);

                // The prefix is checked on the untrimmed value, but the switch trims and
                // uppercases it. For example "=today() " matches "=TODAY()", while " =TODAY()"
                // does not start with "=" and is handled as a plain value.
                if (item.Value.StartsWith("="))
                {
                    switch(item.Value.Trim().ToUpperInvariant())
                    {
                        // The property is left unchanged.
                        case "=FIRST()":
                            break;
                        case "=TODAY()":
                            // Stores local date and time, not just the date.
                            newInstance.SetValue(item.BoundProperty.PropertyName, DateTime.Now);
                            break;
                        default:
                            // Set value "as is", it will be user for rendering
                            newInstance.SetValue(item.BoundProperty.PropertyName, item.Value);
                            break;
                    }
                }
                else if (columnType == typeof(string))
                {
                    // if it is a string column, we can try to set the value directly
                    // no need parsing no nothing else
                    newInstance.SetValue(item.BoundProperty.PropertyName, item.Value);
                }
                else
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(columnType);
                    // Example: "12,5" becomes "12.5" and is then parsed as 12.5 under the
                    // invariant culture. The replacement is written back to the template item, so
                    // it persists in the template.
                    if (converter is BaseNumberConverter)
                    {
                        // Some complexity is needed here, decimal points ('.') are accurate, however the invariant culture can be different in some countries.
                        // solution: replace ',' with '.'
                        item.Value = item.Value.Replace(',', '.');
                    }

                    // Every "1" and "0" character is replaced, and the result is also written back
                    // to the item.
                    if (converter is BooleanConverter)
                    {
                        // incompatible boolean with SQLsever
                        item.Value = item.Value.Replace("1", "True").Replace("0", "False");
                    }

                    // ConvertFromInvariantString returns an object of the converter's type.
                    // SetValue may then raise InvalidCastException if the EF property has a
                    // different type, which the handler below deals with.
                    newInstance.SetValue(item.BoundProperty.PropertyName, converter.ConvertFromInvariantString(item.Value));
                }
            }
            catch (Exception f) when (f is FormatException || f.InnerException is FormatException)
            {
                // Template error. Datatype unparsable from string
                logger.Exception(f, $"Error during parsing default value from Template: \"{template.Name}\" for column: \"{item.BoundProperty.PropertyName}\"");
            }
            catch (InvalidCastException i)
            {
                // Fall back to converting into the EF property type
                logger.Exception(i, $"Error while casting, discrepancy between Template type and EF model type for column: {item.BoundProperty.PropertyName}\n Template: {template.Name}");
                // Retries using the entity's own property type instead of the template column
                // type.
                try
                {
                    // If the property does not exist, GetProperty returns null and the resulting
                    // exception is logged by the inner catch.
                    var underlyingType = createdType.GetProperty(item.BoundProperty.PropertyName).PropertyType;
                    // Example: int? becomes int, because Convert.ChangeType cannot target a
                    // Nullable type.
                    var underlyingTypeWithoutNullable = Nullable.GetUnderlyingType(underlyingType) ?? underlyingType;
                    // Uses the raw item text without the comma or boolean rewriting, unless an
                    // earlier step already changed item.Value.
                    object parsedValue = Convert.ChangeType(item.Value, underlyingTypeWithoutNullable, CultureInfo.InvariantCulture);
                    newInstance.SetValue(item.BoundProperty.PropertyName, parsedValue);
                }
                catch (Exception c)
                {
                    // Logged only; the property keeps whatever value it had.
                    logger.Exception(c, $"Error while converting default value into EF model type for column: {item.BoundProperty.PropertyName}\n Template: {template.Name}");
                }
            }
            catch (Exception e)
            {
                // Unhandlable errors
                logger.Exception(e, $"An unhandled error occured while defaulting value from Template: \"{template.Name}\" for column: \"{item.BoundProperty.PropertyName}\"");
            }
        }

        /// <summary>
        /// Gets the c# type of specified EF column and object, caches the result
        /// </summary>
        /// <param name="item"></param>
        /// <param name="view"></param>
        /// <returns></returns>
        private static Type GetColumnType(TemplateDefaultValueItem item, TemplateView view)
        {
            // Example key: "SECTION.OBJ_Shape". Because the key ignores the view, the first view
            // used for a property decides its cached type.
            var key = $"{item.BoundProperty.ObjectName}.{item.BoundProperty.PropertyName}";
            if (!_defaultValuesTypes.TryGetValue(key, out Type columnType))
            {
                // No view means there is no type information, so the value is treated as text and
                // set as is.
                if (view == null)
                {
                    columnType = typeof(string);
                }
                else
                {
                    // Load the underlying type of the column to parse into
                    columnType = view.Columns.FirstOrDefault(col => col.BoundProperty.PropertyName == item.BoundProperty.PropertyName)?.DataType.ToSystemType() ?? TemplateColumnDataType.Text.ToSystemType();
                }

                // Text's system type is used when the view has no column bound to the property.
                _defaultValuesTypes.Add(key, columnType);
            }

            return columnType;
        }
    }
}
