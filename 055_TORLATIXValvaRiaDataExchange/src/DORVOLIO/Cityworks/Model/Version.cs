/*
 * A response type whose payload is a string, built on CityworksBaseResponse<string>.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    class Version : CityworksBaseResponse<string> { }
}
