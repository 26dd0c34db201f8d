/*
 * Maps one fixed-width observation line into a WaarSufrib and attaches it to a section already in
 * the group. Fields are cut by start index and length, and then the section named in the line is
 * looked up in model.Sections, so that section's own line must have been mapped first.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers.StrategyMappings
{
    
    class RiooWarrStrategy : ISufribStrategy
    {
        public string Line { get; set; }
        public RiooWarrStrategy(string line)
        {
            Line = line;
        }

        public void Map(GroupSufrib model)
        {
            var warr = new WaarSufrib();
            warr.Position = Line.SubstringSafe(6, 6).ToDecimal();
            warr.InspectionDir = Line.SubstringSafe(13, 1);
            warr.ContinousDefect = Line.SubstringSafe(15, 1);
            warr.ContinousDefectNumber = Line.SubstringSafe(17, 2);
            warr.SectionName = Line.SubstringSafe(20, 30);
            warr.OpCode = Line.SubstringSafe(51, 3);
            warr.Char1 = Line.SubstringSafe(55, 5);
            warr.Char2 = Line.SubstringSafe(61, 2);
            warr.Quantification = Line.SubstringSafe(64, 15);
            warr.Quantification2 = Line.SubstringSafe(80, 15);
            warr.ClockPosition1 = Line.SubstringSafe(96, 2).ToInteger();
            warr.ClockPosition2 = Line.SubstringSafe(99, 2).ToInteger();
            warr.Joint = Line.SubstringSafe(102, 1);
            warr.VideoPosition = Line.SubstringSafe(104, 11);
            warr.PhotoFileName = Line.SubstringSafe(116, 20);
            warr.Comments = Line.SubstringSafe(137, 120);
            warr.MediaNumber = Line.SubstringSafe(258, 15);
            warr.Char3 = Line.SubstringSafe(274, 1);
            warr.Comments2 = Line.SubstringSafe(276, 30);
            warr.Comments3 = Line.SubstringSafe(307, 30);
            warr.Comments4 = Line.SubstringSafe(338, 30);
            warr.Comments5 = Line.SubstringSafe(369, 30);

            // LastOrDefault with exact string Equals picks the most recently added section with
            // this name, so earlier sections that share the name never receive the observation.
            var sec = model.Sections.LastOrDefault(s => s.SectionName.Equals(warr.SectionName));
            // An observation whose section name matches no mapped section throws
            // IndexOutOfRangeException instead of being silently dropped.
            if (sec == null) throw new IndexOutOfRangeException();
            sec.SectionObservations.Add(warr);
        }
    }
}
