/*
 * Three label types share one abstract base that holds a field name, label text and description.
 * PACP keeps PacpCustomLabel and LacpCustomLabel instances in separate lists.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    public class PacpCustomLabel : BrarezaCustomLabel
    {
    }

    public class LacpCustomLabel : BrarezaCustomLabel
    {

    }

    public class MacpCustomLabel: BrarezaCustomLabel
    {

    }

    /// <summary>
    /// The base is abstract, so only the subclasses can be created.
    /// </summary>
    public abstract class BrarezaCustomLabel
    {
        [PacpName("Field_Name")]
        public string FieldName { get; set; }

        [PacpName("Label")]
        public string Label { get; set; }

        [PacpName("Description")]
        public string Description { get; set; }
    }
}
