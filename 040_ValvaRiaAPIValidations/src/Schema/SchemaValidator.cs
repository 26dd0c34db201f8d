/*
 * Checks XML data against a set of schemas built up one stream at a time. TryAddSchema adds and
 * compiles each schema into a shared XmlSchemaSet, so every schema must be added before Validate
 * is called. Validate reads the data through that set and turns each validation event into a
 * numbered error or warning entry. Conditions registered with IgnoreFailure move matching events
 * into a separate list of ignored failures instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Validations.Schema
{
    /// <summary>
    /// Validates XML data against the XML schemas added to it, see <see cref="MeltaVo.NewSchemaValidator{T}"/>.
    /// </summary>
    public class SchemaValidator
    {
        /// <summary>
        /// Holds every schema added so far; Validate reads against all of them together.
        /// </summary>
        private readonly XmlSchemaSet _schemas = new XmlSchemaSet();
        private readonly List<Func<XmlReader, bool>> _ignoreFailures = new List<Func<XmlReader, bool>>();
        /// <summary>
        /// Name of the file the last added schema came from, or null for any other stream; later
        /// results are labelled with it.
        /// </summary>
        private string _schemaSource;

        /// <summary>
        /// Adds a schema; fails with the schema's errors when it is not a readable XML schema.
        /// </summary>
        public APICallResult<SchemaValidationResult> TryAddSchema(Stream schemaStream)
        {
            if (!SchemaHelper.IsSchemaStreamSupported(schemaStream, out var checkResult))
            {
                // When the check gives no result the list is empty, and the message ends right
                // after the fixed text.
                var errors = checkResult?.Errors.Select(t => $"({t.LineNumber},{t.LinePosition}) {t.Message}") ?? Enumerable.Empty<string>();
                return new APICallResult<SchemaValidationResult>(false, "Not a supported XML schema " + string.Join("; ", errors), checkResult);
            }

            // Each successful check overwrites this, so with several schemas only the last one's
            // name is kept.
            _schemaSource = (schemaStream as FileStream)?.Name;
            var result = new SchemaValidationResult(_schemaSource);
            try
            {
                // Rewinds the stream so XmlSchema.Read starts at the beginning, whatever position
                // the check left it at.
                schemaStream.Position = 0;
                var schema = XmlSchema.Read(schemaStream, (sender, e) => Add(result, e, _schemaSource));
                _schemas.Add(schema);
                // Compiling the whole set can raise errors that involve schemas added earlier; the
                // catch below reports them as this call's failure.
                _schemas.Compile();
            }
            catch (Exception ex) when (ex is XmlException || ex is XmlSchemaException)
            {
                return new APICallResult<SchemaValidationResult>(false, ex, ex.Message);
            }
            // Problems reported through the callback do not throw, so they are checked here and
            // turned into a failed call.
            if (result.HasErrors)
                return new APICallResult<SchemaValidationResult>(false, string.Join("; ", result.Errors.Select(t => t.Message)), result);
            return new APICallResult<SchemaValidationResult>(true, result);
        }

        /// <summary>
        /// Failures at a reader position that matches the condition go to the ignored failures.
        /// </summary>
        public void IgnoreFailure(Func<XmlReader, bool> condition)
        {
            _ignoreFailures.Add(condition);
        }

        /// <summary>
        /// Reads the data through the schemas; every error and warning is listed in the result
        /// with its line, position and source.
        /// </summary>
        public APICallResult<SchemaValidationResult> Validate(Stream dataStream, string source)
        {
            var result = new SchemaValidationResult(_schemaSource, source);
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, Schemas = _schemas };
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            // Each condition gets the reader at its current position; a match records the event as
            // info, whatever its severity.
            settings.ValidationEventHandler += (sender, e) =>
            {
                if (sender is XmlReader reader && _ignoreFailures.Any(t => t(reader)))
                {
                    var ex = e.Exception;
                    result.IgnoredFailures.Add(SchemaValidationResultEntry.NewInfo(NextId(result), ex?.LineNumber ?? 0, ex?.LinePosition ?? 0, e.Message, source));
                    return;
                }
                Add(result, e, source);
            };

            try
            {
                using (var reader = XmlReader.Create(dataStream, settings))
                {
                    // The loop only drives the reader to the end; all findings arrive through the
                    // handler above.
                    while (reader.Read())
                    {
                    }
                }
            }
            catch (XmlException ex)
            {
                // Malformed XML stops reading at this point, so later errors in the data are not
                // reported.
                result.Errors.Add(SchemaValidationResultEntry.NewError(NextId(result), ex.LineNumber, ex.LinePosition, ex.Message, source));
            }
            // Succeeds even when errors were found; callers must inspect the result's lists.
            return new APICallResult<SchemaValidationResult>(true, result);
        }

        private static void Add(SchemaValidationResult result, ValidationEventArgs e, string source)
        {
            var ex = e.Exception;
            if (e.Severity == XmlSeverityType.Warning)
                result.Warnings.Add(SchemaValidationResultEntry.NewWarning(NextId(result), ex?.LineNumber ?? 0, ex?.LinePosition ?? 0, e.Message, source));
            else
                result.Errors.Add(SchemaValidationResultEntry.NewError(NextId(result), ex?.LineNumber ?? 0, ex?.LinePosition ?? 0, e.Message, source));
        }

        private static int NextId(SchemaValidationResult result)
        {
            // Numbers entries across all three lists in the order they were added, e.g. with 2
            // errors, 1 warning and no ignored failures the next id is 4.
            return result.Errors.Count + result.Warnings.Count + result.IgnoredFailures.Count + 1;
        }
    }
}
