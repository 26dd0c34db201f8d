/*
 * The root of a parsed file: its distance unit, a prefix string, one project record and the list
 * of section records, each section holding its inspections as children.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities
{
    public class MiraculixStandardModel
    {
        public string DistanceUnit { get; set; }
        public string CnamePrefix { get; set; }

        public bool IsImperial
        {
            get
            {
                // The comparison is exact and ordinal, so any other text, including null or
                // "Meter", counts as imperial.
                return DistanceUnit != "meter";
            }
        }

        public MiraculixObjectData Project { get; set; }

        public List<MiraculixObjectData> Sections { get; set; }

        public MiraculixStandardModel()
        {
            Sections = new List<MiraculixObjectData>();
        }
    }
}
