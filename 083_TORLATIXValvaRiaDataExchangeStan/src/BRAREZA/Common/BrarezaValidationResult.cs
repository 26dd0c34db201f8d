/*
 * Carries the outcome of a validation run: a validity flag, a source string and the list of
 * validation errors found.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common
{
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
    using EvteVik;

    public class BrarezaValidationResult
    {
        public bool Valid { get; set; }

        public string Source { get; set; }

        public List<EvteVik.ValidationError> ValidationErrors { get; set; }
    }
}
