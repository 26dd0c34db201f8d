/*
 * Declares an empty class with no members, which carries no data of its own.
 */
namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Entities
{
    public class BaseAccessDataExchangeModel
    {
    }
}
