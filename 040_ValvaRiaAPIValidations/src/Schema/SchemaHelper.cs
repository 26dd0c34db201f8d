/*
 * Checks whether a stream holds well-formed XML and, for schema streams, whether it looks like an
 * XML Schema whose first "element" declaration has a name. Both public checks go through
 * TryValidateStream, which rewinds the stream, reads the whole document, snapshots the root
 * element and the first later element passing an optional filter, and records XML parse errors in
 * the shared SchemaValidationResult. Each check then judges those snapshots and logs the outcome.
 */
using System;
using System.IO;
using System.Xml;
using ValvaRia.API.Shared.Logging;

namespace ValvaRia.API.Validations.Schema
{
    class SchemaHelper
    {
        private const string CLASS_NAME = "ValvaRia.API.Validations.Schema.SchemaHelper";

        private const string SCHEMA_ROOTELEMENT_NAME = "element";

        /// <summary>
        /// Returns false with a null validationResult for a null stream; otherwise validationResult
        /// is always created and holds an error entry only when parsing threw an XmlException.
        /// </summary>
        internal static bool IsDataStreamSupported(Stream dataStream, out SchemaValidationResult validationResult)
        {
            validationResult = null;
            var result = false;
            if (dataStream != null)
            {
                validationResult = new SchemaValidationResult();
                if (TryValidateStream(dataStream, null, validationResult, out var documentElementDefinition, out var _))
                {
                    // Success needs only a non-blank root local name; no filter is passed for data
                    // streams.
                    result = !string.IsNullOrWhiteSpace(documentElementDefinition.LocalName);
                    if (result)
                    {
                        APILogProvider.Instance.Info(CLASS_NAME, $"Data structure validation passed successfully. Schema detect: \"{documentElementDefinition.LocalName}\"");
                    }
                    else
                    {
                        APILogProvider.Instance.Warning(CLASS_NAME, $"Data structure validation ran without any issue but a valid schema, could not be found");
                    }
                }
            }
            return result;
        }

        internal static bool IsSchemaStreamSupported(Stream schemaStream, out SchemaValidationResult validationResult)
        {
            validationResult = null;
            var result = false;
            if (schemaStream != null)
            {
                validationResult = new SchemaValidationResult();
                // The filter tests the local name only, so the second snapshot is the first
                // non-root element named "element" in any namespace, e.g. xs:element under an
                // xs:schema root.
                if (TryValidateStream(schemaStream, t => t.LocalName == SCHEMA_ROOTELEMENT_NAME, validationResult, out var documentElementDefinition, out var firstElementDefinition))
                {
                    if (documentElementDefinition?.IsSchemaDefinition() == true)
                    {
                        // A missing name attribute gives null here, which the blank check below
                        // counts as failure.
                        var schemaName = firstElementDefinition?.GetAttributeValue("name");
                        result = !string.IsNullOrWhiteSpace(schemaName);
                        if (result)
                        {
                            APILogProvider.Instance.Info(CLASS_NAME, $"Schema structure validation passed successfully. Schema name detect: \"{schemaName}\"");
                        }
                        else
                        {
                            APILogProvider.Instance.Warning(CLASS_NAME, $"Schema structure validation ran without any issue but a valid schema name, could not be found");
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Both outs start null; the first element seen always becomes the root snapshot and is
        /// never tested against the filter, and with a null filter the second element in document
        /// order is taken. Returns true only when the reader gets through the whole document
        /// without throwing.
        /// </summary>
        private static bool TryValidateStream(Stream stream, Func<XmlReader, bool> elementPredicate, SchemaValidationResult validationResult, out ElementDefinition documentElementDefinition, out ElementDefinition firstElementDefinition)
        {
            documentElementDefinition = null;
            firstElementDefinition = null;
            if (stream == null) return false;
            // Position is read and reset before the try block, so a stream that cannot seek throws
            // to the caller instead of being recorded as a validation error.
            var streamPosition = stream.Position;
            stream.Position = 0;
            XmlReader reader = null;
            try
            {
                using (reader = XmlReader.Create(stream))
                {
                    // Reading to the end means a well-formedness error anywhere in the document
                    // fails the check, not only one before the wanted elements.
                    while (reader.Read())
                    {
                        if (documentElementDefinition == null && reader.NodeType == XmlNodeType.Element)
                        {
                            documentElementDefinition = ElementDefinition.New(reader);
                        }
                        else if (firstElementDefinition == null && reader.NodeType == XmlNodeType.Element)
                        {
                            if (elementPredicate == null || elementPredicate(reader))
                            {
                                firstElementDefinition = ElementDefinition.New(reader);
                            }
                        }
                    }
                    reader.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Every exception is logged, but only an XmlException adds an entry, with Id -1
                // and the parser's line and position.
                APILogProvider.Instance.Exception(CLASS_NAME, ex);
                if (ex is XmlException xmlEx)
                {
                    validationResult.Errors.Add(SchemaValidationResultEntry.NewError(-1, xmlEx.LineNumber, xmlEx.LinePosition, xmlEx.Message));
                }
                if (reader != null)
                {
                    if (reader.ReadState != ReadState.Closed)
                    {
                        reader.Close();
                    }
                    reader.Dispose();
                }
            }
            // Reached only after an exception; puts the stream back where the caller left it.
            stream.Position = streamPosition;
            return false;
        }
    }
}
