/*
 * Tells whether an exchange event concerns importing or exporting data.
 */
namespace ValvaRia.DataExchange.App.Infrastracture.Events
{
    public enum ExchangeActionType
    {
        Import, Export
    }
}
