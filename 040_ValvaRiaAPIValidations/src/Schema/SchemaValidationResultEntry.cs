/*
 * Describes one validation finding with an Id, position, message and optional source; the three
 * factories set IsError and IsWarning so that at most one is true, and neither set marks an
 * informational entry.
 */
namespace ValvaRia.API.Validations.Schema
{
    public class SchemaValidationResultEntry
    {
        /// <summary>
        /// Shared builder for the factories; it passes the flags through unchecked, so only the
        /// public factories keep the one-flag rule.
        /// </summary>
        private static SchemaValidationResultEntry New(bool isError, bool isWarning, int id, int lineNumber, int linePosition, string message, string source = null)
        {
            return new SchemaValidationResultEntry()
            {
                Id = id,
                LineNumber = lineNumber,
                LinePosition = linePosition,
                Message = message,
                Source = source,
                IsError = isError,
                IsWarning = isWarning
            };
        }

        public static SchemaValidationResultEntry NewError(int id, int lineNumber, int linePosition, string message, string source = null)
        {
            return New(true, false, id, lineNumber, linePosition, message, source);
        }

        public static SchemaValidationResultEntry NewWarning(int id, int lineNumber, int linePosition, string message, string source = null)
        {
            return New(false, true, id, lineNumber, linePosition, message, source);
        }

        public static SchemaValidationResultEntry NewInfo(int id, int lineNumber, int linePosition, string message, string source = null)
        {
            return New(false, false, id, lineNumber, linePosition, message, source);
        }

        /// <summary>
        /// Private, so instances come from the factories, although every property stays publicly
        /// settable afterwards, including both flags.
        /// </summary>
        private SchemaValidationResultEntry()
        {
        }

        public string Source { get; set; }

        public int Id { get; set; }

        public bool IsError { get; set; }

        public bool IsWarning { get; set; }

        public int LineNumber { get; set; }

        public int LinePosition { get; set; }

        public string Message { get; set; }
    }
}
