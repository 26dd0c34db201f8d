/*
 * Turns one fixed-width header line into an AlgeSufrib record and stores it as the model's header
 * information.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers.StrategyMappings
{
    internal class AlgeSufribStrategy : ISufribStrategy
    {
        private string _line;

        public AlgeSufribStrategy(string line)
        {
            Line = line;
        }

        public string Line { get => _line; set => _line = value; }

        public void Map (GroupSufrib model)
        {
            // Each field starts one column after the previous one ends. For example, Norm takes 15
            // characters from index 6, so ClientName starts at 6 + 15 + 1 = 22. Every field stays
            // text, with no numeric or date conversion.
            var header = new AlgeSufrib {
                Norm = Line.SubstringSafe(6, 15),
                ClientName = Line.SubstringSafe(22, 30),
                City = Line.SubstringSafe(53, 30),
                OriginalCodingSystem = Line.SubstringSafe(84, 15),
                InspectionMethod = Line.SubstringSafe(100, 1),
                ContractorName = Line.SubstringSafe(102, 60),
                ProjectRef2 = Line.SubstringSafe(163, 15),
                ProjectRef1 = Line.SubstringSafe(179, 15),
                ReasonOfInspection = Line.SubstringSafe(195, 1),
                Comment = Line.SubstringSafe(197, 60),
                RmbFilePath = Line.SubstringSafe(258, 64)
            };
            // This assigns rather than appends, so a later header line replaces an earlier one.
            model.HeaderInformation = header;
        }
    }
}
