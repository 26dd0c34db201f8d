using System.Collections.Generic;
using TORLATIX.ValvaRia.MQData;
namespace TORLATIX.Core.Autonaming
{
    public static partial class InspectionDirectionAutonamingExtensions
    {
        public static void AddStartEndNodeReferencesFromMqSection(this Dictionary<string, string> values, MQSection section, string fromNodeKey, string toNodeKey)
        {
            values.Add("START_NODE_KEY", fromNodeKey);
            values.Add("END_NODE_KEY", toNodeKey);
        }
    }
}
