/*
 * Response envelope with a numeric Status, a Message and CityworksMessage lists. The token
 * provider reads it with its TokenValue payload and accepts only Status 0.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CityworksImportResponse<T>
    {
        public int Status { get; set; }
        public string Message { get; set; }
        public List<CityworksMessage> ErrorMessages { get; set; }
        public List<CityworksMessage> WarningMessages { get; set; }
        public List<CityworksMessage> SuccessMessages { get; set; }
        public T Value { get; set; }
    }
}
