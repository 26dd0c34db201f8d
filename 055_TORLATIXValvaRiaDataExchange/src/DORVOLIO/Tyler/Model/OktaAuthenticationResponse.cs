/*
 * Groups a status code with either the error body or the success body of a token request.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class OktaAuthenticationResponse
    {
        public TylerEnums.StatusCodes Status { get; set; }

        public TokenErrorResponse TokenErrorResponse { get; set; }

        public TokenResponse TokenResponse { get; set; }
    }
}
