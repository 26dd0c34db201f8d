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
            Error = 1,
            Unauthorized = 2,
            InvalidCredentials = 3,
        }
    }
}
