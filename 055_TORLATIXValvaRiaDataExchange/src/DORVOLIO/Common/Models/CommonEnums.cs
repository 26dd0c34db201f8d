namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models
{
    public class CommonEnums
    {
        /// <summary>
        /// ConnectionError is negative while the other failures are positive.
        /// </summary>
        public enum StatusCodes
        {
            ConnectionError = -1,
            Ok = 0,
            // the name the GIS token check gives the same result
            Success = Ok,
            // the name the Cityworks sign-in check gives it
            OK = Ok,
            Error = 1,
            Unauthorized = 2,
            InvalidCredentials = 3,
            // the server address does not answer as the service
            ServerAddressError = 4,
            // the GIS sign-in check's start value, until a check succeeds
            ErrorInternalError = Error,
        }
    }
}
