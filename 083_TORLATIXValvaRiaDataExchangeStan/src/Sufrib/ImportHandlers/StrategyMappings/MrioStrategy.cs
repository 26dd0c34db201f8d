/*
 * Parses one fixed-width measurement line into an MrioSufrib and appends it to the measurements of
 * the last section in the model. The column layout matches MputStrategy field for field. Only the
 * target differs: a section instead of a node. So a section must already exist when this line is
 * mapped.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers.StrategyMappings
{
    internal class MrioStrategy : ISufribStrategy
    {
        private string _line;

        public MrioStrategy(string line)
        {
            Line = line;
        }

        public string Line { get => _line; set => _line = value; }

        public void Map(GroupSufrib model)
        {
            // The last section is taken as the owner, so measurements attach to whichever section
            // came most recently in line order.
            var section = model.Sections.LastOrDefault();
            // With no section in the model, the line is rejected with IndexOutOfRangeException.
            if (section == null)
            {
                throw new IndexOutOfRangeException();
            }

            var measurement = new MrioSufrib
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

            // Measurements must already be non-null on the section, because this call adds to the
            // list without creating it.
            section.Measurements.Add(measurement);
        }
    }
}
