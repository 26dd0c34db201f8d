/*
 * Declares a strategy that maps a GroupSufrib model. It is visible only inside its own assembly.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers.StrategyMappings
{
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
    using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;

    internal interface ISufribStrategy
    {
        void Map(GroupSufrib model);
    }
}
