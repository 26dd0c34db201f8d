/*
 * Turns one fixed-width section line of a Sufrib import into a RiooSufrib entity and appends it to
 * the group's Sections list. The constructor stores the raw line, and Map cuts each field by start
 * index and length, converting some fields to decimals or dates. Map must run for a section before
 * any observation line naming that section is mapped, because RiooWarrStrategy looks the section
 * up in the same list.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers.StrategyMappings
{
    /// <summary>
    /// Each instance handles a single input line, and Map reads only Line, so Line must be set
    /// before Map is called.
    /// </summary>
    class RiooSufribStrategy : ISufribStrategy
    {
        public string Line { get; set; }
        public RiooSufribStrategy(string line)
        {
            Line = line;
        }

        public void Map(GroupSufrib model)
        {
            // Both child lists start empty, so observation mapping can add to SectionObservations
            // without creating the list.
            var sec = new RiooSufrib
            {
                SectionObservations = new System.Collections.Generic.List<WaarSufrib>(),
                Measurements = new System.Collections.Generic.List<MrioSufrib>()
            };
            // Each field is followed by one separator column: SectionName covers indexes 6 to 35,
            // index 36 is skipped, and StartNodeRef begins at 37 (6 + 30 + 1).
            sec.SectionName = Line.SubstringSafe(6, 30);
            sec.StartNodeRef = Line.SubstringSafe(37, 30);
			sec.StartNodeCoordinate = Line.SubstringSafe(68, 19);
			sec.StartNode = Line.SubstringSafe(88, 30);
			sec.StartNodeCoordinateXy = Line.SubstringSafe(119, 19);
			sec.EndNode = Line.SubstringSafe(139, 30);
			sec.EndNodeCoordinateXy = Line.SubstringSafe(170, 19);
			sec.AxialStartLateral = Line.SubstringSafe(190, 6);
			sec.CircumferenceOfLateral = Line.SubstringSafe(197, 2);
			sec.StartStreet = Line.SubstringSafe(200, 30);
			sec.InspectionDir = Line.SubstringSafe(231, 1);
			sec.Situation = Line.SubstringSafe(233, 2);
			sec.Location = Line.SubstringSafe(236, 30);
			sec.Zone = Line.SubstringSafe(267, 30);
			sec.LocationDetails = Line.SubstringSafe(298, 1);
			sec.DrawingNumber = Line.SubstringSafe(300, 30);
			sec.AxialRef = Line.SubstringSafe(331, 1);
			// Dates and times are parsed with fixed formats; "HH:mm" is the 24-hour hour pattern.
			sec.InspectionDate = Line.SubstringSafe(333, 10).ToDateTimeSafeSql("yyyy-MM-dd");
			sec.InspectionStartTime = Line.SubstringSafe(344, 5).ToDateTimeSafeSql("HH:mm");
			sec.TapeLocation = Line.SubstringSafe(350, 1);
			sec.MediaLocation = Line.SubstringSafe(352, 1);
			sec.VideoLocation = Line.SubstringSafe(354, 1);
			sec.MediaRef = Line.SubstringSafe(356, 15);
			sec.TapeRef = Line.SubstringSafe(372, 15);
			sec.SectionLength = Line.SubstringSafe(388, 7).ToDecimal();
			sec.SectionShape = Line.SubstringSafe(396, 2);
			sec.SectionSize1 = Line.SubstringSafe(399, 4).ToDecimal();
			sec.SectionSize2 = Line.SubstringSafe(404, 4).ToDecimal();
			sec.SectionMaterial = Line.SubstringSafe(409, 2);
			sec.Lining = Line.SubstringSafe(412, 1);
			sec.LiningMaterial = Line.SubstringSafe(414, 2);
			sec.PipeLength = Line.SubstringSafe(417, 5).ToDecimal();
			// GetValueOrDefault turns a null from ToDecimal into 0 for the two invert altitudes,
			// while the other decimal fields keep null.
			sec.StartInvertAlt = Line.SubstringSafe(423, 6).ToDecimal().GetValueOrDefault();
			sec.EndInvertAlt = Line.SubstringSafe(430, 6).ToDecimal().GetValueOrDefault();
			sec.SectionType = Line.SubstringSafe(437, 1);
			sec.SectionUse = Line.SubstringSafe(439, 1);
			sec.Type = Line.SubstringSafe(441, 30);
			sec.Cleaned = Line.SubstringSafe(472, 1);
			sec.ConstructionDate = Line.SubstringSafe(474, 9).ToDateTimeSafeSql("yyyy");
			sec.ConnectionType = Line.SubstringSafe(484, 1);
			sec.Thickness = Line.SubstringSafe(486, 2);
			sec.SectionSurface = Line.SubstringSafe(489, 2);
			sec.Weather = Line.SubstringSafe(492, 1);
			sec.Temperature = Line.SubstringSafe(494, 4);
			sec.Waterdrainage = Line.SubstringSafe(499, 1);
			sec.Comment = Line.SubstringSafe(501, 120);
			sec.PipeStartZ = Line.SubstringSafe(622, 6).ToDecimal();
			sec.PipeEndZ = Line.SubstringSafe(629, 6).ToDecimal();
            // Observation lines find their section with LastOrDefault, so when a section name
            // repeats, later observations attach to this newest entry.
            model.Sections.Add(sec);
        }
    }
}
