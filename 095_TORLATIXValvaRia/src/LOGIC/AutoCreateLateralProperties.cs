using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.LOGIC
{
    public class AutoCreateLateralProperties
    {
        public int Counter { get; set; }

        public int ErrorCount { get; set; }

        public int SortOrder { get; set; }

        /// <summary>
        /// Starts out null; it must be assigned before names are added.
        /// </summary>
        public HashSet<string> ForbiddenNames { get; set; }

        /// <summary>The keys the project's sections and nodes already use, which new laterals and nodes must not take.</summary>
        public static HashSet<string> GetForbiddenNames(WCUSEREntities context)
        {
            var names = new HashSet<string>(context.SECTION.Where(s => s.OBJ_Key != null).Select(s => s.OBJ_Key));
            names.UnionWith(context.NODE.Where(n => n.OBJ_Key != null).Select(n => n.OBJ_Key));
            return names;
        }
    }
}
