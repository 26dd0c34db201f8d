/*
 * Generic Cityworks response envelope: a status, lists of error, warning and success messages, and
 * a typed Value payload. CityworksAuthenticationResponse fixes T to a string dictionary.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CityworksBaseResponse<T>
    {
        public CommonEnums.StatusCodes Status { get; set; }
        public List<CitiworksBaseResponseMessage> ErrorMessages { get; set; }
        public List<CitiworksBaseResponseMessage> WarningMessages { get; set; }
        public List<CitiworksBaseResponseMessage> SuccessMessages { get; set; }
        public T Value { get; set; }
    }
}
