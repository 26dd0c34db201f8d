using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.Core
{
    /// <summary>
    /// Collection of right away usable Autonaming functions that can be used without instantiating object 
    /// and sometimes are not custumizable like DefaultAutonamingPatterns
    /// </summary>
    public static class AutoNamingTools
    {
        /// <summary>
        /// Gets a default "plrSuffix" for provided fromNode. Source and target nodes can be shared by up to a maximum 3 LateralConnectionsLink 
        /// and at least one of them should not be uniquely identified by "PLR_cNode_F/T" column value to avoid duplicate values in 
        /// "OBJ_Key" (DbSchema unique index) so they are added with one of the suffixes [X,Y,Z] if there are less than 3
        /// connections existing already for this node.
        /// </summary>
        public static string DefaultPlrSuffix(this string fromNodeKey, WCUSEREntities dbContext)
        {
            string plrSuffix = null;
            // A null or whitespace node key yields null.
            if (!string.IsNullOrWhiteSpace(fromNodeKey))
            {
                string[] possibleKeys = { fromNodeKey + "X", fromNodeKey + "Y" };
                // Counts how many of the X and Y keys already exist as sections: 0 gives X, 1
                // gives Y, 2 gives Z. For node "N1" with only "N1X" present, the result is "Y".
                switch (dbContext.SECTION.Where(x => possibleKeys.Contains(x.OBJ_Key)).Count())
                {
                    case 0:
                        plrSuffix = "X";
                        break;
                    case 1:
                        plrSuffix = "Y";
                        break;
                    default:
                        plrSuffix = "Z";
                        break;
                }
            }
            return plrSuffix;
        }
        /// <summary>
        /// Gets a default "plrSuffix" for provided fromNode. Source and target nodes can be shared by up to a maximum 3 LateralConnectionsLink 
        /// and at least one of them should not be uniquely identified by "PLR_cNode_F/T" column value to avoid duplicate values in 
        /// "OBJ_Key" (DbSchema unique index) so they are added with one of the suffixes [X,Y,Z] if there are less than 3
        /// connections existing already for this node.
        /// </summary>
        public static string DefaultPlrSuffix(string plrSuffix, string fromNodeKey, Dictionary<string, SECTION> sections)
        {
            // A non-blank suffix is returned unchanged. A blank one is derived from the in-memory
            // section map instead of a database query, with the same 0/1/2 mapping to X/Y/Z.
            if (string.IsNullOrWhiteSpace(plrSuffix) && !string.IsNullOrWhiteSpace(fromNodeKey))
            {
                switch ((sections.ContainsKey(fromNodeKey + "X") ? 1 : 0) + (sections.ContainsKey(fromNodeKey + "Y") ? 1 : 0))
                {
                    case 0:
                        plrSuffix = "X";
                        break;
                    case 1:
                        plrSuffix = "Y";
                        break;
                    default:
                        plrSuffix = "Z";
                        break;
                }
            }
            return plrSuffix;
        }
    }
}
