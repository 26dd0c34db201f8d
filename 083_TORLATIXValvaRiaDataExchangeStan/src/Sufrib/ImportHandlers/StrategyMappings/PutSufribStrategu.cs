/*
 * Builds a new node record from one fixed-width node line and appends it to the model's node list.
 * The measurement, observation and manhole strategies all attach their records to the last node.
 * So each node line opens a group that the following lines fill until the next node line arrives.
 * For the same reason, the node's child lists are created here, empty.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers.StrategyMappings
{
    internal class PutSufribStrategu : ISufribStrategy
    {
        private string _line;

        public PutSufribStrategu(string line)
        {
            Line = line;
        }

        public string Line { get => _line; set => _line = value; }

        /// <summary>
        /// Fields start at index 5 here, one column earlier than in the other record types. Each
        /// next field begins one column after the previous one ends, for example 5 + 30 + 1 = 36
        /// for NodeCoordinateXy and 36 + 19 + 1 = 56 for StreetName.
        /// </summary>
        public void Map(GroupSufrib model)
        {
            // The three lists are created before any field is parsed, so that MputStrategy,
            // PutWarrStrategy and the Dca and Dcg strategies can add to them directly. The start
            // time is read over 5 characters with the HH:mm format. The shaft, cover and Z values
            // become decimals through ToDecimal.
            var put = new PutSufrib
            {
                Manholes = new List<ManholeSufrib>(),
                NodeObservations = new List<WaarSufrib>(),
                Inclinations = new List<MputSufrib>(),
                NodeName = Line.SubstringSafe(5, 30),
                NodeCoordinateXy = Line.SubstringSafe(36, 19),
                StreetName = Line.SubstringSafe(56, 30),
                Situation = Line.SubstringSafe(87, 2),
                Location = Line.SubstringSafe(90, 30),
                Zone = Line.SubstringSafe(121, 30),
                LocationDetails = Line.SubstringSafe(152, 30),
                NodeType = Line.SubstringSafe(183, 2),
                DrawingNumber = Line.SubstringSafe(186, 30),
                VerticalRef = Line.SubstringSafe(217, 1),
                AxialRef = Line.SubstringSafe(219, 1),
                InspectionDate = Line.SubstringSafe(221, 10).ToDateTimeSafeSql("yyyy-MM-dd"),
                InspectionStartTime = Line.SubstringSafe(232, 5).ToDateTimeSafeSql("HH:mm"),
                TapeLocation = Line.SubstringSafe(238, 1),
                MediaLocation = Line.SubstringSafe(240, 1),
                VideoLocation = Line.SubstringSafe(242, 1),
                MediaNumber = Line.SubstringSafe(244, 15),
                VideoNumber = Line.SubstringSafe(260, 15),
                ShaftShape = Line.SubstringSafe(276, 1),
                ShaftDia = Line.SubstringSafe(278, 4).ToDecimal(),
                ShaftWidth = Line.SubstringSafe(283, 4).ToDecimal(),
                ChamberMaterial = Line.SubstringSafe(288, 2),
                ShaftHeigth = Line.SubstringSafe(291, 4).ToDecimal(),
                Use = Line.SubstringSafe(296, 1),
                Strategic = Line.SubstringSafe(298, 30),
                Cleaned = Line.SubstringSafe(329, 1),
                ConstructionDate = Line.SubstringSafe(331, 9).ToDateTimeSafeSql("yyyy"),
                CoverShape = Line.SubstringSafe(341, 1),
                CoverMaterial = Line.SubstringSafe(343, 2),
                CoverLength = Line.SubstringSafe(346, 4).ToDecimal(),
                CoverWidth = Line.SubstringSafe(351, 4).ToDecimal(),
                AccessAid = Line.SubstringSafe(356, 1),
                Access = Line.SubstringSafe(358, 1),
                Weather = Line.SubstringSafe(360, 1),
                Temperature = Line.SubstringSafe(362, 4),
                WaterDrainage = Line.SubstringSafe(367, 1),
                Atmosphere = Line.SubstringSafe(369, 1),
                Comment = Line.SubstringSafe(371, 120),
                NodeCoordinateZ = Line.SubstringSafe(492, 6).ToDecimal()
            };
            // Appending makes this the last node, so every later dependent line attaches here
            // until another node line is mapped.
            model.Nodes.Add(put);
        }
    }
}
