/*
 * Names the base response whose Value is a string-to-string dictionary.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CityworksAuthenticationResponse : CityworksBaseResponse<Dictionary<string, string>>
    {
    }
}
