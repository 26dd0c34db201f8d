/*
 * Collects validation messages; the result is valid exactly when no message exists.
 */
using System.Collections.Generic;

namespace ValvaRia.Validation.DataEntry.BRAREZA
{
    public class ValidationResult
    {
        public bool IsValid => Messages.Count == 0;

        public List<string> Messages { get; } = new List<string>();
    }
}
