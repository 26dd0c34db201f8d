/*
 * Parses one fixed-width measurement line into an MputSufrib and appends it to the inclinations of
 * the most recently added node in the model. A node's line must therefore be mapped before the
 * measurement lines that belong to it, because the record is placed by line order alone.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers.StrategyMappings
{
    internal class MputStrategy : ISufribStrategy
    {
        private string _line;

        public MputStrategy(string line)
        {
            Line = line;
        }

        /// <summary>
        /// Map reads Line when it runs, so setting Line after construction changes what gets
        /// parsed.
        /// </summary>
        public string Line { get => _line; set => _line = value; }

        public void Map(GroupSufrib model)
        {
            // The last node is taken as the owner, so the inclination attaches to whichever node
            // line came most recently.
            var node = model.Nodes.LastOrDefault();
            // A measurement line that arrives before any node cannot be placed, and it raises
            // IndexOutOfRangeException instead of being dropped.
            if (node == null)
            {
                throw new IndexOutOfRangeException();
            }

            // Position and Measurement go through ToDecimal, and the date and start-time fields go
            // through ToDateTimeSafeSql with the format given. The remaining fields stay as text.
            var inclination = new MputSufrib
            {
                Position = Line.SubstringSafe(6, 8).ToDecimal(),
                Reference = Line.SubstringSafe(15, 1),
                SectionName = Line.SubstringSafe(17, 30),
                Circumference1 = Line.SubstringSafe(48, 2),
                Circumference2 = Line.SubstringSafe(51, 2),
                Altitude = Line.SubstringSafe(54, 6),
                Width = Line.SubstringSafe(61, 6),
                RadialDistance = Line.SubstringSafe(68, 5),
                InspectionDate = Line.SubstringSafe(74, 10).ToDateTimeSafeSql("yyyy-MM-dd"),
                InspectionStartTime = Line.SubstringSafe(85, 11).ToDateTimeSafeSql("HH:mm:ss"),
                MeasurementType = Line.SubstringSafe(97, 1),
                MeasurementUnit = Line.SubstringSafe(99, 1),
                Measurement = Line.SubstringSafe(101, 10).ToDecimal(),
                PowerMultiplier = Line.SubstringSafe(112, 3),
                Comments1 = Line.SubstringSafe(116, 30),
                Comments2 = Line.SubstringSafe(147, 30),
                Comments3 = Line.SubstringSafe(178, 30),
                Comments4 = Line.SubstringSafe(209, 30),
                Comments5 = Line.SubstringSafe(240, 30)
            };

            node.Inclinations.Add(inclination);
        }
    }
}
