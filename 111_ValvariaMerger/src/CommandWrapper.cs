/*
 * Holds an SQL text together with an optional map of parameter names to values; the map stays null
 * when the caller passes none.
 */
namespace Valvaria.Merger
{
    public class CommandWrapper
    {
        public string Sql { get; set; }
        public IDictionary<string, object> Parameters { get; set; }

        public CommandWrapper(string sql, IDictionary<string, object> parameters = null)
        {
            Sql = sql;
            Parameters = parameters;
        }
    }
}
