/*
 * Parses one fixed-width observation line, wraps it in a new ManholeSufrib as its DcaNodeEntry,
 * and adds that manhole to the last node in the model. The field layout is the same as in
 * PutWarrStrategy and PutWarrDcgStrategy; only the place where the record ends up differs. A node
 * line must be mapped first.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers.StrategyMappings
{
    internal class PutWarrDcaStrategy : ISufribStrategy
    {
        private string _line;

        public PutWarrDcaStrategy(string line)
        {
            Line = line;
        }

        #region Properties

        public string Line { get => _line; set => _line = value; }
        #endregion Properties

        public void Map(GroupSufrib model)
        {
            // The owning node is the last one added, so line order decides which node receives the
            // manhole.
            var node = model.Nodes.LastOrDefault();
            // With no node yet, the line fails with ArgumentOutOfRangeException, unlike the
            // IndexOutOfRangeException thrown by MputStrategy.
            if (node == null)
            {
                throw new ArgumentOutOfRangeException();
            }

            // A fresh manhole is created for every line, so a Dca entry and a Dcg entry never
            // share one ManholeSufrib object.
            var manhole = new ManholeSufrib();
            // ClockPosition1 and ClockPosition2 are two-character fields read through ToInteger,
            // and Position is six characters read through ToDecimal. Everything else stays text.
            var dcaNodeEntry = new WaarSufrib
            {
                Position = Line.SubstringSafe(6, 6).ToDecimal(),
                InspectionDir = Line.SubstringSafe(13, 1),
                ContinousDefect = Line.SubstringSafe(15, 1),
                ContinousDefectNumber = Line.SubstringSafe(17, 2),
                SectionName = Line.SubstringSafe(20, 30),
                OpCode = Line.SubstringSafe(51, 3),
                Char1 = Line.SubstringSafe(55, 5),
                Char2 = Line.SubstringSafe(61, 2),
                Quantification = Line.SubstringSafe(64, 15),
                Quantification2 = Line.SubstringSafe(80, 15),
                ClockPosition1 = Line.SubstringSafe(96, 2).ToInteger(),
                ClockPosition2 = Line.SubstringSafe(99, 2).ToInteger(),
                Joint = Line.SubstringSafe(102, 1),
                VideoPosition = Line.SubstringSafe(104, 11),
                PhotoFileName = Line.SubstringSafe(116, 20),
                Comments = Line.SubstringSafe(137, 120),
                MediaNumber = Line.SubstringSafe(258, 15),
                Char3 = Line.SubstringSafe(274, 1),
                Comments2 = Line.SubstringSafe(276, 30),
                Comments3 = Line.SubstringSafe(307, 30),
                Comments4 = Line.SubstringSafe(338, 30),
                Comments5 = Line.SubstringSafe(369, 30)
            };

            manhole.DcaNodeEntry = dcaNodeEntry;
            node.Manholes.Add(manhole);
        }
    }
}
