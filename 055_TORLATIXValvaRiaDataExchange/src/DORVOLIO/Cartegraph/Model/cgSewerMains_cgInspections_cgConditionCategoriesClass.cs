namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// Condition category of a sewer main inspection: the same record as the storm pipe one, under the sewer class's name.
    /// </summary>
    public class cgSewerMains_cgInspections_cgConditionCategoriesClass : cgStormPipes_cgInspections_cgConditionCategoriesClass
    {
    }
}
