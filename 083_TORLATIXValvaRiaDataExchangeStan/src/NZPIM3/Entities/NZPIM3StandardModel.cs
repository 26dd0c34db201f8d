/*
 * Carries one export's inspections, of the type T, and their observations as two separate lists,
 * both of which start empty rather than null.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Entities
{
    public class NZPIM3StandardModel<T>
    {
        public List<T> Inspections { get; set; } = new List<T>();
        public List<Observation> Observations { get; set; } = new List<Observation>();
    }
}
