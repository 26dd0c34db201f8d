/*
 * Error body of a token request; CheckCredentials parses it when the token endpoint answers with a
 * non-success status, then returns false.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class TokenErrorResponse
    {
        public string ErrorCode { get; set; }
        public string ErrorSummary { get; set; }
        public string ErrorLink { get; set; }
        public string ErrorId { get; set; }
        public List<string> ErrorCauses { get; set; }
    }
}
