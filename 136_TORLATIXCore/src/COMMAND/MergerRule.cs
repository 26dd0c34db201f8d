/*
 * A command rule for the merger recipient that adds no columns beyond those its base defines.
 */
using System.Xml.Serialization;

using TORLATIX.Core;

namespace TORLATIX.Core.COMMAND
{
    public class MergerRule : CommandRule
    {
        public const string RECIPIENT = "TORLATIX.ValvaRia.Merger";

        public MergerRule()
            : base()
        {
        }
    }
}
